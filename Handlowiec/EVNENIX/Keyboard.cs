using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using EVNENIX.AppCode;

namespace EVNENIX
{
    /// <summary>
    /// On-screen keyboard for one value: text, a decimal or an integer. Keys are ColorButtons on
    /// the keyboard slots (22-25, 10, 11); a hardware keyboard types into it too. OK accepts the
    /// value only if it is what was asked for; the result is then in result, and for numbers also
    /// in resultDecimal or resultInt. The back button cancels. Forms builds the one instance in
    /// its static constructor, so the constructor must not read any Forms field.
    /// </summary>
    public class Keyboard : MasterForm
    {
        private enum Tryb { Tekst, Dziesietna, Calkowita }

        /// <summary>
        /// 29 keys each (rows of 10, 10 and 9); the 30th key of the third row is backspace.
        /// </summary>
        private const string Litery = "qwertyuiopasdfghjkl-zxcvbnm,.";
        private const string Polskie = "ąćęłńóśźż@asdfghjkl-zxcvbnm,.";
        private const string Znaki = "1234567890@#$%&*()_+!?:;'\"=/\\";
        private const string Cyfry = "123456789,0";

        private Tryb tryb;
        private string tekst = "";
        private int maxDlugosc;
        private int miejsca;
        private bool haslo;
        private string uklad = Litery;
        private bool duze;

        private string wynik = "";
        private decimal wynikDecimal;
        private int wynikInt;

        private BitmapTextBox pole;
        private Panel panelLitery;
        private Panel panelCyfry;
        private ColorButton[] klawiszeLiter;
        private ColorButton[] klawiszeCyfr;
        private ColorButton btShift;
        private ColorButton btZnaki;
        private ColorButton btSpacja;
        private ColorButton btPolskie;
        private ColorButton btOK;

        public Keyboard()
        {
            InitializeComponent();
            UstawKlawisze();
        }

        /// <summary>
        /// The confirmed text; for a number, the text as typed.
        /// </summary>
        public string result
        {
            get { return wynik; }
        }

        public decimal resultDecimal
        {
            get { return wynikDecimal; }
        }

        public int resultInt
        {
            get { return wynikInt; }
        }

        public DialogResult ShowDialogString(string title, string value, int maxLength, KeyboardType type)
        {
            return ShowDialogString(title, value, maxLength, type, false);
        }

        /// <summary>
        /// Up to maxLength characters; type picks the first layout and case. A password is shown
        /// as asterisks.
        /// </summary>
        public DialogResult ShowDialogString(string title, string value, int maxLength, KeyboardType type, bool password)
        {
            uklad = type == KeyboardType.NUMBERS ? Znaki
                : (type == KeyboardType.POLISH_LETTERS_B || type == KeyboardType.POLISH_LETTERS_S ? Polskie : Litery);
            duze = type == KeyboardType.BIG_LETTERS || type == KeyboardType.POLISH_LETTERS_B;
            return Pokaz(Tryb.Tekst, title, value, maxLength, 0, password);
        }

        /// <summary>
        /// A decimal number with at most the given number of decimal places.
        /// </summary>
        public DialogResult ShowDialogDecimal(string title, string value, int decimals)
        {
            return Pokaz(Tryb.Dziesietna, title, value, int.MaxValue, decimals, false);
        }

        /// <summary>
        /// An integer of at most maxDigits digits.
        /// </summary>
        public DialogResult ShowDialogInt(string title, string value, int maxDigits)
        {
            return Pokaz(Tryb.Calkowita, title, value, maxDigits, 0, false);
        }

        private DialogResult Pokaz(Tryb tryb, string title, string value, int maxDlugosc, int miejsca, bool haslo)
        {
            this.tryb = tryb;
            this.maxDlugosc = maxDlugosc;
            this.miejsca = miejsca;
            this.haslo = haslo;
            tekst = value == null ? "" : value;
            SetTitle(title);
            pole.FieldName = "";
            panelLitery.Visible = tryb == Tryb.Tekst;
            panelCyfry.Visible = tryb != Tryb.Tekst;
            // The decimal comma key is there only for decimals.
            klawiszeCyfr[9].Visible = tryb == Tryb.Dziesietna;
            UstawKlawisze();
            Odswiez();
            return ShowDialog();
        }

        private void UstawKlawisze()
        {
            for (int i = 0; i < Litery.Length; i++)
                klawiszeLiter[i].ButtonText = (duze ? char.ToUpper(uklad[i]) : uklad[i]).ToString();
            btZnaki.ButtonText = uklad == Znaki ? "abc" : "123";
            btPolskie.ButtonText = uklad == Polskie ? "abc" : "ąę";
        }

        private void Odswiez()
        {
            pole.FieldValue = haslo ? new string('*', tekst.Length) : tekst;
        }

        /// <summary>
        /// Adds a character if the value can take it: a number takes only digits, a decimal one
        /// comma (a dot counts as a comma) and no more decimal places than asked for.
        /// </summary>
        private void Wpisz(char znak)
        {
            if (tryb == Tryb.Tekst)
            {
                if (tekst.Length < maxDlugosc)
                    tekst += znak;
            }
            else if (tryb == Tryb.Calkowita)
            {
                if (char.IsDigit(znak) && tekst.Length < maxDlugosc)
                    tekst += znak;
            }
            else
            {
                int przecinek = tekst.IndexOf(',');
                if (znak == ',' || znak == '.')
                {
                    if (przecinek < 0 && miejsca > 0)
                        tekst += tekst.Length == 0 ? "0," : ",";
                }
                else if (char.IsDigit(znak) && (przecinek < 0 || tekst.Length - przecinek - 1 < miejsca))
                    tekst += znak;
            }
            Odswiez();
        }

        private void Usun()
        {
            if (tekst.Length > 0)
                tekst = tekst.Substring(0, tekst.Length - 1);
            Odswiez();
        }

        /// <summary>
        /// Closes with OK only when the value is what was asked for; otherwise the keyboard stays
        /// open and says why on the field's caption line.
        /// </summary>
        private void Zatwierdz()
        {
            if (tryb == Tryb.Dziesietna)
            {
                decimal d;
                if (!decimal.TryParse(tekst.Replace('.', ','), NumberStyles.Number, Globals.ci, out d))
                {
                    pole.FieldName = "Wpisz liczbę";
                    return;
                }
                wynikDecimal = d;
            }
            else if (tryb == Tryb.Calkowita)
            {
                int i;
                if (!int.TryParse(tekst, NumberStyles.Integer, Globals.ci, out i))
                {
                    pole.FieldName = "Wpisz liczbę całkowitą";
                    return;
                }
                wynikInt = i;
            }
            wynik = tekst;
            DialogResult = DialogResult.OK;
        }

        private void klawisz_Click(object sender, EventArgs e)
        {
            Wpisz(((ColorButton)sender).ButtonText[0]);
        }

        private void btUsun_Click(object sender, EventArgs e)
        {
            Usun();
        }

        private void btSpecjalny_Click(object sender, EventArgs e)
        {
            if (sender == btShift)
                duze = !duze;
            else if (sender == btZnaki)
                uklad = uklad == Znaki ? Litery : Znaki;
            else if (sender == btPolskie)
                uklad = uklad == Polskie ? Litery : Polskie;
            else if (sender == btSpacja)
                Wpisz(' ');
            UstawKlawisze();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            Zatwierdz();
        }

        private void btPowrot_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Hardware keys: Enter confirms, Escape cancels, Backspace deletes.
        /// </summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
                Zatwierdz();
            else if (e.KeyChar == (char)27)
                DialogResult = DialogResult.Cancel;
            else if (e.KeyChar == '\b')
                Usun();
            else if (!char.IsControl(e.KeyChar))
                Wpisz(e.KeyChar);
            e.Handled = true;
            base.OnKeyPress(e);
        }

        private static ColorButton Klawisz(Control rodzic, int x, int y, int szerokosc, uint niewcisniety, uint wcisniety)
        {
            ColorButton klawisz = new ColorButton();
            klawisz.Font = new Font("Tahoma", 10F, FontStyle.Bold);
            klawisz.Location = new Point(x, y);
            klawisz.NotPressed = niewcisniety;
            klawisz.Pressed = wcisniety;
            klawisz.Size = new Size(szerokosc, 47);
            rodzic.Controls.Add(klawisz);
            return klawisz;
        }

        /// <summary>
        /// Design units 240 x 320: title 0-40, field 40-80, keys 80-268 (four rows of 47), OK at
        /// 270. Letter keys are 24 wide (slots 22/23), the digit pad's 80 (24/25), the letter
        /// layout's bottom-row keys 50 (10/11) with an 80-wide space.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.btPowrot.Font = new Font("Tahoma", 9F, FontStyle.Regular);
            this.btPowrot.Click += new EventHandler(this.btPowrot_Click);

            pole = new BitmapTextBox();
            pole.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            pole.Location = new Point(0, 40);
            pole.Name = "pole";
            pole.NotPressed = 15;
            pole.Pressed = 15;
            pole.Size = new Size(240, 40);
            pole.TwoRows = true;
            pole.Scrollable = false;

            panelLitery = new Panel();
            panelLitery.Location = new Point(0, 80);
            panelLitery.Name = "panelLitery";
            panelLitery.Size = new Size(240, 188);
            klawiszeLiter = new ColorButton[Litery.Length];
            for (int i = 0; i < Litery.Length; i++)
            {
                klawiszeLiter[i] = Klawisz(panelLitery, (i % 10) * 24, (i / 10) * 47, 24, 22, 23);
                klawiszeLiter[i].Click += new EventHandler(klawisz_Click);
            }
            ColorButton btUsunLitere = Klawisz(panelLitery, 216, 94, 24, 22, 23);
            btUsunLitere.ButtonText = "←";
            btUsunLitere.Click += new EventHandler(btUsun_Click);
            btShift = Klawisz(panelLitery, 5, 141, 50, 10, 11);
            btShift.ButtonText = "Aa";
            btZnaki = Klawisz(panelLitery, 55, 141, 50, 10, 11);
            btSpacja = Klawisz(panelLitery, 105, 141, 80, 24, 25);
            btSpacja.ButtonText = "";
            btPolskie = Klawisz(panelLitery, 185, 141, 50, 10, 11);
            btShift.Click += new EventHandler(btSpecjalny_Click);
            btZnaki.Click += new EventHandler(btSpecjalny_Click);
            btSpacja.Click += new EventHandler(btSpecjalny_Click);
            btPolskie.Click += new EventHandler(btSpecjalny_Click);

            panelCyfry = new Panel();
            panelCyfry.Location = new Point(0, 80);
            panelCyfry.Name = "panelCyfry";
            panelCyfry.Size = new Size(240, 188);
            klawiszeCyfr = new ColorButton[Cyfry.Length];
            for (int i = 0; i < Cyfry.Length; i++)
            {
                klawiszeCyfr[i] = Klawisz(panelCyfry, (i % 3) * 80, (i / 3) * 47, 80, 24, 25);
                klawiszeCyfr[i].ButtonText = Cyfry[i].ToString();
                klawiszeCyfr[i].Click += new EventHandler(klawisz_Click);
            }
            ColorButton btUsunCyfre = Klawisz(panelCyfry, 160, 141, 80, 24, 25);
            btUsunCyfre.ButtonText = "←";
            btUsunCyfre.Click += new EventHandler(btUsun_Click);

            btOK = new ColorButton();
            btOK.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            btOK.ButtonText = "OK";
            btOK.Font = new Font("Tahoma", 10F, FontStyle.Regular);
            btOK.Location = new Point(0, 270);
            btOK.Name = "btOK";
            btOK.NotPressed = 20;
            btOK.Pressed = 21;
            btOK.Size = new Size(240, 48);
            btOK.Click += new EventHandler(this.btOK_Click);

            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.ClientSize = new Size(240, 320);
            this.Controls.Add(pole);
            this.Controls.Add(panelLitery);
            this.Controls.Add(panelCyfry);
            this.Controls.Add(btOK);
            this.KeyPreview = true;
            this.Name = "Keyboard";
            this.WindowState = FormWindowState.Maximized;
            this.ResumeLayout(false);
        }
    }
}
