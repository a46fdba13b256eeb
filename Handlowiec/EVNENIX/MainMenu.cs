/*
 * Main menu form of a handheld sales app. It paints a scaled background with a tiled strip below
 * it and opens other forms as modal dialogs from five panel buttons and a seven-item context menu.
 * Load starts the data provider and shows a title dialog that can lead straight to the document
 * list. The podtrzymuj flag is shared by the keep-alive thread, the exit/minimize choice and
 * Activated. Minimizing clears it so the thread idles, and reactivation sets it again. Errors from
 * button actions are caught in MenuClick and shown as messages.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace EVNENIX 
{
	public class MainMenu : MasterForm
	{
		#region props

		/// <summary>
		/// Off-screen buffer and its Graphics (gr) are created and disposed inside each OnPaint
		/// call, so nothing is held between paints.
		/// </summary>
		private Bitmap bufor;
		private Bitmap background;
		private Bitmap dodatek;
		private Graphics gr;
		private Rectangle bgRect;

		/// <summary>
		/// Written on the UI thread and read by PodtrzymujWatek; while true the thread calls
		/// ForcePower every 10 seconds.
		/// </summary>
		private bool podtrzymuj = true;
		
		#endregion

		#region ctor

		public MainMenu() 
		{
			InitializeComponent();

			contextMenu1.SetItems(new string[] {	"Konfiguracja", "Wydruki", "Synchronizacja",
														"Podsumowanie", "O programie", 
														"Pomoc", "Wyjście" });

			this.background = SubiektGTMobile.AppCode.BitmapProvider.bitmaps[47];
			// Full width by the top 320 design units scaled; with ScaleFactor 2 the height is 640.
			this.bgRect = new Rectangle(0, 0, Width, (int)(320 * AppCode.PDA.ScaleFactor));

			this.dodatek = SubiektGTMobile.AppCode.BitmapProvider.bitmaps[83];

            // As a background thread it does not keep the process alive once the foreground
            // threads end.
            new System.Threading.Thread(PodtrzymujWatek) { IsBackground = true }.Start();
			// Centres the 240-unit-wide panel horizontally: Width 480 and ScaleFactor 1 give x =
			// (480 - 240) / 2 = 120.
			panel1.Location = new Point((int)(this.Width - 240 * AppCode.PDA.ScaleFactor) / 2, panel1.Location.Y);
        }

		#endregion

		#region eventhandlers

		protected override void OnPaint(PaintEventArgs e)
		{
			this.bufor = new Bitmap(Width, Height);
			this.gr = Graphics.FromImage((Image)this.bufor);

			// Source and destination rectangles are equal, so the top of the background is copied
			// 1:1.
			gr.DrawImage(this.background, this.bgRect, this.bgRect, GraphicsUnit.Pixel);

			// Tiles the top strip of dodatek below the background until Height is reached; with
			// ScaleFactor 1 and Height 600, strips start at 320, 420 and 520, and the last is
			// clipped at the bitmap edge.
			for (int i = (int)(320 * AppCode.PDA.ScaleFactor); i < Height; i += (int)(100 * AppCode.PDA.ScaleFactor))
			{
				gr.DrawImage(this.dodatek, new Rectangle(0, i, Width, (int)(100 * AppCode.PDA.ScaleFactor)), 
					new Rectangle(0, 0, Width, (int)(100 * AppCode.PDA.ScaleFactor)), GraphicsUnit.Pixel);
			}

			Graphics windowGr = e.Graphics;
			windowGr.DrawImage((Image)this.bufor, 0, 0);

			windowGr.Dispose();
			windowGr = null;
			bufor.Dispose();
			this.bufor = null;
			gr.Dispose();
			this.gr = null;
		}

		/// <summary>
		/// Never returns. When the flag is false it re-checks every second; when true it forces
		/// power and then waits 10 seconds.
		/// </summary>
		private void PodtrzymujWatek()
		{
            while (true)
            {
                if (!podtrzymuj)
                {
                    System.Threading.Thread.Sleep(1000);
                    continue;
                }
                AppCode.PDA.ForcePower();
                System.Threading.Thread.Sleep(10000);
            }
		}

		#region button clicks

		/// <summary>
		/// Branches on which button raised Click; a sender that is not a ColorButton throws on the
		/// cast and lands in the general catch.
		/// </summary>
		private void MenuClick(object sender, EventArgs e)
		{
			try
			{
				ColorButton source = (ColorButton)sender;

                if (source == btK)
                {
                    KontrahenciMain kontrahenci = Forms.GetKontrahenciMainForm();
                    kontrahenci.Owner = this;

                    // The loading notice is shown before the modal dialog blocks.
                    Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa wczytywanie danych...", false);

                    kontrahenci.ShowDialog(false, null);

                    // Only a confirmed contractor choice opens a transaction for that contractor.
                    if (kontrahenci.DialogResult == DialogResult.OK)
                    {
                        Transakcja transakcja = Forms.GetTransakcjaForm();
                        transakcja.Owner = this;
                        transakcja.ShowDialog(kontrahenci.Kontrahent, this);
                    }
                }
                else if (source == btT)
                {
                    TowaryMain towaryMain = Forms.GetTowaryMainForm();
                    towaryMain.Owner = this;

                    Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa wczytywanie danych...", false);

                    towaryMain.ShowDialog(false);

                    if (towaryMain.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        Transakcja transakcja = Forms.GetTransakcjaForm();
                        transakcja.Owner = this;
                        transakcja.ShowDialog(towaryMain.Towar, towaryMain.Ilosc, this);

                        // Notifies the goods form that the transaction started from it has
                        // finished.
                        Forms.towaryMain.KoniecTransakcji();
                    }
                }
                else if (source == btS)
                {
                    Transakcja transakcja = Forms.GetTransakcjaForm();
                    transakcja.Owner = this;
                    transakcja.ShowDialog(this);

                    Forms.towaryMain.KoniecTransakcji();
                }
                else if (source == btDokumenty)
                {
                    SubiektGTMobile.DokumentyList dokList = Forms.GetDokumentyList();
                    dokList.Owner = this;
                    Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa wczytywanie dokumentów...", false);
                    // Same call as PokazBufor except the last argument, which is false here and
                    // true there.
                    dokList.ShowDialog(-1, null, false);
                }
                else if (source == btDokNowe)
                {
                    PokazBufor();
                }
            }
			catch (System.Data.SqlServerCe.SqlCeException ex)
			{
				// A storage-shortage SQL CE error is replaced with advice to compact the database;
				// any other SQL CE message is shown as is.
				string msg = (ex.Message.StartsWith("Not enough storage is avaible") ?
					"Należy skompaktować bazę danych" : ex.Message);

                Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Wystąpił błąd: " + msg, 1, "Ok");
			}
			catch (Exception ex)
			{
				MessageBox.Show("Wystąpił błąd: " + ex.Message);
			}
		}

        private void PokazBufor()
        {
            SubiektGTMobile.DokumentyList dokList = Forms.GetDokumentyList();
            dokList.Owner = this;
            Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa wczytywanie dokumentów...", false);
            dokList.ShowDialog(-1, null, true);
        }

		#endregion

		#region init other forms

		/// <summary>
		/// The data provider is started before the title dialog, and the document list opens right
		/// after it if the title form asks for it.
		/// </summary>
		private void MainMenu_Load(object sender, EventArgs e)
		{
			AppCode.DataProvider.Start();

			TitleForm titleForm = new TitleForm();

			titleForm.Owner = this;
			titleForm.ShowDialog();
			if (titleForm.PokazBufor)
			{
				this.PokazBufor();
			}
		}

		#endregion

		#region context menu

		/// <summary>
		/// Item numbers follow the order passed to SetItems, from 0 for Konfiguracja to 6 for
		/// Wyjście.
		/// </summary>
		private void contextMenu1_itemSelected(object sender, menuTest.ContextMenuEventArgs e)
		{
			int itemNr = e.SelecedItemNr;

			switch (itemNr)
			{
				case 0:
					SubiektGTMobile.SetForm setForm = Forms.setForm;
					setForm.Owner = this;
					setForm.ShowDialog();
					break;
				
				case 1:
					SubiektGTMobile.WydrukiEksplorer wydrukiEksplorer = Forms.wydrukiEksplorer;
					wydrukiEksplorer.Owner = this;
					wydrukiEksplorer.ShowDialog();
					break;

				case 2:
					SubiektGTMobile.SyncForm syncForm = Forms.syncForm;
					syncForm.Owner = this;
					syncForm.ShowDialog(null, null);
					break;
				
				case 3:
                    Forms.TransparentMessageBox.ShowMessageBox(this, "Proszę czekać...", false);
					SubiektGTMobile.KasaForm kasaForm = new SubiektGTMobile.KasaForm();
					kasaForm.Owner = this;
					kasaForm.ShowDialog();

					break;

				case 4:
					SubiektGTMobile.About about = new SubiektGTMobile.About();
					about.Owner = this;
					about.ShowDialog();
					about.Dispose();

					break;
				
				case 5:
					// Under Mono the desktop's opener shows the page; on the device, its shell.
					if (Environment.OSVersion.Platform == PlatformID.Unix)
						System.Diagnostics.Process.Start("xdg-open", "\"" + AppCode.PDA.Path.Replace('\\', '/') + "/pomoc.htm\"");
					else
						System.Diagnostics.Process.Start(AppCode.PDA.Path + @"\pomoc.htm", "");
					break;

                case 6:
                    // exit/min
                    DialogResult exitMinRes = Forms.TransparentMessageBox.ShowDialogMessageBox(this,
                        "Aby wyjść z programu, wybierz \"Wyjdź\"\nAby zminimalizować, kliknij \"Min.\"",
                        2, "Min.", "Wyjdź");
                    // OK comes from the first button, "Min.", so it minimizes; any other result
                    // closes the program.
                    if (exitMinRes == DialogResult.OK)
                    {
                        // Pauses the keep-alive loop before minimizing; MainMenu_Activated turns
                        // it back on.
                        podtrzymuj = false;
                        AppCode.PDA.Minimalizuj(this);
                    }
                    else
                    {
                        Forms.TransparentMessageBox.ShowMessageBox(this, "Zamykanie programu...", false);
                        this.CloseApplication();
                    }
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// The menu button toggles the context menu; a tap on the form itself hides it.
		/// </summary>
		private void btMenu_MouseDown(object sender, MouseEventArgs e)
		{
			contextMenu1.ShowHide();
		}

		private void MainMenu_MouseDown(object sender, MouseEventArgs e)
		{
			contextMenu1.Hide();
		}

		#endregion

		#region Activate/Deactivate
		private void MainMenu_Activated(object sender, EventArgs e)
		{
			// After a minimize, forces power once at once, then lets the thread resume its
			// 10-second cycle.
			if (!this.podtrzymuj)
			{
				AppCode.PDA.ForcePower();
				this.podtrzymuj = true;
			}
		}
		#endregion

		#endregion

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
		private ColorButton btK;
		private ColorButton btT;
		private ColorButton btMenu;
		private ColorButton btDokumenty;
		private ColorButton btDokNowe;
		private ColorButton btS;
		private menuTest.ContextMenu contextMenu1;
		private System.Windows.Forms.Timer timerPodtrzymywacz;
		private System.Windows.Forms.Panel panel1;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Layout is in a 240x320 design space scaled by DPI. The inherited btPowrot is hidden but
		/// wired to the menu toggle. The last SetChildIndex calls leave btMenu topmost with
		/// contextMenu1 below it, so the menu draws over the panel.
		/// </summary>
		private void InitializeComponent()
		{
			this.btK = new ColorButton();
			this.btT = new ColorButton();
			this.btMenu = new ColorButton();
			this.btDokumenty = new ColorButton();
			this.btDokNowe = new ColorButton();
			this.btS = new ColorButton();
			this.contextMenu1 = new menuTest.ContextMenu();
			this.timerPodtrzymywacz = new System.Windows.Forms.Timer();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// btPowrot
			// 
			this.btPowrot.ButtonText = "__";
			this.btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
			this.btPowrot.Visible = false;
			this.btPowrot.MouseDown += new MouseEventHandler(this.btMenu_MouseDown);
			// 
			// btK
			// 
			this.btK.BackColor = Color.White;
			this.btK.ButtonText = "";
			this.btK.ButtonTextSecondLine = "";
			this.btK.ForeColor = SystemColors.Highlight;
			this.btK.Location = new Point(0, 123);
			this.btK.Name = "btK";
			this.btK.NotPressed = 40;
			this.btK.Pressed = 45;
			this.btK.Size = new Size(118, 68);
			this.btK.TabIndex = 51;
			this.btK.Click += new EventHandler(this.MenuClick);
			// 
			// btT
			// 
			this.btT.BackColor = Color.White;
			this.btT.ButtonText = "";
			this.btT.ButtonTextSecondLine = "";
			this.btT.ForeColor = SystemColors.Highlight;
			this.btT.Location = new Point(118, 123);
			this.btT.Name = "btT";
			this.btT.NotPressed = 41;
			this.btT.Pressed = 46;
			this.btT.Size = new Size(122, 68);
			this.btT.TabIndex = 54;
			this.btT.Click += new EventHandler(this.MenuClick);
			// 
			// btMenu
			// 
			this.btMenu.BackColor = Color.White;
			this.btMenu.ButtonText = "";
			this.btMenu.ButtonTextSecondLine = "";
			this.btMenu.Font = new Font("Tahoma", 11F, FontStyle.Regular);
			this.btMenu.ForeColor = SystemColors.Highlight;
			this.btMenu.Location = new Point(0, 0);
			this.btMenu.Name = "btMenu";
			this.btMenu.NotPressed = 37;
			this.btMenu.Pressed = 38;
			this.btMenu.Size = new Size(65, 40);
			this.btMenu.TabIndex = 72;
			this.btMenu.MouseDown += new MouseEventHandler(this.btMenu_MouseDown);
			// 
			// btDokumenty
			// 
			this.btDokumenty.BackColor = Color.White;
			this.btDokumenty.ButtonText = "";
			this.btDokumenty.ButtonTextSecondLine = "";
			this.btDokumenty.ForeColor = SystemColors.Highlight;
			this.btDokumenty.Location = new Point(0, 63);
			this.btDokumenty.Name = "btDokumenty";
			this.btDokumenty.NotPressed = 31;
			this.btDokumenty.Pressed = 43;
			this.btDokumenty.Size = new Size(118, 60);
			this.btDokumenty.TabIndex = 124;
			this.btDokumenty.Click += new EventHandler(this.MenuClick);
			// 
			// btDokNowe
			// 
			this.btDokNowe.BackColor = Color.White;
			this.btDokNowe.ButtonText = "";
			this.btDokNowe.ButtonTextSecondLine = "";
			this.btDokNowe.ForeColor = SystemColors.Highlight;
			this.btDokNowe.Location = new Point(118, 63);
			this.btDokNowe.Name = "btDokNowe";
			this.btDokNowe.NotPressed = 39;
			this.btDokNowe.Pressed = 44;
			this.btDokNowe.Size = new Size(122, 60);
			this.btDokNowe.TabIndex = 125;
			this.btDokNowe.Click += new EventHandler(this.MenuClick);
			// 
			// btS
			// 
			this.btS.BackColor = Color.White;
			this.btS.ButtonText = "";
			this.btS.ButtonTextSecondLine = "";
			this.btS.Font = new Font("Tahoma", 11F, FontStyle.Regular);
			this.btS.ForeColor = SystemColors.Highlight;
			this.btS.Location = new Point(0, 0);
			this.btS.Name = "btS";
			this.btS.NotPressed = 30;
			this.btS.Pressed = 42;
			this.btS.Size = new Size(240, 63);
			this.btS.TabIndex = 57;
			this.btS.Click += new EventHandler(this.MenuClick);
			// 
			// contextMenu1
			// 
			this.contextMenu1.Location = new Point(0, 40);
			this.contextMenu1.LowerBoundBmp = 78;
			this.contextMenu1.Name = "contextMenu1";
			this.contextMenu1.NotSelectedItemBmp = 75;
			this.contextMenu1.SelectedItemBmp = 76;
			this.contextMenu1.SeparatorBmp = 77;
			this.contextMenu1.Separators = new int[] { 3 };
			this.contextMenu1.Size = new Size(150, 150);
			this.contextMenu1.TabIndex = 126;
			this.contextMenu1.UpperBoundBmp = 77;
			this.contextMenu1.itemSelected += new menuTest.ContextMenu.ContextMenuDelegate(this.contextMenu1_itemSelected);
			// 
			// timerPodtrzymywacz
			// 
			this.timerPodtrzymywacz.Interval = 10000;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btS);
			this.panel1.Controls.Add(this.btT);
			this.panel1.Controls.Add(this.btDokNowe);
			this.panel1.Controls.Add(this.btK);
			this.panel1.Controls.Add(this.btDokumenty);
			this.panel1.Location = new Point(0, 108);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(240, 191);
			// 
			// MainMenu
			// 
			this.AutoScaleDimensions = new SizeF(96F, 96F);
			this.AutoScaleMode = AutoScaleMode.Dpi;
			this.BackColor = Color.FromArgb(201, 208, 212);
			this.ClientSize = new Size(240, 320);
			this.Controls.Add(this.btMenu);
			this.Controls.Add(this.contextMenu1);
			this.Controls.Add(this.panel1);
			this.Location = new Point(0, 0);
			this.Name = "MainMenu";
			this.Text = "";
			this.WindowState = FormWindowState.Maximized;
			this.Load += new EventHandler(this.MainMenu_Load);
			this.Activated += new EventHandler(this.MainMenu_Activated);
			this.MouseDown += new MouseEventHandler(this.MainMenu_MouseDown);
			this.Controls.SetChildIndex(this.panel1, 0);
			this.Controls.SetChildIndex(this.panelTytul, 0);
			this.Controls.SetChildIndex(this.btPowrot, 0);
			this.Controls.SetChildIndex(this.contextMenu1, 0);
			this.Controls.SetChildIndex(this.btMenu, 0);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}	
}
