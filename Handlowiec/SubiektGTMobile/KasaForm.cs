/*
 * Shows a cash and sales summary for one chosen day, the Monday-to-Sunday week containing it and
 * its calendar month. The field data holds the chosen day: ShowDialog resets it to today, the date
 * box can change it through the calendar, and every change ends in UstawDane, which runs
 * LocalDatabase.Dokumenty.RaportKasa once per period. The resulting tables go to three helpers
 * that read fixed column positions: 0 and 1 go to Dokument.GetDokEnum, 2 is a count, 3 and 4 feed
 * gotowka and kredyt, and 5 and 6 feed netto and brutto. The results land on three panels stacked
 * in one spot, and the rbWartosc selector brings one of them to the front.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using EVNENIX;
using EVNENIX.AppCode;
using Obiekty;
using SubiektGTMobile.localDB;
using System.Data;

namespace SubiektGTMobile
{
    public class KasaForm : MasterForm
    {
        /// <summary>
        /// Chosen day for every query; written only by ShowDialog and btbNazwa_Click, and each
        /// write is followed by UstawDane so the labels never show another day.
        /// </summary>
        DateTime data;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// panelA, panelB and panelC share location (0, 80) and size 240x240, so only the one last
        /// brought to front is visible.
        /// </summary>
        protected System.Windows.Forms.Panel panelA;
        protected System.Windows.Forms.Panel panelB;
        Grid gridSprzedazDzisiaj;
        /// <summary>
        /// Item ids 0, 1 and 2 map to panelA, panelB and panelC in rbWartosc_MouseDown.
        /// </summary>
        private BitmapIGORadioButton rbWartosc;
        private InsLabel label2;
        private InsLabel label5;
        private InsLabel label4;
        private InsLabel label3;
        private InsLabel lbOgolemDzisiajGotowka;
        private InsLabel lbOgolemDzisiajKredyt;
        private InsLabel label17;
        private InsLabel label16;
        private InsLabel lbOgolemMiesiacGotowka;
        private InsLabel lbOgolemMiesiacKredyt;
        private InsLabel label14;
        private InsLabel label15;
        private InsLabel lbOgolemTydzienGotowka;
        private InsLabel lbOgolemTydzienKredyt;
        private InsLabel label12;
        private InsLabel label13;
        private InsLabel label30;
        private InsLabel label31;
        private InsLabel label18;
        private InsLabel lbSprzedazNettoMiesiac;
        private InsLabel lbSprzedazBruttoMiesiac;
        private InsLabel label21;
        private InsLabel label22;
        private InsLabel lbSprzedazNettoTydzien;
        private InsLabel lbSprzedazBruttoTydzien;
        private InsLabel label25;
        protected System.Windows.Forms.Panel panelC;
        private InsLabel label48;
        private InsLabel label41;
        private InsLabel lbZKNettoDzisiaj;
        private InsLabel lbZKBruttoDzisiaj;
        private InsLabel label44;
        private InsLabel label52;
        private InsLabel lbKPMiesiac;
        private InsLabel label55;
        private InsLabel lbPZMiesiac;
        private InsLabel label57;
        private InsLabel label58;
        private InsLabel lbZKNettoMiesiac;
        private InsLabel lbZKBruttoMiesiac;
        private InsLabel label61;
        private InsLabel label62;
        private InsLabel label33;
        private InsLabel lbKPTydzien;
        private InsLabel label35;
        private InsLabel lbPZTydzien;
        private InsLabel label37;
        private InsLabel label38;
        private InsLabel lbZKNettoTydzien;
        private InsLabel lbZKBruttoTydzien;
        private InsLabel label45;
        private InsLabel label46;
        private InsLabel label50;
        private InsLabel lbKPDzisiaj;
        private InsLabel label49;
        private InsLabel lbPZDzisiaj;
        private BitmapTextBox btbNazwa;
        private Panel panel2;
        private Panel panel1;
        private InsLabel label1;
        private InsLabel label32;
        private Panel panel4;
        private InsLabel label7;
        private InsLabel lbWZTydzien;
        private InsLabel label6;
        private InsLabel lbWZDzisiaj;
        private InsLabel label8;
        private InsLabel lbWZMiesiac;

        /// <summary>
        /// Has no override keyword and so hides the base ShowDialog; callers must hold a KasaForm
        /// reference to get this reset. data must be set before UstawDane, which reads it, and the
        /// selector and panel are reset so each opening starts on the first view for today.
        /// </summary>
        public System.Windows.Forms.DialogResult ShowDialog()
        {
            data = DateTime.Today;
            rbWartosc.CurrentItemId = 0;
            panelA.BringToFront();
            UstawDane();
            EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
            return base.ShowDialog();
        }

        /// <summary>
        /// Counts only rows whose column 2 is above zero. FS, RS, WZ, KP, PA and PAi add column 3
        /// to gotowka and column 4 to kredyt, PZ subtracts column 3 from gotowka only, and every
        /// other type is ignored. Example: FS with 100 and 20 plus PZ with 30 gives gotowka 70 and
        /// kredyt 20; an empty table gives 0 and 0. A DBNull in any cast column throws
        /// InvalidCastException.
        /// </summary>
        private void WyciagnijGotowkeKredyt(DataTable tabela, out decimal gotowka, out decimal kredyt)
        {
            gotowka = 0;
            kredyt = 0;
            DokumentEnum dok;
            foreach (DataRow row in tabela.Rows)
            {
                dok = Dokument.GetDokEnum((int)row[0], (int)row[1]);
                if ((int)row[2] > 0)
                {
                    switch (dok)
                    {
                        case DokumentEnum.FS:
                        case DokumentEnum.RS:
                        case DokumentEnum.WZ:
                        case DokumentEnum.KP:
                        case DokumentEnum.PA:
                        case DokumentEnum.PAi:
                            gotowka += (decimal)row[3];
                            kredyt += (decimal)row[4];
                            break;
                        case DokumentEnum.PZ:
                            gotowka -= (decimal)row[3];
                            break;
                    }
                }
            }
            
        }

        /// <summary>
        /// Unlike the cash helper it applies no count filter, and it sums columns 5 and 6 for FS,
        /// RS, PA and PAi rows only.
        /// </summary>
        private void WyciagnijSprzedazNettoBrutto(DataTable tabela, out decimal netto, out decimal brutto)
        {
            netto = 0;
            brutto = 0;
            DokumentEnum dok;
            foreach (DataRow row in tabela.Rows)
            {
                dok = Dokument.GetDokEnum((int)row[0], (int)row[1]);
                switch (dok)
                {
                    case DokumentEnum.FS:
                    case DokumentEnum.RS:
                    case DokumentEnum.PA:
                    case DokumentEnum.PAi:
                        netto += (decimal)row[5];
                        brutto += (decimal)row[6];
                        break;
                }
            }
        }


        private void UstawDane()
        {
            // Shows the word Dzisiaj only when data is exactly today's date; any other day is
            // formatted as d-MM-yyyy, with no leading zero on the day.
            btbNazwa.FieldValue = (data.Equals(DateTime.Today) ? "Dzisiaj" : data.ToString("d-MM-yyyy"));
            
            
            //tydzien
            DateTime poniedzialek = data;
            // Steps back to the Monday of the week, so Sunday counts as the last day of its week
            // (Sunday goes back 6 days) rather than the first of the next.
            switch(data.DayOfWeek)
            {
                case DayOfWeek.Friday: { poniedzialek = data.AddDays(-4); break; }
                case DayOfWeek.Monday: { poniedzialek = data; break; }
                case DayOfWeek.Tuesday: { poniedzialek = data.AddDays(-1); break; }
                case DayOfWeek.Wednesday: { poniedzialek = data.AddDays(-2); break; }
                case DayOfWeek.Thursday: { poniedzialek = data.AddDays(-3); break; }
                case DayOfWeek.Saturday: { poniedzialek = data.AddDays(-5); break; }
                case DayOfWeek.Sunday: { poniedzialek = data.AddDays(-6); break; }
            }
            DateTime niedziela = poniedzialek.AddDays(6);

            // Month bounds come from DaysInMonth, so February gets 28 or 29 days as the year
            // requires.
            DateTime pierwszyMiesiaca = new DateTime(data.Year, data.Month, 1);
            DateTime ostatniMiesiaca = new DateTime(data.Year, data.Month, DateTime.DaysInMonth(data.Year, data.Month));

            // Passing data as both bounds gives the single-day table; the same table also fills
            // the grid and the day row of panelC.
            System.Data.DataTable dostawy = LocalDatabase.Dokumenty.RaportKasa(data, data);
            System.Data.DataTable tydzien = LocalDatabase.Dokumenty.RaportKasa(poniedzialek, niedziela);
            System.Data.DataTable miesiac = LocalDatabase.Dokumenty.RaportKasa(pierwszyMiesiaca, ostatniMiesiaca);
            
            decimal gotowka;
            decimal kredyt;

            WyciagnijGotowkeKredyt(dostawy, out gotowka, out kredyt);
            lbOgolemDzisiajGotowka.Text = string.Format(Globals.ci, "{0,0:N2}", gotowka);
            lbOgolemDzisiajKredyt.Text = string.Format(Globals.ci, "{0,0:N2}", kredyt);

            WyciagnijGotowkeKredyt(tydzien, out gotowka, out kredyt);
            lbOgolemTydzienGotowka.Text = string.Format(Globals.ci, "{0,0:N2}", gotowka);
            lbOgolemTydzienKredyt.Text = string.Format(Globals.ci, "{0,0:N2}", kredyt);

            WyciagnijGotowkeKredyt(miesiac, out gotowka, out kredyt);
            lbOgolemMiesiacGotowka.Text = string.Format(Globals.ci, "{0,0:N2}", gotowka);
            lbOgolemMiesiacKredyt.Text = string.Format(Globals.ci, "{0,0:N2}", kredyt);

            System.Data.DataTable grid = new DataTable();
            grid.Columns.Add("Typ", typeof(string));
            grid.Columns.Add("Ilość", typeof(string));
            grid.Columns.Add("Netto", typeof(string));
            grid.Columns.Add("Brutto", typeof(string));

            decimal sumaNetto = 0;
            decimal sumaBrutto = 0;
            // Pre-seeded with the four sale types so each appears in the grid with zeros even when
            // the day has no such document. A matching row replaces the whole entry.
            Dictionary<DokumentEnum, object> slownik = new Dictionary<DokumentEnum,object>();
            slownik.Add(DokumentEnum.FS, new object[] { "FS", "0", "0,00", "0,00" });
            slownik.Add(DokumentEnum.RS, new object[] { "RS", "0", "0,00", "0,00" });
            slownik.Add(DokumentEnum.PA, new object[] { "PA", "0", "0,00", "0,00" });
            slownik.Add(DokumentEnum.PAi, new object[] { "PAi", "0", "0,00", "0,00" });
            DokumentEnum dok;
            foreach (DataRow row in dostawy.Rows)
            {
                dok = Dokument.GetDokEnum((int)row[0], (int)row[1]);
                // PZ, ZK, KP and WZ are left to UstawZKPZKP. Any other type not seeded is added as
                // a new key by the indexer and still counts toward SUMA. This loop applies no
                // count filter. If two rows map to one type, the grid row holds the later row's
                // values while both are added to the sums.
                if(dok != DokumentEnum.PZ && dok != DokumentEnum.ZK && dok != DokumentEnum.KP && dok != DokumentEnum.WZ)
                {
                    slownik[dok] = new object[] { dok.ToString(), row[2].ToString(), string.Format(Globals.ci, "{0,0:N2}", (decimal)row[5]), string.Format(Globals.ci, "{0,0:N2}", (decimal)row[6]) };
                    sumaNetto += (decimal)row[5];
                    sumaBrutto += (decimal)row[6];
                }
            }

            foreach (DokumentEnum de in slownik.Keys)
            {
                object[] tabl = (object[])slownik[de];
                grid.Rows.Add(new object[] { tabl[0], tabl[1], tabl[2], tabl[3] });
            }
            // The SUMA row is appended after the per-type rows, with its count cell left empty.
            grid.Rows.Add(new object[]{"SUMA", string.Empty, string.Format(Globals.ci, "{0,0:N2}", sumaNetto), string.Format(Globals.ci, "{0,0:N2}", sumaBrutto)});
            gridSprzedazDzisiaj.SetRows(grid, -1);
            gridSprzedazDzisiaj.Refresh();

            // Reuses sumaNetto and sumaBrutto as out targets; their day totals are already written
            // into grid, so overwriting them here loses nothing.
            WyciagnijSprzedazNettoBrutto(tydzien, out sumaNetto, out sumaBrutto);
            lbSprzedazNettoTydzien.Text = string.Format(Globals.ci, "{0,0:N2}", sumaNetto);
            lbSprzedazBruttoTydzien.Text = string.Format(Globals.ci, "{0,0:N2}", sumaBrutto);

            WyciagnijSprzedazNettoBrutto(miesiac, out sumaNetto, out sumaBrutto);
            lbSprzedazNettoMiesiac.Text = string.Format(Globals.ci, "{0,0:N2}", sumaNetto);
            lbSprzedazBruttoMiesiac.Text = string.Format(Globals.ci, "{0,0:N2}", sumaBrutto);

            UstawZKPZKP(dostawy, lbZKNettoDzisiaj, lbZKBruttoDzisiaj, lbPZDzisiaj, lbKPDzisiaj, lbWZDzisiaj);
            UstawZKPZKP(tydzien, lbZKNettoTydzien, lbZKBruttoTydzien, lbPZTydzien, lbKPTydzien, lbWZTydzien);
            UstawZKPZKP(miesiac, lbZKNettoMiesiac, lbZKBruttoMiesiac, lbPZMiesiac, lbKPMiesiac, lbWZMiesiac);
        }

        /// <summary>
        /// Every label is first reset to 0,00 so a period without a given type does not keep the
        /// previous day's value. After that, only rows with a count above zero are used. ZK sets
        /// net and gross from columns 5 and 6, while PZ, WZ and KP set only column 5. Each match
        /// overwrites rather than adds, so a label shows the last matching row.
        /// </summary>
        private void UstawZKPZKP(System.Data.DataTable tabela, Label zknetto, Label zkBrutto, Label pz, Label kp, Label wz)
        {
            zknetto.Text = "0,00";
            zkBrutto.Text = "0,00";
            pz.Text = "0,00";
            wz.Text = "0,00";
            kp.Text = "0,00";

            DokumentEnum dok;
            foreach (DataRow row in tabela.Rows)
            {
                if ((int)row[2] > 0)
                {
                    dok = Dokument.GetDokEnum((int)row[0], (int)row[1]);
                    switch (dok)
                    {
                        case DokumentEnum.ZK:
                            {
                                zknetto.Text = string.Format(Globals.ci, "{0,0:N2}", (decimal)row[5]);
                                zkBrutto.Text = string.Format(Globals.ci, "{0,0:N2}", (decimal)row[6]);
                                break;
                            }
                        case DokumentEnum.PZ:
                            {
                                pz.Text = string.Format(Globals.ci, "{0,0:N2}", (decimal)row[5]);
                                break;
                            }
                        case DokumentEnum.WZ:
                            {
                                wz.Text = string.Format(Globals.ci, "{0,0:N2}", (decimal)row[5]);
                                break;
                            }
                        case DokumentEnum.KP:
                            {
                                kp.Text = string.Format(Globals.ci, "{0,0:N2}", (decimal)row[5]);
                                break;
                            }
                    }
                }
            }
        }

        /// <summary>
        /// Shared by the date box background and the highlight bands painted on the three panels.
        /// </summary>
        Color color = Color.Bisque;
        /// <summary>
        /// Moves rbWartosc to start at half the form width. The grid gets two fixed columns of
        /// PDA.Przeskaluj(50) each, and the rest of the width is split between Netto and Brutto. If
        /// Width is 240 and Przeskaluj(100) returns 100, each of those two gets 70.
        /// </summary>
        public KasaForm()
        {
            InitializeComponent();
            this.SetTitle("Podsumowanie");
            btbNazwa.BackColor = color;
            rbWartosc.Location = new Point(this.Width/2, rbWartosc.Location.Y);
            gridSprzedazDzisiaj.AddColumn("", PDA.Przeskaluj(50), StringAlignment.Near);
            gridSprzedazDzisiaj.AddColumn("Ilość", PDA.Przeskaluj(50), StringAlignment.Far);
            gridSprzedazDzisiaj.AddColumn("Netto", (this.Width - PDA.Przeskaluj(100))/2, StringAlignment.Far);
            gridSprzedazDzisiaj.AddColumn("Brutto", (this.Width - PDA.Przeskaluj(100))/2, StringAlignment.Far);
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it, and ShowDialog then returns Cancel.
        /// </summary>
        private void btPowrot_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Paints a band 40 px high across the top of panelA, behind the day row above the
        /// separator panel1 at y 40. The width is fixed at 240 whatever the form width.
        /// </summary>
        private void panelA_Paint(object sender, PaintEventArgs e)
        {
            using (Graphics graphics = e.Graphics)
            {
                Brush brush = new SolidBrush(color);
                graphics.FillRectangle(brush, 0, 0, 240, 40);
                brush.Dispose();
            }
        }

        /// <summary>
        /// The band is 68 px high to match the separator panel4 at y 68 that ends the day section
        /// of panelC.
        /// </summary>
        private void panelC_Paint(object sender, PaintEventArgs e)
        {
            using (Graphics graphics = e.Graphics)
            {
                Brush brush = new SolidBrush(color);
                graphics.FillRectangle(brush, 0, 0, 240, 68);
                brush.Dispose();
            }
        }

        /// <summary>
        /// The band is 140 px high, covering the area from the top of panelB that holds the 120 px
        /// grid.
        /// </summary>
        private void panelB_Paint(object sender, PaintEventArgs e)
        {
            using (Graphics graphics = e.Graphics)
            {
                Brush brush = new SolidBrush(color);
                graphics.FillRectangle(brush, 0, 0, 240, 140);
                brush.Dispose();
            }
        }

        /// <summary>
        /// Uses a shared calendar instance and opens it on the current data. Only an OK result
        /// changes data and recomputes every label; any other result leaves the view as it was.
        /// </summary>
        private void btbNazwa_Click(object sender, EventArgs e)
        {
            Kalendarz kalendarz = EVNENIX.Forms.kalendarz;
            kalendarz.Owner = this;
            if (kalendarz.ShowDialog(data) == System.Windows.Forms.DialogResult.OK)
            {
                data = kalendarz.Date;
                UstawDane();
            }
        }

        /// <summary>
        /// Brings forward the panel matching the selector's current item id; ids other than 0 to 2
        /// change nothing.
        /// </summary>
        private void rbWartosc_MouseDown(object sender, MouseEventArgs e)
        {
            switch (rbWartosc.CurrentItemId)
            {
                case 0: panelA.BringToFront(); break;
                case 1: panelB.BringToFront(); break;
                case 2: panelC.BringToFront(); break;
            }
        }

        /// <summary>
        /// Draws a dark gray outline from the control's top-left corner; the rectangle is taller
        /// than the 40 px control, so only its top and side edges fall inside.
        /// </summary>
        private void rbWartosc_Paint(object sender, PaintEventArgs e)
        {
            using (Graphics graphics = e.Graphics)
            {
                Pen pen = new Pen(Color.DarkGray);
                graphics.DrawRectangle(pen, 0, 0, 120, 120);
                pen.Dispose();
            }
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose call, not during finalization,
            // and only when it has been assigned.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Called last so the base form releases its own resources after this form's.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelA = new System.Windows.Forms.Panel();
            this.label1 = new EVNENIX.InsLabel();
            this.label32 = new EVNENIX.InsLabel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label17 = new EVNENIX.InsLabel();
            this.label16 = new EVNENIX.InsLabel();
            this.lbOgolemMiesiacGotowka = new EVNENIX.InsLabel();
            this.lbOgolemMiesiacKredyt = new EVNENIX.InsLabel();
            this.label14 = new EVNENIX.InsLabel();
            this.label15 = new EVNENIX.InsLabel();
            this.lbOgolemTydzienGotowka = new EVNENIX.InsLabel();
            this.lbOgolemTydzienKredyt = new EVNENIX.InsLabel();
            this.label12 = new EVNENIX.InsLabel();
            this.label13 = new EVNENIX.InsLabel();
            this.lbOgolemDzisiajGotowka = new EVNENIX.InsLabel();
            this.lbOgolemDzisiajKredyt = new EVNENIX.InsLabel();
            this.label5 = new EVNENIX.InsLabel();
            this.label4 = new EVNENIX.InsLabel();
            this.label3 = new EVNENIX.InsLabel();
            this.label2 = new EVNENIX.InsLabel();
            this.panelB = new System.Windows.Forms.Panel();
            this.gridSprzedazDzisiaj = new EVNENIX.Grid();
            this.label30 = new EVNENIX.InsLabel();
            this.label31 = new EVNENIX.InsLabel();
            this.label18 = new EVNENIX.InsLabel();
            this.lbSprzedazNettoMiesiac = new EVNENIX.InsLabel();
            this.lbSprzedazBruttoMiesiac = new EVNENIX.InsLabel();
            this.label21 = new EVNENIX.InsLabel();
            this.label22 = new EVNENIX.InsLabel();
            this.lbSprzedazNettoTydzien = new EVNENIX.InsLabel();
            this.lbSprzedazBruttoTydzien = new EVNENIX.InsLabel();
            this.label25 = new EVNENIX.InsLabel();
            this.rbWartosc = new BitmapIGORadioButton();
            this.panelC = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label52 = new EVNENIX.InsLabel();
            this.lbKPMiesiac = new EVNENIX.InsLabel();
            this.label55 = new EVNENIX.InsLabel();
            this.lbPZMiesiac = new EVNENIX.InsLabel();
            this.label57 = new EVNENIX.InsLabel();
            this.label58 = new EVNENIX.InsLabel();
            this.lbZKNettoMiesiac = new EVNENIX.InsLabel();
            this.lbZKBruttoMiesiac = new EVNENIX.InsLabel();
            this.label61 = new EVNENIX.InsLabel();
            this.label62 = new EVNENIX.InsLabel();
            this.label33 = new EVNENIX.InsLabel();
            this.lbKPTydzien = new EVNENIX.InsLabel();
            this.label35 = new EVNENIX.InsLabel();
            this.lbPZTydzien = new EVNENIX.InsLabel();
            this.label37 = new EVNENIX.InsLabel();
            this.label38 = new EVNENIX.InsLabel();
            this.lbZKNettoTydzien = new EVNENIX.InsLabel();
            this.lbZKBruttoTydzien = new EVNENIX.InsLabel();
            this.label45 = new EVNENIX.InsLabel();
            this.label46 = new EVNENIX.InsLabel();
            this.label50 = new EVNENIX.InsLabel();
            this.lbKPDzisiaj = new EVNENIX.InsLabel();
            this.label49 = new EVNENIX.InsLabel();
            this.lbPZDzisiaj = new EVNENIX.InsLabel();
            this.label48 = new EVNENIX.InsLabel();
            this.label41 = new EVNENIX.InsLabel();
            this.lbZKNettoDzisiaj = new EVNENIX.InsLabel();
            this.lbZKBruttoDzisiaj = new EVNENIX.InsLabel();
            this.label44 = new EVNENIX.InsLabel();
            this.btbNazwa = new EVNENIX.BitmapTextBox();
            this.label6 = new EVNENIX.InsLabel();
            this.lbWZDzisiaj = new EVNENIX.InsLabel();
            this.label7 = new EVNENIX.InsLabel();
            this.lbWZTydzien = new EVNENIX.InsLabel();
            this.label8 = new EVNENIX.InsLabel();
            this.lbWZMiesiac = new EVNENIX.InsLabel();
            this.panelA.SuspendLayout();
            this.panelB.SuspendLayout();
            this.panelC.SuspendLayout();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // panelA
            // 
            this.panelA.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelA.BackColor = System.Drawing.Color.White;
            this.panelA.Controls.Add(this.label1);
            this.panelA.Controls.Add(this.label32);
            this.panelA.Controls.Add(this.panel2);
            this.panelA.Controls.Add(this.panel1);
            this.panelA.Controls.Add(this.label17);
            this.panelA.Controls.Add(this.label16);
            this.panelA.Controls.Add(this.lbOgolemMiesiacGotowka);
            this.panelA.Controls.Add(this.lbOgolemMiesiacKredyt);
            this.panelA.Controls.Add(this.label14);
            this.panelA.Controls.Add(this.label15);
            this.panelA.Controls.Add(this.lbOgolemTydzienGotowka);
            this.panelA.Controls.Add(this.lbOgolemTydzienKredyt);
            this.panelA.Controls.Add(this.label12);
            this.panelA.Controls.Add(this.label13);
            this.panelA.Controls.Add(this.lbOgolemDzisiajGotowka);
            this.panelA.Controls.Add(this.lbOgolemDzisiajKredyt);
            this.panelA.Controls.Add(this.label5);
            this.panelA.Controls.Add(this.label4);
            this.panelA.Controls.Add(this.label3);
            this.panelA.Controls.Add(this.label2);
            this.panelA.Location = new System.Drawing.Point(0, 80);
            this.panelA.Name = "panelA";
            this.panelA.Size = new System.Drawing.Size(240, 240);
            this.panelA.Paint += new System.Windows.Forms.PaintEventHandler(this.panelA_Paint);
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(10, 220);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(150, 20);
            this.label1.Text = "B - brutto";
            // 
            // label32
            // 
            this.label32.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label32.Location = new System.Drawing.Point(10, 200);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(150, 20);
            this.label32.Text = "N - netto";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = Color.DarkGray;
            this.panel2.Location = new System.Drawing.Point(0, 154);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(240, 1);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = Color.DarkGray;
            this.panel1.Location = new System.Drawing.Point(0, 40);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(240, 1);
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label17.Location = new System.Drawing.Point(10, 180);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(150, 20);
            this.label17.Text = "K - kredyt kupiecki";
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label16.Location = new System.Drawing.Point(10, 160);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(150, 20);
            this.label16.Text = "G - gotówka";
            // 
            // lbOgolemMiesiacGotowka
            // 
            this.lbOgolemMiesiacGotowka.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbOgolemMiesiacGotowka.Location = new System.Drawing.Point(25, 125);
            this.lbOgolemMiesiacGotowka.Name = "lbOgolemMiesiacGotowka";
            this.lbOgolemMiesiacGotowka.Size = new System.Drawing.Size(80, 20);
            this.lbOgolemMiesiacGotowka.Text = "0,00";
            this.lbOgolemMiesiacGotowka.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbOgolemMiesiacKredyt
            // 
            this.lbOgolemMiesiacKredyt.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbOgolemMiesiacKredyt.Location = new System.Drawing.Point(147, 125);
            this.lbOgolemMiesiacKredyt.Name = "lbOgolemMiesiacKredyt";
            this.lbOgolemMiesiacKredyt.Size = new System.Drawing.Size(80, 20);
            this.lbOgolemMiesiacKredyt.Text = "0,00";
            this.lbOgolemMiesiacKredyt.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label14.Location = new System.Drawing.Point(132, 125);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(15, 20);
            this.label14.Text = "K:";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label15.Location = new System.Drawing.Point(10, 125);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(15, 20);
            this.label15.Text = "G:";
            // 
            // lbOgolemTydzienGotowka
            // 
            this.lbOgolemTydzienGotowka.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbOgolemTydzienGotowka.Location = new System.Drawing.Point(25, 70);
            this.lbOgolemTydzienGotowka.Name = "lbOgolemTydzienGotowka";
            this.lbOgolemTydzienGotowka.Size = new System.Drawing.Size(80, 20);
            this.lbOgolemTydzienGotowka.Text = "0,00";
            this.lbOgolemTydzienGotowka.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbOgolemTydzienKredyt
            // 
            this.lbOgolemTydzienKredyt.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbOgolemTydzienKredyt.Location = new System.Drawing.Point(147, 70);
            this.lbOgolemTydzienKredyt.Name = "lbOgolemTydzienKredyt";
            this.lbOgolemTydzienKredyt.Size = new System.Drawing.Size(80, 20);
            this.lbOgolemTydzienKredyt.Text = "0,00";
            this.lbOgolemTydzienKredyt.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label12
            // 
            this.label12.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label12.Location = new System.Drawing.Point(132, 70);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(15, 20);
            this.label12.Text = "K:";
            // 
            // label13
            // 
            this.label13.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label13.Location = new System.Drawing.Point(10, 70);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(15, 20);
            this.label13.Text = "G:";
            // 
            // lbOgolemDzisiajGotowka
            // 
            this.lbOgolemDzisiajGotowka.BackColor = Color.Bisque;
            this.lbOgolemDzisiajGotowka.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbOgolemDzisiajGotowka.Location = new System.Drawing.Point(25, 12);
            this.lbOgolemDzisiajGotowka.Name = "lbOgolemDzisiajGotowka";
            this.lbOgolemDzisiajGotowka.Size = new System.Drawing.Size(80, 20);
            this.lbOgolemDzisiajGotowka.Text = "0,00";
            this.lbOgolemDzisiajGotowka.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbOgolemDzisiajKredyt
            // 
            this.lbOgolemDzisiajKredyt.BackColor = Color.Bisque;
            this.lbOgolemDzisiajKredyt.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbOgolemDzisiajKredyt.Location = new System.Drawing.Point(147, 12);
            this.lbOgolemDzisiajKredyt.Name = "lbOgolemDzisiajKredyt";
            this.lbOgolemDzisiajKredyt.Size = new System.Drawing.Size(80, 20);
            this.lbOgolemDzisiajKredyt.Text = "0,00";
            this.lbOgolemDzisiajKredyt.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label5
            // 
            this.label5.BackColor = Color.Bisque;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(132, 12);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(15, 20);
            this.label5.Text = "K:";
            // 
            // label4
            // 
            this.label4.BackColor = Color.Bisque;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(10, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(15, 20);
            this.label4.Text = "G:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(10, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 20);
            this.label3.Text = "Miesiąc zawierający wybrany dzień:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(10, 54);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(200, 20);
            this.label2.Text = "Tydzień zawierający wybrany dzień:";
            // 
            // panelB
            // 
            this.panelB.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelB.BackColor = System.Drawing.Color.White;
            this.panelB.Controls.Add(this.gridSprzedazDzisiaj);
            this.panelB.Controls.Add(this.label30);
            this.panelB.Controls.Add(this.label31);
            this.panelB.Controls.Add(this.label18);
            this.panelB.Controls.Add(this.lbSprzedazNettoMiesiac);
            this.panelB.Controls.Add(this.lbSprzedazBruttoMiesiac);
            this.panelB.Controls.Add(this.label21);
            this.panelB.Controls.Add(this.label22);
            this.panelB.Controls.Add(this.lbSprzedazNettoTydzien);
            this.panelB.Controls.Add(this.lbSprzedazBruttoTydzien);
            this.panelB.Controls.Add(this.label25);
            this.panelB.Location = new System.Drawing.Point(0, 80);
            this.panelB.Name = "panelB";
            this.panelB.Size = new System.Drawing.Size(240, 240);
            this.panelB.Paint += new System.Windows.Forms.PaintEventHandler(this.panelB_Paint);
            // 
            // gridSprzedazDzisiaj
            // 
            this.gridSprzedazDzisiaj.Alpha = 2;
            this.gridSprzedazDzisiaj.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSprzedazDzisiaj.BackColor = Color.Bisque;
            this.gridSprzedazDzisiaj.Combobox = false;
            this.gridSprzedazDzisiaj.EmptyText = "";
            this.gridSprzedazDzisiaj.HeaderHeight = 20;
            this.gridSprzedazDzisiaj.Location = new System.Drawing.Point(0, 0);
            this.gridSprzedazDzisiaj.Name = "gridSprzedazDzisiaj";
            this.gridSprzedazDzisiaj.Page = 1;
            this.gridSprzedazDzisiaj.RowHeight = 20;
            this.gridSprzedazDzisiaj.Size = new System.Drawing.Size(240, 120);
            this.gridSprzedazDzisiaj.TabIndex = 122;
            this.gridSprzedazDzisiaj.Typ = EVNENIX.GridType.Common;
            this.gridSprzedazDzisiaj.UnderlineSelected = false;
            this.gridSprzedazDzisiaj.Visible1Fun = -1;
            this.gridSprzedazDzisiaj.Visible2Fun = -1;
            this.gridSprzedazDzisiaj.VisibleColumn = 1;
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(8, 190);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(200, 20);
            this.label30.Text = "Miesiąc zawierający wybrany dzień:";
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(8, 142);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(200, 20);
            this.label31.Text = "Tydzień zawierający wybrany dzień:";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(8, 208);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(35, 20);
            this.label18.Text = "N:";
            // 
            // lbSprzedazNettoMiesiac
            // 
            this.lbSprzedazNettoMiesiac.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbSprzedazNettoMiesiac.Location = new System.Drawing.Point(43, 208);
            this.lbSprzedazNettoMiesiac.Name = "lbSprzedazNettoMiesiac";
            this.lbSprzedazNettoMiesiac.Size = new System.Drawing.Size(75, 20);
            this.lbSprzedazNettoMiesiac.Text = "0,00";
            this.lbSprzedazNettoMiesiac.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbSprzedazBruttoMiesiac
            // 
            this.lbSprzedazBruttoMiesiac.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbSprzedazBruttoMiesiac.Location = new System.Drawing.Point(159, 208);
            this.lbSprzedazBruttoMiesiac.Name = "lbSprzedazBruttoMiesiac";
            this.lbSprzedazBruttoMiesiac.Size = new System.Drawing.Size(75, 20);
            this.lbSprzedazBruttoMiesiac.Text = "0,00";
            this.lbSprzedazBruttoMiesiac.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(124, 208);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(38, 20);
            this.label21.Text = "B:";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 160);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(35, 20);
            this.label22.Text = "N:";
            // 
            // lbSprzedazNettoTydzien
            // 
            this.lbSprzedazNettoTydzien.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbSprzedazNettoTydzien.Location = new System.Drawing.Point(43, 160);
            this.lbSprzedazNettoTydzien.Name = "lbSprzedazNettoTydzien";
            this.lbSprzedazNettoTydzien.Size = new System.Drawing.Size(75, 20);
            this.lbSprzedazNettoTydzien.Text = "0,00";
            this.lbSprzedazNettoTydzien.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbSprzedazBruttoTydzien
            // 
            this.lbSprzedazBruttoTydzien.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbSprzedazBruttoTydzien.Location = new System.Drawing.Point(159, 160);
            this.lbSprzedazBruttoTydzien.Name = "lbSprzedazBruttoTydzien";
            this.lbSprzedazBruttoTydzien.Size = new System.Drawing.Size(75, 20);
            this.lbSprzedazBruttoTydzien.Text = "0,00";
            this.lbSprzedazBruttoTydzien.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(124, 160);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(38, 20);
            this.label25.Text = "B:";
            // 
            // rbWartosc
            // 
            this.rbWartosc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.rbWartosc.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(220)))), ((int)(((byte)(233)))));
            this.rbWartosc.Items = new string[] {
        "Formy płatności",
        "Sprzedaż",
        "ZK/PZ/WZ/KP"};
            this.rbWartosc.LeftNotPressed = ((uint)(0u));
            this.rbWartosc.LeftPressed = ((uint)(2u));
            this.rbWartosc.Location = new System.Drawing.Point(120, 40);
            this.rbWartosc.Name = "rbWartosc";
            this.rbWartosc.RightNotPressed = ((uint)(1u));
            this.rbWartosc.RightPressed = ((uint)(3u));
            this.rbWartosc.Size = new System.Drawing.Size(120, 40);
            this.rbWartosc.TabIndex = 242;
            this.rbWartosc.MouseDown += new MouseEventHandler(rbWartosc_MouseDown);
            this.rbWartosc.Paint += new PaintEventHandler(rbWartosc_Paint);
            // 
            // panelC
            // 
            this.panelC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelC.BackColor = System.Drawing.Color.White;
            this.panelC.Controls.Add(this.label41);
            this.panelC.Controls.Add(this.label58);
            this.panelC.Controls.Add(this.label38);
            this.panelC.Controls.Add(this.label8);
            this.panelC.Controls.Add(this.lbWZMiesiac);
            this.panelC.Controls.Add(this.label7);
            this.panelC.Controls.Add(this.lbWZTydzien);
            this.panelC.Controls.Add(this.label6);
            this.panelC.Controls.Add(this.lbWZDzisiaj);
            this.panelC.Controls.Add(this.panel4);
            this.panelC.Controls.Add(this.label52);
            this.panelC.Controls.Add(this.lbKPMiesiac);
            this.panelC.Controls.Add(this.label55);
            this.panelC.Controls.Add(this.lbPZMiesiac);
            this.panelC.Controls.Add(this.label57);
            this.panelC.Controls.Add(this.lbZKNettoMiesiac);
            this.panelC.Controls.Add(this.lbZKBruttoMiesiac);
            this.panelC.Controls.Add(this.label61);
            this.panelC.Controls.Add(this.label62);
            this.panelC.Controls.Add(this.label33);
            this.panelC.Controls.Add(this.lbKPTydzien);
            this.panelC.Controls.Add(this.label35);
            this.panelC.Controls.Add(this.lbPZTydzien);
            this.panelC.Controls.Add(this.label37);
            this.panelC.Controls.Add(this.lbZKNettoTydzien);
            this.panelC.Controls.Add(this.lbZKBruttoTydzien);
            this.panelC.Controls.Add(this.label45);
            this.panelC.Controls.Add(this.label46);
            this.panelC.Controls.Add(this.label50);
            this.panelC.Controls.Add(this.lbKPDzisiaj);
            this.panelC.Controls.Add(this.label49);
            this.panelC.Controls.Add(this.lbPZDzisiaj);
            this.panelC.Controls.Add(this.label48);
            this.panelC.Controls.Add(this.lbZKNettoDzisiaj);
            this.panelC.Controls.Add(this.lbZKBruttoDzisiaj);
            this.panelC.Controls.Add(this.label44);
            this.panelC.Location = new System.Drawing.Point(0, 80);
            this.panelC.Name = "panelC";
            this.panelC.Size = new System.Drawing.Size(240, 240);
            this.panelC.Paint += new System.Windows.Forms.PaintEventHandler(this.panelC_Paint);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.DarkGray;
            this.panel4.Location = new System.Drawing.Point(0, 68);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(240, 1);
            // 
            // label52
            // 
            this.label52.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label52.Location = new System.Drawing.Point(10, 209);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(35, 20);
            this.label52.Text = "KP:";
            // 
            // lbKPMiesiac
            // 
            this.lbKPMiesiac.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbKPMiesiac.Location = new System.Drawing.Point(45, 209);
            this.lbKPMiesiac.Name = "lbKPMiesiac";
            this.lbKPMiesiac.Size = new System.Drawing.Size(75, 20);
            this.lbKPMiesiac.Text = "0,00";
            this.lbKPMiesiac.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label55
            // 
            this.label55.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label55.Location = new System.Drawing.Point(10, 191);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(35, 20);
            this.label55.Text = "PZ:";
            // 
            // lbPZMiesiac
            // 
            this.lbPZMiesiac.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbPZMiesiac.Location = new System.Drawing.Point(45, 191);
            this.lbPZMiesiac.Name = "lbPZMiesiac";
            this.lbPZMiesiac.Size = new System.Drawing.Size(75, 20);
            this.lbPZMiesiac.Text = "0,00";
            this.lbPZMiesiac.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label57
            // 
            this.label57.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label57.Location = new System.Drawing.Point(10, 173);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(35, 20);
            this.label57.Text = "ZK:";
            // 
            // label58
            // 
            this.label58.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label58.Location = new System.Drawing.Point(34, 173);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(15, 20);
            this.label58.Text = "N:";
            // 
            // lbZKNettoMiesiac
            // 
            this.lbZKNettoMiesiac.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbZKNettoMiesiac.Location = new System.Drawing.Point(45, 173);
            this.lbZKNettoMiesiac.Name = "lbZKNettoMiesiac";
            this.lbZKNettoMiesiac.Size = new System.Drawing.Size(75, 20);
            this.lbZKNettoMiesiac.Text = "0,00";
            this.lbZKNettoMiesiac.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbZKBruttoMiesiac
            // 
            this.lbZKBruttoMiesiac.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbZKBruttoMiesiac.Location = new System.Drawing.Point(161, 176);
            this.lbZKBruttoMiesiac.Name = "lbZKBruttoMiesiac";
            this.lbZKBruttoMiesiac.Size = new System.Drawing.Size(75, 20);
            this.lbZKBruttoMiesiac.Text = "0,00";
            this.lbZKBruttoMiesiac.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label61
            // 
            this.label61.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label61.Location = new System.Drawing.Point(128, 173);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(15, 20);
            this.label61.Text = "B:";
            // 
            // label62
            // 
            this.label62.Location = new System.Drawing.Point(10, 154);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(200, 20);
            this.label62.Text = "Miesiąc zawierający wybrany dzień:";
            // 
            // label33
            // 
            this.label33.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label33.Location = new System.Drawing.Point(10, 130);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(35, 20);
            this.label33.Text = "KP:";
            // 
            // lbKPTydzien
            // 
            this.lbKPTydzien.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbKPTydzien.Location = new System.Drawing.Point(45, 130);
            this.lbKPTydzien.Name = "lbKPTydzien";
            this.lbKPTydzien.Size = new System.Drawing.Size(75, 20);
            this.lbKPTydzien.Text = "0,00";
            this.lbKPTydzien.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label35
            // 
            this.label35.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label35.Location = new System.Drawing.Point(10, 112);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(35, 20);
            this.label35.Text = "PZ:";
            // 
            // lbPZTydzien
            // 
            this.lbPZTydzien.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbPZTydzien.Location = new System.Drawing.Point(45, 112);
            this.lbPZTydzien.Name = "lbPZTydzien";
            this.lbPZTydzien.Size = new System.Drawing.Size(75, 20);
            this.lbPZTydzien.Text = "0,00";
            this.lbPZTydzien.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label37
            // 
            this.label37.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label37.Location = new System.Drawing.Point(10, 94);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(35, 20);
            this.label37.Text = "ZK:";
            // 
            // label38
            // 
            this.label38.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label38.Location = new System.Drawing.Point(34, 94);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(15, 20);
            this.label38.Text = "N:";
            // 
            // lbZKNettoTydzien
            // 
            this.lbZKNettoTydzien.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbZKNettoTydzien.Location = new System.Drawing.Point(45, 94);
            this.lbZKNettoTydzien.Name = "lbZKNettoTydzien";
            this.lbZKNettoTydzien.Size = new System.Drawing.Size(75, 20);
            this.lbZKNettoTydzien.Text = "0,00";
            this.lbZKNettoTydzien.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbZKBruttoTydzien
            // 
            this.lbZKBruttoTydzien.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbZKBruttoTydzien.Location = new System.Drawing.Point(161, 94);
            this.lbZKBruttoTydzien.Name = "lbZKBruttoTydzien";
            this.lbZKBruttoTydzien.Size = new System.Drawing.Size(75, 20);
            this.lbZKBruttoTydzien.Text = "0,00";
            this.lbZKBruttoTydzien.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label45
            // 
            this.label45.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label45.Location = new System.Drawing.Point(128, 94);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(15, 20);
            this.label45.Text = "B:";
            // 
            // label46
            // 
            this.label46.Location = new System.Drawing.Point(10, 75);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(200, 20);
            this.label46.Text = "Tydzień zawierający wybrany dzień:";
            // 
            // label50
            // 
            this.label50.BackColor = Color.Bisque;
            this.label50.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label50.Location = new System.Drawing.Point(10, 46);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(35, 20);
            this.label50.Text = "KP:";
            // 
            // lbKPDzisiaj
            // 
            this.lbKPDzisiaj.BackColor = Color.Bisque;
            this.lbKPDzisiaj.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbKPDzisiaj.Location = new System.Drawing.Point(45, 46);
            this.lbKPDzisiaj.Name = "lbKPDzisiaj";
            this.lbKPDzisiaj.Size = new System.Drawing.Size(75, 20);
            this.lbKPDzisiaj.Text = "0,00";
            this.lbKPDzisiaj.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label49
            // 
            this.label49.BackColor = Color.Bisque;
            this.label49.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label49.Location = new System.Drawing.Point(10, 28);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(35, 20);
            this.label49.Text = "PZ:";
            // 
            // lbPZDzisiaj
            // 
            this.lbPZDzisiaj.BackColor = Color.Bisque;
            this.lbPZDzisiaj.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbPZDzisiaj.Location = new System.Drawing.Point(45, 28);
            this.lbPZDzisiaj.Name = "lbPZDzisiaj";
            this.lbPZDzisiaj.Size = new System.Drawing.Size(75, 20);
            this.lbPZDzisiaj.Text = "0,00";
            this.lbPZDzisiaj.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label48
            // 
            this.label48.BackColor = Color.Bisque;
            this.label48.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label48.Location = new System.Drawing.Point(10, 10);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(35, 20);
            this.label48.Text = "ZK:";
            // 
            // label41
            // 
            this.label41.BackColor = Color.Bisque;
            this.label41.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label41.Location = new System.Drawing.Point(34, 10);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(15, 20);
            this.label41.Text = "N:";
            // 
            // lbZKNettoDzisiaj
            // 
            this.lbZKNettoDzisiaj.BackColor = Color.Bisque;
            this.lbZKNettoDzisiaj.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbZKNettoDzisiaj.Location = new System.Drawing.Point(45, 10);
            this.lbZKNettoDzisiaj.Name = "lbZKNettoDzisiaj";
            this.lbZKNettoDzisiaj.Size = new System.Drawing.Size(75, 20);
            this.lbZKNettoDzisiaj.Text = "0,00";
            this.lbZKNettoDzisiaj.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lbZKBruttoDzisiaj
            // 
            this.lbZKBruttoDzisiaj.BackColor = Color.Bisque;
            this.lbZKBruttoDzisiaj.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbZKBruttoDzisiaj.Location = new System.Drawing.Point(161, 10);
            this.lbZKBruttoDzisiaj.Name = "lbZKBruttoDzisiaj";
            this.lbZKBruttoDzisiaj.Size = new System.Drawing.Size(75, 20);
            this.lbZKBruttoDzisiaj.Text = "0,00";
            this.lbZKBruttoDzisiaj.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label44
            // 
            this.label44.BackColor = Color.Bisque;
            this.label44.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label44.Location = new System.Drawing.Point(128, 10);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(15, 20);
            this.label44.Text = "B:";
            // 
            // btbNazwa
            // 
            this.btbNazwa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btbNazwa.BackColor = System.Drawing.Color.Bisque;
            this.btbNazwa.FieldName = "Dzień   <zmień>";
            this.btbNazwa.FieldValue = "";
            this.btbNazwa.InitValue = "<kliknij, aby ustawić>";
            this.btbNazwa.Location = new System.Drawing.Point(0, 40);
            this.btbNazwa.Name = "btbNazwa";
            this.btbNazwa.NameFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btbNazwa.NameWidth = 80;
            this.btbNazwa.NotPressed = ((uint)(1000u));
            this.btbNazwa.Pressed = ((uint)(1000u));
            this.btbNazwa.Scrollable = true;
            this.btbNazwa.Size = new System.Drawing.Size(120, 40);
            this.btbNazwa.StringAlignment = System.Drawing.StringAlignment.Near;
            this.btbNazwa.TabIndex = 145;
            this.btbNazwa.TwoRows = true;
            this.btbNazwa.ValueFont = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.btbNazwa.ValueLeftArrow = ((uint)(0u));
            this.btbNazwa.ValueRightArrow = ((uint)(0u));
            this.btbNazwa.Click += new System.EventHandler(this.btbNazwa_Click);
            // 
            // label6
            // 
            this.label6.BackColor = Color.Bisque;
            this.label6.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(126, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 20);
            this.label6.Text = "WZ:";
            // 
            // lbWZDzisiaj
            // 
            this.lbWZDzisiaj.BackColor = Color.Bisque;
            this.lbWZDzisiaj.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbWZDzisiaj.Location = new System.Drawing.Point(161, 28);
            this.lbWZDzisiaj.Name = "lbWZDzisiaj";
            this.lbWZDzisiaj.Size = new System.Drawing.Size(75, 20);
            this.lbWZDzisiaj.Text = "0,00";
            this.lbWZDzisiaj.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label7.Location = new System.Drawing.Point(126, 112);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(35, 20);
            this.label7.Text = "WZ:";
            // 
            // lbWZTydzien
            // 
            this.lbWZTydzien.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbWZTydzien.Location = new System.Drawing.Point(161, 112);
            this.lbWZTydzien.Name = "lbWZTydzien";
            this.lbWZTydzien.Size = new System.Drawing.Size(75, 20);
            this.lbWZTydzien.Text = "0,00";
            this.lbWZTydzien.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.label8.Location = new System.Drawing.Point(126, 191);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(35, 20);
            this.label8.Text = "WZ:";
            // 
            // lbWZMiesiac
            // 
            this.lbWZMiesiac.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lbWZMiesiac.Location = new System.Drawing.Point(161, 191);
            this.lbWZMiesiac.Name = "lbWZMiesiac";
            this.lbWZMiesiac.Size = new System.Drawing.Size(75, 20);
            this.lbWZMiesiac.Text = "0,00";
            this.lbWZMiesiac.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // KasaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Lavender;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.rbWartosc);
            this.Controls.Add(this.btbNazwa);
            this.Controls.Add(this.panelB);
            this.Controls.Add(this.panelC);
            this.Controls.Add(this.panelA);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "KasaForm";
            this.Text = "RodyajDokForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panelA, 0);
            this.Controls.SetChildIndex(this.panelC, 0);
            this.Controls.SetChildIndex(this.panelB, 0);
            this.Controls.SetChildIndex(this.btbNazwa, 0);
            this.Controls.SetChildIndex(this.rbWartosc, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.panelA.ResumeLayout(false);
            this.panelB.ResumeLayout(false);
            this.panelC.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
