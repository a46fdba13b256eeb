/*
 * Builds fixed-width plain-text printouts of trade documents and of cash receipts (KP) and returns
 * them as UTF-8 bytes. For a document, GenerujWydruk calls the section writers in a fixed order,
 * passing one StringBuilder plus the page number and running line count by ref. Each section
 * checks that line count to decide when to write a continuation note, a form feed and the next
 * page number. Podziel and DlugoscPierwszejCzesci wrap text, Wypelnij, Wysrodkuj and Wypelnij3 pad
 * it to column widths or replace it with asterisks when it overflows, and KwotaSlownie spells an
 * amount in Polish words. Per-item and total values are read from Calculator's static members
 * after CalculatePozycja or CalculateOgolem has filled them.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Obiekty;
using EVNENIX.AppCode;
using System.Drawing.Printing;
using SubiektGTMobile.localDB;
using System.Data;

namespace SubiektGTMobile.AppCode
{
    /// <summary>
    /// Zawiera metody odpowiedzialne za tworzenie wydruków Dokumentow/Paragonow
    /// </summary>
    public class GeneratorWydrukow
    {
        /// <summary>
        /// Alignment of a column's text, cast from Kolumna.WyrownanieDoWydruku(); Wypelnij3 centers
        /// for srodek, left-aligns for lewo and right-aligns for any other value.
        /// </summary>
        public enum WyrownanieEnum
        {
            lewo = 0x00,
            srodek = 0x01,
            prawo = 0x02,
        }

        /// <summary>
        /// Writes one complete document and returns it as text. The section order matters because
        /// strona and linesCount are threaded through every call: each section starts counting from
        /// the lines the previous ones used, so reordering the calls changes where page breaks
        /// fall.
        /// </summary>
        private static string GenerujWydruk(Dokument dok, WzorzecWydruku wzorzec)
        {
            // Company data row read once and shared by the header and signature sections; each
            // column is cast to string, so a DBNull value in a used column throws
            // InvalidCastException.
            DataRow danePodmiotu = LocalDatabase.Slowniki.DanePodmiotu_get();
            // Page numbering starts at 1, and the first page never prints a "Strona" line; only
            // pages opened by a page break do.
            int strona = 1;
            // Running count of printed lines on the current page; the sections compare it with 72,
            // 75 and 80 to decide page breaks.
            int linesCount = 0;
            StringBuilder wydruk = new StringBuilder();

            // The header writes the company, the dates, the title and the parties, and leaves
            // linesCount at the number of header lines it counted.
            Generuj_Naglowek(wydruk, dok, wzorzec, danePodmiotu, ref strona, ref linesCount);

            // Item table; it leaves returnable packaging items out, and Generuj_Opakowania lists
            // them later.
            Generuj_Pozycje(wydruk, dok, wzorzec, ref strona, ref linesCount);

            // VAT summary and total due; it must run after the item table because it starts from
            // the table's line count.
            Generuj_VAT_DoZaplaty(wydruk, dok, wzorzec, ref strona, ref linesCount);

            // Podpisy, uwagi etc.
            Generuj_Podpisy(wydruk, dok, wzorzec, (string)danePodmiotu["uzytkownik"], ref strona, ref linesCount);

            // The packaging list is skipped for faWNPZ and faWNRW; the VAT section skips its
            // packaging summary for the same two types.
            if (dok.GetDokEnum() != DokumentEnum.faWNPZ && dok.GetDokEnum() != DokumentEnum.faWNRW)
            {
                Generuj_Opakowania(wydruk, dok, wzorzec, ref strona, ref linesCount);
            }

            // Every document ends with a form feed, so documents joined by
            // PrzygotujWydruk_WieleDokumentow each start on a new sheet.
            wydruk.Append("\n\f");

            return wydruk.ToString();
        }

        /// <summary>
        /// Writes the item table: a header row built from the template columns, a === rule, then
        /// for each item one or more physical rows. Between items it writes a dash rule, or a page
        /// break with a repeated header once linesCount reaches 75.
        /// </summary>
        private static void Generuj_Pozycje(StringBuilder wydruk, Dokument dok, WzorzecWydruku wzorzec, ref int strona, ref int linesCount)
        {
            //deklaracja szerokości kolumn do zdefiniowania przez wzorzec
            int nazwaTowaruSzerokosc = 1000;
            // Widths for wrapping name and PKWiU when the template has no such column; with 1000
            // any text shorter than 1000 characters stays in one piece.
            int pkwiuSzerokosc = 1000;

            {
                // Wiersze
                wydruk.Append(" ");

                // Total width of the row including the one separating space per column; e.g.
                // columns of width 5 and 40 give 6 + 41 = 47, the length of the === rule.
                int fullWidth = 0;
                foreach (Kolumna col in wzorzec.Kolumny)
                {
                    if (col.Typ == Kolumna.TypKolumnyEnum.PKWiU)
                    {
                        pkwiuSzerokosc = col.Szerokosc;
                    }
                    else if (col.Typ == Kolumna.TypKolumnyEnum.NazwaTowaru)
                    {
                        nazwaTowaruSzerokosc = col.Szerokosc;
                    }
                    // Header cell for the column, padded or centered to its width; the same call
                    // also records the real widths of the name and PKWiU columns for wrapping.
                    wydruk.Append(Wypelnij3(col.NazwaDoWydruku().ToString(), col.Szerokosc, (WyrownanieEnum)col.WyrownanieDoWydruku()));
                    //spacja miedzy kolumnami
                    wydruk.Append(" ");
                    fullWidth += col.Szerokosc + 1;
                }
                // The newline ends the header row, and the single space indents the rule to match
                // the leading space of every table row.
                wydruk.Append("\n ");
                for (int i = 0; i < fullWidth; i++)
                {
                    wydruk.Append("=");
                }
                wydruk.Append("\n");
                // Two lines were written: the header row and the === rule.
                linesCount += 2;
                string[] towarNazwa;
                string[] towarPKWiU;

                int lp = 0;

                // Collects only items that are not returnable packaging; lp and tmpList.Count are
                // then measured on this filtered list, so the last-item test ignores packaging.
                System.Collections.ArrayList tmpList = new System.Collections.ArrayList();
                foreach (Pozycja poz in dok.Pozycje)
                {
                    if (poz.TwRodzaj != (int)DokHandlowy.TowarRodzaj.Opakowanie_Zwrotne)
                        tmpList.Add(poz);
                }

                foreach (Pozycja poz in tmpList)
                {
                    // Fills Calculator's static per-item values (prices, values, VAT) for this
                    // item; the switch below reads them, so this call must come first for each
                    // item.
                    Calculator.CalculatePozycja(poz, dok.LiczonyOdCenNetto);
                    // Name and PKWiU are the only wrapped columns; all other values are printed in
                    // full and turn into asterisks if they are longer than their column.
                    towarNazwa = Podziel(poz.TwNazwa, nazwaTowaruSzerokosc);
                    towarPKWiU = Podziel(poz.TwPkwiu, pkwiuSzerokosc); //podziel pola do szerokosci
                    // The item takes as many physical rows as its longer wrapped field; e.g. a
                    // name split into 3 parts and a PKWiU in 1 part give 3 rows, with PKWiU empty
                    // in rows 2 and 3.
                    for (int i = 0; i < Math.Max(towarNazwa.Length, towarPKWiU.Length); i++)
                    {
                        wydruk.Append(" ");
                        foreach (Kolumna col in wzorzec.Kolumny)
                        {
                            string txt = null;
                            // Only the first physical row carries all values; later rows carry
                            // just the continuation parts of name and PKWiU.
                            if (i == 0)
                            {
                                switch (col.Typ)
                                {
                                    case Kolumna.TypKolumnyEnum.Lp:
                                        // lp counts items from zero, so it is printed as lp + 1,
                                        // e.g. "1." for the first item.
                                        txt = (lp + 1) + ".";
                                        break;

                                    case Kolumna.TypKolumnyEnum.Cena:
                                        // The column's Brutto flag chooses the gross or net
                                        // variant; money uses two decimals and the printing
                                        // culture Globals.ci_print.
                                        txt = string.Format(Globals.ci_print, "{0,0:N2}", col.Brutto ? Calculator.CenaBrutto : Calculator.CenaNetto);
                                        break;

                                    case Kolumna.TypKolumnyEnum.CenaPoRabacie:
                                        txt = string.Format(Globals.ci_print, "{0,0:N2}", col.Brutto ? Calculator.CenaBruttoRabat : Calculator.CenaNettoRabat, true);
                                        break;

                                    case Kolumna.TypKolumnyEnum.Ilosc:
                                        // Quantities are printed with three decimals, unlike money
                                        // values.
                                        txt = string.Format(Globals.ci_print, "{0,0:N3}", poz.Ilosc);
                                        break;

                                    case Kolumna.TypKolumnyEnum.Jm:
                                        txt = poz.Jm;
                                        break;

                                    case Kolumna.TypKolumnyEnum.NazwaTowaru:
                                        // Uses the first wrapped part, unlike OpisTowaru and
                                        // Symbol, which are printed whole.
                                        txt = towarNazwa[0];
                                        break;

                                    case Kolumna.TypKolumnyEnum.OpisTowaru:
                                        txt = poz.TwOpis;
                                        break;

                                    case Kolumna.TypKolumnyEnum.PKWiU:
                                        txt = towarPKWiU[0];
                                        break;

                                    case Kolumna.TypKolumnyEnum.Rabat:
                                        txt = string.Format(Globals.ci_print, "{0,0:N2}", poz.Rabat, true);
                                        break;

                                    case Kolumna.TypKolumnyEnum.Symbol:
                                        txt = poz.TwSymbol;
                                        break;

                                    case Kolumna.TypKolumnyEnum.SymbolVAT:
                                        txt = LocalDatabase.Slowniki.VAT_getSymbol(poz.VatId);
                                        break;

                                    case Kolumna.TypKolumnyEnum.VATProcent:
                                        txt = string.Format(Globals.ci_print, "{0,0:N2}", poz.VatProcent, true);
                                        break;

                                    case Kolumna.TypKolumnyEnum.Wartosc:
                                        txt = string.Format(Globals.ci_print, "{0,0:N2}", col.Brutto ? Calculator.WartoscBruttoRabat : Calculator.WartoscNettoRabat, true);
                                        break;

                                    case Kolumna.TypKolumnyEnum.WartoscPrzedRabatem:
                                        txt = string.Format(Globals.ci_print, "{0,0:N2}", col.Brutto ? Calculator.WartoscBrutto : Calculator.WartoscNetto, true);
                                        break;

                                    case Kolumna.TypKolumnyEnum.WartoscVAT:
                                        txt = string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscVATRabat, true);
                                        break;

                                    case Kolumna.TypKolumnyEnum.WartoscVatPrzedRabatem:
                                        txt = string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscVAT, true);
                                        break;
                                }
                            }
                            else
                            {
                                switch (col.Typ)
                                {
                                    case Kolumna.TypKolumnyEnum.NazwaTowaru:
                                        // The two wrapped arrays can differ in length, so the
                                        // shorter one yields an empty cell once it runs out.
                                        txt = towarNazwa.Length > i ? towarNazwa[i] : string.Empty;
                                        break;

                                    case Kolumna.TypKolumnyEnum.PKWiU:
                                        txt = towarPKWiU.Length > i ? towarPKWiU[i] : string.Empty;
                                        break;

                                    // Non-wrapped columns get an empty string, which Wypelnij3
                                    // still pads to full width so later columns stay aligned.
                                    default:
                                        txt = string.Empty;
                                        break;
                                }
                            }

                            // Each cell is padded to its column width and followed by one space,
                            // matching the width counted in fullWidth.
                            wydruk.Append(Wypelnij3(txt, col.Szerokosc, (WyrownanieEnum)col.WyrownanieDoWydruku()));
                            //spacja miedzy kolumnami
                            wydruk.Append(" ");
                        }
                        wydruk.Append("\n");
                        linesCount += 1;
                    }
                    // A rule or page break is written only between items, never after the last
                    // one.
                    if (lp < tmpList.Count - 1)
                    {
                        // Mają być kreski między wierszami, a nie po ostatnim
                        if (linesCount < 75)
                        {
                            // Below 75 lines on the page, items are separated by a dash rule.
                            for (int g = 0; g <= fullWidth; g++)
                                wydruk.Append("-");
                            wydruk.Append("\n");
                            linesCount += 1;
                        }
                        else
                        {
                            // At 75 lines or more the page is closed with a === rule, a
                            // continuation note and a form feed, and the next page opens with its
                            // number and a repeated column header.
                            for (int g = 0; g <= fullWidth; g++)
                                wydruk.Append("=");
                            wydruk.Append("\n");
                            wydruk.Append(" Ciąg dalszy na następnej stronie\n\f");
                            ++strona;
                            // The leading spaces push the page number toward the right edge of the
                            // sheet.
                            wydruk.Append(string.Format("                                                                                                                        Strona {0}\n\n", strona));
                            wydruk.Append(" ");
                            foreach (Kolumna col in wzorzec.Kolumny)
                            {
                                wydruk.Append(Wypelnij3(col.NazwaDoWydruku().ToString(), col.Szerokosc, (WyrownanieEnum)col.WyrownanieDoWydruku()));
                                wydruk.Append(" ");
                            }
                            wydruk.Append("\n ");
                            for (int g = 0; g <= fullWidth; g++)
                                wydruk.Append("=");
                            wydruk.Append("\n");
                            // The new page holds four lines: the page number, a blank line, the
                            // column header and the === rule.
                            linesCount = 4;
                        }
                    }
                    lp++;
                }
                // Closing === rule of the table, followed by a blank line.
                wydruk.Append(" ");
                for (int i = 0; i < fullWidth; ++i)
                    wydruk.Append("=");
                wydruk.Append("\n\n");
            }
        }

        /// <summary>
        /// Writes the per-rate VAT table, the totals, the packaging summary and the total due with
        /// the amount in words. The block is built in doZaplatyTmp while its lines are counted in
        /// localLinesCount, and only then placed on the current page or after a page break, so it
        /// is never split across pages.
        /// </summary>
        private static void Generuj_VAT_DoZaplaty(StringBuilder wydruk, Dokument dok, WzorzecWydruku wzorzec, ref int strona, ref int linesCount)
        {
            int localLinesCount = 0;
            StringBuilder doZaplatyTmp = new StringBuilder();

            // Fills Calculator's per-rate dictionaries and document totals that are read below.
            Calculator.CalculateOgolem(dok);

            // faWNPZ and faWNRW get no VAT table; they only show the net total due further down.
            if (dok.GetDokEnum() != DokumentEnum.faWNPZ && dok.GetDokEnum() != DokumentEnum.faWNRW)
            {
                doZaplatyTmp.Append("                                Stawka                                             Wartość netto            VAT     Wartość brutto\n");
                doZaplatyTmp.Append("                                ==================================================================================================\n");
                localLinesCount = 2;

                int i = 0;
                // Key -1 is left out of the rate rows; its net value is subtracted from the RAZEM
                // totals and printed below as the value of issued returnable packaging.
                // linesToWrite counts only real rates, so dash rules fall between rows; e.g. keys
                // 23, 8 and -1 give 2 rows and one rule, whatever the order of the keys.
                int linesToWrite = Calculator.WartoscVatStawki.Count;
                if (Calculator.WartoscVatStawki.ContainsKey(-1))
                    linesToWrite--;
                foreach (int stawcsVat in Calculator.WartoscVatStawki.Keys)
                {
                    // Rows are printed in the dictionary's key order, with the rate name from
                    // VAT_getName left-aligned in 50 characters and the three amounts
                    // right-aligned in 15.
                    if (stawcsVat != -1)
                    {
                        doZaplatyTmp.Append(string.Format("                                {0} {1} {2} {3}\n",
                            Wypelnij(LocalDatabase.Slowniki.VAT_getName(stawcsVat), 50, true),
                            Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscNettoStawki[stawcsVat]), 15, false),
                            Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscVatStawki[stawcsVat]), 15, false),
                            Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscBruttoStawki[stawcsVat]), 15, false)));
                        localLinesCount++;
                        if (i < linesToWrite - 1)
                        {
                            doZaplatyTmp.Append("                                --------------------------------------------------------------------------------------------------\n");
                            linesCount++;
                        }
                        i++;
                    }
                }
                doZaplatyTmp.Append("                                ==================================================================================================\n");
                // Net and gross totals exclude the -1 bucket, while VAT is the plain difference of
                // the totals. E.g. OgolemNetto 110, OgolemBrutto 133 and a -1 net of 10 print
                // 100.00, 23.00 and 123.00.
                doZaplatyTmp.Append(string.Format("                                                                            RAZEM: {0} {1} {2}\n\n\n",
                    Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.OgolemNetto - (Calculator.WartoscNettoStawki.ContainsKey(-1) ? Calculator.WartoscNettoStawki[-1] : 0)), 15, false),
                    Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.OgolemBrutto - Calculator.OgolemNetto), 15, false),
                    Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.OgolemBrutto - (Calculator.WartoscNettoStawki.ContainsKey(-1) ? Calculator.WartoscNettoStawki[-1] : 0)), 15, false)));
                // Four lines: the closing === rule, the RAZEM line and two blank lines.
                localLinesCount += 4;

                // The returned packaging value is always printed as 0, and the issued value
                // indexes key -1 directly, so that key must be present whenever SaOpakowania is
                // true or the indexer throws KeyNotFoundException.
                if (dok.SaOpakowania())
                {
                    doZaplatyTmp.Append(string.Format("                                                                           Wartość zwróconych opakowań zwrotnych:  {0}\n",
                        Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", 0), 15, false)));
                    doZaplatyTmp.Append(string.Format("                                                                           Wartość wydanych opakowań zwrotnych:    {0}\n",
                        Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscNettoStawki[-1]), 15, false))); ;
                    doZaplatyTmp.Append("                                                                           Wykaz opakowań zwrotnych w załączeniu.\n\n");
                    localLinesCount += 4;
                }
            }

            doZaplatyTmp.Append("                                                                           -------------------------------------------------------\n");

            string txt = string.Empty;

            // For faWNPZ and faWNRW the net total is the amount due and is spelled out; every
            // other type uses the gross total.
            if (dok.GetDokEnum() == DokumentEnum.faWNPZ | dok.GetDokEnum() == DokumentEnum.faWNRW)
            {
                doZaplatyTmp.Append(string.Format("                                                                           Razem do zapłaty:                  {0}\n",
                    Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.OgolemNetto), 20, false)));
                txt = KwotaSlownie(Calculator.OgolemNetto);
            }
            else
            {
                doZaplatyTmp.Append(string.Format("                                                                           Razem do zapłaty:                       {0}\n",
                    Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.OgolemBrutto), 15, false)));
                txt = KwotaSlownie(Calculator.OgolemBrutto);
            }

            // The amount in words is wrapped at 30 characters; the first part follows "Słownie:"
            // and the rest go on indented lines of their own.
            string[] slownie = Podziel(txt, 30);
            doZaplatyTmp.Append(string.Format("                                                                           Słownie:  {0}\n", slownie[0])); ;
            // Three lines: the dash rule, the total due line and the first "Słownie" line.
            localLinesCount += 3;
            for (int i = 1; i < slownie.Length; i++)
            {
                doZaplatyTmp.Append(string.Format("                                                                           {0}\n", slownie[i]));
                ++localLinesCount;
            }

            doZaplatyTmp.Append("                                                                           -------------------------------------------------------\n\n");
            // The closing dash rule and a blank line.
            localLinesCount += 2;

            // Dopisujemy do wydruku, albo w nowym arkuszu
            if (linesCount + localLinesCount > 80)
            {
                // When the block would push the page past 80 lines, the page is closed first. The
                // new page then holds the page-number line, a blank line and the whole block,
                // hence localLinesCount + 2.
                wydruk.Append(" Ciąg dalszy na następnej stronie\n\f");
                ++strona;
                wydruk.Append(string.Format("                                                                                                                        Strona {0}\n\n", strona));
                linesCount = localLinesCount + 2;
            }
            else
            {
                // Otherwise the block stays on the current page and its lines are added to the
                // running count.
                linesCount += localLinesCount;
            }

            wydruk.Append(doZaplatyTmp.ToString());
        }

        /// <summary>
        /// Lists only the returnable packaging items in a separate table, with net prices after
        /// discount; nothing is written when the document has none.
        /// </summary>
        private static void Generuj_Opakowania(StringBuilder wydruk, Dokument dok, WzorzecWydruku wzorzec, ref int strona, ref int linesCount)
        {
            System.Collections.ArrayList tmpList = new System.Collections.ArrayList();
            foreach (Pozycja poz in dok.Pozycje)
            {
                if (poz.TwRodzaj == (int)DokHandlowy.TowarRodzaj.Opakowanie_Zwrotne)
                    tmpList.Add(poz);
            }

            if (tmpList.Count > 0)
            {
                // Past 72 lines a new page is opened before the heading, leaving room for the 4
                // heading lines and at least one row within the 75-line limit used below.
                if (linesCount > 72)
                {
                    wydruk.Append(" Ciąg dalszy na następnej stronie\n\f");
                    ++strona;
                    wydruk.Append(string.Format("                                                                                                                        Strona {0}\n\n", strona));
                    linesCount = 2;
                }

                // Four lines are counted: the title, a blank line, the column header and the ===
                // rule.
                wydruk.Append(" Wykaz opakowań zwrotnych dla dokumentu:\n\n");
                wydruk.Append("                   L.p.    Nazwa                                                         Ilość    J.m.         Cena        Wartość\n");
                wydruk.Append("                   ===============================================================================================================\n");
                linesCount += 4;

                int i = 0;
                foreach (Pozycja poz in tmpList)
                {
                    // As in the item table, Calculator's static values must be filled for this
                    // item before they are read in the row below.
                    Calculator.CalculatePozycja(poz, dok.LiczonyOdCenNetto);
                    // Names are wrapped at 29 characters but printed in a 60-wide cell, and only
                    // the first two parts are written, so each entry takes one or two lines.
                    string[] nazwa = Podziel(poz.TwNazwa, 29);
                    wydruk.Append(string.Format("                    {0}. {1} {2} {3} {4} {5}\n",
                                            Wypelnij((i + 1).ToString(), 3, false),
                                            Wypelnij(nazwa[0], 60, true),
                                            Wypelnij(string.Format(Globals.ci_print, "{0,0:N3}", poz.Ilosc), 11, false),
                                            Wypelnij(poz.Jm, 5, true),
                                            Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.CenaNettoRabat, true), 12, false),
                                            Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", Calculator.WartoscNettoRabat, true), 13, false)));
                    ++linesCount;
                    if (nazwa.Length > 1)
                    {
                        wydruk.Append(string.Format("                         {0}\n", Wypelnij(nazwa[1], 60, true)));
                        ++linesCount;
                    }

                    // Between entries, the same rule as the item table applies: a dash rule below
                    // 75 lines, otherwise a page break with a repeated header and the count reset
                    // to 4.
                    if (i < tmpList.Count - 1)
                    {
                        // Mają być kreski między wierszami, a nie po ostatnim
                        if (linesCount < 75)
                        {
                            wydruk.Append("                   ---------------------------------------------------------------------------------------------------------------\n");
                            ++linesCount;
                        }
                        else
                        {
                            wydruk.Append("                   ===============================================================================================================\n");
                            wydruk.Append("                   Ciąg dalszy na następnej stronie\n\f");
                            ++strona;
                            wydruk.Append(string.Format("                                                                                                                        Strona {0}\n\n", strona));
                            wydruk.Append("                   L.p.    Nazwa                                                         Ilość    J.m.         Cena        Wartość\n");
                            wydruk.Append("                   ===============================================================================================================\n");
                            linesCount = 4;
                        }
                    }
                    ++i;
                }
                // Closing === rule of the packaging table.
                wydruk.Append("                   ===============================================================================================================\n");
            }
        }

        /// <summary>
        /// Writes the payment lines, the remarks and the signature area. The block is built in a
        /// separate buffer and placed on the current page or after a page break, so it is not
        /// split.
        /// </summary>
        private static void Generuj_Podpisy(StringBuilder wydruk, Dokument dok, WzorzecWydruku wzorzec, string podmiotUzytkownik, ref int strona, ref int linesCount)
        {
            int localLinesCount = 0;
            StringBuilder doZaplatyTmp = new StringBuilder();

            if (dok.GetDokEnum() != DokumentEnum.faWNPZ && dok.GetDokEnum() != DokumentEnum.faWNRW)
            {
                // Orders (faZSPZ) show the realisation date instead of the cash paid; both cases
                // count as one line.
                if (dok.GetDokEnum() == DokumentEnum.faZSPZ)
                {
                    doZaplatyTmp.Append(string.Format(" Termin realizacji:    {0}\n",
                        dok.PlatnoscKredytTerminRealizacji.ToString("d-MM-yyyy")));
                }
                else
                {
                    doZaplatyTmp.Append(string.Format(" Zapłacono gotówką:    {0}\n",
                        Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", dok.PlatnoscGotowkaKwota), 15, false)));
                }
                ++localLinesCount;

                // The remaining balance and payment term are printed only for faFVVAT, faRCPA and
                // faPAPA, and only when the credit amount is positive.
                if (dok.GetDokEnum() == DokumentEnum.faFVVAT || dok.GetDokEnum() == DokumentEnum.faRCPA
                     || dok.GetDokEnum() == DokumentEnum.faPAPA)
                {
                    if (dok.PlatnoscKredytKwota > 0)
                    {
                        doZaplatyTmp.Append(string.Format(" Pozostało do zapłaty: {0}\n",
                            Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", dok.PlatnoscKredytKwota), 15, false)));
                        // Days are the whole days between issue and due date; TimeSpan.Days drops
                        // the remainder, so 13 days and 14 hours print as 13.
                        doZaplatyTmp.Append(string.Format(" W terminie:           {0} dni = {1}\n",
                            (new TimeSpan(dok.PlatnoscKredytTerminRealizacji.Ticks - dok.DataWystawienia.Ticks)).Days,
                            dok.PlatnoscKredytTerminRealizacji.ToString("d-MM-yyyy")));
                        localLinesCount += 2; ;
                    }
                }
            }

            if (dok.Uwagi != null && dok.Uwagi.Length > 0)
            {
                doZaplatyTmp.Append(" Uwagi do dokumentu:        ");
                // Remarks are wrapped at 102 characters; continuation lines are indented so they
                // line up under the text that follows the label.
                string[] uwagi = Podziel(dok.Uwagi, 102);
                doZaplatyTmp.Append(string.Format("{0}\n", uwagi[0])); ;
                ++localLinesCount;
                for (int i = 1; i < uwagi.Length; i++)
                {
                    doZaplatyTmp.Append(string.Format("                            {0}\n", uwagi[i]));
                    ++localLinesCount;
                }
            }

            // Podpisy
            doZaplatyTmp.Append("\n                 Wystawił(a):                                                                         Odebrał(a):\n");

            // For faWNPZ the sides swap, with the counterparty's person under "Wystawił(a)" and
            // the local user under "Odebrał(a)", matching the seller and buyer swap in the header.
            if (dok.GetDokEnum() != DokumentEnum.faWNPZ)
            {
                doZaplatyTmp.Append(string.Format("{0}                                       {1}\n\n", Wysrodkuj(podmiotUzytkownik, 45), Wysrodkuj(string.IsNullOrEmpty(dok.FSRSZKWZOdebralPZWystawil) ? string.Empty : dok.FSRSZKWZOdebralPZWystawil, 45)));
            }
            else
            {
                doZaplatyTmp.Append(string.Format("{0}                                       {1}\n\n", Wysrodkuj(string.IsNullOrEmpty(dok.FSRSZKWZOdebralPZWystawil) ? string.Empty : dok.FSRSZKWZOdebralPZWystawil, 45), Wysrodkuj(podmiotUzytkownik, 45)));
            }

            // Receipts of type faPARG get no "Podpis osoby upoważnionej" lines; their 4 lines are
            // the blank line, the labels, the names and the blank line after them.
            if (dok.GetDokEnum() == DokumentEnum.faPARG)
            {
                localLinesCount += 4;
            }
            else
            {
                doZaplatyTmp.Append("          Podpis osoby upoważnionej                                                            Podpis osoby upoważnionej\n");
                // The second label line names the document kind; a type with no case here prints
                // only the generic label line.
                switch (dok.GetDokEnum())
                {
                    case DokumentEnum.faFVVAT:
                        doZaplatyTmp.Append("          do wystawienia faktury Vat:                                                          do odbioru faktury Vat:\n\n\n\n");
                        break;

                    case DokumentEnum.faRCPA:
                        doZaplatyTmp.Append("          do wystawienia rachunku:                                                             do odbioru rachunku:\n\n\n\n");
                        break;

                    case DokumentEnum.faPAPA:
                        doZaplatyTmp.Append("          do wystawienia paragonu:                                                             do odbioru paragonu:\n\n\n\n");
                        break;

                    case DokumentEnum.faWNPZ:
                        doZaplatyTmp.Append("          do wystawienia dokumentu PZ:                                                         do odbioru dokumentu PZ:\n\n\n\n");
                        break;

                    case DokumentEnum.faWNRW:
                        doZaplatyTmp.Append("          do wystawienia dokumentu WZ:                                                         do odbioru dokumentu WZ:\n\n\n\n");
                        break;

                    case DokumentEnum.faZSPZ:
                        doZaplatyTmp.Append("          do wystawienia zamówienia:                                                           do wystawienia zamówienia:\n\n\n\n");
                        break;
                }
                // Nine lines in all, five more than the faPARG case.
                localLinesCount += 1 + 3 + 4 + 1;
            }

            // Dopisujemy do wydruku, albo w nowym arkuszu
            if (linesCount + localLinesCount > 80)
            {
                // The page break works as in the VAT block: the new page holds the page number, a
                // blank line and the whole block.
                wydruk.Append(" Ciąg dalszy na następnej stronie\n\f");
                ++strona;
                wydruk.Append(string.Format("                                                                                                                        Strona {0}\n\n", strona));
                linesCount = localLinesCount + 2;
            }
            else
            {
                linesCount += localLinesCount;
            }

            wydruk.Append(doZaplatyTmp.ToString());
        }

        /// <summary>
        /// Writes the company block, place and dates, the centered title and subtitle, the seller
        /// and buyer columns and, optionally, the recipient, counting lines for the later
        /// page-break checks.
        /// </summary>
        private static void Generuj_Naglowek(StringBuilder wydruk, Dokument dok, WzorzecWydruku wzorzec, DataRow danePodmiotu, ref int strona, ref int linesCount)
        {
            DokumentEnum typ = dok.GetDokEnum();
            string nazwa = (string)danePodmiotu["nazwa"];
            string adres = (string)danePodmiotu["adres"];
            string telefon = (string)danePodmiotu["telefon"];
            string NIP = (string)danePodmiotu["nip"];
            string rachunek = (string)danePodmiotu["rachunek"];
            string bank = (string)danePodmiotu["bank"];
            string kodMiasto = (string)danePodmiotu["kod"] + " " + (string)danePodmiotu["miasto"];

            // A non-empty template header replaces the company name, and then address, phone, NIP,
            // account and bank are left blank, padded so the right-hand fields keep their
            // positions.
            bool maBekend = !string.IsNullOrEmpty(wzorzec.Naglowek);

            // Łamiemy naglowek na linie
            string[] naglowek = Podziel(maBekend ? wzorzec.Naglowek : nazwa, 100);

            // Rozpisujemy się na wszystkie wiersze
            for (int i = 0; i < naglowek.Length; i++)
            {
                wydruk.Append(string.Format(" {0}\n", naglowek[i]));
                ++linesCount;
            }

            if (maBekend)
            {
                wydruk.Append("\n");
            }
            else
            {
                wydruk.Append(string.Format(" {0} {1}\n", adres, kodMiasto));
            }

            // Kept blank with a template header, but still padded to 44 characters so "Miejsce
            // wystawienia" does not shift.
            string txt = maBekend ? string.Empty : string.Format("Tel: {0}, NIP: {1}", telefon, NIP);

            wydruk.Append(string.Format(" {0}                                   Miejsce wystawienia: {1}\n",
                Wypelnij(txt, 44, true), Wypelnij(dok.MiejsceWystawienia, 28, false)));

            // faWNPZ, faWNRW and faZSPZ show only the issue date; the other types show the sale
            // date and then the issue date.
            if (typ == DokumentEnum.faWNPZ || typ == DokumentEnum.faWNRW || typ == DokumentEnum.faZSPZ)
            {
                wydruk.Append(string.Format(" {0}                                   Data wystawienia:                      {1}\n", Wypelnij(maBekend ? string.Empty : rachunek, 44, true),
                    Wypelnij(dok.DataWystawienia.ToString("d-MM-yyyy"), 10, false)));
                wydruk.Append(string.Format(" {0}\n\n\n",
                    Wypelnij(maBekend ? string.Empty : bank, 70, true)));
            }
            else
            {
                wydruk.Append(string.Format(" {0}                                   Data sprzedaży:                        {1}\n", Wypelnij(maBekend ? string.Empty : rachunek, 44, true),
                    Wypelnij(dok.DataSprzedazy.ToString("d-MM-yyyy"), 10, false)));
                wydruk.Append(string.Format(" {0}         Data wystawienia:                      {1}\n\n\n",
                    Wypelnij(maBekend ? string.Empty : bank, 70, true), Wypelnij(dok.DataWystawienia.ToString("d-MM-yyyy"), 10, false)));
            }
            // Tytul i podtytul
            string title = string.Format("{0} {1}{2}", string.IsNullOrEmpty(wzorzec.TytulDokumentu) ? dok.Tytul : wzorzec.TytulDokumentu, dok.Symbol.Substring(dok.Symbol.IndexOf(' ') + 1), wzorzec.DrukujOryginalKopia ? "  oryginał/kopia" : string.Empty); ;
            // The title is the template title or the document title, then the symbol after its
            // first space, e.g. "FS 12/A" gives "12/A"; a symbol without a space is used whole,
            // since IndexOf returns -1. A title longer than 130 characters turns into asterisks.
            wydruk.Append(string.Format("{0}\n", Wysrodkuj(title, 130)));

            if (typ == DokumentEnum.faFVVAT || typ == DokumentEnum.faRCPA || typ == DokumentEnum.faPAPA || typ == DokumentEnum.faWNPZ || typ == DokumentEnum.faWNRW || typ == DokumentEnum.faZSPZ)
            {
                // Only for the listed types with an original number: a supplier document number
                // for faWNPZ and faWNRW, the customer's order number for the rest.
                if (dok.NumerOryginalu != null && dok.NumerOryginalu.Length > 0)
                {
                    string t = string.Empty;
                    if (typ == DokumentEnum.faWNPZ || typ == DokumentEnum.faWNRW)
                    {
                        t = string.Format("dokument dostawcy: {0}", dok.NumerOryginalu);
                    }
                    else
                    {
                        t = string.Format("Nr zamówienia u klienta: {0}", dok.NumerOryginalu);
                    }
                    wydruk.Append(string.Format("{0}\n", Wysrodkuj(t, 130)));
                    ++linesCount;
                }
            }
            if (dok.Podtytul != null && dok.Podtytul.Length > 0)
            {
                wydruk.Append(string.Format("{0}\n", Wysrodkuj(dok.Podtytul, 130)));
                ++linesCount;
            }
            wydruk.Append("\n\n");
            // Nine lines not counted one by one above: the address or blank line, the phone line,
            // the two date or bank lines with their two trailing blank lines, the title and the
            // two blank lines just written.
            linesCount += 9;

            // Sprzedawca nabywca
            if (typ != DokumentEnum.faPARG)
            {
                // For faWNPZ the counterparty is the seller and the own company the buyer; other
                // types reverse this. The whole parties block is skipped for faPARG.
                string[] sprzedawca = Podziel(typ == DokumentEnum.faWNPZ ? dok.NazwaPelnaKontrahenta : nazwa, 50);
                string[] nabywca = Podziel(typ == DokumentEnum.faWNPZ ? nazwa : dok.NazwaPelnaKontrahenta, 50);

                string[] odbiorcaNazwa;
                // OdbiorcaId -1 means there is no recipient; odbiorcaNazwa then stays null and is
                // read only when the id is not -1.
                if (dok.OdbiorcaId == -1)
                    odbiorcaNazwa = null;
                else
                    odbiorcaNazwa = Podziel(dok.ZwrocOdbiorce().PelnaNazwa, 50);

                wydruk.Append(string.Format(" Sprzedawca: {0}       Nabywca: {1}\n",
                    Wypelnij(sprzedawca[0], 50, true), Wypelnij(nabywca[0], 50, true)));
                ++linesCount;

                // Continuation rows run to the longer of the two wrapped names. A missing seller
                // part is replaced by 79 spaces (13 + 50 + 16) so the buyer part stays in its
                // column.
                int i, x = sprzedawca.Length > nabywca.Length ? sprzedawca.Length : nabywca.Length;
                for (i = 1; i < x; i++)
                {
                    if (sprzedawca.Length < i + 1)
                    {
                        wydruk.Append("                                                                               ");
                    }
                    else
                    {
                        wydruk.Append(string.Format("             {0}                ", Wypelnij(sprzedawca[i], 50, true)));
                    }

                    if (nabywca.Length >= i + 1)
                    {
                        // Buyer continuation parts are written unpadded, since nothing follows
                        // them on the line.
                        wydruk.Append(nabywca[i] + "\n");
                    }
                    else
                    {
                        wydruk.Append("\n");
                    }
                    ++linesCount;
                }

                if (typ == DokumentEnum.faWNPZ)
                {
                    wydruk.Append(string.Format("             {0}                {1}\n",
                        Wypelnij(dok.AdresKontrahenta, 50, true), Wypelnij(adres, 50, true)));
                    wydruk.Append(string.Format("             {0}                {1}\n",
                        Wypelnij(dok.KodMiejscowosciKontrahenta + " " + dok.MiastoKontrahenta, 50, true),
                        Wypelnij(kodMiasto, 50, true)));
                    wydruk.Append(string.Format("             NIP: {0}                NIP: {1}\n\n",
                        Wypelnij(dok.NIP, 45, true), Wypelnij(NIP, 45, true)));
                }
                else
                {
                    wydruk.Append(string.Format("             {0}                {1}\n",
                        Wypelnij(adres, 50, true), Wypelnij(dok.AdresKontrahenta, 50, true)));
                    wydruk.Append(string.Format("             {0}                {1}\n",
                        Wypelnij(kodMiasto, 50, true), Wypelnij(dok.KodMiejscowosciKontrahenta + " "
                        + dok.MiastoKontrahenta, 50, true)));
                    wydruk.Append(string.Format("             NIP: {0}                NIP: {1}\n\n",
                        Wypelnij(NIP, 45, true), Wypelnij(dok.NIP, 45, true)));
                }

                // Four lines: the address line, the postal code and city line, the NIP line and
                // the blank line after it.
                linesCount += 4;

                // Odbiorca /drukujemy gdy faktura ma odbiorce i wzorzec drukuje odbiorce
                if (dok.OdbiorcaId != -1 && wzorzec.DrukujDaneOdbiorcy)
                {
                    // Printed only when the document has a recipient and the template asks for it.
                    // The count is the name lines plus 5: address, city and three blank lines.
                    wydruk.Append(string.Format("                                                                      Odbiorca: {0}\n", Wypelnij(odbiorcaNazwa[0], 50, true)));
                    for (int j = 1; j < odbiorcaNazwa.Length; j++)
                    {
                        wydruk.Append(string.Format("                                                                                {0}\n", Wypelnij(odbiorcaNazwa[j], 50, true)));
                    }
                    wydruk.Append(string.Format("                                                                               {0}\n", Wypelnij(dok.ZwrocOdbiorce().GetAdres(), 50, true)));
                    wydruk.Append(string.Format("                                                                               {0}\n\n\n\n", Wypelnij(dok.ZwrocOdbiorce().KodPocztowy + " " + dok.ZwrocOdbiorce().Miejscowosc, 50, true)));
                    linesCount += 5 + odbiorcaNazwa.Length;
                }
                else
                {
                    // Without a recipient, two blank lines separate the parties from the item
                    // table.
                    wydruk.Append("\n\n");
                    linesCount += 2;
                }
            }
        }

        /// <summary>
        /// Builds the document text and re-encodes it from UTF-16 to UTF-8 bytes for the printer.
        /// </summary>
        public static byte[] PrzygotujWydruk(Dokument dok, WzorzecWydruku wzorzec)
        {
            string result = GenerujWydruk(dok, wzorzec);

            byte[] from = Encoding.Unicode.GetBytes(result);
            return System.Text.Encoding.Convert(Encoding.Unicode, Encoding.UTF8, from);
        }

        /// <summary>
        /// Konsoliduje kilka dokumentów do jednego wydruku. Do przekazania służą nieklonowane referencje do dokumentów
        /// </summary>
        public static byte[] PrzygotujWydruk_WieleDokumentow(Dictionary<Dokument, int> dokumenty, WzorzecWydruku wzorzec)
        {
            // Concatenates the printouts in the dictionary's enumeration order; the int values are
            // not read. Each document restarts page numbering at 1 and ends with its own form
            // feed.
            StringBuilder result = new StringBuilder();
            foreach (Dokument dok in dokumenty.Keys)
            {
                result.Append(GenerujWydruk(dok, wzorzec));
            }

            byte[] from = Encoding.Unicode.GetBytes(result.ToString());
            return System.Text.Encoding.Convert(Encoding.Unicode, Encoding.UTF8, from);
        }

        /// <summary>
        /// Builds a cash receipt as a bordered box of fixed-width cells. It is not paginated and
        /// ends with a form feed, and the company's user name is printed as both issuer and
        /// receiver.
        /// </summary>
        private static string Wydruk_KP(KPResult kp)
        {
            DataRow danePodmiotu = LocalDatabase.Slowniki.DanePodmiotu_get();
            string nazwa = (string)danePodmiotu["nazwa"];
            string adres = (string)danePodmiotu["adres"];
            string telefon = (string)danePodmiotu["telefon"];
            string NIP = (string)danePodmiotu["nip"];
            string rachunek = (string)danePodmiotu["rachunek"];
            string bank = (string)danePodmiotu["bank"];
            string uzytkownik = (string)danePodmiotu["uzytkownik"];
            string kodMiasto = (string)danePodmiotu["kod"] + " " + (string)danePodmiotu["miasto"];

            StringBuilder kpTmp = new StringBuilder();

            string[] naglowek = Podziel(nazwa, 100);
            for (int i = 0; i < naglowek.Length; i++)
            {
                kpTmp.Append(string.Format(" {0}\n", naglowek[i])); ;
            }
            kpTmp.Append(string.Format(" {0} {1}\n", adres, kodMiasto));
            kpTmp.Append(string.Format(" Tel: {0}, NIP: {1}\n", telefon, NIP));
            kpTmp.Append(string.Format(" {0}\n", bank));
            kpTmp.Append(string.Format(" {0}\n\n\n", rachunek));

            kpTmp.Append(" +----------------------+---------------------------------------------+------------------------+\n");
            // The number is centered in 45 characters and the date right-aligned in 24, matching
            // the border segments above.
            kpTmp.Append(string.Format(" |DOWÓD WPŁATY          |{0}|{1}|\n", Wysrodkuj(kp.NumerPelny, 45), Wypelnij(kp.Data.ToString("d-MM-yyyy"), 24, false)));
            kpTmp.Append(" +------------+---------+---------------------------------------------+------------------------+\n");

            // The payer name wraps at 80 characters to fit the 80-wide cell, one bordered row per
            // part.
            string[] kontrahentNazwa = Podziel(kp.KontrahentPelnaNazwa, 80);
            kpTmp.Append(string.Format(" |Wpłacający: |{0}|\n", Wypelnij(kontrahentNazwa[0], 80, true)));
            for (int i = 1; i < kontrahentNazwa.Length; i++)
            {
                kpTmp.Append(string.Format(" |            |{0}|\n", Wypelnij(kontrahentNazwa[i], 80, true)));
            }

            kpTmp.Append(string.Format(" |            |{0}|\n", Wypelnij(kp.KontrahentAdres, 80, true)));
            kpTmp.Append(string.Format(" |            |{0}|\n", Wypelnij(kp.KontrahentKodMiasto, 80, true)));
            // The NIP row appears only when the payer has a non-empty NIP.
            if (kp.KontrahentNIP != null && kp.KontrahentNIP.Length > 0)
            {
                kpTmp.Append(string.Format(" |            |{0}|\n", Wypelnij(kp.KontrahentNIP, 80, true)));
            }
            kpTmp.Append(" +------------+-------------------------------------------------------+------------------------+\n");

            // The title wraps at 55 characters; the amount appears only on the first row, and
            // continuation rows leave that cell blank.
            string[] tytulem = Podziel(kp.Tytulem, 55);
            kpTmp.Append(string.Format(" |Tytułem:    |{0}|Wartość: {1}|\n", Wypelnij(tytulem[0], 55, true),
                    Wypelnij(string.Format(Globals.ci_print, "{0,0:N2}", kp.Wartosc), 15, false)));
            for (int i = 1; i < tytulem.Length; i++)
            {
                kpTmp.Append(string.Format(" |            |{0}|                        |\n", Wypelnij(tytulem[i], 55, true)));
            }
            kpTmp.Append(" |            |                                                       |                        |\n");
            kpTmp.Append(" |            |                                                       |                        |\n");
            kpTmp.Append(" +------------+-------------------------------------------------------+------------------------+\n");

            // The amount in words wraps at 80 characters, the width of the cell.
            string txt = KwotaSlownie(kp.Wartosc);
            string[] slownie = Podziel(txt, 80);
            kpTmp.Append(string.Format(" |Słownie:    |{0}|\n", Wypelnij(slownie[0], 80, true))); ;
            for (int i = 1; i < slownie.Length; i++)
            {
                kpTmp.Append(string.Format(" |            |{0}|\n", Wypelnij(slownie[i], 80, true)));
            }

            kpTmp.Append(" |            |                                                                                |\n");
            kpTmp.Append(" +------------+---------------------------------+----------------------------------------------+\n");
            kpTmp.Append(" |Wystawił(a):                                  |Kwotę powyższą otrzymałem(am):                |\n");
            kpTmp.Append(string.Format(" |{0}|{1}|\n", Wypelnij(uzytkownik, 46, true), Wypelnij(uzytkownik, 46, true))); ;
            kpTmp.Append(" +----------------------------------------------+----------------------------------------------+\n\f");

            return kpTmp.ToString();
        }

        /// <summary>
        /// Builds a single receipt and re-encodes it as UTF-8 bytes.
        /// </summary>
        public static byte[] PrzygotujWydrukKP(KPResult kp, WzorzecWydruku wzorzec)
        {
            string result = Wydruk_KP(kp);

            byte[] from = Encoding.Unicode.GetBytes(result);
            return System.Text.Encoding.Convert(Encoding.Unicode, Encoding.UTF8, from);
        }

        /// <summary>
        /// Joins several receipts into one byte array; each receipt ends with its own form feed, so
        /// each starts on a new sheet.
        /// </summary>
        public static byte[] PrzygotujWydrukKP_WieleDokumentow(List<KPResult> kps)
        {
            StringBuilder result = new StringBuilder();
            foreach (KPResult kp in kps)
            {
                result.Append(Wydruk_KP(kp));
            }

            byte[] from = Encoding.Unicode.GetBytes(result.ToString());
            return System.Text.Encoding.Convert(Encoding.Unicode, Encoding.UTF8, from);
        }

        /// <summary>
        /// Supplies the right-hand padding for Wysrodkuj. Centering widths used here go up to 130,
        /// which needs at most 65 spaces.
        /// </summary>
        private static string spacje = "                                                                                                                       ";

        /// <summary>
        /// Returns the length of the next chunk. If the text holds a newline, the chunk runs up to
        /// and including the first one, even past maxLen. Otherwise the text is kept whole if it
        /// fits, or cut at the last space before maxLen, leaving the space out. With no such space
        /// it is cut hard at maxLen.
        /// </summary>
        public static int DlugoscPierwszejCzesci(string napis, int maxLen)
        {
            // Zeby nie podzielic w srodku slowa
            if (napis.IndexOf('\n') > -1)
            {
                return napis.IndexOf('\n') + 1;
            }
            else if (napis.Length <= maxLen)
            {
                return napis.Length;
            }
            // The scan stops before index 0, so a space at the very start never becomes a
            // zero-length chunk that would stall Podziel.
            for (int i = maxLen - 1; i > 0; i--)
            {
                if (napis[i].Equals(' '))
                {
                    return i;
                }
            }
            return maxLen;
        }

        // Dzieli nazwę towaru na kilka linii, aby zmieścił się w odpowiedniej kolumnie
        public static string[] Podziel(string napis, int maxLen)
        {
            // Normalises CRLF so a single newline marks a forced break; a null napis throws here.
            napis = napis.Replace("\r\n", "\n");

            List<string> wynik = new List<string>();
            // The do-while always adds at least one part, so an empty string yields one empty
            // element and callers can read index 0 without a check.
            do
            {
                int dlugoscPierwszej = DlugoscPierwszejCzesci(napis, maxLen);
                // A newline that ends a chunk becomes a trailing space, and Trim removes leading
                // spaces of the rest before the next chunk is measured.
                wynik.Add(napis.Substring(0, dlugoscPierwszej).Replace('\n', ' '));
                napis = napis.Substring(dlugoscPierwszej).Trim();
            }
            while (napis.Length > 0);
            return wynik.ToArray();
        }

        /// <summary>
        /// Dispatches on alignment: centered through Wysrodkuj, left or right through Wypelnij.
        /// </summary>
        public static string Wypelnij3(string txt, int dlugosc, WyrownanieEnum wyrownanie)
        {
            if (wyrownanie == WyrownanieEnum.srodek)
            {
                return Wysrodkuj(txt, dlugosc);
            }
            else
            {
                return Wypelnij(txt, dlugosc, wyrownanie == WyrownanieEnum.lewo);
            }
        }

        /// <summary>
        /// Centers text in exactly dlugosc characters and puts the odd space on the right; e.g.
        /// "abc" in 8 gives 2 spaces, "abc", 3 spaces. Text longer than the width becomes dlugosc
        /// asterisks.
        /// </summary>
        public static string Wysrodkuj(string txt, int dlugosc)
        {
            //Nie lubimy znaków konca linii
            txt = txt.Replace("\r\n", " ").Replace('\n', ' ');
            if (txt.Length > dlugosc)
            {
                return "*".PadLeft(dlugosc, '*');
            }
            else
            {
                int lewaStrona = (dlugosc - txt.Length) / 2;
                int prawaStrona = dlugosc - txt.Length - lewaStrona;
                return txt.PadLeft(lewaStrona + (txt.Length)) + spacje.Substring(0, prawaStrona);
            }
        }

        /// <summary>
        /// Pads text to exactly dlugosc characters, left-aligned when doLewej is true and
        /// right-aligned otherwise. Newlines become spaces, and text longer than the width becomes
        /// asterisks, e.g. "1234567" in 5 gives "*****".
        /// </summary>
        public static string Wypelnij(string txt, int dlugosc, bool doLewej)
        {
            // Nie lubimy znaków końca linii
            txt = txt.Replace("\r\n", " ").Replace('\n', ' ');

            if (txt.Length > dlugosc)
            {
                return "*".PadLeft(dlugosc, '*');
            }
            else
            {
                if (!doLewej)
                {
                    return txt.PadLeft(dlugosc);
                }
                else
                {
                    return txt.PadRight(dlugosc);
                }
            }
        }

        /// <summary>
        /// Spells a number from 0 to 999 by splitting it into hundreds, tens and units or a teen; 0
        /// gives an empty string. E.g. 215 gives "dwieście piętnaście" and 342 gives "trzysta
        /// czterdzieści dwa".
        /// </summary>
        private static string liczbaDo999Slownie(int liczba)
        {
            StringBuilder wynik = new StringBuilder();
            if (liczba >= 100)
            {
                // Setki
                wynik.Append(liczbaSlownie(liczba - liczba % 100));
                liczba %= 100;

                // After the hundreds, 20 and above splits into tens and units, while 1–19 is a
                // single word looked up directly.
                if (liczba >= 20)
                {
                    // Dwudziestki i trzydziestki
                    wynik.Append(" ");
                    wynik.Append(liczbaSlownie(liczba - liczba % 10));
                    liczba %= 10;

                    if (liczba > 0)
                    {
                        // Jednosci
                        wynik.Append(" ");
                        wynik.Append(liczbaSlownie(liczba));
                    }
                }
                else if (liczba > 0)
                {
                    // Jednosci
                    wynik.Append(" ");
                    wynik.Append(liczbaSlownie(liczba));
                }
            }
            else if (liczba >= 20)
            {
                // Dwudziestki i trzydziestki
                wynik.Append(liczbaSlownie(liczba - liczba % 10));
                liczba %= 10;

                if (liczba > 0)
                {
                    // Jednosci
                    wynik.Append(" ");
                    wynik.Append(liczbaSlownie(liczba));
                }
            }
            else if (liczba > 0)
            {
                // Nastki i jednosci
                wynik.Append(liczbaSlownie(liczba));
            }

            return wynik.ToString();
        }

        /// <summary>
        /// Maps only the exact values listed (1–20, whole tens and whole hundreds) to words;
        /// anything else gives an empty string, so callers pass only such values.
        /// </summary>
        private static string liczbaSlownie(int i)
        {
            switch (i)
            {
                case 1: { return "jeden"; }
                case 2: { return "dwa"; }
                case 3: { return "trzy"; }
                case 4: { return "cztery"; }
                case 5: { return "pięć"; }
                case 6: { return "sześć"; }
                case 7: { return "siedem"; }
                case 8: { return "osiem"; }
                case 9: { return "dziewięć"; }
                case 10: { return "dziesięć"; }
                case 11: { return "jedenaście"; }
                case 12: { return "dwanaście"; }
                case 13: { return "trzynaście"; }
                case 14: { return "czternaście"; }
                case 15: { return "piętnaście"; }
                case 16: { return "szesnaście"; }
                case 17: { return "siedemnaście"; }
                case 18: { return "osiemnaście"; }
                case 19: { return "dziewiętnaście"; }
                case 20: { return "dwadzieścia"; }
                case 30: { return "trzydzieści"; }
                case 40: { return "czterdzieści"; }
                case 50: { return "pięćdziesiąt"; }
                case 60: { return "sześćdziesiąt"; }
                case 70: { return "siedemdziesiąt"; }
                case 80: { return "osiemdziesiąt"; }
                case 90: { return "dziewięćdziesiąt"; }
                case 100: { return "sto"; }
                case 200: { return "dwieście"; }
                case 300: { return "trzysta"; }
                case 400: { return "czterysta"; }
                case 500: { return "pięćset"; }
                case 600: { return "sześćset"; }
                case 700: { return "siedemset"; }
                case 800: { return "osiemset"; }
                case 900: { return "dziewięćset"; }
            }
            return "";
        }

        /// <summary>
        /// Chooses the Polish plural form. Exactly 1 gives "tysiąc"; numbers ending in 2–4, except
        /// those ending in 12–14, give "tysiące"; the rest give "tysięcy". E.g. 22 gives tysiące,
        /// 12 and 21 give tysięcy.
        /// </summary>
        private static string xTysiecy(int ile)
        {
            if (ile == 1)
            {
                return "tysiąc";
            }
            else if (((ile % 10) > 1) && ((ile % 10) < 5) && ((ile % 100) / 10 != 1))
            {
                return "tysiące";
            }
            else
            {
                return "tysięcy";
            }
        }

        /// <summary>
        /// Same plural rule as xTysiecy, for millions.
        /// </summary>
        private static string xMilionow(int ile)
        {
            if (ile == 1)
            {
                return "milion";
            }
            else if (((ile % 10) > 1) && ((ile % 10) < 5) && ((ile % 100) / 10 != 1))
            {
                return "miliony";
            }
            else
            {
                return "milionów";
            }
        }

        /// <summary>
        /// Same plural rule as xTysiecy, for billions.
        /// </summary>
        private static string xMiliardow(int ile)
        {
            if (ile == 1)
            {
                return "miliard";
            }
            else if (((ile % 10) > 1) && ((ile % 10) < 5) && ((ile % 100) / 10 != 1))
            {
                return "miliardy";
            }
            else
            {
                return "miliardów";
            }
        }

        /// <summary>
        /// Same plural rule as xTysiecy, for trillions.
        /// </summary>
        private static string xBilionow(int ile)
        {
            if (ile == 1)
            {
                return "bilion";
            }
            else if (((ile % 10) > 1) && ((ile % 10) < 5) && ((ile % 100) / 10 != 1))
            {
                return "biliony";
            }
            else
            {
                return "bilionów";
            }
        }

        /// <summary>
        /// Spells the whole part in words by three-digit groups and appends the grosze as a
        /// fraction. E.g. 1234.56 gives "jeden tysiąc dwieście trzydzieści cztery  PLN 56/100",
        /// with a double space before PLN.
        /// </summary>
        public static string KwotaSlownie(decimal doZaplaty)
        {
            // Convert.ToInt64 rounds, so when rounding went up the next line steps back one; e.g.
            // 12.75 rounds to 13, which exceeds 12.75, giving 12.
            long calosc = Convert.ToInt64(doZaplaty);
            if (calosc > doZaplaty) calosc -= 1;
            long wartoscCLK = calosc;
            StringBuilder kwota = new StringBuilder();
            int tmp;

            // The whole part is split by 10^12, 10^9, 10^6 and 10^3; each non-zero group is
            // spelled by liczbaDo999Slownie and followed by the plural word for its size, and zero
            // groups are skipped.
            tmp = Convert.ToInt32(calosc / 1000000000000);
            if (tmp > 0)
            {
                kwota.Append(liczbaDo999Slownie(tmp));
                kwota.Append(" ");
                kwota.Append(xBilionow(tmp));
                kwota.Append(" ");
            }

            calosc %= 1000000000000;
            tmp = Convert.ToInt32(calosc / 1000000000);
            if (tmp > 0)
            {
                kwota.Append(liczbaDo999Slownie(tmp));
                kwota.Append(" ");
                kwota.Append(xMiliardow(tmp));
                kwota.Append(" ");
            }

            calosc %= 1000000000;
            tmp = Convert.ToInt32(calosc / 1000000);
            if (tmp > 0)
            {
                kwota.Append(liczbaDo999Slownie(tmp));
                kwota.Append(" ");
                kwota.Append(xMilionow(tmp));
                kwota.Append(" ");
            }

            calosc %= 1000000;
            tmp = Convert.ToInt32(calosc / 1000);
            if (tmp > 0)
            {
                kwota.Append(liczbaDo999Slownie(tmp));
                kwota.Append(" ");
                kwota.Append(xTysiecy(tmp));
                kwota.Append(" ");
            }

            calosc %= 1000;
            tmp = (int)calosc;
            // With a whole part of 0, no words are written and the result starts with " PLN ".
            if (tmp > 0)
            {
                kwota.Append(liczbaDo999Slownie(tmp));
                kwota.Append(" ");
            }

            kwota.Append(" PLN ");
            // Grosze are truncated by the int cast and not zero-padded; e.g. 5.05 gives "5/100"
            // and 0.999 gives "99/100".
            kwota.Append((int)((doZaplaty - wartoscCLK) * 100));
            kwota.Append("/100");

            return kwota.ToString();
        }
    }
}
