/*
 * Form listing goods in a paged grid, either as search results (grid 0) or as access history (grid
 * 1), that hands a chosen item and quantity back to its caller through Towar and Ilosc.
 * ShowDialog(bool) prepares the grid and loads data through Find. Find asks the online API for a
 * result count and portion count, fetches one portion with GetMoreTowar and falls back to
 * FindTowarLocal when that path throws or returns null; SetGrid then fills the grid and title.
 * Results arrive in portions of page size times Globals.liczbaStronWPorcji rows, and
 * grid_NextOrPrevPartNeeded steps nrPorcji forward or back. Choosing an item loads its details,
 * adjusts availability by buffered documents, asks for a quantity and closes the form with OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using EVNENIX.AppCode;

namespace EVNENIX
{
    public partial class TowaryMain : MasterForm
    {
        /// <summary>
        /// Filled by TowarDataAvaible and cleared on every ShowDialog, so a cancelled dialog
        /// exposes null rather than an earlier item.
        /// </summary>
        private Obiekty.Towar towar;
        public Obiekty.Towar Towar
        {
            get { return towar; }
        }

        /// <summary>
        /// Set whenever the keypad returns OK, but the form closes with OK only when the value is
        /// greater than zero.
        /// </summary>
        private decimal ilosc;
        public decimal Ilosc
        {
            get { return ilosc; }
        }

        /// <summary>
        /// In lookup mode a single tap on a row selects the item directly. ShowDialog assigns this
        /// only after its own Find call, so that call still sees the previous session's value.
        /// </summary>
        private bool lookup;
        /// <summary>
        /// True when dataTableFind came from the online API. Find clears its refresh flag whenever
        /// the source switches between online and local, so the grid is rebuilt rather than
        /// refreshed in place.
        /// </summary>
        private bool resFromOnline;
        private string subtitle;
        /// <summary>
        /// 0 is the search list and 1 is the history list; the value is persisted in
        /// Settings.TwMainGridNr.
        /// </summary>
        private int visibleGridNr;

        /// <summary>
        /// Number of portions the server reported; SetGrid offers a next portion only while
        /// nrPorcji is below this minus one.
        /// </summary>
        private int liczbaPorcji;
        /// <summary>
        /// Zero-based index of the portion currently held in dataTableFind.
        /// </summary>
        private int nrPorcji;
        /// <summary>
        /// Total pages across all results, not just the loaded portion.
        /// </summary>
        private int liczbaStron;

        /// <summary>
        /// Null until the first search and after an empty online result; ShowDialog treats null as
        /// the signal to start a fresh search.
        /// </summary>
        private DataTable dataTableFind = null;

        /// <summary>
        /// False while the form is still loading, so error boxes raised during loading use Owner as
        /// parent instead of this form.
        /// </summary>
        private bool pokazane = false;

        /// <summary>
        /// Set through the out parameter of the local search; it appends "+" to the page total in
        /// the title.
        /// </summary>
        private bool ucietoWyniki = false;

        /// <summary>
        /// Raised by MessageBoxButtonClicked to end the reconnection wait loop in
        /// grid_NextOrPrevPartNeeded.
        /// </summary>
        private bool stop = false;

        /// <summary>
        /// These texts must match the case labels in contextMenu1_itemSelected, which handles both
        /// menus.
        /// </summary>
        string[] cMenuItems = { "Pokaż" };
        string[] menuItems = { "Pokaż", "Parametry" };

        public TowaryMain()
        {
            InitializeComponent();

            // Barcode scans received by this form are routed to OnBarCode.
            m_bcPlugin = new SubiektGTMobile.BarCodeReaderPlugin();
            m_bcPlugin.m_delegate = new SubiektGTMobile.BarCodeReaderPlugin.BCReaderDelegate(OnBarCode);
            m_bcPlugin.Install(this);

            // The two bottom buttons share the width; on a 240-pixel form each is 120 wide and
            // btInne starts at x = 120.
            btDokument.Width = this.Width / 2;
            btInne.Width = this.Width / 2;
            btInne.Location = new Point(this.Width / 2, btInne.Location.Y);
            menu.Location = new Point(this.Width / 2, (int)(this.Height - 120 * PDA.ScaleFactor));

            // Loads thumbnails lazily for the rows of a page. Column 4 holds the item id, column 7
            // the image and column 8 a marker on the first row. The work runs only while that
            // marker is DBNull, so each page is fetched once. For ids 5 and 9 with a result
            // dictionary containing only 5, only the row for 5 gets an image.
            grid.PrzygotujStrone = w =>
            {
                if (Settings.Grid_PokazMiniatury && grid.Typ == GridType.TowarMain && w.Count > 0 && w[0].Row.ItemArray.Length > 8 && w[0][8] is System.DBNull)
                {
                    var l1 = new List<int>();
                    foreach (var v in w)
                        l1.Add((int)v[4]);

                    var d = DataProvider.TwAPI.ZwrocMiniatury(l1);

                    foreach (var v in w)
                    {
                        int id = (int)v[4];
                        if (d.ContainsKey(id))
                            v[7] = d[id];
                    }

                    // Only the first row carries the marker; button_Click resets it together with
                    // disposing the images.
                    w[0][8] = true;
                }
            };
        }
        

        #region Wyszukiwanie

        public DialogResult ShowDialog(bool lookup)
        {
            // Cleared so that error boxes shown during loading are parented to Owner.
            pokazane = false;
            grid.Focus();

            grid.UstawWidokTowarow(AppCode.Settings.Grid_Towary_Mode);
            visibleGridNr = AppCode.Settings.TwMainGridNr;

            // On the search grid the first visit runs a new search from portion 0. A later visit
            // after a non-lookup session re-runs the search at the current portion and refreshes
            // the grid in place. After a lookup session the grid keeps its rows unchanged.
            if (visibleGridNr == 0)
            {
                if (dataTableFind == null)
                    Find(false, 0, false);
                else if (!this.lookup)
                    Find(true, nrPorcji, false);
            }
            else
                SetGrid(false, false);

            this.lookup = lookup;
            menu.SetItems(menuItems);
            contextMenu.SetItems(cMenuItems);
            towar = null;

            // The same button either returns the item to the caller or starts a transaction,
            // depending on the mode.
            btDokument.ButtonText = lookup ? "Wybierz" : "Transakcja";

            Forms.TransparentMessageBox.HideMessageBox();

            pokazane = true;

            // Calls the base modal ShowDialog, which blocks until DialogResult is set.
            return ShowDialog();
        }

        private void SetFindGridParameters(int nrPorcji, int liczbaPorcji, int liczbaWynikow)
        {
            this.nrPorcji = nrPorcji;
            this.liczbaPorcji = liczbaPorcji;

            // The division is done in double so partial pages round up; 95 results at 20 per page
            // give 4.75, so 5 pages.
            liczbaStron = (int)Math.Ceiling((double)liczbaWynikow / (double)grid.LiczbaElementowNaStronie);
        }

        private void Find(bool refresh, int nrPorcji, bool odTylu)
        {
            ucietoWyniki = false;
            ArrayList rows;
            try
            {
                // Both searches limit the online result to one portion, i.e. the page size times
                // the pages per portion.
                if (AppCode.Settings.TowarFind_useInstynkt)
                {
                    rows = DataProvider.TwAPI.FindTowarInstynkt(
                        AppCode.Settings.TowarFind_key,
                        AppCode.Settings.TowarFind_nieZerowe,
                        AppCode.Settings.Grid_PoziomCenyId, !AppCode.Settings.Grid_CenaNetto,
                        grid.LiczbaElementowNaStronie * AppCode.Globals.liczbaStronWPorcji);
                }
                else
                {
                    // The search key goes to the name and description filters only when the
                    // matching setting is on; otherwise null is passed.
                    rows = DataProvider.TwAPI.FindTowar(
                        AppCode.Settings.TowarFind_useNazwa ? AppCode.Settings.TowarFind_key : null,
                        AppCode.Settings.TowarFind_rodzaj,
                        AppCode.Settings.TowarFind_grupa,
                        AppCode.Settings.TowarFind_useOpis ? AppCode.Settings.TowarFind_key : null,
                        AppCode.Settings.TowarFind_nieZerowe,
                        AppCode.Settings.Grid_PoziomCenyId, !AppCode.Settings.Grid_CenaNetto,
                        grid.LiczbaElementowNaStronie * AppCode.Globals.liczbaStronWPorcji);
                }
            }
            catch (Exception ex)
            {
                // The method returns here without touching the grid, so the previous rows stay
                // visible.
                Forms.TransparentMessageBox.ShowDialogMessageBox(pokazane ? this : Owner, "Wystąpił błąd: " + ex.Message, 1, "Ok", null);
                return;
            }

            if (rows != null)
            {
                // Index 0 of rows is the result count and index 1 the portion count. A count of
                // zero leaves an empty grid but still counts as an online result.
                if ((int)rows[0] == 0)
                {
                    resFromOnline = true;
                    dataTableFind = null;
                    SetFindGridParameters(0, 1, 0);
                }
                else
                {
                    // Refreshing in place is allowed only when the previous rows were also online.
                    if (!resFromOnline)
                        refresh = false;
                    
                    try
                    {
                        dataTableFind = DataProvider.TwAPI.GetMoreTowar(nrPorcji);
                        resFromOnline = true;

                        SetFindGridParameters(nrPorcji, (int)rows[1], (int)rows[0]);
                    }
                    catch (ServerException ex)
                    {
                        // Server-reported errors are shown as is and do not fall back to the local
                        // database.
                        Forms.TransparentMessageBox.ShowDialogMessageBox(pokazane ? this : Owner, "Błąd: " + ex.Message, 1, "Ok", null);
                        return;
                    }
                    catch (Exception)
                    {
                        // Any other failure falls back to the local database with the same
                        // filters. In instynkt mode the key is used as the name filter.
                        dataTableFind = DataProvider.TwAPI.FindTowarLocal(
                            AppCode.Settings.TowarFind_useNazwa || AppCode.Settings.TowarFind_useInstynkt ? AppCode.Settings.TowarFind_key : null,
                            AppCode.Settings.TowarFind_rodzaj,
                            AppCode.Settings.TowarFind_grupa,
                            AppCode.Settings.TowarFind_useOpis ? AppCode.Settings.TowarFind_key : null,
                            AppCode.Settings.TowarFind_nieZerowe,
                            AppCode.Settings.TowarFind_useInstynkt, out ucietoWyniki, AppCode.Settings.TowarFind_useInstynkt,
                            AppCode.Settings.Grid_PoziomCenyId, !AppCode.Settings.Grid_CenaNetto);

                        if (resFromOnline)
                            refresh = false;
                        
                        resFromOnline = false;
                        // A local result is treated as a single portion, and odTylu is cleared
                        // because there is no earlier portion to come back from.
                        SetFindGridParameters(0, 1, dataTableFind.Rows.Count);
                        odTylu = false;
                    }
                }
            }
            else
            {
                // A null result from the online search means the local database is used directly.
                dataTableFind = DataProvider.TwAPI.FindTowarLocal(
                    AppCode.Settings.TowarFind_useNazwa || AppCode.Settings.TowarFind_useInstynkt ? AppCode.Settings.TowarFind_key : null,
                     AppCode.Settings.TowarFind_rodzaj,
                    AppCode.Settings.TowarFind_grupa,
                    AppCode.Settings.TowarFind_useOpis ? AppCode.Settings.TowarFind_key : null,
                    AppCode.Settings.TowarFind_nieZerowe,
                    AppCode.Settings.TowarFind_useInstynkt, out ucietoWyniki, AppCode.Settings.TowarFind_useInstynkt,
                    AppCode.Settings.Grid_PoziomCenyId, !AppCode.Settings.Grid_CenaNetto);

                if (resFromOnline)
                    refresh = false;

                resFromOnline = false;

                odTylu = false;
                SetFindGridParameters(0, 1, dataTableFind.Rows.Count);
            }

            SetGrid(refresh, odTylu);
        }

        private void SetGrid(bool refresh, bool odTylu)
        {
            // Grid 0 shows the function-1 icon, which grid_FunctionEvent uses to open the search
            // keypad; grid 1 gets -1 for it.
            grid.Show1Icon(visibleGridNr);
            grid.Show2Icon(visibleGridNr == 0 ? 0 : -1);

            switch (visibleGridNr)
            {
                // The history list is not split into portions, so its title counts only grid
                // pages.
                case 1:
                    grid.EmptyText = "Brak historii towarów";
                    grid.SetRows(DataProvider.TwAPI.GetLastTowary(), -1);
                    subtitle = "Ostatnie";
                    SetTitle("Towary", grid.PageCount > 0 ? subtitle + " (1/" + grid.PageCount + ")" : subtitle);
                    break;
                case 0:
                    // RefreshData updates rows in place. SetRows rebuilds the grid and is told
                    // whether an earlier portion exists (nrPorcji > 0), whether a later one
                    // exists, and whether to open at the last page.
                    if (refresh)
                        grid.RefreshData(dataTableFind, -1);
                    else
                        grid.SetRows(dataTableFind, -1, true, nrPorcji > 0, nrPorcji < liczbaPorcji - 1, odTylu);

                    grid.EmptyText = "Aby wyszukać, kliknij filtr";
                    subtitle = "Lista";
                    string key = AppCode.Settings.TowarFind_key != null && AppCode.Settings.TowarFind_key.Length > 0
                        ? AppCode.Settings.TowarFind_key : "";
                    // The page number is counted across portions: with 5 pages per portion,
                    // portion 2 and page 3 give 2 * 5 + 3 = 13 out of liczbaStron.
                    SetTitle("Towary", grid.PageCount > 1 ? subtitle +
                        (key.Length > 0 ? " -" + key : "")
                        + " (" + (nrPorcji * AppCode.Globals.liczbaStronWPorcji + grid.Page) + "/" + liczbaStron + (ucietoWyniki ? "+)" : ")")
                        : subtitle);
                    break;
            }
        }
        #endregion

        /// <summary>
        /// With a null barCode the item is loaded by the id in column 4 of the selected row,
        /// otherwise by barcode. On an exception towar keeps its previous value and false is
        /// returned.
        /// </summary>
        private bool TowarDataAvaible(string barCode)
        {
            Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa pobieranie danych...", false, null);
            try
            {
                if (barCode == null)
                    towar = DataProvider.TwAPI.ViewTowarDetails((int)grid.SelectedRow[4], false);
                else
                    towar = DataProvider.TwAPI.ZwrocDaneTowaru(barCode);
                
                Forms.TransparentMessageBox.HideMessageBox();
                return true;
            }
            catch (Exception ex)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                return false;
            }
        }

        /// <summary>
        /// Available quantity drops by the buffered quantities of non-PZ documents and rises by the
        /// buffered PZ quantities, e.g. 10 - 3 + 2 = 9. Rodzaj 2 is not adjusted. The result is
        /// written back into towar, which the sale then takes.
        /// </summary>
        private void OdliczBufor()
        {
            towar.IloscDostepna = towar.IloscDostepna
                - (towar.Rodzaj == 2 ? 0 : SubiektGTMobile.localDB.LocalDatabase.Towary.IloscBufor_bezPZ(towar.id))
                + (towar.Rodzaj == 2 ? 0 : SubiektGTMobile.localDB.LocalDatabase.Towary.IloscBufor_PZ(towar.id));
        }

        private void WystawDokument()
        {
            menu.Visible = false;
            contextMenu.Visible = false;
            // The selection is checked before any menus or dialogs are opened.
            if (grid.SelectedRow == null)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie wybrano towaru", 1, "Ok", null);
                return;
            }
            if (TowarDataAvaible(null))
            {
                // Availability is adjusted before it is shown, so the title reflects buffered
                // documents.
                OdliczBufor();

                decimal ilosc = towar.IloscDostepna;


                string title = "Dostępność: " + string.Format(Globals.ci, "{0,0:N3}", ilosc) + " " + towar.Jednostka;

                Keyboard keyboard = Forms.Keyboard;
                keyboard.Owner = this;
                keyboard.ShowDialogDecimal(title, "1", 3);
                if (keyboard.DialogResult == DialogResult.OK)
                {
                    this.ilosc = keyboard.resultDecimal;
                    // A zero or negative quantity leaves the form open without returning anything.
                    if (this.ilosc > 0)
                    {
                        try
                        {
                            // Records the item's access timestamp, the same timestamps that
                            // ClearTwAccessTimestamps clears for the history list. An exception
                            // here keeps the form open.
                            DataProvider.TwAPI.UpdateTwAccessTimestamp(towar.id);
                            this.DialogResult = DialogResult.OK;
                            // Setting lookup means the next ShowDialog keeps the current search
                            // rows instead of refreshing them.
                            this.lookup = true;
                        }
                        catch (Exception ex)
                        {
                            Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                        }
                    } 
                }
            }
        }

        private void button_Click(object sender, EventArgs e)
        {
            ColorButton b = (ColorButton)sender;

            if (b == btPowrot)
            {
                this.contextMenu.Visible = false;
                this.menu.Visible = false;

                // Going back disposes the thumbnail bitmaps and resets the column 8 marker, so
                // PrzygotujStrone loads them again on the next visit.
                if (dataTableFind != null && dataTableFind.Columns.Count > 7)
                {
                    System.Drawing.Bitmap bitmap;
                    foreach (DataRow r in dataTableFind.Rows)
                    {
                        bitmap = r[7] as Bitmap;
                        if (bitmap != null)
                            bitmap.Dispose();

                        r[7] = System.DBNull.Value;
                        if (r.ItemArray.Length > 8)
                            r[8] = System.DBNull.Value;
                    }
                }

                this.DialogResult = DialogResult.Cancel;
            }
            else if (b == btInne)
            {
                menu.ShowHide();
            }

            // A separate if is enough here because sender matches at most one button.
            if (b == btDokument)
                WystawDokument();
            
            // Focus returns to the grid unless the options menu was just opened, so key presses
            // keep reaching the grid.
            if (!menu.Visible)
                grid.Focus();
        }

        #region wywoływanie z transakcji
        /// <summary>
        /// Clearing lookup makes the next ShowDialog refresh the search results at the current
        /// portion.
        /// </summary>
        public void KoniecTransakcji()
        {
            lookup = false;
        }
        #endregion

        private void contextMenu1_itemSelected(object sender, EVNENIX.menuTest.ContextMenuEventArgs e)
        {
            switch (e.SelectedItemValue)
            {
                case "Pokaż":
                    if (grid.SelectedRow == null)
                    {
                        Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie wybrano towaru", 1, "Ok", null);
                        return;
                    }

                    if (!TowarDataAvaible(null))
                        break;

                    TowaryDetails tDetails = Forms.GetTowaryDetailsForm();
                    tDetails.Owner = this;
                    tDetails.ShowDialog(towar, false);

                    break;

                case "Parametry":
                    TowarySettingsForm tSettForm = Forms.GetTSetForm();
                    // The settings form is opened in the mode that matches the visible grid.
                    Mode mode = Mode.Szukanie;
                    switch (visibleGridNr)
                    {
                        case 0: mode = Mode.Szukanie; break;
                        case 1: mode = Mode.Historia; break;
                    }
                    tSettForm.Owner = this;
                    tSettForm.ShowDialog(mode);
                    // History changes are applied at once only when the history grid is on screen.
                    if (tSettForm.HistoryChange && visibleGridNr == 1)
                    {
                        if (tSettForm.ClearHistory)
                        {
                            DataProvider.TwAPI.ClearTwAccessTimestamps();
                            grid.SetRows(null, 0);
                        }
                        else
                            grid.SetRows(DataProvider.TwAPI.GetLastTowary(), 0);
                    }
                    break;
            }

            grid.Focus();
        }

        #region Obsługa grida
        private void GridItemSelected(bool doubleClick, int X, int Y)
        {
            if (grid.SelectedRow == null)
                return;
            
            // In lookup mode a single tap picks the item; a double tap still opens the context
            // menu below.
            if (lookup && !doubleClick)
            {
                if (TowarDataAvaible(null))
                {
                    // This title subtracts only the non-PZ buffer; the full OdliczBufor adjustment
                    // is applied once a positive quantity is entered.
                    decimal ilosc = towar.IloscDostepna - SubiektGTMobile.localDB.LocalDatabase.Towary.IloscBufor_bezPZ(towar.id);

                    string title = "Dostępność: " + string.Format(Globals.ci, "{0,0:N3}", ilosc) + " " + towar.Jednostka;

                    Keyboard keyboard = Forms.Keyboard;
                    keyboard.Owner = this;
                    keyboard.ShowDialogDecimal(title, "1", 3);

                    if (keyboard.DialogResult == DialogResult.OK)
                    {
                        this.ilosc = keyboard.resultDecimal;
                        if (this.ilosc > 0)
                        {
                            OdliczBufor();
                            try
                            {
                                DataProvider.TwAPI.UpdateTwAccessTimestamp(towar.id);
                                this.DialogResult = DialogResult.OK;
                                // Returning skips the context-menu handling, since the form is
                                // closing.
                                return;
                            }
                            catch (Exception ex)
                            {
                                Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                            }
                        }
                    }
                }
            }

            if (doubleClick)
            {
                // Keeps the menu inside the form. On a 240-pixel form with a 120-pixel menu, X =
                // 200 becomes 120. The menu is placed 43 pixels below the tap, or pulled up to the
                // bottom edge if it would overflow.
                int x = X + this.contextMenu.Width > this.Width ? this.Width - this.contextMenu.Width : X;
                int y = Y + this.contextMenu.Height + 43 > this.Height ? this.Height - this.contextMenu.Height : Y + 43;

                this.contextMenu.Show(x, y);
            }
            else
            {
                // A single tap closes an open context menu.
                if (this.contextMenu.Visible)
                {
                    this.contextMenu.Visible = false;
                    this.contextMenu.Focus();
                }
            }
        }

        private void grid1_Select(object sender, Grid.SelectEventArgs e)
        {
            // The vertical position comes from grid.YPos rather than from the event arguments.
            GridItemSelected(e.DoubleClick, e.X, grid.YPos);
        }

        private void grid_FunctionEvent(object sender, int functionNr)
        {
            if (functionNr == 0)
            {
                // Function 0 toggles between the two grids; the choice is saved so the next
                // ShowDialog opens the same one.
                visibleGridNr = (++visibleGridNr) % 2;
                if (visibleGridNr == 0)
                {
                    Forms.TransparentMessageBox.ShowMessageBox(this, "Proszę czekać", false, null);
                    Find(false, 0, false);
                    Forms.TransparentMessageBox.HideMessageBox();
                }
                else
                    SetGrid(false, false);

                AppCode.Settings.TwMainGridNr = visibleGridNr;
            }
            else
            {
                // The search keypad works only on the search list. The new key is saved to
                // settings before Find, which restarts at portion 0.
                if (visibleGridNr == 0)
                {
                    Keyboard keyboard = Forms.Keyboard;
                    keyboard.ShowDialogString("Szukaj towar:", AppCode.Settings.TowarFind_key, 40, KeyboardType.SMALL_LETTERS, false);
                    if (keyboard.DialogResult == DialogResult.OK)
                    {
                        Forms.TransparentMessageBox.ShowMessageBox(this, "Proszę czekać", false, null);
                        AppCode.Settings.TowarFind_key = keyboard.result;
                        Find(false, 0, false);
                        Forms.TransparentMessageBox.HideMessageBox();
                    }
                    grid.Focus();
                }
            }
        }

        /// <summary>
        /// Any tap elsewhere on the grid closes both menus.
        /// </summary>
        private void grid_ClickArea(object sender, int page, int pageCount)
        {
            this.contextMenu.Visible = false;
            this.menu.Visible = false;
            grid.Focus();
        }


        #endregion

        private void TowaryMain_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview makes the form see these keys before the grid. F1 acts like the document
            // button, F2 toggles the context menu and Left closes both menus.
            if (e.KeyData == Keys.F1)
            {
                WystawDokument();
                grid.Focus();
            }
            else if (e.KeyData == Keys.F2)
            {
                contextMenu.ShowHide();
            }
            else if (e.KeyData == Keys.Left)
            {
                this.contextMenu.Visible = false;
                this.menu.Visible = false;
                grid.Focus();
            }
        }

        /// <summary>
        /// Rebuilds the title with the same formula as SetGrid. On the history grid the key stays
        /// empty, so only the subtitle and page count show.
        /// </summary>
        private void grid_visiblePageChanged(object sender, int page, int pageCount)
        {
            string key = "";
            if (visibleGridNr == 0)
                key = AppCode.Settings.TowarFind_key;

            SetTitle("Towary", grid.PageCount > 1 ?
                subtitle
                + (key.Length > 0 ? " -" + key : "")
                + " (" + (nrPorcji * AppCode.Globals.liczbaStronWPorcji + grid.Page) + "/" + liczbaStron + (ucietoWyniki ? "+)" : ")")
                : subtitle);
        }



        private void grid_NextOrPrevPartNeeded(object sender, bool next)
        {
            stop = false;

            Forms.TransparentMessageBox.ShowMessageBox(this, "Proszę czekać", false, null);
            // The portion index moves before the fetch, e.g. from 1 to 2 for next. Find below
            // reuses the moved index.
            nrPorcji = next ? (++nrPorcji) : (--nrPorcji);

            var td = dataTableFind;

            // The old table is kept in td and disposed only after the new portion has been shown.
            dataTableFind = null;

            try
            {
                dataTableFind = AppCode.DataProvider.TwAPI.GetMoreTowar(nrPorcji);

                // Going back opens the new portion at its last page.
                SetGrid(false, !next);

                if (td != null)
                    td.Dispose();
            }
            catch (NotAvaibleOfflineException)
            {
                // In online mode the loop waits up to 50 × 200 ms = 10 s for the connection. Every
                // fifth pass it refreshes the message with the remaining seconds, 10 − i / 5. The
                // Przerwij button ends the loop early through stop.
                if (DataProvider.ConnProvider.WorkOnLine)
                {
                    // The thread priority is lowered while polling and restored to normal
                    // afterwards.
                    System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.BelowNormal;
                    for (int i = 0; i < 50 && DataProvider.ConnProvider.ConnectionState != EVNENIX.AppCode.ConnectionStateEnum.CONNECTED; ++i)
                    {
                        if (stop)
                            break;

                        if (i % 5 == 0)
                            Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa próba odzyskania połączenia. Jeżeli połączenie nie zostanie odzyskane, wyświetlone zostaną wyniki lokalne...\n" + (10 - i / 5), true, "Przerwij");
                        System.Threading.Thread.Sleep(200);
                    }

                    System.Threading.Thread.CurrentThread.Priority = System.Threading.ThreadPriority.Normal;    
                }
                else
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Pracujesz w wymuszonym trybie off-line. Zostaną wyświetlone dane z lokalnej bazy danych.", 1, "Ok", null);
                
                // Find then repeats the search for this portion, online if the connection returned
                // or from the local database otherwise.
                Find(false, nrPorcji, !next);

            }
            catch (Exception)
            {
                // Any other failure also re-runs Find at the moved portion, here without any
                // reconnection attempt.
                Find(false, nrPorcji, !next);
                Forms.TransparentMessageBox.HideMessageBox();
                return;
            }

            Forms.TransparentMessageBox.HideMessageBox();
        }

        /// <summary>
        /// Handles the message box button. The wait loop sees stop at its next check, within about
        /// 200 ms, and the message is replaced by one without a button.
        /// </summary>
        public override void MessageBoxButtonClicked()
        {
            stop = true;
            Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa próba odzyskania połączenia. Jeżeli połączenie nie zostanie odzyskane, wyświetlone zostaną wyniki lokalne...", false, null);
        }

        private SubiektGTMobile.BarCodeReaderPlugin m_bcPlugin;
        /// <summary>
        /// A scan opens the details of the scanned item in either mode and never returns it to the
        /// caller.
        /// </summary>
        private void OnBarCode(string code)
        {
            if (TowarDataAvaible(code))
            {
                TowaryDetails tDetails = Forms.GetTowaryDetailsForm();
                tDetails.Owner = this;
                tDetails.ShowDialog(towar, false);
            }
            grid.Focus();
        }
    }
}
