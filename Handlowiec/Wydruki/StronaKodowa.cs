/*
 * Keeps a static table that maps a code page name to a string of replacement characters for Polish
 * letters, with characters matched by position across entries. The static constructor fills the
 * table and sets IloscZnakow to 18; DrukarkaTekstowa looks up a source and a target entry and
 * swaps characters at matching indexes. Both properties have setters, so other code can replace
 * the table or the count for all users.
 */
using System;
using System.Collections.Generic;

namespace Wydruki
{
    public class StronaKodowa
    {
        static Dictionary<string, string> m_slownik;
        static int m_iloscZnakow;

        public static Dictionary<string, string> Slownik
        {
            get { return StronaKodowa.m_slownik; }
            set { StronaKodowa.m_slownik = value; }
        }
        
        public static int IloscZnakow
        {
            get { return StronaKodowa.m_iloscZnakow; }
            set { StronaKodowa.m_iloscZnakow = value; }
        }

        static StronaKodowa()
        {
            m_slownik  = new Dictionary<string, string>();
            // The mapping loop reads this many characters from both chosen strings; a shorter
            // string makes it throw.
            m_iloscZnakow = 18;
            // Its order defines the positions: capitals at 0 to 8, lower case at 9 to 17.
            m_slownik.Add("Strona kodowa Windows (bez konwersji)", "ĄĆĘŁŃÓŚŻŹąćęłńóśżź");
            m_slownik.Add("Strona kodowa Latin 2 (852)", "¤Ź¨ťăŕ—˝ŤĄ†©\u0088ä˘\u0098ľ«");
            m_slownik.Add("Strona kodowa Mazovia", Convert.ToChar(143).ToString()+Convert.ToChar(144) + Convert.ToChar(149) + Convert.ToChar(146) + Convert.ToChar(165) + Convert.ToChar(162) + Convert.ToChar(152) + Convert.ToChar(190) + Convert.ToChar(172) + Convert.ToChar(134) + Convert.ToChar(145) + Convert.ToChar(148) + Convert.ToChar(167) + Convert.ToChar(163) + Convert.ToChar(159) + Convert.ToChar(171) + Convert.ToChar(157));
            m_slownik.Add("Strona kodowa DHN", "€\u0081‚\u0083„…†‡\u0088‰Š‹ŚŤŽŹ\u0090‘");
            m_slownik.Add("Strona kodowa CSK", "€\u0081‚\u0083„…†\u0088‡\u00A0ˇ˘Ł¤Ą¦¨§");
            m_slownik.Add("Strona kodowa Cyfromat", Convert.ToChar(143).ToString() + Convert.ToChar(144) + Convert.ToChar(149) + Convert.ToChar(156) + Convert.ToChar(133) + Convert.ToChar(147) + Convert.ToChar(152) + Convert.ToChar(154) + Convert.ToChar(141) + Convert.ToChar(134) + Convert.ToChar(145) + Convert.ToChar(148) + Convert.ToChar(164) + Convert.ToChar(162) + Convert.ToChar(159) + Convert.ToChar(161) + Convert.ToChar(160));
            m_slownik.Add("Strona kodowa Microvex", "Ź€\u0090śĄ“\u0098’ť\u00A0›‚ź¤˘‡‘¨");
            // Drops the diacritics: 'Ą' at index 0 maps to 'A' and 'ź' at index 17 to 'z'.
            m_slownik.Add("ASCII (konwersja znaków polskich na litery alfabetu łacińskiego)", "ACELNOSZZacelnoszz");

        }
    }
}
