using System;
using EVNENIX.AppCode;

namespace SubiektGTMobile.localDB
{
    /// <summary>
    /// Lokalna baza danych i jej części, jedne na cały program. init buduje je na otwartej bazie;
    /// każda część zakłada swoje tabele, jeśli ich brak.
    /// </summary>
    public static class LocalDatabase
    {
        private static DataBase dataBase;
        private static GTTablesLocal slowniki;
        private static TowaryLocal towary;
        private static KontrahenciLocal kontrahenci;
        private static DokumentyLocal dokumenty;
        private static EmailLocal email;
        private static UprawnieniaLocal uprawnienia;

        public static void init(DataBase db)
        {
            dataBase = db;
            slowniki = new GTTablesLocal(db);
            towary = new TowaryLocal(db);
            kontrahenci = new KontrahenciLocal(db);
            // DokumentyLocal bierze Towary w konstruktorze.
            dokumenty = new DokumentyLocal(db);
            email = new EmailLocal(db);
            // Tylko tabele promocji: synchronizacja słowników zapisuje do nich.
            new PromocjaLocal(db);
            uprawnienia = new UprawnieniaLocal(db);
        }

        public static DataBase DataBase
        {
            get { return dataBase; }
        }

        public static GTTablesLocal Slowniki
        {
            get { return slowniki; }
        }

        public static TowaryLocal Towary
        {
            get { return towary; }
        }

        public static KontrahenciLocal Kontrahenci
        {
            get { return kontrahenci; }
        }

        public static DokumentyLocal Dokumenty
        {
            get { return dokumenty; }
        }

        public static EmailLocal Email
        {
            get { return email; }
        }

        public static UprawnieniaLocal Uprawnienia
        {
            get { return uprawnienia; }
        }

        public static void Compact()
        {
            dataBase.Compact();
        }

        public static void Shrink()
        {
            dataBase.Shrink();
        }

        /// <summary>
        /// Odzyskuje wolne miejsce sposobem wybranym w ustawieniach.
        /// </summary>
        public static void ShrinkLubCompact()
        {
            if (Settings.CompactCzyShrink == Settings.CompactShrinkEnum.Compact)
                Compact();
            else
                Shrink();
        }
    }
}
