using System;
using SubiektGTMobile.localDB;
using System.Data;
using EVNENIX.AppCode;

namespace SubiektGTMobile.localDB
{
    /// <summary>
    /// Klasa obsługująca przekazywanie zawartych w oczekiwaniu maili do wysłania
    /// </summary>
    public class EmailLocal
    {
        private DataBase db;

        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="db">Baza danych</param>
        public EmailLocal(DataBase db) {
            this.db = db;

            // The table is created on first use, so a new database needs no separate setup.
            this.CreateTables();
        }


        /// <summary>
        /// Dodaj Email do wysłania
        /// </summary>
        public void AddEmail(int dok_Id = -1, string email = "", bool kp = false)
        {
            // Queues nothing unless a mail account is configured; the caller has to handle the
            // exception.
            if (UserInfo.EmailOK)
            {
                // kp is stored as 1 or 0 in an int column. The defaults give dok_Id -1 and an
                // empty address.
                db.RunSQLNonQuery("insert into dok_Email(dok_Id, email, kp) values (@id,@email,@kp)",
                    new Parameter("@id", dok_Id),
                    new Parameter("@email", email),
                    new Parameter("@kp", kp == true ? 1 : 0)
                    );
            }
            else
            {
                throw new Exception("Nie można wysłać wiadomości e-mail. Konto pocztowe nie zostało skonfigurowane.");
            }
        }

        
        /// <summary>
        /// Wypisz dostepne do wysłania e-maile
        /// </summary>
        /// <returns>Tablica z danymi</returns>
        public DataTable GetEmails()
        {
            // Returns every queued row, including its id for UsunEmail.
            return db.RunSqlQuery("select * from dok_Email");
        }


        /// <summary>
        /// Usuń e-mail po ID
        /// </summary>
        /// <param name="id">Identyfikator wiersza</param>
        public void UsunEmail(int id)
        {
            // Removes one row by the identity id, not by dok_Id, so other queued mails for the
            // same document stay.
            db.RunSQLNonQuery("delete from dok_Email where id=@id",
                new Parameter("@id", id));
        }




        /// <summary>
        /// Utwórz tablicę
        /// </summary>
        private void CreateTables() { 
            if (!db.tableExists("dok_Email"))
            {
                // id is an identity starting at 1. email may be NULL, and kp defaults to 0.
                db.createTable("dok_Email", new string[] {
                        "id INT IDENTITY (1,1)",
                        "dok_Id int",
                        "email nvarchar(255) NULL",
                        "kp int not null default 0"
                    });
            }
        }

    }
}
