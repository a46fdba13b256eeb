/*
 * Holds four values (an int Id, the strings Nazwa and Opis, and a decimal Ilosc) behind plain
 * get/set properties, filled either by a constructor or by setting the properties afterwards.
 */
namespace Obiekty
{
    public class TowarShortInfo
    {
        private int id;

        public int Id
        {
            get { return id; }
            set { id = value; }
        }
        private string nazwa;

        public string Nazwa
        {
            get { return nazwa; }
            set { nazwa = value; }
        }
        private string opis;

        public string Opis
        {
            get { return opis; }
            set { opis = value; }
        }
        private decimal ilosc;

        /// <summary>
        /// The setter stores any decimal, including negative values, without checking it.
        /// </summary>
        public decimal Ilosc
        {
            get { return ilosc; }
            set { ilosc = value; }
        }
        /// <summary>
        /// Nazwa and Opis stay null here, so readers must handle null.
        /// </summary>
        public TowarShortInfo()
        {
            id = 0;
            nazwa = null;
            opis = null;
            ilosc = 0;
        }
        /// <summary>
        /// Each argument is stored exactly as passed, with no validation.
        /// </summary>
        public TowarShortInfo(int id, string nazwa, string opis, decimal ilosc)
        {
            this.id = id;
            this.nazwa = nazwa;
            this.opis = opis;
            this.ilosc = ilosc;
        }
    }
}
