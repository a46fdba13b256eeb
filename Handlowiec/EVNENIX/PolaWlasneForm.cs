/*
 * Shows a document's custom fields in a grid and lets the user edit each value with an editor that
 * matches the field's type. ShowDialog(dok) stores the document, builds one table row per field
 * (id, type, name, formatted value, required marker), hands the table to the grid and opens the
 * form modally. Picking a row runs gridPolaWlasne_Select, which reads the id and type back from
 * the row and opens a calendar or keyboard dialog. It then writes the result into both the grid
 * cell and the field with that id in the stored document.
 */
using System;
using System.Windows.Forms;
using Obiekty;

namespace EVNENIX
{
    public class PolaWlasneForm : MasterForm
    {
        /// <summary>
        /// Document whose fields are edited. ShowDialog sets it and the select handler reads it, so
        /// it stays null until ShowDialog has run.
        /// </summary>
        private Dokument dok;
        private System.ComponentModel.IContainer components;
        private ColorButton button4;
        private Panel panel1;
        private Grid gridPolaWlasne;

        public PolaWlasneForm()
        {
            InitializeComponent();

            gridPolaWlasne.UnderlineSelected = true;
            // Id and Typ have width 0, so they are hidden but still carried in every row. The
            // select handler parses them back from columns 0 and 1.
            gridPolaWlasne.AddColumn("Id", 0, System.Drawing.StringAlignment.Near);
            gridPolaWlasne.AddColumn("Typ", 0, System.Drawing.StringAlignment.Near);
            // Name and value share the width left after the scaled 20-unit "W" column. For
            // example, a width of 240 with a scaled value of 20 gives (240 - 20) / 2 = 110 each.
            gridPolaWlasne.AddColumn("Nazwa", (this.Width - AppCode.PDA.Przeskaluj(20)) / 2, System.Drawing.StringAlignment.Near);
            gridPolaWlasne.AddColumn("Wartość", (this.Width - AppCode.PDA.Przeskaluj(20)) / 2, System.Drawing.StringAlignment.Near);
            gridPolaWlasne.AddColumn("W", AppCode.PDA.Przeskaluj(20), System.Drawing.StringAlignment.Center);

            SetTitle("Pola własne");
        }

        public DialogResult ShowDialog(Dokument dok)
        {
            this.dok = dok;

            System.Data.DataTable table = new System.Data.DataTable();
            table.Columns.Add("Id");
            table.Columns.Add("Typ");
            table.Columns.Add("Nazwa");
            table.Columns.Add("Wartość");
            table.Columns.Add("W");

            foreach (PoleWlasne pole in dok.PolaWlasne)
            {
                object wartosc = pole.ZwrocWartosc();
                string displayValue = string.Empty;
                if(wartosc != null)
                {
                    if(wartosc is DateTime)
                    {
                        DateTime dt = (DateTime)wartosc;
                        // Dates are written as yyyy-MM-dd text. The Data branch of the select
                        // handler parses that same text back with DateTime.Parse.
                        displayValue = dt.ToString("yyyy-MM-dd");
                    }
                    else
                    { 
                        displayValue = wartosc.ToString();
                    }
                }
                // A "+" in the last column marks a required field. A null value shows as an empty
                // cell.
                table.Rows.Add(new object[] { pole.Id,  pole.TypInt, pole.Nazwa, displayValue, pole.Wymagane ? "+" : string.Empty });
            }

            gridPolaWlasne.SetRows(table, 2);
            gridPolaWlasne.Refresh();
            return base.ShowDialog();
        }

        private void gridPolaWlasne_Select(object sender, Grid.SelectEventArgs e)
        {
            // Id and type are stored as text in the row, so they are parsed here. int.Parse throws
            // if either is not numeric.
            int id = int.Parse(e.Row[0].ToString());
            int typInt = int.Parse(e.Row[1].ToString());
            string oldWartosc = e.Row[3].ToString();
            switch ((PoleWlasne.TypPolaWlasnego)typInt)
            {
                case PoleWlasne.TypPolaWlasnego.Data:

                    Kalendarz subForm = Forms.kalendarz;
                    // An empty cell opens the calendar at the current date. Otherwise the shown
                    // date string is parsed and used.
                    if (subForm.ShowDialog(oldWartosc.Length == 0 ? DateTime.Now : DateTime.Parse(oldWartosc)) == DialogResult.OK)
                    {
                        foreach (PoleWlasne pole in dok.PolaWlasne)
                        {
                            if (pole.Id == id)
                            {
                                // The column indices passed here, 3 and 0, are the ones the table
                                // used for value and id. The new date goes into the grid in the
                                // same yyyy-MM-dd format ShowDialog uses.
                                gridPolaWlasne.EditRow(subForm.Date.ToString("yyyy-MM-dd"), 3, id, 0);
                                pole.WartoscCzas = subForm.Date;
                                pole.Ustawione = true;
                                break;
                            }
                        }
                    }
                    break;
                case PoleWlasne.TypPolaWlasnego.Kwota:
     
                    Keyboard subKbCur = Forms.Keyboard;
                    if (subKbCur.ShowDialogDecimal("Kwota:", oldWartosc.Length == 0 ? "1" : oldWartosc.ToString(), 2) == DialogResult.OK)
                    {
                        // An amount above the limit shows a message and returns at once. Neither
                        // the field nor the grid is changed.
                        if (subKbCur.resultDecimal > 999999999999.99M)
                        {
                            Forms.TransparentMessageBox.ShowDialogMessageBox(this, "Kwota nie może być większa niż 999 999 999 999,99.", 1, "Ok", null);
                            return;
                        }
                        foreach (PoleWlasne pole in dok.PolaWlasne)
                        {
                            if (pole.Id == id)
                            {
                                pole.WartoscKwota = subKbCur.resultDecimal;
                                gridPolaWlasne.EditRow(pole.WartoscKwota.ToString(), 3, id, 0);
                                // Entering 0 stores 0 but leaves the field marked as not set. Any
                                // other amount marks it as set.
                                pole.Ustawione = !pole.WartoscKwota.Equals(new decimal(0));                                
                                break;
                            }
                        }
                    }
                    break;
                case PoleWlasne.TypPolaWlasnego.Liczba:
                    Keyboard subKbInt = Forms.Keyboard;
                    if (subKbInt.ShowDialogInt("Liczba:", oldWartosc.Length == 0 ? "1" : oldWartosc.ToString(), 9) == DialogResult.OK)
                    {
                        foreach (PoleWlasne pole in dok.PolaWlasne)
                        {
                            if (pole.Id == id)
                            {
                                gridPolaWlasne.EditRow(subKbInt.resultInt.ToString(), 3, id, 0);
                                pole.WartoscLiczba = subKbInt.resultInt;
                                pole.Ustawione = true;
                                break;
                            }
                        }
                    }
                    break;
                case PoleWlasne.TypPolaWlasnego.Teskt:
                    Keyboard subKbTxt = Forms.Keyboard;
                    if (subKbTxt.ShowDialogString("Tekst:", oldWartosc.Length == 0 ? string.Empty : oldWartosc.ToString(), 255, KeyboardType.LETTERS, false) == DialogResult.OK)
                    {
                        foreach (PoleWlasne pole in dok.PolaWlasne)
                        {
                            if (pole.Id == id)
                            {
                                gridPolaWlasne.EditRow(subKbTxt.result, 3, id, 0);
                                pole.WartoscTekst = subKbTxt.result;
                                // Empty text clears Ustawione, and one or more characters set it.
                                // For example, "" gives false and "a" gives true.
                                pole.Ustawione = pole.WartoscTekst.Length > 0;
                                break;
                            }
                        }
                    }
                    break;
            }
        }

        private void btPowrot_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form, and ShowDialog returns Cancel. Edits
            // already written into dok are kept.
            DialogResult = DialogResult.Cancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, positions and sizes them, and attaches the back-button click and
        /// grid select handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.gridPolaWlasne = new EVNENIX.Grid();
            this.button4 = new EVNENIX.ColorButton();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(166, 35);
            // 
            // gridPolaWlasne
            // 
            this.gridPolaWlasne.Alpha = ((byte)(2));
            this.gridPolaWlasne.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gridPolaWlasne.BackColor = System.Drawing.Color.White;
            this.gridPolaWlasne.Combobox = false;
            this.gridPolaWlasne.EmptyText = "";
            this.gridPolaWlasne.HeaderHeight = 21;
            this.gridPolaWlasne.Location = new System.Drawing.Point(0, 40);
            this.gridPolaWlasne.Name = "gridPolaWlasne";
            this.gridPolaWlasne.Page = 1;
            this.gridPolaWlasne.RowHeight = 37;
            this.gridPolaWlasne.Size = new System.Drawing.Size(240, 280);
            this.gridPolaWlasne.TabIndex = 119;
            this.gridPolaWlasne.Typ = EVNENIX.GridType.Common;
            this.gridPolaWlasne.UnderlineSelected = true;
            this.gridPolaWlasne.Visible1Fun = -1;
            this.gridPolaWlasne.Visible2Fun = -1;
            this.gridPolaWlasne.VisibleColumn = 1;
            this.gridPolaWlasne.Select += new EVNENIX.Grid.SelectDelegate(this.gridPolaWlasne_Select);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.White;
            this.button4.ButtonText = "?";
            this.button4.ButtonTextSecondLine = "";
            this.button4.Location = new System.Drawing.Point(157, 0);
            this.button4.Name = "button4";
            this.button4.NotPressed = ((uint)(9U));
            this.button4.Pressed = ((uint)(8U));
            this.button4.Size = new System.Drawing.Size(42, 35);
            this.button4.TabIndex = 117;
            // 
            // PolaWlasneForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.gridPolaWlasne);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.panel1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "PolaWlasneForm";
            this.Text = "Podsumowanie";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panel1, 0);
            this.Controls.SetChildIndex(this.button4, 0);
            this.Controls.SetChildIndex(this.gridPolaWlasne, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.ResumeLayout(false);
        }
    }
}
