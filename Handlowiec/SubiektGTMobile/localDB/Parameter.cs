/*
 * Holds a named value with an optional SqlDbType; every field can be set through a constructor or
 * later through its property.
 */
using System.Data;

namespace SubiektGTMobile.localDB
{
    public class Parameter
    {
        private string nazwa;
        private object wartosc;
        /// <summary>
        /// Null means no type was given; only the three-argument constructor or the Typ setter
        /// assigns it.
        /// </summary>
        private SqlDbType? typ = null;
        public SqlDbType? Typ
        {
            get { return typ; }
            set { typ = value; }
        }

        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }
        
        public object Wartosc
        {
            get { return wartosc; }
            set { wartosc = value; }
        }

        public Parameter()
        {
        }

        /// <summary>
        /// Typ stays null here.
        /// </summary>
        public Parameter(string nazwa, object wartosc)
        {
            this.nazwa = nazwa;
            this.wartosc = wartosc;
        }

        public Parameter(string nazwa, object wartosc, SqlDbType typ)
        {
            this.nazwa = nazwa;
            this.wartosc = wartosc;
            this.typ = typ;
        }
    }
}
