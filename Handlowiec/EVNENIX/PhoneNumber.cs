/*
 * Edits a Telefon object in place. ShowDialog(Telefon) copies its name, number, default flag, kind
 * code and phone/fax flag into the controls, then opens the form modally. The save handler checks
 * that a number was given, writes the control values back onto that same Telefon and returns OK.
 * The back button returns Cancel without touching the object. ShowDialog(Telefon) must run before
 * saving, because the save handler writes through the tel field that ShowDialog sets.
 */
namespace EVNENIX
{
    using Obiekty;
    using EVNENIX.AppCode;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Widok edycji numeru telefonu
    /// </summary>
    public class PhoneNumber : MasterForm
    {
        /// <summary>
        /// Zmienna wymagana przez Projektanta.
        /// </summary>
        private IContainer components;

        private SubiektGTMobile.BitmapIGORadioButton rbIGoTelFax;
        private ColorButton btZapisz;
        private SubiektGTMobile.BitmapCheckBox cbDomyslny;
        private BitmapTextBox btbNumer;
        private BitmapTextBox btbNazwa;
        private SubiektGTMobile.BitmapIGORadioButton rbIGoRodzaj;
        private ColorButton buttonHidden;
        /// <summary>
        /// Obiekt telefonu
        /// </summary>
        private Telefon tel;

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        public PhoneNumber()
        {
            InitializeComponent();
            SetTitle("Numer telefonu");
        }

        /// <summary>
        /// Metoda wyświetlająca okno edycji numeru telefonu
        /// </summary>
        /// <param name="tel">Telefon do edycji</param>
        /// <returns></returns>
        public DialogResult ShowDialog(Telefon tel)
        {
            this.tel = tel;
            this.btbNazwa.FieldValue = tel.Nazwa;
            this.btbNumer.FieldValue = tel.Numer;
            this.cbDomyslny.Checked = tel.Domyslny;

            // Kind code 2 shows home and 3 shows mobile. Any other value, 1 included, shows
            // business. These labels must match the strings in rbIGoRodzaj.Items exactly, because
            // the save handler maps the selected text back to a code.
            switch (tel.Rodzaj)
            {
                case 2://IGO_DOMOWY
                    this.rbIGoRodzaj.CurrentItem = "Domowy";
                    break;
                case 3://IGO_KOMORKOWY
                    this.rbIGoRodzaj.CurrentItem = "Komórkowy";
                    break;
                default://IGO_SLUZBOWY
                    this.rbIGoRodzaj.CurrentItem = "Służbowy";
                    break;
            }

            // The flag selects the fax item when true and the phone item when false, using the
            // same labels that the save handler compares against.
            if (tel.TelefonCzyFaks)
            {
                this.rbIGoTelFax.CurrentItem = "Faks";
            }
            else
            {
                this.rbIGoTelFax.CurrentItem = "Telefon";
            }

            // The base form is shown modally. The caller should read the edited values from tel
            // only when the result is OK.
            return base.ShowDialog();
        }

        /// <summary>
        /// Zdarzenie kliknięcia przycisku zapisu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btZapisz_Click(object sender, System.EventArgs e)
        {
            // An empty number blocks saving. A message box is shown and DialogResult stays unset,
            // so the form stays open and nothing is written into tel.
            if (this.btbNumer.FieldValue.Length == 0)
            {
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Musisz podać numer", 1, "Ok", null);
                return;
            }

            // Any selected item other than "Telefon" is stored as fax.
            if (this.rbIGoTelFax.CurrentItem == "Telefon")
            {
                this.tel.TelefonCzyFaks = false;
            }
            else
            {
                this.tel.TelefonCzyFaks = true;
            }
            // This reverses the mapping in ShowDialog: home becomes 2, business 1 and mobile 3.
            // Example: a Telefon loaded with Rodzaj 5 is displayed as business, and saving without
            // changes stores 1.
            switch (rbIGoRodzaj.CurrentItem)
            {
                case "Domowy":
                    this.tel.Rodzaj = 2;
                    break;
                case "Służbowy":
                    this.tel.Rodzaj = 1;
                    break;
                case "Komórkowy":
                    this.tel.Rodzaj = 3;
                    break;
            }
            this.tel.Domyslny = this.cbDomyslny.Checked;
            this.tel.Numer = this.btbNumer.FieldValue;
            this.tel.Nazwa = this.btbNazwa.FieldValue;
            // Setting DialogResult closes the modal form, and ShowDialog returns OK to the caller.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Zdarzenie kliknięcia przycisku cofnięcia
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPowrot_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Zdarzenie kliknięcia w pole z nazwą
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btbNazwa_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Opens value entry for the name field through the base form's SetBitmapTextBox with a
            // string result type. The number field below makes the same call with 35 in place of
            // 50.
            this.SetBitmapTextBox(this.btbNazwa, "Nazwa", 50, ResultType.mString, null);
        }

        /// <summary>
        /// Zdarzenie kliknięcia w pole z numerem
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btbNumer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.SetBitmapTextBox(this.btbNumer, "Numer", 35, ResultType.mString,null);
        }
       

        #region Kod generowany przez Projektanta formularzy systemu Windows
        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonHidden = new ColorButton();
            this.btZapisz = new ColorButton();
            this.btbNumer = new BitmapTextBox();
            this.btbNazwa = new BitmapTextBox();
            this.cbDomyslny = new SubiektGTMobile.BitmapCheckBox();
            this.rbIGoTelFax = new SubiektGTMobile.BitmapIGORadioButton();
            this.rbIGoRodzaj = new SubiektGTMobile.BitmapIGORadioButton();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // buttonHidden
            // 
            this.buttonHidden.ButtonText = "";
            this.buttonHidden.ButtonTextSecondLine = "";
            this.buttonHidden.Location = new System.Drawing.Point(23, 3);
            this.buttonHidden.Name = "buttonHidden";
            this.buttonHidden.NotPressed = ((uint)(9u));
            this.buttonHidden.Pressed = ((uint)(8u));
            this.buttonHidden.Size = new System.Drawing.Size(10, 10);
            this.buttonHidden.TabIndex = 118;
            this.buttonHidden.Visible = false;
            // 
            // btZapisz
            // 
            this.btZapisz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btZapisz.BackColor = System.Drawing.Color.White;
            this.btZapisz.ButtonText = "OK";
            this.btZapisz.ButtonTextSecondLine = "";
            this.btZapisz.Location = new System.Drawing.Point(0, 280);
            this.btZapisz.Name = "btZapisz";
            this.btZapisz.NotPressed = ((uint)(9u));
            this.btZapisz.Pressed = ((uint)(8u));
            this.btZapisz.Size = new System.Drawing.Size(240, 40);
            this.btZapisz.TabIndex = 143;
            this.btZapisz.Click += new System.EventHandler(this.btZapisz_Click);
            // 
            // btbNumer
            // 
            this.btbNumer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbNumer.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbNumer.FieldName = "Numer";
            this.btbNumer.InitValue = "<kliknij, aby ustawić>";
            this.btbNumer.Location = new System.Drawing.Point(0, 160);
            this.btbNumer.Name = "btbNumer";
            this.btbNumer.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbNumer.NameWidth = 100;
            this.btbNumer.NotPressed = ((uint)(15u));
            this.btbNumer.Pressed = ((uint)(14u));
            this.btbNumer.Scrollable = true;
            this.btbNumer.Size = new System.Drawing.Size(240, 40);
            this.btbNumer.StringAlignment = StringAlignment.Near;
            this.btbNumer.TabIndex = 159;
            this.btbNumer.TwoRows = true;
            this.btbNumer.FieldValue = "999";
            this.btbNumer.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbNumer.ValueLeftArrow = ((uint)(0u));
            this.btbNumer.ValueRightArrow = ((uint)(0u));
            this.btbNumer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbNumer_MouseDown);
            // 
            // btbNazwa
            // 
            this.btbNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btbNazwa.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btbNazwa.FieldName = "Nazwa";
            this.btbNazwa.InitValue = "<kliknij, aby ustawić>";
            this.btbNazwa.Location = new System.Drawing.Point(0, 120);
            this.btbNazwa.Name = "btbNazwa";
            this.btbNazwa.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbNazwa.NameWidth = 100;
            this.btbNazwa.NotPressed = ((uint)(15u));
            this.btbNazwa.Pressed = ((uint)(14u));
            this.btbNazwa.Scrollable = true;
            this.btbNazwa.Size = new System.Drawing.Size(240, 40);
            this.btbNazwa.StringAlignment = StringAlignment.Near;
            this.btbNazwa.TabIndex = 158;
            this.btbNazwa.TwoRows = true;
            this.btbNazwa.FieldValue = "Nazwa";
            this.btbNazwa.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbNazwa.ValueLeftArrow = ((uint)(0u));
            this.btbNazwa.ValueRightArrow = ((uint)(0u));
            this.btbNazwa.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btbNazwa_MouseDown);
            // 
            // cbDomyslny
            // 
            this.cbDomyslny.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbDomyslny.CheckBoxText = "Domyślny";
            this.cbDomyslny.CheckChecked = ((uint)(5u));
            this.cbDomyslny.CheckNotChecked = ((uint)(4u));
            this.cbDomyslny.Location = new System.Drawing.Point(0, 200);
            this.cbDomyslny.Name = "cbDomyslny";
            this.cbDomyslny.Size = new System.Drawing.Size(240, 40);
            this.cbDomyslny.TabIndex = 160;
            // 
            // rbIGoTelFax
            // 
            this.rbIGoTelFax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rbIGoTelFax.CurrentItem = "0";
            this.rbIGoTelFax.Items = new string[] {
        "Telefon",
        "Faks"};
            this.rbIGoTelFax.LeftNotPressed = ((uint)(0u));
            this.rbIGoTelFax.LeftPressed = ((uint)(2u));
            this.rbIGoTelFax.Location = new System.Drawing.Point(0, 40);
            this.rbIGoTelFax.Name = "rbIGoTelFax";
            this.rbIGoTelFax.RightNotPressed = ((uint)(1u));
            this.rbIGoTelFax.RightPressed = ((uint)(3u));
            this.rbIGoTelFax.Size = new System.Drawing.Size(240, 40);
            this.rbIGoTelFax.TabIndex = 161;
            // 
            // rbIGoRodzaj
            // 
            this.rbIGoRodzaj.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rbIGoRodzaj.CurrentItem = "0";
            this.rbIGoRodzaj.Items = new string[] {
        "Domowy",
        "Służbowy",
        "Komórkowy"};
            this.rbIGoRodzaj.LeftNotPressed = ((uint)(0u));
            this.rbIGoRodzaj.LeftPressed = ((uint)(2u));
            this.rbIGoRodzaj.Location = new System.Drawing.Point(0, 80);
            this.rbIGoRodzaj.Name = "rbIGoRodzaj";
            this.rbIGoRodzaj.RightNotPressed = ((uint)(1u));
            this.rbIGoRodzaj.RightPressed = ((uint)(3u));
            this.rbIGoRodzaj.Size = new System.Drawing.Size(240, 40);
            this.rbIGoRodzaj.TabIndex = 162;
            // 
            // PhoneNumber
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.rbIGoRodzaj);
            this.Controls.Add(this.rbIGoTelFax);
            this.Controls.Add(this.btZapisz);
            this.Controls.Add(this.btbNumer);
            this.Controls.Add(this.btbNazwa);
            this.Controls.Add(this.cbDomyslny);
            this.Controls.Add(this.buttonHidden);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PhoneNumber";
            this.Text = "";
            this.WindowState = FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.buttonHidden, 0);
            this.Controls.SetChildIndex(this.cbDomyslny, 0);
            this.Controls.SetChildIndex(this.btbNazwa, 0);
            this.Controls.SetChildIndex(this.btbNumer, 0);
            this.Controls.SetChildIndex(this.btZapisz, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.rbIGoTelFax, 0);
            this.Controls.SetChildIndex(this.rbIGoRodzaj, 0);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Metoda zwalniająca komponent
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // components is not assigned in InitializeComponent, so the null check keeps Dispose
            // from failing. Contained components are released only on an explicit dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
