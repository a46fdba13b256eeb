/*
 * Checks the user's permissions against a local table that lists granted permission ids, where a
 * row means the permission is held. SprawdzUprawnienie tests every id it is given. If any are
 * missing, it shows one message box naming all of them and returns false.
 */
using System;
using System.Data.SqlServerCe;
using System.Text;
using System.Windows.Forms;
using SubiektGTMobile;

namespace SubiektGTMobile.localDB
{
    public class UprawnieniaLocal
    {
        private DataBase db;

        public UprawnieniaLocal(DataBase db)
        {
            this.db = db;
            CreateTables();
        }

        private Boolean MaUprawnienie(int upr_Id)
        {
            Object lok = db.RunSqlQueryScalar("SELECT COUNT(*) FROM pd__Uprawnienia WHERE upr_Id=@id",new Parameter("@id",upr_Id));
            // Any count above zero means the id is present in the table and so is granted.
            return (Int32)lok > 0;
        }

        public Boolean SprawdzUprawnienie(EVNENIX.MasterForm form, params int[] uprawnieniaId )
        {
            StringBuilder stb = new StringBuilder("Brak uprawnień:\n");
            
            Boolean ret = true;
            // There is no early exit, so the message lists every missing permission. An empty id
            // list returns true.
            for (Int32 i = 0; i < uprawnieniaId.Length; i++)
            {
                if (!MaUprawnienie(uprawnieniaId[i]))
                {
                    stb.Append("- "); stb.Append(GetErrorMessage(uprawnieniaId[i]));stb.Append("\n");
                    ret = false;
                }
            }
            if (ret == true) return true;

            EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(form, stb.ToString(), 1, "Ok", null);
            return false;
        }

        public String GetErrorMessage(int upr_Id)
        {
            // Permission names come from the shared dictionary in LocalDatabase.Slowniki.
            return SubiektGTMobile.localDB.LocalDatabase.Slowniki.Uprawnienia_getName(upr_Id);
        }
        
        private void CreateTables()
        {
            if (!db.tableExists("pd__Uprawnienia"))
                db.createTable("pd__Uprawnienia", new string[] { "upr_Id int PRIMARY KEY" });
        }
         
    }
}
