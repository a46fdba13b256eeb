/*
 * Summarises overdue payments as a document count, the total owed and the date of the oldest
 * document.
 */
using System;

namespace Obiekty
{
    public class PrzeterminowanePlatnosci
    {
        private int liczbaDokumentow;
        private decimal sumaNaleznosci;
        private DateTime najstarszyDokument;

        public DateTime NajstarszyDokument { get => najstarszyDokument; set => najstarszyDokument = value; }
        public decimal SumaNaleznosci { get => sumaNaleznosci; set => sumaNaleznosci = value; }
        public int LiczbaDokumentow { get => liczbaDokumentow; set => liczbaDokumentow = value; }

        public PrzeterminowanePlatnosci()
        { }

        /// <summary>
        /// Takes count, sum and oldest date in that order; the empty constructor leaves zero, zero
        /// and DateTime.MinValue.
        /// </summary>
        public PrzeterminowanePlatnosci( int liczba, decimal suma, DateTime najstarszy )
        {
            liczbaDokumentow = liczba;
            sumaNaleznosci = suma;
            najstarszyDokument = najstarszy;
        }
    }
}
