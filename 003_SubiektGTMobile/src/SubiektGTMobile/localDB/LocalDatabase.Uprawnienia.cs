using System;

namespace SubiektGTMobile.localDB
{
    /// <summary>
    /// Uprawnienia w lokalnej bazie; osobno, bo UprawnieniaLocal potrzebuje okien programu.
    /// </summary>
    public static partial class LocalDatabase
    {
        private static UprawnieniaLocal uprawnienia;

        static partial void initUprawnienia(DataBase db)
        {
            uprawnienia = new UprawnieniaLocal(db);
        }

        public static UprawnieniaLocal Uprawnienia
        {
            get { return uprawnienia; }
        }
    }
}
