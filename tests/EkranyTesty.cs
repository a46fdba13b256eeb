/*
 * Drives two modal screens through Ekran.Pokaz: the document-type picker opened with
 * ShowDialog(true), and the document list with its filter on a freshly logged-in offline local
 * database. Each action runs on a timer tick inside the modal loop. Its results go into captured
 * locals, and the asserts read them after Pokaz returns. The list's search reads static Settings,
 * so the filter test sets every DokumentFind value first. A value left over from another test
 * would otherwise change what the list finds.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EVNENIX;
using EVNENIX.AppCode;
using Obiekty;
using SubiektGTMobile;
using SubiektGTMobile.localDB;
using Xunit;

namespace Testy
{
    /// <summary>
    /// Screens driven as the user drives them: a timer acts on the open modal screen (sets a
    /// control, taps a button) and the test checks what the program did.
    /// </summary>
    public class EkranyTesty
    {
        [Fact]
        public void RodzajDok_przy_realizacji_zamowienia_oferuje_tylko_typy_realizujace()
        {
            // The screens are built after the static constructor of Forms has prepared the bitmaps.
            Assert.NotNull(Forms.TransparentMessageBox);
            // Every type the picker could show, as its button texts. Buttons whose text is not in
            // this set are left out of the comparison.
            string[] wszystkieTypy = new[] { DokumentEnum.FS, DokumentEnum.RS, DokumentEnum.PA, DokumentEnum.PAi,
                DokumentEnum.WZ, DokumentEnum.ZK, DokumentEnum.PZ }.Select(t => Dokument.TypDokumentuToString(t)).ToArray();
            RodzajDokForm form = new RodzajDokForm();
            string[] oferowane = null;

            DialogResult wynik = Ekran.Pokaz(form, () => form.ShowDialog(true), () =>
            {
                // Only visible buttons count, and sorting makes the check ignore where each button
                // sits on the screen.
                oferowane = form.Controls.OfType<ColorButton>().Where(b => b.Visible && wszystkieTypy.Contains(b.ButtonText))
                    .Select(b => b.ButtonText).OrderBy(s => s).ToArray();
                // The tap must both close the picker with OK and set DokEnum to PAi, as the last
                // two asserts require.
                Ekran.Stuknij(Ekran.Kontrolka<ColorButton>(form, "btPAi"));
            });

            // ZK and PZ are left out, so the picker passes only if those two buttons are hidden.
            string[] realizujace = new[] { DokumentEnum.FS, DokumentEnum.RS, DokumentEnum.PA, DokumentEnum.PAi, DokumentEnum.WZ }
                .Select(t => Dokument.TypDokumentuToString(t)).OrderBy(s => s).ToArray();
            Assert.Equal(realizujace, oferowane);
            Assert.Equal(DialogResult.OK, wynik);
            Assert.Equal(DokumentEnum.PAi, form.DokEnum);
        }

        /// <summary>
        /// Offline login on a new, empty local database, as TitleForm does it when the server is
        /// out of reach.
        /// </summary>
        static void ZalogujOffline()
        {
            // Starts from no local database, so nothing from an earlier test can appear in the
            // list.
            DataBase.DeleteDatabase();
            DataProvider.Start();
            DataBase db = new DataBase();
            // The password is stored through a separate DataBase that is closed again before the
            // login. The login then checks the same password, and 0 is the result the test
            // accepts.
            db.UstawHasloUzytkownika("haslo");
            db.CloseDatabase();
            UserInfo.SlownikiIParametryOK = true;
            Assert.Equal(0, DataProvider.Loguj("haslo", new Form()));
        }

        static void DodajNaglowek(DataTable t, int id, string symbol, DokumentEnum typ, int dniTemu)
        {
            // Values follow the column order built in the test. Razem and Pozostalo are 100, the
            // customer is 7, Moj is 1, Numer repeats the id, and FlagaId is null. Typ and Podtyp
            // come from the document kind, which the filter later matches on.
            t.Rows.Add(id, symbol, DateTime.Today.AddDays(-dniTemu), "Zakład Łódzki", 100m, 100m, DateTime.Today,
                7, Dokument.GetTyp(typ), Dokument.GetPodtyp(typ), 1, id, "", DBNull.Value);
        }

        [Fact]
        public void Filtr_dokumentow_zmienia_to_co_znajduje_lista_dokumentow()
        {
            ZalogujOffline();
            // Headers of an invoice from yesterday and a receipt from ten days ago, stored as the
            // synchronisation stores them.
            DataTable naglowki = new DataTable();
            string[] kolumny = { "Id", "Symbol", "DataWyst", "Nazwa", "Razem", "Pozostalo", "Termin", "KhId", "Typ", "Podtyp", "Moj", "Numer", "Rozszerzenie", "FlagaId" };
            Type[] typy = { typeof(int), typeof(string), typeof(DateTime), typeof(string), typeof(decimal), typeof(decimal), typeof(DateTime),
                typeof(int), typeof(int), typeof(int), typeof(int), typeof(int), typeof(string), typeof(int) };
            for (int i = 0; i < kolumny.Length; i++)
                naglowki.Columns.Add(kolumny[i], typy[i]);
            DodajNaglowek(naglowki, 101, "FS 1/2026", DokumentEnum.FS, 1);
            DodajNaglowek(naglowki, 102, "PA 1/2026", DokumentEnum.PA, 10);
            LocalDatabase.Dokumenty.ZapiszNaglowki(naglowki);
            // -1 for type and customer and false for both period ends leave the search
            // unrestricted, so both headers are found at first.
            Settings.DokumentFind_dokTyp = -1;
            Settings.DokumentFind_khId = -1;
            Settings.DokumentFind_okresOd = false;
            Settings.DokumentFind_okresDo = false;
            Settings.DokumentFind_nierozliczone = false;
            Settings.DokumentFind_sortujWg = 0;

            // The list's filter icon shows Forms.dokWidok, so it must exist before the list opens.
            Forms.dokWidok = new DokumentWidok();
            DokumentyList lista = new DokumentyList();
            string przed = null, po = null;
            Ekran.Pokaz(lista, () => lista.ShowDialog(-1, null, false), () =>
            {
                Grid grid = Ekran.Kontrolka<Grid>(lista, "grid");
                przed = (string)grid.SelectedDataRow["NrPelny"];
                // The filter opens from the list's search icon; on it the user picks "Paragon".
                DokumentWidok filtr = Forms.dokWidok;
                // A nested Pokaz: its show step calls the list's private grid_FunctionEvent with
                // function 1, which opens the filter modally. The step then returns the filter's
                // result, and the inner timer acts on the filter meanwhile.
                Ekran.Pokaz(filtr, () =>
                {
                    typeof(DokumentyList).GetMethod("grid_FunctionEvent", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(lista, new object[] { grid, 1 });
                    return filtr.DialogResult;
                }, () =>
                {
                    // Item 3 is the receipt choice. After OK, Settings.DokumentFind_dokTyp holds
                    // PA's type and the list searches again, as the asserts check.
                    Ekran.Kontrolka<BitmapIGORadioButton>(filtr, "rbTyp").CurrentItemId = 3;
                    Ekran.Stuknij(Ekran.Kontrolka<ColorButton>(filtr, "btOK"));
                });
                // The selected row is read again once the filter has closed and the list has run
                // its search with the new type.
                po = (string)grid.SelectedDataRow["NrPelny"];
                lista.DialogResult = DialogResult.Cancel;
            });

            Assert.Equal("FS 1/2026", przed);
            Assert.Equal(Dokument.GetTyp(DokumentEnum.PA), Settings.DokumentFind_dokTyp);
            Assert.Equal("PA 1/2026", po);
        }
    }
}
