/*
 * Shows a read-only preview of a document's line items. ShowDialog builds a DataTable with one row
 * per Pozycja, filling the money values from the shared static Calculator, and hands the table to
 * grid1. Tapping rbCo steps the grid to the previous or next column, depending on which half of
 * the control is tapped. Selecting a row fetches the goods details by the id in the row's first
 * column and opens the details form. The back button disposes the table and returns Cancel.
 */
namespace EVNENIX
{
    using Obiekty;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using EVNENIX.AppCode;

    /// <summary>
    /// Widok podglądu pozycji dokumentu
    /// </summary>
    public class TransakcjaPodglad : MasterForm
    {
        /// <summary>
        /// Zmienna wymagana przez Projektanta.
        /// </summary>
        private IContainer components;
        private SubiektGTMobile.BitmapIGORadioButton rbCo;
        private ColorButton button4;
        private System.Windows.Forms.Panel panel1;
        private Grid grid1;
        /// <summary>
        /// Ukryte kolumny
        /// </summary>
        System.Collections.ArrayList invisibleColumns = new System.Collections.ArrayList();
        /// <summary>
        /// Lista pozycji
        /// </summary>
        System.Data.DataTable pozycje;

        /// <summary>
        /// Konstruktor domyślny
        /// </summary>
        public TransakcjaPodglad()
        {
            InitializeComponent();
            SetTitle("Podgląd pozycji");
        }

        /// <summary>
        /// When newDok is true, the name, symbol and unit are read from the attached Towar.
        /// Otherwise the copies stored on the item itself are used.
        /// </summary>
        public DialogResult ShowDialog(Dokument dok, bool newDok)
        {
            // A fresh table is built on every call, so opening the dialog again does not add rows
            // on top of old ones.
            pozycje = new DataTable();
            pozycje.Columns.Add("Id", typeof(int));
            pozycje.Columns.Add("Nazwa", typeof(string));
            pozycje.Columns.Add("Symbol", typeof(string));
            pozycje.Columns.Add("Ilość", typeof(string));
            pozycje.Columns.Add("Cena netto (bez rabatu)", typeof(string));
            pozycje.Columns.Add("Rabat (%)", typeof(string));
            pozycje.Columns.Add("VAT (%)", typeof(string));
            pozycje.Columns.Add("Wartość netto", typeof(string));
            pozycje.Columns.Add("Wartość brutto", typeof(string));
            // Calculator returns its results through static properties. For each item,
            // CalculatePozycja must run before WartoscNettoRabat, WartoscBruttoRabat and CenaNetto
            // are read, or the previous item's values would be shown.
            decimal wartNetto, wartBrutto, cena;
            foreach (Pozycja poz in dok.Pozycje)
            {
                SubiektGTMobile.AppCode.Calculator.CalculatePozycja(poz, dok.LiczonyOdCenNetto);
                wartNetto = SubiektGTMobile.AppCode.Calculator.WartoscNettoRabat;
                wartBrutto = SubiektGTMobile.AppCode.Calculator.WartoscBruttoRabat;
                cena = SubiektGTMobile.AppCode.Calculator.CenaNetto;
                if (newDok)
                {
                    // Values must follow the column order defined above. The id goes first because
                    // grid1_Select reads e.Row[0] as an int. Quantity gets three decimals plus the
                    // unit, so 2.5 with unit "szt" gives "2.500 szt" when Globals.ci uses a period
                    // as its decimal separator. Money and percent values get two decimals.
                    pozycje.Rows.Add(new object[]{ poz.Towar.id,poz.Towar.Nazwa,
                            poz.Towar.Symbol,
                            String.Format(EVNENIX.AppCode.Globals.ci, "{0,0:N3}", poz.Ilosc) +" "+poz.Towar.Jednostka,
                            String.Format(EVNENIX.AppCode.Globals.ci, "{0,0:N2}", cena ),
                            String.Format(EVNENIX.AppCode.Globals.ci,"{0,0:N2}",poz.Rabat),
                            String.Format(EVNENIX.AppCode.Globals.ci,"{0,0:N2}",poz.VatProcent),
                            String.Format(EVNENIX.AppCode.Globals.ci,"{0,0:N2}",wartNetto),
                            String.Format(EVNENIX.AppCode.Globals.ci,"{0,0:N2}",wartBrutto)
                    });
                }
                else
                {
                    // Line breaks in the stored name are replaced with spaces, so the name shows
                    // on a single line in the grid row.
                    pozycje.Rows.Add(new object[]{ poz.TowarId,poz.TwNazwa.Replace('\n',' '),
                            poz.TwSymbol,
                            String.Format(EVNENIX.AppCode.Globals.ci,"{0,0:N3}", poz.Ilosc) +" "+poz.Jm,
                            String.Format(EVNENIX.AppCode.Globals.ci, "{0,0:N2}", cena),
                            String.Format(EVNENIX.AppCode.Globals.ci,"{0,0:N2}",poz.Rabat),
                            String.Format(EVNENIX.AppCode.Globals.ci,"{0,0:N2}",poz.VatProcent),
                            String.Format(EVNENIX.AppCode.Globals.ci,"{0,0:N2}",wartNetto),
                            String.Format(EVNENIX.AppCode.Globals.ci,"{0,0:N2}",wartBrutto)
                    });
                }
            }
           // Totals for the whole document are computed once, after the per-item pass. This form
           // shows only the per-item rows.
           SubiektGTMobile.AppCode.Calculator.CalculateOgolem(dok);

            this.grid1.Typ = GridType.Podglad;
            this.grid1.SetRows(pozycje, -1);
            // The column selector starts on the quantity label each time the dialog opens.
            this.rbCo.CurrentItem = "Ilość";
            return base.ShowDialog();
        }

        private void btPrawo_Click(object sender, System.EventArgs e)
        {
            // The table is released when going back. Since the next ShowDialog builds a new one,
            // the form can be reused.
            pozycje.Dispose();
            this.DialogResult = DialogResult.Cancel;
        }
        
        private void rbCo_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A tap left of the midpoint of the 240-unit-wide control steps back one column, and
            // any other tap steps forward. Example: with ScaleFactor 2 the threshold is 240
            // pixels, so X = 200 shows the previous column.
            if (e.X < 120 * EVNENIX.AppCode.PDA.ScaleFactor)
            {
                this.grid1.ShowPrevColumn();
                return;
            }
            this.grid1.ShowNextColumn();
        }

        private void grid1_Select(object sender, Grid.SelectEventArgs e)
        {
            // A wait message stays up while the details are fetched. The first row value is the
            // Towar id that ShowDialog placed there.
            Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa pobieranie danych...", false, null);
            try
            {
                Towar towar = DataProvider.TwAPI.ViewTowarDetails((int)e.Row[0],false);
                Forms.TransparentMessageBox.HideMessageBox();
                // The details form is owned by this form and opened modally on top of it.
                TowaryDetails towary = Forms.GetTowaryDetailsForm();
                towary.Owner = this;
                towary.ShowDialog(towar, false);
            }
            catch (Exception ex)
            {
                // Any exception from the fetch or from the details form is reported to the user by
                // its message text only.
                Forms.TransparentMessageBox.ShowDialogMessageBox(this,ex.Message, 1, "Ok", null);
            }
        }

        #region Kod generowany przez Projektanta formularzy systemu Windows
        /// <summary>
        /// Wymagana metoda obsługi projektanta — nie należy modyfikować
        /// zawartość tej metody z edytorem kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.grid1 = new EVNENIX.Grid();
            this.button4 = new EVNENIX.ColorButton();
            this.rbCo = new SubiektGTMobile.BitmapIGORadioButton();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.btPrawo_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(166, 35);
            // 
            // grid1
            // 
            this.grid1.Alpha = 2;
            this.grid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grid1.BackColor = System.Drawing.Color.White;
            this.grid1.Combobox = false;
            this.grid1.EmptyText = "";
            this.grid1.HeaderHeight = 0;
            this.grid1.Location = new System.Drawing.Point(0, 80);
            this.grid1.Name = "grid1";
            this.grid1.Page = 1;
            this.grid1.RowHeight = 40;
            this.grid1.Size = new System.Drawing.Size(240, 240);
            this.grid1.TabIndex = 119;
            this.grid1.Typ = EVNENIX.GridType.Podglad;
            this.grid1.UnderlineSelected = true;
            this.grid1.Visible1Fun = -1;
            this.grid1.Visible2Fun = -1;
            this.grid1.VisibleColumn = 1;
            this.grid1.Select += new Grid.SelectDelegate(this.grid1_Select);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.ButtonText = "?";
            this.button4.ButtonTextSecondLine = "";
            this.button4.Location = new System.Drawing.Point(157, 0);
            this.button4.Name = "button4";
            this.button4.NotPressed = ((uint)(9u));
            this.button4.Pressed = ((uint)(8u));
            this.button4.Size = new System.Drawing.Size(42, 35);
            this.button4.TabIndex = 117;
            // 
            // rbCo
            // 
            this.rbCo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.rbCo.CurrentItem = "0";
            this.rbCo.Items = new string[] {
        "Ilość",
        "Cena netto",
        "Rabat",
        "VAT",
        "Wartość netto",
        "Wartość brutto"};
            this.rbCo.LeftNotPressed = ((uint)(0u));
            this.rbCo.LeftPressed = ((uint)(2u));
            this.rbCo.Location = new System.Drawing.Point(0, 40);
            this.rbCo.Name = "rbCo";
            this.rbCo.RightNotPressed = ((uint)(1u));
            this.rbCo.RightPressed = ((uint)(3u));
            this.rbCo.Size = new System.Drawing.Size(240, 40);
            this.rbCo.TabIndex = 127;
            this.rbCo.MouseDown += new System.Windows.Forms.MouseEventHandler(this.rbCo_MouseDown);
            // 
            // TransakcjaPodglad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.grid1);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.rbCo);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "TransakcjaPodglad";
            this.Text = "Podsumowanie";
            this.WindowState = FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.rbCo, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.button4, 0);
            this.Controls.SetChildIndex(this.grid1, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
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
