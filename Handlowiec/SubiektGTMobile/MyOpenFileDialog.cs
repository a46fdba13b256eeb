/*
 * Lets the user browse folders from the root down and pick an .exe file, on a full-screen form.
 * currentDir works as a stack of visited paths whose last entry is the folder shown. Fill lists
 * that folder's subfolders and .exe files in the grid and shows its path in label1. grid_Select
 * steps back on "..", opens a chosen folder, or closes the dialog with OK when an .exe is picked.
 * The public ShowDialog fills the list before showing the form, and File then returns the last
 * picked path.
 */
using System;
using System.Data;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using EVNENIX.AppCode;

namespace SubiektGTMobile
{
    /// <summary>
    /// Summary description for MyOpenFileDialog.
    /// </summary>
    public class MyOpenFileDialog : EVNENIX.MasterForm
    {
        private System.ComponentModel.IContainer components;
        private EVNENIX.Grid grid;
        private EVNENIX.InsLabel label1;
        private EVNENIX.InsLabel label2;

        /// <summary>
        /// The bottom entry is always the root "\\", and later entries are full paths such as
        /// "\\Temp\\Apps".
        /// </summary>
        private System.Collections.ArrayList currentDir = new ArrayList();
        private DataTable items;
        private string file;

        public string File
        {
            get { return file; }
        }

        public MyOpenFileDialog() : base()
        {
            InitializeComponent();
            this.currentDir.Add("\\");
            // One column as wide as the form holds only the name of each entry.
            grid.AddColumn("",this.Width,StringAlignment.Near);
            
            this.grid.Visible1Fun = -1;
            this.grid.Visible2Fun = -1;

            this.items = new DataTable();
            // A single unnamed column, so each row is just one display name.
            this.items.Columns.Add("");
        }

        public DialogResult ShowDialog( string tytul)
        {
            Fill();
            this.SetTitle(tytul);
            return base.ShowDialog();
        }

        private void Fill()
        {
            // Folders come before files, and each group is sorted by name.
            string[] dirs = System.IO.Directory.GetDirectories(currentDir[currentDir.Count-1].ToString());
            Array.Sort(dirs);
            string[] files = System.IO.Directory.GetFiles(currentDir[currentDir.Count-1].ToString(),"*.exe");
            Array.Sort(files);

            items.Clear();
            // ".." is offered only below the root, so the root can never be left.
            if (currentDir.Count > 1)
                items.Rows.Add(new object[] { ".." });
            for (int i = 0; i < dirs.Length; ++i)
                items.Rows.Add(new object[] { dirs[i].Substring(dirs[i].LastIndexOfAny(new[] { '\\', '/' }) + 1) });
            for( int i=0; i<files.Length;++i)
                items.Rows.Add(new object[] { files[i].Substring(files[i].LastIndexOfAny(new[] { '\\', '/' })+1) });
            grid.SetRows(items, -1);

            Graphics g = this.CreateGraphics();
            string text = (string)this.currentDir[currentDir.Count - 1];
            // A path too wide for the label loses three leading characters per pass until it fits
            // with "..." in front, e.g. "...gram Files\\Long".
            if (g.MeasureString(text, this.label1.Font).Width > label1.Width)
            {
                float length = g.MeasureString("...", this.label1.Font).Width;
                do
                {
                    text = text.Substring(3);
                } while (g.MeasureString(text, this.label1.Font).Width + length > label1.Width);
                text = "..." + text;
            }
            label1.Text = text;
            g.Dispose();
        }

        private void grid_Select(object sender, EVNENIX.Grid.SelectEventArgs e)
        {
            if (e.Row[0].ToString().Equals("..") && this.currentDir.Count > 0)
            {
                this.currentDir.RemoveAt(currentDir.Count-1);
                this.Fill();
            }
            else
            {
                // The root already ends with a separator, so "\\" + "Temp" gives "\\Temp", while
                // deeper levels add one, as in "\\Temp" + "\\" + "a.exe".
                this.file = currentDir.Count==1 ? currentDir[0] + e.Row[0].ToString() : currentDir[currentDir.Count - 1]+"\\"+e.Row[0].ToString();
                // The extension test ignores case, so "A.EXE" also ends the dialog with OK.
                if (file.ToUpper().EndsWith(".EXE"))
                {
                    this.DialogResult = DialogResult.OK;
                }
                else
                {
                    // Any entry that is not an .exe is treated as a folder and pushed as the new
                    // current folder.
                    this.currentDir.Add(file);
                    this.Fill();
                }
            }
        }

        private void btDoGory_MouseDown(object sender, MouseEventArgs e)
        {
            // The root entry is never removed, so the list always has a folder to show.
            if (this.currentDir.Count > 1)
            {
                this.currentDir.RemoveAt(currentDir.Count-1);
                this.Fill();
            }
        }

        private void btPowrot_MouseDown(object sender, MouseEventArgs e)
        {
            // Setting DialogResult closes the modal form, and File keeps whatever path was last
            // selected.
            this.DialogResult = DialogResult.Cancel;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grid = new EVNENIX.Grid();
            this.label1 = new EVNENIX.InsLabel();
            this.label2 = new EVNENIX.InsLabel();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btPowrot_MouseDown);
            // 
            // grid
            // 
            this.grid.Alpha = ((byte)(2));
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.Combobox = false;
            this.grid.EmptyText = "Brak wydruków";
            this.grid.HeaderHeight = 0;
            this.grid.Location = new System.Drawing.Point(0, 80);
            this.grid.Name = "grid";
            this.grid.Page = 1;
            this.grid.RowHeight = 40;
            this.grid.Size = new System.Drawing.Size(240, 240);
            this.grid.TabIndex = 152;
            this.grid.Typ = EVNENIX.GridType.Common;
            this.grid.UnderlineSelected = true;
            this.grid.Visible1Fun = 0;
            this.grid.Visible2Fun = 0;
            this.grid.VisibleColumn = 1;
            this.grid.Select += new EVNENIX.Grid.SelectDelegate(this.grid_Select);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.BackColor = System.Drawing.Color.FromArgb(((byte)(201)), ((byte)(208)), ((byte)(212)));
            this.label1.Font = new System.Drawing.Font("Courier New", 9F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(6, 60);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(230, 20);
            this.label1.Text = "12345678901234567890123456789";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.FromArgb(((byte)(201)), ((byte)(208)), ((byte)(212)));
            this.label2.Location = new System.Drawing.Point(6, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 20);
            this.label2.Text = "Bieżący folder:";
            // 
            // MyOpenFileDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.FromArgb(((byte)(255)), ((byte)(255)), ((byte)(255)));
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.grid);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "MyOpenFileDialog";
            this.Text = "MyOpenFileDialog";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.grid, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
