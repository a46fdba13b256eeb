/*
 * Shows one commercial document read-only in a modal form with three tab panels (summary, details,
 * custom fields) and a contractor overlay panel. ShowDialog(Dokument) copies the document into
 * labels and picks the payment or order sub-panels by document type. For some types it also looks
 * up a second party through DataProvider.KhAPI, then fills the custom-field grid and shows the
 * form. The tab buttons raise one of the three panels, and the contractor name link opens the
 * overlay. The dok and odbiorca fields are set in ShowDialog and read later by the click handlers,
 * so those handlers depend on ShowDialog having run first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Obiekty;
using Tools;

using EVNENIX;
using EVNENIX.AppCode;
using SubiektGTMobile.localDB;
using SubiektGTMobile.AppCode;

namespace SubiektGTMobile
{
    public class DokumentForm : MasterForm
    {
        /// <summary>
        /// Set at the start of ShowDialog and read by the click handlers, which can only be reached
        /// while that dialog is open.
        /// </summary>
        Dokument dok;
        /// <summary>
        /// Assigned only by a successful lookup in ShowDialog and never cleared there, so it keeps
        /// the last party loaded by this form instance.
        /// </summary>
        Kontrahent odbiorca;

        System.ComponentModel.IContainer components;
        Panel panel_1;
        Panel panel_2;
        /// <summary>
        /// Its caption is switched between issuer and receiver wording in ShowDialog, depending on
        /// the document type.
        /// </summary>
        InsLabel lbStrona;
        InsLabel label2;
        InsLabel label9;
        InsLabel labelNazwa;
        InsLabel label3;
        InsLabel label7;
        InsLabel label5;
        Panel panel3;
        InsLabel label16;
        InsLabel lbOdebral;
        InsLabel lbTytul;
        InsLabel lbMiejsce;
        InsLabel lbKategoria;
        InsLabel lbData;
        InsLabel lbUwagi;
        InsLabel lbPodtytul;
        Panel panelKh;
        /// <summary>
        /// Fetches the full contractor record by the document's KontrahentId and opens the details
        /// form.
        /// </summary>
        ColorButton btKartotekaKh;
        Panel panel4;
        InsLabel label8;
        InsLabel label20;
        InsLabel label23;
        InsLabel label24;
        InsLabel lbKhAdres;
        InsLabel lbKhNIP;
        InsLabel lbKhNazwa;
        Panel panel5;
        ColorButton khOk;
        BitmapRadioButton tabA;
        BitmapRadioButton tabB;
        InsLabel label1;
        /// <summary>
        /// Clicking the contractor name opens panelKh over the tabs rather than a separate form.
        /// </summary>
        LinkLabel lbKontrahent;
        InsLabel label19;
        InsLabel lbStatDok;
        InsLabel lbDoZaplaty;
        Panel panelFakPrawy;
        InsLabel lbKredyt;
        InsLabel lbGotowka;
        InsLabel lbTerminPl;
        Panel panelFakLewy;
        InsLabel label12;
        InsLabel label13;
        InsLabel label11;
        InsLabel label10;
        Panel panelZamPrawy;
        InsLabel lbTerminRealizacji;
        InsLabel lbNrOryginalu;
        Panel panelZamLewy;
        InsLabel label15;
        InsLabel label17;
        /// <summary>
        /// btOK and colorButton1 sit at the same place and share btPowrot_Click, so either one ends
        /// the dialog.
        /// </summary>
        ColorButton btOK;
        ColorButton colorButton1;
        InsLabel label4;
        ColorButton colorButton2;
        InsLabel lbIlePoz;
        InsLabel lbPozostalo;
        InsLabel label18;
        InsLabel lbOdebralMagTytul;
        /// <summary>
        /// Clicking opens the details form for odbiorca, the party loaded during ShowDialog.
        /// </summary>
        LinkLabel lbOdebralMag;
        BitmapRadioButton tabC;
        Panel panel_3;
        InsLabel label6;
        /// <summary>
        /// Rows come from dok.PolaWlasne, and selecting a row shows its full name and value in a
        /// message box.
        /// </summary>
        Grid gridPolaWlasne;
        InsLabel lbKhPESEL;
        InsLabel label14;

		public DokumentForm()
		{
			// Must run before the sizing below, because the controls being resized are created
			// there.
			InitializeComponent();
			
            // Overrides the false set in InitializeComponent.
            gridPolaWlasne.UnderlineSelected = true;

            // Layout is recalculated from the actual form width so it fits screens wider than the
            // 240-pixel design. The three tabs share the right half in sixths, e.g. at 240 pixels
            // each tab is 40 wide and they start at 120, 160 and 200.
            tabA.Width = this.Width / 6;
            tabB.Width = this.Width / 6;
            tabC.Width = this.Width / 6;
            tabA.Location = new Point(this.Width / 2, tabA.Location.Y);
            tabB.Location = new Point((this.Width / 6) * 4, tabB.Location.Y);
            tabC.Location = new Point((this.Width / 6) * 5, tabC.Location.Y);
            // Each bottom button takes half the width, e.g. 120 at 240 pixels.
            colorButton1.Width = this.Width / 2;
            khOk.Width = this.Width / 2;
            btOK.Width = this.Width / 2;
            btKartotekaKh.Width = this.Width / 2;
            // The card button moves to the right half, next to khOk on the left, so the two fill
            // the overlay's bottom row.
            btKartotekaKh.Location = new Point(this.Width / 2, btKartotekaKh.Location.Y);
            // The two text columns split what is left after the fixed-width "W" column, e.g. at
            // 240 pixels with a scale of 1 each gets (240 - 20) / 2 = 110.
            gridPolaWlasne.AddColumn("Nazwa", (Width - PDA.Przeskaluj(20)) / 2, StringAlignment.Near);
            gridPolaWlasne.AddColumn("Wartość", (Width - PDA.Przeskaluj(20)) / 2, StringAlignment.Near);
            // The narrow last column holds the "+" mark for required fields set in ShowDialog.
            gridPolaWlasne.AddColumn("W", PDA.Przeskaluj(20), StringAlignment.Center);
		}

        /// <summary>
        /// Fills every tab from the given document and shows the form modally. The summary tab is
        /// always selected first whatever tab was last shown.
        /// </summary>
        public DialogResult ShowDialog(Dokument dok)
        {
            // Stored for the handlers that later open the contractor card and the line items.
            this.dok = dok;
            // Checking tabA resets the tab buttons' appearance to match panel_1, which is raised
            // on the next line.
            tabA.Checked = true;
            panel_1.BringToFront();
            SetTitle(dok.TypDokumentuToString(), dok.Symbol);
            
            // These fields are reset on every call because the same form instance can be reused
            // for several documents; only the FV, FS, RW and MM branches below make them visible
            // again.
            lbOdebralMag.Text = string.Empty;
            lbOdebralMagTytul.Visible = false;
            panelKh.Visible = false;
            // The count of line items is shown; the items themselves are opened through
            // colorButton2.
            lbIlePoz.Text = dok.Pozycje.Count.ToString();

            // Totals are computed before the amount-to-pay label is filled, because that label
            // reads Calculator.OgolemNetto or OgolemBrutto, which this call sets for the given
            // document.
            Calculator.CalculateOgolem(dok);
            
            // The enum decides the total shown, the person caption and which payment or order
            // panels appear.
            DokumentEnum dokEnum = dok.GetDokEnum();
            lbKontrahent.Text = dok.NazwaPelnaKontrahenta;
            lbKhNazwa.Text = dok.NazwaPelnaKontrahenta;
            lbKhAdres.Text = dok.AdresKontrahenta;
            lbKhNIP.Text = dok.NIP;
            lbKhPESEL.Text = dok.PESEL;
            // PZ and ZK documents show the net total and every other type shows the gross total,
            // formatted with Globals.ci to two decimals, e.g. 1234.5 becomes "1,234.50" under an
            // invariant-style culture.
            lbDoZaplaty.Text = string.Format(Globals.ci, "{0,0:N2}",
                                             (dokEnum == DokumentEnum.PZ || dokEnum == DokumentEnum.ZK)
                                             ? Calculator.OgolemNetto : Calculator.OgolemBrutto);

            lbMiejsce.Text = dok.MiejsceWystawienia;
            // The day has no leading zero and the month always has two digits, e.g. day 5 of month
            // 3 begins "5-03-".
            lbData.Text = dok.DataWystawienia.ToString("d-MM-yyyy");
            // For PZ the person label reads as the issuer, for every other type as the receiver;
            // the value comes from the same field in both cases.
            if (dokEnum == DokumentEnum.PZ)
            {
                lbStrona.Text = "Wystawił:";
            }
            else
            {
                lbStrona.Text = "Odebrał:";
            }
            lbOdebral.Text = dok.FSRSZKWZOdebralPZWystawil;
            // The category id is turned into a name through the local dictionary tables, not
            // through DataProvider.
            lbKategoria.Text = LocalDatabase.Slowniki.Kategorie_getName(dok.KategoriaId);
            lbTytul.Text = dok.Tytul;
            lbPodtytul.Text = dok.Podtytul;
            lbUwagi.Text = dok.Uwagi;
            // Hidden by default; only the ZK branch and the FS, RS and WZ branch make it visible
            // again.
            lbOdebralMag.Visible = false;
            if (dokEnum == DokumentEnum.ZK)
            {
                lbOdebralMag.Visible = true;
                lbOdebralMagTytul.Visible = true;
                lbOdebralMagTytul.Text = "Płatnik:";
                // An OdbiorcaId of -1 means no second party, so no lookup is made and the link
                // keeps the empty text set above. A failed lookup leaves odbiorca as it was and
                // only shows the error, so the form still opens.
                if (dok.OdbiorcaId != -1)
                {
                    try
                    {
                        odbiorca = DataProvider.KhAPI.ZwrocDaneKontrahenta(dok.OdbiorcaId);
                        lbOdebralMag.Text = odbiorca.Nazwa;
                    }
                    catch (Exception ex)
                    {
                        EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Wystąpił błąd przy pobieraniu danych płatnika: " + ex.Message, 1, "Ok", null);
                    }
                }
                // For ZK the order panels show the original number and the completion date, and
                // the invoice payment panels stay hidden.
                panelZamLewy.Visible = true;
                panelZamPrawy.Visible = true;
                lbNrOryginalu.Text = dok.NumerOryginalu;
                // The completion date comes from PlatnoscKredytTerminRealizacji, the same field
                // the FS branch shows as the payment due date.
                lbTerminRealizacji.Text = dok.PlatnoscKredytTerminRealizacji.ToString("d-MM-yyyy");
                panelFakLewy.Visible = false;
                panelFakPrawy.Visible = false;
            }
            else if (dokEnum == DokumentEnum.FS || dokEnum == DokumentEnum.RS || dokEnum == DokumentEnum.WZ)
            {
                // FS, RS and WZ label the second party as receiver and show the invoice payment
                // panels with cash and credit amounts.
                lbOdebralMag.Visible = true;
                lbOdebralMagTytul.Visible = true;
                lbOdebralMagTytul.Text = "Odbiorca:";
                if (dok.OdbiorcaId != -1)
                {
                    try
                    {
                        odbiorca = DataProvider.KhAPI.ZwrocDaneKontrahenta(dok.OdbiorcaId);
                        lbOdebralMag.Text = odbiorca.Nazwa;
                    }
                    catch (Exception ex)
                    {
                        EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Wystąpił błąd przy pobieraniu danych odbiorcy (mag.): " + ex.Message, 1, "Ok", null);
                    }
                }
                panelZamLewy.Visible = false;
                panelZamPrawy.Visible = false;
                // Amounts use two decimals with Globals.ci, like the total above.
                lbGotowka.Text = string.Format(Globals.ci, "{0,0:N2}", dok.PlatnoscGotowkaKwota);
                lbKredyt.Text = string.Format(Globals.ci, "{0,0:N2}", dok.PlatnoscKredytKwota);
                lbNrOryginalu.Text = dok.NumerOryginalu;
                // Due date and remaining amount are shown only when part of the payment is on
                // credit; with a zero credit amount both labels are cleared so values from a
                // previously shown document do not remain.
                if (dok.PlatnoscKredytKwota != 0)
                {
                    lbTerminPl.Text = dok.PlatnoscKredytTerminRealizacji.ToString("d-MM-yyyy");
                    DateTime t = dok.PlatnoscKredytTerminRealizacji;
                    // The due date turns red only when it is strictly before today and something
                    // is still owed; a document paid in full stays black even if the date has
                    // passed.
                    if (t.CompareTo(DateTime.Today) < 0 && dok.PozostaloDoZaplaty > 0)
                    {
                        lbTerminPl.ForeColor = Color.Red;
                    }
                    else
                    {
                        lbTerminPl.ForeColor = Color.Black;
                    }
                    // The remaining amount is shown, in red, only when it is positive; zero or a
                    // negative value leaves the label empty.
                    if (dok.PozostaloDoZaplaty > 0)
                    {
                        lbPozostalo.Text = string.Format(Globals.ci, "{0,0:N2}", dok.PozostaloDoZaplaty);
                        lbPozostalo.ForeColor = Color.Red;
                    }
                    else
                    {
                        lbPozostalo.Text = ""; 
                    }
                }
                else
                {
                    lbTerminPl.Text = "";
                    lbPozostalo.Text = "";
                }
                panelFakLewy.Visible = true;
                panelFakPrawy.Visible = true;
            }
            else
            {
                // Any other type shows none of the four sub-panels, leaving only the common
                // summary labels.
                panelZamLewy.Visible = false;
                panelZamPrawy.Visible = false;
                panelFakLewy.Visible = false;
                panelFakPrawy.Visible = false;  
            }
            lbStatDok.Text = Dokument.Status2String(dok.StatusDokumentu);

            // Pola wlasne
            DataTable t2 = new DataTable();
            // The column order matches the grid columns added in the constructor, since rows are
            // matched by position.
            t2.Columns.Add("Nazwa");
            t2.Columns.Add("Wartość");
            t2.Columns.Add("W");

            // Custom fields are copied into a table of strings: null values become empty, dates
            // use yyyy-MM-dd, and the last column holds "+" for required fields.
            foreach (PoleWlasne a in dok.PolaWlasne)
            {
                // ZwrocWartosc returns an object, so its runtime type decides the formatting
                // below.
                object o = a.ZwrocWartosc();
                string s = string.Empty;
                if (o != null)
                {
                    if (o is DateTime)
                    {
                        DateTime d = (DateTime)o;
                        s = d.ToString("yyyy-MM-dd");
                    }
                    else
                    {
                        s = o.ToString();
                    }
                }
                
                t2.Rows.Add(new object[] { a.Nazwa, s, a.Wymagane ? "+" : string.Empty });
            }
            // Rows are set starting at index 0 so a previous document's scroll position is not
            // kept.
            gridPolaWlasne.SetRows(t2, 0);
            gridPolaWlasne.Refresh();

            // The result is the DialogResult that btPowrot_Click sets when the form closes.
            return base.ShowDialog();
        }

        /// <summary>
        /// panelKh spans 280 pixels from y 40, so it also covers the tabs and the OK buttons at y
        /// 280. Its own khOk and btKartotekaKh remain as the way back.
        /// </summary>
        void btKh_Click(object sender, EventArgs e)
        {
            panelKh.Visible = true;
            panelKh.BringToFront();
        }
        
        /// <summary>
        /// Shared by btOK, colorButton1 and khOk. While the contractor panel is open the first
        /// press only closes that panel; only a press with it closed ends the dialog with OK.
        /// </summary>
        void btPowrot_Click(object sender, EventArgs e)
        {
            // btPowrot from the base form is also wired to this handler in InitializeComponent, so
            // the header button likewise closes the overlay first.
            if (panelKh.Visible == true)
            {
                panelKh.SendToBack();
                panelKh.Visible = false;
            }
            else
            {
                // Setting DialogResult on a modal form closes it and makes ShowDialog return this
                // value.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// The progress box is hidden right after the lookup succeeds so it does not cover the
        /// details form. On failure the error dialog is shown without hiding it first.
        /// </summary>
        void btKartotekaKh_Click(object sender, EventArgs e)
        {
            EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa pobieranie danych...", false, null);
            try
            {
                // The lookup uses KontrahentId, the main contractor, not the OdbiorcaId used for
                // the second party.
                Kontrahent kh = DataProvider.KhAPI.ZwrocDaneKontrahenta(dok.KontrahentId);

                EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
                KontrahenciDetailsForm khDetailsForm = Forms.GetKontrahenciDetailsForm();
                // The owner is set before showing so the details form opens over this one.
                khDetailsForm.Owner = this;
                khDetailsForm.ShowDialog(kh);
            }
            catch(Exception ex)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
            }
        }

        /// <summary>
        /// Tabs switch by raising their panel to the front; the panels are never hidden, so
        /// whichever was brought forward last stays on top.
        /// </summary>
        void tab_MouseDown(object sender, MouseEventArgs e)
        {
            // Senders are compared by reference, so a sender other than the three tabs changes
            // nothing.
            if (sender == tabA)
            {
                panel_1.BringToFront();
            }
            else if (sender == tabB)
            {
                panel_2.BringToFront();
            }
            else if(sender == tabC)
            {
                panel_3.BringToFront();
            }
        }

        /// <summary>
        /// Shows the document's line items. For TypDokumentu 2, subtypes 2 to 5 are refused with a
        /// message and the preview is not opened; every other combination goes straight to the
        /// shared preview form.
        /// </summary>
        void linkLabel1_Click(object sender, EventArgs e)
        {
            // The switch has no default, so other subtypes, and every other document type, go on
            // to the preview below.
            if (dok.TypDokumentu == 2)
            {
                switch (dok.PodtypDokumentu)
                {
                    case 2 :
                        EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie ma możliwości podglądu pozycji faktury zbiorczej.", 1, "Ok", null);
                        return;
                    case 3:
                        EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie ma możliwości podglądu pozycji faktury zaliczkowej.", 1, "Ok", null);
                        return;
                    case 4:
                        EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie ma możliwości podglądu pozycji faktury zaliczkowej.", 1, "Ok", null);
                        return;
                    case 5:
                        EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Nie ma możliwości podglądu pozycji faktury zaliczkowej.", 1, "Ok", null);
                        return;
                }
            }
            // The preview form comes from Forms.transPodglad and is given this form as owner
            // before the document is passed to it.
            TransakcjaPodglad transPodglad = Forms.transPodglad;
            transPodglad.Owner = this;
            transPodglad.ShowDialog(dok, false);            
        }

        /// <summary>
        /// Does nothing when no second party was loaded in ShowDialog, e.g. for a document type
        /// outside FV, FS, RW and MM or when the lookup failed.
        /// </summary>
        void lbOdebralMag_Click(object sender, EventArgs e)
        {
            // When odbiorca is null the click is silently ignored.
            if (odbiorca != null)
            {
                try
                {
                    KontrahenciDetailsForm f = Forms.GetKontrahenciDetailsForm();
                    f.Owner = this;
                    f.ShowDialog(odbiorca);
                }
                catch (Exception ex)
                {
                    EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
                }
            }
        }

        /// <summary>
        /// Shows the full name and value of the chosen custom field, since the grid cells can cut
        /// long text short.
        /// </summary>
        void gridPolaWlasne_Select(object sender, EVNENIX.Grid.SelectEventArgs e)
        {
            // Row[0] and Row[1] are the name and value columns of the table built in ShowDialog;
            // the required-field mark is not shown.
            EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, string.Format("{0}:\n\n{1}", e.Row[0], e.Row[1]), 1, "Ok", null);
        }

        /// <summary>
        /// Only the components container is disposed here; the controls are handled by the base
        /// Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region InitializeComponent
        /// <summary>
        /// Lays the form out for 240 by 320 and wires the handlers. The three tab panels share the
        /// rectangle at y 40, 240 high, and panelKh covers it down to the bottom. Each
        /// SetChildIndex call moves a control to index 0, so the last one, panelKh, starts
        /// frontmost, and ShowDialog hides it before the form is shown. The constructor then
        /// recalculates the widths from the actual form width.
        /// </summary>
        void InitializeComponent()
        {
            this.panel_1 = new System.Windows.Forms.Panel();
            this.panelZamLewy = new System.Windows.Forms.Panel();
            this.label15 = new EVNENIX.InsLabel();
            this.label17 = new EVNENIX.InsLabel();
            this.panelFakLewy = new System.Windows.Forms.Panel();
            this.label18 = new EVNENIX.InsLabel();
            this.label12 = new EVNENIX.InsLabel();
            this.label13 = new EVNENIX.InsLabel();
            this.label11 = new EVNENIX.InsLabel();
            this.colorButton2 = new EVNENIX.ColorButton();
            this.lbStatDok = new EVNENIX.InsLabel();
            this.lbDoZaplaty = new EVNENIX.InsLabel();
            this.label1 = new EVNENIX.InsLabel();
            this.lbKontrahent = new System.Windows.Forms.LinkLabel();
            this.lbIlePoz = new EVNENIX.InsLabel();
            this.label19 = new EVNENIX.InsLabel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label10 = new EVNENIX.InsLabel();
            this.label4 = new EVNENIX.InsLabel();
            this.panelFakPrawy = new System.Windows.Forms.Panel();
            this.lbPozostalo = new EVNENIX.InsLabel();
            this.lbKredyt = new EVNENIX.InsLabel();
            this.lbGotowka = new EVNENIX.InsLabel();
            this.lbTerminPl = new EVNENIX.InsLabel();
            this.panelZamPrawy = new System.Windows.Forms.Panel();
            this.lbTerminRealizacji = new EVNENIX.InsLabel();
            this.lbNrOryginalu = new EVNENIX.InsLabel();
            this.panel_2 = new System.Windows.Forms.Panel();
            this.lbOdebral = new EVNENIX.InsLabel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label16 = new EVNENIX.InsLabel();
            this.lbStrona = new EVNENIX.InsLabel();
            this.labelNazwa = new EVNENIX.InsLabel();
            this.label2 = new EVNENIX.InsLabel();
            this.label5 = new EVNENIX.InsLabel();
            this.label9 = new EVNENIX.InsLabel();
            this.label7 = new EVNENIX.InsLabel();
            this.label3 = new EVNENIX.InsLabel();
            this.lbOdebralMagTytul = new EVNENIX.InsLabel();
            this.lbTytul = new EVNENIX.InsLabel();
            this.lbMiejsce = new EVNENIX.InsLabel();
            this.lbKategoria = new EVNENIX.InsLabel();
            this.lbData = new EVNENIX.InsLabel();
            this.lbUwagi = new EVNENIX.InsLabel();
            this.lbPodtytul = new EVNENIX.InsLabel();
            this.lbOdebralMag = new System.Windows.Forms.LinkLabel();
            this.panelKh = new System.Windows.Forms.Panel();
            this.lbKhPESEL = new EVNENIX.InsLabel();
            this.btKartotekaKh = new EVNENIX.ColorButton();
            this.khOk = new EVNENIX.ColorButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label14 = new EVNENIX.InsLabel();
            this.label8 = new EVNENIX.InsLabel();
            this.label20 = new EVNENIX.InsLabel();
            this.label23 = new EVNENIX.InsLabel();
            this.label24 = new EVNENIX.InsLabel();
            this.lbKhAdres = new EVNENIX.InsLabel();
            this.lbKhNIP = new EVNENIX.InsLabel();
            this.lbKhNazwa = new EVNENIX.InsLabel();
            this.tabC = new BitmapRadioButton();
            this.btOK = new EVNENIX.ColorButton();
            this.tabB = new BitmapRadioButton();
            this.tabA = new BitmapRadioButton();
            this.colorButton1 = new EVNENIX.ColorButton();
            this.panel_3 = new System.Windows.Forms.Panel();
            this.label6 = new EVNENIX.InsLabel();
            this.gridPolaWlasne = new EVNENIX.Grid();
            this.panel_1.SuspendLayout();
            this.panelZamLewy.SuspendLayout();
            this.panelFakLewy.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panelFakPrawy.SuspendLayout();
            this.panelZamPrawy.SuspendLayout();
            this.panel_2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelKh.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel_3.SuspendLayout();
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
            // panel_1
            // 
            this.panel_1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_1.BackColor = System.Drawing.Color.White;
            this.panel_1.Controls.Add(this.panelZamLewy);
            this.panel_1.Controls.Add(this.panelFakLewy);
            this.panel_1.Controls.Add(this.colorButton2);
            this.panel_1.Controls.Add(this.lbStatDok);
            this.panel_1.Controls.Add(this.lbDoZaplaty);
            this.panel_1.Controls.Add(this.label1);
            this.panel_1.Controls.Add(this.lbKontrahent);
            this.panel_1.Controls.Add(this.lbIlePoz);
            this.panel_1.Controls.Add(this.label19);
            this.panel_1.Controls.Add(this.panel5);
            this.panel_1.Controls.Add(this.panelFakPrawy);
            this.panel_1.Controls.Add(this.panelZamPrawy);
            this.panel_1.Location = new System.Drawing.Point(0, 40);
            this.panel_1.Name = "panel_1";
            this.panel_1.Size = new System.Drawing.Size(240, 240);
            // 
            // panelZamLewy
            // 
            this.panelZamLewy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(212)))));
            this.panelZamLewy.Controls.Add(this.label15);
            this.panelZamLewy.Controls.Add(this.label17);
            this.panelZamLewy.Location = new System.Drawing.Point(0, 124);
            this.panelZamLewy.Name = "panelZamLewy";
            this.panelZamLewy.Size = new System.Drawing.Size(75, 85);
            // 
            // label15
            // 
            this.label15.Location = new System.Drawing.Point(5, 55);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(65, 32);
            this.label15.Text = "Termin realizacji:";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(5, 2);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(75, 20);
            this.label17.Text = "Nr oryginalu:";
            // 
            // panelFakLewy
            // 
            this.panelFakLewy.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(212)))));
            this.panelFakLewy.Controls.Add(this.label18);
            this.panelFakLewy.Controls.Add(this.label12);
            this.panelFakLewy.Controls.Add(this.label13);
            this.panelFakLewy.Controls.Add(this.label11);
            this.panelFakLewy.Location = new System.Drawing.Point(0, 124);
            this.panelFakLewy.Name = "panelFakLewy";
            this.panelFakLewy.Size = new System.Drawing.Size(75, 85);
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(4, 62);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(68, 20);
            this.label18.Text = "Pozostało:";
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(5, 22);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(68, 20);
            this.label12.Text = "K. kupiecki:";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(5, 2);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(65, 20);
            this.label13.Text = "Gotówka:";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(5, 42);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(65, 20);
            this.label11.Text = "Termin pł.:";
            // 
            // colorButton2
            // 
            this.colorButton2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.colorButton2.BackColor = System.Drawing.Color.White;
            this.colorButton2.ButtonText = "Pokaż pozycje";
            this.colorButton2.ButtonTextSecondLine = "";
            this.colorButton2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.colorButton2.Location = new System.Drawing.Point(128, 62);
            this.colorButton2.Name = "colorButton2";
            this.colorButton2.NotPressed = ((uint)(7u));
            this.colorButton2.Pressed = ((uint)(6u));
            this.colorButton2.Size = new System.Drawing.Size(100, 30);
            this.colorButton2.TabIndex = 194;
            this.colorButton2.Click += new System.EventHandler(this.linkLabel1_Click);
            // 
            // lbStatDok
            // 
            this.lbStatDok.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbStatDok.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbStatDok.Location = new System.Drawing.Point(84, 209);
            this.lbStatDok.Name = "lbStatDok";
            this.lbStatDok.Size = new System.Drawing.Size(135, 15);
            this.lbStatDok.Text = "Do zapłaty:";
            // 
            // lbDoZaplaty
            // 
            this.lbDoZaplaty.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbDoZaplaty.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbDoZaplaty.Location = new System.Drawing.Point(87, 105);
            this.lbDoZaplaty.Name = "lbDoZaplaty";
            this.lbDoZaplaty.Size = new System.Drawing.Size(135, 20);
            this.lbDoZaplaty.Text = "Do zapłaty:";
            this.lbDoZaplaty.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(212)))));
            this.label1.Location = new System.Drawing.Point(5, 67);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 20);
            this.label1.Text = "Pozycje:";
            // 
            // lbKontrahent
            // 
            this.lbKontrahent.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbKontrahent.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.lbKontrahent.Location = new System.Drawing.Point(82, 10);
            this.lbKontrahent.Name = "lbKontrahent";
            this.lbKontrahent.Size = new System.Drawing.Size(151, 45);
            this.lbKontrahent.TabIndex = 162;
            this.lbKontrahent.Text = "linkLabel1 ergtqergh qerghqer qer qebga erhe ethrhger";
            this.lbKontrahent.Click += new System.EventHandler(this.btKh_Click);
            // 
            // lbIlePoz
            // 
            this.lbIlePoz.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbIlePoz.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbIlePoz.Location = new System.Drawing.Point(82, 67);
            this.lbIlePoz.Name = "lbIlePoz";
            this.lbIlePoz.Size = new System.Drawing.Size(151, 20);
            this.lbIlePoz.Text = "99999";
            // 
            // label19
            // 
            this.label19.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(212)))));
            this.label19.Location = new System.Drawing.Point(5, 12);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(69, 20);
            this.label19.Text = "Kontrahent:";
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(212)))));
            this.panel5.Controls.Add(this.label10);
            this.panel5.Controls.Add(this.label4);
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(75, 280);
            // 
            // label10
            // 
            this.label10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label10.Location = new System.Drawing.Point(5, 209);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(67, 30);
            this.label10.Text = "Skutek magazynowy:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(5, 106);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(68, 20);
            this.label4.Text = "Do zapłaty:";
            // 
            // panelFakPrawy
            // 
            this.panelFakPrawy.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFakPrawy.BackColor = System.Drawing.Color.White;
            this.panelFakPrawy.Controls.Add(this.lbPozostalo);
            this.panelFakPrawy.Controls.Add(this.lbKredyt);
            this.panelFakPrawy.Controls.Add(this.lbGotowka);
            this.panelFakPrawy.Controls.Add(this.lbTerminPl);
            this.panelFakPrawy.Location = new System.Drawing.Point(83, 124);
            this.panelFakPrawy.Name = "panelFakPrawy";
            this.panelFakPrawy.Size = new System.Drawing.Size(150, 85);
            // 
            // lbPozostalo
            // 
            this.lbPozostalo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPozostalo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbPozostalo.Location = new System.Drawing.Point(4, 62);
            this.lbPozostalo.Name = "lbPozostalo";
            this.lbPozostalo.Size = new System.Drawing.Size(135, 20);
            this.lbPozostalo.Text = "Pozostało";
            this.lbPozostalo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbKredyt
            // 
            this.lbKredyt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbKredyt.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbKredyt.Location = new System.Drawing.Point(4, 22);
            this.lbKredyt.Name = "lbKredyt";
            this.lbKredyt.Size = new System.Drawing.Size(135, 20);
            this.lbKredyt.Text = "Kredyt:";
            this.lbKredyt.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbGotowka
            // 
            this.lbGotowka.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbGotowka.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbGotowka.Location = new System.Drawing.Point(4, 2);
            this.lbGotowka.Name = "lbGotowka";
            this.lbGotowka.Size = new System.Drawing.Size(135, 20);
            this.lbGotowka.Text = "Gotówka:";
            this.lbGotowka.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbTerminPl
            // 
            this.lbTerminPl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTerminPl.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbTerminPl.Location = new System.Drawing.Point(4, 42);
            this.lbTerminPl.Name = "lbTerminPl";
            this.lbTerminPl.Size = new System.Drawing.Size(135, 20);
            this.lbTerminPl.Text = "Termin płatności:";
            // 
            // panelZamPrawy
            // 
            this.panelZamPrawy.BackColor = System.Drawing.Color.White;
            this.panelZamPrawy.Controls.Add(this.lbTerminRealizacji);
            this.panelZamPrawy.Controls.Add(this.lbNrOryginalu);
            this.panelZamPrawy.Location = new System.Drawing.Point(83, 124);
            this.panelZamPrawy.Name = "panelZamPrawy";
            this.panelZamPrawy.Size = new System.Drawing.Size(208, 85);
            // 
            // lbTerminRealizacji
            // 
            this.lbTerminRealizacji.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTerminRealizacji.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbTerminRealizacji.Location = new System.Drawing.Point(1, 55);
            this.lbTerminRealizacji.Name = "lbTerminRealizacji";
            this.lbTerminRealizacji.Size = new System.Drawing.Size(195, 15);
            this.lbTerminRealizacji.Text = "Termin realizacji:";
            // 
            // lbNrOryginalu
            // 
            this.lbNrOryginalu.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbNrOryginalu.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbNrOryginalu.Location = new System.Drawing.Point(1, 2);
            this.lbNrOryginalu.Name = "lbNrOryginalu";
            this.lbNrOryginalu.Size = new System.Drawing.Size(195, 20);
            this.lbNrOryginalu.Text = "Nr oryginalu:";
            // 
            // panel_2
            // 
            this.panel_2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_2.BackColor = System.Drawing.Color.White;
            this.panel_2.Controls.Add(this.lbOdebral);
            this.panel_2.Controls.Add(this.panel3);
            this.panel_2.Controls.Add(this.lbTytul);
            this.panel_2.Controls.Add(this.lbMiejsce);
            this.panel_2.Controls.Add(this.lbKategoria);
            this.panel_2.Controls.Add(this.lbData);
            this.panel_2.Controls.Add(this.lbUwagi);
            this.panel_2.Controls.Add(this.lbPodtytul);
            this.panel_2.Controls.Add(this.lbOdebralMag);
            this.panel_2.Location = new System.Drawing.Point(0, 40);
            this.panel_2.Name = "panel_2";
            this.panel_2.Size = new System.Drawing.Size(240, 240);
            // 
            // lbOdebral
            // 
            this.lbOdebral.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbOdebral.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbOdebral.Location = new System.Drawing.Point(81, 63);
            this.lbOdebral.Name = "lbOdebral";
            this.lbOdebral.Size = new System.Drawing.Size(150, 20);
            this.lbOdebral.Text = "Odebrał:";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(212)))));
            this.panel3.Controls.Add(this.label16);
            this.panel3.Controls.Add(this.lbStrona);
            this.panel3.Controls.Add(this.labelNazwa);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.lbOdebralMagTytul);
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(75, 280);
            // 
            // label16
            // 
            this.label16.Location = new System.Drawing.Point(6, 419);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(100, 20);
            this.label16.Text = "Telefon";
            // 
            // lbStrona
            // 
            this.lbStrona.Location = new System.Drawing.Point(4, 63);
            this.lbStrona.Name = "lbStrona";
            this.lbStrona.Size = new System.Drawing.Size(57, 20);
            this.lbStrona.Text = "Odebrał:";
            // 
            // labelNazwa
            // 
            this.labelNazwa.Location = new System.Drawing.Point(4, 115);
            this.labelNazwa.Name = "labelNazwa";
            this.labelNazwa.Size = new System.Drawing.Size(57, 20);
            this.labelNazwa.Text = "Tytuł:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(4, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 20);
            this.label2.Text = "Miejsce:";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(4, 37);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(57, 20);
            this.label5.Text = "Data:";
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(4, 141);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(57, 20);
            this.label9.Text = "Podtytuł:";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(4, 192);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(57, 20);
            this.label7.Text = "Uwagi:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(4, 89);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 20);
            this.label3.Text = "Kategoria:";
            // 
            // lbOdebralMagTytul
            // 
            this.lbOdebralMagTytul.Location = new System.Drawing.Point(4, 166);
            this.lbOdebralMagTytul.Name = "lbOdebralMagTytul";
            this.lbOdebralMagTytul.Size = new System.Drawing.Size(57, 30);
            this.lbOdebralMagTytul.Text = "Odbiorca:";
            // 
            // lbTytul
            // 
            this.lbTytul.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTytul.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbTytul.Location = new System.Drawing.Point(81, 115);
            this.lbTytul.Name = "lbTytul";
            this.lbTytul.Size = new System.Drawing.Size(150, 20);
            this.lbTytul.Text = "Tytuł:";
            // 
            // lbMiejsce
            // 
            this.lbMiejsce.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbMiejsce.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbMiejsce.Location = new System.Drawing.Point(81, 11);
            this.lbMiejsce.Name = "lbMiejsce";
            this.lbMiejsce.Size = new System.Drawing.Size(150, 20);
            this.lbMiejsce.Text = "Miejsce:";
            // 
            // lbKategoria
            // 
            this.lbKategoria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbKategoria.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbKategoria.Location = new System.Drawing.Point(81, 89);
            this.lbKategoria.Name = "lbKategoria";
            this.lbKategoria.Size = new System.Drawing.Size(150, 20);
            this.lbKategoria.Text = "Kategoria:";
            // 
            // lbData
            // 
            this.lbData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbData.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbData.Location = new System.Drawing.Point(81, 37);
            this.lbData.Name = "lbData";
            this.lbData.Size = new System.Drawing.Size(150, 20);
            this.lbData.Text = "Data:";
            // 
            // lbUwagi
            // 
            this.lbUwagi.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbUwagi.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbUwagi.Location = new System.Drawing.Point(81, 192);
            this.lbUwagi.Name = "lbUwagi";
            this.lbUwagi.Size = new System.Drawing.Size(150, 35);
            this.lbUwagi.Text = "Uwagi:";
            // 
            // lbPodtytul
            // 
            this.lbPodtytul.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbPodtytul.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbPodtytul.Location = new System.Drawing.Point(81, 141);
            this.lbPodtytul.Name = "lbPodtytul";
            this.lbPodtytul.Size = new System.Drawing.Size(150, 20);
            this.lbPodtytul.Text = "Podtytuł:";
            // 
            // lbOdebralMag
            // 
            this.lbOdebralMag.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbOdebralMag.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline);
            this.lbOdebralMag.Location = new System.Drawing.Point(81, 166);
            this.lbOdebralMag.Name = "lbOdebralMag";
            this.lbOdebralMag.Size = new System.Drawing.Size(150, 20);
            this.lbOdebralMag.TabIndex = 8;
            this.lbOdebralMag.Text = "Podtytuł:";
            this.lbOdebralMag.Click += new System.EventHandler(this.lbOdebralMag_Click);
            // 
            // panelKh
            // 
            this.panelKh.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelKh.BackColor = System.Drawing.Color.White;
            this.panelKh.Controls.Add(this.lbKhPESEL);
            this.panelKh.Controls.Add(this.btKartotekaKh);
            this.panelKh.Controls.Add(this.khOk);
            this.panelKh.Controls.Add(this.panel4);
            this.panelKh.Controls.Add(this.lbKhAdres);
            this.panelKh.Controls.Add(this.lbKhNIP);
            this.panelKh.Controls.Add(this.lbKhNazwa);
            this.panelKh.Location = new System.Drawing.Point(0, 40);
            this.panelKh.Name = "panelKh";
            this.panelKh.Size = new System.Drawing.Size(240, 280);
            // 
            // lbKhPESEL
            // 
            this.lbKhPESEL.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbKhPESEL.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbKhPESEL.Location = new System.Drawing.Point(84, 105);
            this.lbKhPESEL.Name = "lbKhPESEL";
            this.lbKhPESEL.Size = new System.Drawing.Size(147, 20);
            this.lbKhPESEL.Text = "Data:";
            // 
            // btKartotekaKh
            // 
            this.btKartotekaKh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btKartotekaKh.BackColor = System.Drawing.Color.White;
            this.btKartotekaKh.ButtonText = "Dane z kartoteki";
            this.btKartotekaKh.ButtonTextSecondLine = "";
            this.btKartotekaKh.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btKartotekaKh.Location = new System.Drawing.Point(120, 240);
            this.btKartotekaKh.Name = "btKartotekaKh";
            this.btKartotekaKh.NotPressed = ((uint)(7u));
            this.btKartotekaKh.Pressed = ((uint)(6u));
            this.btKartotekaKh.Size = new System.Drawing.Size(120, 40);
            this.btKartotekaKh.TabIndex = 147;
            this.btKartotekaKh.Click += new System.EventHandler(this.btKartotekaKh_Click);
            // 
            // khOk
            // 
            this.khOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.khOk.BackColor = System.Drawing.Color.White;
            this.khOk.ButtonText = "Ok";
            this.khOk.ButtonTextSecondLine = "";
            this.khOk.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.khOk.Location = new System.Drawing.Point(0, 240);
            this.khOk.Name = "khOk";
            this.khOk.NotPressed = ((uint)(64u));
            this.khOk.Pressed = ((uint)(65u));
            this.khOk.Size = new System.Drawing.Size(120, 40);
            this.khOk.TabIndex = 152;
            this.khOk.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(207)))), ((int)(((byte)(212)))));
            this.panel4.Controls.Add(this.label14);
            this.panel4.Controls.Add(this.label8);
            this.panel4.Controls.Add(this.label20);
            this.panel4.Controls.Add(this.label23);
            this.panel4.Controls.Add(this.label24);
            this.panel4.Location = new System.Drawing.Point(0, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(75, 280);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(3, 105);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(57, 20);
            this.label14.Text = "PESEL:";
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(6, 419);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(100, 20);
            this.label8.Text = "Telefon";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(3, 129);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(57, 20);
            this.label20.Text = "Adres:";
            // 
            // label23
            // 
            this.label23.Location = new System.Drawing.Point(4, 11);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(57, 20);
            this.label23.Text = "Nazwa:";
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(5, 81);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(57, 20);
            this.label24.Text = "NIP:";
            // 
            // lbKhAdres
            // 
            this.lbKhAdres.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbKhAdres.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbKhAdres.Location = new System.Drawing.Point(84, 129);
            this.lbKhAdres.Name = "lbKhAdres";
            this.lbKhAdres.Size = new System.Drawing.Size(147, 100);
            this.lbKhAdres.Text = "Odebrał:";
            // 
            // lbKhNIP
            // 
            this.lbKhNIP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbKhNIP.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbKhNIP.Location = new System.Drawing.Point(84, 81);
            this.lbKhNIP.Name = "lbKhNIP";
            this.lbKhNIP.Size = new System.Drawing.Size(147, 20);
            this.lbKhNIP.Text = "Data:";
            // 
            // lbKhNazwa
            // 
            this.lbKhNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbKhNazwa.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbKhNazwa.Location = new System.Drawing.Point(84, 11);
            this.lbKhNazwa.Name = "lbKhNazwa";
            this.lbKhNazwa.Size = new System.Drawing.Size(147, 60);
            this.lbKhNazwa.Text = "Miejsce:";
            // 
            // tabC
            // 
            this.tabC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tabC.Location = new System.Drawing.Point(200, 280);
            this.tabC.Name = "tabC";
            this.tabC.RadioButtonText = "C";
            this.tabC.RadioChecked = ((uint)(68u));
            this.tabC.RadioNotChecked = ((uint)(69u));
            this.tabC.Size = new System.Drawing.Size(40, 40);
            this.tabC.TabIndex = 171;
            this.tabC.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tab_MouseDown);
            // 
            // btOK
            // 
            this.btOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btOK.BackColor = System.Drawing.Color.White;
            this.btOK.ButtonText = "Ok";
            this.btOK.ButtonTextSecondLine = "";
            this.btOK.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btOK.Location = new System.Drawing.Point(0, 280);
            this.btOK.Name = "btOK";
            this.btOK.NotPressed = ((uint)(64u));
            this.btOK.Pressed = ((uint)(65u));
            this.btOK.Size = new System.Drawing.Size(120, 40);
            this.btOK.TabIndex = 162;
            this.btOK.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // tabB
            // 
            this.tabB.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tabB.Location = new System.Drawing.Point(160, 280);
            this.tabB.Name = "tabB";
            this.tabB.RadioButtonText = "B";
            this.tabB.RadioChecked = ((uint)(68u));
            this.tabB.RadioNotChecked = ((uint)(69u));
            this.tabB.Size = new System.Drawing.Size(40, 40);
            this.tabB.TabIndex = 160;
            this.tabB.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tab_MouseDown);
            // 
            // tabA
            // 
            this.tabA.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.tabA.Location = new System.Drawing.Point(120, 280);
            this.tabA.Name = "tabA";
            this.tabA.RadioButtonText = "A";
            this.tabA.RadioChecked = ((uint)(68u));
            this.tabA.RadioNotChecked = ((uint)(69u));
            this.tabA.Size = new System.Drawing.Size(40, 40);
            this.tabA.TabIndex = 158;
            this.tabA.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tab_MouseDown);
            // 
            // colorButton1
            // 
            this.colorButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.colorButton1.BackColor = System.Drawing.Color.White;
            this.colorButton1.ButtonText = "Ok";
            this.colorButton1.ButtonTextSecondLine = "";
            this.colorButton1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.colorButton1.Location = new System.Drawing.Point(0, 280);
            this.colorButton1.Name = "colorButton1";
            this.colorButton1.NotPressed = ((uint)(64u));
            this.colorButton1.Pressed = ((uint)(65u));
            this.colorButton1.Size = new System.Drawing.Size(120, 40);
            this.colorButton1.TabIndex = 167;
            this.colorButton1.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // panel_3
            // 
            this.panel_3.Controls.Add(this.label6);
            this.panel_3.Controls.Add(this.gridPolaWlasne);
            this.panel_3.Location = new System.Drawing.Point(0, 40);
            this.panel_3.Name = "panel_3";
            this.panel_3.Size = new System.Drawing.Size(240, 240);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 5);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(100, 20);
            this.label6.Text = "Pola własne:";
            // 
            // gridPolaWlasne
            // 
            this.gridPolaWlasne.Alpha = 2;
            this.gridPolaWlasne.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPolaWlasne.Combobox = false;
            this.gridPolaWlasne.EmptyText = "";
            this.gridPolaWlasne.HeaderHeight = 15;
            this.gridPolaWlasne.Location = new System.Drawing.Point(0, 25);
            this.gridPolaWlasne.Name = "gridPolaWlasne";
            this.gridPolaWlasne.Page = 1;
            this.gridPolaWlasne.RowHeight = 40;
            this.gridPolaWlasne.Size = new System.Drawing.Size(240, 215);
            this.gridPolaWlasne.TabIndex = 92;
            this.gridPolaWlasne.Typ = EVNENIX.GridType.Common;
            this.gridPolaWlasne.UnderlineSelected = false;
            this.gridPolaWlasne.Visible1Fun = -1;
            this.gridPolaWlasne.Visible2Fun = -1;
            this.gridPolaWlasne.VisibleColumn = 1;
            this.gridPolaWlasne.Select += new EVNENIX.Grid.SelectDelegate(this.gridPolaWlasne_Select);
            // 
            // DokumentForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.panelKh);
            this.Controls.Add(this.tabC);
            this.Controls.Add(this.colorButton1);
            this.Controls.Add(this.btOK);
            this.Controls.Add(this.tabB);
            this.Controls.Add(this.tabA);
            this.Controls.Add(this.panel_3);
            this.Controls.Add(this.panel_1);
            this.Controls.Add(this.panel_2);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "DokumentForm";
            this.Text = "DokumentForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panel_2, 0);
            this.Controls.SetChildIndex(this.panel_1, 0);
            this.Controls.SetChildIndex(this.panel_3, 0);
            this.Controls.SetChildIndex(this.tabA, 0);
            this.Controls.SetChildIndex(this.tabB, 0);
            this.Controls.SetChildIndex(this.btOK, 0);
            this.Controls.SetChildIndex(this.colorButton1, 0);
            this.Controls.SetChildIndex(this.tabC, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.panelKh, 0);
            this.panel_1.ResumeLayout(false);
            this.panelZamLewy.ResumeLayout(false);
            this.panelFakLewy.ResumeLayout(false);
            this.panel5.ResumeLayout(false);
            this.panelFakPrawy.ResumeLayout(false);
            this.panelZamPrawy.ResumeLayout(false);
            this.panel_2.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panelKh.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel_3.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
