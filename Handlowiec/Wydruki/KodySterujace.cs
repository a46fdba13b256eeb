using System;
using System.Collections.Generic;

namespace Wydruki
{
    public class KodySterujace
    {
        private int m_id;
        private string m_nazwa;
        private string m_reset_ON;
        private string m_nlq_ON;
        private string m_cpi17_ON;
        private string m_cpi20_ON;

        /// <summary>
        /// Parametr zawiera indeks z tabeli KodySterujące
        /// </summary>
        public int Id
        {
            get { return m_id; }
            set { m_id = value; }
        }

        /// <summary>
        /// Nazwa definiuje jakie drukarki są obsługiwane przez dane znaki sterujące
        /// </summary>
        public string Nazwa
        {
            get { return m_nazwa; }
            set { m_nazwa = value; }
        }

        /// <summary>
        /// Ciag znakow zawierajacy resetujace drukarke do stanu poczatkowego
        /// </summary>
        public string ResetOn
        {
            get { return m_reset_ON; }
            set { m_reset_ON = value; }
        }

        /// <summary>
        /// Ciąg znaków odpowiedzialny za włączenie tryby NLQ
        /// </summary>
        public string NlqOn
        {
            get { return m_nlq_ON; }
            set { m_nlq_ON = value; }
        }

        /// <summary>
        /// Ciąg znaków odpowiedzialny za ustawienie wielkości czcionki na 17 znaków na cal
        /// </summary>
        public string CPI17On
        {
            get { return m_cpi17_ON; }
            set { m_cpi17_ON = value; }
        }

        /// <summary>
        /// Ciag znaków odpowiedzialny za ustawienie wielkości czcionki na 20 znaków na cal
        /// </summary>
        public string CPI20On
        {
            get { return m_cpi20_ON; }
            set { m_cpi20_ON = value; }
        }

        /// <summary>
        /// Metoda zamienia napis na kody ascii odpowiednich znaków w napisie
        /// </summary>
        /// <param name="napis"></param>
        /// <returns></returns>
        public string ZwrocKodySterujace(string napis)
        {
            List<string> kodyAsci = new List<string>();
            string[] kody = napis.Split(',');
            foreach (var kod in kody)
            {
                try
                {
                    int asci = int.Parse(kod);
                    string znak = ((char)asci).ToString();
                    kodyAsci.Add(znak);
                }
                catch { }
            }
            napis = "";
            foreach (var kod in kodyAsci)
            {
                napis += kod;
            }
            return napis;

        }
    }
}
