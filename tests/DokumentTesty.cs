/*
 * Builds a two-line sales invoice and checks Calculator's line and document totals on it. The
 * buffer-editing test also saves Faktura's document, so changing its lines changes that test too.
 * Calculator keeps its results in static properties, so each assert reads what the call just
 * before it left there.
 */
using Obiekty;
using SubiektGTMobile.AppCode;
using Xunit;

namespace Testy
{
    public class DokumentTesty
    {
        internal static Dokument Faktura()
        {
            Dokument dok = new Dokument();
            dok.SetDokTyp(DokumentEnum.FS);
            dok.Symbol = "FS 12/2026";
            dok.Numer = 12;
            dok.MiejsceWystawienia = "Kraków";
            dok.NazwaPelnaKontrahenta = "Zakład Łódzki";
            dok.AdresKontrahenta = "ul. Krótka 2";
            dok.KodMiejscowosciKontrahenta = "90-001";
            dok.MiastoKontrahenta = "Łódź";
            dok.NIP = "987-654-32-10";
            dok.PESEL = "";
            dok.Pozycje = new System.Collections.ArrayList();
            // 3 x 10.05 gross at 23% with 15% discount, 2 x 54.00 gross at 8%.
            dok.Pozycje.Add(new Pozycja(new Towar(), 15m, 3m, 23m, 8.17m, 10.05m, 1, "", 1) { TwNazwa = "Śruba", VATNazwa = "23" });
            dok.Pozycje.Add(new Pozycja(new Towar(), 0m, 2m, 8m, 50m, 54m, 2, "", 1) { TwNazwa = "Wkręt", VATNazwa = "8" });
            return dok;
        }

        [Fact]
        public void Calculator_liczy_pozycje_i_ogolem_z_rabatem_i_VAT()
        {
            Dokument dok = Faktura();
            // 10.05 less 15% is 8.5425, rounded to 8.54; 8.54 × 3 = 25.62 gross; 25.62 / 1.23 =
            // 20.829, so 20.83 net.
            Calculator.CalculatePozycja((Pozycja)dok.Pozycje[0], false);
            Assert.Equal(8.54m, Calculator.CenaBruttoRabat);
            Assert.Equal(25.62m, Calculator.WartoscBruttoRabat);
            Assert.Equal(20.83m, Calculator.WartoscNettoRabat);

            Calculator.CalculateOgolem(dok);
            // Line two adds 2 × 54 = 108 gross and 2 × 50 = 100 net. VAT is 25.62 − 20.83 = 4.79
            // at 23% and 108 − 100 = 8 at 8%.
            Assert.Equal(25.62m + 108m, Calculator.OgolemBrutto);
            Assert.Equal(20.83m + 100m, Calculator.OgolemNetto);
            Assert.Equal(4.79m, Calculator.WartoscVatStawki[1].Wartosc);
            Assert.Equal(8m, Calculator.WartoscVatStawki[2].Wartosc);
        }
    }
}
