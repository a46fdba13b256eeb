/*
 * The four ShowDialog overloads lead into Pokaz, which builds a new Dokument or adopts a given
 * one, then opens the form. Every change to the document writes the affected line to the draft
 * tables first and then calls Przelicz. Przelicz recomputes lines and totals through Calculator,
 * fills the grid, sets the payment split and writes the draft header. The fields dok and kh hold
 * the document and its customer only while Pokaz runs and are null otherwise. Zapisz ends the
 * dialog with OK, and cancelling deletes the draft. Exceptions in the handlers are shown as
 * messages and leave the document open.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Obiekty;

using EVNENIX.AppCode;
using SubiektGTMobile.AppCode;
using SubiektGTMobile.localDB;

namespace EVNENIX
{
    /// <summary>
    /// The sales screen: writes one document (new, resumed from the draft or edited from the
    /// buffer), keeps its draft in the draft tables after every change and saves it to the server
    /// or to the buffer. The other screens it opens are taken from Forms only when needed, because
    /// this form is built before them in Forms.LoadAllForms.
    /// </summary>
    public class Transakcja : MasterForm
    {
        /// <summary>
        /// Null except while Pokaz runs; AktualizujIdKontrahentow relies on that.
        /// </summary>
        private Dokument dok;
        /// <summary>
        /// May stay null while dok.KontrahentId is -1; discounts, the payment split and the print
        /// e-mail all allow for that.
        /// </summary>
        private Kontrahent kh;
        private bool toBufor;
        /// <summary>
        /// Created on first use under sales strategy 2 and kept for later documents, since the form
        /// instance is reused.
        /// </summary>
        private PromocjaLocal promocje;

        /// <summary>
        /// The same strings are the case labels in menu_itemSelected, so a renamed item must be
        /// renamed in both places.
        /// </summary>
        private string[] menuItems = new string[] { "Usuń pozycję", "Parametry", "Widok", "Podgląd", "Flaga", "Pola własne" };

        private System.ComponentModel.IContainer components = null;
        private LinkLabel lbKontrahent;
        private Grid grid;
        private InsLabel lbRazem;
        private ColorButton btDodaj;
        private ColorButton btZapisz;
        private ColorButton btInne;
        private menuTest.ContextMenu menu;

        /// <summary>
        /// True when the last save went to the local buffer, false when it went to the server.
        /// Reset on every ShowDialog.
        /// </summary>
        public bool ToBufor
        {
            get { return toBufor; }
        }

        public Transakcja()
        {
            InitializeComponent();
            SetTitle("Transakcja");
            // The three bottom buttons share the width; the menu opens above the right one.
            btDodaj.Width = Width / 3;
            btZapisz.Width = Width / 3;
            btInne.Width = Width - 2 * (Width / 3);
            btZapisz.Location = new Point(Width / 3, btZapisz.Location.Y);
            btInne.Location = new Point(2 * (Width / 3), btInne.Location.Y);
            menu.SetItems(menuItems);
            menu.Location = new Point(Width - menu.Width, btInne.Location.Y - menu.Height);
        }

        #region ShowDialog

        /// <summary>
        /// A new, empty document.
        /// </summary>
        public DialogResult ShowDialog(Form parent)
        {
            return Pokaz(parent, null, null, 0, null);
        }

        /// <summary>
        /// A new document for the given customer.
        /// </summary>
        public DialogResult ShowDialog(Kontrahent kontrahent, Form parent)
        {
            return Pokaz(parent, kontrahent, null, 0, null);
        }

        /// <summary>
        /// A new document starting with one line, checked against the stock as any added line;
        /// TowaryMain has already asked for the quantity, with towar.IloscDostepna net of the buffer.
        /// </summary>
        public DialogResult ShowDialog(Towar towar, decimal ilosc, Form parent)
        {
            return Pokaz(parent, null, towar, ilosc, null);
        }

        /// <summary>
        /// Continues the given document in place: the crash-recovered draft, a buffered document or
        /// an order being fulfilled. Its draft is already in the draft tables.
        /// </summary>
        public DialogResult ShowDialog(Dokument dokument, Form parent)
        {
            return Pokaz(parent, null, null, 0, dokument);
        }

        private DialogResult Pokaz(Form parent, Kontrahent kontrahent, Towar towar, decimal ilosc, Dokument dokument)
        {
            toBufor = false;
            // The form instance is reused, so a customer left from the previous sale is cleared
            // here.
            kh = null;
            try
            {
                if (dokument == null)
                {
                    // The customer is applied after the type so that UstawKontrahenta fills a
                    // document whose type fields are already set.
                    NowyDokument();
                    if (kontrahent != null)
                        UstawKontrahenta(kontrahent);
                    // The form is not shown yet, so the question is asked over the parent.
                    if (towar != null && SprawdzStan(parent, towar, ilosc))
                        NowaPozycja(towar, ilosc);
                }
                else
                {
                    dok = dokument;
                    // Lines read back from the tables carry no Towar; repricing, the preview and
                    // the server save need it.
                    DataProvider.TwAPI.UzupelniDanePozycji(dok.Pozycje);
                    // -1 means no customer, the same marker Przelicz tests.
                    if (dok.KontrahentId != -1)
                        kh = DataProvider.KhAPI.ZwrocDaneKontrahenta(dok.KontrahentId);
                }
                // Besides drawing, this writes the draft header, so a new document first reaches
                // the draft tables here.
                Przelicz(false);
            }
            catch (Exception ex)
            {
                // The form is not shown; a draft already written stays and is offered again at
                // the next login.
                Forms.TransparentMessageBox.ShowDialogMessageBox(parent, "Błąd: " + ex.Message, 1, "Ok", null);
                // Cleared so AktualizujIdKontrahentow does nothing while the form is closed.
                dok = null;
                return DialogResult.Cancel;
            }

            menu.Visible = false;
            DialogResult wynik = base.ShowDialog();
            // Both are cleared after the dialog closes, so customer id updates arriving between
            // sales are ignored.
            dok = null;
            kh = null;
            return wynik;
        }

        #endregion

        /// <summary>
        /// Called when a customer created off-line gets its server id; does nothing when no sale
        /// is open.
        /// </summary>
        public void AktualizujIdKontrahentow(int stareId, int noweId)
        {
            // The customer object and the document's customer and recipient ids are updated
            // separately, because the document holds its own copies of the ids.
            if (kh != null && kh.id == stareId)
                kh.id = noweId;
            if (dok != null)
            {
                if (dok.KontrahentId == stareId)
                    dok.KontrahentId = noweId;
                if (dok.OdbiorcaId == stareId)
                    dok.OdbiorcaId = noweId;
            }
        }

        #region Dokument

        /// <summary>
        /// A new sales invoice; UstawTyp fills what depends on the type.
        /// </summary>
        private void NowyDokument()
        {
            dok = new Dokument();
            dok.Pozycje = new ArrayList();
            dok.GUID = Guid.NewGuid().ToString();
            dok.StatusDokumentu = 1;
            dok.magazynId = UserInfo.MagID;
            dok.DataWystawienia = DateTime.Today;
            dok.DataSprzedazy = DateTime.Today;
            dok.PlatnoscKredytTerminRealizacji = DateTime.Today;
            dok.FSRSZKWZOdebralPZWystawil = string.Empty;
            // Every new document starts as FS; the parameters screen can change the type later
            // through UstawTyp.
            UstawTyp(DokumentEnum.FS);
        }

        /// <summary>
        /// Type, numbering, document parameters, default flag, custom fields and price level of the
        /// given type. The price level is the type's default, or the last one used for the type when
        /// the settings say so and one was used.
        /// </summary>
        private void UstawTyp(DokumentEnum typ)
        {
            dok.SetDokTyp(typ);
            // DefiniowalnyId must be set first, because the abbreviation, numbering and parameters
            // below are all looked up by it.
            dok.DefiniowalnyId = Settings.DefiniowalneId[typ];
            dok.Skrot = LocalDatabase.Slowniki.DokumentDefiniowalnySkrot(dok.DefiniowalnyId);
            dok.GenerujNumer(LocalDatabase.Slowniki.ParametryNumeracji(typ, dok.DefiniowalnyId));

            ParametryDokumentu param = LocalDatabase.Slowniki.ZwrocParametryDokumentu(typ, dok.DefiniowalnyId);
            dok.KategoriaId = param.KategoriaId.HasValue ? param.KategoriaId.Value : -1;
            dok.Tytul = param.Tytul;
            dok.Podtytul = param.Podtytul;
            dok.MiejsceWystawienia = param.MiejsceWystawienia;
            // Example: with the default-level setting off and 3 stored for the type, the else
            // branch uses level 3; with -1 stored, the type's parameters decide.
            if (Settings.PoziomyCen_UzyjDomyslnej || Settings.poziomyCeny[typ] == -1)
            {
                // When the type's parameters give no level, the level with the lowest id is used.
                dok.PoziomCenyId = param.PoziomCenyId.HasValue ? param.PoziomCenyId.Value : LocalDatabase.Slowniki.PoziomyCen_GetMinId();
                dok.LiczonyOdCenNetto = param.LiczonyOdCenNetto;
            }
            else
            {
                dok.PoziomCenyId = Settings.poziomyCeny[typ];
                // The net/gross choice is taken from the settings only when one is stored for the
                // type; otherwise the parameters give it.
                dok.LiczonyOdCenNetto = Settings.poziomCeny_OdCenNetto.ContainsKey(typ) ? Settings.poziomCeny_OdCenNetto[typ] : param.LiczonyOdCenNetto;
            }
            dok.FlagaWlasna = LocalDatabase.Slowniki.FlagaDomyslna(typ);
            // Custom fields come last, after the type and its id are in place.
            DataProvider.DokAPI.UstawPolaWlasne(dok);
        }

        private void UstawKontrahenta(Kontrahent k)
        {
            // The customer's data is copied into the document fields, so they go with the draft
            // and the save; kh is kept for the payment split, discounts and the print e-mail.
            kh = k;
            dok.KontrahentId = k.id;
            dok.SymbolKh = k.Symbol;
            dok.NazwaPelnaKontrahenta = k.PelnaNazwa;
            dok.AdresKontrahenta = k.GetAdres();
            dok.MiastoKontrahenta = k.Miejscowosc;
            dok.KodMiejscowosciKontrahenta = k.KodPocztowy;
            dok.NIP = k.NIP;
            dok.PESEL = k.PESEL;
            dok.Email = k.Email;
            // First and last name joined with a space: "Jan" and "Kowalski" give "Jan Kowalski", a
            // missing first name gives just the surname, and both missing give an empty value.
            dok.FSRSZKWZOdebralPZWystawil = (k.PodstawowyPracownikImie == null ? "" : k.PodstawowyPracownikImie + " ") + (k.PodstawowyPracownikNazwisko == null ? "" : k.PodstawowyPracownikNazwisko);
        }

        /// <summary>
        /// Cash and credit split of the gross total, as when an order is fulfilled: a customer
        /// without merchant credit pays in cash, otherwise ProcentGotowka of it; the credit is due
        /// after the customer's payment term. PA is cash, WZ records its net total, ZK and PZ have
        /// no payment.
        /// </summary>
        private void UstawPlatnosc()
        {
            // Reads Calculator.Ogolem*, so it only gives correct amounts after CalculateOgolem, as
            // in Przelicz.
            decimal gotowka = 0;
            decimal kredyt = 0;
            switch (dok.GetDokEnum())
            {
                case DokumentEnum.FS:
                case DokumentEnum.PAi:
                case DokumentEnum.RS:
                    // No customer means the whole gross total is paid in cash.
                    if (kh == null || !kh.KredytKupiecki)
                        gotowka = Calculator.OgolemBrutto;
                    else if (kh.ProcentGotowka == 0)
                        kredyt = Calculator.OgolemBrutto;
                    else
                    {
                        // Example: 123.45 at 30% gives 37.035, rounded to 37.04 cash; credit is
                        // the remainder, 86.41, so the two always add up to the total.
                        gotowka = Math.Round(Calculator.OgolemBrutto * kh.ProcentGotowka / 100, 2);
                        kredyt = Calculator.OgolemBrutto - gotowka;
                    }
                    break;
                case DokumentEnum.PA:
                    gotowka = Calculator.OgolemBrutto;
                    break;
                case DokumentEnum.WZ:
                    gotowka = Calculator.OgolemNetto;
                    break;
            }
            dok.PlatnoscGotowkaKwota = gotowka;
            dok.PlatnoscKredytKwota = kredyt;
            // Credit above zero only arises in the branch where kh is not null, so kh.Termin is
            // safe to read; otherwise the due date keeps its previous value.
            if (kredyt > 0)
                dok.PlatnoscKredytTerminRealizacji = dok.DataWystawienia.AddDays(kh.Termin);
        }

        /// <summary>
        /// Discount of a new line by the company's sales strategy: 0 the customer's discount, 1 the
        /// product's, 2 the best promotion; none otherwise.
        /// </summary>
        private decimal Rabat(Towar t)
        {
            // The discount is fixed when a line is made or when the parameters screen asks for
            // recalculation; choosing another customer does not change existing lines.
            switch (LocalDatabase.Slowniki.DanePodmiotu_GetStrategiaSprzedazy())
            {
                case 0:
                    return kh == null ? 0 : LocalDatabase.Slowniki.Rabaty_getValue(kh.RabatPrzySprzedazyId);
                case 1:
                    return LocalDatabase.Slowniki.Rabaty_getValue(t.RabatDomyslny);
                case 2:
                    if (promocje == null)
                        promocje = new PromocjaLocal(LocalDatabase.DataBase);
                    // Promotions depend on the product and its group, the customer and their group
                    // (-1 without a customer), the price level and the issue date.
                    return promocje.GetRabat(t.id, dok.KontrahentId, t.Grupa, kh == null ? -1 : kh.Grupa, dok.PoziomCenyId, dok.DataWystawienia);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Prices of the line from its product at the document's price level.
        /// </summary>
        private void UstawCeny(Pozycja p)
        {
            p.CenaNettoPrzedRabatem = p.Towar.GetCena(true, dok.PoziomCenyId);
            p.CenaBruttoPrzedRabatem = p.Towar.GetCena(false, dok.PoziomCenyId);
        }

        private Pozycja NowaPozycja(Towar t, decimal ilosc)
        {
            // The VAT rate is looked up from the product's sales VAT id. Only the line is saved to
            // the draft here; callers must run Przelicz to store the header.
            Pozycja p = new Pozycja(t, Rabat(t), ilosc, LocalDatabase.Slowniki.VAT_getValue(t.SprzedazVatId), 0, 0, t.SprzedazVatId, t.PKWiU, t.Rodzaj);
            UstawCeny(p);
            p.TwNazwa = t.Nazwa;
            p.TwOpis = t.Opis;
            p.TwSymbol = t.Symbol;
            p.Jm = t.Jednostka;
            p.VATNazwa = LocalDatabase.Slowniki.VAT_getName(p.VatId);
            dok.Pozycje.Add(p);
            LocalDatabase.Dokumenty.ZapiszPozycjeTymczasowa(p, false);
            return p;
        }

        /// <summary>
        /// Quantity of the product on the document without the given line.
        /// </summary>
        private decimal IloscNaDokumencie(int towarId, Pozycja bez)
        {
            // Example: lines of 2 and 3 of one product, with the 3 line excluded, give 2; adding
            // the new quantity then gives the total to check against stock.
            decimal suma = 0;
            foreach (Pozycja p in dok.Pozycje)
                if (p != bez && p.TowarId == towarId)
                    suma += p.Ilosc;
            return suma;
        }

        /// <summary>
        /// With the warning on, asks before the document takes more of a product than is
        /// available; services and receipts are not checked.
        /// </summary>
        private bool SprawdzStan(Form okno, Towar t, decimal ilosc)
        {
            // ilosc is the total the document would hold. Example: 5 available, 3 already on the
            // document and 4 more added gives 7 > 5, so the user is asked.
            if (!Settings.Transakcja_Ostrzegaj_Ilosc || t.Rodzaj == (int)Towar.RodzajeEnum.Usługa
                || dok.GetDokEnum() == DokumentEnum.PZ || ilosc <= t.IloscDostepna)
                return true;
            string pytanie = string.Format(Globals.ci, "Brak wystarczającej ilości towaru {0}.\nDostępne: {1,0:N3} {2}\nCzy kontynuować?", t.Nazwa, t.IloscDostepna, t.Jednostka);
            // Button 1 ("Tak") returns OK, which lets the change go ahead.
            return Forms.TransparentMessageBox.ShowDialogMessageBox(okno, pytanie, 2, "Tak", "Nie") == DialogResult.OK;
        }

        /// <summary>
        /// Recomputes the lines and totals, refreshes the screen and stores the draft header.
        /// odTylu shows the last line, which is where a new one goes.
        /// </summary>
        private void Przelicz(bool odTylu)
        {
            DokumentEnum dokEnum = dok.GetDokEnum();
            // The per-type view decides whether the line prices, line values and total are shown
            // net or gross.
            Settings.DokWidok widok = Settings.TransakcjaSettings_Widok[dokEnum];

            DataTable t = new DataTable();
            // Column 0 holds the line itself, so a selected row leads back to it; the Podglad
            // grid draws 1 on top, 2 below left and 3 below right.
            t.Columns.Add("Pozycja", typeof(Pozycja));
            t.Columns.Add("Nazwa", typeof(string));
            t.Columns.Add("Ilość", typeof(string));
            t.Columns.Add("Wartość", typeof(string));
            foreach (Pozycja p in dok.Pozycje)
            {
                // CalculatePozycja leaves its results in Calculator's static fields, which the row
                // below reads, so each line must be computed just before its row is built.
                Calculator.CalculatePozycja(p, dok.LiczonyOdCenNetto);
                t.Rows.Add(new object[] { p, NazwaPozycji(p),
                    string.Format(Globals.ci, "{0,0:N3} {1} x {2,0:N2}", p.Ilosc, p.Jm, widok.cenaBrutto ? Calculator.CenaBruttoRabat : Calculator.CenaNettoRabat),
                    string.Format(Globals.ci, "{0,0:N2}", widok.wartoscBrutto ? Calculator.WartoscBruttoRabat : Calculator.WartoscNettoRabat) });
            }
            // The grid is rebuilt from scratch on every recalculation.
            grid.SetRows(t, -1, true, false, false, odTylu);

            // Totals come after all lines are computed, and UstawPlatnosc needs them.
            Calculator.CalculateOgolem(dok);
            dok.WartoscNetto = Calculator.OgolemNetto;
            dok.WartoscBrutto = Calculator.OgolemBrutto;
            UstawPlatnosc();
            lbRazem.Text = string.Format(Globals.ci, "{0} {1,0:N2}", widok.ogolemBrutto ? "Razem brutto:" : "Razem netto:",
                widok.ogolemBrutto ? Calculator.OgolemBrutto : Calculator.OgolemNetto);
            lbKontrahent.Text = dok.KontrahentId == -1 ? "(wybierz kontrahenta)" : dok.NazwaPelnaKontrahenta;
            SetTitle(dok.TypDokumentuToString(), dok.Symbol);

            // The header is rewritten on every recalculation, so the draft always matches the
            // screen.
            LocalDatabase.Dokumenty.ZapiszDokumentTymczasowy(dok, true);
        }

        private string NazwaPozycji(Pozycja p)
        {
            // Line breaks are flattened so the name fits one grid line; a missing name becomes
            // empty.
            string nazwa = p.TwNazwa == null ? "" : p.TwNazwa.Replace('\n', ' ');
            switch (Settings.TransakcjaSettings_PozycjaWidok)
            {
                case Settings.PozycjaWidokEnum.Symbol:
                    return p.TwSymbol;
                case Settings.PozycjaWidokEnum.SymbolNazwa:
                    return p.TwSymbol + " " + nazwa;
                default:
                    return nazwa;
            }
        }

        #endregion

        #region Pozycje

        /// <summary>
        /// Adds the product picked in TowaryMain. A product already on the document is, when the
        /// setting says so, either added to its line or given a new line, as the user chooses.
        /// </summary>
        private void DodajTowar(Towar t, decimal ilosc)
        {
            // Checks the product's total on the document plus the new quantity, not the new
            // quantity alone.
            if (!SprawdzStan(this, t, IloscNaDokumencie(t.id, null) + ilosc))
                return;

            Pozycja istniejaca = null;
            // Only the first line with this product is offered for merging.
            foreach (Pozycja p in dok.Pozycje)
                if (p.TowarId == t.id)
                {
                    istniejaca = p;
                    break;
                }

            if (istniejaca != null && Settings.Transakcja_Ostrzegaj_Poz)
            {
                SubiektGTMobile.PowtorzonaPozycjaForm powt = Forms.powtPozform;
                powt.Owner = this;
                // Yes adds to the existing line, No adds a separate line, and any other answer
                // adds nothing.
                DialogResult odp = powt.ShowDialog(istniejaca, ilosc);
                if (odp == DialogResult.Yes)
                {
                    istniejaca.Ilosc += ilosc;
                    LocalDatabase.Dokumenty.ZapiszPozycjeTymczasowa(istniejaca, false);
                    Przelicz(false);
                    return;
                }
                if (odp != DialogResult.No)
                    return;
            }

            // A new line goes last, and Przelicz(true) scrolls to it.
            NowaPozycja(t, ilosc);
            Przelicz(true);
        }

        private void ZmienIlosc(Pozycja p)
        {
            Keyboard keyboard = Forms.Keyboard;
            keyboard.Owner = this;
            // Allows up to three decimal places.
            keyboard.ShowDialogDecimal("Ilość (" + p.Jm + "):", string.Format(Globals.ci, "{0:0.###}", p.Ilosc), 3);
            // Cancel, zero or a negative value leaves the line as it was; lines are removed only
            // through the menu.
            if (keyboard.DialogResult != DialogResult.OK || keyboard.resultDecimal <= 0)
                return;
            // The other lines of the same product are counted together with the new quantity.
            if (!SprawdzStan(this, p.Towar, IloscNaDokumencie(p.TowarId, p) + keyboard.resultDecimal))
                return;
            p.Ilosc = keyboard.resultDecimal;
            LocalDatabase.Dokumenty.ZapiszPozycjeTymczasowa(p, false);
            Przelicz(false);
        }

        private void UsunPozycje()
        {
            if (grid.SelectedRow == null)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie wybrano pozycji.", 1, "Ok", null);
                return;
            }
            // Column 0 of the grid row holds the Pozycja itself.
            Pozycja p = (Pozycja)grid.SelectedRow[0];
            if (Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Czy usunąć pozycję " + NazwaPozycji(p) + "?", 2, "Tak", "Nie") != DialogResult.OK)
                return;
            dok.Pozycje.Remove(p);
            // The line is taken out of both the document and the draft tables before the header is
            // rewritten.
            LocalDatabase.Dokumenty.UsunPozycjeTymczasowa(p);
            Przelicz(false);
        }

        #endregion

        #region Menu

        /// <summary>
        /// Applies what the parameters screen returns: a new type, a new price level or net/gross
        /// pricing (remembered as the type's last used), or discounts worked out again.
        /// </summary>
        private void Parametry()
        {
            TransakcjaUstawienia ustawienia = Forms.cenyForm;
            ustawienia.Owner = this;
            ustawienia.ShowDialog(dok);
            if (ustawienia.DialogResult != DialogResult.OK)
                return;

            if (ustawienia.ZmienionyTyp)
            {
                // A new type brings its own price level, so every line is repriced at it.
                UstawTyp(ustawienia.DokEnum);
                foreach (Pozycja p in dok.Pozycje)
                    UstawCeny(p);
            }
            if (ustawienia.ZmienionaCenaLubNettoBrutto)
            {
                DokumentEnum typ = dok.GetDokEnum();
                dok.PoziomCenyId = ustawienia.PoziomCen;
                dok.LiczonyOdCenNetto = ustawienia.Netto;
                // Remembered as the last level used for this type; UstawTyp picks it up on later
                // documents unless the settings ask for the default.
                Settings.poziomyCeny[typ] = ustawienia.PoziomCen;
                // The net/gross choice is remembered only when an entry for the type already
                // exists.
                if (Settings.poziomCeny_OdCenNetto.ContainsKey(typ))
                    Settings.poziomCeny_OdCenNetto[typ] = ustawienia.Netto;
                foreach (Pozycja p in dok.Pozycje)
                    UstawCeny(p);
            }
            if (ustawienia.PrzeliczRabat)
                foreach (Pozycja p in dok.Pozycje)
                    p.Rabat = Rabat(p.Towar);

            // Every line is saved, since any of the changes above may have altered them.
            foreach (Pozycja p in dok.Pozycje)
                LocalDatabase.Dokumenty.ZapiszPozycjeTymczasowa(p, false);
            Przelicz(false);
        }

        private void menu_itemSelected(object sender, menuTest.ContextMenuEventArgs e)
        {
            // The menu is closed before any action, so no dialog opens beneath it.
            menu.Visible = false;
            try
            {
                switch (e.SelectedItemValue)
                {
                    case "Usuń pozycję":
                        UsunPozycje();
                        break;
                    case "Parametry":
                        Parametry();
                        break;
                    case "Widok":
                        SubiektGTMobile.TransakcjaWidok widok = Forms.transakcjaWidok;
                        widok.Owner = this;
                        if (widok.ShowDialog(dok.GetDokEnum()) == DialogResult.OK)
                            Przelicz(false);
                        break;
                    case "Podgląd":
                        TransakcjaPodglad podglad = Forms.transPodglad;
                        podglad.Owner = this;
                        podglad.ShowDialog(dok, true);
                        break;
                    case "Flaga":
                        // A fresh form each time, disposed afterwards; Przelicz then stores the
                        // header with the new flag.
                        FlagaForm flaga = new FlagaForm();
                        flaga.Owner = this;
                        flaga.ShowDialog(dok);
                        flaga.Dispose();
                        Przelicz(false);
                        break;
                    case "Pola własne":
                        PolaWlasneForm pola = new PolaWlasneForm();
                        pola.Owner = this;
                        // Nothing is recomputed after editing the custom fields, so the draft
                        // header is not rewritten here.
                        pola.ShowDialog(dok);
                        pola.Dispose();
                        break;
                }
            }
            catch (Exception ex)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
            }
        }

        #endregion

        #region Zapis

        /// <summary>
        /// Passed to the save methods as a callback for the yes/no questions they ask.
        /// </summary>
        private bool Pytanie(string pytanie)
        {
            return Forms.TransparentMessageBox.ShowDialogMessageBox(this, pytanie, 2, "Tak", "Nie") == DialogResult.OK;
        }

        /// <summary>
        /// Saves through TransFinalizujForm to the server or to the buffer, then offers the print
        /// screen and closes with OK. A failed save shows why and leaves the document open.
        /// </summary>
        private void Zapisz()
        {
            SubiektGTMobile.TransFinalizujForm finalizuj = Forms.transFin;
            finalizuj.Owner = this;
            finalizuj.ShowDialog();
            if (finalizuj.DialogResult != DialogResult.OK)
                return;

            Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa zapisywanie dokumentu...", false, null);
            // ZapiszDoGT chooses the server; otherwise the document goes to the local buffer.
            if (finalizuj.ZapiszDoGT)
            {
                try
                {
                    // The server takes the lines without their Towar objects.
                    dok.PrepareDokument();
                    try
                    {
                        DataProvider.DokAPI.Zapisz(dok, kh, Pytanie, true);
                    }
                    finally
                    {
                        // Runs even when the save throws, so the lines get their Towar back and
                        // the document stays usable on screen.
                        dok.RecoverDocument();
                    }
                }
                catch (Exception ex)
                {
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                    // On failure the form stays open with the draft untouched, so the user can try
                    // again.
                    return;
                }
                finally
                {
                    // TransFinalizujForm connected only for this save when not working on-line.
                    if (DataProvider.ConnProvider.ConnectionState != ConnectionStateEnum.OFFLINE && !Settings.Online_PoWlaczeniu)
                    {
                        Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa przechodzenie do trybu off-line...", false, null);
                        DataProvider.ConnProvider.Rozlacz();
                        Forms.TransparentMessageBox.HideMessageBox();
                    }
                }
                // Recorded only after a successful save; the caller reads it through ToBufor.
                toBufor = false;
            }
            else
            {
                try
                {
                    DataProvider.DokAPI.ZapiszDoBufora(dok, kh, true, Pytanie);
                }
                catch (Exception ex)
                {
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                    return;
                }
                // The buffer was chosen; this is recorded only after ZapiszDoBufora succeeds.
                toBufor = true;
            }
            Forms.TransparentMessageBox.HideMessageBox();

            SubiektGTMobile.DrukujForm drukuj = Forms.drukujForm;
            drukuj.Owner = this;
            // Without a customer no e-mail address is offered to the print screen.
            drukuj.ShowDialogDokument(dok.Dok_Id, kh == null ? "" : kh.Email, dok.GetDokEnum());
            // Setting DialogResult closes the modal form and ends Pokaz's ShowDialog call.
            DialogResult = DialogResult.OK;
        }

        #endregion

        #region Przyciski

        private void btPowrot_Click(object sender, EventArgs e)
        {
            // With the menu open, the first press only closes it.
            if (menu.Visible)
            {
                menu.Visible = false;
                return;
            }
            if (Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Czy anulować dokument?", 2, "Tak", "Nie") != DialogResult.OK)
                return;
            // Unlike an error or a crash, confirmed cancelling deletes the draft, so it is not
            // offered again.
            LocalDatabase.Dokumenty.UsunDokumentTymczasowy();
            DialogResult = DialogResult.Cancel;
        }

        private void button_Click(object sender, EventArgs e)
        {
            // The menu button only toggles the menu and never closes it first.
            if (sender == btInne)
            {
                menu.ShowHide();
                return;
            }
            menu.Visible = false;
            try
            {
                if (sender == btDodaj)
                {
                    TowaryMain towary = Forms.towaryMain;
                    towary.Owner = this;
                    Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa wczytywanie danych...", false, null);
                    towary.ShowDialog(true);
                    if (towary.DialogResult == DialogResult.OK)
                        DodajTowar(towary.Towar, towary.Ilosc);
                }
                else if (sender == btZapisz)
                    Zapisz();
            }
            catch (Exception ex)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
            }
        }

        private void lbKontrahent_Click(object sender, EventArgs e)
        {
            menu.Visible = false;
            try
            {
                KontrahenciMain kontrahenci = Forms.kontrahenciMain;
                kontrahenci.Owner = this;
                Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa wczytywanie danych...", false, null);
                kontrahenci.ShowDialog(true, null);
                // Without a returned customer the document is left unchanged.
                if (kontrahenci.DialogResult == DialogResult.OK && kontrahenci.Kontrahent != null)
                {
                    UstawKontrahenta(kontrahenci.Kontrahent);
                    Przelicz(false);
                }
            }
            catch (Exception ex)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
            }
        }

        private void grid_Select(object sender, Grid.SelectEventArgs e)
        {
            menu.Visible = false;
            try
            {
                // Tapping a row opens the quantity keyboard for that line.
                ZmienIlosc((Pozycja)e.Row[0]);
            }
            catch (Exception ex)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// btPowrot and panelTytul come from MasterForm. The grid shows column 3 in its Podglad
        /// layout. Each SetChildIndex(…, 0) moves a control to the front, so the menu, set last, is
        /// drawn over all the others.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbKontrahent = new System.Windows.Forms.LinkLabel();
            this.grid = new EVNENIX.Grid();
            this.lbRazem = new EVNENIX.InsLabel();
            this.btDodaj = new EVNENIX.ColorButton();
            this.btZapisz = new EVNENIX.ColorButton();
            this.btInne = new EVNENIX.ColorButton();
            this.menu = new menuTest.ContextMenu();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // panelTytul
            // 
            this.panelTytul.Size = new System.Drawing.Size(196, 40);
            // 
            // lbKontrahent
            // 
            this.lbKontrahent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbKontrahent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.lbKontrahent.Location = new System.Drawing.Point(5, 42);
            this.lbKontrahent.Name = "lbKontrahent";
            this.lbKontrahent.Size = new System.Drawing.Size(230, 32);
            this.lbKontrahent.TabIndex = 1;
            this.lbKontrahent.Text = "(wybierz kontrahenta)";
            this.lbKontrahent.Click += new System.EventHandler(this.lbKontrahent_Click);
            // 
            // grid
            // 
            this.grid.Alpha = 2;
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.BackColor = System.Drawing.Color.White;
            this.grid.Combobox = false;
            this.grid.EmptyText = "Brak pozycji";
            this.grid.HeaderHeight = 0;
            this.grid.Location = new System.Drawing.Point(0, 76);
            this.grid.Name = "grid";
            this.grid.Page = 1;
            this.grid.RowHeight = 40;
            this.grid.Size = new System.Drawing.Size(240, 176);
            this.grid.TabIndex = 2;
            this.grid.Typ = EVNENIX.GridType.Podglad;
            this.grid.UnderlineSelected = true;
            this.grid.Visible1Fun = -1;
            this.grid.Visible2Fun = -1;
            this.grid.VisibleColumn = 3;
            this.grid.Select += new EVNENIX.Grid.SelectDelegate(this.grid_Select);
            // 
            // lbRazem
            // 
            this.lbRazem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbRazem.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbRazem.Location = new System.Drawing.Point(5, 256);
            this.lbRazem.Name = "lbRazem";
            this.lbRazem.Size = new System.Drawing.Size(230, 20);
            this.lbRazem.Text = "Razem:";
            this.lbRazem.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // btDodaj
            // 
            this.btDodaj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDodaj.BackColor = System.Drawing.Color.White;
            this.btDodaj.ButtonText = "Dodaj";
            this.btDodaj.ButtonTextSecondLine = "";
            this.btDodaj.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btDodaj.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btDodaj.Location = new System.Drawing.Point(0, 280);
            this.btDodaj.Name = "btDodaj";
            this.btDodaj.NotPressed = 64;
            this.btDodaj.Pressed = 65;
            this.btDodaj.Size = new System.Drawing.Size(80, 40);
            this.btDodaj.TabIndex = 3;
            this.btDodaj.Click += new System.EventHandler(this.button_Click);
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btZapisz.BackColor = System.Drawing.Color.White;
            this.btZapisz.ButtonText = "Zapisz";
            this.btZapisz.ButtonTextSecondLine = "";
            this.btZapisz.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btZapisz.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btZapisz.Location = new System.Drawing.Point(80, 280);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.NotPressed = 7;
            this.btZapisz.Pressed = 6;
            this.btZapisz.Size = new System.Drawing.Size(80, 40);
            this.btZapisz.TabIndex = 4;
            this.btZapisz.Click += new System.EventHandler(this.button_Click);
            // 
            // btInne
            // 
            this.btInne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btInne.BackColor = System.Drawing.Color.White;
            this.btInne.ButtonText = "...";
            this.btInne.ButtonTextSecondLine = "";
            this.btInne.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btInne.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btInne.Location = new System.Drawing.Point(160, 280);
            this.btInne.Name = "btInne";
            this.btInne.NotPressed = 7;
            this.btInne.Pressed = 6;
            this.btInne.Size = new System.Drawing.Size(80, 40);
            this.btInne.TabIndex = 5;
            this.btInne.Click += new System.EventHandler(this.button_Click);
            // 
            // menu
            // 
            this.menu.BackColor = System.Drawing.Color.White;
            this.menu.Location = new System.Drawing.Point(110, 40);
            this.menu.LowerBoundBmp = 78;
            this.menu.Name = "menu";
            this.menu.NotSelectedItemBmp = 75;
            this.menu.SelectedItemBmp = 76;
            this.menu.SeparatorBmp = 77;
            this.menu.Separators = new int[] { 0 };
            this.menu.Size = new System.Drawing.Size(130, 240);
            this.menu.TabIndex = 6;
            this.menu.UpperBoundBmp = 77;
            this.menu.Visible = false;
            this.menu.itemSelected += new menuTest.ContextMenu.ContextMenuDelegate(this.menu_itemSelected);
            // 
            // Transakcja
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.menu);
            this.Controls.Add(this.lbKontrahent);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.lbRazem);
            this.Controls.Add(this.btDodaj);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btInne);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "Transakcja";
            this.Text = "Transakcja";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.btInne, 0);
            this.Controls.SetChildIndex(this.btZapisz, 0);
            this.Controls.SetChildIndex(this.btDodaj, 0);
            this.Controls.SetChildIndex(this.lbRazem, 0);
            this.Controls.SetChildIndex(this.grid, 0);
            this.Controls.SetChildIndex(this.lbKontrahent, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.menu, 0);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
