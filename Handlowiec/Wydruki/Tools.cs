/*
 * Formats text for fixed-width printouts and spells amounts in Polish words. Podziel wraps a
 * string into lines by asking DlugoscPierwszejCzesci again and again for the length of the next
 * piece. Wypelnij3 sends centred text to Wysrodkuj and left or right text to Wypelnij; both
 * flatten line breaks and cut text longer than the field. KwotaSlownie splits an amount into
 * groups of three digits and spells each group with liczbaDo999Slownie, which looks words up in
 * liczbaSlownie. It then appends the matching grammatical form of thousand, million, billion or
 * trillion from the x helpers. All members are static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Wydruki
{
    public class Tools
    {
        /// <summary>
        /// Zwraca element kolekcji o zadanym indeksie lub string empty
        /// </summary>
        /// <param name="lista"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static string ZwrocElementKolekcji(IList<string> lista, int index)
        {
            // An index equal to or past Count gives an empty string instead of an exception; with
            // Count 3, index 2 passes (3 >= 3) and index 3 returns empty.
            if (lista.Count >= index+1)
            {
                return lista[index];
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Zwraca długość najdłuższej części napisu 
        /// nie dłuższej niż maxLen. 
        /// <br/>- Bierze pod uwagę jeżeli w napisie jest \n
        /// <br/>- łamie tylko w miejscu spacji
        /// <br/>- jeżeli napis ma mniej znaków niż maxLen, to zwraca dł, napisu
        /// </summary>
        /// <param name="napis"></param>
        /// <param name="maxLen"></param>
        /// <returns>dlugosc_czesci</returns>
        public static int DlugoscPierwszejCzesci(string napis, int maxLen)
        {
            // A newline before maxLen ends the piece there, and the returned length includes the
            // newline itself so Podziel can cut it off and turn it into a space; "ab\ncd" with
            // maxLen 10 gives 3.
            if (napis.IndexOf('\n') > -1 && napis.IndexOf('\n') < maxLen)
            {
                return napis.IndexOf('\n') + 1;
            }

            if (napis.Length <= maxLen)
            {
                return napis.Length;
            }

            // Searches backwards from position maxLen-1 down to 1 for a space and returns its
            // index, so the space is left out of the piece; "ala ma kota" with maxLen 6 checks 'a'
            // at 5, 'm' at 4 and finds ' ' at 3, giving "ala". Index 0 is never checked.
            for (int i = maxLen - 1; i > 0; i--)
            {
                if (napis[i].Equals(' '))
                {
                    return i;
                }
            }
            // No space found, so the text is cut hard at exactly maxLen characters.
            return maxLen;
        }

        /// <summary>
        /// Dzieli tekst na czesci nie bardziej długie niz maxLen.  
        /// <br/>- Bierze pod uwagę jeżeli w napisie jest \n
        /// <br/>- łamie tylko w miejscu spacji
        /// <br/>- jeżeli napis ma mniej znaków niż maxLen, to zwraca dł, napisu
        /// </summary>
        /// <param name="napis"></param>
        /// <param name="maxLen"></param>
        /// <returns>podzielony_tekst</returns>
        public static string[] Podziel(string napis, int maxLen)
        {
            List<string> wyn = new List<string>();
            // The loop is do-while, so an empty input still produces one entry, an empty string.
            do
            {
                int czescLen = DlugoscPierwszejCzesci(napis, maxLen);
                // A newline that ended the piece becomes a space, so printed lines carry no
                // line-break characters.
                wyn.Add(napis.Substring(0, czescLen).Replace('\n', ' '));
                // Trim drops the space left at the break point and any leading whitespace of the
                // rest; the loop ends once only whitespace remains.
                napis = napis.Substring(czescLen).Trim();
            }
            while (napis.Length > 0);

            return wyn.ToArray();
        }

        public static string Wypelnij3(string txt, int dlugosc, WyrownanieEnum wyrownanie, bool gwiazdki)
        {
            if (wyrownanie == WyrownanieEnum.srodek)
            {
                return Tools.Wysrodkuj(txt, dlugosc, gwiazdki);
            }

            // lewo maps to doLewej true; any other value, prawo included, right-aligns the text.
            return Wypelnij(txt, dlugosc, wyrownanie == WyrownanieEnum.lewo, gwiazdki);
        }

        public static string Wysrodkuj(string txt, int dlugosc, bool gwiazdki)
        {
            // CRLF is replaced before the lone newline so a Windows line break becomes one space,
            // not two.
            txt = txt.Replace("\r\n", " ").Replace('\n', ' ');

            if (txt.Length > dlugosc)
            {
                return txt.Substring(0, dlugosc);
            }

            // With odd padding the extra space goes to the right: "ab" in width 7 gives pad1 =
            // (7-2)/2 = 2 and pad2 = 7-2-2 = 3, so "  ab   ".
            int pad1 = (dlugosc - txt.Length) / 2;
            int pad2 = dlugosc - txt.Length - pad1;

            return txt.PadLeft(pad1 + txt.Length)
                + "".PadLeft(pad2, ' ');
        }

        public static string Wypelnij(string txt, int dlugosc, bool doLewej, bool gwiazdki)
        {
            // A zero width returns empty at once, before the text is touched, even if the text is
            // null.
            if (dlugosc == 0) return string.Empty;

            txt = txt.Replace("\r\n", " ").Replace('\n', ' ');

            // Overlong text is cut to the field width and keeps its start; it is not wrapped.
            if (txt.Length > dlugosc)
            {
                return txt.Substring(0, dlugosc);
            }

            if (!doLewej)
            {
                return txt.PadLeft(dlugosc);
            }

            return txt.PadRight(dlugosc);
        }

        /// <summary>
        /// Konwertuje kwote decm na słownie w jez. pol.
        /// </summary>
        /// <param name="doZaplaty"></param>
        /// <returns></returns>
        #region KWOTA SLOWNIE
        private static string liczbaDo999Slownie(int liczba)
        {
            System.Text.StringBuilder sb = new StringBuilder();
            if (liczba >= 100)
            {
                sb.Append(Tools.liczbaSlownie(liczba - (liczba % 100)));
                liczba %= 100;
                if (liczba >= 20)
                {
                    {
                        sb.Append(" ");
                        sb.Append(Tools.liczbaSlownie(liczba - (liczba % 10)));
                        liczba %= 10;
                        if (liczba > 0)
                        {
                            sb.Append(" ");
                            sb.Append(Tools.liczbaSlownie(liczba));
                        }
                    }
                }
                else if (liczba > 0)
                {
                    sb.Append(" " + Tools.liczbaSlownie(liczba));
                }
            }
            else if (liczba >= 20)
            {
                sb.Append(Tools.liczbaSlownie(liczba - (liczba % 10)));
                liczba %= 10;
                if (liczba > 0)
                {
                    sb.Append(" " + Tools.liczbaSlownie(liczba));
                }
            }
            else if (liczba > 0)
            {
                sb.Append(Tools.liczbaSlownie(liczba));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Word lookup for 1 to 19, whole tens and whole hundreds only; any other value, 0
        /// included, maps to an empty string, so callers pass only those exact values.
        /// </summary>
        private static string liczbaSlownie(int i)
        {
            switch (i)
            {
                case 1: return "jeden";
                case 2: return "dwa";
                case 3: return "trzy";
                case 4: return "cztery";
                case 5: return "pięć";
                case 6: return "sześć";
                case 7: return "siedem";
                case 8: return "osiem";
                case 9: return "dziewięć";
                case 10: return "dziesięć";
                case 11: return "jedenaście";
                case 12: return "dwanaście";
                case 13: return "trzynaście";
                case 14: return "czternaście";
                case 15: return "piętnaście";
                case 16: return "szesnaście";
                case 17: return "siedemnaście";
                case 18: return "osiemnaście";
                case 19: return "dziewiętnaście";
                case 20: return "dwadzieścia";
                case 30: return "trzydzieści";
                case 40: return "czterdzieści";
                case 50: return "pięćdziesiąt";
                case 60: return "sześćdziesiąt";
                case 70: return "siedemdziesiąt";
                case 80: return "osiemdziesiąt";
                case 90: return "dziewięćdziesiąt";
                case 100: return "sto";
                case 200: return "dwieście";
                case 300: return "trzysta";
                case 400: return "czterysta";
                case 500: return "pięćset";
                case 600: return "sześćset";
                case 700: return "siedemset";
                case 800: return "osiemset";
                case 900: return "dziewięćset";
                default: return "";
            }
        }

        /// <summary>
        /// Picks the Polish plural form: exactly 1 takes the singular; counts ending in 2 to 4,
        /// except 12 to 14, take the second form; all others take the genitive. So 22 gives
        /// "tysiące", while 12, 25 and 101 give "tysięcy".
        /// </summary>
        private static string xTysiecy(int ile)
        {
            if (ile == 1)
            {
                return "tysiąc";
            }
            if (ile % 10 > 1 && ile % 10 < 5 && ile % 100 / 10 != 1)
            {
                return "tysiące";
            }
            return "tysięcy";
        }

        /// <summary>
        /// Same plural rule as xTysiecy, applied to millions.
        /// </summary>
        private static string xMilionow(int ile)
        {
            if (ile == 1)
            {
                return "milion";
            }
            if (ile % 10 > 1 && ile % 10 < 5 && ile % 100 / 10 != 1)
            {
                return "miliony";
            }
            return "milionów";
        }

        /// <summary>
        /// Same plural rule as xTysiecy, applied to billions.
        /// </summary>
        private static string xMiliardow(int ile)
        {
            if (ile == 1)
            {
                return "miliard";
            }
            if (ile % 10 > 1 && ile % 10 < 5 && ile % 100 / 10 != 1)
            {
                return "miliardy";
            }
            return "miliardów";
        }

        /// <summary>
        /// Same plural rule as xTysiecy, applied to trillions.
        /// </summary>
        private static string xBilionow(int ile)
        {
            if (ile == 1)
            {
                return "bilion";
            }
            if (ile % 10 > 1 && ile % 10 < 5 && ile % 100 / 10 != 1)
            {
                return "biliony";
            }
            return "bilionów";
        }

        public static string KwotaSlownie(decimal doZaplaty)
        {
            // Convert.ToInt64 rounds to nearest, with halves to even, so the result may be one
            // above the amount; taking one off restores the floor for positive amounts, e.g. 12.70
            // rounds to 13, which exceeds 12.70, so 12 is used.
            long liczbaCalkowita = Convert.ToInt64(doZaplaty);
            if ((decimal)liczbaCalkowita > doZaplaty)
            {
                liczbaCalkowita--;
            }

            // cala keeps the whole part for the grosze step, because liczbaCalkowita is cut down
            // group by group below.
            long cala = liczbaCalkowita;
            StringBuilder sb = new StringBuilder();
            // Each block takes the next three digits, spells them and adds the unit word only when
            // the group is non-zero, e.g. 2 005 000 gives "dwa miliony pięć tysięcy".
            int ile = Convert.ToInt32(liczbaCalkowita / 1000000000000L);
            if (ile > 0)
            {
                sb.Append(Tools.liczbaDo999Slownie(ile));
                sb.Append(" ");
                sb.Append(Tools.xBilionow(ile));
                sb.Append(" ");
            }
            liczbaCalkowita %= 1000000000000L;
            ile = Convert.ToInt32(liczbaCalkowita / 1000000000L);
            if (ile > 0)
            {
                sb.Append(Tools.liczbaDo999Slownie(ile));
                sb.Append(" ");
                sb.Append(Tools.xMiliardow(ile));
                sb.Append(" ");
            }
            liczbaCalkowita %= 1000000000L;
            ile = Convert.ToInt32(liczbaCalkowita / 1000000L);
            if (ile > 0)
            {
                sb.Append(Tools.liczbaDo999Slownie(ile));
                sb.Append(" ");
                sb.Append(Tools.xMilionow(ile));
                sb.Append(" ");
            }
            liczbaCalkowita %= 1000000L;
            ile = Convert.ToInt32(liczbaCalkowita / 1000L);
            if (ile > 0)
            {
                sb.Append(Tools.liczbaDo999Slownie(ile));
                sb.Append(" ");
                sb.Append(Tools.xTysiecy(ile));
                sb.Append(" ");
            }
            liczbaCalkowita %= 1000L;
            // The last 0 to 999 units get no unit word; an amount below 1 leaves the word part
            // empty.
            ile = (int)liczbaCalkowita;
            if (ile > 0)
            {
                sb.Append(Tools.liczbaDo999Slownie(ile));
                sb.Append(" ");
            }

            // Every spelled group ends with a space, so two spaces come before PLN. Grosze are
            // printed as digits: the fractional part times 100, truncated by the int cast, so
            // 12.70 and 12.705 both give "70/100".
            sb.Append(" PLN ");
            sb.Append((int)((doZaplaty - (decimal)cala) * 100m));
            sb.Append("/100");
            return sb.ToString();
        }
        #endregion
    }
}
