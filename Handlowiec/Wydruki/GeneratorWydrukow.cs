/*
 * Renders documents and KP objects as plain-text printouts laid out by a WzorzecWydruku template.
 * For a document, GenerujWydruk fills a private Wydruk page buffer in a fixed order: header, item
 * table, VAT and payable summary, signatures, and last the returnable-packaging table. It then
 * flattens the buffer into CRLF lines, with "\r\f" between pages. Item and total amounts come from
 * static Calculator properties, so CalculatePozycja or CalculateOgolem has to run before those
 * properties are read. The summary and signature sections are first built in a separate Wydruk;
 * its line count decides whether to end the page before the section is copied in. KP objects go
 * through one of two separate routines, chosen by template name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Obiekty;
using SubiektGTMobile.AppCode;
using EVNENIX.AppCode;

namespace Wydruki
{
    /// <summary>
    /// Stateless apart from the shared static Calculator: every method builds its own Wydruk
    /// buffers, so results depend only on the arguments and on the Calculator values computed along
    /// the way.
    /// </summary>
    public class GeneratorWydrukow
    {
        /// <summary>
        /// Expects danePodmiotu to hold string values in the columns nazwa, adres, telefon, nip,
        /// rachunek, bank and uzytkownik, plus kod and miasto. The direct (string) casts throw
        /// InvalidCastException if any of those cells is DBNull.
        /// </summary>
        public static string GenerujWydruk(Dokument dok, WzorzecWydruku wzorzec, System.Data.DataRow danePodmiotu)
        {
            Wydruk w = new Wydruk();

            // The order matters. Each section checks how many lines the current page already has
            // before it decides on a page break, so the sections must be appended in reading
            // order.
            Generuj_Naglowek(w, dok, wzorzec, danePodmiotu);
            Generuj_Pozycje(w, dok, wzorzec, false);
            Generuj_VAT_DoZaplaty(w, dok, wzorzec);
            // The user name from the company row is passed on as the signing person.
            // Generuj_Podpisy decides whether it goes under the issuer or under the receiver.
            Generuj_Podpisy(w, dok, wzorzec, (string)danePodmiotu["uzytkownik"]);
            // The second pass with opakowania = true prints the packaging items (TwRodzaj 4) after
            // the signatures. It returns early when the template disables it, when the document is
            // PZ or WZ, or when there are no such items.
            Generuj_Pozycje(w, dok, wzorzec, true);

            string wynik = w.ToString();

            // The page separators from Wydruk.ToString go only between pages. This optional
            // trailing "\r\f" also ejects the last page, so consecutive documents from the list
            // overload start on fresh sheets.
            if (wzorzec.WysunStrone) wynik += "\r\f";

            return wynik;
        }

        /// <summary>
        /// Concatenates the single-document printouts in list order with no separator of its own.
        /// Each document only starts on a new sheet if the template sets WysunStrone. An empty list
        /// gives an empty string.
        /// </summary>
        public static string GenerujWydruk(List<Dokument> dokumenty, WzorzecWydruku wzorzec, System.Data.DataRow danePodmiotu)
        {
            StringBuilder wynik = new StringBuilder();

            foreach (Dokument dok in dokumenty)
            {
                wynik.Append(GenerujWydruk(dok, wzorzec, danePodmiotu));
            }

            return wynik.ToString();
        }

        /// <summary>
        /// Writes the top of the document in four parts: the company block and dates (one or two
        /// columns), three blank lines, the centred title with optional original/copy, reference
        /// and subtitle lines, and then, except for KP, the seller/buyer blocks side by side. It
        /// ends with three blank lines, and Generuj_Pozycje appends its column header onto the last
        /// of them.
        /// </summary>
        private static void Generuj_Naglowek(Wydruk wydruk, Dokument dok, WzorzecWydruku wzorzec, System.Data.DataRow danePodmiotu)
        {
            DokumentEnum dokEnum = dok.GetDokEnum();

            // Dane podmiotu:
            string nazwa_podmiotu = (string)danePodmiotu["nazwa"];
            string adres_podmiotu = (string)danePodmiotu["adres"];
            string telefon_podmiotu = (string)danePodmiotu["telefon"];
            string nip_podmiotu = (string)danePodmiotu["nip"];
            string rachunek_podmiotu = (string)danePodmiotu["rachunek"];
            string bank_podmiotu = (string)danePodmiotu["bank"];
            // The postal code and city are joined with one space and reused in both the first
            // block and the party block.
            string miasto_podmiotu = string.Format("{0} {1}", danePodmiotu["kod"], danePodmiotu["miasto"]);

            // ========
            // Stowrzenie listy z tekstami do wyświetlenia w osobnych kolumnach:
            bool brakNaglowka = !string.IsNullOrEmpty(wzorzec.Naglowek);

            // In two-column mode each column gets half the width minus the separator. For example,
            // width 80 gives (80-1)/2 = 39 and width 40 gives 19; the gap between the columns is
            // whatever remains.
            int szerKolumny = wzorzec.JednaKolumna ? wzorzec.SzerokoscWydruku : (wzorzec.SzerokoscWydruku - 1) / 2;

            List<string> txt1 = new List<string>();
            // Every text is split to the column width before it is added, so each list entry is
            // exactly one printed line of the column.
            txt1.AddRange(Tools.Podziel(brakNaglowka ? wzorzec.Naglowek : nazwa_podmiotu, szerKolumny));
            if (!brakNaglowka)
            {
                txt1.AddRange(Tools.Podziel(String.Format("{0} {1}", adres_podmiotu, miasto_podmiotu), szerKolumny));
                txt1.AddRange(Tools.Podziel(String.Format("Tel: {0}", telefon_podmiotu), szerKolumny));
                txt1.AddRange(Tools.Podziel(String.Format("NIP: {0}", nip_podmiotu), szerKolumny));
                txt1.AddRange(Tools.Podziel(rachunek_podmiotu, szerKolumny));
                txt1.AddRange(Tools.Podziel(bank_podmiotu, szerKolumny));
            }

            // The right column holds the place and dates. Its lines are trimmed later so the block
            // can be pushed against the right edge of the column.
            List<string> txt2 = new List<string>();
            txt2.AddRange(Tools.Podziel(String.Format("Miejsce wystawienia: {0}", dok.MiejsceWystawienia), szerKolumny));
            // PZ, WZ and ZK print only the issue date; every other kind also prints the delivery
            // date above it.
            if (dokEnum == DokumentEnum.PZ || dokEnum == DokumentEnum.WZ || dokEnum == DokumentEnum.ZK)
            {
                txt2.AddRange(Tools.Podziel(String.Format("Data wystawienia: {0}", Tools.Wypelnij(dok.DataWystawienia.ToString("d-MM-yyyy"), 10, false, true)), szerKolumny));
            }
            else
            {
                // The missing space after the colon is what keeps this label the same 18
                // characters as "Data wystawienia: ". The dates are padded to 10 characters
                // because the d-MM-yyyy format gives 9 characters for a one-digit day and 10 for a
                // two-digit day, so both dates line up.
                txt2.AddRange(Tools.Podziel(String.Format("Data zak. dostawy:{0}", Tools.Wypelnij(dok.DataSprzedazy.ToString("d-MM-yyyy"), 10, false, true)), szerKolumny));
                txt2.AddRange(Tools.Podziel(String.Format("Data wystawienia: {0}", Tools.Wypelnij(dok.DataWystawienia.ToString("d-MM-yyyy"), 10, false, true)), szerKolumny));
            }

            int maxTxt2 = 0;
            int i;

            // Trailing spaces are trimmed before the longest right-column line is measured.
            // Otherwise padding added by Podziel would count towards maxTxt2 and shift the block.
            for (i = 0; i < txt2.Count; i++)
            {
                txt2[i] = txt2[i].TrimEnd(' ');
                maxTxt2 = Math.Max(maxTxt2, txt2[i].Length);
            }
            if (wzorzec.JednaKolumna)
            {
                for (i = 0; i < txt1.Count; i++)
                {
                    wydruk.DodajLinie(txt1[i]);
                }
                wydruk.DodajEntery(1);
                for (i = 0; i < txt2.Count; i++)
                {
                    wydruk.DodajLinie(txt2[i]);
                }
            }
            else
            {
                int spaces = szerKolumny - maxTxt2;
                for (i = 0; i < Math.Max(txt1.Count, txt2.Count); i++)
                {
                    // Runs to the longer of the two lists. ZwrocElementKolekcji is used so that
                    // the shorter column can be read past its last entry while the other column
                    // still has lines.
                    wydruk.DodajLinie(String.Format("{0}{1}{2}", Tools.Wypelnij(Tools.ZwrocElementKolekcji(txt1, i), szerKolumny, true, false), Tools.Wypelnij(String.Empty, spaces, true, false), Tools.ZwrocElementKolekcji(txt2, i)));
                }
            }

            wydruk.DodajEntery(3);

            // The number part is the second space-separated word of dok.Symbol. It is taken only
            // when Dok_Id >= 0 or Numer != -1; otherwise only the title is printed. A template
            // title overrides dok.Tytul.
            DodajPodzielone(wydruk, String.Format("{0} {1}", string.IsNullOrEmpty(wzorzec.TytulDokumentu) ? dok.Tytul : wzorzec.TytulDokumentu, (dok.Dok_Id >= 0 || dok.Numer != -1) ? dok.Symbol.Split(' ')[1] : string.Empty), wzorzec.SzerokoscWydruku, WyrownanieEnum.srodek);
            // This line is always added, even when the template turns the caption off; it is then
            // an empty centred line, which keeps the layout height constant.
            wydruk.DodajLinie(Tools.Wysrodkuj(wzorzec.DrukujOryginalKopia ? "  oryginał/kopia" : string.Empty, wzorzec.SzerokoscWydruku, false));
            // The reference line appears only for the listed kinds and only when NumerOryginalu is
            // non-empty. PZ and WZ label it as the supplier's document; the others label it as the
            // customer's order number.
            if (((dokEnum == DokumentEnum.FS || dokEnum == DokumentEnum.PA || dokEnum == DokumentEnum.RS || dokEnum == DokumentEnum.PZ || dokEnum == DokumentEnum.WZ || dokEnum == DokumentEnum.ZK)) && (dok.NumerOryginalu != null && dok.NumerOryginalu.Length > 0))
            {
                string txt10 = string.Empty;
                if ((dokEnum == DokumentEnum.PZ || dokEnum == DokumentEnum.WZ))
                {
                    txt10 = string.Format("dokument dostawcy: {0}", dok.NumerOryginalu);
                }
                else
                {
                    txt10 = string.Format("Nr zamówienia u klienta: {0}", dok.NumerOryginalu);
                }
                DodajPodzielone(wydruk, txt10, wzorzec.SzerokoscWydruku, WyrownanieEnum.srodek);
            }
            if (dok.Podtytul != null && dok.Podtytul.Length > 0)
            {
                DodajPodzielone(wydruk, dok.Podtytul, wzorzec.SzerokoscWydruku, WyrownanieEnum.srodek);
            }

            wydruk.DodajEntery(2);
            // KP documents skip the seller/buyer blocks entirely. They still get the blank lines
            // at the end.
            if (dokEnum != DokumentEnum.KP)
            {
                txt1 = new List<string>();
                txt2 = new List<string>();

                txt1.Add("Sprzedawca:");
                txt2.Add("Nabywca:");

                // On PZ the contractor fills the left "Sprzedawca" column and the company fills
                // the right "Nabywca" column; for every other kind the sides are swapped.
                if (dokEnum == DokumentEnum.PZ)
                {
                    txt1.AddRange(Tools.Podziel(dok.NazwaPelnaKontrahenta, szerKolumny));
                    txt1.AddRange(Tools.Podziel(dok.AdresKontrahenta, szerKolumny));
                    txt1.AddRange(Tools.Podziel(string.Format("{0} {1}", dok.KodMiejscowosciKontrahenta, dok.MiastoKontrahenta), szerKolumny));
                    txt1.Add(string.Format("NIP/PESEL: {0}/{1}", dok.NIP, dok.PESEL));

                    // When the template defines seller text, it replaces the company data. On PZ
                    // that is the buyer column, so the contractor keeps the left column.
                    if (string.IsNullOrEmpty(wzorzec.Sprzedawca))
                    {
                        txt2.AddRange(Tools.Podziel(nazwa_podmiotu, szerKolumny));
                        txt2.AddRange(Tools.Podziel(adres_podmiotu, szerKolumny));
                        txt2.AddRange(Tools.Podziel(miasto_podmiotu, szerKolumny));
                        txt2.AddRange(Tools.Podziel(nip_podmiotu, szerKolumny));
                    }
                    else
                        txt2.AddRange(Tools.Podziel(wzorzec.Sprzedawca, szerKolumny));
                }
                else
                {
                    if (string.IsNullOrEmpty(wzorzec.Sprzedawca))
                    {
                        txt1.AddRange(Tools.Podziel(nazwa_podmiotu, szerKolumny));
                        txt1.AddRange(Tools.Podziel(adres_podmiotu, szerKolumny));
                        txt1.AddRange(Tools.Podziel(miasto_podmiotu, szerKolumny));
                        txt1.AddRange(Tools.Podziel(nip_podmiotu, szerKolumny));
                    }
                    else
                        txt1.AddRange(Tools.Podziel(wzorzec.Sprzedawca, szerKolumny));

                    txt2.AddRange(Tools.Podziel(dok.NazwaPelnaKontrahenta, szerKolumny));
                    txt2.AddRange(Tools.Podziel(dok.AdresKontrahenta, szerKolumny));
                    txt2.AddRange(Tools.Podziel(string.Format("{0} {1}", dok.KodMiejscowosciKontrahenta, dok.MiastoKontrahenta), szerKolumny));
                    txt2.Add(string.Format("NIP/PESEL: {0}/{1}", dok.NIP, dok.PESEL));
                }

                // The recipient is appended under the buyer column after a blank line, only when
                // the document has an OdbiorcaId other than -1 and the template asks for it.
                // ZwrocOdbiorce is called once per field.
                if (dok.OdbiorcaId != -1 && wzorzec.DrukujDaneOdbiorcy)
                {
                    txt2.Add(string.Empty);
                    txt2.Add("Odbiorca:");
                    txt2.AddRange(Tools.Podziel(dok.ZwrocOdbiorce().PelnaNazwa, szerKolumny));
                    txt2.AddRange(Tools.Podziel(dok.ZwrocOdbiorce().GetAdres(), szerKolumny));
                    txt2.AddRange(Tools.Podziel(String.Format("{0} {1}", dok.ZwrocOdbiorce().KodPocztowy, dok.ZwrocOdbiorce().Miejscowosc), szerKolumny));
                }
                // In single-column mode the two blocks are stacked with one blank line between
                // them, each padded to the full width.
                if (wzorzec.JednaKolumna)
                {
                    for (i = 0; i < txt1.Count; i++)
                    {
                        wydruk.DodajLinie(Tools.Wypelnij(txt1[i], szerKolumny, true, false));
                    }
                    wydruk.DodajEntery(1);
                    for (i = 0; i < txt2.Count; i++)
                    {
                        wydruk.DodajLinie(Tools.Wypelnij(txt2[i], szerKolumny, true, false));
                    }
                }
                else
                {
                    for (i = 0; i < Math.Max(txt1.Count, txt2.Count); i++)
                    {
                        // The gap is the width left over after two columns. For example, width 80
                        // with columns of 39 gives 2 spaces and width 81 with columns of 40 gives
                        // 1, so the line always fills the print width.
                        wydruk.DodajLinie(String.Format("{0}{1}{2}", Tools.Wypelnij(Tools.ZwrocElementKolekcji(txt1, i), szerKolumny, true, false), string.Empty.PadLeft(wzorzec.SzerokoscWydruku - 2 * szerKolumny, ' '), Tools.Wypelnij(Tools.ZwrocElementKolekcji(txt2, i), szerKolumny, true, false)));
                    }
                }
            }
            wydruk.DodajEntery(3);
        }

        /// <summary>
        /// Prints one item table: the column header, one or more rows per item, separators, and
        /// page breaks with a repeated header. With opakowania false it takes the non-packaging
        /// items and the template's Kolumny; with true it takes the packaging items (TwRodzaj 4)
        /// and KolumnyOpakowania.
        /// </summary>
        private static void Generuj_Pozycje(Wydruk wydruk, Dokument dok, WzorzecWydruku wzorzec, bool opakowania)
        {
            ArrayList Pozycje = null;
            if (opakowania)
            {
                // The packaging table is skipped for PZ and WZ, because the main table already
                // lists every item of those documents.
                if (!wzorzec.DrukujOpakowania || dok.GetDokEnum() == DokumentEnum.PZ || dok.GetDokEnum() == DokumentEnum.WZ)
                    return;

                Pozycje = new ArrayList();
                foreach (Obiekty.Pozycja poz in dok.Pozycje)
                {
                    if (poz.TwRodzaj == 4 || dok.GetDokEnum() == DokumentEnum.PZ || dok.GetDokEnum() == DokumentEnum.WZ)
                    {
                        Pozycje.Add(poz);
                    }
                }
                // With no packaging items nothing is printed, not even the heading.
                if (Pozycje.Count <= 0) 
                    return;

                // The heading, the column header and at least one row need about 8 lines. If fewer
                // remain on the page, the page is ended first so the heading is not left alone at
                // the bottom.
                if (wydruk.LiczbaLiniiNaBiezacejStronie + 8 > wzorzec.LiczbaLiniiNaStronie)
                {
                    ZakonczStrone(wydruk, wzorzec);
                }

                wydruk.DodajLinie("Wykaz opakowań zwrotnych dla dokumentu:");
                wydruk.DodajEntery(1);
            }
            else
            {
                // For PZ and WZ every item goes into the main table; otherwise items with TwRodzaj
                // 4 are left for the packaging pass.
                Pozycje = new ArrayList();
                foreach (Obiekty.Pozycja poz in dok.Pozycje)
                {
                    if (poz.TwRodzaj != 4 || dok.GetDokEnum() == DokumentEnum.PZ || dok.GetDokEnum() == DokumentEnum.WZ)
                    {
                        Pozycje.Add(poz);
                    }
                }
            }

            // 1000 is a fallback wrap width used when the template has no name or PKWiU column, so
            // those texts are in practice not split.
            int szerNazwa = 1000;
            int szerPKWiU = 1000;

            int szerLacznaNormalna = 0;
            // The header cells are appended with Dodaj onto the last line already in the buffer,
            // which is the blank line left by the previous section. szerLacznaNormalna adds up
            // width+1 for each printed column; for example, columns of 4, 30 and 10 give 47, and
            // all rule lines use that length.
            foreach (Kolumna kol in opakowania ? wzorzec.KolumnyOpakowania : wzorzec.Kolumny)
            {
                if (kol.Typ == Kolumna.TypKolumnyEnum.PKWiU)
                {
                    szerPKWiU = kol.Szerokosc;
                }
                if (kol.Typ == Kolumna.TypKolumnyEnum.NazwaTowaru)
                {
                    szerNazwa = kol.Szerokosc;
                }

                // When the name goes on its own line, the Lp and NazwaTowaru columns are left out
                // of the header and of the total width, because their content moves to that
                // separate line.
                if (kol.Typ != Kolumna.TypKolumnyEnum.NazwaTowaru && kol.Typ != Kolumna.TypKolumnyEnum.Lp || !wzorzec.NazwaWOsobnejLinii)
                {
                    wydruk.Dodaj(Tools.Wypelnij3(kol.NazwaDoWydruku().ToString(), kol.Szerokosc, (WyrownanieEnum)kol.WyrownanieDoWydruku(), false));
                    wydruk.DodajSpacje(1, true);
                    szerLacznaNormalna += kol.Szerokosc + 1;
                }
            }
            // The '=' rule closes the header row and starts the body.
            wydruk.DodasjKreske('=', szerLacznaNormalna, false);

            for (int iPozycja = 0; iPozycja < Pozycje.Count; iPozycja++)
            {
                Pozycja pozycja = (Pozycja)Pozycje[iPozycja];
                // Fills the static Calculator price and value properties for this item. Every
                // Calculator read in the cell switch below depends on this call happening first.
                Calculator.CalculatePozycja(pozycja, dok.LiczonyOdCenNetto);

                // In separate-line mode the name wraps at the print width minus 7, leaving room
                // for the "N." prefix padded to 4 characters plus a space; otherwise it wraps at
                // the name column's width.
                string[] txtNazwa = Tools.Podziel(pozycja.TwNazwa, wzorzec.NazwaWOsobnejLinii ? wzorzec.SzerokoscWydruku - 7 : szerNazwa);
                string[] txtPKWiU = Tools.Podziel(pozycja.TwPkwiu, szerPKWiU);

                if (wzorzec.NazwaWOsobnejLinii)
                {
                    // Only the first name line gets the ordinal prefix; continuation lines start
                    // with a single space.
                    for (int i = 0; i < txtNazwa.Length; i++)
                        wydruk.DodajLinie(string.Format("{0} {1}", i == 0 ? Tools.Wypelnij((iPozycja + 1).ToString() + '.', 4, false, false) : string.Empty, txtNazwa[i]));
                }

                // The number of physical rows is the larger of the name and PKWiU line counts.
                // Name lines count only when the name is inside the table. For example, a 3-line
                // name with a 1-line PKWiU gives 3 rows, but only 1 row in separate-line mode.
                for (int nWiersz = 0; nWiersz < Math.Max(wzorzec.NazwaWOsobnejLinii ? 0 : txtNazwa.Length, txtPKWiU.Length); nWiersz++)
                {
                    // Both branches start a new empty line. DodajSpacje(0, false) ends up adding
                    // an empty line through DodasjKreske, and the cells are then appended to it.
                    if (wzorzec.NazwaWOsobnejLinii)
                        wydruk.DodajSpacje(0, false);
                    else
                        wydruk.DodajLinie(string.Empty);

                    #region "Wypisuje kolejne komórki"

                    foreach (Kolumna kol in opakowania ? wzorzec.KolumnyOpakowania : wzorzec.Kolumny)
                    {
                        string element = null;
                        bool wyrLiczbowo = false;
                        
                        // Only the first row carries the values. Later rows hold only the
                        // continuation of a wrapped name or PKWiU, and every other column is
                        // padded empty.
                        if (nWiersz == 0) // Pierwszy wiersz
                        {
                            switch (kol.Typ)
                            {
                                case Kolumna.TypKolumnyEnum.Lp:
                                    if (wzorzec.NazwaWOsobnejLinii || nWiersz > 0) continue;
                                    element = (iPozycja + 1).ToString() + '.'; 
                                    break;
                                case Kolumna.TypKolumnyEnum.Cena:
                                    wyrLiczbowo = true;
                                    // The Brutto flag of each column picks gross or net. All
                                    // amounts use Globals.ci_print with N2, and quantities use N3,
                                    // so the separators follow that culture and not the device's.
                                    element = string.Format(Globals.ci_print, "{0,0:N2}", kol.Brutto ? Calculator.CenaBrutto : Calculator.CenaNetto);
                                    break;
                                case Kolumna.TypKolumnyEnum.CenaPoRabacie:
                                    wyrLiczbowo = true;
                                    element = string.Format(Globals.ci_print, "{0,0:N2}", kol.Brutto ? Calculator.CenaBruttoRabat : Calculator.CenaNettoRabat, true);
                                    break;
                                case Kolumna.TypKolumnyEnum.Ilosc:
                                    wyrLiczbowo = true;
                                    element = string.Format(Globals.ci_print, "{0,0:N3}", pozycja.Ilosc); 
                                    break;
                                case Kolumna.TypKolumnyEnum.Jm:
                                    wyrLiczbowo = true;
                                    element = pozycja.Jm; 
                                    break;
                                case Kolumna.TypKolumnyEnum.NazwaTowaru:
                                    // In separate-line mode the name cell is skipped, because the
                                    // name was already printed above the row.
                                    if (wzorzec.NazwaWOsobnejLinii) continue;
                                    element = wzorzec.NazwaWOsobnejLinii ? pozycja.TwNazwa : txtNazwa[0]; 
                                    break;
                                case Kolumna.TypKolumnyEnum.OpisTowaru:
                                    element = pozycja.TwOpis; 
                                    break;
                                case Kolumna.TypKolumnyEnum.PKWiU:
                                    wyrLiczbowo = true;
                                    element = txtPKWiU[0]; 
                                    break;
                                case Kolumna.TypKolumnyEnum.Rabat:
                                    wyrLiczbowo = true;
                                    element = string.Format(Globals.ci_print, "{0,0:N2}", pozycja.Rabat, true); 
                                    break;
                                case Kolumna.TypKolumnyEnum.Symbol:
                                    element = pozycja.TwSymbol; 
                                    break;
                                case Kolumna.TypKolumnyEnum.SymbolVAT:
                                    wyrLiczbowo = true;
                                    element = pozycja.VATNazwa; 
                                    break;
                                case Kolumna.TypKolumnyEnum.VATProcent:
                                    wyrLiczbowo = true;
                                    // Rate id 5 prints "zw" instead of a percentage. The summary
                                    // table applies the same rule to rate keys.
                                    element = pozycja.VatId != 5 ? string.Format(Globals.ci_print, "{0,0:N2}", pozycja.VatProcent, true) : "zw"; 
                                    break;
                                case Kolumna.TypKolumnyEnum.Wartosc:
                                    wyrLiczbowo = true;
                                    element = string.Format(Globals.ci_print, "{0,0:N2}", kol.Brutto ? Calculator.WartoscBruttoRabat : Calculator.WartoscNettoRabat, true); 
                                    break;
                                case Kolumna.TypKolumnyEnum.WartoscPrzedRabatem:
                                    wyrLiczbowo = true;
                                    element = string.Format(Globals.ci_print, "{0,0:N2}", kol.Brutto ? Calculator.WartoscBrutto : Calculator.WartoscNetto, true); 
                                    break;
                                case Kolumna.TypKolumnyEnum.WartoscVAT:
                                    wyrLiczbowo = true;
                                    element = string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscVATRabat, true); 
                                    break;
                                case Kolumna.TypKolumnyEnum.WartoscVatPrzedRabatem:
                                    wyrLiczbowo = true;
                                    element = string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscVAT, true); 
                                    break;
                                default: break;
                            }
                        }
                        else
                        {
                            // In separate-line mode only the PKWiU column takes part in
                            // continuation rows; every other cell is skipped and not padded.
                            if (wzorzec.NazwaWOsobnejLinii && kol.Typ != Kolumna.TypKolumnyEnum.PKWiU) continue;
                            switch (kol.Typ)
                            {
                                case Kolumna.TypKolumnyEnum.NazwaTowaru:
                                    element = Tools.ZwrocElementKolekcji(txtNazwa, nWiersz);
                                    break;
                                case Kolumna.TypKolumnyEnum.PKWiU:
                                    element = Tools.ZwrocElementKolekcji(txtPKWiU, nWiersz);
                                    break;
                                default: element = string.Empty; break;
                            }
                        }

                        if (kol.Typ == Kolumna.TypKolumnyEnum.NazwaTowaru && wzorzec.NazwaWOsobnejLinii && nWiersz == 0)
                        {
                            wydruk.DodajLinie(element);
                        }
                        else
                        {
                            // wyrLiczbowo is passed through to Wypelnij3 for the numeric columns
                            // set in the switch; text columns pass false.
                            wydruk.Dodaj(Tools.Wypelnij3(element, kol.Szerokosc, (WyrownanieEnum)kol.WyrownanieDoWydruku(), wyrLiczbowo));
                            wydruk.DodajSpacje(1, true);
                        }
                    }
                    #endregion
                }

                // No separator is added after the last item, because the closing '=' rule below
                // covers it.
                if (iPozycja < Pozycje.Count - 1)
                {
                    // A '-' rule separates items while at least 5 more lines fit on the page.
                    // Otherwise the table is closed with '=', the page is ended, and the column
                    // header and '=' rule are repeated at the top of the next page.
                    if (wydruk.LiczbaLiniiNaBiezacejStronie + 5 < wzorzec.LiczbaLiniiNaStronie)
                    {
                        wydruk.DodasjKreske('-', szerLacznaNormalna, false);
                    }
                    else
                    {
                        wydruk.DodasjKreske('=', szerLacznaNormalna, false);
                        ZakonczStrone(wydruk, wzorzec);
                        // In separate-line mode a new line is started for the repeated header.
                        // Otherwise the header is appended onto the blank line that ZakonczStrone
                        // leaves after "Strona N".
                        if (wzorzec.NazwaWOsobnejLinii) wydruk.DodajSpacje(0, false);

                        #region "Wypisuje kolejne komórki"

                        foreach (Kolumna kol in opakowania ? wzorzec.KolumnyOpakowania : wzorzec.Kolumny)
                        {
                            if (kol.Typ != Kolumna.TypKolumnyEnum.NazwaTowaru && kol.Typ != Kolumna.TypKolumnyEnum.Lp || !wzorzec.NazwaWOsobnejLinii)
                            {
                                wydruk.Dodaj(Tools.Wypelnij3(kol.NazwaDoWydruku().ToString(), kol.Szerokosc, (WyrownanieEnum)kol.WyrownanieDoWydruku(), false));
                                wydruk.DodajSpacje(1, true);
                            }
                        }
                        #endregion
                        wydruk.DodasjKreske('=', szerLacznaNormalna, false);
                    }
                }
            }
            // Closes the table, followed by two blank lines before the next section.
            wydruk.DodasjKreske('=', szerLacznaNormalna, false);

            wydruk.DodajEntery(2);
        }

        /// <summary>
        /// Builds the VAT table and the payable block in their own Wydruk buffers. Each one is
        /// moved to a new page as a whole if it would not fit with a 5-line margin, then copied in.
        /// The VAT table has either a fixed 98-character layout or a layout taken from the
        /// template's KolumnyVAT.
        /// </summary>
        private static void Generuj_VAT_DoZaplaty(Wydruk wydruk, Dokument dok, WzorzecWydruku wzorzec)
        {
            // Tabela z sumami VAT oraz łącznymi podsumowaniami

            // Są dwie opcje:
            // 1) Standardowa - rozpisana kumulatywnie
            // 2) Na podstawie kolumn

            Wydruk wSumaVatSuma = new Wydruk();

            // Fills the static per-rate dictionaries and the OgolemNetto and OgolemBrutto totals
            // that both blocks below read.
            Calculator.CalculateOgolem(dok);

            // PZ and WZ never get a VAT table; they still get the payable block.
            if (wzorzec.DrukujTabeleVAT && dok.GetDokEnum() != DokumentEnum.WZ && dok.GetDokEnum() != DokumentEnum.PZ)
            {
                if (wzorzec.KolumnyVAT.Count == 0)
                {
                    // The fixed layout is 50+1+15+1+15+1+15 = 98 characters, matching the rule
                    // length used throughout this branch.
                    wSumaVatSuma.DodajLinie("Stawka                                             Wartość netto            VAT     Wartość brutto");
                    wSumaVatSuma.DodasjKreske('=', 98, false);

                    int i = 0;
                    // The -1 key is left out of the row count and of the rows themselves. The
                    // count is used only to skip the '-' separator after the last real rate row.
                    int ile = Calculator.WartoscVatStawki.Count;
                    if (Calculator.WartoscVatStawki.ContainsKey(-1)) ile--;

                    foreach (int stawkaId in Calculator.WartoscVatStawki.Keys)
                    {
                        if (stawkaId != -1)
                        {
                            wSumaVatSuma.DodajLinie(string.Format("{0} {1} {2} {3}", Tools.Wypelnij(Calculator.WartoscVatStawki[stawkaId].Nazwa, 50, true, false), Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscNettoStawki[stawkaId].Wartosc), 15, false, true), Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscVatStawki[stawkaId].Wartosc), 15, false, true), Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscBruttoStawki[stawkaId].Wartosc), 15, false, true)));
                            if (i < ile - 1) wSumaVatSuma.DodasjKreske('-', 98, false);
                            i++;
                        }
                    }
                    wSumaVatSuma.DodasjKreske('=', 98, false);
                    // The totals subtract the -1 entry's net value from both net and gross, and
                    // take VAT as gross minus net. For example, net 100, gross 123 and a -1 entry
                    // of 10 print 90, 23 and 113.
                    wSumaVatSuma.DodajLinie(String.Format("RAZEM: {0} {1} {2}\n", Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.OgolemNetto - (Calculator.WartoscNettoStawki.ContainsKey(-1) ? Calculator.WartoscNettoStawki[-1].Wartosc : 0)), 15, false, true), Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.OgolemBrutto - Calculator.OgolemNetto), 15, false, true), Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.OgolemBrutto - (Calculator.WartoscNettoStawki.ContainsKey(-1) ? Calculator.WartoscNettoStawki[-1].Wartosc : 0)), 15, false, true)));
                    wSumaVatSuma.DodajEntery(2);
                }
                else
                {
                    // Ciąg dalszy opcji nr 2: na podstawie kolumn...
                    int iSzerTabeli = 0;

                    // The total table width counts width+1 for each column, the same way the
                    // header loop counts iSzerTabeli.
                    int szerColektywna = 0;
                    foreach (Kolumna kol in wzorzec.KolumnyVAT)
                        szerColektywna += kol.Szerokosc + 1;
                    
                    // The indent puts the table against the right edge. For example, width 80 with
                    // columns 10, 12 and 12 gives 37 and an indent of 43. It is clamped at 0 when
                    // the table is wider than the page.
                    int pierwszaS = Math.Max(0, wzorzec.SzerokoscWydruku - szerColektywna); // Pierwsza spacja/szerokość, dzięki niej tabela będzie po prawej stronie dokumentu!!!
                    // DodajSpacje with false starts a new line made of the indent. The Dodaj calls
                    // that follow append the cells to that line; every row below uses the same
                    // pattern.
                    wSumaVatSuma.DodajSpacje(pierwszaS, false);

                    #region "Nagłówek"
                    foreach (Kolumna kol in wzorzec.KolumnyVAT)
                    {
                        wSumaVatSuma.Dodaj(Tools.Wypelnij3(kol.NazwaDoWydruku().ToString(), kol.Szerokosc, (WyrownanieEnum)kol.WyrownanieDoWydruku(), false));
                        wSumaVatSuma.DodajSpacje(1, true);
                        iSzerTabeli += kol.Szerokosc + 1;
                    }

                    wSumaVatSuma.DodajSpacje(pierwszaS, false);
                    wSumaVatSuma.DodasjKreske('=', iSzerTabeli, true);
                    #endregion

                    #region "Zawartość tabelki"
                    int iWiersz = 0;
                    int ileStawek = Calculator.WartoscVatStawki.Count;
                    if (Calculator.WartoscVatStawki.ContainsKey(-1)) ileStawek--;

                    foreach (int stawkaId in Calculator.WartoscVatStawki.Keys)
                    {
                        if (stawkaId != -1)
                        {
                            wSumaVatSuma.DodajSpacje(pierwszaS, false);
                            foreach (Kolumna kol in wzorzec.KolumnyVAT)
                            {
                                string element = string.Empty;
                                switch (kol.Typ)
                                {
                                    case Kolumna.TypKolumnyEnum.SymbolVAT:
                                        element = Calculator.WartoscVatStawki[stawkaId].Nazwa;
                                        break;
                                    case Kolumna.TypKolumnyEnum.VATProcent:
                                        // Column types other than the four handled here print as
                                        // empty padded cells.
                                        element = stawkaId != 5 ? string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscVatStawki[stawkaId].Procent, true) : "zw";
                                        break;
                                    case Kolumna.TypKolumnyEnum.Wartosc:
                                        element = string.Format(Globals.ci_print, "{0,0:N2}", kol.Brutto ? Calculator.WartoscBruttoStawki[stawkaId].Wartosc : Calculator.WartoscNettoStawki[stawkaId].Wartosc);
                                        break;
                                    case Kolumna.TypKolumnyEnum.WartoscVAT:
                                        element = string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscVatStawki[stawkaId].Wartosc);
                                        break;
                                }
                                wSumaVatSuma.Dodaj(Tools.Wypelnij3(element, kol.Szerokosc, (WyrownanieEnum)kol.WyrownanieDoWydruku(), false));
                                wSumaVatSuma.DodajSpacje(1, true);
                            }

                            // As in the fixed layout, the '-' separator is not added after the
                            // last real rate, because the '=' rule of the summary follows.
                            if (iWiersz < ileStawek - 1)
                            {
                                wSumaVatSuma.DodajSpacje(pierwszaS, false);
                                wSumaVatSuma.DodasjKreske('-', iSzerTabeli, true);
                            }

                            iWiersz++;
                        }
                    }
                    #endregion

                    #region "Podsumowanie"
                    wSumaVatSuma.DodajSpacje(pierwszaS, false);
                    wSumaVatSuma.DodasjKreske('=', iSzerTabeli, true);
                    wSumaVatSuma.DodajSpacje(pierwszaS, false);
                    // "RAZEM:" takes 6 characters of the first column, so that column's cell is
                    // shortened by 6 below and the row keeps the table's width.
                    wSumaVatSuma.Dodaj("RAZEM:");
                    bool pierwsza = true;
                    foreach (Kolumna kol in wzorzec.KolumnyVAT)
                    {
                        string element = string.Empty;
                        switch (kol.Typ)
                        {
                            case Kolumna.TypKolumnyEnum.SymbolVAT:
                                element = string.Empty;
                                break;
                            case Kolumna.TypKolumnyEnum.Wartosc:
                                element = string.Format(Globals.ci_print, "{0,0:N2}", kol.Brutto ? Calculator.OgolemBrutto - (Calculator.WartoscNettoStawki.ContainsKey(-1) ? Calculator.WartoscNettoStawki[-1].Wartosc : 0) : Calculator.OgolemNetto - (Calculator.WartoscNettoStawki.ContainsKey(-1) ? Calculator.WartoscNettoStawki[-1].Wartosc : 0));
                                break;
                            case Kolumna.TypKolumnyEnum.WartoscVAT:
                                element = string.Format(Globals.ci_print, "{0,0:N2}", Calculator.OgolemBrutto - Calculator.OgolemNetto);
                                break;
                        }
                        // The summary cells are always passed true for the numeric flag. Only
                        // SymbolVAT, Wartosc and WartoscVAT columns get values; the others,
                        // including VATProcent, stay blank.
                        wSumaVatSuma.Dodaj(Tools.Wypelnij3(element, kol.Szerokosc - (pierwsza ? 6 : 0), (WyrownanieEnum)kol.WyrownanieDoWydruku(), true));

                        pierwsza = false;
                        wSumaVatSuma.DodajSpacje(1, true);
                    }

                    wSumaVatSuma.DodajEntery(2);
                    #endregion
                }

                // The whole VAT table is measured before it is added: if the current page plus the
                // table plus 5 lines exceeds the page length, the page is ended first so the table
                // is not split.
                if (wydruk.LiczbaLiniiNaBiezacejStronie + wSumaVatSuma.LiczbaLiniiNaBiezacejStronie + 5 > wzorzec.LiczbaLiniiNaStronie)
                {
                    ZakonczStrone(wydruk, wzorzec);
                }

                wydruk.Dodaj(wSumaVatSuma);
            }

            // Do zapłaty drugie: ze zwróconymi opakowaniami:
            Wydruk wDoZaplaty = new Wydruk();

            // The packaging lines appear only when the document has packaging and is not PZ or WZ.
            // The returned value is always printed as 0; the issued value is the net amount stored
            // under Calculator key -1.
            if (dok.SaOpakowania() && dok.GetDokEnum() != DokumentEnum.PZ && dok.GetDokEnum() != DokumentEnum.WZ)
            {
                wDoZaplaty.DodajLinie(String.Format(@"Wartość zwróconych opakowań zwrotnych:  "));
                // Below 60 characters of width the amount goes on its own line; at 60 or more it
                // is appended after the label on the same line. The same switch is used for the
                // total below.
                if (wzorzec.SzerokoscWydruku < 60)
                    wDoZaplaty.DodajLinie(Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", (int)0), 15, false, true));
                else
                    wDoZaplaty.Dodaj(Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", (int)0), 15, false, true));

                wDoZaplaty.DodajLinie(String.Format(@"Wartość wydanych opakowań zwrotnych:    "));
                if (wzorzec.SzerokoscWydruku < 60)
                    wDoZaplaty.DodajLinie(Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscNettoStawki[-1].Wartosc), 15, false, true));
                else
                    wDoZaplaty.Dodaj(Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscNettoStawki[-1].Wartosc), 15, false, true));
                wDoZaplaty.DodajLinie(String.Format(@"Wykaz opakowań zwrotnych w załączeniu."));
                wDoZaplaty.DodajEntery(1);
            }

            wDoZaplaty.DodasjKreske('-', Math.Min(50, wzorzec.SzerokoscWydruku), false);

            // Do zapłaty:
            decimal ogolem = (dok.GetDokEnum() == DokumentEnum.PZ || dok.GetDokEnum() == DokumentEnum.WZ) ? Calculator.OgolemNetto : Calculator.OgolemBrutto;
            // PZ and WZ total the net amount under a plain "Razem" label; every other kind totals
            // the gross amount as the amount to pay.
            wDoZaplaty.DodajLinie((dok.GetDokEnum() == DokumentEnum.PZ || dok.GetDokEnum() == DokumentEnum.WZ) ? "Razem           " : "Razem do zapłaty: ");

            if (wzorzec.SzerokoscWydruku < 60)
                wDoZaplaty.DodajLinie(Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", ogolem), 20, false, true));
            else
                wDoZaplaty.Dodaj(Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", ogolem), 20, false, true));

            // The amount in words wraps at 60 characters at most, and the rules above and below it
            // are at most 50 long, so the block stays narrow on wide templates.
            DodajPodzielone(wDoZaplaty, String.Format("Słownie: {0}", Tools.KwotaSlownie(ogolem)), Math.Min(60, wzorzec.SzerokoscWydruku), WyrownanieEnum.lewo);
            wDoZaplaty.DodasjKreske('-', Math.Min(50, wzorzec.SzerokoscWydruku), false);

            wDoZaplaty.DodajEntery(1);

            // Same page-fit test as for the VAT table, with the payable block measured as a whole.
            if (wydruk.LiczbaLiniiNaBiezacejStronie + wDoZaplaty.LiczbaLiniiNaBiezacejStronie + 5 > wzorzec.LiczbaLiniiNaStronie)
            {
                ZakonczStrone(wydruk, wzorzec);
            }

            wydruk.Dodaj(wDoZaplaty);
        }

        /// <summary>
        /// Builds the payment, remarks and signature block in its own buffer and moves it to a new
        /// page if it does not fit; unlike the other checks, this one adds no extra margin. The
        /// signature captions depend on the document kind; KP gets only the names without captions.
        /// </summary>
        private static void Generuj_Podpisy(Wydruk wydruk, Dokument dok, WzorzecWydruku wzorzec, string podmiotUzytkownik)
        {
            Wydruk wPodpisy = new Wydruk();

            // PZ and WZ print no payment lines. ZK prints its completion date; every other kind
            // prints the cash amount paid.
            if (dok.GetDokEnum() != DokumentEnum.PZ && dok.GetDokEnum() != DokumentEnum.WZ)
            {
                if (dok.GetDokEnum() == DokumentEnum.ZK)
                {
                    wPodpisy.DodajLinie(String.Format("Termin realizacji:    {0}", Tools.Wypelnij(dok.PlatnoscKredytTerminRealizacji.ToString("d-MM-yyyy"), 15, false, true)));
                }
                else
                {
                    wPodpisy.DodajLinie(String.Format("Zapłacono gotówką:    {0}", Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", dok.PlatnoscGotowkaKwota), 15, false, true)));
                }

                if (dok.GetDokEnum() == DokumentEnum.FS || dok.GetDokEnum() == DokumentEnum.RS || dok.GetDokEnum() == DokumentEnum.PA)
                {
                    // The outstanding amount and due date are printed only for FS, RS and PA with
                    // a positive credit amount.
                    if (dok.PlatnoscKredytKwota > 0)
                    {
                        wPodpisy.DodajLinie(String.Format(@"Pozostało do zapłaty: {0}", Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", dok.PlatnoscKredytKwota), 15, false, true)));
                        // The day count is the whole days between issue and due date, from the
                        // tick difference. For example, a due date 14 days and 6 hours after issue
                        // prints "14 dni".
                        wPodpisy.DodajLinie(String.Format(@"W terminie: {0} dni = {1}", new TimeSpan(dok.PlatnoscKredytTerminRealizacji.Ticks - dok.DataWystawienia.Ticks).Days, dok.PlatnoscKredytTerminRealizacji.ToString("d-MM-yyyy")));
                    }
                }
            }

            if (dok.Uwagi != null && dok.Uwagi.Length > 0)
            {
                wPodpisy.DodajEntery(1);
                wPodpisy.DodajLinie(@"Uwagi do dokumentu:");
                DodajPodzielone(wPodpisy, dok.Uwagi, wzorzec.SzerokoscWydruku, WyrownanieEnum.lewo);
            }
            wPodpisy.DodajEntery(2);

            // In two-column mode each signature side is centred in half the width; for example,
            // width 80 gives two 40-character halves.
            int testList = wzorzec.JednaKolumna ? wzorzec.SzerokoscWydruku : wzorzec.SzerokoscWydruku / 2;
            string tekst = string.Empty;
            string tekstOdbierajacego = string.Empty;

            // Kinds not listed keep empty caption texts.
            switch (dok.GetDokEnum())
            {
                case (DokumentEnum.FS):
                    tekst = "do wystawienia faktury Vat:";
                    tekstOdbierajacego = "do odbioru faktury Vat:";
                    break;
                case (DokumentEnum.RS):
                    tekst = "do wystawienia rachunku:";
                    tekstOdbierajacego = "do odbioru rachunku:";
                    break;
                case (DokumentEnum.PA):
                    tekst = "do wystawienia paragonu:";
                    tekstOdbierajacego = "do odbioru paragonu:";
                    break;
                case (DokumentEnum.PZ):
                    tekst = "do wystawienia dokumentu PZ:";
                    tekstOdbierajacego = "do odbioru dokumentu PZ:";
                    break;
                case (DokumentEnum.WZ):
                    tekst = "do wystawienia dokumentu WZ:";
                    tekstOdbierajacego = "do odbioru dokumentu WZ:";
                    break;
                case (DokumentEnum.ZK):
                    tekst = "do wystawienia zamówienia:";
                    tekstOdbierajacego = "do odbioru zamówienia:";
                    break;
            }
            
            List<string> txt1 = new List<string>();
            txt1.Add("Wystawił(a):");
            // On PZ the document's FSRSZKWZOdebralPZWystawil name is the issuer and the company
            // user is the receiver; for every other kind the two are swapped. A null or empty name
            // prints as an empty line.
            txt1.Add((dok.GetDokEnum() == DokumentEnum.PZ) ? (string.IsNullOrEmpty(dok.FSRSZKWZOdebralPZWystawil) ? string.Empty : dok.FSRSZKWZOdebralPZWystawil) : podmiotUzytkownik);
            txt1.Add(string.Empty);
            if (dok.GetDokEnum() != DokumentEnum.KP)
            {
                txt1.Add("Podpis osoby upoważnionej");
                txt1.Add(tekst);
            }

            List<string> txt2 = new List<string>();
            txt2.Add("Odebrał(a):");
            txt2.Add((dok.GetDokEnum() == DokumentEnum.PZ) ? podmiotUzytkownik : (string.IsNullOrEmpty(dok.FSRSZKWZOdebralPZWystawil) ? string.Empty : dok.FSRSZKWZOdebralPZWystawil));
            txt2.Add(string.Empty);
            // KP gets no "Podpis osoby upoważnionej" lines, so both sides end after the name and a
            // blank line.
            if (dok.GetDokEnum() != DokumentEnum.KP)
            {
                txt2.Add("Podpis osoby upoważnionej");
                txt2.Add(tekstOdbierajacego);
            }

            if (wzorzec.JednaKolumna)
            {
                for (int i = 0; i < txt1.Count; i++)
                {
                    wPodpisy.DodajLinie(txt1[i]);
                }
                wPodpisy.DodajEntery(1);
                for (int i = 0; i < txt2.Count; i++)
                {
                    wPodpisy.DodajLinie(txt2[i]);
                }
            }
            else
            {
                // ZwrocElementKolekcji lets the two lists be read up to the longer one's length,
                // although as built here both have the same count.
                for (int i = 0; i < Math.Max(txt1.Count, txt2.Count); i++)
                {
                    wPodpisy.DodajLinie(String.Format("{0}{1}", Tools.Wysrodkuj(Tools.ZwrocElementKolekcji(txt1, i), testList, false), Tools.Wysrodkuj(Tools.ZwrocElementKolekcji(txt2, i), testList, false)));
                }
            }
            wPodpisy.DodajEntery(3);

            // The block is measured as a whole and moved to a new page if the current page cannot
            // hold it.
            if (wydruk.LiczbaLiniiNaBiezacejStronie + wPodpisy.LiczbaLiniiNaBiezacejStronie > wzorzec.LiczbaLiniiNaStronie)
            {
                ZakonczStrone(wydruk, wzorzec);
            }
            wydruk.Dodaj(wPodpisy);
        }

        /// <summary>
        /// Splits the text to the given width and adds each piece as its own line. Centred
        /// alignment goes through Wysrodkuj; any other alignment goes through Wypelnij, with the
        /// left flag set only for WyrownanieEnum.lewo.
        /// </summary>
        private static void DodajPodzielone(Wydruk wydruk, string tekst, int szerokosc, WyrownanieEnum wyrownanie)
        {
            string[] linie = Tools.Podziel(tekst, szerokosc);
            for (int i = 0; i < linie.Length; i++)
            {
                if (wyrownanie == WyrownanieEnum.srodek)
                    wydruk.DodajLinie(Tools.Wysrodkuj(linie[i], szerokosc, false));
                else
                    wydruk.DodajLinie(Tools.Wypelnij(linie[i], szerokosc, wyrownanie == WyrownanieEnum.lewo, false));
            }
        }

        /// <summary>
        /// Writes the continuation notice, starts a new page in the buffer, and puts "Strona N"
        /// padded to the print width plus one blank line at its top. N is the new page count, so
        /// the second page prints "Strona 2".
        /// </summary>
        private static void ZakonczStrone(Wydruk wydruk, WzorzecWydruku wzorzec)
        {
            wydruk.DodajLinie("Ciąg dalszy na następnej stronie");
            wydruk.ZakonczStrone();
            // This reads Strona after wydruk.ZakonczStrone, so the number already counts the page
            // just opened.
            wydruk.DodajLinie(Tools.Wypelnij(string.Format(@"Strona {0}", wydruk.Strona), wzorzec.SzerokoscWydruku, false, false));
            wydruk.DodajEntery(1);
        }

        // Domyślny wydruk dla KP
        private static string Wydruk_KP(KP kp, System.Data.DataRow danePodmiotu)
        {
            // Dane podmiotu:
            string nazwa_podmiotu = (string)danePodmiotu["nazwa"];
            // Fixed boxed layout for the fallback template. The inner rows are 93 characters
            // between the outer bars; the header row is split 22+1+45+1+24 and the party rows 12
            // label characters plus 80 content characters.
            string adres_podmiotu = (string)danePodmiotu["adres"];
            string telefon_podmiotu = (string)danePodmiotu["telefon"];
            string nip_podmiotu = (string)danePodmiotu["nip"];
            string rachunek_podmiotu = (string)danePodmiotu["rachunek"];
            string bank_podmiotu = (string)danePodmiotu["bank"];
            string uzytkownik_podmiotu = (string)danePodmiotu["uzytkownik"];
            string miasto_podmiotu = (string)danePodmiotu["kod"] + " " + (string)danePodmiotu["miasto"];

            // Built with "\n" line ends and converted once at the end, unlike the Wydruk-based
            // routines.
            StringBuilder sWydruk = new StringBuilder();

            string[] nazwaPol = Tools.Podziel(nazwa_podmiotu, 100);

            for (int i = 0; i < nazwaPol.Length; i++)
                sWydruk.Append(string.Format(" {0}\n", nazwaPol[i]));

            sWydruk.Append(string.Format(" {0} {1}\n", adres_podmiotu, miasto_podmiotu));
            sWydruk.Append(string.Format(" Tel: {0}, NIP: {1}\n", telefon_podmiotu, nip_podmiotu));
            sWydruk.Append(string.Format(" {0}\n", bank_podmiotu));
            sWydruk.Append(string.Format(" {0}\n\n\n", rachunek_podmiotu));
            // The border strings and the padded field widths must stay in step. Changing a
            // Wypelnij width without changing the matching dashes breaks the box.
            sWydruk.Append(@" +----------------------+---------------------------------------------+------------------------+" + '\n');
            sWydruk.Append(string.Format(@" |DOWÓD WPŁATY          |{0}|{1}|" + '\n', Tools.Wysrodkuj(kp.NumerKP, 45, true), Tools.Wypelnij(kp.Data.ToString("d-MM-yyyy"), 24, false, true)));
            sWydruk.Append(string.Format(@" |                      |{0}|                        |" + '\n', Tools.Wysrodkuj(string.Format("Nr sys: {0}", kp.NrSystemowy), 45, true)));
            sWydruk.Append(@" +------------+---------+---------------------------------------------+------------------------+" + '\n');

            string[] txtkontrahent = Tools.Podziel(kp.NazwaPelnaKontrahenta, 80);

            // The first split line of the contractor name shares the row with the label; any
            // further lines get an empty label cell. The title and amount-in-words fields follow
            // the same pattern.
            sWydruk.Append(string.Format(@" |Wpłacający: |{0}|" + '\n', Tools.Wypelnij(txtkontrahent[0], 80, true, false)));

            for (int i = 1; i < txtkontrahent.Length; i++)
                sWydruk.Append(string.Format(@" |            |{0}|" + '\n', Tools.Wypelnij(txtkontrahent[i], 80, true, false)));

            sWydruk.Append(string.Format(@" |            |{0}|" + '\n', Tools.Wypelnij(kp.AdresKh, 80, true, false)));
            sWydruk.Append(string.Format(@" |            |{0}|" + '\n', Tools.Wypelnij(kp.MiastoKodKh, 80, true, false)));
            // The "NIP/PESEL: " prefix is 11 characters, so the value is padded to 69 to fill the
            // 80-character cell.
            sWydruk.Append(string.Format(@" |            |NIP/PESEL: {0}|" + '\n', Tools.Wypelnij(string.Format("{0}/{1}", kp.NipKh, kp.PeselKh), 69, true, false)));
            sWydruk.Append(@" +------------+-------------------------------------------------------+------------------------+" + '\n');

            string[] txtkWTytulem = Tools.Podziel(kp.Tytulem, 55);

            // The right cell is "Wartość: " (9 characters) plus the amount padded to 15, which
            // equals the 24-character column of the header rows.
            sWydruk.Append(string.Format(@" |Tytułem:    |{0}|Wartość: {1}|" + '\n', Tools.Wypelnij(txtkWTytulem[0], 55, true, false), Tools.Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", kp.WartoscPoczatkowaWaluta), 15, false, true)));

            for (int i = 1; i < txtkWTytulem.Length; i++)
                sWydruk.Append(string.Format(@" |            |{0}|                        |" + '\n', Tools.Wypelnij(txtkWTytulem[i], 55, true, false)));

            sWydruk.Append(string.Format(@" | Numer      |{0}|                        |" + '\n', Tools.Wypelnij(kp.NumerNaleznosci, 55, true, false)));
            sWydruk.Append(@" | należności:|                                                       |                        |" + '\n');
            sWydruk.Append(@" +------------+-------------------------------------------------------+------------------------+" + '\n');

            string[] txtSlownie = Tools.Podziel(Tools.KwotaSlownie(kp.WartoscPoczatkowaWaluta), 80);

            sWydruk.Append(string.Format(@" |Słownie:    |{0}|" + '\n', Tools.Wypelnij(txtSlownie[0], 80, true, false)));

            for (int i = 1; i < txtSlownie.Length; i++)
                sWydruk.Append(string.Format(@" |            |{0}|" + '\n', Tools.Wypelnij(txtSlownie[i], 80, true, false)));

            sWydruk.Append(@" |            |                                                                                |" + '\n');
            sWydruk.Append(@" +------------+---------------------------------+----------------------------------------------+" + '\n');
            sWydruk.Append(@" |Wystawił(a):                                  |Kwotę powyższą otrzymałem(am):                |" + '\n');
            // The same user name is printed in both signature cells. Each cell is 46 characters,
            // so 46+1+46 gives the 93-character inner width.
            sWydruk.Append(string.Format(@" |{0}|{1}|" + '\n', Tools.Wypelnij(uzytkownik_podmiotu, 46, true, false), Tools.Wypelnij(uzytkownik_podmiotu, 46, true, false)));
            sWydruk.Append(@" +----------------------------------------------+----------------------------------------------+" + '\n');
            sWydruk.Append('\f');

            // Any carriage return inside the field values becomes a space before every "\n" is
            // turned into "\r\n", so the output has only CRLF line ends. The form feed added above
            // ends the receipt's page.
            return (sWydruk.Replace("\r", " ").Replace("\n", "\r\n")).ToString();
        }

        /// <summary>
        /// Narrow single-column variant for a given width. Every block is stacked and long texts
        /// wrap through DodajPodzielone; the output has no trailing form feed.
        /// </summary>
        private static string Wydruk_KP_Szerokosc(KP kp, System.Data.DataRow danePodmiotu, int szerokosc)
        {
            // Dane podmiotu:
            string nazwa_podmiotu = (string)danePodmiotu["nazwa"];
            string adres_podmiotu = (string)danePodmiotu["adres"];
            string telefon_podmiotu = (string)danePodmiotu["telefon"];
            string nip_podmiotu = (string)danePodmiotu["nip"];
            string rachunek_podmiotu = (string)danePodmiotu["rachunek"];
            string bank_podmiotu = (string)danePodmiotu["bank"];
            string uzytkownik_podmiotu = (string)danePodmiotu["uzytkownik"];
            string miasto_podmiotu = (string)danePodmiotu["kod"] + " " + (string)danePodmiotu["miasto"];

            Wydruk w = new Wydruk();

            // Name, address and city wrap to the width, while the phone, NIP, bank and account
            // lines are added unwrapped.
            DodajPodzielone(w, nazwa_podmiotu, szerokosc, WyrownanieEnum.lewo);
            DodajPodzielone(w, adres_podmiotu, szerokosc, WyrownanieEnum.lewo);
            DodajPodzielone(w, miasto_podmiotu, szerokosc, WyrownanieEnum.lewo);
            w.DodajLinie(String.Format("Telefon: {0}", telefon_podmiotu));
            w.DodajLinie(String.Format("NIP: {0}", nip_podmiotu));
            w.DodajLinie(bank_podmiotu);
            w.DodajLinie(rachunek_podmiotu);


            w.DodajEntery(2);
            w.DodasjKreske('-', szerokosc, false);
            w.DodajLinie(Tools.Wysrodkuj("DOWÓD WPŁATY", szerokosc, false));
            w.DodasjKreske('-', szerokosc, false);
            w.DodajLinie(Tools.Wysrodkuj(kp.NumerKP, szerokosc, true));
            w.DodajLinie(Tools.Wysrodkuj(string.Format("Data: {0:d-MM-yyyy}", kp.Data), szerokosc, true));
            w.DodajEntery(1);
            w.DodajLinie(Tools.Wysrodkuj("Numer systemowy:", szerokosc, true));
            w.DodajLinie(Tools.Wysrodkuj(kp.NrSystemowy, szerokosc, true));
            w.DodasjKreske('-', szerokosc, false);
            w.DodajLinie("Wpłacający:");
            DodajPodzielone(w, kp.NazwaPelnaKontrahenta, szerokosc, WyrownanieEnum.lewo);
            DodajPodzielone(w, kp.AdresKh, szerokosc, WyrownanieEnum.lewo);
            DodajPodzielone(w, kp.MiastoKodKh, szerokosc, WyrownanieEnum.lewo);
            w.DodajLinie(string.Format("NIP/PESEL: {0}/{1}", kp.NipKh, kp.PeselKh));
            w.DodasjKreske('-', szerokosc, false);
            w.DodajLinie("Tytułem:");
            DodajPodzielone(w, kp.Tytulem, szerokosc, WyrownanieEnum.lewo);
            w.DodajLinie(string.Format("Nr należności: {0}", kp.NumerNaleznosci));
            w.DodasjKreske('-', szerokosc, false);
            w.DodajLinie(string.Format(Globals.ci_print, "Wartość: {0,0:N2} PLN", kp.WartoscPoczatkowaWaluta));
            DodajPodzielone(w, String.Format("Słownie: {0}", Tools.KwotaSlownie(kp.WartoscPoczatkowaWaluta)), szerokosc, WyrownanieEnum.lewo);
            w.DodasjKreske('-', szerokosc, false);

            w.DodajLinie("Wystawił(a):");
            w.DodajLinie(uzytkownik_podmiotu);
            w.DodajEntery(1);
            w.DodajLinie("Kwotę powyższą otrzymałem(am):");
            w.DodajLinie(uzytkownik_podmiotu);

            return w.ToString();
        }

        /// <summary>
        /// The layout is chosen by the exact template name: the two local template names map to
        /// widths 40 and 80, and any other name falls back to the boxed layout.
        /// </summary>
        public static string GenerujWydrukKP(KP kp, WzorzecWydruku wzorzec, System.Data.DataRow danePodmiotu)
        {
            switch (wzorzec.Nazwa)
            {
                case "Wzorzec lokalny (40 kolumn)":
                    return Wydruk_KP_Szerokosc(kp, danePodmiotu, 40);
                case "Wzorzec lokalny (80 kolumn)":
                    return Wydruk_KP_Szerokosc(kp, danePodmiotu, 80);
            }
            return Wydruk_KP(kp, danePodmiotu);
        }

        /// <summary>
        /// Each object is printed with a newly constructed template, so the layout choice depends
        /// on the Nazwa that constructor leaves. The outputs are joined without a separator.
        /// </summary>
        public static string GenerujWydrukKP(List<KP> kps, System.Data.DataRow datePodmiotu)
        {
            WzorzecWydruku wzorzec = new WzorzecWydruku();
            StringBuilder wynik = new StringBuilder();

            foreach (Obiekty.KP kp in kps)
            {
                wynik.Append(GenerujWydrukKP(kp, wzorzec, datePodmiotu));
            }

            return wynik.ToString();
        }

        #region class Wydruk
        /// <summary>
        /// Page buffer: a list of pages, each a list of lines. Dodaj(string) appends to the last
        /// line, while DodajLinie and DodajEntery add new lines; callers combine the two to build
        /// rows cell by cell.
        /// </summary>
        private class Wydruk
        {
            /// <summary>
            /// Holds every page in order. biezacaStrona always refers to the last element once the
            /// first page exists.
            /// </summary>
            private List<List<string>> strony = new List<List<string>>();
            private List<string> biezacaStrona;

            /// <summary>
            /// Creates the first page lazily, on the first write; later pages are added only by
            /// ZakonczStrone.
            /// </summary>
            private void RozpocznijStrone()
            {
                if (strony.Count == 0)
                {
                    biezacaStrona = new List<string>();
                    strony.Add(biezacaStrona);
                }
            }

            /// <summary>
            /// Copies every line of the other buffer as new lines onto the current page. Page
            /// breaks inside the source buffer are not kept, so callers pass single-page buffers.
            /// </summary>
            public void Dodaj(Wydruk w)
            {
                foreach (List<string> zestaw in w.strony)
                    foreach (string linia in zestaw)
                        DodajLinie(linia);
            }

            /// <summary>
            /// Appends to the last line of the current page, or starts the first line if the page
            /// is empty. This is how table cells are chained onto a row.
            /// </summary>
            public void Dodaj(string s)
            {
                RozpocznijStrone();

                if (biezacaStrona.Count == 0)
                {
                    biezacaStrona.Add(s);
                }
                else
                {
                    biezacaStrona[biezacaStrona.Count - 1] = biezacaStrona[biezacaStrona.Count - 1] + s;
                }
            }

            /// <summary>
            /// Adds a new line on the current page.
            /// </summary>
            public void DodajLinie(string s)
            {
                RozpocznijStrone();
                biezacaStrona.Add(s);
            }

            public void DodajEntery(int ile)
            {
                RozpocznijStrone();
                for (int i = 0; i < ile; i++)
                {
                    biezacaStrona.Add(string.Empty);
                }
            }

            /// <summary>
            /// wTejSamejLinii picks between appending the rule to the last line and putting it on a
            /// new line.
            /// </summary>
            public void DodasjKreske(char kreskachar, int dlugosc, bool wTejSamejLinii)
            {
                if (wTejSamejLinii) Dodaj(ZrobKreske(kreskachar, dlugosc));
                else DodajLinie(ZrobKreske(kreskachar, dlugosc));
            }

            private string ZrobKreske(char kreskachar, int dlugosc)
            {
                // A length of 0 gives an empty string; otherwise the character is repeated to the
                // given length, so ('=', 5) gives "=====".
                return dlugosc == 0 ? string.Empty : kreskachar.ToString().PadRight(dlugosc, kreskachar);
            }

            /// <summary>
            /// With naKoniec set and a non-empty page, the spaces are appended to the last line.
            /// Otherwise they form a new line, which callers use as the indent before appending
            /// cells.
            /// </summary>
            public void DodajSpacje(int ile, bool naKoniec)
            {
                if (naKoniec && biezacaStrona.Count > 0)
                {
                    biezacaStrona[biezacaStrona.Count - 1] = biezacaStrona[biezacaStrona.Count - 1] + ZrobKreske('\u0020', ile);
                }
                else
                {
                    DodasjKreske('\u0020', ile, false);
                }
            }

            /// <summary>
            /// Opens a new empty page and makes it current; the lines already written stay on the
            /// previous page.
            /// </summary>
            public void ZakonczStrone()
            {
                biezacaStrona = new List<string>();
                strony.Add(biezacaStrona);
            }

            /// <summary>
            /// Counts only the current page's lines. The page-fit checks compare this with
            /// LiczbaLiniiNaStronie.
            /// </summary>
            public int LiczbaLiniiNaBiezacejStronie
            {
                get
                {
                    return biezacaStrona.Count;
                }
            }

            public int Strona
            {
                get
                {
                    return strony.Count;
                }
            }

            /// <summary>
            /// Writes every line followed by CRLF, turning stray '\r' characters inside lines into
            /// spaces so they cannot break the line structure.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sb = new StringBuilder();
                int i = 1;
                foreach (List<string> zestaw in strony)
                {
                    foreach (string linia in zestaw)
                    {
                        sb.Append(string.Format("{0}\r\n", linia.Replace("\r", " ")));
                    }

                    // i starts at 1 and is incremented once per page, so the test is true after
                    // every page except the last. For example, 3 pages get a "\r\f" after pages 1
                    // and 2 only.
                    if (++i < strony.Count + 1) sb.Append("\r\f");
                }

                return sb.ToString();
            }
        }
        #endregion
    }
}
