/*
 * A settings dialog for the goods list that runs in one of two modes: history parameters or search
 * parameters. ShowDialog(Mode) brings that mode's panel to the front and fills its controls from
 * Settings. The OK button then dispatches on the stored mode to HistoriaOK or FindOK, which write
 * the controls back to Settings and set DialogResult, and that closes the modal form. The
 * "available goods only" checkbox sits outside both panels, so it is loaded and saved in either
 * mode. After the dialog closes, callers read ClearHistory and HistoryChange.
 */
namespace EVNENIX
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using EVNENIX.AppCode;
    using SubiektGTMobile.localDB;

    public class TowarySettingsForm : MasterForm
    {
        /// <summary>
        /// Set true only by the clear-history button. HistoriaOK reads it, and callers see it
        /// through ClearHistory.
        /// </summary>
        private bool clearHistory;
        private System.ComponentModel.IContainer components;
        private bool historyChange;
        private BitmapTextBox btbGrupa;
        private BitmapTextBox btbHistoria;
        private BitmapTextBox btbRodzaj;
        private SubiektGTMobile.BitmapCheckBox cbNiezerowe;
        private CheckBox cbEnabledMoi;
        private CheckBox cbMoiGrupa;
        private CheckBox cbMoiRodzaj;
        private ColorButton colorButton1;
        private string findField;
        private int findGrupa;
        private int findRodzaj;
        private InsLabel label1;
        private InsLabel label2;
        private InsLabel label3;
        private InsLabel label4;
        private InsLabel label6;
        private InsLabel lbWyczyszczona;
        /// <summary>
        /// Stored by ShowDialog so that the OK handler knows which panel's values to save.
        /// </summary>
        private Mode mode;
        private bool nieZerowe;
        private Panel panelHistoria;
        private Panel panelMoi;
        private Panel panelMoiWarunki;
        private Panel panelSzukanie;
        private RadioButton rbMoiNazwa;
        private RadioButton rbMoiOpis;
        private SubiektGTMobile.BitmapTALLADEXRadioButton rbFind;
        private SubiektGTMobile.BitmapTALLADEXRadioButton rbSortuj;
        protected TextBox tbMoiGrupa;
        protected TextBox tbMoiNazwa;
        protected TextBox tbMoiRodzaj;
        private ColorButton tbtHistoria;

        /// <summary>
        /// Only records the request. Callers check it after the dialog closes and do any deleting
        /// themselves.
        /// </summary>
        public bool ClearHistory
        {
            get
            {
                return this.clearHistory;
            }
        }

        /// <summary>
        /// True after HistoriaOK found a different day count, a clear request, or a toggled
        /// availability filter.
        /// </summary>
        public bool HistoryChange
        {
            get
            {
                return this.historyChange;
            }
        }

        /// <summary>
        /// Pressing OK can still yield Cancel. For example, with Historia_Tw 30, the field "30", no
        /// clear and the checkbox unchanged, historyChange stays false and DialogResult becomes
        /// Cancel, so callers can treat Cancel as nothing to refresh. int.Parse throws if the field
        /// text is not a whole number.
        /// </summary>
        private void HistoriaOK()
        {
            this.historyChange = false;
            int num = int.Parse(this.btbHistoria.FieldValue);
            if (Settings.Historia_Tw != num)
            {
                Settings.Historia_Tw = num;
                this.historyChange = true;
            }
            if (this.clearHistory)
            {
                this.historyChange = true;
            }
            if (this.cbNiezerowe.Checked != Settings.TowarFind_nieZerowe)
            {
                this.historyChange = true;
            }
            Settings.TowarFind_nieZerowe = this.cbNiezerowe.Checked;
            base.DialogResult = this.historyChange ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>
        /// All three search flags are cleared first so that at most one ends up true. If rbFind
        /// holds none of the three captions, all stay false. An unmatched sort caption leaves
        /// TowarFind_poleSortowane unchanged. Unlike HistoriaOK, the result is OK every time.
        /// </summary>
        private void FindOK()
        {
            Settings.TowarFind_useInstynkt = false;
            Settings.TowarFind_useNazwa = false;
            Settings.TowarFind_useOpis = false;
            switch (this.rbFind.CurrentItem)
            {
                case "InsTYNKT":
                    Settings.TowarFind_useInstynkt = true;
                    break;

                case "Symbol / Nazwa":
                    Settings.TowarFind_useNazwa = true;
                    break;

                case "Opis":
                    Settings.TowarFind_useOpis = true;
                    break;
            }
            switch (this.rbSortuj.CurrentItem)
            {
                case "Sortuj po symbolu":
                    Settings.TowarFind_poleSortowane = 0;
                    break;

                case "Sortuj po nazwie":
                    Settings.TowarFind_poleSortowane = 1;
                    break;
            }
            // The buttons show names, so the dictionaries turn them back into IDs, the reverse of
            // the getName/getNazwa lookups in ShowDialog.
            Settings.TowarFind_grupa = LocalDatabase.Slowniki.TowarGrupy_getID(this.btbGrupa.FieldValue);
            Settings.TowarFind_rodzaj = LocalDatabase.Slowniki.RodzajeTowaru_getID(this.btbRodzaj.FieldValue);
            Settings.TowarFind_nieZerowe = this.cbNiezerowe.Checked;
            base.DialogResult = DialogResult.OK;
        }

        public TowarySettingsForm()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Hides neither panel. Each one shares the same location, and BringToFront puts the chosen
        /// one on top.
        /// </summary>
        public DialogResult ShowDialog(Mode mode)
        {
            this.mode = mode;
            switch (mode)
            {
                case Mode.Historia:
                    base.SetTitle("Towary", "Parametry historii");
                    this.panelHistoria.BringToFront();
                    this.btbHistoria.FieldValue = Settings.Historia_Tw.ToString();
                    this.lbWyczyszczona.Visible = false;
                    break;

                case Mode.Szukanie:
                    base.SetTitle("Towary", "Parametry wyszukiwania");
                    this.panelSzukanie.BringToFront();
                    // If none of the three flags is set, rbFind keeps whatever CurrentItem it
                    // already had, which is "0" from InitializeComponent on first show.
                    if (Settings.TowarFind_useInstynkt)
                    {
                        this.rbFind.CurrentItem = "InsTYNKT";
                        this.findField = "InsTYNKT";
                    }
                    else if (Settings.TowarFind_useNazwa)
                    {
                        this.rbFind.CurrentItem = "Symbol / Nazwa";
                        this.findField = "Symbol / Nazwa";
                    }
                    else if (Settings.TowarFind_useOpis)
                    {
                        this.rbFind.CurrentItem = "Opis";
                        this.findField = "Opis";
                    }
                    this.findGrupa = Settings.TowarFind_grupa;
                    this.btbGrupa.FieldValue = LocalDatabase.Slowniki.TowarGrupy_getName(this.findGrupa);
                    this.findRodzaj = Settings.TowarFind_rodzaj;
                    this.btbRodzaj.FieldValue = LocalDatabase.Slowniki.RodzajeTowaru_getNazwa(this.findRodzaj);
                    if (Settings.TowarFind_poleSortowane == 0)
                    {
                        this.rbSortuj.CurrentItem = "Sortuj po symbolu";
                    }
                    else if (Settings.TowarFind_poleSortowane == 1)
                    {
                        this.rbSortuj.CurrentItem = "Sortuj po nazwie";
                    }
                    break;
            }
            // Runs for both modes because the checkbox lies outside the panels.
            this.nieZerowe = Settings.TowarFind_nieZerowe;
            this.cbNiezerowe.Checked = this.nieZerowe;
            return base.ShowDialog();
        }

        protected void btPowrot_Click(object sender, EventArgs e)
        {
            base.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Shows the "history removed" label as feedback. The flag also makes HistoriaOK report a
        /// change.
        /// </summary>
        private void tbHistoria_Click(object sender, EventArgs e)
        {
            this.clearHistory = true;
            this.lbWyczyszczona.Visible = true;
        }

        /// <summary>
        /// Uses the shared Forms.ComboBox picker with this form as owner. The name is copied only
        /// on OK, so cancelling keeps the previous choice.
        /// </summary>
        private void tbFindGrupa_MouseDown(object sender, MouseEventArgs e)
        {
            GridComboBox comboBox = Forms.ComboBox;
            comboBox.Owner = this;
            comboBox.ShowDialog("Grupa", LocalDatabase.Slowniki.TowarGrupy_List());
            if (comboBox.DialogResult == DialogResult.OK)
            {
                this.btbGrupa.FieldValue = comboBox.Value;
            }
        }

        private void tbFindRodzaj_MouseDown(object sender, MouseEventArgs e)
        {
            GridComboBox comboBox = Forms.ComboBox;
            comboBox.Owner = this;
            comboBox.ShowDialog("Rodzaj", LocalDatabase.Slowniki.RodzajeTowarow_List());
            if (comboBox.DialogResult == DialogResult.OK)
            {
                this.btbRodzaj.FieldValue = comboBox.Value;
            }
        }

        /// <summary>
        /// Saving is wired to MouseDown, not Click, and does nothing for a mode other than Historia
        /// or Szukanie.
        /// </summary>
        private void colorButton1_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.mode == Mode.Historia)
            {
                this.HistoriaOK();
            }
            else if (this.mode == Mode.Szukanie)
            {
                this.FindOK();
            }
        }

        private void btbHistoria_MouseDown(object sender, MouseEventArgs e)
        {
            // Opens the base-class value editor for the day-count field, captioned "Liczba dni",
            // with an integer result type.
            base.SetBitmapTextBox(this.btbHistoria, "Liczba dni", 3, ResultType.mInt, null);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The history, search and panelMoi panels overlap, and only ShowDialog's BringToFront
        /// decides which is visible. Each SetChildIndex(…, 0) moves its control to the top, so the
        /// calls leave btPowrot frontmost, then panelTytul, the checkbox and the OK button.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelMoi = new System.Windows.Forms.Panel();
            this.panelMoiWarunki = new System.Windows.Forms.Panel();
            this.tbMoiNazwa = new System.Windows.Forms.TextBox();
            this.label3 = new InsLabel();
            this.rbMoiOpis = new System.Windows.Forms.RadioButton();
            this.rbMoiNazwa = new System.Windows.Forms.RadioButton();
            this.cbMoiRodzaj = new System.Windows.Forms.CheckBox();
            this.cbMoiGrupa = new System.Windows.Forms.CheckBox();
            this.label6 = new InsLabel();
            this.tbMoiRodzaj = new System.Windows.Forms.TextBox();
            this.tbMoiGrupa = new System.Windows.Forms.TextBox();
            this.cbEnabledMoi = new System.Windows.Forms.CheckBox();
            this.label4 = new InsLabel();
            this.panelSzukanie = new System.Windows.Forms.Panel();
            this.rbSortuj = new SubiektGTMobile.BitmapTALLADEXRadioButton();
            this.btbGrupa = new BitmapTextBox();
            this.rbFind = new SubiektGTMobile.BitmapTALLADEXRadioButton();
            this.label2 = new InsLabel();
            this.label1 = new InsLabel();
            this.btbRodzaj = new BitmapTextBox();
            this.panelHistoria = new System.Windows.Forms.Panel();
            this.btbHistoria = new BitmapTextBox();
            this.lbWyczyszczona = new InsLabel();
            this.tbtHistoria = new ColorButton();
            this.cbNiezerowe = new SubiektGTMobile.BitmapCheckBox();
            this.colorButton1 = new ColorButton();
            this.panelMoi.SuspendLayout();
            this.panelMoiWarunki.SuspendLayout();
            this.panelSzukanie.SuspendLayout();
            this.panelHistoria.SuspendLayout();
            base.SuspendLayout();
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9f, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new EventHandler(this.btPowrot_Click);
            this.panelMoi.Controls.Add(this.panelMoiWarunki);
            this.panelMoi.Controls.Add(this.cbEnabledMoi);
            this.panelMoi.Controls.Add(this.label4);
            this.panelMoi.Location = new Point(0, 0x2b);
            this.panelMoi.Name = "panelMoi";
            this.panelMoi.Size = new Size(0xf4, 0xa4);
            this.panelMoi.Visible = false;
            this.panelMoiWarunki.Controls.Add(this.tbMoiNazwa);
            this.panelMoiWarunki.Controls.Add(this.label3);
            this.panelMoiWarunki.Controls.Add(this.rbMoiOpis);
            this.panelMoiWarunki.Controls.Add(this.rbMoiNazwa);
            this.panelMoiWarunki.Controls.Add(this.cbMoiRodzaj);
            this.panelMoiWarunki.Controls.Add(this.cbMoiGrupa);
            this.panelMoiWarunki.Controls.Add(this.label6);
            this.panelMoiWarunki.Controls.Add(this.tbMoiRodzaj);
            this.panelMoiWarunki.Controls.Add(this.tbMoiGrupa);
            this.panelMoiWarunki.Enabled = false;
            this.panelMoiWarunki.Location = new Point(3, 0x2c);
            this.panelMoiWarunki.Name = "panelMoiWarunki";
            this.panelMoiWarunki.Size = new Size(0xea, 180);
            this.tbMoiNazwa.Location = new Point(0x52, 0x33);
            this.tbMoiNazwa.Name = "tbMoiNazwa";
            this.tbMoiNazwa.Size = new Size(0x80, 21);
            this.tbMoiNazwa.TabIndex = 0x97;
            this.tbMoiNazwa.Text = "Aaa";
            this.label3.Location = new Point(0x10, 0x34);
            this.label3.Name = "label3";
            this.label3.Size = new Size(0x99, 20);
            this.label3.Text = "zawiera:";
            this.rbMoiOpis.Location = new Point(0x9e, 14);
            this.rbMoiOpis.Name = "rbMoiOpis";
            this.rbMoiOpis.Size = new Size(70, 20);
            this.rbMoiOpis.TabIndex = 0x9b;
            this.rbMoiOpis.Text = "Opis";
            this.rbMoiNazwa.Location = new Point(0x51, 14);
            this.rbMoiNazwa.Name = "rbMoiNazwa";
            this.rbMoiNazwa.Size = new Size(70, 20);
            this.rbMoiNazwa.TabIndex = 0x9a;
            this.rbMoiNazwa.Text = "Nazwa";
            this.cbMoiRodzaj.Location = new Point(0x10, 0x95);
            this.cbMoiRodzaj.Name = "cbMoiRodzaj";
            this.cbMoiRodzaj.Size = new Size(0x41, 20);
            this.cbMoiRodzaj.TabIndex = 0x93;
            this.cbMoiRodzaj.Text = "rodzaj:";
            this.cbMoiGrupa.Location = new Point(0x10, 111);
            this.cbMoiGrupa.Name = "cbMoiGrupa";
            this.cbMoiGrupa.Size = new Size(60, 20);
            this.cbMoiGrupa.TabIndex = 0x92;
            this.cbMoiGrupa.Text = "grupa:";
            this.label6.Location = new Point(0x10, 15);
            this.label6.Name = "label6";
            this.label6.Size = new Size(0x99, 20);
            this.label6.Text = "Pole:";
            this.tbMoiRodzaj.Location = new Point(0x5d, 0x95);
            this.tbMoiRodzaj.Name = "tbMoiRodzaj";
            this.tbMoiRodzaj.Size = new Size(0x80, 21);
            this.tbMoiRodzaj.TabIndex = 0x8d;
            this.tbMoiRodzaj.Text = "Aaa";
            this.tbMoiGrupa.Location = new Point(0x5d, 111);
            this.tbMoiGrupa.Name = "tbMoiGrupa";
            this.tbMoiGrupa.Size = new Size(0x80, 21);
            this.tbMoiGrupa.TabIndex = 0x8b;
            this.tbMoiGrupa.Text = "Aaa";
            this.cbEnabledMoi.Location = new Point(0x13, 0x13);
            this.cbEnabledMoi.Name = "cbEnabledMoi";
            this.cbEnabledMoi.Size = new Size(200, 20);
            this.cbEnabledMoi.TabIndex = 0x7c;
            this.cbEnabledMoi.Text = "Włącz \"Moje towary\"";
            this.label4.Location = new Point(0x55, 0xeb);
            this.label4.Name = "label4";
            this.label4.Size = new Size(0x9f, 20);
            this.label4.Text = "Tomasz";
            this.panelSzukanie.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelSzukanie.BackColor = Color.FromArgb(0xc9, 0xd0, 0xd4);
            this.panelSzukanie.Controls.Add(this.rbSortuj);
            this.panelSzukanie.Controls.Add(this.btbGrupa);
            this.panelSzukanie.Controls.Add(this.rbFind);
            this.panelSzukanie.Controls.Add(this.label2);
            this.panelSzukanie.Controls.Add(this.label1);
            this.panelSzukanie.Controls.Add(this.btbRodzaj);
            this.panelSzukanie.Location = new Point(0, 40);
            this.panelSzukanie.Name = "panelSzukanie";
            this.panelSzukanie.Size = new Size(240, 200);
            this.rbSortuj.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rbSortuj.CurrentItem = "0";
            this.rbSortuj.Items = new string[] { "Sortuj po symbolu", "Sortuj po nazwie" };
            this.rbSortuj.LeftNotPressed = 0;
            this.rbSortuj.LeftPressed = 2;
            this.rbSortuj.Location = new Point(0, 160);
            this.rbSortuj.Name = "rbSortuj";
            this.rbSortuj.RightNotPressed = 1;
            this.rbSortuj.RightPressed = 3;
            this.rbSortuj.Size = new Size(240, 40);
            this.rbSortuj.TabIndex = 0xa1;
            this.btbGrupa.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btbGrupa.BackColor = Color.LightSteelBlue;
            this.btbGrupa.FieldName = "Pokaż towary z grupy:";
            this.btbGrupa.FieldValue = "Wro";
            this.btbGrupa.InitValue = "<kliknij, aby ustawić>";
            this.btbGrupa.Location = new Point(0, 80);
            this.btbGrupa.Name = "btbGrupa";
            this.btbGrupa.NameFont = new Font("Tahoma", 8f, System.Drawing.FontStyle.Regular);
            this.btbGrupa.NameWidth = 100;
            this.btbGrupa.NotPressed = 15;
            this.btbGrupa.Pressed = 14;
            this.btbGrupa.Scrollable = true;
            this.btbGrupa.Size = new Size(240, 40);
            this.btbGrupa.StringAlignment = StringAlignment.Near;
            this.btbGrupa.TabIndex = 0x9b;
            this.btbGrupa.TwoRows = true;
            this.btbGrupa.ValueFont = new Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
            this.btbGrupa.ValueLeftArrow = 0;
            this.btbGrupa.ValueRightArrow = 0;
            this.btbGrupa.MouseDown += new MouseEventHandler(this.tbFindGrupa_MouseDown);
            this.rbFind.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rbFind.CurrentItem = "0";
            this.rbFind.Items = new string[] { "InsTYNKT", "Symbol / Nazwa", "Opis" };
            this.rbFind.LeftNotPressed = 0;
            this.rbFind.LeftPressed = 2;
            this.rbFind.Location = new Point(0, 0x13);
            this.rbFind.Name = "rbFind";
            this.rbFind.RightNotPressed = 1;
            this.rbFind.RightPressed = 3;
            this.rbFind.Size = new Size(240, 40);
            this.rbFind.TabIndex = 160;
            this.label2.Location = new Point(14, 0x3d);
            this.label2.Name = "label2";
            this.label2.Size = new Size(100, 20);
            this.label2.Text = "Filtruj wyniki:";
            this.label1.Location = new Point(14, 3);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 20);
            this.label1.Text = "Szukaj po polu:";
            this.btbRodzaj.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btbRodzaj.BackColor = Color.LightSteelBlue;
            this.btbRodzaj.FieldName = "Pokaż rodzaj:";
            this.btbRodzaj.FieldValue = "Wro";
            this.btbRodzaj.InitValue = "<kliknij, aby ustawić>";
            this.btbRodzaj.Location = new Point(0, 120);
            this.btbRodzaj.Name = "btbRodzaj";
            this.btbRodzaj.NameFont = new Font("Tahoma", 8f, System.Drawing.FontStyle.Regular);
            this.btbRodzaj.NameWidth = 100;
            this.btbRodzaj.NotPressed = 15;
            this.btbRodzaj.Pressed = 14;
            this.btbRodzaj.Scrollable = true;
            this.btbRodzaj.Size = new Size(240, 40);
            this.btbRodzaj.StringAlignment = StringAlignment.Near;
            this.btbRodzaj.TabIndex = 0x9f;
            this.btbRodzaj.TwoRows = true;
            this.btbRodzaj.ValueFont = new Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
            this.btbRodzaj.ValueLeftArrow = 0;
            this.btbRodzaj.ValueRightArrow = 0;
            this.btbRodzaj.MouseDown += new MouseEventHandler(this.tbFindRodzaj_MouseDown);
            this.panelHistoria.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panelHistoria.BackColor = Color.FromArgb(0xc9, 0xd0, 0xd4);
            this.panelHistoria.Controls.Add(this.btbHistoria);
            this.panelHistoria.Controls.Add(this.lbWyczyszczona);
            this.panelHistoria.Controls.Add(this.tbtHistoria);
            this.panelHistoria.Location = new Point(0, 40);
            this.panelHistoria.Name = "panelHistoria";
            this.panelHistoria.Size = new Size(240, 200);
            this.btbHistoria.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.btbHistoria.BackColor = Color.LightSteelBlue;
            this.btbHistoria.FieldName = "Liczba dni, przez które trzymana jest historia";
            this.btbHistoria.FieldValue = "30";
            this.btbHistoria.InitValue = "<kliknij, aby ustawić>";
            this.btbHistoria.Location = new Point(0, 0x10);
            this.btbHistoria.Name = "btbHistoria";
            this.btbHistoria.NameFont = new Font("Tahoma", 8f, System.Drawing.FontStyle.Regular);
            this.btbHistoria.NameWidth = 100;
            this.btbHistoria.NotPressed = 15;
            this.btbHistoria.Pressed = 14;
            this.btbHistoria.Scrollable = true;
            this.btbHistoria.Size = new Size(240, 40);
            this.btbHistoria.StringAlignment = StringAlignment.Near;
            this.btbHistoria.TabIndex = 0x92;
            this.btbHistoria.TwoRows = true;
            this.btbHistoria.ValueFont = new Font("Tahoma", 9f, System.Drawing.FontStyle.Bold);
            this.btbHistoria.ValueLeftArrow = 0;
            this.btbHistoria.ValueRightArrow = 0;
            this.btbHistoria.MouseDown += new MouseEventHandler(this.btbHistoria_MouseDown);
            this.lbWyczyszczona.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.lbWyczyszczona.Location = new Point(0x1c, 0x68);
            this.lbWyczyszczona.Name = "lbWyczyszczona";
            this.lbWyczyszczona.Size = new Size(0xb9, 20);
            this.lbWyczyszczona.Text = "Historia została usunięta";
            this.lbWyczyszczona.TextAlign = ContentAlignment.TopCenter;
            this.lbWyczyszczona.Visible = false;
            this.tbtHistoria.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tbtHistoria.BackColor = Color.White;
            this.tbtHistoria.ButtonText = "Wyczyść historię";
            this.tbtHistoria.ButtonTextSecondLine = "";
            this.tbtHistoria.Font = new Font("Tahoma", 8f, System.Drawing.FontStyle.Regular);
            this.tbtHistoria.Location = new Point(60, 0x7f);
            this.tbtHistoria.Name = "tbtHistoria";
            this.tbtHistoria.NotPressed = 7;
            this.tbtHistoria.Pressed = 6;
            this.tbtHistoria.Size = new Size(120, 40);
            this.tbtHistoria.TabIndex = 0x8d;
            this.tbtHistoria.Click += new EventHandler(this.tbHistoria_Click);
            this.cbNiezerowe.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.cbNiezerowe.CheckBoxText = "Pokaż tylko dostępne towary";
            this.cbNiezerowe.CheckChecked = 5;
            this.cbNiezerowe.CheckNotChecked = 4;
            this.cbNiezerowe.Location = new Point(0, 240);
            this.cbNiezerowe.Name = "cbNiezerowe";
            this.cbNiezerowe.Size = new Size(240, 40);
            this.cbNiezerowe.TabIndex = 0xa1;
            this.colorButton1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.colorButton1.BackColor = Color.White;
            this.colorButton1.ButtonText = "OK";
            this.colorButton1.ButtonTextSecondLine = "";
            this.colorButton1.Location = new Point(0, 280);
            this.colorButton1.Name = "colorButton1";
            this.colorButton1.NotPressed = 9;
            this.colorButton1.Pressed = 8;
            this.colorButton1.Size = new Size(240, 40);
            this.colorButton1.TabIndex = 0x94;
            this.colorButton1.MouseDown += new MouseEventHandler(this.colorButton1_MouseDown);
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(240, 320);
            base.Controls.Add(this.cbNiezerowe);
            base.Controls.Add(this.colorButton1);
            base.Controls.Add(this.panelSzukanie);
            base.Controls.Add(this.panelHistoria);
            base.Controls.Add(this.panelMoi);
            base.Location = new Point(0, 0);
            base.Name = "TowarySettingsForm";
            this.Text = "KontrahentFindSettings";
            base.WindowState = FormWindowState.Maximized;
            base.Controls.SetChildIndex(this.panelMoi, 0);
            base.Controls.SetChildIndex(this.panelHistoria, 0);
            base.Controls.SetChildIndex(this.panelSzukanie, 0);
            base.Controls.SetChildIndex(this.colorButton1, 0);
            base.Controls.SetChildIndex(this.cbNiezerowe, 0);
            base.Controls.SetChildIndex(this.panelTytul, 0);
            base.Controls.SetChildIndex(this.btPowrot, 0);
            this.panelMoi.ResumeLayout(false);
            this.panelMoiWarunki.ResumeLayout(false);
            this.panelSzukanie.ResumeLayout(false);
            this.panelHistoria.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
}
