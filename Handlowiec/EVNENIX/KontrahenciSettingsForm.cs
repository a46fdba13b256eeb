/*
 * A settings dialog for the contractor list, with three modes: how long history is kept, the VIP
 * criteria, and the search options. ShowDialog(mode) stores the mode, loads the current Settings
 * into one of three stacked panels and brings that panel to the front. Each panel's OK button
 * leads to btOK_Click, which runs HistoriaOK, FindOK or MoiOK for that mode. These write Settings
 * and set DialogResult, which closes the dialog. The caller then reads the result together with
 * ClearHistory, HistoryChange and zmienioneSortowanie. Group and feature values are picked from a
 * shared grid combo and turned between names and IDs by the dictionary lookups.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using EVNENIX.AppCode;

#endregion


namespace EVNENIX
{
	#region Class KontrahentSettingsForm

	public class KontrahenciSettingsForm : MasterForm
	{

		#region Variables

		/// <summary>
		/// Set only by ShowDialog and read by btOK_Click to choose the commit method, so btOK_Click
		/// relies on ShowDialog having run first.
		/// </summary>
		private Mode mode;
		/// <summary>
		/// Public so the caller can see after the dialog closes whether the VIP panel switched the
		/// sort field. Only MoiOK sets it to true.
		/// </summary>
		public bool zmienioneSortowanie;

		/// <summary>
		/// Working copies for the VIP panel. The edit handlers change these, and MoiOK compares
		/// them with Settings.
		/// </summary>
		private bool moiAuto;
		private string moiNazwa;
		private string moiMsc;
		private int moiGrupa;
		private int moiCecha;

		/// <summary>
		/// historyChange is set by HistoriaOK and clearHistory by tbHistoria_Click. Both are
		/// exposed read-only below.
		/// </summary>
		private bool historyChange;
		private bool clearHistory;

		#endregion

		#region Constructor
		/// <summary>
		/// Splits the bottom row between OK and Reset, each half the form width; on a 240-wide form
		/// both are 120 wide and Reset starts at x = 120.
		/// </summary>
		public KontrahenciSettingsForm()
		{
			InitializeComponent();
			btOK.Width = Width / 2;
			btResetuj.Width = Width / 2;
			btResetuj.Location = new Point(Width / 2, btResetuj.Location.Y); 
		}
		#endregion

		#region ShowDialog
		/// <summary>
		/// Hides the base ShowDialog so the caller must choose a mode. All three panels sit at the
		/// same place, and BringToFront picks the one that shows. btOK_Click uses the stored mode
		/// to choose which commit method runs.
		/// </summary>
		public new DialogResult ShowDialog(Mode mode)
		{
			this.mode = mode;
			switch (mode)
			{
				case Mode.Historia:
					SetTitle("Kontrahenci", "Parametry historii");
					panelHistoria.BringToFront();

					// Overwrites the designer default of "30" with the stored day count.
					btbHistoria.FieldValue = Settings.Historia_Kh.ToString();
					// wyczyszchenie
					clearHistory = false;
					lbWyczyszczona.Visible = false;
					// OK
					btOK.ButtonText = "OK";

					break;
				case Mode.Moi:
					SetTitle("Kontrahenci", "Parametry VIP");
					panelMoi.BringToFront();

					// The fields are working copies. Settings change only in MoiOK, so leaving
					// with Back discards edits.
					moiAuto = Settings.MoiKontrahenci_moiAuto;
					moiCecha = Settings.MoiKontrahenci_cecha;
					moiGrupa = Settings.MoiKontrahenci_grupa;
					moiNazwa = Settings.MoiKontrahenci_nazwa;
					moiMsc = Settings.MoiKontrahenci_miejscowosc;

					btbMoiNazwa.FieldValue = moiNazwa;
					btbMoiMsc.FieldValue = moiMsc;
					// Settings hold IDs, but the boxes show names, so each ID is looked up in the
					// dictionary for display.
					btbCecha.FieldValue = SubiektGTMobile.localDB.LocalDatabase.Slowniki.CechyKh_getName(moiCecha);
					btbGrupa.FieldValue = SubiektGTMobile.localDB.LocalDatabase.Slowniki.GrupyKh_getName(moiGrupa);
					cbMoiAuto.Checked = Settings.MoiKontrahenci_moiAuto;

					// OK
					btOK.ButtonText = "Ok";

					// If the stored sort field is neither Symbol nor Nazwa, the radio keeps
					// whatever item it already had.
					if (Settings.KontrahentFind_poleSortowane == SortFields.Symbol) rbSortujVIP.CurrentItem = "Sortuj według symbolu";
						else if (Settings.KontrahentFind_poleSortowane == SortFields.Nazwa) rbSortujVIP.CurrentItem = "Sortuj według nazwy";
					// Cleared on each show so a caller reads only what this session changed.
					zmienioneSortowanie = false;
					break;
				case Mode.Szukanie:
					SetTitle("Kontrahenci", "Parametry wyszukiwania");
					panelSzukanie.BringToFront();

					// The flags are checked in this order and the first true one wins. FindOK
					// keeps at most one of them set.
					if (Settings.KontrahentFind_useInstynkt) rbSzukaj.CurrentItem = "InsTYNKT";
						else if (Settings.KontrahentFind_useMiejscowosc) rbSzukaj.CurrentItem = "Miejscowość";
						else if (Settings.KontrahentFind_useUlica) rbSzukaj.CurrentItem = "Ulica";
						else if (Settings.KontrahentFind_useSymbol) rbSzukaj.CurrentItem = "Symbol / Nazwa";
						else if (Settings.KontrahentFind_useNIP) rbSzukaj.CurrentItem = "NIP";

					if (Settings.KontrahentFind_poleSortowane == SortFields.Symbol) rbSortujFind.CurrentItem = "Sortuj według symbolu";
						else if (Settings.KontrahentFind_poleSortowane == SortFields.Nazwa) rbSortujFind.CurrentItem = "Sortuj według nazwy";
					btbCechaF.FieldValue = SubiektGTMobile.localDB.LocalDatabase.Slowniki.CechyKh_getName(Settings.KontrahentFind_cecha);
					btbGrupaF.FieldValue = SubiektGTMobile.localDB.LocalDatabase.Slowniki.GrupyKh_getName(Settings.KontrahentFind_grupa);

					// OK
					btOK.ButtonText = "OK";

					break;

			}
			// Blocks until a handler sets DialogResult, which closes the modal form.
			return base.ShowDialog();
		}
		#endregion

		#region OnClick

		protected void btPowrot_Click(Object sender, EventArgs e)
		{
			// Back writes nothing to Settings, so edits made in any panel are dropped.
			this.DialogResult = DialogResult.Cancel;
		}

		private void btbWartoscMoi_MouseDown(object sender, MouseEventArgs e)
		{
			// SetBitmapTextBox edits the box's value first, and the edited text is then copied
			// into the working field. Names allow 50 characters and places 40.
			if ((BitmapTextBox)sender == btbMoiNazwa)
			{
				SetBitmapTextBox(btbMoiNazwa, "Nazwa", 50, ResultType.mString);
				moiNazwa = btbMoiNazwa.FieldValue;
				return;
			}
			if ((BitmapTextBox)sender == btbMoiMsc)
			{
				SetBitmapTextBox(btbMoiMsc, "Miejscowość", 40, ResultType.mString);
				moiMsc = btbMoiMsc.FieldValue;
				return;
			}
		}



		#region MoiOK

		/// <summary>
		/// Writes only the VIP fields that differ, and runs the VIP database sync only if at least
		/// one differed. A change of sort order alone sets zmienioneSortowanie but not zmiana, so
		/// it closes with Cancel. Callers must check that flag as well as the result.
		/// </summary>
		private void MoiOK()
		{
			// Tracks changes to VIP criteria only. The sort switch below is reported separately.
			bool zmiana = false;

			if (Settings.MoiKontrahenci_cecha != moiCecha)
			{
				Settings.MoiKontrahenci_cecha = moiCecha;
				zmiana = true;
			}
			if (Settings.MoiKontrahenci_grupa != moiGrupa)
			{
				Settings.MoiKontrahenci_grupa = moiGrupa;
				zmiana = true;
			}
			if (!Settings.MoiKontrahenci_miejscowosc.Equals(moiMsc))
			{
				Settings.MoiKontrahenci_miejscowosc = moiMsc;
				zmiana = true;
			}
			if (!Settings.MoiKontrahenci_nazwa.Equals(moiNazwa))
			{
				Settings.MoiKontrahenci_nazwa = moiNazwa;
				zmiana = true;
			}
			if (moiAuto != Settings.MoiKontrahenci_moiAuto)
			{
				Settings.MoiKontrahenci_moiAuto = moiAuto;
				zmiana = true;
			}

			// The sort setting changes only on a real switch between Symbol and Nazwa.
			if (rbSortujVIP.CurrentItem.EndsWith("symbolu") && Settings.KontrahentFind_poleSortowane == SortFields.Nazwa)
			{
				Settings.KontrahentFind_poleSortowane = SortFields.Symbol;
				zmienioneSortowanie = true;
			}
			else if (rbSortujVIP.CurrentItem.EndsWith("nazwy") && Settings.KontrahentFind_poleSortowane == SortFields.Symbol)
			{
				Settings.KontrahentFind_poleSortowane = SortFields.Nazwa;
				zmienioneSortowanie = true;
			}
			
			// Settings are already saved before the sync starts. If UstawVIPow throws, the error
			// is shown, the new settings stay stored and the dialog stays open.
			if (zmiana)
				try
				{

					Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa synchronizacja VIPów", false);

					// Reads the values back from Settings, which now equal the working copies
					// written above.
					SubiektGTMobile.localDB.LocalDatabase.Kontrahenci.UstawVIPow(Settings.MoiKontrahenci_nazwa,
						Settings.MoiKontrahenci_miejscowosc, Settings.MoiKontrahenci_grupa, Settings.MoiKontrahenci_cecha);

					Forms.TransparentMessageBox.HideMessageBox();

					DialogResult = DialogResult.OK;
				}
				catch (Exception ex)
				{
					Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1);
				}
			else
				DialogResult = DialogResult.Cancel;

			
		}

		#endregion

		#region btbGrupaCecha_MouseDown

		private void btbGrupaCecha_MouseDown(object sender, MouseEventArgs e)
		{
			// The combo is one shared instance, so Owner is set again before each use.
			GridComboBox gridCombo = EVNENIX.Forms.ComboBox;
			gridCombo.Owner = this;

			// Both VIP picker boxes are wired to this handler, so the sender is one of them. On
			// any result other than OK, the box and the working ID are left unchanged.
			if (((BitmapTextBox)sender) == btbGrupa)
			{
				gridCombo.ShowDialog("Grupa", SubiektGTMobile.localDB.LocalDatabase.Slowniki.GrupyKh_List());
				if (gridCombo.DialogResult == DialogResult.OK)
				{
					btbGrupa.FieldValue = gridCombo.Value;
					// The ID is looked up from the name the user picked, so it matches the
					// dictionary entry that is shown.
					moiGrupa = SubiektGTMobile.localDB.LocalDatabase.Slowniki.GrupyKh_getID(gridCombo.Value);
				}
			}
			else if (((BitmapTextBox)sender) == btbCecha)
			{
				gridCombo.ShowDialog("Cecha", SubiektGTMobile.localDB.LocalDatabase.Slowniki.CechyKh_List());
				if (gridCombo.DialogResult == DialogResult.OK)
				{
					btbCecha.FieldValue = gridCombo.Value;
					moiCecha = SubiektGTMobile.localDB.LocalDatabase.Slowniki.CechyKh_getID(gridCombo.Value);
				}
			}
		}

		#endregion

		#region btbGrupaCechaF_MouseDown

		/// <summary>
		/// Only the display text changes here. FindOK turns the text back into IDs when the user
		/// confirms.
		/// </summary>
		private void btbGrupaCechaF_MouseDown(object sender, MouseEventArgs e)
		{
			// The same shared combo as in btbGrupaCecha_MouseDown, re-owned for the same reason.
			GridComboBox gridCombo = EVNENIX.Forms.ComboBox;
			gridCombo.Owner = this;

			if (((BitmapTextBox)sender) == btbGrupaF)
			{
				gridCombo.ShowDialog("Grupa", SubiektGTMobile.localDB.LocalDatabase.Slowniki.GrupyKh_List());
				if (gridCombo.DialogResult == DialogResult.OK)
				{
					btbGrupaF.FieldValue = gridCombo.Value;
				}
			}
			else if (((BitmapTextBox)sender) == btbCechaF)
			{
				gridCombo.ShowDialog("Cecha", SubiektGTMobile.localDB.LocalDatabase.Slowniki.CechyKh_List());
				if (gridCombo.DialogResult == DialogResult.OK)
				{
					btbCechaF.FieldValue = gridCombo.Value;
				}
			}

		}
		#endregion

		private void rbMoiAuto_Clicked(object sender, EventArgs e)
		{
			// Click fires after the checkbox has toggled, so Checked already holds the new state.
			moiAuto = cbMoiAuto.Checked;
		}
		#endregion

		#region Properties

		/// <summary>
		/// True only if the clear button was pressed since this mode was last shown, because
		/// ShowDialog resets it in Historia mode.
		/// </summary>
		public bool ClearHistory
		{
			get {return clearHistory;}
		}
		/// <summary>
		/// Set only by HistoriaOK. It is false until that method has run.
		/// </summary>
		public bool HistoryChange
		{
			get {return historyChange;}
		}

		#endregion

		#region OnClick

		/// <summary>
		/// Only marks the history for clearing and shows the notice. The caller clears it, after
		/// reading ClearHistory.
		/// </summary>
		private void tbHistoria_Click(object sender, EventArgs e)
		{
			clearHistory = true;
			lbWyczyszczona.Visible = true;
		}
		private void btbHistoria_MouseDown(object sender, MouseEventArgs e)
		{
			// The input is limited to three digits, so at most 999 days.
			SetBitmapTextBox(btbHistoria, "Liczba dni", 3, ResultType.mInt);
		}

		#region HistoriaOK

		/// <summary>
		/// OK means there is something for the caller to act on: a new day count, a clear request,
		/// or both. Clearing alone with the same count still returns OK.
		/// </summary>
		private void HistoriaOK()
		{
			// Reset first, so the flag reflects only this confirmation.
			historyChange = false;
				int oldH = Settings.Historia_Kh;
				// int.Parse throws if the field does not hold a number.
				int newH = int.Parse(this.btbHistoria.FieldValue);

				// Example: stored 30, field 60, so Settings become 60 and the result is OK. Stored
				// 30, field 30 and no clear request, so the result is Cancel and nothing is
				// written.
				if (oldH != newH)
				{
					Settings.Historia_Kh = newH;
					historyChange = true;
				}

				if (clearHistory)
				{
					historyChange = true;
				}

				this.DialogResult = historyChange ? DialogResult.OK : DialogResult.Cancel;
		}

		#endregion

		#region FindOK
		/// <summary>
		/// All search flags are reset first, so that at most one ends up true. An item that matches
		/// no case leaves them all false. This method always closes with Cancel, so callers read
		/// Settings directly.
		/// </summary>
		private void FindOK()
		{
			Settings.KontrahentFind_useInstynkt = false;
			Settings.KontrahentFind_useMiejscowosc = false;
			Settings.KontrahentFind_useNIP = false;
			Settings.KontrahentFind_useSymbol = false;
			Settings.KontrahentFind_useUlica = false;
			// The filter boxes hold display names, so the chosen group and feature are turned back
			// into IDs here on every confirm, even if the user did not touch them.
			Settings.KontrahentFind_grupa = SubiektGTMobile.localDB.LocalDatabase.Slowniki.GrupyKh_getID(btbGrupaF.FieldValue);
			Settings.KontrahentFind_cecha = SubiektGTMobile.localDB.LocalDatabase.Slowniki.CechyKh_getID(btbCechaF.FieldValue);
			
			switch (rbSzukaj.CurrentItem)
			{
				case "InsTYNKT":
					Settings.KontrahentFind_useInstynkt = true;
					break;
				case "Miejscowość":
					Settings.KontrahentFind_useMiejscowosc = true;
					break;
				case "Ulica":
					Settings.KontrahentFind_useUlica = true;
					break;
				case "Symbol / Nazwa":
					Settings.KontrahentFind_useSymbol = true;
					break;
				case "NIP":
					Settings.KontrahentFind_useNIP = true;
					break;
			}

			// The sort field is written directly from the radio. Unlike MoiOK, this path never
			// sets zmienioneSortowanie.
			switch (rbSortujFind.CurrentItem)
			{
				case "Sortuj według symbolu":
					Settings.KontrahentFind_poleSortowane = SortFields.Symbol;
					break;
				case "Sortuj według nazwy":
					Settings.KontrahentFind_poleSortowane = SortFields.Nazwa;
					break;
			}
			
			DialogResult = DialogResult.Cancel;
		}
		#endregion

		/// <summary>
		/// btOK, colorButton1 and colorButton2 all use this handler. One OK button sits on each
		/// panel, and only the panel in front is visible.
		/// </summary>
		private void btOK_Click(object sender, EventArgs e)
		{
			switch (mode)
			{
				case Mode.Historia :
					this.HistoriaOK(); break;
				case Mode.Szukanie :
					this.FindOK(); break;
				case Mode.Moi :
					this.MoiOK(); break;
			}
		}

		/// <summary>
		/// Runs the same commit as the search OK button, so it also closes the dialog with Cancel.
		/// </summary>
		private void rbWysz_MouseDown(object sender, MouseEventArgs e)
		{
			this.FindOK();
		}

		private void btResetuj_MouseDown(object sender, MouseEventArgs e)
		{
			// The VIP criteria are cleared in Settings before the database call. If WyczyscVIPow
			// throws, the settings stay cleared and the dialog stays open.
			Settings.MoiKontrahenci_cecha = -1;
			Settings.MoiKontrahenci_grupa = -1;
			Settings.MoiKontrahenci_miejscowosc = "";
			Settings.MoiKontrahenci_nazwa = "";
			Settings.MoiKontrahenci_moiAuto = false;

			try
			{
				// Clears the VIP markings through DataProvider.KhAPI, not through the local
				// database used by MoiOK. The dialog closes with OK only if this call returns.
				DataProvider.KhAPI.WyczyscVIPow();
				DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1);
			}
		}

		#endregion

		#region Designer

		/// <summary>
		/// Holds designer-created components. Dispose releases it only when it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel panelSzukanie;
		private System.Windows.Forms.Panel panelMoi;
		private System.Windows.Forms.Panel panelHistoria;
		private ColorButton tbHistoria;
		private InsLabel lbWyczyszczona;
		private BitmapTextBox btbMoiNazwa;
		private BitmapTextBox btbHistoria;
		private ColorButton btOK;
		private BitmapTextBox btbCecha;
		private BitmapTextBox btbGrupa;
		private BitmapTextBox btbMoiMsc;
		private SubiektGTMobile.BitmapCheckBox cbMoiAuto;
		private InsLabel label1;
		private SubiektGTMobile.BitmapIGORadioButton rbSzukaj;
		private InsLabel label2;
		private BitmapTextBox btbGrupaF;
		private BitmapTextBox btbCechaF;
		private ColorButton colorButton1;
		private ColorButton colorButton2;
		private ColorButton btResetuj;
		private SubiektGTMobile.BitmapIGORadioButton rbSortujFind;
		private SubiektGTMobile.BitmapIGORadioButton rbSortujVIP;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Lays out three 240x280 panels at the same point (0,40), below the title area. Each
		/// SetChildIndex(x, 0) moves x to the front, so btPowrot and panelTytul, set last, stay
		/// above all the panels. Until ShowDialog calls BringToFront, panelMoi is the panel on top.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelSzukanie = new System.Windows.Forms.Panel();
			this.rbSortujFind = new SubiektGTMobile.BitmapIGORadioButton();
			this.rbSzukaj = new SubiektGTMobile.BitmapIGORadioButton();
			this.btbGrupaF = new BitmapTextBox();
			this.colorButton1 = new ColorButton();
			this.label2 = new InsLabel();
			this.btbCechaF = new BitmapTextBox();
			this.label1 = new InsLabel();
			this.panelMoi = new System.Windows.Forms.Panel();
			this.rbSortujVIP = new SubiektGTMobile.BitmapIGORadioButton();
			this.btResetuj = new ColorButton();
			this.cbMoiAuto = new SubiektGTMobile.BitmapCheckBox();
			this.btbMoiMsc = new BitmapTextBox();
			this.btbCecha = new BitmapTextBox();
			this.btOK = new ColorButton();
			this.btbGrupa = new BitmapTextBox();
			this.btbMoiNazwa = new BitmapTextBox();
			this.panelHistoria = new System.Windows.Forms.Panel();
			this.colorButton2 = new ColorButton();
			this.btbHistoria = new BitmapTextBox();
			this.lbWyczyszczona = new InsLabel();
			this.tbHistoria = new ColorButton();
			this.panelSzukanie.SuspendLayout();
			this.panelMoi.SuspendLayout();
			this.panelHistoria.SuspendLayout();
			this.SuspendLayout();
			// 
			// btPowrot
			// 
			this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
			this.btPowrot.Click += new System.EventHandler(this.btPowrot_Click);
			// 
			// panelSzukanie
			// 
			this.panelSzukanie.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelSzukanie.BackColor = System.Drawing.Color.FromArgb(201, 207, 212);
			this.panelSzukanie.Controls.Add(this.rbSortujFind);
			this.panelSzukanie.Controls.Add(this.rbSzukaj);
			this.panelSzukanie.Controls.Add(this.btbGrupaF);
			this.panelSzukanie.Controls.Add(this.colorButton1);
			this.panelSzukanie.Controls.Add(this.label2);
			this.panelSzukanie.Controls.Add(this.btbCechaF);
			this.panelSzukanie.Controls.Add(this.label1);
			this.panelSzukanie.Location = new System.Drawing.Point(0, 40);
			this.panelSzukanie.Name = "panelSzukanie";
			this.panelSzukanie.Size = new System.Drawing.Size(240, 280);
			// 
			// rbSortujFind
			// 
			this.rbSortujFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.rbSortujFind.Items = new string[] {
				"Sortuj według symbolu",
				"Sortuj według nazwy"};
			this.rbSortujFind.LeftNotPressed = ((uint)(0u));
			this.rbSortujFind.LeftPressed = ((uint)(2u));
			this.rbSortujFind.Location = new System.Drawing.Point(0, 200);
			this.rbSortujFind.Name = "rbSortujFind";
			this.rbSortujFind.RightNotPressed = ((uint)(1u));
			this.rbSortujFind.RightPressed = ((uint)(3u));
			this.rbSortujFind.Size = new System.Drawing.Size(240, 40);
			this.rbSortujFind.TabIndex = 168;
			// 
			// rbSzukaj
			// 
			this.rbSzukaj.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.rbSzukaj.Items = new string[] {
				"InsTYNKT",
				"Symbol / Nazwa",
				"Miejscowość",
				"Ulica",
				"NIP"};
			this.rbSzukaj.LeftNotPressed = ((uint)(0u));
			this.rbSzukaj.LeftPressed = ((uint)(2u));
			this.rbSzukaj.Location = new System.Drawing.Point(0, 23);
			this.rbSzukaj.Name = "rbSzukaj";
			this.rbSzukaj.RightNotPressed = ((uint)(1u));
			this.rbSzukaj.RightPressed = ((uint)(3u));
			this.rbSzukaj.Size = new System.Drawing.Size(240, 40);
			this.rbSzukaj.TabIndex = 0;
			// 
			// btbGrupaF
			// 
			this.btbGrupaF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btbGrupaF.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btbGrupaF.FieldName = "Grupa:";
			this.btbGrupaF.InitValue = "<kliknij, aby ustawić>";
			this.btbGrupaF.Location = new System.Drawing.Point(0, 87);
			this.btbGrupaF.Name = "btbGrupaF";
			this.btbGrupaF.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btbGrupaF.NameWidth = 100;
			this.btbGrupaF.NotPressed = ((uint)(15u));
			this.btbGrupaF.Pressed = ((uint)(14u));
			this.btbGrupaF.Scrollable = true;
			this.btbGrupaF.Size = new System.Drawing.Size(240, 40);
			this.btbGrupaF.StringAlignment = System.Drawing.StringAlignment.Near;
			this.btbGrupaF.TabIndex = 163;
			this.btbGrupaF.TwoRows = true;
			this.btbGrupaF.FieldValue = "";
			this.btbGrupaF.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btbGrupaF.ValueLeftArrow = ((uint)(0u));
			this.btbGrupaF.ValueRightArrow = ((uint)(0u));
			this.btbGrupaF.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbGrupaCechaF_MouseDown);
			// 
			// colorButton1
			// 
			this.colorButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.colorButton1.BackColor = System.Drawing.Color.White;
			this.colorButton1.ButtonText = "OK";
			this.colorButton1.ButtonTextSecondLine = "";
			this.colorButton1.Location = new System.Drawing.Point(0, 240);
			this.colorButton1.Name = "colorButton1";
			this.colorButton1.NotPressed = ((uint)(9u));
			this.colorButton1.Pressed = ((uint)(8u));
			this.colorButton1.Size = new System.Drawing.Size(240, 40);
			this.colorButton1.TabIndex = 165;
			this.colorButton1.Click += new System.EventHandler(this.btOK_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(14, 69);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(100, 20);
			this.label2.Text = "Filtruj wyniki:";
			// 
			// btbCechaF
			// 
			this.btbCechaF.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btbCechaF.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btbCechaF.FieldName = "Cecha:";
			this.btbCechaF.InitValue = "<kliknij, aby ustawić>";
			this.btbCechaF.Location = new System.Drawing.Point(0, 127);
			this.btbCechaF.Name = "btbCechaF";
			this.btbCechaF.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btbCechaF.NameWidth = 100;
			this.btbCechaF.NotPressed = ((uint)(15u));
			this.btbCechaF.Pressed = ((uint)(14u));
			this.btbCechaF.Scrollable = true;
			this.btbCechaF.Size = new System.Drawing.Size(240, 40);
			this.btbCechaF.StringAlignment = System.Drawing.StringAlignment.Near;
			this.btbCechaF.TabIndex = 162;
			this.btbCechaF.TwoRows = true;
			this.btbCechaF.FieldValue = "";
			this.btbCechaF.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btbCechaF.ValueLeftArrow = ((uint)(0u));
			this.btbCechaF.ValueRightArrow = ((uint)(0u));
			this.btbCechaF.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbGrupaCechaF_MouseDown);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(14, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 20);
			this.label1.Text = "Szukaj po polu:";
			// 
			// panelMoi
			// 
			this.panelMoi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelMoi.BackColor = System.Drawing.Color.FromArgb(201, 207, 212);
			this.panelMoi.Controls.Add(this.rbSortujVIP);
			this.panelMoi.Controls.Add(this.btResetuj);
			this.panelMoi.Controls.Add(this.cbMoiAuto);
			this.panelMoi.Controls.Add(this.btbMoiMsc);
			this.panelMoi.Controls.Add(this.btbCecha);
			this.panelMoi.Controls.Add(this.btOK);
			this.panelMoi.Controls.Add(this.btbGrupa);
			this.panelMoi.Controls.Add(this.btbMoiNazwa);
			this.panelMoi.Location = new System.Drawing.Point(0, 40);
			this.panelMoi.Name = "panelMoi";
			this.panelMoi.Size = new System.Drawing.Size(240, 280);
			// 
			// rbSortujVIP
			// 
			this.rbSortujVIP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.rbSortujVIP.Items = new string[] {
				"Sortuj według symbolu",
				"Sortuj według nazwy"};
			this.rbSortujVIP.LeftNotPressed = ((uint)(0u));
			this.rbSortujVIP.LeftPressed = ((uint)(2u));
			this.rbSortujVIP.Location = new System.Drawing.Point(0, 200);
			this.rbSortujVIP.Name = "rbSortujVIP";
			this.rbSortujVIP.RightNotPressed = ((uint)(1u));
			this.rbSortujVIP.RightPressed = ((uint)(3u));
			this.rbSortujVIP.Size = new System.Drawing.Size(240, 40);
			this.rbSortujVIP.TabIndex = 169;
			// 
			// btResetuj
			// 
			this.btResetuj.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btResetuj.BackColor = System.Drawing.Color.White;
			this.btResetuj.ButtonText = "Resetuj";
			this.btResetuj.ButtonTextSecondLine = "";
			this.btResetuj.Location = new System.Drawing.Point(120, 240);
			this.btResetuj.Name = "btResetuj";
			this.btResetuj.NotPressed = ((uint)(7u));
			this.btResetuj.Pressed = ((uint)(6u));
			this.btResetuj.Size = new System.Drawing.Size(120, 40);
			this.btResetuj.TabIndex = 165;
			this.btResetuj.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btResetuj_MouseDown);
			// 
			// cbMoiAuto
			// 
			this.cbMoiAuto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.cbMoiAuto.CheckBoxText = "Włącz VIPów";
			this.cbMoiAuto.CheckChecked = ((uint)(5u));
			this.cbMoiAuto.CheckNotChecked = ((uint)(4u));
			this.cbMoiAuto.Location = new System.Drawing.Point(0, 0);
			this.cbMoiAuto.Name = "cbMoiAuto";
			this.cbMoiAuto.Size = new System.Drawing.Size(240, 40);
			this.cbMoiAuto.TabIndex = 164;
			this.cbMoiAuto.Click += new System.EventHandler(this.rbMoiAuto_Clicked);
			// 
			// btbMoiMsc
			// 
			this.btbMoiMsc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btbMoiMsc.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btbMoiMsc.FieldName = "Miejscowość";
			this.btbMoiMsc.InitValue = "<kliknij, aby ustawić>";
			this.btbMoiMsc.Location = new System.Drawing.Point(0, 80);
			this.btbMoiMsc.Name = "btbMoiMsc";
			this.btbMoiMsc.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btbMoiMsc.NameWidth = 100;
			this.btbMoiMsc.NotPressed = ((uint)(15u));
			this.btbMoiMsc.Pressed = ((uint)(14u));
			this.btbMoiMsc.Scrollable = true;
			this.btbMoiMsc.Size = new System.Drawing.Size(240, 40);
			this.btbMoiMsc.StringAlignment = System.Drawing.StringAlignment.Near;
			this.btbMoiMsc.TabIndex = 163;
			this.btbMoiMsc.TwoRows = true;
			this.btbMoiMsc.FieldValue = "";
			this.btbMoiMsc.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btbMoiMsc.ValueLeftArrow = ((uint)(0u));
			this.btbMoiMsc.ValueRightArrow = ((uint)(0u));
			this.btbMoiMsc.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbWartoscMoi_MouseDown);
			// 
			// btbCecha
			// 
			this.btbCecha.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btbCecha.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btbCecha.FieldName = "Cecha";
			this.btbCecha.InitValue = "<kliknij, aby ustawić>";
			this.btbCecha.Location = new System.Drawing.Point(0, 160);
			this.btbCecha.Name = "btbCecha";
			this.btbCecha.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btbCecha.NameWidth = 100;
			this.btbCecha.NotPressed = ((uint)(15u));
			this.btbCecha.Pressed = ((uint)(14u));
			this.btbCecha.Scrollable = true;
			this.btbCecha.Size = new System.Drawing.Size(240, 40);
			this.btbCecha.StringAlignment = System.Drawing.StringAlignment.Near;
			this.btbCecha.TabIndex = 161;
			this.btbCecha.TwoRows = true;
			this.btbCecha.FieldValue = "";
			this.btbCecha.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btbCecha.ValueLeftArrow = ((uint)(0u));
			this.btbCecha.ValueRightArrow = ((uint)(0u));
			this.btbCecha.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbGrupaCecha_MouseDown);
			// 
			// btOK
			// 
			this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btOK.BackColor = System.Drawing.Color.White;
			this.btOK.ButtonText = "OK";
			this.btOK.ButtonTextSecondLine = "";
			this.btOK.Location = new System.Drawing.Point(0, 240);
			this.btOK.Name = "btOK";
			this.btOK.NotPressed = ((uint)(64u));
			this.btOK.Pressed = ((uint)(65u));
			this.btOK.Size = new System.Drawing.Size(120, 40);
			this.btOK.TabIndex = 158;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btbGrupa
			// 
			this.btbGrupa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btbGrupa.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btbGrupa.FieldName = "Grupa";
			this.btbGrupa.InitValue = "<kliknij, aby ustawić>";
			this.btbGrupa.Location = new System.Drawing.Point(0, 120);
			this.btbGrupa.Name = "btbGrupa";
			this.btbGrupa.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btbGrupa.NameWidth = 100;
			this.btbGrupa.NotPressed = ((uint)(15u));
			this.btbGrupa.Pressed = ((uint)(14u));
			this.btbGrupa.Scrollable = true;
			this.btbGrupa.Size = new System.Drawing.Size(240, 40);
			this.btbGrupa.StringAlignment = System.Drawing.StringAlignment.Near;
			this.btbGrupa.TabIndex = 160;
			this.btbGrupa.TwoRows = true;
			this.btbGrupa.FieldValue = "";
			this.btbGrupa.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btbGrupa.ValueLeftArrow = ((uint)(0u));
			this.btbGrupa.ValueRightArrow = ((uint)(0u));
			this.btbGrupa.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbGrupaCecha_MouseDown);
			// 
			// btbMoiNazwa
			// 
			this.btbMoiNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btbMoiNazwa.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btbMoiNazwa.FieldName = "Nazwa kontrahenta";
			this.btbMoiNazwa.InitValue = "<kliknij, aby ustawić>";
			this.btbMoiNazwa.Location = new System.Drawing.Point(0, 40);
			this.btbMoiNazwa.Name = "btbMoiNazwa";
			this.btbMoiNazwa.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btbMoiNazwa.NameWidth = 100;
			this.btbMoiNazwa.NotPressed = ((uint)(15u));
			this.btbMoiNazwa.Pressed = ((uint)(14u));
			this.btbMoiNazwa.Scrollable = true;
			this.btbMoiNazwa.Size = new System.Drawing.Size(240, 40);
			this.btbMoiNazwa.StringAlignment = System.Drawing.StringAlignment.Near;
			this.btbMoiNazwa.TabIndex = 151;
			this.btbMoiNazwa.TwoRows = true;
			this.btbMoiNazwa.FieldValue = "";
			this.btbMoiNazwa.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btbMoiNazwa.ValueLeftArrow = ((uint)(0u));
			this.btbMoiNazwa.ValueRightArrow = ((uint)(0u));
			this.btbMoiNazwa.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbWartoscMoi_MouseDown);
			// 
			// panelHistoria
			// 
			this.panelHistoria.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panelHistoria.BackColor = System.Drawing.Color.FromArgb(201, 207, 212);
			this.panelHistoria.Controls.Add(this.colorButton2);
			this.panelHistoria.Controls.Add(this.btbHistoria);
			this.panelHistoria.Controls.Add(this.lbWyczyszczona);
			this.panelHistoria.Controls.Add(this.tbHistoria);
			this.panelHistoria.Location = new System.Drawing.Point(0, 40);
			this.panelHistoria.Name = "panelHistoria";
			this.panelHistoria.Size = new System.Drawing.Size(240, 280);
			// 
			// colorButton2
			// 
			this.colorButton2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.colorButton2.BackColor = System.Drawing.Color.White;
			this.colorButton2.ButtonText = "OK";
			this.colorButton2.ButtonTextSecondLine = "";
			this.colorButton2.Location = new System.Drawing.Point(0, 240);
			this.colorButton2.Name = "colorButton2";
			this.colorButton2.NotPressed = ((uint)(9u));
			this.colorButton2.Pressed = ((uint)(8u));
			this.colorButton2.Size = new System.Drawing.Size(240, 40);
			this.colorButton2.TabIndex = 159;
			this.colorButton2.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btbHistoria
			// 
			this.btbHistoria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.btbHistoria.BackColor = System.Drawing.Color.LightSteelBlue;
			this.btbHistoria.FieldName = "Liczba dni, przez które trzymana jest historia";
			this.btbHistoria.InitValue = "<kliknij, aby ustawić>";
			this.btbHistoria.Location = new System.Drawing.Point(0, 16);
			this.btbHistoria.Name = "btbHistoria";
			this.btbHistoria.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.btbHistoria.NameWidth = 100;
			this.btbHistoria.NotPressed = ((uint)(15u));
			this.btbHistoria.Pressed = ((uint)(14u));
			this.btbHistoria.Scrollable = true;
			this.btbHistoria.Size = new System.Drawing.Size(240, 40);
			this.btbHistoria.StringAlignment = System.Drawing.StringAlignment.Far;
			this.btbHistoria.TabIndex = 145;
			this.btbHistoria.TwoRows = true;
			this.btbHistoria.FieldValue = "30";
			this.btbHistoria.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
			this.btbHistoria.ValueLeftArrow = ((uint)(0u));
			this.btbHistoria.ValueRightArrow = ((uint)(0u));
			this.btbHistoria.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbHistoria_MouseDown);
			// 
			// lbWyczyszczona
			// 
			this.lbWyczyszczona.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbWyczyszczona.Location = new System.Drawing.Point(31, 98);
			this.lbWyczyszczona.Name = "lbWyczyszczona";
			this.lbWyczyszczona.Size = new System.Drawing.Size(185, 20);
			this.lbWyczyszczona.Text = "Historia została usunięta";
			this.lbWyczyszczona.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.lbWyczyszczona.Visible = false;
			// 
			// tbHistoria
			// 
			this.tbHistoria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			this.tbHistoria.BackColor = System.Drawing.Color.White;
			this.tbHistoria.ButtonText = "Wyczyść historię";
			this.tbHistoria.ButtonTextSecondLine = "";
			this.tbHistoria.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.tbHistoria.Location = new System.Drawing.Point(60, 127);
			this.tbHistoria.Name = "tbHistoria";
			this.tbHistoria.NotPressed = ((uint)(7u));
			this.tbHistoria.Pressed = ((uint)(6u));
			this.tbHistoria.Size = new System.Drawing.Size(120, 40);
			this.tbHistoria.TabIndex = 141;
			this.tbHistoria.Click += new System.EventHandler(this.tbHistoria_Click);
			// 
			// KontrahenciSettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(240, 320);
			this.Controls.Add(this.panelMoi);
			this.Controls.Add(this.panelSzukanie);
			this.Controls.Add(this.panelHistoria);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "KontrahenciSettingsForm";
			this.Text = "KontrahentSettingsForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.Controls.SetChildIndex(this.panelHistoria, 0);
			this.Controls.SetChildIndex(this.panelSzukanie, 0);
			this.Controls.SetChildIndex(this.panelMoi, 0);
			this.Controls.SetChildIndex(this.panelTytul, 0);
			this.Controls.SetChildIndex(this.btPowrot, 0);
			this.panelSzukanie.ResumeLayout(false);
			this.panelMoi.ResumeLayout(false);
			this.panelHistoria.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}

	#endregion

}
