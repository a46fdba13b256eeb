/*
 * Shows one product read-only in a four-tab dialog. ShowDialog sets the title and selects the
 * first tab, and setTowar fills the basic, price and feature panels from the Towar and from
 * LocalDatabase lookups. The photo on tab D is fetched only when that tab is tapped. tab_MouseDown
 * switches tabs by bringing the matching panel in front of the others, since all four panels share
 * one location and size. setTowar loads the linked product once and keeps it in towarPowiazany,
 * which btPowiazany_Click opens in a nested TowaryDetails, and btSkladniki_Click passes the
 * current product id to the components form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using EVNENIX.AppCode;
using Obiekty;
using SubiektGTMobile;
using SubiektGTMobile.localDB;


namespace EVNENIX
{
    /// <summary>
    /// Product details dialog with four tabs (basic data, prices, features and notes, photo). Fill
    /// it through ShowDialog(Towar, bool), not the base ShowDialog.
    /// </summary>
    public class TowaryDetails : MasterForm
    {
        /// <summary>
        /// True once PokazZdjecie has returned for the current product without throwing. setTowar
        /// resets it and tab_MouseDown reads and sets it.
        /// </summary>
        bool zdjeciePobrane;
        /// <summary>
        /// Holds the product that setTowar last finished filling. btSkladniki_Click reads it for
        /// the id, and tab D reads it for the photo.
        /// </summary>
        private Towar towar;
        /// <summary>
        /// Not null only when the linked product loaded and is mobile, so btPowiazany_Click can
        /// test this one field before opening a nested dialog.
        /// </summary>
        private Towar towarPowiazany;
        /// <summary>
        /// Handler parameters named e hide this field, so the methods reach it as this.e. setTowar
        /// sets it to null after loading a linked product, and btPowiazany_Click shows its message
        /// only when towarPowiazany is null and this is not.
        /// </summary>
        Exception e;

        private IContainer components = null;

        /// <summary>
        /// Reads and writes the same field as setTowar. Setting it here does not refresh any panel,
        /// and the photo flag is not reset.
        /// </summary>
        public Towar Towar
        {
            get
            {
                return this.towar;
            }
            set
            {
                this.towar = value;
            }
        }
        private System.Windows.Forms.Panel panelPodstawowe;
        private InsLabel label5;
        private InsLabel label13;
        private InsLabel label15;
        private InsLabel label16;
        private TextBox textBoxSymbol;
        private InsLabel label17;
        private TextBox textBoxOpis;
        private InsLabel label18;
        private TextBox textBoxGrupa;
        private TextBox textBoxNazwa;
        private TextBox textBoxRodzaj;
        private System.Windows.Forms.Panel panelCeny;
        private System.Windows.Forms.Panel panelCechy_Wlasne;
        private ColorButton btSkladniki;
        private System.Windows.Forms.Panel panel2;
        private InsLabel label10;
        private System.Windows.Forms.Panel panel1;
        private InsLabel label2;
        private InsLabel label12;
        private InsLabel label14;
        private System.Windows.Forms.Panel panel3;
        private InsLabel label9;
        private InsLabel label21;
        private TextBox textBox2;
        private Grid gridCeny;
        private Grid gridCechy;
        private InsLabel lbVAT;
        private InsLabel lbRez;
        private InsLabel lbDost;
        private InsLabel lbBufor;
        private TextBox tbPowiazany;
        private ColorButton btPowiazany;
        private InsLabel lbPowiazany;
        BitmapRadioButton tabC;
        BitmapRadioButton tabB;
        BitmapRadioButton tabA;
        private TextBox lbUwagi;
        private InsLabel label3;
        private InsLabel label1;
        BitmapRadioButton tabD;
        private System.Windows.Forms.Panel panelZdjecie;
        private PicturePanel picturePanel1;
        private InsLabel lbBrak;
        private TextBox lbRabat;


        public TowaryDetails()
        {
            InitializeComponent();
            // The three price columns add up to 70 + 85 + 85 = 240, which is the width
            // InitializeComponent gives gridCeny, so no column is cut off.
            this.gridCeny.AddColumn("Nazwa", 70, StringAlignment.Near);
            this.gridCeny.AddColumn("Netto", 85, StringAlignment.Far);
            this.gridCeny.AddColumn("Brutto", 85, StringAlignment.Far);
            // The features grid has one column as wide as the grid itself, and InitializeComponent
            // gives it no header row.
            this.gridCechy.AddColumn("Nazwa", this.gridCechy.Width, StringAlignment.Near);
            this.SetTitle("Towar");
            // Each of the four tabs gets a quarter of the form width. With a width of 240 they are
            // 60 wide and sit at x = 0, 60, 120 and 180.
            this.tabA.Width = this.Width / 4;
            this.tabB.Width = this.Width / 4;
            this.tabC.Width = this.Width / 4;
            this.tabD.Width = this.Width / 4;
            this.tabB.Location = new Point(this.Width / 4, this.tabB.Location.Y);
            this.tabC.Location = new Point(this.Width / 2, this.tabB.Location.Y);
            this.tabD.Location = new Point((this.Width / 4) * 3, this.tabB.Location.Y);
        }

        /// <summary>
        /// Hides the base ShowDialog. It selects tab A and brings the basic panel forward before
        /// loading the product, so every opening starts on the first tab.
        /// </summary>
        new public DialogResult ShowDialog(Towar t, bool skladnik)
        {
            // The symbol colour set here from IsMobilny is replaced inside setTowar by the colour
            // from Zablokowany, so the Zablokowany colour is the one that shows.
            if (LocalDatabase.Towary.IsMobilny(t.id))
                {
                    textBoxSymbol.ForeColor = Color.Black;
                }
            else
                {
                    textBoxSymbol.ForeColor = Color.Red;
                }

            // The second title line shows whether this is a component opened from another product
            // or a plain view.
            String sklk = skladnik ? "Dane składnika" : "Przeglądanie danych";
            this.SetTitle("Towar", sklk);
            this.tabA.Checked = true;
            this.panelPodstawowe.BringToFront();
            // The product is filled in before base.ShowDialog, which blocks until DialogResult is
            // set. The panels are therefore complete when the form appears.
            this.setTowar(t);




            return base.ShowDialog();
        }

        /// <summary>
        /// Fills tabs A to C from t, turning ids into names through LocalDatabase.Slowniki. It
        /// never loads the photo; it only clears the flag so that tab D fetches it later.
        /// </summary>
        private void setTowar(Towar t)
        {

            if (t.Zablokowany)
            {
                textBoxSymbol.ForeColor = Color.Red;
            }
            else
            {
                textBoxSymbol.ForeColor = Color.Black;
            }


            // Rodzaj 2 skips both buffer queries, so its available quantity is exactly
            // IloscDostepna and its buffer shows zero.
            decimal rezerwacjemobilne = (t.Rodzaj == 2) ? 0 : LocalDatabase.Towary.IloscBufor_bezPZ(t.id);
            decimal bufor = (t.Rodzaj == 2) ? 0 : LocalDatabase.Towary.IloscBufor_PZ(t.id);
            // Available = stock − mobile reservations + pending receipts. For example, 10 − 2 + 3
            // shows 11,000 with three decimals.
            lbDost.Text = String.Format(Globals.ci, "{0,0:N3}", (t.IloscDostepna - rezerwacjemobilne + bufor)) + " " + t.Jednostka;
            lbRez.Text = String.Format(Globals.ci, "{0,0:N3}", (t.IloscZarezerwowana)) + " " + t.Jednostka;
            // The buffer line is the sum of both buffer kinds. For 2 and 3 it shows 5,000.
            lbBufor.Text = String.Format(Globals.ci, "{0,0:N3}", (rezerwacjemobilne + bufor)) + " " + t.Jednostka;
 


            this.textBoxSymbol.Text = t.Symbol;
            this.textBoxNazwa.Text = t.Nazwa;
            this.textBoxRodzaj.Text = LocalDatabase.Slowniki.RodzajeTowaru_getNazwa(t.Rodzaj);
            // skladniki extra
            if (t.Rodzaj == 0x08)
                this.btSkladniki.Visible = true;
            else
                this.btSkladniki.Visible = false;
            this.textBoxOpis.Text = t.Opis;
            // The value goes first, then the name, as in "5% - name".
            this.lbRabat.Text = String.Format("{1}% - {0}", LocalDatabase.Slowniki.Rabaty_getName(t.RabatDomyslny), LocalDatabase.Slowniki.Rabaty_getValue(t.RabatDomyslny));
            this.lbVAT.Text = LocalDatabase.Slowniki.VAT_getName(t.SprzedazVatId);
            this.textBoxGrupa.Text = LocalDatabase.Slowniki.TowarGrupy_getName(t.Grupa);
            

            // ceny
            DataTable dt = new DataTable();
            dt.Columns.Add("Nazwa");
            dt.Columns.Add("Netto");
            dt.Columns.Add("Brutto");
            // n and b are declared outside the loop, and each pass assigns both in either the try
            // or the catch, so the row never uses a value left over from the previous price level.
            decimal n;
            decimal b;
            String nazwa;
            // There is one row per price level id. With no ids, the grid is empty.
            System.Collections.ArrayList ids = LocalDatabase.Slowniki.PoziomyCen_GetIds();
            foreach (int id in ids)
            {
                nazwa = LocalDatabase.Slowniki.PoziomyCen_getName(id);
                try
                {
                    // The first argument true fills the net column and false fills the gross
                    // column. A level that raises ArgumentException shows 0,00 rather than
                    // aborting the whole table.
                    n = t.GetCena(true, id);
                }
                catch (ArgumentException)
                {
                    n = 0;
                }
                try
                {
                    b = t.GetCena(false, id);
                }
                catch (ArgumentException)
                {
                    b = 0;
                }
                // Both prices are added to the table as strings already formatted to two decimals,
                // so the grid shows them as given and does not format numbers itself.
                dt.Rows.Add(new object[] { nazwa, String.Format(Globals.ci, "{0,0:N2}", n), String.Format(Globals.ci, "{0,0:N2}", b) });
            }
            this.gridCeny.SetRows(dt, 0);
            // --ceny

            // cechy
            DataTable dt2 = new DataTable();
            // The features table has a single Nazwa column, which matches the one column the
            // constructor adds to gridCechy.
            dt2.Columns.Add("Nazwa");

            // There is one row per feature id. A product with no features leaves the grid empty.
            foreach (int i in t.Cechy)
            {
                dt2.Rows.Add(new object[] { LocalDatabase.Slowniki.CechyTw_getName(i) });
            }

            gridCechy.SetRows(dt2, 0);
            // --cechy
    

            //uwagi
            lbUwagi.Text = t.Uwagi;
            // --uwagi


            //powiazany
            if (t.AsortymentPowiazany == -1)
            {
                // The value -1 marks a product with no linked product. The button, the label and
                // the text box are all hidden or cleared, and no lookup is made.
                this.btPowiazany.Visible = false;
                lbPowiazany.Visible = false;
                this.tbPowiazany.Text = "";
                this.towarPowiazany = null;
            }
            else
            {
                // The button and label are shown before the load, and the branches below hide them
                // again when the linked product cannot be offered.
                this.btPowiazany.Visible = true;
                lbPowiazany.Visible = true;
                try
                {
                    // The link is offered only when the linked product loads and is mobile. A null
                    // result, a non-mobile product or any exception hides the link and clears
                    // towarPowiazany, so the button never opens a stale product.
                    towarPowiazany = EVNENIX.AppCode.DataProvider.TwAPI.ViewTowarDetails(t.AsortymentPowiazany, false);
                    this.e = null;
                    if ((towarPowiazany == null) || !(LocalDatabase.Towary.IsMobilny(towarPowiazany.id)))
                    {
                        this.btPowiazany.Visible = false;
                        this.lbPowiazany.Visible = false;
                        this.tbPowiazany.Text = "";
                        this.towarPowiazany = null;
                    }
                    else
                        this.tbPowiazany.Text = this.towarPowiazany.Symbol;
                        
                }
                catch (Exception)
                {
                    this.btPowiazany.Visible = false;
                    this.lbPowiazany.Visible = false;
                    this.tbPowiazany.Text = "";
                    this.towarPowiazany = null;
                }
            }
            //--powiazany

            this.towar = t;
            // The flag is reset here, so the photo of a newly set product is fetched the first
            // time tab D is opened.
            this.zdjeciePobrane = false;
        }









        /// <summary>
        /// Wired to the inherited btPowrot button. Setting DialogResult closes the modal form and
        /// makes ShowDialog return Cancel.
        /// </summary>
        private void buttonBack_Click(object sender, EventArgs e)
        {
            // The fetched bitmap is released and cleared before closing, so the next opening does
            // not keep the previous image.
            if (this.picturePanel1.Obrazek != null) { this.picturePanel1.Obrazek.Dispose(); this.picturePanel1.Obrazek = null; }
            this.DialogResult = DialogResult.Cancel;
        }

        private void btSkladniki_Click(object sender, EventArgs e)
        {
            // Only the product id is handed over. The components form is obtained from Forms, not
            // created here, and Owner keeps it tied to this dialog.
            TowarSkladnikiForm ts = Forms.GetSkladnikiForm();
            ts.Owner = this;
            ts.ShowDialog(this.towar.id);
        }

        private void btPowiazany_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.towarPowiazany != null)
                {
                    // The linked product opens in a fresh nested dialog that is disposed after it
                    // closes. Passing true marks its title as a component view.
                    TowaryDetails td = new TowaryDetails();
                    td.Owner = this;
                    td.ShowDialog(this.towarPowiazany, true);
                    td.Dispose();
                }
                else if (this.e != null)
                {
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, this.e.Message, 1, "Ok", null);
                }
            }
            catch (Exception ex2)
            {
                // Any exception raised while the nested dialog is open or shown is caught and
                // displayed in a message box with a single Ok button, so it does not propagate out
                // of the click handler.
                Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex2.Message, 1, "Ok", null);
            }
        }



        /// <summary>
        /// All four content panels sit at (0, 40) with size 240 × 240, so bringing one forward
        /// covers the rest. The tab buttons stay on top because of the child order set in
        /// InitializeComponent.
        /// </summary>
        private void tab_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender == this.tabA)
            {
                this.panelPodstawowe.BringToFront();
            }
            else if (sender == this.tabB)
            {
                this.panelCeny.BringToFront();
            }
            else if (sender == this.tabC)
            {
                this.panelCechy_Wlasne.BringToFront();
            }
            else if (sender == this.tabD)
            {

                // The photo is downloaded once per product. If PokazZdjecie throws, the flag stays
                // false, so the next tap on tab D tries again.
                if (!zdjeciePobrane)
                {
                    Forms.TransparentMessageBox.ShowMessageBox(this, "Proszę czekać...", false, null);
                    try
                    {
                        this.picturePanel1.Obrazek = EVNENIX.AppCode.DataProvider.TwAPI.PokazZdjecie(this.towar.id, false);
                        // A null image means the product has no photo, so the "no photo" label is
                        // shown instead.
                        this.lbBrak.Visible = (this.picturePanel1.Obrazek == null);
                        this.zdjeciePobrane = true;
                    }
                    finally
                    {
                        // The wait message is hidden in finally, so a failed download never leaves
                        // it on screen.
                        Forms.TransparentMessageBox.HideMessageBox();
                    }
                }
                // Reached only when no exception escapes the fetch. If the fetch fails, the
                // finally block runs, the exception propagates, and the previous panel stays in
                // front.
                this.panelZdjecie.BringToFront();
            }
        }

        private void lbUwagi_GotFocus(object sender, EventArgs e)
        {
            // Focus moves away from the notes box as soon as it gets it. The notes can be scrolled
            // and read but not typed into.
            btPowrot.Focus();     
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: a 240 × 320 form with four 240 × 240 content panels at y =
        /// 40 and a row of four 60-wide tabs at y = 280. The closing SetChildIndex calls each move
        /// a control to the front in turn, leaving the tabs, the back button and the title above
        /// panelCeny, which is the topmost content panel. That ordering is why ShowDialog brings
        /// panelPodstawowe forward itself. Sample texts such as "Opis:" in the quantity labels are
        /// placeholders that setTowar overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelPodstawowe = new System.Windows.Forms.Panel();
            this.lbBufor = new InsLabel();
            this.lbRez = new InsLabel();
            this.lbDost = new InsLabel();
            this.btPowiazany = new EVNENIX.ColorButton();
            this.tbPowiazany = new System.Windows.Forms.TextBox();
            this.btSkladniki = new ColorButton();
            this.textBoxSymbol = new System.Windows.Forms.TextBox();
            this.textBoxOpis = new System.Windows.Forms.TextBox();
            this.textBoxRodzaj = new System.Windows.Forms.TextBox();
            this.textBoxGrupa = new System.Windows.Forms.TextBox();
            this.textBoxNazwa = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label3 = new EVNENIX.InsLabel();
            this.label1 = new EVNENIX.InsLabel();
            this.label10 = new EVNENIX.InsLabel();
            this.lbPowiazany = new EVNENIX.InsLabel();
            this.label18 = new EVNENIX.InsLabel();
            this.label17 = new EVNENIX.InsLabel();
            this.label16 = new EVNENIX.InsLabel();
            this.label15 = new EVNENIX.InsLabel();
            this.label13 = new EVNENIX.InsLabel();
            this.label5 = new EVNENIX.InsLabel();
            this.panelCeny = new System.Windows.Forms.Panel();
            this.gridCeny = new EVNENIX.Grid();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label9 = new EVNENIX.InsLabel();
            this.label21 = new EVNENIX.InsLabel();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.lbVAT = new EVNENIX.InsLabel();
            this.lbRabat = new System.Windows.Forms.TextBox();
            this.panelCechy_Wlasne = new System.Windows.Forms.Panel();
            this.lbUwagi = new System.Windows.Forms.TextBox();
            this.gridCechy = new EVNENIX.Grid();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new EVNENIX.InsLabel();
            this.label12 = new EVNENIX.InsLabel();
            this.label14 = new EVNENIX.InsLabel();
            this.tabC = new SubiektGTMobile.BitmapRadioButton();
            this.tabB = new SubiektGTMobile.BitmapRadioButton();
            this.tabA = new SubiektGTMobile.BitmapRadioButton();
            this.tabD = new SubiektGTMobile.BitmapRadioButton();
            this.panelZdjecie = new System.Windows.Forms.Panel();
            this.picturePanel1 = new SubiektGTMobile.PicturePanel();
            this.lbBrak = new EVNENIX.InsLabel();
            this.panelPodstawowe.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panelCeny.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelCechy_Wlasne.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panelZdjecie.SuspendLayout();
            this.picturePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // panelPodstawowe
            // 
            this.panelPodstawowe.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panelPodstawowe.BackColor = System.Drawing.Color.White;
            this.panelPodstawowe.Controls.Add(this.lbBufor);
            this.panelPodstawowe.Controls.Add(this.lbRez);
            this.panelPodstawowe.Controls.Add(this.lbDost);
            this.panelPodstawowe.Controls.Add(this.btPowiazany);
            this.panelPodstawowe.Controls.Add(this.tbPowiazany);
            this.panelPodstawowe.Controls.Add(this.btSkladniki);
            this.panelPodstawowe.Controls.Add(this.textBoxSymbol);
            this.panelPodstawowe.Controls.Add(this.textBoxOpis);
            this.panelPodstawowe.Controls.Add(this.textBoxRodzaj);
            this.panelPodstawowe.Controls.Add(this.textBoxGrupa);
            this.panelPodstawowe.Controls.Add(this.textBoxNazwa);
            this.panelPodstawowe.Controls.Add(this.panel2);
            this.panelPodstawowe.Location = new System.Drawing.Point(0, 40);
            this.panelPodstawowe.Name = "panelPodstawowe";
            this.panelPodstawowe.Size = new System.Drawing.Size(240, 240);
            // 
            // lbBufor
            // 
            this.lbBufor.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lbBufor.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbBufor.Location = new System.Drawing.Point(80, 173);
            this.lbBufor.Name = "lbBufor";
            this.lbBufor.Size = new System.Drawing.Size(130, 20);
            this.lbBufor.TextAlign = ContentAlignment.TopRight;
            this.lbBufor.Text = "Opis:";
            // 
            // lbRez
            // 
            this.lbRez.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lbRez.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbRez.Location = new System.Drawing.Point(80, 153);
            this.lbRez.Name = "lbRez";
            this.lbRez.Size = new System.Drawing.Size(130, 20);
            this.lbRez.TextAlign = ContentAlignment.TopRight;
            this.lbRez.Text = "Opis:";
            // 
            // lbDost
            // 
            this.lbDost.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lbDost.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbDost.Location = new System.Drawing.Point(80, 133);
            this.lbDost.Name = "lbDost";
            this.lbDost.Size = new System.Drawing.Size(130, 20);
            this.lbDost.TextAlign = ContentAlignment.TopRight;
            this.lbDost.Text = "Opis:";
            // 
            // btPowiazany
            // 
            this.btPowiazany.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btPowiazany.BackColor = System.Drawing.Color.White;
            this.btPowiazany.ButtonText = "Zobacz";
            this.btPowiazany.ButtonTextSecondLine = "";
            this.btPowiazany.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btPowiazany.Location = new System.Drawing.Point(182, 201);
            this.btPowiazany.Name = "btPowiazany";
            this.btPowiazany.NotPressed = ((uint)(73u));
            this.btPowiazany.Pressed = ((uint)(72u));
            this.btPowiazany.Size = new System.Drawing.Size(50, 30);
            this.btPowiazany.TabIndex = 98;
            this.btPowiazany.Visible = false;
            this.btPowiazany.Click += new System.EventHandler(this.btPowiazany_Click);
            // 
            // tbPowiazany
            // 
            this.tbPowiazany.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.tbPowiazany.BackColor = System.Drawing.Color.White;
            this.tbPowiazany.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tbPowiazany.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.tbPowiazany.Location = new System.Drawing.Point(74, 217);
            this.tbPowiazany.Name = "tbPowiazany";
            this.tbPowiazany.Size = new System.Drawing.Size(100, 21);
            this.tbPowiazany.TabIndex = 97;
            this.tbPowiazany.TabStop = false;
            this.tbPowiazany.Text = "Towar";
            this.tbPowiazany.WordWrap = false;
            // 
            // btSkladniki
            // 
            this.btSkladniki.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.btSkladniki.BackColor = System.Drawing.Color.White;
            this.btSkladniki.ButtonText = "Składniki";
            this.btSkladniki.ButtonTextSecondLine = "";
            this.btSkladniki.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btSkladniki.Location = new System.Drawing.Point(182, 6);
            this.btSkladniki.Name = "btSkladniki";
            this.btSkladniki.NotPressed = ((uint)(73u));
            this.btSkladniki.Pressed = ((uint)(72u));
            this.btSkladniki.Size = new System.Drawing.Size(50, 30);
            this.btSkladniki.TabIndex = 88;
            this.btSkladniki.Visible = false;
            this.btSkladniki.Click += new System.EventHandler(this.btSkladniki_Click);
            // 
            // textBoxSymbol
            // 
            this.textBoxSymbol.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.textBoxSymbol.BackColor = System.Drawing.Color.White;
            this.textBoxSymbol.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxSymbol.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxSymbol.Location = new System.Drawing.Point(74, 25);
            this.textBoxSymbol.Name = "textBoxSymbol";
            this.textBoxSymbol.Size = new System.Drawing.Size(159, 21);
            this.textBoxSymbol.TabIndex = 43;
            this.textBoxSymbol.TabStop = false;
            this.textBoxSymbol.Text = "MF";
            // 
            // textBoxOpis
            // 
            this.textBoxOpis.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.textBoxOpis.BackColor = System.Drawing.Color.White;
            this.textBoxOpis.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxOpis.Location = new System.Drawing.Point(74, 80);
            this.textBoxOpis.Multiline = true;
            this.textBoxOpis.Name = "textBoxOpis";
            this.textBoxOpis.Size = new System.Drawing.Size(159, 50);
            this.textBoxOpis.TabIndex = 42;
            this.textBoxOpis.TabStop = false;
            this.textBoxOpis.Text = "25 lat, stan idealny,bleblelbe, vlelvwelc, clelxclfe,cslxc dld, evgrwe,wgrg,ewr";
            // 
            // textBoxRodzaj
            // 
            this.textBoxRodzaj.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.textBoxRodzaj.BackColor = System.Drawing.Color.White;
            this.textBoxRodzaj.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxRodzaj.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxRodzaj.Location = new System.Drawing.Point(74, 6);
            this.textBoxRodzaj.Name = "textBoxRodzaj";
            this.textBoxRodzaj.Size = new System.Drawing.Size(158, 21);
            this.textBoxRodzaj.TabIndex = 45;
            this.textBoxRodzaj.TabStop = false;
            this.textBoxRodzaj.Text = "Towar";
            // 
            // textBoxGrupa
            // 
            this.textBoxGrupa.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.textBoxGrupa.BackColor = System.Drawing.Color.White;
            this.textBoxGrupa.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxGrupa.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxGrupa.Location = new System.Drawing.Point(74, 196);
            this.textBoxGrupa.Name = "textBoxGrupa";
            this.textBoxGrupa.Size = new System.Drawing.Size(104, 21);
            this.textBoxGrupa.TabIndex = 46;
            this.textBoxGrupa.TabStop = false;
            this.textBoxGrupa.Text = "Pojazdy";
            this.textBoxGrupa.WordWrap = false;
            // 
            // textBoxNazwa
            // 
            this.textBoxNazwa.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.textBoxNazwa.BackColor = System.Drawing.Color.White;
            this.textBoxNazwa.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBoxNazwa.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBoxNazwa.Location = new System.Drawing.Point(74, 44);
            this.textBoxNazwa.Multiline = true;
            this.textBoxNazwa.Name = "textBoxNazwa";
            this.textBoxNazwa.Size = new System.Drawing.Size(158, 42);
            this.textBoxNazwa.TabIndex = 44;
            this.textBoxNazwa.TabStop = false;
            this.textBoxNazwa.Text = "Polski Fiat 126P cos tam cios tam cos tam";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.panel2.Controls.Add(this.label3);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label10);
            this.panel2.Controls.Add(this.lbPowiazany);
            this.panel2.Controls.Add(this.label18);
            this.panel2.Controls.Add(this.label17);
            this.panel2.Controls.Add(this.label16);
            this.panel2.Controls.Add(this.label15);
            this.panel2.Controls.Add(this.label13);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(65, 240);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 173);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 20);
            this.label3.Text = "Bufor:";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 153);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 20);
            this.label1.Text = "Rezerw.:";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(6, 419);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(100, 20);
            this.label10.Text = "Telefon";
            // 
            // lbPowiazany
            // 
            this.lbPowiazany.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbPowiazany.Location = new System.Drawing.Point(3, 217);
            this.lbPowiazany.Name = "lbPowiazany";
            this.lbPowiazany.Size = new System.Drawing.Size(60, 20);
            this.lbPowiazany.Text = "Powiązany:";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(3, 6);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(56, 20);
            this.label18.Text = "Rodzaj:";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(3, 44);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(56, 20);
            this.label17.Text = "Nazwa:";
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(3, 80);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(56, 20);
            this.label16.Text = "Opis:";
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(3, 25);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(56, 20);
            this.label15.Text = "Symbol:";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(3, 197);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(56, 20);
            this.label13.Text = "Grupa:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 133);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(61, 20);
            this.label5.Text = "Dostępne:";
            // 
            // panelCeny
            // 
            this.panelCeny.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panelCeny.BackColor = System.Drawing.Color.White;
            this.panelCeny.Controls.Add(this.gridCeny);
            this.panelCeny.Controls.Add(this.panel3);
            this.panelCeny.Controls.Add(this.textBox2);
            this.panelCeny.Controls.Add(this.lbVAT);
            this.panelCeny.Controls.Add(this.lbRabat);
            this.panelCeny.Location = new System.Drawing.Point(0, 40);
            this.panelCeny.Name = "panelCeny";
            this.panelCeny.Size = new System.Drawing.Size(240, 240);
            // 
            // gridCeny
            // 
            this.gridCeny.Alpha = 2;
            this.gridCeny.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gridCeny.Combobox = false;
            this.gridCeny.EmptyText = "";
            this.gridCeny.HeaderHeight = 20;
            this.gridCeny.Location = new System.Drawing.Point(0, 70);
            this.gridCeny.Name = "gridCeny";
            this.gridCeny.Page = 1;
            this.gridCeny.RowHeight = 20;
            this.gridCeny.Size = new System.Drawing.Size(240, 170);
            this.gridCeny.TabIndex = 91;
            this.gridCeny.Typ = EVNENIX.GridType.Common;
            this.gridCeny.UnderlineSelected = false;
            this.gridCeny.Visible1Fun = -1;
            this.gridCeny.Visible2Fun = -1;
            this.gridCeny.VisibleColumn = 1;
            // 
            // panel3
            // 
            this.panel3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.label21);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(65, 240);
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(3, 6);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 20);
            this.label9.Text = "Rabat:";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(3, 26);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(46, 20);
            this.label21.Text = "VAT:";
            // 
            // textBox2
            // 
            this.textBox2.BackColor = System.Drawing.Color.White;
            this.textBox2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox2.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.textBox2.Location = new System.Drawing.Point(105, 178);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(104, 21);
            this.textBox2.TabIndex = 93;
            this.textBox2.TabStop = false;
            this.textBox2.Text = "Pojazdy";
            // 
            // lbVAT
            // 
            this.lbVAT.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lbVAT.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbVAT.Location = new System.Drawing.Point(69, 26);
            this.lbVAT.Name = "lbVAT";
            this.lbVAT.Size = new System.Drawing.Size(163, 40);
            this.lbVAT.Text = "(brak)";
            // 
            // lbRabat
            // 
            this.lbRabat.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lbRabat.BackColor = System.Drawing.Color.White;
            this.lbRabat.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lbRabat.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbRabat.Location = new System.Drawing.Point(71, 6);
            this.lbRabat.Name = "lbRabat";
            this.lbRabat.Size = new System.Drawing.Size(161, 21);
            this.lbRabat.TabIndex = 96;
            this.lbRabat.TabStop = false;
            this.lbRabat.Text = "(...)";
            this.lbRabat.WordWrap = false;
            // 
            // panelCechy_Wlasne
            // 
            this.panelCechy_Wlasne.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panelCechy_Wlasne.BackColor = System.Drawing.Color.White;
            this.panelCechy_Wlasne.Controls.Add(this.lbUwagi);
            this.panelCechy_Wlasne.Controls.Add(this.gridCechy);
            this.panelCechy_Wlasne.Controls.Add(this.panel1);
            this.panelCechy_Wlasne.Location = new System.Drawing.Point(0, 40);
            this.panelCechy_Wlasne.Name = "panelCechy_Wlasne";
            this.panelCechy_Wlasne.Size = new System.Drawing.Size(240, 240);
            // 
            // lbUwagi
            // 
            this.lbUwagi.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.lbUwagi.Location = new System.Drawing.Point(0, 123);
            this.lbUwagi.Multiline = true;
            this.lbUwagi.Name = "lbUwagi";
            this.lbUwagi.Size = new System.Drawing.Size(240, 117);
            this.lbUwagi.TabIndex = 94;
            this.lbUwagi.Text = "textBox1";
            this.lbUwagi.GotFocus += new System.EventHandler(this.lbUwagi_GotFocus);
            // 
            // gridCechy
            // 
            this.gridCechy.Alpha = 2;
            this.gridCechy.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.gridCechy.Combobox = false;
            this.gridCechy.EmptyText = "";
            this.gridCechy.HeaderHeight = 0;
            this.gridCechy.Location = new System.Drawing.Point(0, 22);
            this.gridCechy.Name = "gridCechy";
            this.gridCechy.Page = 1;
            this.gridCechy.RowHeight = 20;
            this.gridCechy.Size = new System.Drawing.Size(240, 80);
            this.gridCechy.TabIndex = 93;
            this.gridCechy.Typ = EVNENIX.GridType.Common;
            this.gridCechy.UnderlineSelected = false;
            this.gridCechy.Visible1Fun = -1;
            this.gridCechy.Visible2Fun = -1;
            this.gridCechy.VisibleColumn = 1;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(208)))), ((int)(((byte)(212)))));
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label12);
            this.panel1.Controls.Add(this.label14);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(65, 240);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(6, 419);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Telefon";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(3, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(56, 20);
            this.label12.Text = "Cechy:";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(3, 107);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 20);
            this.label14.Text = "Uwagi:";
            // 
            // tabC
            // 
            this.tabC.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.tabC.Location = new System.Drawing.Point(120, 280);
            this.tabC.Name = "tabC";
            this.tabC.RadioButtonText = "C";
            this.tabC.RadioChecked = ((uint)(68u));
            this.tabC.RadioNotChecked = ((uint)(69u));
            this.tabC.Size = new System.Drawing.Size(60, 40);
            this.tabC.TabIndex = 163;
            this.tabC.MouseDown += new MouseEventHandler(this.tab_MouseDown);
            // 
            // tabB
            // 
            this.tabB.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.tabB.Location = new System.Drawing.Point(60, 280);
            this.tabB.Name = "tabB";
            this.tabB.RadioButtonText = "B";
            this.tabB.RadioChecked = ((uint)(68u));
            this.tabB.RadioNotChecked = ((uint)(69u));
            this.tabB.Size = new System.Drawing.Size(60, 40);
            this.tabB.TabIndex = 162;
            this.tabB.MouseDown += new MouseEventHandler(this.tab_MouseDown);
            // 
            // tabA
            // 
            this.tabA.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.tabA.Location = new System.Drawing.Point(0, 280);
            this.tabA.Name = "tabA";
            this.tabA.RadioButtonText = "A";
            this.tabA.RadioChecked = ((uint)(70u));
            this.tabA.RadioNotChecked = ((uint)(71u));
            this.tabA.Size = new System.Drawing.Size(60, 40);
            this.tabA.TabIndex = 161;
            this.tabA.MouseDown += new MouseEventHandler(this.tab_MouseDown);
            // 
            // tabD
            // 
            this.tabD.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            this.tabD.Location = new System.Drawing.Point(180, 280);
            this.tabD.Name = "tabD";
            this.tabD.RadioButtonText = "D";
            this.tabD.RadioChecked = ((uint)(68u));
            this.tabD.RadioNotChecked = ((uint)(69u));
            this.tabD.Size = new System.Drawing.Size(60, 40);
            this.tabD.TabIndex = 167;
            this.tabD.MouseDown += new MouseEventHandler(this.tab_MouseDown);
            // 
            // panelZdjecie
            // 
            this.panelZdjecie.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.panelZdjecie.BackColor = System.Drawing.Color.White;
            this.panelZdjecie.Controls.Add(this.picturePanel1);
            this.panelZdjecie.Location = new System.Drawing.Point(0, 40);
            this.panelZdjecie.Name = "panelZdjecie";
            this.panelZdjecie.Size = new System.Drawing.Size(240, 240);
            // 
            // picturePanel1
            // 
            this.picturePanel1.Controls.Add(this.lbBrak);
            this.picturePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picturePanel1.Location = new System.Drawing.Point(0, 0);
            this.picturePanel1.Name = "picturePanel1";
            this.picturePanel1.Size = new System.Drawing.Size(240, 240);
            // 
            // lbBrak
            // 
            this.lbBrak.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbBrak.Location = new System.Drawing.Point(20, 30);
            this.lbBrak.Name = "lbBrak";
            this.lbBrak.Size = new System.Drawing.Size(196, 20);
            this.lbBrak.Text = "Brak zdjęcia";
            // 
            // TowaryDetails
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.tabD);
            this.Controls.Add(this.tabC);
            this.Controls.Add(this.tabB);
            this.Controls.Add(this.tabA);
            this.Controls.Add(this.panelCeny);
            this.Controls.Add(this.panelCechy_Wlasne);
            this.Controls.Add(this.panelPodstawowe);
            this.Controls.Add(this.panelZdjecie);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "TowaryDetails";
            this.Text = "";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panelZdjecie, 0);
            this.Controls.SetChildIndex(this.panelPodstawowe, 0);
            this.Controls.SetChildIndex(this.panelCechy_Wlasne, 0);
            this.Controls.SetChildIndex(this.panelCeny, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.tabA, 0);
            this.Controls.SetChildIndex(this.tabB, 0);
            this.Controls.SetChildIndex(this.tabC, 0);
            this.Controls.SetChildIndex(this.tabD, 0);
            this.panelPodstawowe.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panelCeny.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelCechy_Wlasne.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panelZdjecie.ResumeLayout(false);
            this.picturePanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
