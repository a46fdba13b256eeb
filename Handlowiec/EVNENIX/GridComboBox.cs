/*
 * A full-screen picker form that lists values in a one-column grid and returns the chosen one.
 * Callers pass an object array or a DataTable to a ShowDialog overload, and the array is wrapped
 * into a one-column table. The table is loaded into the grid under a column named after the dialog
 * title. Picking a row stores its first cell in Value and closes with OK. The back button closes
 * with Cancel, and Value keeps whatever it held before.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace EVNENIX
{
    public class GridComboBox : MasterForm
    {
        string title;
        string value;
        private System.ComponentModel.IContainer components;
        private Grid grid1;
        public string Value
        {
            get { return value; }
        }
        private void InitializeComponent()
        {
            this.grid1 = new EVNENIX.Grid();
            this.SuspendLayout();
            // btPowrot
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.btPowrot_Click);
            // grid1
            this.grid1.Alpha = 2;
            this.grid1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                        | System.Windows.Forms.AnchorStyles.Left
                        | System.Windows.Forms.AnchorStyles.Right;
            this.grid1.Combobox = false;
            this.grid1.EmptyText = "";
            this.grid1.HeaderHeight = 0;
            this.grid1.Location = new System.Drawing.Point(0, 40);
            this.grid1.Name = "grid1";
            this.grid1.Page = 1;
            this.grid1.RowHeight = 40;
            this.grid1.Size = new System.Drawing.Size(240, 280);
            this.grid1.TabIndex = 91;
            this.grid1.Typ = EVNENIX.GridType.Common;
            this.grid1.UnderlineSelected = true;
            this.grid1.Visible1Fun = -1;
            this.grid1.Visible2Fun = -1;
            this.grid1.VisibleColumn = 1;
            this.grid1.Select += new EVNENIX.Grid.SelectDelegate(this.grid1_Select);
            // GridComboBox
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Snow;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.grid1);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "GridComboBox";
            this.Text = "GridComboBox";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.grid1, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.ResumeLayout(false);

        }
        public GridComboBox()
        {
            InitializeComponent();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        public DialogResult ShowDialog(string title, object[] data, bool sort)
        {
            DataTable temp = new DataTable();
            // A column added with no arguments is string-typed by default, and each array element
            // becomes one row.
            temp.Columns.Add();
            foreach (object obj in data)
            {
                temp.Rows.Add(new object[] { obj });
            }
            return ShowDialog(title, temp, sort);
        }
        public DialogResult ShowDialog(string title, DataTable data, bool sort)
        {
            this.title = title;
            SetTitle(title);
            grid1.removeColumns();
            // The single column is as wide as the form.
            grid1.AddColumn(title, Width, StringAlignment.Near);
            grid1.SetRows(data, sort ? 0 : -1);
            return base.ShowDialog();
        }
        public DialogResult ShowDialog(string title, DataTable data)
        {
            // Uses an empty subtitle and turns sorting on.
            return ShowDialog(title, "", data, true);
        }
        public DialogResult ShowDialog(string title, string podTytul, DataTable data, bool sort)
        {
            this.title = title;
            SetTitle(title, podTytul);
            grid1.removeColumns();
            grid1.AddColumn(title, Width, StringAlignment.Near);
            grid1.SetRows(data, sort ? 0 : -1);
            return base.ShowDialog();
        }
        public DialogResult ShowDialog(string title, string podTytul, DataTable data)
        {
            return ShowDialog(title, podTytul, data, true);
        }
        private void grid1_Select(object sender, Grid.SelectEventArgs e)
        {
            // The cast needs the first cell to hold a string.
            value = (string)e.Row[0];
            // Setting DialogResult ends the modal loop, so base.ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
        }
        private void btPowrot_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
