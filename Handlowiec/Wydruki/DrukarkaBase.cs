namespace Wydruki
{
    public abstract class DrukarkaBase
    {
        /// <summary>
        /// Rozpoczyna drukowanie
        /// </summary>
        /// <param name="tekst">Tekst, który ma zostać wysłany do drukarki</param>
        /// <param name="ileKopii">Ile kopii danego wydruku powinna wydrukować drukarka</param>
        public abstract void RozpocznijDrukowanie(string tekst, int ileKopii);

        /// <summary>
        /// Przerywa wykonywanie wszystkich zadań związanych z komunikacją z drukarką.
        /// Także usuwa wiadomosci które nie zostały jeszcze wyslane
        /// </summary>
        public abstract void PrzerwijDrukowanie();
    }
}
