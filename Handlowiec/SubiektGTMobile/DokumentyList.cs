/*
 * Lists trade documents in two modes: the local buffer of unsaved documents, or search results
 * read from the server in portions, with a fallback to the local database when the server cannot
 * be reached. A toggle switches either mode between ordinary documents and KP settlements.
 * ShowDialog sets the mode and fills the grid through Find (search) or SetGrid (buffer and KP).
 * SetGrid then picks the grid type, the rows and the title from the shared fields bufor,
 * rozliczenia, dataTableFind, nrPorcji, liczbaPorcji and liczbaStron. Buttons, keys and the two
 * context menus dispatch to actions such as show, settle, fulfil, edit, delete, print and save.
 * Saving while offline first connects on a worker thread, which then runs the save back on the UI
 * thread; MessageBoxButtonClicked cancels printing, the reconnect wait or the connection attempt.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Wydruki;
using EVNENIX;

namespace SubiektGTMobile
{
    /// <summary>
    /// The form opens modally through ShowDialog(int, string, bool) and closes only through
    /// btPowrot_Click, which also detaches the printer status handler attached on opening.
    /// </summary>
    public class DokumentyList : EVNENIX.MasterForm
    {
        /// <summary>
        /// Set by Zapisz(bool) when the device is offline. It is kept in a field so that
        /// WatekRozlaczajacy can abort the connection attempt when the user cancels it.
        /// </summary>
        private Thread watekLaczacy;
        private Thread watekRozlaczajacy;
        /// <summary>
        /// The texts here must match the case labels in menu_itemSelected, because that method
        /// switches on the text of the chosen item.
        /// </summary>
        private string[] menuDokumentyItems = { "Pokaż", "Rozlicz", "Realizuj", "Drukuj..." };
        /// <summary>
        /// KP rows outside the buffer offer only viewing and printing; grid_Select and
        /// btPrawy_Click choose between the two arrays by the rozliczenia flag.
        /// </summary>
        private string[] menuDokumentyKPItems = { "Pokaż", "Drukuj..."};

        /// <summary>
        /// Carries the chosen save mode (all rows or only the selected row) from Zapisz(bool) to
        /// the delegate that WatekLaczacy runs after a successful connection.
        /// </summary>
        private bool zapiszWszystkie;

        /// <summary>
        /// -1 means no contractor is fixed. Find then takes the contractor from
        /// Settings.DokumentFind_khId and passes true for the khId == -1 argument, and ShowDialog
        /// titles the list "Dokumenty" instead of "Informator".
        /// </summary>
        private int khId;
        private string khNazwa;
        /// <summary>
        /// Filled by Rozlicz from SumaNaleznosci for the contractor and handed to the KP form
        /// together with the overdue total.
        /// </summary>
        private decimal razem;

        /// <summary>
        /// Rows currently shown in the grid. Find, paging and SetGrid (in buffer and KP modes)
        /// replace it; btPowrot_Click disposes it, and grid_NextOrPrevPartNeeded disposes the
        /// previous table once the next one is shown.
        /// </summary>
        private System.Data.DataTable dataTableFind;
        /// <summary>
        /// bufor is fixed for one opening of the form, while rozliczenia is flipped by the grid's
        /// function buttons. Together they pick one of four views: buffer documents, buffer KP,
        /// found documents, or local KP.
        /// </summary>
        private bool bufor;
        private bool rozliczenia;
        private string tytul;

        /// <summary>
        /// Server results arrive in portions of Globals.liczbaStronWPorcji grid pages each.
        /// nrPorcji is the zero-based index of the loaded portion, liczbaPorcji is how many
        /// portions exist, and liczbaStron is the total page count across all portions, shown in
        /// the title as "(page/total)".
        /// </summary>
        private int liczbaPorcji;
        private int nrPorcji;
        private int liczbaStron;

        /// <summary>
        /// True when dataTableFind came from the server; every local fallback in Find sets it back
        /// to false.
        /// </summary>
        private bool resFromOnline = false;

        /// <summary>
        /// Held in a field so that the same delegate instance is added in ShowDialog and removed in
        /// btPowrot_Click.
        /// </summary>
        private EventHandler<StatusEventArgs> ZmianaStatusuDrukarkiEventHandler;

        /// <summary>
        /// True from the moment Zapisz(bool) starts the connecting thread until that thread
        /// finishes its attempt. While it is true, MessageBoxButtonClicked treats the "Przerwij"
        /// button as a request to abandon the connection rather than printing.
        /// </summary>
        private bool zapis;

        public DokumentyList()
        {
            InitializeComponent();
            // menuLok gets its items only once, here; menuSer is refilled each time it opens,
            // because its items depend on rozliczenia.
            this.menuLok.SetItems(new string[] { "Zapisz", "Edytuj", "Pokaż", "Usuń", "Drukuj..." });
            // Splits the bottom bar into two equal halves. With a form width of 240, each button
            // is 120 wide and the right one starts at x = 120.
            btLewy.Width = this.Width / 2;
            btPrawy.Width = this.Width / 2;
            btPrawy.Location = new System.Drawing.Point(this.Width / 2, btPrawy.Location.Y);

            // The handler is only created here; ShowDialog subscribes it to WydrAPI each time the
            // form opens.
            ZmianaStatusuDrukarkiEventHandler = new EventHandler<StatusEventArgs>(WydrAPI_ZmianaStatusuDrukarki);
        }

        /// <summary>
        /// Maps printer status changes to the transparent message box. Invoke runs the switch on
        /// the form's UI thread, whatever thread raises the event.
        /// </summary>
        private void WydrAPI_ZmianaStatusuDrukarki(object sender, StatusEventArgs e)
        {
            this.Invoke(new MethodInvoker
                                    (
                                        delegate
                                        {
                                            switch (e.Status)
                                            {
                                                // While printing, the box is non-modal and shows a
                                                // "Przerwij" button. With zapis false,
                                                // MessageBoxButtonClicked answers that button by
                                                // calling PrzerwijDrukowanie on the current printer.
                                                case StatusEnum.drukuje:
                                                    EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, e.Info, true, "Przerwij");
                                                    break;
                                                case StatusEnum.przygotowuje:
                                                    EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, e.Info, false, null);
                                                    break;
                                                // An error or a cancellation ends with a modal
                                                // dialog the user must confirm, while a successful
                                                // end just hides the box. Unlisted statuses change
                                                // nothing.
                                                case StatusEnum.koniecBlad:
                                                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Błąd: " + e.Info, 1, "Ok", null);
                                                    break;
                                                case StatusEnum.koniecOk:
                                                    EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
                                                    break;
                                                case StatusEnum.przerwano:
                                                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Przerwano", 1, "Ok", null);
                                                    break;
                                                case StatusEnum.trwaPrzerywanie:
                                                    EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa przerywanie...", false, null);
                                                    break;

                                                default:
                                                    break;
                                            }
                                        }
                                    )
                                );
        }

        /// <summary>
        /// Subscribes to printer status before showing the form. rozliczenia is reset on every
        /// opening, so the list always starts on ordinary documents. In buffer mode the grid is
        /// filled from the buffer by SetGrid; otherwise Find loads the first portion of results.
        /// </summary>
        public DialogResult ShowDialog(int khId, string khSymbol, bool bufor)
        {
            EVNENIX.AppCode.DataProvider.WydrAPI.ZmianaStatusuDrukarki += ZmianaStatusuDrukarkiEventHandler;

            this.khId = khId;
            this.khNazwa = khSymbol;
            grid.Focus();

            this.bufor = bufor;
            rozliczenia = false;
            if (bufor)
            {
                // In buffer mode the left button saves every buffered row (btLewy_Click calls
                // Zapisz(true)), and the right one opens menuLok.
                this.btLewy.ButtonText = "Zapisz wszystkie";
                this.btPrawy.ButtonText = "...";
                tytul = "Bufor - dokumenty";
                SetGrid(false, false);
            }
            else
            {
                // Outside the buffer the left button opens the selected document, and the right
                // one opens menuSer.
                this.btLewy.ButtonText = "Pokaż";
                this.btPrawy.ButtonText = "...";
                if (khId == -1)
                    tytul = "Dokumenty";
                else
                    tytul = "Informator";
                Find(false, 0, false);
            }

            // Clears any progress box left open by the caller or by Find before the modal loop
            // starts.
            EVNENIX.Forms.TransparentMessageBox.HideMessageBox();

            return base.ShowDialog();
        }

        /// <summary>
        /// liczbaStron is the result count divided by rows per page, rounded up. For example, 95
        /// results at 10 rows per page give 10 pages, and 0 results give 0.
        /// </summary>
        private void SetFindGridParameters(int nrPorcji, int liczbaPorcji, int liczbaWynikow)
        {
            this.nrPorcji = nrPorcji;
            this.liczbaPorcji = liczbaPorcji;
            this.liczbaStron = (int)Math.Ceiling((double)liczbaWynikow / (double)grid.LiczbaElementowNaStronie);
        }

        /// <summary>
        /// First asks the server, through FindDokument, for a summary of the search: res[0] is read
        /// as the result count and res[1] as the portion count. A null res means no connection, so
        /// the query runs on the local database instead. When there are results,
        /// GetMoreDokuments(0) loads the first portion, and any failure there also falls back to
        /// the local query. If FindDokument itself throws, only an error is shown and the grid
        /// keeps its old rows. The nrPorcji argument is not what gets loaded: every path resets
        /// nrPorcji to 0.
        /// </summary>
        private void Find(bool refresh, int nrPorcji, bool odTylu)
        {
            // Without a configured "from" date the range starts 100 years back, and without a "to"
            // date it ends one year ahead, so unset bounds cover practically every document.
            DateTime dataOd = EVNENIX.AppCode.Settings.DokumentFind_okresOd ? EVNENIX.AppCode.Settings.DokumentFind_odData : DateTime.Today.AddYears(-100);
            DateTime dataDo = EVNENIX.AppCode.Settings.DokumentFind_okresDo ? EVNENIX.AppCode.Settings.DokumentFind_doData : DateTime.Today.AddYears(1);
            ArrayList res;
            try
            {
                // The last argument is the portion size in rows: rows per page times pages per
                // portion. For example, 8 rows per page and 5 pages per portion give portions of
                // 40 rows.
                res = EVNENIX.AppCode.DataProvider.DokAPI.FindDokument(
                        dataOd,
                        dataDo,
                        khId == -1 ? EVNENIX.AppCode.Settings.DokumentFind_khId : khId,
                        EVNENIX.AppCode.Settings.DokumentFind_dokTyp,
                        EVNENIX.AppCode.Settings.DokumentFind_dokPodtyp,
                        EVNENIX.AppCode.Settings.DokumentFind_nierozliczone,
                        EVNENIX.AppCode.Settings.DokumentFind_przeterminowane,
                        khId == -1,
                        EVNENIX.AppCode.Settings.DokumentFind_sortujWg,
                        grid.LiczbaElementowNaStronie * (EVNENIX.AppCode.Globals.liczbaStronWPorcji));
            }
            catch (Exception ex)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Wystąpił błąd: " + ex.Message, 1, "Ok", null);
                return;
            }

            if (res != null)
            {
                // No results: there is no table, one portion and zero pages, and the grid gets
                // null rows.
                if ((int)res[0] == 0) // wyszukiwanie nic nie zwróciło
                {
                    this.resFromOnline = true;
                    dataTableFind = null;
                    SetFindGridParameters(0, 1, 0);
                }
                else
                {
                    // wyszukiwanie zwróciło jakieś wyniki
                    if (this.resFromOnline)
                        refresh = false;
                    try
                    {
                        // Always the first portion. SetFindGridParameters takes the result count
                        // from res[0] and the portion count from res[1].
                        dataTableFind = EVNENIX.AppCode.DataProvider.DokAPI.GetMoreDokuments(0);
                        resFromOnline = true;

                        SetFindGridParameters(0, (int)res[1], (int)res[0]);
                    }
                    catch (Exception)
                    {
                        // Fallback when the first portion cannot be fetched. The local result is
                        // one whole portion, so both portion-step flags in SetGrid come out false,
                        // and odTylu is cleared so the grid starts at its first page.
                        dataTableFind = EVNENIX.AppCode.DataProvider.DokAPI.FindDokumentLocal(
                                dataOd,
                                dataDo,
                                khId == -1 ? EVNENIX.AppCode.Settings.DokumentFind_khId : khId,
                                EVNENIX.AppCode.Settings.DokumentFind_dokTyp,
                                EVNENIX.AppCode.Settings.DokumentFind_dokPodtyp,
                                EVNENIX.AppCode.Settings.DokumentFind_nierozliczone,
                                EVNENIX.AppCode.Settings.DokumentFind_przeterminowane,
                                khId == -1,
                                EVNENIX.AppCode.Settings.DokumentFind_sortujWg
                            );
                        if (this.resFromOnline)
                            refresh = false;
                        this.resFromOnline = false;
                        SetFindGridParameters(0, 1, dataTableFind.Rows.Count);
                        odTylu = false;
                    }
                }
            }
            else // połączenie z serwerem nie nawiązane
            {
                // Same local query as the fallback above, used when FindDokument reported no
                // connection by returning null.
                dataTableFind = EVNENIX.AppCode.DataProvider.DokAPI.FindDokumentLocal(
                    dataOd,
                    dataDo,
                    khId == -1 ? EVNENIX.AppCode.Settings.DokumentFind_khId : khId,
                    EVNENIX.AppCode.Settings.DokumentFind_dokTyp,
                    EVNENIX.AppCode.Settings.DokumentFind_dokPodtyp,
                    EVNENIX.AppCode.Settings.DokumentFind_nierozliczone,
                    EVNENIX.AppCode.Settings.DokumentFind_przeterminowane,
                    khId == -1,
                    EVNENIX.AppCode.Settings.DokumentFind_sortujWg
                );
                if (this.resFromOnline)
                    refresh = false;
                this.resFromOnline = false;
                odTylu = false;
                SetFindGridParameters(0, 1, dataTableFind.Rows.Count);
            }
            // Ordinary document mode only displays the table prepared here; SetGrid does not query
            // again unless rozliczenia is set.
            SetGrid(refresh, odTylu);
        }

        /// <summary>
        /// Sets the grid type, rows, icons, empty-list text and title for the current mode. In
        /// buffer mode and KP mode it reloads dataTableFind itself; in ordinary document mode it
        /// shows the table already prepared by Find or by paging.
        /// </summary>
        private void SetGrid(bool refresh, bool odTylu)
        {
            // Ustawianie typu na gridzie
            if (khId != -1 || EVNENIX.AppCode.Settings.DokumentFind_khId != -1)
                if (!bufor)
                    grid.Typ = EVNENIX.GridType.Naleznosci;
                else
                    grid.Typ = EVNENIX.GridType.DokumentyList;
            else
                grid.Typ = EVNENIX.GridType.DokumentyList;

            // Ustawianie danych, typu wyszukiwania, tytułu oraz wyszukiwanie w zależności, który
            // grid ma być wyświetlony (dokumenty, dokumenty-rozliczenia lub bufor)
            if (bufor)
            {
                grid.Show2Icon(-1);
                // Bufor
                if (rozliczenia)
                {
                    // Bufor - rozliczenia
                    grid.Typ = EVNENIX.GridType.BuforKP;
                    grid.Show1Icon(6);
                    dataTableFind = EVNENIX.AppCode.DataProvider.DokAPI.PokazBufor(true);
                    grid.SetRows((System.Data.DataTable)dataTableFind, -1);
                    tytul = "Bufor - rozliczenia";
                    // The page count appears only when there is more than one page. With 3 pages
                    // the title becomes "Bufor - rozliczenia" followed by " (1/3)".
                    SetTitle((tytul + " " + (grid.PageCount > 1 ? " (1/" + grid.PageCount + ")" : "")));
                }
                else
                {
                    // Bufor - dokumenty
                    grid.Typ = EVNENIX.GridType.DokumentyList;
                    grid.Show1Icon(5);
                    dataTableFind = EVNENIX.AppCode.DataProvider.DokAPI.PokazBufor(false);
                    grid.SetRows(dataTableFind, -1);
                    tytul = "Bufor - dokumenty";
                    SetTitle((tytul + " " + (grid.PageCount > 1 ? " (1/" + grid.PageCount + ")" : "")));
                }
                grid.EmptyText = "Bufor jest pusty.";
                // The buffer is always treated as one portion, so liczbaStron is simply its rows
                // divided by rows per page.
                SetFindGridParameters(0, 1, dataTableFind.Rows.Count);
            }
            else
            {
                grid.Show2Icon(0);
                //Find - Dokumenty lub rozliczenia
                if (rozliczenia)
                {
                    DateTime dataOd = EVNENIX.AppCode.Settings.DokumentFind_okresOd ? EVNENIX.AppCode.Settings.DokumentFind_odData : DateTime.Today.AddYears(-100);
                    DateTime dataDo = EVNENIX.AppCode.Settings.DokumentFind_okresDo ? EVNENIX.AppCode.Settings.DokumentFind_doData : DateTime.Today.AddYears(1);
                    // Rozliczenia
                    tytul = "Dokumenty - rozliczenia";
                    grid.Typ = EVNENIX.GridType.BuforKP;
                    grid.Show1Icon(6);
                    // In KP mode the list is read from the local database even outside the buffer.
                    dataTableFind = EVNENIX.AppCode.DataProvider.DokAPI.FindDokumentKPLocal(dataOd, dataDo, khId == -1 ? EVNENIX.AppCode.Settings.DokumentFind_khId : khId);
                    grid.SetRows((System.Data.DataTable)dataTableFind, -1);
                    // A null table gives zero portions and zero pages; otherwise the KP list is
                    // one portion.
                    if (dataTableFind == null)
                        SetFindGridParameters(0, 0, 0);
                    else
                        SetFindGridParameters(0, 1, dataTableFind.Rows.Count);
                }
                else
                {
                    tytul = "Dokumenty";
                    // The two flags passed are true when an earlier portion exists and when a
                    // later one exists. For example, nrPorcji 0 with liczbaPorcji 3 gives false
                    // and true. odTylu is forwarded to the grid so that a step back can start at
                    // the end of the new portion.
                    grid.SetRows(dataTableFind, -1, false, nrPorcji > 0, nrPorcji < (liczbaPorcji - 1), odTylu);
                    grid.Show1Icon(5);
                }
                grid.EmptyText = "Aby wyszukać, kliknij listę.";

                // The page number counts across portions: nrPorcji × pages per portion +
                // grid.Page. For example, portion 2, 5 pages per portion and grid page 3 show as
                // 13 of liczbaStron.
                string str = grid.PageCount > (1) ? " (" + ((nrPorcji * EVNENIX.AppCode.Globals.liczbaStronWPorcji) + grid.Page) + "/" + liczbaStron + ")" : "";

                // The second title line shows the fixed contractor name first, then the contractor
                // symbol from the search settings; with neither, the title has one line only.
                if (khNazwa != null && khNazwa.Length > 0)
                    SetTitle(tytul + " " + str, khNazwa);
                else if (EVNENIX.AppCode.Settings.DokumentFind_khSymbol != null && EVNENIX.AppCode.Settings.DokumentFind_khSymbol.Length > 0 && !bufor)
                    SetTitle(tytul + " " + str, EVNENIX.AppCode.Settings.DokumentFind_khSymbol);
                else
                    SetTitle(tytul + " " + str);
            }
        }

        /// <summary>
        /// Opens the selected row, using the id in column 0. Buffer documents come from the buffer
        /// and saved documents through ViewDokumentDetails, while KP rows are read locally in both
        /// modes. A progress box shows during loading, is hidden on success, and is replaced by an
        /// error dialog on failure.
        /// </summary>
        private void PokazDokument()
        {
            // Wyświetla podgląd dokumentu lub KP z bufora lub zapisanego na serwerze
            if (grid.SelectedRow == null)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie wybrano dokumentu.", 1, "Ok", null);
                return;
            }
            Obiekty.Dokument dok = null;
            Obiekty.KP kp = null;
            try
            {
                EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa wczytywanie dokumentu...", false, null);
                // This inner catch turns any load failure into a dialog and returns before a form
                // is opened. The outer catches cover failures while opening the forms themselves.
                try
                {
                    if (bufor)
                    {
                        if (rozliczenia)
                            kp = EVNENIX.AppCode.DataProvider.DokAPI.ViewKP_FromLocal((int)grid.SelectedRow[0]);
                        else
                            dok = EVNENIX.AppCode.DataProvider.DokAPI.ViewDokument_FromBufor((int)grid.SelectedRow[0]);
                    }
                    else
                    {
                        if (rozliczenia)
                            kp = EVNENIX.AppCode.DataProvider.DokAPI.ViewKP_FromLocal((int)grid.SelectedRow[0]);
                        else
                            dok = EVNENIX.AppCode.DataProvider.DokAPI.ViewDokumentDetails((int)grid.SelectedRow[0]);
                    }
                }
                catch (Exception ex)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                    return;
                }
                EVNENIX.Forms.TransparentMessageBox.HideMessageBox();

                // Only one of dok and kp is set, by the rozliczenia flag. The form instances come
                // from EVNENIX.Forms and are given this form as Owner.
                if (dok != null)
                {
                    DokumentForm form = EVNENIX.Forms.GetDokumentForm();
                    form.Owner = this;
                    form.ShowDialog(dok);
                }
                else if(kp != null)
                {
                    DokumentKPPodgladForm frm = EVNENIX.Forms.kpPodgladForm;
                    frm.Owner = this;
                    frm.ShowDialog(kp);
                }
            }
            catch (EVNENIX.AppCode.ServerException ex)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Wystąpił błąd na serwerze:\n" + ex.Message, 1, "Ok", null);
            }
            catch (Exception ex)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
            }
        }

        /// <summary>
        /// Issues a KP settlement after the permission check and the buffer-age check. With a row
        /// selected, the contractor and amounts come from that row, and receipt documents of type
        /// PA are refused. With no row but a fixed khId, the KP is for the contractor alone. With
        /// neither, only a message is shown.
        /// </summary>
        private void Rozlicz()
        {
            if (!localDB.LocalDatabase.Uprawnienia.SprawdzUprawnienie(this, new int[] { 1202 }))
                return;

            // Służy do wystawiania kwitu (KP) na rozliczenie
            // Jeżeli nie jest wybrany żaden dokument, wystawia KP dla
            // bieżącego kontrahenta.
            if (!SprawdzCzyPozwolicNaNowyDokument())
                return;

            if (grid.SelectedDataRow != null)
            {
                // Otwarcie dokumentu na którym operacja została wywołana
                var row = grid.SelectedDataRow;
                // Columns 9 and 10 hold the document type and subtype, which GetDokEnum turns into
                // a DokumentEnum value.
                if (row != null && (Obiekty.DokumentEnum)Obiekty.Dokument.GetDokEnum((int)grid.SelectedDataRow[9], (int)grid.SelectedDataRow[10]) == Obiekty.DokumentEnum.PA)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Operacja \"Rozlicz\" nie jest dostępna dla dokumentów typu \"Paragon\".", 1, "Ok", null);
                    return;
                }
                Obiekty.Kontrahent kh = null;
                try
                {
                    kh = EVNENIX.AppCode.DataProvider.KhAPI.ZwrocDaneKontrahenta((int)row["KhId"]);
                }
                catch (Exception ex)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                    return;
                }
                // An existing buffered KP for the same document does not block a new one; the user
                // is only asked to confirm.
                if (localDB.LocalDatabase.Dokumenty.IsKPinBuforForDocument((int)row["Id"]))
                {
                    System.Windows.Forms.DialogResult result_buf = EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "W buforze istnieje już KP dla tego dokumentu. Czy chcesz wystawić kolejne KP?", 2, "Tak", "Nie");
                    if(result_buf != System.Windows.Forms.DialogResult.OK)
                        return;
                }

                razem = EVNENIX.AppCode.DataProvider.DokAPI.SumaNaleznosci((int)row["KhId"]);

                var listaInfo = EVNENIX.AppCode.DataProvider.DokAPI.ZwrocInformacjeOPrzeterminowanychNaleznosciach((int)row["KhId"]);
                decimal naleznosciPrzetrerminowane = listaInfo.SumaNaleznosci;

                DokumentKP frm = EVNENIX.Forms.GetDokKP();
                frm.Owner = this;
                // Passes the document's name, number, id and amount still due, plus the
                // contractor's total receivables and overdue total.
                frm.ShowDialog(kh, (string)row["NazwaPelna"], (string)row["NrPelny"], (int)row["Id"], (decimal)row["PozostaloDoZaplaty"], razem, naleznosciPrzetrerminowane);
                // The grid is updated with frm.Rozliczenia only when the KP was saved directly
                // rather than put in the buffer.
                if (frm.DialogResult == DialogResult.OK && !frm.toBufor)
                    grid.EditRows(frm.Rozliczenia, 5, 0);
            }
            else if (khId != -1)
            {
                Obiekty.Kontrahent kh = null;
                try
                {
                    kh = EVNENIX.AppCode.DataProvider.KhAPI.ZwrocDaneKontrahenta(khId);
                }
                catch (Exception ex)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                    return;
                }

                razem = EVNENIX.AppCode.DataProvider.DokAPI.SumaNaleznosci(khId);

                var listaInfo = EVNENIX.AppCode.DataProvider.DokAPI.ZwrocInformacjeOPrzeterminowanychNaleznosciach(khId);
                decimal naleznosciPrzetrerminowane = listaInfo.SumaNaleznosci;

                DokumentKP frm = EVNENIX.Forms.GetDokKP();
                frm.Owner = this;
                // Without a document, the form gets no number, id -1 and 0 in place of the
                // document's amount still due.
                frm.ShowDialog(kh, khNazwa, null, -1, 0, razem, naleznosciPrzetrerminowane);
                if (frm.DialogResult == DialogResult.OK && !frm.toBufor)
                    grid.EditRows(frm.Rozliczenia, 5, 0);
            }
            else
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Należy najpierw wybrać dokument.", 1, "Ok", null);
                return;
            }
        }

        /// <summary>
        /// Refuses a new document, with a message, once the oldest buffered document or KP is as
        /// old as the forced-synchronisation limit in days (0 means no limit).
        /// </summary>
        private bool SprawdzCzyPozwolicNaNowyDokument()
        {
            // A limit of 0 or less disables the check. For example, with a limit of 7, an oldest
            // buffer entry of 6 passes, while 7 shows the message and returns false.
            int limit = EVNENIX.AppCode.UserInfo.WymusSynchronizacjePoDniach;
            if (limit <= 0 || localDB.LocalDatabase.Dokumenty.NajstarszyDokumentZBufora() < limit)
                return true;
            EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "W buforze są dokumenty sprzed " + limit + " lub więcej dni. Przed wystawieniem nowego dokumentu należy zapisać je w Systemie Handlowym.", 1, "Ok", null);
            return false;
        }

        /// <summary>
        /// When already working online, the save runs at once on the UI thread. Otherwise a
        /// cancellable progress box is shown and WatekLaczacy connects in the background. zapis and
        /// zapiszWszystkie are set before Start, so the thread and MessageBoxButtonClicked see them
        /// from the start.
        /// </summary>
        private void Zapisz(bool wszystko)
        {
            if (EVNENIX.AppCode.DataProvider.ConnProvider.WorkOnLine)
            {
                if (wszystko)
                    ZapiszWszystko();
                else
                    Zapisz();
                return;
            }

            // Próba połączenia we własnym wątku, by po połączeniu uruchomić zapisywanie
            EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa łączenie z serwerem...", true, "Przerwij");

            watekLaczacy = new Thread(new ThreadStart(WatekLaczacy));
            zapis = true;
            zapiszWszystkie = wszystko;
            watekLaczacy.Start();
        }

        /// <summary>
        /// Saves every row of the current buffer view to the server, from the last row to the
        /// first. A failed row is skipped and marks the run as not complete. Afterwards it offers
        /// to print what was saved, reports or finishes, and reloads the buffer. The finally block
        /// disconnects again unless the setting keeps the device online, and it runs on every exit,
        /// including the early returns.
        /// </summary>
        private void ZapiszWszystko()
        {
            try
            {
                int dokId;
                // sprawdzenie czy w buforze są dokumenty do zapisania
                if (dataTableFind.Rows.Count == 0)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Brak dokumentów do zapisania.", 1, "Ok", null);
                    return;
                }

                if ((int)EVNENIX.AppCode.DataProvider.ConnProvider.ConnectionState != (int)EVNENIX.AppCode.ConnectionStateEnum.CONNECTED)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Problem z połączeniem. Dokumenty nie zostały zapisane.", 1, "Ok", null);
                    return;
                }

                // Contractor data is exported through syncForm before any document is sent.
                EVNENIX.Forms.syncForm.ShowDialog(EVNENIX.AppCode.TypSynchronizacjiEnum.kontrahenci, EVNENIX.AppCode.KierunekSynchronizacji.eksport);

                int doPrzetworzenia = dataTableFind.Rows.Count;
                // i counts upwards for the progress text ("1 z 5", "2 z 5", ...) while the loop
                // index counts down over the rows.
                int i = 1;
                bool niePrzerwano = true;

                int zapisaneOk = 0;

                if (rozliczenia)
                {
                    List<Obiekty.KP> zapisaneDokumentyKPdoWydruku = new List<Obiekty.KP>();
                    ArrayList zapisaneDokumenty = new ArrayList();
                    // zapisywanie dokumentów KP
                    for (int count = dataTableFind.Rows.Count - 1; count >= 0; count--)
                    {
                        EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa zapisywanie dokumentu " + (i++) + " z " + doPrzetworzenia, false, null);
                        dokId = (int)dataTableFind.Rows[count][0];
                        try
                        {
                            // Each KP is read in full from the local database and sent with
                            // ZapiszKP. UzupelnijDane copies the server result into it before it
                            // is queued for printing.
                            Obiekty.KP kp = localDB.LocalDatabase.Dokumenty.ViewKPDetails(dokId);
                            Obiekty.KPResult kpResult = EVNENIX.AppCode.DataProvider.DokAPI.ZapiszKP(kp);
                            kp.UzupelnijDane(kpResult);
                            zapisaneDokumentyKPdoWydruku.Add(kp);
                            zapisaneOk++;
                            zapisaneDokumenty.Add(kpResult.Id);
                        }
                        catch (Exception)
                        {
                            niePrzerwano = false;
                            continue;
                        }
                    }

                    if (zapisaneDokumenty.Count > 0)
                    {
                        // The message reports the saved count against the number of rows in the
                        // table, which is reloaded only at the end of the method.
                        DialogResult resulztDrukowania = EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Zapisano " + zapisaneDokumenty.Count + " z " + dataTableFind.Rows.Count + " dokumentów.\n\nCzy chcesz wydrukować zapisane dokumenty?", 2, "Tak", "Nie");
                        if (resulztDrukowania == DialogResult.OK)
                        {
                            try
                            {
                                EVNENIX.AppCode.DataProvider.WydrAPI.DrukujWieleDokumentowKP(zapisaneDokumentyKPdoWydruku);
                            }
                            catch (Exception ex)
                            {
                                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Wystąpił problem z drukowaniem: " + ex.Message, 1, "Ok", null);
                            }
                        }
                    }
                }
                else
                {
                    ArrayList zapisaneDokumenty = new ArrayList();
                    //zapisywanie dokumentów (nie KP)
                    for (int count = dataTableFind.Rows.Count - 1; count >= 0; count--)
                    {
                        EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa zapisywanie dokumentu " + (i++) + " z " + doPrzetworzenia, false, null);
                        dokId = (int)dataTableFind.Rows[count][0];
                        try
                        {
                            // A null callback is passed, so there is nothing to answer any
                            // question the save might ask; the single-row Zapisz asks the user
                            // instead.
                            int id_zapisanego_dok = EVNENIX.AppCode.DataProvider.DokAPI.Zapisz(dokId, null);
                            zapisaneDokumenty.Add(id_zapisanego_dok);
                            zapisaneOk++;
                        }
                        catch (Exception)
                        {
                            niePrzerwano = false;
                            continue;
                        }
                    }

                    if (zapisaneDokumenty.Count > 0)
                    {
                        //wydruk dokumentów
                        System.Windows.Forms.DialogResult result = EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Zapisano " + zapisaneDokumenty.Count + " z " + dataTableFind.Rows.Count + " dokumentów.\n\nCzy chcesz wydrukować zapisane dokumenty?", 2, "Tak", "Nie");
                        if (result == System.Windows.Forms.DialogResult.OK)
                        {
                            try
                            {
                                // The callback gets a text and shows it in a modal box asking the
                                // user to press OK to go on with the remaining documents.
                                EVNENIX.AppCode.DataProvider.WydrAPI.DrukujWieleDokumentow(zapisaneDokumenty, (s) =>
                                {
                                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, String.Format("{0}\nNaciśnij OK aby wydrukować pozostałe dokumenty.", s), 1, "Ok", null);
                                });
                            }
                            catch (Exception ex)
                            {
                                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Wystąpił problem z drukowaniem: " + ex.Message, 1, "Ok", null);
                            }
                        }
                    }
                }

                // With nothing saved a summary is shown; with every row saved the progress box is
                // hidden and UninstallPossible gets the result of AllSynchronized. A partly failed
                // run takes neither branch.
                if (zapisaneOk == 0)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Zapisano 0 z " + dataTableFind.Rows.Count + "  dokumentów.", 1, "Ok", null);
                }
                else if (niePrzerwano)
                {
                    EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
                    EVNENIX.AppCode.PDA.UninstallPossible(EVNENIX.AppCode.DataProvider.DokAPI.AllSynchronized());
                }

                // Reloads the buffer view so that the grid reflects what remains there after the
                // saves.
                SetGrid(false, false);
            }
            finally
            {
                // Goes back offline after the save unless Online_PoWlaczeniu is set.
                if (EVNENIX.AppCode.DataProvider.ConnProvider.ConnectionState != EVNENIX.AppCode.ConnectionStateEnum.OFFLINE && !EVNENIX.AppCode.Settings.Online_PoWlaczeniu)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa przechodzenie do trybu off-line...", false, null);
                    EVNENIX.AppCode.DataProvider.ConnProvider.Rozlacz();
                    EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
                }
            }
        }

        /// <summary>
        /// Returns an empty string if the contractor cannot be read, so the print dialogs still
        /// open, just without an address.
        /// </summary>
        private string GetKhEmail(int khId)
        {
            try
            {
                return EVNENIX.AppCode.DataProvider.KhAPI.ZwrocDaneKontrahenta(khId).Email;
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Saves only the selected buffer row and needs a live connection. After a successful save
        /// it opens the print dialog for the saved item, removes the row from the grid and passes
        /// AllSynchronized to UninstallPossible. The finally block disconnects as in
        /// ZapiszWszystko.
        /// </summary>
        private void Zapisz()
        {
            // Zapisuje wybrany dokument (lub KP) z bufora na serwerze
            try
            {
                if (grid.SelectedRow == null)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie wybrano dokumentu do zapisania.", 1, "Ok", null);
                    return;
                }

                if ((int)EVNENIX.AppCode.DataProvider.ConnProvider.ConnectionState != (int)EVNENIX.AppCode.ConnectionStateEnum.CONNECTED)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Problem z połączeniem. Dokument nie został zapisany.", 1, "Ok", null);
                    return;
                }

                EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa zapisywanie dokumentu", false, null);
                try
                {
                    // Column 0 holds the local id of the buffered document or KP.
                    int dokId = (int)grid.SelectedRow[0];
                    if (rozliczenia)
                    {
                        Obiekty.KP kp = localDB.LocalDatabase.Dokumenty.ViewKPDetails(dokId);
                        EVNENIX.AppCode.DataProvider.DokAPI.ZapiszKP(kp);

                        // In KP rows the contractor id is in column 5; in document rows it is
                        // column 7, as used below.
                        string kpEmail = GetKhEmail((int)grid.SelectedDataRow[5]);

                        DrukujForm frm = EVNENIX.Forms.drukujForm;
                        frm.Owner = this;
                        frm.ShowDialogKP(kp.Id, kpEmail);
                    }
                    else
                    {
                        // Questions raised while saving are put to the user as yes/no dialogs, and
                        // the callback returns true only for "Tak". The returned id is the saved
                        // document's id, which is what the print form receives.
                        int idZapisanegoDok = EVNENIX.AppCode.DataProvider.DokAPI.Zapisz(dokId, (pytanie) =>
                                                {
                                                    System.Windows.Forms.DialogResult result = EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, pytanie, 2, "Tak", "Nie");
                                                    return result == System.Windows.Forms.DialogResult.OK;
                                                });

                        string email = GetKhEmail((int)grid.SelectedDataRow[7]);

                        DrukujForm frm = EVNENIX.Forms.drukujForm;
                        frm.Owner = this;
                        frm.ShowDialogDokument(idZapisanegoDok, email, Obiekty.Dokument.GetDokEnum((int)grid.SelectedDataRow[9], (int)grid.SelectedDataRow[10]));
                    }

                    //Remove na gridzie
                    grid.RemoveSelectedRow();
                    EVNENIX.AppCode.PDA.UninstallPossible(EVNENIX.AppCode.DataProvider.DokAPI.AllSynchronized());

                    EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
                }
                catch (EVNENIX.AppCode.NotAvaibleOfflineException)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie udało się zapisać dokumentu z powodu problemu z połączeniem", 1, "Ok", null);
                    return;
                }
                catch (Exception ex)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                    return;
                }
            }
            finally
            {
                if (EVNENIX.AppCode.DataProvider.ConnProvider.ConnectionState != EVNENIX.AppCode.ConnectionStateEnum.OFFLINE && !EVNENIX.AppCode.Settings.Online_PoWlaczeniu)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa przechodzenie do trybu off-line...", false, null);
                    EVNENIX.AppCode.DataProvider.ConnProvider.Rozlacz();
                    EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
                }
            }
        }


        /// <summary>
        /// Deletes the selected buffered row after the user confirms. A KP needs permission 1204. A
        /// document is loaded first so that its type can choose the permission number in the
        /// switch. The grid row is removed only when the deletion call was reached.
        /// </summary>
        private void Usun()
        {
            // Służy do usuwania z listy i z bufora dokumentu (lub KP)
            if (grid.SelectedRow == null)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie ma żadnych dokumentów.", 1, "Ok", null);
                return;
            }
            // The answer is read from TransparentMessageBox.DialogResult, not from the call's
            // return value.
            EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Czy napewno chcesz usunąć zaznaczony dokument?", 2, "Tak", "Nie");
            if (EVNENIX.Forms.TransparentMessageBox.DialogResult == DialogResult.OK)
            {
                if (rozliczenia)
                {
                    if (!localDB.LocalDatabase.Uprawnienia.SprawdzUprawnienie(this, new int[] { 1204 }))
                        return;
                    EVNENIX.AppCode.DataProvider.DokAPI.UsunKpZBufora((int)grid.SelectedRow[0]);
                }
                else
                {
                    int dokId = (int)grid.SelectedRow[0];
                    var doc = EVNENIX.AppCode.DataProvider.DokAPI.ViewDokument_FromBufor(dokId);
                    int uprawnienie = 0;
                    switch ((Obiekty.DokumentEnum)doc.GetDokEnum())
                    {
                        case Obiekty.DokumentEnum.FS:
                        case Obiekty.DokumentEnum.RS:
                            uprawnienie = 1106;
                            break;
                        case Obiekty.DokumentEnum.PA:
                        case Obiekty.DokumentEnum.PAi:
                            uprawnienie = 1120;
                            break;
                        case Obiekty.DokumentEnum.PZ:
                            uprawnienie = 1169;
                            break;
                        case Obiekty.DokumentEnum.WZ:
                            uprawnienie = 1160;
                            break;
                        case Obiekty.DokumentEnum.ZK:
                            uprawnienie = 1144;
                            break;
                    }

                    // Without the permission the method returns, and the row stays in the grid.
                    if (localDB.LocalDatabase.Uprawnienia.SprawdzUprawnienie(this, new int[] { uprawnienie }))
                        EVNENIX.AppCode.DataProvider.DokAPI.UsunZBufora(dokId);
                    else return;
                }
                grid.RemoveSelectedRow();
            }
        }

        /// <summary>
        /// Edits a buffered document or KP in its own form. A document is first copied, with its
        /// lines, into temporary draft storage, which the Transakcja form then works on. When the
        /// form ends with OK, the row is either updated in place (the result went back to the
        /// buffer) or removed (it was saved).
        /// </summary>
        private void Edytuj()
        {
            // Edytuje KP lub dokument w buforze
            if (grid.SelectedRow == null)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie wybrano dokumentu do edycji.", 1, "Ok", null);
                return;
            }
            // The id in column 0 is read before the branch; both the document and the KP are
            // loaded by it.
            int id = (int)grid.SelectedRow[0];
            if (!rozliczenia)
            {
                Obiekty.Dokument dokument = null;
                try
                {
                    dokument = EVNENIX.AppCode.DataProvider.DokAPI.ViewDokument_FromBufor(id);
                    localDB.LocalDatabase.Dokumenty.ZapiszDokumentTymczasowy(dokument, true);
                    localDB.LocalDatabase.Dokumenty.ZapiszPozycjeTymczasowe(id);
                }
                catch (Exception ex)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Błąd: " + ex.Message, 1, "Ok", null);
                    return;
                }
                
                EVNENIX.Transakcja frm = EVNENIX.Forms.GetTransakcjaForm();
                frm.Owner = this;
                frm.ShowDialog(dokument, this);

                if (frm.DialogResult == DialogResult.OK)
                {
                    if (frm.ToBufor)
                    {
                        // Grid columns: 1 symbol, 2 issue date, 3 contractor, 4 total due, 5
                        // credit part, 9 and 10 type and subtype, and the last column the flag
                        // icon.
                        grid.EditSelectedRow(dokument.Symbol, 1);
                        grid.EditSelectedRow(dokument.DataWystawienia, 2);
                        grid.EditSelectedRow(dokument.NazwaPelnaKontrahenta, 3); // firma
                        // The total due is cash plus credit; for example, 100 in cash and 50 on
                        // credit show as 150.
                        grid.EditSelectedRow(dokument.PlatnoscGotowkaKwota + dokument.PlatnoscKredytKwota, 4); // naleznosc
                        grid.EditSelectedRow(dokument.PlatnoscKredytKwota, 5); // kkwota
                        grid.EditSelectedRow(dokument.TypDokumentu, 9);
                        grid.EditSelectedRow(dokument.PodtypDokumentu, 10);
                        // A document without its own flag stores -1 in the icon column.
                        grid.EditSelectedRow(dokument.FlagaWlasna == null ? -1 : dokument.FlagaWlasna.Ikona, grid.SelectedRow.Length - 1);
                    }
                    else
                        grid.RemoveSelectedRow();
                }
            }
            else
            {
                // Edycja KP
                Obiekty.KP kp = EVNENIX.AppCode.DataProvider.DokAPI.ViewKP_FromLocal(id);
                // The contractor is read through KhAPI, and a failure ends the edit before the KP
                // form opens.
                Obiekty.Kontrahent kontrahent = null;
                try
                {
                    kontrahent = EVNENIX.AppCode.DataProvider.KhAPI.ZwrocDaneKontrahenta(kp.KontrahentId);
                }
                catch (Exception ex)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                    return;
                }

                DokumentKP frm = EVNENIX.Forms.GetDokKP();
                frm.Owner = this;
                frm.ShowDialog(kp, kontrahent);
                if (frm.DialogResult == DialogResult.OK)
                {
                    // For a KP kept in the buffer, only the date (column 2) and the amount (column
                    // 4) are refreshed.
                    if (frm.toBufor)
                    {
                        grid.EditSelectedRow(kp.Data, 2);
                        grid.EditSelectedRow(kp.WartoscPoczatkowaWaluta, 4);
                    }
                    else
                        grid.RemoveSelectedRow();
                }
            }
        }

        /// <summary>
        /// Same action as F1 in DokumentyList_KeyDown: save everything in buffer mode, otherwise
        /// open the selected document.
        /// </summary>
        private void btLewy_Click(object sender, EventArgs e)
        {
            if (bufor)
                Zapisz(true);
            else
                PokazDokument(); // Zobacz
        }

        /// <summary>
        /// Releases the result table and detaches the printer handler, so printer events no longer
        /// reach this form. Setting DialogResult to Cancel ends the modal ShowDialog.
        /// </summary>
        private void btPowrot_Click(object sender, EventArgs e)
        {
            if (dataTableFind != null)
                dataTableFind.Dispose();
            dataTableFind = null;

            EVNENIX.AppCode.DataProvider.WydrAPI.ZmianaStatusuDrukarki -= ZmianaStatusuDrukarkiEventHandler;

            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Function 0 flips between documents and KP and reloads. KP views and the buffer go
        /// through SetGrid, while the document search goes through Find. The other function also
        /// flips the view in buffer mode; outside it, it opens the DokumentWidok filter form and
        /// reloads only if that form ends with OK.
        /// </summary>
        private void grid_FunctionEvent(object sender, int functionNr)
        {
            // Odpowiada za działanie przycisków na górnym pasku
            // Wyszukaj (lewy) lub zmień bufor - rozliczenia (prawy)
            if (functionNr == 0)
            {
                rozliczenia = !rozliczenia;

                if (rozliczenia)
                    SetGrid(false, false);
                else if (bufor)
                    SetGrid(false, false);
                else
                    Find(false, 0, false);
            }
            else
            {
                if (bufor)
                {
                    rozliczenia = !rozliczenia;
                    SetGrid(false, false);
                    return;
                }

                // wyszukiwanie zdefiniowanych dokumentów, wyświetlania
                DokumentWidok frm = EVNENIX.Forms.GetDokWidok();
                // khNazwa and the current view are passed, so the filter form knows the fixed
                // contractor and whether KP is being shown.
                frm.ShowDialog(khNazwa, rozliczenia);
                if (frm.DialogResult == DialogResult.OK)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa wczytywanie dokumentów...", false, null);
                    if (rozliczenia)
                        SetGrid(false, false);
                    else
                        Find(false, 0, false);
                    EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
                }
            }
        }

        /// <summary>
        /// Toggles the menu for the current mode. menuLok is placed 240 scaled pixels above the
        /// form bottom; for example, height 320 and scale 1 give y = 80. menuSer sits with its
        /// bottom edge 40 scaled pixels above the form bottom; for example, 320 − 40 − 120 gives y
        /// = 160.
        /// </summary>
        private void btPrawy_Click(object sender, EventArgs e)
        {
            // Otwiera menu prawego przycisku
            if (bufor)
            {
                menuLok.Location = new System.Drawing.Point(this.Width / 2, (int)(this.Height - 240 * EVNENIX.AppCode.PDA.ScaleFactor));
                menuLok.ShowHide();
            }
            else
            {
                menuSer.SetItems(rozliczenia ? menuDokumentyKPItems : menuDokumentyItems);
                menuSer.Location = new System.Drawing.Point(this.Width / 2, (int)(this.Height - 40 * EVNENIX.AppCode.PDA.ScaleFactor - menuSer.Height));
                menuSer.ShowHide();
            }
        }

        /// <summary>
        /// Any tap on the grid closes both menus and returns focus to the grid.
        /// </summary>
        private void grid_ClickArea(object sender, int page, int pageCount)
        {
            menuLok.Visible = false;
            menuSer.Visible = false;
            grid.Focus();
        }

        /// <summary>
        /// Both menus share this handler. The dispatch is by item text, so the same "Pokaż" or
        /// "Drukuj..." item works from either menu.
        /// </summary>
        private void menu_itemSelected(object sender, menuTest.ContextMenuEventArgs e)
        {
            // Operacja z menu (lokalnie lub serwer) z innych metod tej klasy
            switch (e.SelectedItemValue)
            {
                case "Zapisz":
                    Zapisz(false);
                    break;
                case "Edytuj":
                    Edytuj();
                    break;
                case "Pokaż":
                    PokazDokument();
                    break;
                case "Rozlicz":
                    Rozlicz();
                    break;
                case "Realizuj":
                    Realizuj();
                    break;
                case "Usuń":
                    Usun();
                    break;
                case "Drukuj...":
                    Drukuj();
                    break;
                default:
                    break;
            }
            grid.Focus();
        }

        /// <summary>
        /// Creates a new draft document from a ZK order row. It checks the type, loads the saved
        /// order and refuses it when StatusDokumentu is 8. The user then picks the target type, and
        /// a permission is checked for the listed types. The order is turned into a new unsaved
        /// document with its own GUID, number, parties, payments and dates. Its lines are written
        /// to temporary storage and the Transakcja form opens on it. The list is searched again
        /// afterwards, whatever that form returned.
        /// </summary>
        private void Realizuj()
        {
            // Realizacja zamówienia od odbiorcy - otwiera ekran transakcji
            // z nowym dokumentem, uzupełniając go o dane z
            // realizowanego dokumentu
            if (grid.SelectedRow == null)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie wybrano dokumentu do zrealiowania.", 1, "Ok", null);
                return;
            }
            // Sprawdzanie, czy jest wybrany dokument typu ZO
            int typ = (int)grid.SelectedRow[9];
            int podtyp = (int)grid.SelectedRow[10];
            if ((Obiekty.DokumentEnum)Obiekty.Dokument.GetDokEnum(typ, podtyp) != Obiekty.DokumentEnum.ZK)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Realizować można jedynie zamówienia od klientów.", 1, "Ok", null);
                return;
            }

            try
            {
                int id = (int)grid.SelectedRow[0];
                Obiekty.Dokument docCopy = EVNENIX.AppCode.DataProvider.DokAPI.ViewDokumentDetails(id);

                if (docCopy.StatusDokumentu == 8)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Dokument został już zrealizowany.", 1, "Ok", null);
                    return;
                }

                RodzajDokForm rodzaj = EVNENIX.Forms.rodzajDok;
                rodzaj.Owner = this;
                // The choice of type for the new document comes back through rodzaj.DokEnum.
                rodzaj.ShowDialog(true); // Rodzaj przychodzącego, generowanego dokumentu
                if (rodzaj.DialogResult == DialogResult.OK)
                {
                    //Uprawnienia
                    int uprawnienie = -1;
                    switch (rodzaj.DokEnum)
                    {
                        case Obiekty.DokumentEnum.FS:
                            uprawnienie = 1102; // Uprawnienie
                            break;
                        case Obiekty.DokumentEnum.PA:
                            uprawnienie = 1116; // Uprawnienie
                            break;
                        case Obiekty.DokumentEnum.PAi:
                            uprawnienie = 1117; // Uprawnienie
                            break;
                        case Obiekty.DokumentEnum.WZ:
                            uprawnienie = 1155; // Uprawnienie
                            break;
                        case Obiekty.DokumentEnum.RS:
                            uprawnienie = 1104; // Uprawnienie
                            break;
                        default:
                            uprawnienie = -1;
                            break;
                    }
                    // Types not listed in the switch keep -1 and skip the permission check.
                    if (uprawnienie != -1)
                        if (!localDB.LocalDatabase.Uprawnienia.SprawdzUprawnienie(this, new int[] { uprawnienie }))
                            return;

                    Obiekty.Dokument doc = docCopy;

                    // CalculateOgolem fills Calculator.OgolemBrutto and OgolemNetto, which the
                    // payment split below reads.
                    doc.magazynId = EVNENIX.AppCode.UserInfo.MagID;
                    SubiektGTMobile.AppCode.Calculator.CalculateOgolem(doc);
                    doc.SetDokTyp(rodzaj.DokEnum);

                    EVNENIX.AppCode.DataProvider.DokAPI.UstawPolaWlasne(doc);

                    // A PA receipt drops its contractor and recipient. For other types, a set
                    // recipient is swapped with the contractor; for example, KontrahentId 10 and
                    // OdbiorcaId 20 become KontrahentId 20 and OdbiorcaId 10.
                    if (rodzaj.DokEnum == Obiekty.DokumentEnum.PA)
                    {
                        doc.KontrahentId = -1;
                        doc.NazwaPelnaKontrahenta = string.Empty;
                        doc.OdbiorcaId = -1;
                    }
                    else
                    {
                        if (doc.OdbiorcaId != -1)
                        {
                            int tmp = doc.OdbiorcaId;
                            doc.OdbiorcaId = doc.KontrahentId;
                            doc.KontrahentId = tmp;
                        }
                    }

                    // Realizowany keeps the source order's id, and Dok_Id -1 with status 1 marks
                    // the result as a new document. The number comes from the numbering parameters
                    // of the target type.
                    doc.GUID = Guid.NewGuid().ToString();
                    doc.Realizowany = doc.Dok_Id;
                    doc.Dok_Id = -1;
                    doc.StatusDokumentu = 1;

                    doc.GenerujNumer(localDB.LocalDatabase.Slowniki.ParametryNumeracji(rodzaj.DokEnum, doc.DefiniowalnyId));

                    var dokParam = localDB.LocalDatabase.Slowniki.ZwrocParametryDokumentu(rodzaj.DokEnum, doc.DefiniowalnyId);
                    // A missing category in the document parameters is stored as -1.
                    doc.KategoriaId = dokParam.KategoriaId.HasValue ? dokParam.KategoriaId.Value : -1;
                    doc.Tytul = dokParam.Tytul;
                    doc.Podtytul = dokParam.Podtytul;

                    decimal gotowka = 0;
                    decimal kredyt = 0;
                    // With no contractor (for example after the PA branch) the party fields stay
                    // as they are, and only the person field is cleared.
                    Obiekty.Kontrahent khDlaDoku = doc.KontrahentId == -1 ? null : EVNENIX.AppCode.DataProvider.KhAPI.ZwrocDaneKontrahenta(doc.KontrahentId);
                    if (khDlaDoku != null)
                    {
                        doc.NazwaPelnaKontrahenta = khDlaDoku.PelnaNazwa;
                        doc.AdresKontrahenta = khDlaDoku.GetAdres();
                        doc.MiastoKontrahenta = khDlaDoku.Miejscowosc;
                        doc.KodMiejscowosciKontrahenta = khDlaDoku.KodPocztowy;
                        doc.NIP = khDlaDoku.NIP;
                        doc.PESEL = khDlaDoku.PESEL;
                        // The contractor's main employee name becomes first name, a space and
                        // surname, and each part is skipped when null.
                        doc.FSRSZKWZOdebralPZWystawil = (khDlaDoku.PodstawowyPracownikImie == null ? "" : khDlaDoku.PodstawowyPracownikImie + " ") + (khDlaDoku.PodstawowyPracownikNazwisko == null ? "" : khDlaDoku.PodstawowyPracownikNazwisko);
                    }
                    else
                        doc.FSRSZKWZOdebralPZWystawil = string.Empty;

                    // FS, PAi and RS are paid in cash unless the contractor has trade credit. Then
                    // ProcentGotowka 0 puts everything on credit, and other percentages give cash
                    // = round(gross × percent / 100, 2) with the rest on credit. For example, a
                    // gross of 123.45 at 30 % gives 37.04 in cash and 86.41 on credit. PA is all
                    // cash from the gross; WZ is all cash from the net. Any other type leaves both
                    // amounts at 0.
                    switch (rodzaj.DokEnum)
                    {
                        case Obiekty.DokumentEnum.FS:
                        case Obiekty.DokumentEnum.PAi:
                        case Obiekty.DokumentEnum.RS:
                            if (khDlaDoku == null || !khDlaDoku.KredytKupiecki)
                            {
                                gotowka = SubiektGTMobile.AppCode.Calculator.OgolemBrutto;
                                kredyt = 0;
                            }
                            else
                            {
                                if (khDlaDoku.ProcentGotowka == 0)
                                {
                                    gotowka = 0;
                                    kredyt = SubiektGTMobile.AppCode.Calculator.OgolemBrutto;
                                }
                                else
                                {
                                    gotowka = Math.Round((SubiektGTMobile.AppCode.Calculator.OgolemBrutto * khDlaDoku.ProcentGotowka / 100), 2);
                                    kredyt = SubiektGTMobile.AppCode.Calculator.OgolemBrutto - gotowka;
                                }
                            }
                            break;
                        case Obiekty.DokumentEnum.PA:
                            gotowka = SubiektGTMobile.AppCode.Calculator.OgolemBrutto;
                            kredyt = 0;
                            break;
                        case Obiekty.DokumentEnum.WZ:
                            gotowka = SubiektGTMobile.AppCode.Calculator.OgolemNetto;
                            kredyt = 0;
                            break;
                    }

                    doc.PlatnoscKredytKwota = kredyt;
                    doc.PlatnoscGotowkaKwota = gotowka;
                    doc.DataWystawienia = DateTime.Today;
                    doc.DataSprzedazy = DateTime.Today;
                    doc.PlatnoscKredytTerminRealizacji = DateTime.Today;
                    doc.FlagaWlasna = localDB.LocalDatabase.Slowniki.FlagaDomyslna(doc.GetDokEnum());

                    // The draft header is stored before its lines, and the form opens only after
                    // both are written.
                    localDB.LocalDatabase.Dokumenty.ZapiszDokumentTymczasowy(doc, true);

                    foreach (Obiekty.Pozycja poz in doc.Pozycje)
                    {
                        // Lines of an order stored on the device carry its line ids; the draft's
                        // lines get their own.
                        poz.UstawTymczasoweId(null);
                        // Each line is stored only after UstawTymczasoweId(null) has given it a
                        // new id, as the comment above explains.
                        localDB.LocalDatabase.Dokumenty.ZapiszPozycjeTymczasowa(poz, false);
                    }

                    EVNENIX.Transakcja frm = EVNENIX.Forms.GetTransakcjaForm();
                    frm.Owner = this;
                    frm.ShowDialog(doc, this);

                    // The search reruns after the form closes, so a fulfilled order shows its new
                    // state.
                    this.Find(true, nrPorcji, false);
                    return;
                }
            }
            catch (Exception ex)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Błąd: " + ex.Message, 1, "Ok", null);
            }
        }

        /// <summary>
        /// A KP is printed through DrukujForm with the contractor's e-mail read from the local
        /// database. For a document, a print file already saved under its full number is looked for
        /// first. The user may reuse that file (print it, which only works for TXT, or open it) or
        /// create a new print through DrukujForm. Without such a file, DrukujForm opens directly.
        /// </summary>
        private void Drukuj()
        {
            if (grid.SelectedRow == null)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie ma żadnych dokumentów.", 1, "Ok", null);
                return;
            }
            if (rozliczenia)
            {
                // KP
                System.Data.DataRow row = grid.SelectedDataRow;
                Obiekty.Kontrahent kh = null;
                try
                {
                    // For KP printing the contractor comes from the local database, not through
                    // KhAPI; a failure ends the method with a message.
                    kh = localDB.LocalDatabase.Kontrahenci.ZwrocDaneKontrahenta((int)row["KhId"]);
                }
                catch (Exception ex)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                    return;
                }
                int id = (int)row["Id"];
                string email = kh.Email;

                DrukujForm frm = EVNENIX.Forms.drukujForm;
                frm.Owner = this;
                frm.ShowDialogKP(id, email);
            }
            else
            {
                //Drukowanie dokumentu
                System.Data.DataRow row = grid.SelectedDataRow;
                int id = (int)row["Id"];
                string nrPelny = (string)row["NrPelny"];
                string email = GetKhEmail((int)row[7]);
                var typ = Obiekty.Dokument.GetDokEnum((int)grid.SelectedDataRow[9], (int)grid.SelectedDataRow[10]);

                string path = AppCode.DocFilesManager.GetFilePath(nrPelny);
                if (path != null)
                {
                    // The file name is what follows the last backslash; for example, "a\b\x.txt"
                    // shows as "x.txt".
                    string name = path.Substring(path.LastIndexOf('\\') + 1);
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Istnieje zapisany plik wydruku:\n" + name + "\n\nUtworzony:\n" + AppCode.DocFilesManager.GetFileCreationTime(path) + "\n\nCzy chcesz go użyć?", 2, "Tak", "Nie");
                    if (EVNENIX.Forms.TransparentMessageBox.DialogResult == DialogResult.OK)
                    {
                        try
                        {
                            EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Wybierz operację na pliku " + name, 2, "Drukuj", "Otwórz");
                            // In this dialog OK is the first button, "Drukuj"; any other result
                            // opens the file instead.
                            if (EVNENIX.Forms.TransparentMessageBox.DialogResult == DialogResult.OK) // drukuj 
                            {
                                // The path is upper-cased so that both ".txt" and ".TXT" count as
                                // text files.
                                if (!path.ToUpper().EndsWith("TXT")) // niemożnoWydrukowac
                                {
                                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Wydruk jest w formacie innym niż TXT i nie może zostać wydrukowany. Czy chcesz stworzyć nowy wydruk?", 2, "Tak", "Nie");
                                    if (EVNENIX.Forms.TransparentMessageBox.DialogResult == DialogResult.OK)
                                    {
                                        DrukujForm frm = EVNENIX.Forms.drukujForm;
                                        frm.Owner = this;
                                        frm.ShowDialogDokument(id, email, typ);
                                    }
                                }
                                else
                                {
                                    EVNENIX.AppCode.DataProvider.WydrAPI.OperacjaNaPlikuWydruku_LokalnyPlik(AppCode.WydrukAPI.AkcjaEnum.drukuj, path);
                                }
                            }
                            else // otwórz
                            {
                                EVNENIX.AppCode.DataProvider.WydrAPI.OperacjaNaPlikuWydruku_LokalnyPlik(AppCode.WydrukAPI.AkcjaEnum.otworz, path);
                            }
                        }
                        catch (Exception ex)
                        {
                            EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                            return;
                        }
                    }
                    else
                    {
                        DrukujForm frm = EVNENIX.Forms.drukujForm;
                        frm.Owner = this;
                        frm.ShowDialogDokument(id, email, typ);
                    }
                }
                else
                {
                    DrukujForm frm = EVNENIX.Forms.drukujForm;
                    frm.Owner = this;
                    frm.ShowDialogDokument(id, email, typ);
                }
            }
        }

        /// <summary>
        /// A double tap opens the mode's menu near the tap point, clamped to stay on the form. The
        /// menu is placed 43 pixels below the tap unless that would overflow. For example, with
        /// width 240, a menu width of 130 and X 150, x becomes 110. With height 320, a menu height
        /// of 160 and Y 200, y becomes 160.
        /// </summary>
        private void grid_Select(object sender, EVNENIX.Grid.SelectEventArgs e)
        {
            if (e.DoubleClick)
            {
                menuTest.ContextMenu menu;
                if (bufor)
                {
                    menu = this.menuLok;
                }
                else
                {
                    menu = this.menuSer;

                    menuSer.SetItems(rozliczenia ? menuDokumentyKPItems : menuDokumentyItems);
                }

                int x = e.X + menu.Width > this.Width ? this.Width - menu.Width : e.X;
                int y = e.Y + menu.Height + 43 > this.Height ? this.Height - menu.Height : e.Y + 43;
                menu.Show(x, y);
            }
        }

        /// <summary>
        /// F1 matches the left button. F2 opens the local menu in buffer mode and settles
        /// otherwise. Left arrow closes the menus; the other keys are left to the controls.
        /// KeyPreview in InitializeComponent lets the form see these keys before the grid.
        /// </summary>
        private void DokumentyList_KeyDown(object sender, KeyEventArgs e)
        {
            // Obsługa skrótów w grid
            if (e.KeyData == Keys.F1)
            {
                this.menuLok.Visible = false;
                this.menuSer.Visible = false;
                if (bufor)
                    Zapisz(true);
                else
                    PokazDokument();// Zobacz
            }
            else if (e.KeyData == Keys.F2)
            {
                this.menuSer.Visible = false;
                this.menuLok.Visible = false;
                if (bufor)
                    menuLok.ShowHide();
                else
                {
                    Rozlicz();
                    grid.Focus();
                }
            }
            else if (e.KeyData == Keys.Left)
            {
                menuLok.Visible = false;
                menuSer.Visible = false;
                this.grid.Focus();
            }
        }

        /// <summary>
        /// Rebuilds the page indicator and contractor line exactly as at the end of SetGrid, so
        /// that the title follows page changes within a portion.
        /// </summary>
        private void grid_visiblePageChanged(object sender, int page, int pageCount)
        {
            string str = grid.PageCount > (1) ? " (" + ((nrPorcji * EVNENIX.AppCode.Globals.liczbaStronWPorcji) + grid.Page) + "/" + liczbaStron + ")" : "";

            if (khNazwa != null && khNazwa.Length > 0)
                SetTitle(tytul + " " + str, khNazwa);
            else if (EVNENIX.AppCode.Settings.DokumentFind_khSymbol != null && EVNENIX.AppCode.Settings.DokumentFind_khSymbol.Length > 0 && !bufor)
                SetTitle(tytul + " " + str, EVNENIX.AppCode.Settings.DokumentFind_khSymbol);
            else
                SetTitle(tytul + " " + str); 
        }

        /// <summary>
        /// Set by MessageBoxButtonClicked; the reconnect wait in grid_NextOrPrevPartNeeded polls it
        /// to stop early.
        /// </summary>
        private bool stop = false;

        /// <summary>
        /// Steps to the next or previous portion of server results and shows it. !next is passed as
        /// odTylu, so a step back hands the grid true. The old table is disposed only after the new
        /// one is displayed. When the server is unavailable and working online, it waits up to 50 ×
        /// 200 ms = 10 s for the connection before Find searches again. Find reloads from portion
        /// 0, or locally.
        /// </summary>
        private void grid_NextOrPrevPartNeeded(object sender, bool next)
        {
            stop = false;
            EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Proszę czekać", false, null);

            nrPorcji = next ? nrPorcji + 1 : nrPorcji - 1;

            System.Data.DataTable oldDTF = dataTableFind;
            // Cleared before the fetch, so a failure leaves no stale table in the field; Find then
            // supplies a new one.
            dataTableFind = null;

            try
            {
                dataTableFind = EVNENIX.AppCode.DataProvider.DokAPI.GetMoreDokuments(nrPorcji);

                SetGrid(false, !next);

                if (oldDTF != null)
                    oldDTF.Dispose();
            }
            catch (EVNENIX.AppCode.NotAvaibleOfflineException)
            {
                // poczekać do 10 sekund na połączenie i szukać offline
                if (EVNENIX.AppCode.DataProvider.ConnProvider.WorkOnLine)
                {
                    // The wait lowers the UI thread's priority and restores Normal after the loop.
                    Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
                    for (int a = 0; a < 50 && (int)EVNENIX.AppCode.DataProvider.ConnProvider.ConnectionState != (int)EVNENIX.AppCode.ConnectionStateEnum.CONNECTED; a++)
                    {
                        if (stop)
                            break;
                        // The countdown is refreshed every fifth pass, once a second: a = 0 shows
                        // 10, a = 5 shows 9, and a = 45 shows 1.
                        if (a % 5 == 0)
                            EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa próba odzyskania połączenia. Jeżeli połączenie nie zostanie odzyskane, wyświetlone zostaną wyniki lokalne...\n" + (10 - (a / 5)), true, "Przerwij");
                        Thread.Sleep(200);
                    }
                    Thread.CurrentThread.Priority = ThreadPriority.Normal;
                }
                else
                {
                    // In forced offline mode there is no wait, and the user is told that local
                    // data will be shown.
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Pracujesz w wymuszonym trybie off-line. Zostaną wyświetlone dane z lokalnej bazy danych.", 1, "Ok", null);
                }
                Find(false, nrPorcji, !next);
            }
            catch (Exception)
            {
                Find(false, nrPorcji, !next);
                EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
                return;
            }

            EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
        }

        /// <summary>
        /// Answers the "Przerwij" button of the transparent message box. Outside a connect-to-save
        /// run it stops the reconnect wait and asks the current printer to stop. During such a run
        /// it starts WatekRozlaczajacy, which aborts the connecting thread and disconnects.
        /// </summary>
        public override void MessageBoxButtonClicked()
        {
            if (!zapis)
            {
                stop = true;
                EVNENIX.AppCode.DataProvider.WydrAPI.BiezacaDrukarka.PrzerwijDrukowanie();
                return;
            }
            stop = true;
            EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa przechodzenie do trybu off-line...", true, "Przerwij");
            watekRozlaczajacy = new Thread(new ThreadStart(WatekRozlaczajacy));
            watekRozlaczajacy.Start();
        }

        /// <summary>
        /// Runs on the worker thread started by Zapisz(bool). On a successful Polacz it clears
        /// zapis and uses Invoke to run the chosen save on the UI thread. On failure it
        /// disconnects, shows a dialog on the UI thread and waits for sync before clearing zapis. A
        /// ThreadAbortException from WatekRozlaczajacy only hides the progress box.
        /// </summary>
        private void WatekLaczacy()
        {
            MethodInvoker method = null;
            try
            {
                if (EVNENIX.AppCode.DataProvider.ConnProvider.Polacz())
                {
                    zapis = false;

                    if (method == null)
                    {
                        method = new MethodInvoker
                                    (
                                        delegate
                                        {
                                            EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
                                            if (zapiszWszystkie)
                                                ZapiszWszystko();
                                            else
                                                Zapisz();
                                        }
                                    );
                    }

                    this.Invoke(method);
                }
                else
                {
                    EVNENIX.AppCode.DataProvider.ConnProvider.Rozlacz();

                    // The thread waits on sync until the dialog delegate has set it, after the
                    // user confirms the message.
                    AutoResetEvent sync = new AutoResetEvent(false);
                    this.Invoke(
                        new MethodInvoker
                        (
                            delegate
                            {
                                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie udało się połączyć.", 1, "Ok", null);
                                sync.Set();
                            }
                        )
                    );
                    sync.WaitOne();

                    zapis = false;
                }
            }
            catch (ThreadAbortException)
            {
                this.Invoke(new MethodInvoker(
                                                delegate
                                                {
                                                    EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
                                                }
                                            ));
            }
            catch (Exception ex)
            {
                // Other exceptions are shown on the UI thread with their message; zapis is not
                // reset on this path.
                this.Invoke(
                    new MethodInvoker
                        (
                            delegate
                            {
                                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Błąd: " + ex.Message, 1, "Ok", null);
                            }
                        )
                );
            }
        }

        /// <summary>
        /// Aborts the connecting thread, if one was started, ignoring any exception from Abort. It
        /// then disconnects and hides the progress box on the UI thread.
        /// </summary>
        private void WatekRozlaczajacy()
        {
            if (watekLaczacy != null)
                try
                {
                    watekLaczacy.Abort();
                }
                catch { }

            EVNENIX.AppCode.DataProvider.ConnProvider.Rozlacz();
            this.Invoke(new MethodInvoker
                                        (
                                            delegate
                                            {
                                                EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
                                            }
                                        )
                                    );
        }

        /// <summary>
        /// Designer container; Dispose releases it together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, places them and wires the grid events, button clicks and both menus
        /// to menu_itemSelected. The designer button texts are replaced in ShowDialog, and the
        /// button widths are recomputed in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btPrawy = new EVNENIX.ColorButton();
            this.btLewy = new EVNENIX.ColorButton();
            this.grid = new EVNENIX.Grid();
            this.menuLok = new menuTest.ContextMenu();
            this.menuSer = new menuTest.ContextMenu();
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
            // btPrawy
            // 
            this.btPrawy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btPrawy.BackColor = System.Drawing.Color.White;
            this.btPrawy.ButtonText = "Rozlicz";
            this.btPrawy.ButtonTextSecondLine = "";
            this.btPrawy.Font = new System.Drawing.Font("Tahoma", 10F);
            this.btPrawy.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btPrawy.Location = new System.Drawing.Point(120, 280);
            this.btPrawy.Name = "btPrawy";
            this.btPrawy.NotPressed = ((uint)(7u));
            this.btPrawy.Pressed = ((uint)(6u));
            this.btPrawy.Size = new System.Drawing.Size(120, 40);
            this.btPrawy.TabIndex = 139;
            this.btPrawy.Click += new System.EventHandler(this.btPrawy_Click);
            // 
            // btLewy
            // 
            this.btLewy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btLewy.BackColor = System.Drawing.Color.White;
            this.btLewy.ButtonText = "Zobacz";
            this.btLewy.ButtonTextSecondLine = "";
            this.btLewy.Font = new System.Drawing.Font("Tahoma", 10F);
            this.btLewy.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btLewy.Location = new System.Drawing.Point(0, 280);
            this.btLewy.Name = "btLewy";
            this.btLewy.NotPressed = ((uint)(64u));
            this.btLewy.Pressed = ((uint)(65u));
            this.btLewy.Size = new System.Drawing.Size(120, 40);
            this.btLewy.TabIndex = 138;
            this.btLewy.Click += new System.EventHandler(this.btLewy_Click);
            // 
            // grid
            // 
            this.grid.Alpha = 1;
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.Combobox = false;
            this.grid.EmptyText = "";
            this.grid.HeaderHeight = 0;
            this.grid.Location = new System.Drawing.Point(0, 40);
            this.grid.Name = "grid";
            this.grid.Page = 1;
            this.grid.RowHeight = 40;
            this.grid.Size = new System.Drawing.Size(240, 240);
            this.grid.TabIndex = 137;
            this.grid.Typ = EVNENIX.GridType.DokumentyList;
            this.grid.UnderlineSelected = true;
            this.grid.Visible1Fun = 0;
            this.grid.Visible2Fun = 0;
            this.grid.VisibleColumn = 1;
            this.grid.Select += new EVNENIX.Grid.SelectDelegate(this.grid_Select);
            this.grid.ClickArea += new EVNENIX.Grid.GridAreaClick(this.grid_ClickArea);
            this.grid.visiblePageChanged += new EVNENIX.Grid.VisiblePageChanged(this.grid_visiblePageChanged);
            this.grid.FunctionEvent += new EVNENIX.Grid.FunctionDelegate(this.grid_FunctionEvent);
            this.grid.NextOrPrevPartNeeded += new EVNENIX.Grid.NeedsNextOrPrevPart(this.grid_NextOrPrevPartNeeded);
            // 
            // menuLok
            // 
            this.menuLok.BackColor = System.Drawing.Color.White;
            this.menuLok.Location = new System.Drawing.Point(110, 80);
            this.menuLok.LowerBoundBmp = ((uint)(78u));
            this.menuLok.Name = "menuLok";
            this.menuLok.NotSelectedItemBmp = ((uint)(75u));
            this.menuLok.SelectedItemBmp = ((uint)(76u));
            this.menuLok.SeparatorBmp = ((uint)(77u));
            this.menuLok.Size = new System.Drawing.Size(130, 160);
            this.menuLok.TabIndex = 140;
            this.menuLok.UpperBoundBmp = ((uint)(77u));
            this.menuLok.Visible = false;
            this.menuLok.itemSelected += new menuTest.ContextMenu.ContextMenuDelegate(this.menu_itemSelected);
            // 
            // menuSer
            // 
            this.menuSer.BackColor = System.Drawing.Color.White;
            this.menuSer.Location = new System.Drawing.Point(99, 40);
            this.menuSer.LowerBoundBmp = ((uint)(78u));
            this.menuSer.Name = "menuSer";
            this.menuSer.NotSelectedItemBmp = ((uint)(75u));
            this.menuSer.SelectedItemBmp = ((uint)(76u));
            this.menuSer.SeparatorBmp = ((uint)(77u));
            this.menuSer.Separators = new int[0];
            this.menuSer.Size = new System.Drawing.Size(130, 120);
            this.menuSer.TabIndex = 141;
            this.menuSer.UpperBoundBmp = ((uint)(77u));
            this.menuSer.Visible = false;
            this.menuSer.itemSelected += new menuTest.ContextMenu.ContextMenuDelegate(this.menu_itemSelected);
            // 
            // DokumentyList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.menuSer);
            this.Controls.Add(this.menuLok);
            this.Controls.Add(this.btPrawy);
            this.Controls.Add(this.btLewy);
            this.Controls.Add(this.grid);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DokumentyList";
            this.Text = "DokumentyList";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.DokumentyList_KeyDown);
            this.Controls.SetChildIndex(this.grid, 0);
            this.Controls.SetChildIndex(this.btLewy, 0);
            this.Controls.SetChildIndex(this.btPrawy, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.menuLok, 0);
            this.Controls.SetChildIndex(this.menuSer, 0);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Bottom-bar buttons, the result grid, menuLok for buffer mode and menuSer for server
        /// results.
        /// </summary>
        private EVNENIX.ColorButton btPrawy;
        private EVNENIX.ColorButton btLewy;
        private EVNENIX.Grid grid;
        private menuTest.ContextMenu menuLok;
        private menuTest.ContextMenu menuSer;
    }
}
