/*
 * Shows the locally stored print files in a paged grid and lets the user print, open, delete one
 * or all of them, or change the list parameters. The bottom "..." menu and the double-tap context
 * menu hold the same items and share one handler, which dispatches by item text. ShowDialog
 * subscribes to the printer status event of DataProvider.WydrAPI and the back button unsubscribes.
 * While subscribed, status changes drive TransparentMessageBox, and the button on the printing box
 * reaches MessageBoxButtonClicked to stop the print. Fill loads the rows and sets the page counter
 * in the title, and grid_visiblePageChanged keeps that counter current.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using EVNENIX;
using static EVNENIX.Forms;
using EVNENIX.AppCode;
using SubiektGTMobile.AppCode;
using Wydruki;

namespace SubiektGTMobile
{
    public class WydrukiEksplorer : MasterForm
    {
        EventHandler<StatusEventArgs> ZmianaStatusuDrukarkiEventHandler;
        private IContainer components;
        private menuTest.ContextMenu contextMenu;
        private string[] menuString = { "Drukuj na drukarce", "Otwórz", "Usuń", "Usuń wszystko", "Parametry" };
        private ColorButton btInne;
        private menuTest.ContextMenu menu;
        private ColorButton btDokument;
        private Grid grid;

		public WydrukiEksplorer()
		{
			InitializeComponent();
			SetTitle("Wydruki");
			menu.SetItems(menuString);
			contextMenu.SetItems(menuString);

            // The two bottom buttons each take half the width, and btInne sits in the right half.
            btDokument.Width = this.Width / 2;
            btInne.Width = this.Width / 2;
            btInne.Location = new Point(this.Width / 2, btInne.Location.Y);
            // With ScaleFactor 1, Width 240 and Height 320, this gives (120, 80), the position set
            // in InitializeComponent, so the 80-pixel menu opens above btInne.
            menu.Location = new Point(this.Width/2, (int)(this.Height - 240*EVNENIX.AppCode.PDA.ScaleFactor));
            // Kept in a field so that ShowDialog adds and bt_MouseDown removes the same delegate.
            ZmianaStatusuDrukarkiEventHandler = new EventHandler<StatusEventArgs>(WydrAPI_ZmianaStatusuDrukarki);

		}

        /// <summary>
        /// Covers six statuses. Progress states show a box, only koniecOk hides it, and errors and
        /// przerwano replace it with a modal Ok dialog. Any other status leaves the current box as
        /// it is.
        /// </summary>
        void WydrAPI_ZmianaStatusuDrukarki(object sender, Wydruki.StatusEventArgs e)
        {
            // Invoke runs the body on the form's thread, so the message box is always touched
            // there, whichever thread raises the status event.
            this.Invoke(new MethodInvoker(() =>
            {
                switch (e.Status)
                {
                    case Wydruki.StatusEnum.drukuje:
                        // Only this progress box gets the "Przerwij" button; pressing it reaches
                        // MessageBoxButtonClicked, which asks WydrAPI to stop printing.
                        TransparentMessageBox.ShowMessageBox(this, e.Info, true, "Przerwij");
                        break;
                    case Wydruki.StatusEnum.przygotowuje:
                        TransparentMessageBox.ShowMessageBox(this, e.Info, false, null);
                        break;
                    case Wydruki.StatusEnum.koniecBlad:
                        TransparentMessageBox.ShowDialogMessageBox(this, "Błąd: " + e.Info, 1, "Ok", null);
                        break;
                    case Wydruki.StatusEnum.koniecOk:
                        TransparentMessageBox.HideMessageBox();
                        break;
                    case Wydruki.StatusEnum.przerwano:
                        TransparentMessageBox.ShowDialogMessageBox(this, "Przerwano", 1, "Ok", null);
                        break;
                    case Wydruki.StatusEnum.trwaPrzerywanie:
                        TransparentMessageBox.ShowMessageBox(this, "Trwa przerywanie...",false,null);
                        break;
                }
            }));
        }

		/// <summary>
		/// Because this method hides Form.ShowDialog with new instead of overriding it, the
		/// subscription and Fill only happen when the call is made through a WydrukiEksplorer
		/// reference. The list is rebuilt on every showing.
		/// </summary>
		public new DialogResult ShowDialog()
		{
		    // This is added on every ShowDialog and removed only when btPowrot is pressed, so the
		    // two must stay paired or the handler piles up.
		    DataProvider.WydrAPI.ZmianaStatusuDrukarki += ZmianaStatusuDrukarkiEventHandler;
            
			Fill();
			grid.Show1Icon(-1);
			grid.Show2Icon(-1);

			return base.ShowDialog();
		}

		private void Fill()
		{
			// The flag after the sort key is false only when Wydruki_sortBy is 1. Filling always
			// starts on page 1, so the title counter begins at "1/".
			grid.SetRows(DocFilesManager.GetWydruki(Settings.Wydruki_showPDF,Settings.Wydruki_showTXT),
                Settings.Wydruki_sortBy, Settings.Wydruki_sortBy != 1);

            // A page counter appears in the title only when there is more than one page.
            if (grid.PageCount > 1)
                SetTitle("Wydruki", "1/" + grid.PageCount);
            else 
                SetTitle("Wydruki");
		}

        /// <summary>
        /// btPowrot, btInne and btDokument all use this handler. Setting DialogResult on btPowrot
        /// ends the modal loop started in ShowDialog.
        /// </summary>
        private void bt_MouseDown(object sender, MouseEventArgs e)
        {
            ColorButton bt = (ColorButton)sender;
            if (bt == btPowrot)
            {
                DataProvider.WydrAPI.ZmianaStatusuDrukarki -= ZmianaStatusuDrukarkiEventHandler;
                contextMenu.Visible = false;
                menu.Visible = false;
                this.DialogResult = DialogResult.Cancel;
            }
            else if (bt == btInne)
                menu.ShowHide();
            // This is a separate if rather than an else branch, but the sender matches at most one
            // button, so it runs only for btDokument.
            if (bt == btDokument)
                Drukuj();
            // Give focus back to the grid unless the menu is open.
            if (!menu.Visible)
                grid.Focus();
        }

        private void contextMenu_itemSelected(object sender, menuTest.ContextMenuEventArgs e)
        {
            // Items are matched by their text, so any change to menuString needs the same change
            // here. Both menus feed this handler.
            if (e.SelectedItemValue != null)
                switch (e.SelectedItemValue)
                {
                    case "Drukuj na drukarce":
                        Drukuj();
                        break;
                    case "Usuń":
                        Usun();
                        break;
                    case "Usuń wszystko":
                        UsunWszystko();
                        break;
                    case "Otwórz":
                        Otworz();
                        break;
                    case "Parametry":
                        // The parameters form is a shared instance from Forms, so its Owner is set
                        // again on each use.
                        var wset = Forms.wydrukiSet;
                        wset.Owner = this;
                        wset.ShowDialog(true);
                        // Reload the list, since the parameters dialog can change the PDF/TXT
                        // filter and the sort.
                        Fill();
                        break;
                }
            grid.Focus();
        }

        /// <summary>
        /// Column 0 of the selected row holds the file name and column 2 its type. The "TXT"
        /// comparison is exact and case-sensitive, so other types get the refusal dialog. After the
        /// call, progress is reported through the status events handled in
        /// WydrAPI_ZmianaStatusuDrukarki.
        /// </summary>
        private void Drukuj()
        {
            if (grid.SelectedRow != null)
            {
                //tylko dla pliku tekstowego
                if (grid.SelectedRow[2].Equals("TXT"))
                {
                    try
                    {
                        // The path is built by plain concatenation, so Wydruki_path has to end
                        // with a separator.
                        DataProvider.WydrAPI.OperacjaNaPlikuWydruku_LokalnyPlik(WydrukAPI.AkcjaEnum.drukuj, Settings.Wydruki_path + grid.SelectedRow[0]);
                    }
                    catch (Exception ex)
                    {
                        TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                    }
                }
                else
                    TransparentMessageBox.ShowDialogMessageBox(this, EVNENIX.AppCode.Globals.NazwaAplikacji + " umożliwia drukowanie tylko plików w formacie TXT", 1, "Anuluj", null);
            }
        }

        /// <summary>
        /// If DeleteFile throws, the row stays selected and its error text is shown.
        /// </summary>
        private void Usun()
        {
            if (grid.SelectedRow != null)
            {
                try
                {
                    DocFilesManager.DeleteFile(grid.SelectedRow[0].ToString());
                    // The row is removed only after the delete succeeds, so the list matches the
                    // disk.
                    grid.RemoveSelectedRow();
                }
                catch (Exception ex)
                {
                    TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                }
            }
        }

        /// <summary>
        /// No row needs to be selected. Every file is removed, and the grid is then given a null
        /// table.
        /// </summary>
        private void UsunWszystko()
        {
            try
            {
                DocFilesManager.DeleteAll();
                // The grid is cleared only if DeleteAll did not throw.
                grid.SetRows((DataTable)null, -1);
            }
            catch (Exception ex)
            {
                TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
            }
        }

        /// <summary>
        /// The catch takes every exception and shows one fixed message that points to the print
        /// settings, not the exception text.
        /// </summary>
        private void Otworz()
        {
            if (grid.SelectedRow != null)
            {
                try
                {
                    TransparentMessageBox.ShowMessageBox(this, "Trwa otwieranie pliku...", false, null);
                    DocFilesManager.OpenFileInExternalApplication(Settings.Wydruki_path + grid.SelectedRow[0]);
                    // On failure the error dialog takes the place of this progress box.
                    TransparentMessageBox.HideMessageBox();
                }
                catch
                {
                    TransparentMessageBox.ShowDialogMessageBox(this, "Nie udało się otworzyć pliku. Sprawdź ustawienia wydruków.", 1, "Ok", null);
                }
            }
        }

        private void grid_Select(object sender, Grid.SelectEventArgs e)
        {
            // The context menu opens only on a double tap. For example, with Height 320, menu
            // height 40 and YPos 260, 260 + 40 + 43 = 343 > 320, so y becomes 280.
            if (e.DoubleClick)
            {
                // Keep the context menu on screen. For example, with Width 240, menu width 120 and
                // a tap at x 150, 150 + 120 > 240, so x becomes 120.
                int x = e.X + contextMenu.Width > Width ? Width - contextMenu.Width : e.X;
                // The menu opens 43 pixels below the row, or is pushed up so that it ends at the
                // form's bottom edge.
                int y = grid.YPos + contextMenu.Height + 43 > Height ? Height - contextMenu.Height : grid.YPos + 43;
                contextMenu.Show(x, y);
            }
            else
            {
                // A single tap closes an open context menu instead of opening it.
                if (contextMenu.Visible)
                {
                    contextMenu.Visible=false;
                    contextMenu.Focus();
                }              
            }
        }

        /// <summary>
        /// Tapping an empty area of the grid closes both menus. The page arguments are not used
        /// here.
        /// </summary>
        private void grid_ClickArea(object sender, int page, int pageCount)
        {
            contextMenu.Visible = false;
            menu.Visible = false;
            grid.Focus();
        }

        /// <summary>
        /// Same title format as Fill, so the counter reads, for example, "2/3" and disappears when
        /// there is only one page.
        /// </summary>
        private void grid_visiblePageChanged(object sender, int page, int pageCount)
        {
            if (pageCount > 1)
                SetTitle("Wydruki", page + "/" + pageCount);
            else
                SetTitle("Wydruki");
        }

        /// <summary>
        /// The base form calls this when the button on a message box is pressed. In this form only
        /// the "drukuje" box has a button ("Przerwij"), so the call asks WydrAPI to stop the
        /// current print.
        /// </summary>
        public override void MessageBoxButtonClicked()
        {
            DataProvider.WydrAPI.PrzerwijDrukowanie();
        }


        /// <summary>
        /// Releases the components container when it exists, then lets MasterForm dispose the rest.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose( disposing );
        }
	
        /// <summary>
        /// Lays the controls out for a 240×320 client area, and the constructor then resizes the
        /// bottom buttons from the real Width. btPowrot and panelTytul are inherited from
        /// MasterForm. Each SetChildIndex(…, 0) moves a control to the front, so after this
        /// sequence contextMenu is topmost, then btInne, menu, btDokument and grid, with the
        /// inherited title controls behind them.
        /// </summary>
        private void InitializeComponent()
        {
            this.contextMenu = new menuTest.ContextMenu();
            this.btInne = new EVNENIX.ColorButton();
            this.menu = new menuTest.ContextMenu();
            this.btDokument = new EVNENIX.ColorButton();
            this.grid = new EVNENIX.Grid();
            this.SuspendLayout();

            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.MouseDown += new MouseEventHandler(this.bt_MouseDown);

            this.contextMenu.BackColor = System.Drawing.Color.White;
            this.contextMenu.Location = new System.Drawing.Point(29, 81);
            this.contextMenu.LowerBoundBmp = ((uint)(78u));
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.NotSelectedItemBmp = ((uint)(75u));
            this.contextMenu.SelectedItemBmp = ((uint)(76u));
            this.contextMenu.SeparatorBmp = ((uint)(77u));
            this.contextMenu.Size = new System.Drawing.Size(120, 40);
            this.contextMenu.TabIndex = 147;
            this.contextMenu.UpperBoundBmp = ((uint)(77u));
            this.contextMenu.Visible = false;
            this.contextMenu.itemSelected += new menuTest.ContextMenu.ContextMenuDelegate(this.contextMenu_itemSelected);
            // 
            // btInne
            // 
            this.btInne.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btInne.BackColor = System.Drawing.Color.White;
            this.btInne.ButtonText = "...";
            this.btInne.ButtonTextSecondLine = "";
            this.btInne.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Regular);
            this.btInne.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btInne.Location = new System.Drawing.Point(120, 280);
            this.btInne.Name = "btInne";
            this.btInne.NotPressed = ((uint)(7u));
            this.btInne.Pressed = ((uint)(6u));
            this.btInne.Size = new System.Drawing.Size(120, 40);
            this.btInne.TabIndex = 148;
            this.btInne.MouseDown += new MouseEventHandler(this.bt_MouseDown);
            // 
            // menu
            // 
            this.menu.BackColor = System.Drawing.Color.AliceBlue;
            this.menu.Location = new System.Drawing.Point(120, 80);
            this.menu.LowerBoundBmp = ((uint)(78u));
            this.menu.Name = "menu";
            this.menu.NotSelectedItemBmp = ((uint)(75u));
            this.menu.SelectedItemBmp = ((uint)(76u));
            this.menu.SeparatorBmp = ((uint)(77u));
            int[] l = { 1 };
            this.menu.Separators = l;
            this.menu.Size = new System.Drawing.Size(120, 80);
            this.menu.TabIndex = 151;
            this.menu.UpperBoundBmp = ((uint)(77u));
            this.menu.Visible = false;
            this.menu.itemSelected += new menuTest.ContextMenu.ContextMenuDelegate(this.contextMenu_itemSelected);
            // 
            // btDokument
            // 
            this.btDokument.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.btDokument.BackColor = System.Drawing.Color.White;
            this.btDokument.ButtonText = "Drukuj na drukarce";
            this.btDokument.ButtonTextSecondLine = "";
            this.btDokument.Font = new System.Drawing.Font("Tahoma", 10f, System.Drawing.FontStyle.Regular);
            this.btDokument.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btDokument.Location = new System.Drawing.Point(0, 280);
            this.btDokument.Name = "btDokument";
            this.btDokument.NotPressed = ((uint)(64u));
            this.btDokument.Pressed = ((uint)(65u));
            this.btDokument.Size = new System.Drawing.Size(120, 40);
            this.btDokument.TabIndex = 150;
            this.btDokument.MouseDown += new MouseEventHandler(this.bt_MouseDown);
            // 
            // grid
            // 
            this.grid.Alpha = 1;
            this.grid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grid.Combobox = false;
            this.grid.EmptyText = "Brak wydruków";
            this.grid.HeaderHeight = 0;
            this.grid.Location = new System.Drawing.Point(0, 40);
            this.grid.Name = "grid";
            this.grid.Page = 1;
            this.grid.RowHeight = 40;
            this.grid.Size = new System.Drawing.Size(240, 240);
            this.grid.TabIndex = 149;
            this.grid.Typ = EVNENIX.GridType.Wydruki;
            this.grid.UnderlineSelected = true;
            this.grid.Visible1Fun = 0;
            this.grid.Visible2Fun = 0;
            this.grid.VisibleColumn = 1;
            this.grid.Select += new EVNENIX.Grid.SelectDelegate(this.grid_Select);
            this.grid.ClickArea += new EVNENIX.Grid.GridAreaClick(this.grid_ClickArea);
            this.grid.visiblePageChanged += new EVNENIX.Grid.VisiblePageChanged(this.grid_visiblePageChanged);
            // 
            // WydrukiEksplorer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.contextMenu);
            this.Controls.Add(this.btInne);
            this.Controls.Add(this.menu);
            this.Controls.Add(this.btDokument);
            this.Controls.Add(this.grid);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "WydrukiEksplorer";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.grid, 0);
            this.Controls.SetChildIndex(this.btDokument, 0);
            this.Controls.SetChildIndex(this.menu, 0);
            this.Controls.SetChildIndex(this.btInne, 0);
            this.Controls.SetChildIndex(this.contextMenu, 0);
            this.ResumeLayout(false);
        }
    }
}
