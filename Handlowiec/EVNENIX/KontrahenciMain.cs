/*
 * A Windows Forms dialog that lets the user find, browse and pick contractors (kontrahenci) in one
 * of four grid views: search results, recently viewed, VIP, and unsynchronized. Searches run
 * through DataProvider.KhAPI and go online first. Online results arrive in portions that the grid
 * pages through via grid_NextOrPrevPartNeeded. If the connection fails, the search falls back to
 * FindKontrahentLocal. ShowDialog sets the mode: single lookup, multiselection into a caller-owned
 * ArrayList, or plain browsing. Button, key, grid and menu handlers then share the form fields
 * (visibleGridNr, dataTableFind, nrPorcji, keep) to refresh the grid, open related forms and set
 * DialogResult together with the loaded Kontrahent.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Forms = EVNENIX.Forms;
using System.Threading;
using System.Linq;
using System.Data.SqlServerCe;
using EVNENIX.AppCode;
using SubiektGTMobile.localDB;

namespace EVNENIX
{
    /// <summary>
    /// The grid rows used here carry the contractor id as an int in column 2 and its name as a
    /// string in column 1. Column 3 is a bool that this form writes both for the multiselection
    /// checkbox and after a VIP toggle.
    /// </summary>
    public class KontrahenciMain : MasterForm
    {
        #region Zmienne

        /// <summary>
        /// Filled only by KontrahentDataAvaible and reset to null in ShowDialog, so a caller that
        /// reads Kontrahent after DialogResult.OK gets the record of the row that was selected at
        /// that moment.
        /// </summary>
        private Obiekty.Kontrahent kontrahent;
        /// <summary>
        /// The JestVIPem result for the last row selected through GridItemSelected or btInne. The
        /// VIP menu action flips the flag to keep != 1, so it must be refreshed before that action
        /// runs.
        /// </summary>
        int keep;
        /// <summary>
        /// When true, a single click on a row loads the contractor and closes the dialog with OK
        /// instead of only preparing the menus.
        /// </summary>
        bool lookup;
        /// <summary>
        /// Records whether dataTableFind came from the online service. When Find switches between
        /// online and local sources, it forces a full SetRows instead of RefreshData.
        /// </summary>
        bool resFromOnline;
        /// <summary>
        /// True when ShowDialog received a non-null list. Clicks then toggle ids in wybrane instead
        /// of opening menus, and view switching is replaced by the search keyboard.
        /// </summary>
        bool multiselection;
        string subtitle;
        /// <summary>
        /// Owned by the caller and mutated in place: ids are added and removed directly, so the
        /// caller sees the selection without any copy.
        /// </summary>
        ArrayList wybrane;
        /// <summary>
        /// Set by FindKontrahentLocal through its out parameter. When true, the page counter in the
        /// title is shown with a trailing "+".
        /// </summary>
        bool ucietoWyniki;
        int visibleGridNr; // 0-szukanie, 1-ostanio przegladane, 2- wlasne, 3- niezsynchronizowani
        /// <summary>
        /// Number of online result portions reported by the service in param[1]. It is 1 for local
        /// and empty results, so the grid offers neither previous nor next portion.
        /// </summary>
        int liczbaPorcji;
        /// <summary>
        /// Zero-based index of the portion currently in dataTableFind. grid_NextOrPrevPartNeeded
        /// changes it before fetching.
        /// </summary>
        int nrPorcji;
        /// <summary>
        /// Total pages across all portions, used as the denominator of the "(n/total)" title
        /// counter.
        /// </summary>
        int liczbaStron;
        DataTable dataTableFind;
        /// <summary>
        /// The item strings in these four arrays are matched literally by the switch in
        /// contextMenu1_itemSelected. The Dodaj/Usuń pairs differ only in the VIP entry and are
        /// chosen from keep.
        /// </summary>
        private string[] cMenuItemsDodaj = new string[] { "Informator", "Popraw", "Pokaż", "Zadzwoń", "Dodaj do VIP" };
        private string[] cMenuItemsUsun = new string[] { "Informator", "Popraw", "Pokaż", "Zadzwoń", "Usuń z VIP" };
        private string[] menuItemsDodaj = new string[] { "Informator", "Dodaj", "Popraw", "Pokaż", "Dodaj do VIP", "Parametry" };
        private string[] menuItemsUsun = new string[] { "Informator", "Dodaj", "Popraw", "Pokaż", "Usuń z VIP", "Parametry" };
        /// <summary>
        /// Set by MessageBoxButtonClicked to break the reconnect wait loop in
        /// grid_NextOrPrevPartNeeded early. It is cleared at the start of each portion request.
        /// </summary>
        bool stop;

        private System.ComponentModel.IContainer components = null;
        private ColorButton btInne;
        private Grid grid;
        private menuTest.ContextMenu contextMenu;
        private ColorButton btDokument;
        private menuTest.ContextMenu menu;

        #endregion

        #region Właściwości

        /// <summary>
        /// Returns the same list passed to ShowDialog, or null outside multiselection.
        /// </summary>
        public ArrayList Wybrane
        {
            get
            {
                return wybrane;
            }
        }

        public Obiekty.Kontrahent Kontrahent
        {
            get
            {
                return kontrahent;
            }
        }

        #endregion

        #region Konstruktor
        /// <summary>
        /// Splits the two bottom buttons into equal halves of the form width after the designer
        /// layout. It anchors the drop-down menu to the right half at a height scaled by
        /// PDA.ScaleFactor.
        /// </summary>
        public KontrahenciMain()
        {
            InitializeComponent();
            btDokument.Width = Width / 2;
            btInne.Width = Width / 2;
            btInne.Location = new Point(Width / 2, btInne.Location.Y);
            menu.Location = new Point(Width / 2, (int)(Height - 280f * PDA.ScaleFactor));
        }
        #endregion

        #region Rozmieszczenie lewych buttonów

        /// <summary>
        /// The left button label follows a fixed priority: the unsynchronized view wins over
        /// lookup, and lookup wins over multiselection. button_Click later relies on the
        /// multiselection label starting with "Z" to tell select-all from deselect-all.
        /// </summary>
        void UstawLewyBaton()
        {
            if (visibleGridNr == 3) btDokument.ButtonText = "Zapisz wszystkich";
            else if (lookup) btDokument.ButtonText = "Wybierz";
            else if (multiselection) btDokument.ButtonText = "Zaznacz wszystko";
            else btDokument.ButtonText = "Transakcja";
        }

        #endregion

        #region ShowDialog

        /// <summary>
        /// Multiselection always opens the search view with the cached results dropped, so stale
        /// checkmarks from an earlier list are not shown. Otherwise the view saved in
        /// Settings.KhMainGridNr is restored. In the search view, a cached table is re-fetched at
        /// the same portion and refreshed in place, which keeps the user's position.
        /// </summary>
        public DialogResult ShowDialog(bool lookup, ArrayList wybrane)
        {
            grid.Focus();
            this.lookup = lookup;
            multiselection = (wybrane != null);
            this.wybrane = wybrane;
            visibleGridNr = (multiselection ? 0 : Settings.KhMainGridNr);
            if (visibleGridNr == 0)
            {
                if (multiselection) dataTableFind = null;
                if (dataTableFind == null) Find(false, 0, false);
                else Find(true, nrPorcji, false);
            }
            else
            {
                SetGrid(false, false);
            }

            // Resets both item sets to the "add to VIP" variants; the correct pair is chosen again
            // once a row is selected.
            menu.SetItems(menuItemsDodaj);
            kontrahent = null;
            UstawLewyBaton();
            btInne.ButtonText = (multiselection ? "Parametry" : "...");
            Forms.TransparentMessageBox.HideMessageBox();
            Cursor.Current = Cursors.Default;
            // Modal; returns whatever DialogResult the handlers set, OK with Kontrahent loaded or
            // Cancel from btPowrot.
            return base.ShowDialog();
        }

        #endregion

        #region Szukanie

        /// <summary>
        /// Derives the page total by rounding up. For example, 45 results with 6 rows per page
        /// gives Ceiling(7.5) = 8 pages. With zero results the total is 0.
        /// </summary>
        private void SetFindGridParameters(int nrPorcji, int liczbaPorcji, int liczbaWynikow)
        {
            this.nrPorcji = nrPorcji;
            this.liczbaPorcji = liczbaPorcji;
            this.liczbaStron = (int)Math.Ceiling((double)liczbaWynikow / (double)grid.LiczbaElementowNaStronie);
        }

        /// <summary>
        /// Runs the current search settings either through the instinct search or through
        /// field-specific keys, where each enabled field gets the key and the others get null. The
        /// requested size is one portion of Globals.liczbaStronWPorcji pages. A thrown exception
        /// only shows a message and leaves the grid unchanged.
        /// </summary>
        void Find(bool refresh, int nrPorcji, bool odTylu)
        {
            #region Szukanie online / offline

            ucietoWyniki = false;
            ArrayList param;
            try
            {
                if (Settings.KontrahentFind_useInstynkt)
                    param = DataProvider.KhAPI.FindKontrahentInstynkt(Settings.KontrahentFind_key, Globals.liczbaStronWPorcji * grid.LiczbaElementowNaStronie);

                else param = DataProvider.KhAPI.FindKontrahent(Settings.KontrahentFind_useSymbol ? Settings.KontrahentFind_key : null,
                                                                            Settings.KontrahentFind_useUlica ? Settings.KontrahentFind_key : null,
                                                                            Settings.KontrahentFind_useMiejscowosc ? Settings.KontrahentFind_key : null,
                                                                            Settings.KontrahentFind_useNIP ? Settings.KontrahentFind_key : null,
                                                                              Settings.KontrahentFind_grupa,
                                                                              Settings.KontrahentFind_cecha,
                                                                            Globals.liczbaStronWPorcji * grid.LiczbaElementowNaStronie);
            }
            catch (Exception ex)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Wystąpił błąd: " + ex.Message, 1, "Ok", null);
                return;
            }

            // A non-null param means the online search answered: param[0] is the result count and
            // param[1] the portion count. Null means offline work, and the local database is
            // searched instead.
            if (param != null)
            {
                // wynik online
                if ((int)param[0] == 0)
                {
                    resFromOnline = true;
                    dataTableFind = null;
                    SetFindGridParameters(0, 1, 0);
                }
                else
                {
                    // RefreshData only makes sense on a table of the same origin, so a refresh
                    // request on a previously local table is turned into a full reload.
                    if (!resFromOnline) refresh = false;
                    try
                    {
                        // Fetches only the requested portion. If this call throws, the catch below
                        // repeats the search against the local database with the same filters.
                        dataTableFind = DataProvider.KhAPI.GetMoreKontrahents(nrPorcji, false);
                        resFromOnline = true;
                        SetFindGridParameters(nrPorcji, (int)param[1], (int)param[0]);
                    }
                    // blad polaczenia
                    catch (Exception)
                    {
                        // The local search has no separate instinct mode for the key, so instinct
                        // searching reuses the symbol slot and passes the instinct flag
                        // separately.
                        dataTableFind = DataProvider.KhAPI.FindKontrahentLocal(Settings.KontrahentFind_useSymbol || Settings.KontrahentFind_useInstynkt ? Settings.KontrahentFind_key : null,
                                                                                Settings.KontrahentFind_useUlica ? Settings.KontrahentFind_key : null,
                                                                                Settings.KontrahentFind_useMiejscowosc ? Settings.KontrahentFind_key : null,
                                                                                Settings.KontrahentFind_useNIP ? Settings.KontrahentFind_key : null,
                                                                                Settings.KontrahentFind_grupa,
                                                                                Settings.KontrahentFind_cecha,
                                                                                Settings.KontrahentFind_useInstynkt,
                                                                                out ucietoWyniki);

                        if (resFromOnline) refresh = false;
                        resFromOnline = false;
                        // Local results are one portion with the row count as total. Backwards
                        // positioning is cancelled because there is no previous portion to come
                        // from.
                        SetFindGridParameters(0, 1, dataTableFind.Rows.Count);
                        odTylu = false;
                    }
                }
            }
            // wynik offline
            else
            {
                // Same local fallback as above, used when the online call returned null rather
                // than failing.
                dataTableFind = DataProvider.KhAPI.FindKontrahentLocal(Settings.KontrahentFind_useSymbol || Settings.KontrahentFind_useInstynkt ? Settings.KontrahentFind_key : null,
                                                                        Settings.KontrahentFind_useUlica ? Settings.KontrahentFind_key : null,
                                                                        Settings.KontrahentFind_useMiejscowosc ? Settings.KontrahentFind_key : null,
                                                                        Settings.KontrahentFind_useNIP ? Settings.KontrahentFind_key : null,
                                                                        Settings.KontrahentFind_grupa,
                                                                        Settings.KontrahentFind_cecha,
                                                                        Settings.KontrahentFind_useInstynkt,
                                                                        out ucietoWyniki);

                if (resFromOnline) refresh = false;
                resFromOnline = false;
                odTylu = false;
                SetFindGridParameters(0, 1, dataTableFind.Rows.Count);
            }
            #endregion
            // SetGrid reads nrPorcji, liczbaPorcji and liczbaStron, so SetFindGridParameters must
            // have run on every path before this call.
            SetGrid(refresh, odTylu);
        }

        /// <summary>
        /// Binds the grid to the data of visibleGridNr and rebuilds the title. The second function
        /// icon is shown only in the plain search view, since multiselection and the other views
        /// have no separate search action.
        /// </summary>
        private void SetGrid(bool refresh, bool odTylu)
        {
            grid.Show1Icon(multiselection ? 0 : visibleGridNr);
            grid.Show2Icon(visibleGridNr != 0 ? -1 :
                             multiselection ? -1 : 0);
            switch (visibleGridNr)
            {
                #region moi
                case 2:
                    grid.EmptyText = "Brak VIPów";
                    // VIP and unsynchronized lists are sorted by the user's chosen field; the
                    // history list passes -1 so its order is kept.
                    grid.SetRows(DataProvider.KhAPI.GetKeepKontrahents(),
                                   Settings.KontrahentFind_poleSortowane);
                    subtitle = "VIP";
                    // These three views have no portions, so the title counter always starts at
                    // page 1 of grid.PageCount and is omitted when the list is empty.
                    SetTitle("Kontrahenci", grid.PageCount > 0 ? subtitle + " (1/" + grid.PageCount + ")" : subtitle);
                    break;
                #endregion
                #region ostatnio przegladane
                case 1:
                    grid.EmptyText = "Brak historii";
                    grid.SetRows(DataProvider.KhAPI.GetLastKontrahents(), -1);
                    subtitle = "Ostatni";
                    SetTitle("Kontrahenci", grid.PageCount > 0 ? subtitle + " (1/" + grid.PageCount + ")" : subtitle);
                    break;
                #endregion
                #region szukanie
                case 0:
                    #region ustawienie rekordow
                    // Re-derives each row's checkbox from wybrane, so selections made on other
                    // portions stay visible when a portion is loaded again.
                    if (multiselection && dataTableFind != null)
                        foreach (DataRow row in dataTableFind.Rows)
                            row[3] = wybrane.Contains(row[2]);

                    // The previous and next portion flags come from the portion index. With
                    // liczbaPorcji 3 and nrPorcji 2, previous is true and next is false. odTylu
                    // asks the grid to start at the end of the portion after moving backwards.
                    if (refresh)
                        grid.RefreshData(dataTableFind, Settings.KontrahentFind_poleSortowane);
                    else grid.SetRows(dataTableFind, Settings.KontrahentFind_poleSortowane, true, nrPorcji > 0, nrPorcji < liczbaPorcji - 1, odTylu);

                    #endregion
                    grid.EmptyText = "Aby wyszukać, kliknij filtr";
                    subtitle = "Lista";
                    string key = (Settings.KontrahentFind_key != null && Settings.KontrahentFind_key.Length > 0 ? Settings.KontrahentFind_key : "");
                    // The absolute page number combines portion and page. With 5 pages per
                    // portion, portion 2 and grid page 3 the title reads "(13/total)". A single
                    // page shows only the subtitle.
                    SetTitle(multiselection ? "Wybierz kontrahentów:" : "Kontrahenci", grid.PageCount > 1 ? subtitle + (key.Length > 0 ? " -" + key : "") + " (" + (nrPorcji * Globals.liczbaStronWPorcji + grid.Page) + "/" + liczbaStron + (ucietoWyniki ? "+)" : ")") : subtitle);
                    break;
                #endregion

                #region niezsynchronizowani

                case 3:
                    grid.EmptyText = "Brak kontrahentów";
                    grid.SetRows(DataProvider.KhAPI.GetNiezsynchronizowani(),
                                   Settings.KontrahentFind_poleSortowane);
                    subtitle = "Niezsynchronizowani";
                    SetTitle("Kontrahenci", grid.PageCount > 0 ? subtitle + " (1/" + grid.PageCount + ")" : subtitle);
                    break;
                #endregion
            }
        }
        #endregion

        #region Informacja
        /// <summary>
        /// Pobiera dane kontrahenta zaznaczonego w gridzie
        /// </summary>
        bool KontrahentDataAvaible()
        {
            // Loads the full record of the selected row into kontrahent. It returns false after
            // showing the error text, so callers only need to check the result.
            Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa pobieranie danych...", false, null);

            try
            {
                kontrahent = DataProvider.KhAPI.ZwrocDaneKontrahenta((int)grid.SelectedRow[2]);
                Forms.TransparentMessageBox.HideMessageBox();
                return true;
            }
            catch (Exception ex)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                return false;
            }
        }

        #endregion

        #region Buttony
        /// <summary>
        /// Zdarzenie buttonów
        /// </summary>
        private void button_Click(object sender, EventArgs e)
        {
            // One handler serves all three bottom buttons, told apart by reference.
            ColorButton bt = (ColorButton)sender;
            if (bt == btPowrot)
            {
                // In multiselection the cached search is dropped on cancel; in other modes the
                // menus are hidden before closing.
                if (multiselection) dataTableFind = null;
                else
                {
                    contextMenu.Visible = false;
                    menu.Visible = false;
                }

                DialogResult = DialogResult.Cancel;
            }
            else if (bt == btInne)
            {
                if (multiselection)
                {
                    PokazParametry();
                }
                else
                {
                    // Refreshes the VIP state and menu items for the selected row before toggling
                    // the menu. With no row selected, the previous items stay.
                    object[] row = grid.SelectedRow;
                    if (row != null)
                    {
                        int keh_id = (int)row[2];
                        keep = DataProvider.KhAPI.JestVIPem(keh_id);

                        if (keep == 1)
                        {
                            contextMenu.SetItems(cMenuItemsUsun);
                            menu.SetItems(menuItemsUsun);
                        }
                        else
                        {
                            contextMenu.SetItems(cMenuItemsDodaj);
                            menu.SetItems(menuItemsDodaj);
                        }
                    }
                    menu.ShowHide();
                }
            }
            else if (bt == btDokument)
            {
                if (visibleGridNr == 3) // niezsynchronizowani
                {
                    // Runs an export synchronization of contractors and then reloads the view, so
                    // rows that were synchronized disappear from the list.
                    SubiektGTMobile.SyncForm syncForm = Forms.syncForm;
                    syncForm.ShowDialog(TypSynchronizacjiEnum.kontrahenci, KierunekSynchronizacji.eksport);

                    SetGrid(false, false);
                }
                else
                {

                    if (multiselection)
                    {
                        DataTable dtFindTmp;
                        DataTable dtFind;
                        // Relies on UstawLewyBaton and the label swaps below: "Zaznacz wszystko"
                        // starts with "Z", "Odznacz wszystko" does not.
                        if (bt.ButtonText.StartsWith("Z"))
                        {
                            if (dataTableFind != null)
                                try
                                {
                                    #region Zaznacz
                                    // With several portions only the current one is in memory. The
                                    // ids come from the table returned by GetMoreKontrahents(1,
                                    // true), whose ids are read from column 0, while the in-memory
                                    // branch uses column 2. Contains keeps wybrane free of
                                    // duplicates.
                                    if (liczbaPorcji > 1)
                                    {
                                        Forms.TransparentMessageBox.ShowMessageBox(this, "Proszę czekać...", false, null);

                                        dtFindTmp = DataProvider.KhAPI.GetMoreKontrahents(1, true);

                                        foreach (DataRow r in dtFindTmp.Rows)
                                            if (!wybrane.Contains(r[0])) wybrane.Add(r[0]);

                                        foreach (DataRow row in dataTableFind.Rows)
                                            row[3] = true;

                                        Forms.TransparentMessageBox.HideMessageBox();
                                    }
                                    else
                                    {
                                        foreach (DataRow r in dataTableFind.Rows)
                                        {
                                            if (!wybrane.Contains(r[2])) wybrane.Add(r[2]);
                                            r[3] = true;
                                        }
                                    }
                                    #endregion
                                }
                                catch (Exception ex)
                                {
                                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                                }
                            // The label toggles even when there is no search table or the fetch
                            // failed.
                            bt.ButtonText = "Odznacz wszystko";
                        }
                        else
                        {
                            if (dataTableFind != null)
                                try
                                {
                                    #region Odznacz
                                    // Mirror of the select-all branch, removing ids from wybrane
                                    // instead of adding them.
                                    if (liczbaPorcji > 1)
                                    {
                                        Forms.TransparentMessageBox.ShowMessageBox(this, "Proszę czekać...", false, null);

                                        dtFind = DataProvider.KhAPI.GetMoreKontrahents(1, true);

                                        foreach (DataRow r in dtFind.Rows)
                                            if (wybrane.Contains(r[0])) wybrane.Remove(r[0]);

                                        foreach (DataRow row in dataTableFind.Rows)
                                            row[3] = false;

                                        Forms.TransparentMessageBox.HideMessageBox();
                                    }
                                    else
                                    {
                                        foreach (DataRow r in dataTableFind.Rows)
                                        {
                                            if (wybrane.Contains(r[2])) wybrane.Remove(r[2]);
                                            r[3] = false;
                                        }
                                    }
                                    #endregion
                                }
                                catch (Exception ex)
                                {
                                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                                }
                            bt.ButtonText = "Zaznacz wszystko";
                        }

                        // Refresh keeps the grid position while redrawing the changed checkboxes.
                        SetGrid(true, false);
                    }
                    else
                    {
                        contextMenu.Visible = false;
                        menu.Visible = false;

                        // Outside multiselection the left button returns the selected contractor
                        // with OK, both as "Wybierz" in lookup and as "Transakcja".
                        if (grid.SelectedRow == null)
                        {
                            Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie wybrano kontrahenta", 1, "Ok", null);
                        }
                        else
                            if (KontrahentDataAvaible())
                        {
                            DialogResult = DialogResult.OK;
                        }
                    }
                }
            }

            // Keeps keyboard focus on the grid unless the drop-down menu was just opened.
            if (!menu.Visible) grid.Focus();
        }
        #endregion

        #region Informator
        /// <summary>
        /// Zdarzenie pokazania informatora
        /// </summary>
        private void PokazInformator()
        {
            if (grid.SelectedRow == null)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie wybrano kontrahenta", 1, "Ok", null);
                return;
            }

            //Informator
            SubiektGTMobile.DokumentyList informator;
            informator = EVNENIX.Forms.GetInformator();
            informator.Owner = this;
            Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa wczytywanie dokumentów...", false, null);
            informator.ShowDialog((int)grid.SelectedRow[2], (string)grid.SelectedRow[1], false);
        }

        #endregion

        #region Context Menu
        /// <summary>
        /// Zdarzenie wybrania Contex Menu
        /// </summary>
        private void contextMenu1_itemSelected(object sender, menuTest.ContextMenuEventArgs e)
        {
            switch (e.SelectedItemValue)
            {
                #region Informator
                case "Informator":
                    PokazInformator();
                    break;
                #endregion
                #region Zadzwoń
                case "Zadzwoń":
                    // Loads the full record because the phone list lives on the Kontrahent object,
                    // not in the grid row.
                    if (!KontrahentDataAvaible())
                    {
                        Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Brak danych kontrahenta.", 1, "Ok", null);
                        break;
                    }

                    DataTable datatable = new DataTable();
                    datatable.Columns.Add("1");
                    Hashtable items = new Hashtable();

                    // Faxes are skipped. Each remaining number becomes a label such as "[*]
                    // 600100200 Biuro (służ.)", where the kind codes 1, 2 and 3 map to a suffix
                    // and other codes add none. Duplicate labels are skipped, so the hashtable can
                    // map each label back to its number.
                    foreach (Obiekty.Telefon t in kontrahent.Telefony)
                    {
                        if (!t.TelefonCzyFaks)
                        {
                            string rodzaj = null;
                            switch (t.Rodzaj)
                            {
                                case 2:
                                    rodzaj = "(dom.)";
                                    break;
                                case 3:
                                    rodzaj = "(kom.)";
                                    break;
                                case 1:
                                    rodzaj = "(służ.)";
                                    break;
                            }

                            StringBuilder sb = new StringBuilder();
                            if (t.Domyslny) sb.Append("[*] ");
                            sb.Append(t.Numer);
                            sb.Append(" ");
                            if (t.Nazwa != null && t.Nazwa.Length > 0)
                            {
                                sb.Append(t.Nazwa);
                                sb.Append(" ");
                            }
                            sb.Append(rodzaj);
                            if (items.ContainsKey(sb.ToString())) continue;
                            datatable.Rows.Add(new object[] { sb.ToString() });
                            items.Add(sb.ToString(), t.Numer);
                        }
                    }

                    GridComboBox combo = new GridComboBox();
                    combo.Owner = this;
                    combo.ShowDialog("Wybierz numer telefonu:", datatable);

                    // combo.Value is the chosen label, used as the key to look up the raw number
                    // for dialing.
                    if (combo.DialogResult == DialogResult.OK)
                        try
                        {
                            PDA.MakeCall((string)items[combo.Value], false);
                        }
                        catch (Exception)
                        {
                            Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie można wykonać połączenia.", 1, "Ok", null);
                        }

                    break;
                #endregion
                #region Pokaz
                case "Pokaż":
                    {
                        if (grid.SelectedRow == null)
                        {
                            Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie wybrano kontrahenta", 1, "Ok", null);
                            return;
                        }
                        if (!KontrahentDataAvaible())
                            break;

                        KontrahenciDetailsForm details = Forms.GetKontrahenciDetailsForm();
                        details.Owner = this;
                        details.ShowDialog(kontrahent);
                        break;
                    }
                #endregion
                #region Dodaj
                case "Dodaj":
                    // Permission is checked before the form opens. Returning here also skips the
                    // final grid focus.
                    if (!LocalDatabase.Uprawnienia.SprawdzUprawnienie(this, new int[] { 1302 }))
                        return;

                    KontrahenciEditableForm editable = Forms.GetKontrahenciEditableForm();
                    editable.Owner = this;
                    editable.ShowDialog(null, EditebleFormMode.NOWY);

                    if (editable.DialogResult != DialogResult.OK)
                        break;

                    try
                    {
                        // A newly added contractor is marked VIP, and the view switches to
                        // recently viewed with the left button label updated to match.
                        DataProvider.KhAPI.UstawFlageVIP(editable.NoweId, true);
                        visibleGridNr = 1;
                        UstawLewyBaton();
                        SetGrid(false, false);
                    }
                    catch (Exception ex)
                    {
                        Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                    }
                    break;
                #endregion
                #region Popraw
                case "Popraw":
                    {
                        if (grid.SelectedRow == null)
                        {
                            Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie wybrano kontrahenta", 1, "Ok", null);
                            return;
                        }

                        // sprawdzenie uprawnien dotyczy kontrahentow z bazy danych, niezalezne od uprawnien
                        // kontrahenci dodani w obrebie sesji
                        if ((int)grid.SelectedRow[2] > 0)
                            if (!LocalDatabase.Uprawnienia.SprawdzUprawnienie(this, new int[] { 1303 })) return;

                        // Loads the full record after the permission check, so the edit form gets
                        // current data.
                        if (!KontrahentDataAvaible())
                            break;

                        KontrahenciEditableForm editableForm = Forms.GetKontrahenciEditableForm();
                        editableForm.Owner = this;
                        editableForm.ShowDialog(kontrahent, EditebleFormMode.EDYCJA);

                        if (editableForm.DialogResult != DialogResult.OK)
                            break;

                        // In the unsynchronized view, a contractor whose edits leave it unchanged
                        // on the client no longer belongs there and is removed. Otherwise only the
                        // name in column 1 is updated.
                        if (visibleGridNr == 3 && LocalDatabase.Kontrahenci.NieBylZmienianyNaKliencie(kontrahent.id)) // niezsynchronizowani - zmiany zostaly cofniete
                        {
                            grid.RemoveSelectedRow();
                        }
                        else
                        {
                            grid.EditSelectedRow(editableForm.NowaNazwa, 1);
                        }
                    }
                    break;
                #endregion
                #region VIP
                case "Dodaj do VIP":
                case "Usuń z VIP":
                    if (grid.SelectedRow == null)
                    {
                        Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie wybrano kontrahenta", 1, "Ok", null);
                        return;
                    }
                    Forms.TransparentMessageBox.ShowMessageBox(this, "Proszę czekać...", false, null);
                    int id = (int)grid.SelectedRow[2];

                    try
                    {
                        // Sets the flag opposite to keep. In the VIP view the list is reloaded
                        // because the row may leave it; elsewhere only column 3 of the selected
                        // row is rewritten and repainted.
                        DataProvider.KhAPI.UstawFlageVIP(id, keep != 1);

                        if (visibleGridNr == 2)
                            grid.SetRows(DataProvider.KhAPI.GetKeepKontrahents(), Settings.KontrahentFind_poleSortowane);
                        else
                        {
                            grid.SelectedDataRow[3] = (keep != 1);
                            grid.Invalidate();
                            grid.Update();
                        }
                        Forms.TransparentMessageBox.HideMessageBox();
                    }
                    catch (Exception ex)
                    {
                        Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                    }
                    break;
                #endregion
                #region Parametry
                case "Parametry":
                    PokazParametry();
                    break;
                #endregion
            }
            grid.Focus();
        }

        /// <summary>
        /// Opens the settings form in the mode matching the view. The unsynchronized view (3) has
        /// no parameters and only shows a message.
        /// </summary>
        void PokazParametry()
        {
            KontrahenciSettingsForm settings = Forms.GetKSetForm();
            Mode mode;
            switch (visibleGridNr)
            {
                case 0:
                    mode = Mode.Szukanie;
                    break;
                case 1:
                    mode = Mode.Historia;
                    break;
                case 2:
                    mode = Mode.Moi;
                    break;
                default:
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Brak parametrów dla tego widoku.", 1, "Ok", null);
                    return;
            }
            settings.Owner = this;
            settings.ShowDialog(mode);

            if (settings.DialogResult == DialogResult.OK)
            {
                // After OK the visible list is reloaded; clearing history also empties the grid.
                // The search view is not reloaded here.
                if (mode == Mode.Moi)
                    grid.SetRows(DataProvider.KhAPI.GetKeepKontrahents(),
                                    Settings.KontrahentFind_poleSortowane);
                if (mode == Mode.Historia)
                {
                    if (settings.ClearHistory)
                    {
                        try
                        {
                            DataProvider.KhAPI.WyczyscCzasyDostepu();
                            grid.SetRows(null, 0);
                        }
                        catch (Exception ex)
                        {
                            Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                        }
                    }
                    else
                        grid.SetRows(DataProvider.KhAPI.GetLastKontrahents(), 0);
                }
            }
            else if (mode == Mode.Moi && settings.zmienioneSortowanie)
            {
                grid.SetRows(DataProvider.KhAPI.GetKeepKontrahents(),
                                   Settings.KontrahentFind_poleSortowane);
            }
        }

        #endregion

        #region Grid Select
        /// <summary>
        /// Zdarzenie zaznaczenia wyniku w Grid.
        /// </summary>
        /// <param name="doubleClick">pokaz menu</param>
        private void GridItemSelected(bool doubleClick, int X, int Y)
        {
            // Handles both single and double clicks. In multiselection it only toggles the row's
            // id in wybrane and its checkbox. In lookup a single click returns the contractor;
            // otherwise the menus are prepared from the VIP state.
            if (grid.SelectedRow == null) return;

            if (multiselection)
            {
                bool chk = ((bool)(grid.SelectedRow[3]));
                int det_idx = (int)grid.SelectedRow[2];
                if (chk) wybrane.Remove(det_idx);
                else wybrane.Add(det_idx);
                grid.EditRow(!chk, 3, det_idx, 2);
                return;
            }


            // If loading fails in lookup mode, the handler falls through to the menu preparation
            // below.
            if (lookup && !doubleClick)
            {
                if (KontrahentDataAvaible())
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
            }

            int rowIndex = (int)grid.SelectedRow[2];
            keep = DataProvider.KhAPI.JestVIPem(rowIndex);

            if (keep == 1)
            {
                contextMenu.SetItems(cMenuItemsUsun);
                menu.SetItems(menuItemsUsun);
            }
            else
            {
                contextMenu.SetItems(cMenuItemsDodaj);
                menu.SetItems(menuItemsDodaj);
            }

            if (doubleClick)
            {
                // Keeps the context menu inside the form. With width 240, menu width 130 and X
                // 150, 150+130 exceeds 240 so X becomes 110. With height 320, menu height 200 and
                // Y 100, 100+200+43 exceeds 320 so Y becomes 120; otherwise it is Y+43.
                int posX = X + contextMenu.Width > this.Width ? this.Width - contextMenu.Width : X;
                int posY = Y + contextMenu.Height + 43 > this.Height ? this.Height - contextMenu.Height : Y + 43;
                contextMenu.Show(posX, posY);
            }
            else
                if (contextMenu.Visible)
                {
                    contextMenu.Visible = false;
                    contextMenu.Focus();
                }
        }
        /// <summary>
        /// Zdarzenie zaznaczenia wyniku w Grid.
        /// </summary>
        private void grid_Select(object sender, Grid.SelectEventArgs e)
        {
            // The vertical position comes from grid.YPos rather than from the event arguments.
            GridItemSelected(e.DoubleClick, e.X, this.grid.YPos);
        }

        #endregion

        #region Grid FunctionEvent, ClickArea

        /// <summary>
        /// Only a confirmed keyboard entry updates the saved key and restarts the search from the
        /// first portion.
        /// </summary>
        private void PokazOknoWyszukiwania()
        {
            Keyboard keyb = Forms.Keyboard;
            keyb.ShowDialogString("Szukaj kontrahenta:", Settings.KontrahentFind_key, 40, KeyboardType.SMALL_LETTERS, false);
            if (keyb.DialogResult == DialogResult.OK)
            {
                Forms.TransparentMessageBox.ShowMessageBox(this, "Proszę czekać", false, null);
                Settings.KontrahentFind_key = keyb.result;
                Find(false, 0, false);
                Forms.TransparentMessageBox.HideMessageBox();
            }

        }

        /// <summary>
        /// Zdarzenie nacisniecia przycisków Grid.
        /// </summary>
        private void grid_FunctionEvent(object sender, int functionNr)
        {
            // Function 0 cycles views 0→1→2→3→0 and saves the new view to Settings.KhMainGridNr
            // for the next ShowDialog. In multiselection the view is fixed, so the same button
            // opens the search instead.
            if (functionNr == 0) //zmiana widoku
            {
                if (multiselection)
                {
                    PokazOknoWyszukiwania();
                    return;
                }

                visibleGridNr = (visibleGridNr + 1) % 4;
                UstawLewyBaton();
                if (visibleGridNr == 0)
                {
                    Forms.TransparentMessageBox.ShowMessageBox(this, "Proszę czekać", false, null);
                    Find(false, 0, false);
                    Forms.TransparentMessageBox.HideMessageBox();
                }
                else
                {
                    SetGrid(false, false);
                }

                Settings.KhMainGridNr = visibleGridNr;
            }
            else // szukaj
            {
                // The other function searches only in the search view.
                if (visibleGridNr == 0)
                {
                    PokazOknoWyszukiwania();
                }
            }
        }
        /// <summary>
        /// Zdarzenie kliknięcia obszaru Grid.
        /// </summary>
        private void grid_ClickArea(object sender, int page, int pageCount)
        {
            contextMenu.Visible = false;
            menu.Visible = false;
            grid.Focus();
        }

        #endregion

        #region KeyDown
        private void KontrahenciMain_KeyDown(object sender, KeyEventArgs e)
        {
            // F1 behaves like confirming the selected row: it loads the contractor and closes with
            // OK. KeyPreview in the designer lets the form see keys before the grid does.
            if (e.KeyData == Keys.F1)
            {
                contextMenu.Visible = false;
                menu.Visible = false;
                if (grid.SelectedRow == null)
                {
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie wybrano kontrahenta.", 1, "Ok", null);
                    return;
                }

                if (KontrahentDataAvaible())
                {
                    DialogResult = DialogResult.OK;
                    return;
                }
            }

            if (e.KeyData == Keys.F2)
            {
                menu.ShowHide();
            }

            if (e.KeyData == Keys.Left)
            {
                contextMenu.Visible = false;
                menu.Visible = false;
                grid.Focus();
            }
        }
        #endregion

        #region Ekran aktywowany
        /// <summary>
        /// Returns focus to the grid whenever the form is activated again, for example after a
        /// child dialog closes.
        /// </summary>
        private void KontrahenciMain_Activated(object sender, EventArgs e)
        {
            grid.Focus();
        }
        #endregion

        #region Zdarzenia Grid-a w trybie wyszukiwania
        /// <summary>
        /// Recomputes the same title as SetGrid case 0 whenever the grid page changes. The search
        /// key is shown only in the search view.
        /// </summary>
        private void grid_visiblePageChanged(object sender, int page, int pageCount)
        {
            string key = string.Empty;
            if (visibleGridNr == 0 && Settings.KontrahentFind_key != null) key = Settings.KontrahentFind_key;

            SetTitle(multiselection ? "Wybierz kontrahentów:" : "Kontrahenci", grid.PageCount > 1 ? subtitle + (key.Length > 0 ? " -" + key : "") + " (" + (nrPorcji * Globals.liczbaStronWPorcji + grid.Page) + "/" + liczbaStron + (ucietoWyniki ? "+)" : ")") : subtitle);
        }

        /// <summary>
        /// The portion index moves before the fetch, so Find uses the new index if the fetch fails.
        /// The old table is disposed only after the new one has been bound.
        /// </summary>
        void grid_NextOrPrevPartNeeded(object sender, bool next)
        {
            stop = false;
            Forms.TransparentMessageBox.ShowMessageBox(this, "Proszę czekać", false, null);
            nrPorcji = next ? nrPorcji + 1 : nrPorcji - 1;
            DataTable prevDataTableFind = dataTableFind;
            dataTableFind = null;
            try
            {
                dataTableFind = DataProvider.KhAPI.GetMoreKontrahents(nrPorcji, false);
                SetGrid(false, !next);
                if (prevDataTableFind != null) prevDataTableFind.Dispose();
            }
            catch (NotAvaibleOfflineException)
            {
                // While online mode is on, the loop waits up to 50 × 200 ms = 10 s for a
                // connection. Every fifth pass the countdown is refreshed: pass 0 shows 10, pass 5
                // shows 9, down to 1 at pass 45. The stop flag ends the wait early. The thread
                // priority is lowered only for the wait.
                if (DataProvider.ConnProvider.WorkOnLine)
                {
                    Thread.CurrentThread.Priority = ThreadPriority.BelowNormal;
                    for (int i = 0; i < 50 && DataProvider.ConnProvider.ConnectionState != EVNENIX.AppCode.ConnectionStateEnum.CONNECTED; i++)
                    {
                        if (stop) break;
                        if (i % 5 == 0)
                        {
                            Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa próba odzyskania połączenia. Jeżeli połączenie nie zostanie odzyskane, wyświetlone zostaną wyniki lokalne...\n" + (10 - i / 5), true, "Przerwij");
                        }
                        Thread.Sleep(200);
                    }
                    Thread.CurrentThread.Priority = ThreadPriority.Normal;
                }
                else
                {
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Pracujesz w wymuszonym trybie off-line. Zostaną wyświetlone dane z lokalnej bazy danych.", 1, "Ok", null);
                }
                // Find runs whether or not the connection came back. It retries online and falls
                // back to local results itself.
                Find(false, nrPorcji, !next);
            }
            catch (Exception)
            {
                Find(false, nrPorcji, !next);
            }
            finally
            {
                Forms.TransparentMessageBox.HideMessageBox();
            }
        }

        /// <summary>
        /// Invoked by the "Przerwij" button of the wait box. It sets stop so the reconnect loop
        /// exits on its next pass, and replaces the box with a version without a button.
        /// </summary>
        public override void MessageBoxButtonClicked()
        {
            stop = true;
            Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa próba odzyskania połączenia. Jeżeli połączenie nie zostanie odzyskane, wyświetlone zostaną wyniki lokalne...", false, null);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer container before the base form.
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
        /// Builds the controls for a 240×320 layout and wires events. Both menus share one item
        /// handler, and all three buttons share button_Click. The SetChildIndex calls fix the
        /// z-order so the menus draw above the grid.
        /// </summary>
        private void InitializeComponent()
        {
            this.btInne = new ColorButton();
            this.grid = new Grid();
            this.contextMenu = new menuTest.ContextMenu();
            this.btDokument = new ColorButton();
            this.menu = new menuTest.ContextMenu();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.button_Click);
            // 
            // panelTytul
            // 
            this.panelTytul.Size = new System.Drawing.Size(196, 40);
            // 
            // btInne
            // 
            this.btInne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btInne.BackColor = System.Drawing.Color.White;
            this.btInne.ButtonText = "...";
            this.btInne.ButtonTextSecondLine = "";
            this.btInne.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btInne.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btInne.Location = new System.Drawing.Point(120, 280);
            this.btInne.Name = "btInne";
            this.btInne.NotPressed = 7;
            this.btInne.Pressed = 6;
            this.btInne.Size = new System.Drawing.Size(120, 40);
            this.btInne.TabIndex = 113;
            this.btInne.Click += new System.EventHandler(this.button_Click);
            // 
            // grid
            // 
            this.grid.Alpha = 1;
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.BackColor = System.Drawing.Color.Lavender;
            this.grid.Combobox = false;
            this.grid.EmptyText = "";
            this.grid.HeaderHeight = 0;
            this.grid.Location = new System.Drawing.Point(0, 40);
            this.grid.Name = "grid";
            this.grid.Page = 1;
            this.grid.RowHeight = 40;
            this.grid.Size = new System.Drawing.Size(240, 240);
            this.grid.TabIndex = 132;
            this.grid.Typ = GridType.KontrahenciMain;
            this.grid.UnderlineSelected = true;
            this.grid.Visible1Fun = 0;
            this.grid.Visible2Fun = 0;
            this.grid.VisibleColumn = 1;
            this.grid.Select += new Grid.SelectDelegate(this.grid_Select);
            this.grid.ClickArea += new Grid.GridAreaClick(this.grid_ClickArea);
            this.grid.visiblePageChanged += new Grid.VisiblePageChanged(this.grid_visiblePageChanged);
            this.grid.FunctionEvent += new Grid.FunctionDelegate(this.grid_FunctionEvent);
            this.grid.NextOrPrevPartNeeded += new Grid.NeedsNextOrPrevPart(this.grid_NextOrPrevPartNeeded);
            // 
            // contextMenu
            // 
            this.contextMenu.BackColor = System.Drawing.Color.White;
            this.contextMenu.Location = new System.Drawing.Point(23, 70);
            this.contextMenu.LowerBoundBmp = 78;
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.NotSelectedItemBmp = 75;
            this.contextMenu.SelectedItemBmp = 76;
            this.contextMenu.SeparatorBmp = 77;
            this.contextMenu.Size = new System.Drawing.Size(130, 200);
            this.contextMenu.TabIndex = 134;
            this.contextMenu.UpperBoundBmp = 77;
            this.contextMenu.Visible = false;
            this.contextMenu.itemSelected += new menuTest.ContextMenu.ContextMenuDelegate(this.contextMenu1_itemSelected);
            // 
            // btDokument
            // 
            this.btDokument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDokument.BackColor = System.Drawing.Color.White;
            this.btDokument.ButtonText = "Transakcja";
            this.btDokument.ButtonTextSecondLine = "";
            this.btDokument.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btDokument.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btDokument.Location = new System.Drawing.Point(0, 280);
            this.btDokument.Name = "btDokument";
            this.btDokument.NotPressed = 64;
            this.btDokument.Pressed = 65;
            this.btDokument.Size = new System.Drawing.Size(120, 40);
            this.btDokument.TabIndex = 135;
            this.btDokument.Click += new System.EventHandler(this.button_Click);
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
            this.menu.Separators = new int[] { 3, 4 };
            this.menu.Size = new System.Drawing.Size(130, 240);
            this.menu.TabIndex = 137;
            this.menu.UpperBoundBmp = 77;
            this.menu.Visible = false;
            this.menu.itemSelected += new menuTest.ContextMenu.ContextMenuDelegate(this.contextMenu1_itemSelected);
            // 
            // KontrahenciMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.contextMenu);
            this.Controls.Add(this.btInne);
            this.Controls.Add(this.menu);
            this.Controls.Add(this.btDokument);
            this.Controls.Add(this.grid);
            this.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.ForeColor = System.Drawing.SystemColors.Highlight;
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "KontrahenciMain";
            this.Text = "";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.KontrahenciMain_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KontrahenciMain_KeyDown);
            this.Controls.SetChildIndex(this.grid, 0);
            this.Controls.SetChildIndex(this.btDokument, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.menu, 0);
            this.Controls.SetChildIndex(this.btInne, 0);
            this.Controls.SetChildIndex(this.contextMenu, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
