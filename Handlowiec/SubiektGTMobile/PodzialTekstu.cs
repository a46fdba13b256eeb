/*
 * Breaks a text into lines that fit a pixel width and groups the lines into pages of as many lines
 * as fit a pixel height, measuring with the given Graphics and Font. A separate test routine
 * builds a one-row table of placeholder party details and a sample FS document with chosen counts
 * of item and packaging lines. It then passes both, with the third FS print template, to the print
 * generator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using Wydruki;
using System.Drawing.Text;

namespace SubiektGTMobile
{
    internal class PodzialTekstu
    {
        /// <summary>
        /// Width in whole pixels, truncated from the measured float.
        /// </summary>
        private static int DlugoscSlowa(Graphics g, Font f, string slowo)
        {
            return (int)g.MeasureString(slowo, f).Width;
        }

        public static List<List<string>> Podziel(Graphics gr, string text, Font font, int wysokosc, int szerokosc)
        {
            // Lines per page is the height divided by the truncated height of one measured line;
            // e.g. 100 px over 14 px lines gives 7.
            int maxIlosLini = wysokosc / (int)gr.MeasureString("a", font).Height;
            List<string> szczepki = new List<string>();
            // Carriage returns are dropped so that both \r\n and \n act as a single break.
            string tekst = text.Replace("\r", "");
            StringBuilder linia = new StringBuilder();
            char znak;
            string kopia;
            int spacja;
            for (int nrZnaku = 0; nrZnaku < tekst.Length; nrZnaku++)
            {
                znak = tekst[nrZnaku];
                // A newline always ends a line, even an empty one, so blank lines are kept.
                if (znak == '\n')
                {
                    szczepki.Add(linia.ToString());
                    linia = new StringBuilder();
                }
                else
                {
                    // kopia holds the line as it was before this character, to fall back on if the
                    // character makes it too wide.
                    kopia = linia.ToString();
                    linia.Append(znak);

                    // Wraps at the last space before the new character: e.g. if "ala ma k" is too
                    // wide, "ala ma " is emitted with its trailing space and "k" carries on.
                    if (DlugoscSlowa(gr, font, linia.ToString()) > szerokosc)
                    {
                        spacja = kopia.LastIndexOf(' ');
                        if (spacja != -1)
                        {
                            szczepki.Add(kopia.Substring(0, spacja + 1));
                            linia = linia.Remove(0, spacja + 1);
                        }
                        else
                        {
                            // With no space the line is cut mid-word before this character; a
                            // single character wider than szerokosc therefore produces an empty
                            // line ahead of itself.
                            szczepki.Add(kopia);
                            linia = new StringBuilder(znak.ToString());
                        }
                    }
                }
            }
            // The last line is kept only when nonempty, so a text ending in a newline gets no
            // extra blank line; empty text yields one empty page.
            if (linia.Length > 0)
            {
                szczepki.Add(linia.ToString());
            }

            List<List<string>> strony = new List<List<string>>();
            strony.Add(new List<string>());
            foreach (string s in szczepki)
            {
                // A new page starts once the last one holds maxIlosLini lines; if that count is 0,
                // the first page stays empty and all lines go on the second.
                if(strony[strony.Count-1].Count == maxIlosLini)
                {
                    strony.Add(new List<string>());
                }
                strony[strony.Count-1].Add(s);
            } 

            return strony;
        }
    }

    /// <summary>
    /// Builds sample inputs and runs the print generator on them once.
    /// </summary>
    class Test
    {
        public static void Testuj()
        {
            // Nine text columns with one row of placeholder values, passed as the third argument
            // to GenerujWydruk.
            DataTable PodmiotDaneTable = new DataTable();
            PodmiotDaneTable.Columns.Add("nazwa");
            PodmiotDaneTable.Columns.Add("adres");
            PodmiotDaneTable.Columns.Add("telefon");
            PodmiotDaneTable.Columns.Add("nip");
            PodmiotDaneTable.Columns.Add("rachunek");
            PodmiotDaneTable.Columns.Add("bank");
            PodmiotDaneTable.Columns.Add("kod");
            PodmiotDaneTable.Columns.Add("miasto");
            PodmiotDaneTable.Columns.Add("uzytkownik");
            PodmiotDaneTable.Rows.Add(new Object[] {"NazwaPodmiotu", "AdresPodmiotu ", "TelefonPodmiotu", "NipPodmiotu", "RachunkePodmiotu", "BankPodmiotu", "KodPodmiotu",
                   "MiastoPodmiotu", "Uzytkoniki"});

            int liczbaPozycji = 12; 
            int liczbaStawekVat = 6; 
            int liczbaOpakowan = 25;

            Obiekty.Dokument dok = GenerujDokument(Obiekty.DokumentEnum.FS, liczbaPozycji, liczbaStawekVat, liczbaOpakowan);

            WzorzecWydruku wzorzec = Wzorce.Instancja.FS[2];

            String s = Wydruki.GeneratorWydrukow.GenerujWydruk(dok, wzorzec, PodmiotDaneTable.Rows[0]); 
        }

        /// <summary>
        /// Fills a document with fixed sample values, then adds liczbaPozycji item lines followed
        /// by liczbaOpakowan packaging lines.
        /// </summary>
        private static Obiekty.Dokument GenerujDokument(Obiekty.DokumentEnum typ, int liczbaPozycji, int liczbaStawekVat, int liczbaOpakowan)
        {
            Obiekty.Dokument Dokument_dokument_1 = new Obiekty.Dokument();
            
            Dokument_dokument_1.AdresKontrahenta = "ul. Przykładowa 1";
            Dokument_dokument_1.DataSprzedazy = new DateTime (2010, 10, 10);
            Dokument_dokument_1.DataWystawienia = new DateTime(2010, 12, 12);
            Dokument_dokument_1.Dok_Id = 1;
            Dokument_dokument_1.Email = "klient@sklep.example";
            Dokument_dokument_1.FSRSZKWZOdebralPZWystawil = "Ktoś Jakiś";
            Dokument_dokument_1.KodMiejscowosciKontrahenta = "55-011";
            Dokument_dokument_1.LiczonyOdCenNetto = true;
            Dokument_dokument_1.MiastoKontrahenta = "WrocławKh";
            Dokument_dokument_1.MiejsceWystawienia = "Wrocław";
            Dokument_dokument_1.NazwaPelnaKontrahenta = "Nazwa pełna kontrahebnta";
            Dokument_dokument_1.NIP = "111-111-11-11";
            Dokument_dokument_1.PESEL = "11111111111";
            Dokument_dokument_1.Numer = 5;
            Dokument_dokument_1.NumerOryginalu = "NumerOryginału/2005";
            Dokument_dokument_1.OdbiorcaId = 5;
            Dokument_dokument_1.PlatnoscGotowkaKwota = new decimal (100.22);
            Dokument_dokument_1.PlatnoscKredytKwota = new decimal (20.20);
            Dokument_dokument_1.PlatnoscKredytTerminRealizacji = new DateTime(2010, 12, 20);
            Dokument_dokument_1.PodtypDokumentu = Obiekty.Dokument.GetPodtyp(typ);
            Dokument_dokument_1.Podtytul = "Podtytuł";
            Dokument_dokument_1.PoziomCenyId = 1;
            Dokument_dokument_1.PozostaloDoZaplaty = new decimal(20.20);
            Dokument_dokument_1.Rozszerzenie = "MS";
            Dokument_dokument_1.StatusDokumentu = 1;
            Dokument_dokument_1.Symbol = "FS SymbolDok";
            Dokument_dokument_1.SymbolKh = "KHSymbol";
            Dokument_dokument_1.TypDokumentu = Obiekty.Dokument.GetTyp(typ);
            Dokument_dokument_1.Tytul = "Tytu dokumentu";
            
            // odbiorca
            Obiekty.Kontrahent k = new Obiekty.Kontrahent();
            k.KodPocztowy = "55-555";
            k.Miejscowosc = "WroOdb";
            k.Nazwa = "OdbiorcaNazwa";
            k.NIP = "OdbNIP-000";
            k.NrDomu = "3";
            k.NrLokalu = "4";
            k.PelnaNazwa = "Nazwa pełna odbiorcy";
            k.Symbol = "Odbsymbol";
            k.Ulica = "Ulica";
            Dokument_dokument_1.UstawOdbiorce(k);
            
            Dokument_dokument_1.Pozycje = new System.Collections.ArrayList();

            int vat = 1;

            // Item lines differ only in their VAT fields, which cycle through 1 to
            // liczbaStawekVat.
            for (int nrPozycji = 0; nrPozycji < liczbaPozycji; nrPozycji++)
            {
                Obiekty.Pozycja Dokument_pozycja_1 = new Obiekty.Pozycja();
                Dokument_pozycja_1.CenaBruttoPrzedRabatem = new decimal(122);
                Dokument_pozycja_1.CenaNettoPrzedRabatem = new decimal(100);
                Dokument_pozycja_1.Ilosc = new decimal (1);
                Dokument_pozycja_1.Jm = "Jm";
                Dokument_pozycja_1.Rabat = new decimal(50);
                Dokument_pozycja_1.TowarId = 1;
                Dokument_pozycja_1.TwNazwa = "Towar";
                Dokument_pozycja_1.TwOpis = "OpisTowaru";
                Dokument_pozycja_1.TwPkwiu = "PWKIU towaru";
                Dokument_pozycja_1.TwRodzaj = 1;
                Dokument_pozycja_1.TwSymbol = "TW";
                Dokument_pozycja_1.VatId = vat;
                // VatId takes the counter before this step, and VATNazwa and VatProcent take it
                // after; with 6 rates the first line gets VatId 1 with VAT_2 and 2, and the sixth
                // gets VatId 6 with VAT_1 and 1. liczbaStawekVat must be positive when there are
                // items, or the modulo throws.
                vat = (vat % liczbaStawekVat) + 1;
                Dokument_pozycja_1.VATNazwa = "VAT_" + vat;
                Dokument_pozycja_1.VatProcent = vat;
                Dokument_dokument_1.Pozycje.Add(Dokument_pozycja_1);
            }

            // Packaging lines get TwRodzaj 4, VatId -1 and a zero VAT percentage.
            for (int nrOpak = 0; nrOpak < liczbaOpakowan; nrOpak++)
            {
                Obiekty.Pozycja Dokument_pozycja_2 = new Obiekty.Pozycja();
                Dokument_pozycja_2.CenaBruttoPrzedRabatem = new decimal(122);
                Dokument_pozycja_2.CenaNettoPrzedRabatem = new decimal(100);
                Dokument_pozycja_2.Ilosc = new decimal(1);
                Dokument_pozycja_2.Jm = "Jm";
                Dokument_pozycja_2.Rabat = new decimal(50);
                Dokument_pozycja_2.TowarId = 1;
                Dokument_pozycja_2.TwNazwa = "Opakowanie";
                Dokument_pozycja_2.TwOpis = "OpisOpak";
                Dokument_pozycja_2.TwPkwiu = "PWKIU opak";
                Dokument_pozycja_2.TwRodzaj = 4;
                Dokument_pozycja_2.TwSymbol = "TW";
                Dokument_pozycja_2.VatId = -1;
                Dokument_pozycja_2.VATNazwa = "VATOpak";
                Dokument_pozycja_2.VatProcent = 0;
                Dokument_dokument_1.Pozycje.Add(Dokument_pozycja_2);
            }
            
            return Dokument_dokument_1;
        }
    }
}
