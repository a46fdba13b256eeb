// Stands in for the sales server's printouts: a kept document or KP rendered as plain text for a
// narrow text printer.
using System;
using System.Data;
using System.Text;
using Obiekty;

namespace Serwer
{
    static class Druk
    {
        const int Szerokosc = 48;
        static readonly string Kreska = new string('-', Szerokosc);

        static string Kwota(decimal k)
        {
            return k.ToString("N2", Magazyn.Kultura);
        }

        static void Naglowek(StringBuilder sb, DataRow firma)
        {
            sb.AppendLine((string)firma[0]);
            sb.AppendLine(String.Format("{0}, {1} {2}", firma[1], firma[2], firma[3]));
            sb.AppendLine("NIP " + firma[5]);
            sb.AppendLine(Kreska);
        }

        static void Wiersz(StringBuilder sb, string lewy, string prawy)
        {
            sb.AppendLine(lewy + prawy.PadLeft(Math.Max(1, Szerokosc - lewy.Length)));
        }

        public static string Dokument(Dokument d, DataRow firma)
        {
            StringBuilder sb = new StringBuilder();
            Naglowek(sb, firma);
            string tytul;
            try { tytul = d.TypDokumentuToString(); }
            catch (Exception) { tytul = "Dokument"; }
            sb.AppendLine(tytul + " " + d.Symbol);
            sb.AppendLine("Data wystawienia: " + d.DataWystawienia.ToString("yyyy-MM-dd") + (String.IsNullOrEmpty(d.MiejsceWystawienia) ? "" : ", " + d.MiejsceWystawienia));
            if (!String.IsNullOrEmpty(d.NazwaPelnaKontrahenta))
            {
                sb.AppendLine("Nabywca: " + d.NazwaPelnaKontrahenta);
                if (!String.IsNullOrEmpty(d.AdresKontrahenta))
                    sb.AppendLine("         " + d.AdresKontrahenta + ", " + d.KodMiejscowosciKontrahenta + " " + d.MiastoKontrahenta);
                if (!String.IsNullOrEmpty(d.NIP)) sb.AppendLine("NIP: " + d.NIP);
            }
            sb.AppendLine(Kreska);
            decimal razem = 0;
            int lp = 0;
            foreach (Pozycja p in d.Pozycje)
            {
                decimal cena = d.LiczonyOdCenNetto ? p.CenaNettoPrzedRabatem : p.CenaBruttoPrzedRabatem;
                cena = Math.Round(cena * (100 - p.Rabat) / 100, 2);
                decimal wartosc = Math.Round(cena * p.Ilosc, 2);
                razem += wartosc;
                sb.AppendLine(String.Format("{0}. {1}", ++lp, p.TwNazwa));
                Wiersz(sb, String.Format("   {0} {1} x {2}{3}", p.Ilosc.ToString("0.###", Magazyn.Kultura), p.Jm, Kwota(cena),
                    p.Rabat != 0 ? " (rabat " + p.Rabat.ToString("0.##", Magazyn.Kultura) + "%)" : ""), Kwota(wartosc));
            }
            sb.AppendLine(Kreska);
            Wiersz(sb, d.LiczonyOdCenNetto ? "Razem netto:" : "Razem brutto:", Kwota(razem));
            if (d.PlatnoscGotowkaKwota != 0) Wiersz(sb, "Gotówka:", Kwota(d.PlatnoscGotowkaKwota));
            if (d.PlatnoscKredytKwota != 0)
                Wiersz(sb, "Kredyt, termin " + d.PlatnoscKredytTerminRealizacji.ToString("yyyy-MM-dd") + ":", Kwota(d.PlatnoscKredytKwota));
            if (d.PozostaloDoZaplaty != 0) Wiersz(sb, "Pozostało do zapłaty:", Kwota(d.PozostaloDoZaplaty));
            if (!String.IsNullOrEmpty(d.Uwagi)) sb.AppendLine("Uwagi: " + d.Uwagi);
            return sb.ToString();
        }

        public static string KP(KP k, DataRow firma)
        {
            StringBuilder sb = new StringBuilder();
            Naglowek(sb, firma);
            sb.AppendLine("KP - Dowód wpłaty " + k.NumerKP);
            sb.AppendLine("Data: " + k.Data.ToString("yyyy-MM-dd"));
            sb.AppendLine("Od: " + k.NazwaPelnaKontrahenta);
            if (!String.IsNullOrEmpty(k.AdresKh)) sb.AppendLine("    " + k.AdresKh + ", " + k.MiastoKodKh);
            if (!String.IsNullOrEmpty(k.Wplacil)) sb.AppendLine("Wpłacił: " + k.Wplacil);
            sb.AppendLine("Tytułem: " + k.Tytulem);
            sb.AppendLine(Kreska);
            Wiersz(sb, "Kwota:", Kwota(k.WartoscPoczatkowaWaluta));
            return sb.ToString();
        }
    }
}
