namespace EVNENIX
{
    partial class TowaryMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.contextMenu = new EVNENIX.menuTest.ContextMenu();
            this.btInne = new EVNENIX.ColorButton();
            this.btDokument = new EVNENIX.ColorButton();
            this.grid = new EVNENIX.Grid();
            this.menu = new EVNENIX.menuTest.ContextMenu();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.button_Click);
            // 
            // contextMenu
            // 
            this.contextMenu.BackColor = System.Drawing.Color.White;
            this.contextMenu.Location = new System.Drawing.Point(29, 81);
            this.contextMenu.LowerBoundBmp = ((uint)(78u));
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.NotSelectedItemBmp = ((uint)(75u));
            this.contextMenu.SelectedItemBmp = ((uint)(76u));
            this.contextMenu.SeparatorBmp = ((uint)(77u));
            this.contextMenu.Size = new System.Drawing.Size(120, 40);
            this.contextMenu.TabIndex = 141;
            this.contextMenu.UpperBoundBmp = ((uint)(77u));
            this.contextMenu.Visible = false;
            this.contextMenu.itemSelected += new EVNENIX.menuTest.ContextMenu.ContextMenuDelegate(this.contextMenu1_itemSelected);
            // 
            // btInne
            // 
            this.btInne.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btInne.BackColor = System.Drawing.Color.White;
            this.btInne.ButtonText = "...";
            this.btInne.ButtonTextSecondLine = "";
            this.btInne.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btInne.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btInne.Location = new System.Drawing.Point(120, 280);
            this.btInne.Name = "btInne";
            this.btInne.NotPressed = ((uint)(7u));
            this.btInne.Pressed = ((uint)(6u));
            this.btInne.Size = new System.Drawing.Size(120, 40);
            this.btInne.TabIndex = 142;
            this.btInne.Click += new System.EventHandler(this.button_Click);
            // 
            // btDokument
            // 
            this.btDokument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDokument.BackColor = System.Drawing.Color.White;
            this.btDokument.ButtonText = "Dokument";
            this.btDokument.ButtonTextSecondLine = "";
            this.btDokument.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Regular);
            this.btDokument.ForeColor = System.Drawing.SystemColors.Highlight;
            this.btDokument.Location = new System.Drawing.Point(0, 280);
            this.btDokument.Name = "btDokument";
            this.btDokument.NotPressed = ((uint)(64u));
            this.btDokument.Pressed = ((uint)(65u));
            this.btDokument.Size = new System.Drawing.Size(120, 40);
            this.btDokument.TabIndex = 144;
            this.btDokument.Click += new System.EventHandler(this.button_Click);
            // 
            // grid
            // 
            this.grid.Alpha = 1;
            this.grid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grid.Combobox = false;
            this.grid.EmptyText = "";
            this.grid.HeaderHeight = 0;
            this.grid.Location = new System.Drawing.Point(0, 40);
            this.grid.Name = "grid";
            this.grid.Page = 1;
            this.grid.RowHeight = 40;
            this.grid.Size = new System.Drawing.Size(240, 240);
            this.grid.TabIndex = 143;
            this.grid.Typ = EVNENIX.GridType.TowarMain;
            this.grid.UnderlineSelected = true;
            this.grid.Visible1Fun = 0;
            this.grid.Visible2Fun = 0;
            this.grid.VisibleColumn = 1;
            this.grid.Select += new EVNENIX.Grid.SelectDelegate(this.grid1_Select);
            this.grid.ClickArea += new EVNENIX.Grid.GridAreaClick(this.grid_ClickArea);
            this.grid.visiblePageChanged += new EVNENIX.Grid.VisiblePageChanged(this.grid_visiblePageChanged);
            this.grid.FunctionEvent += new EVNENIX.Grid.FunctionDelegate(this.grid_FunctionEvent);
            this.grid.NextOrPrevPartNeeded += new EVNENIX.Grid.NeedsNextOrPrevPart(this.grid_NextOrPrevPartNeeded);
            // 
            // menu
            // 
            this.menu.BackColor = System.Drawing.Color.AliceBlue;
            this.menu.Location = new System.Drawing.Point(120, 200);
            this.menu.LowerBoundBmp = ((uint)(78u));
            this.menu.Name = "menu";
            this.menu.NotSelectedItemBmp = ((uint)(75u));
            this.menu.SelectedItemBmp = ((uint)(76u));
            this.menu.SeparatorBmp = ((uint)(77u));
            this.menu.Separators = new int[] { 1 };
            this.menu.Size = new System.Drawing.Size(120, 80);
            this.menu.TabIndex = 146;
            this.menu.UpperBoundBmp = ((uint)(77u));
            this.menu.Visible = false;
            this.menu.itemSelected += new EVNENIX.menuTest.ContextMenu.ContextMenuDelegate(this.contextMenu1_itemSelected);
            // 
            // TowaryMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.Snow;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.contextMenu);
            this.Controls.Add(this.btInne);
            this.Controls.Add(this.menu);
            this.Controls.Add(this.btDokument);
            this.Controls.Add(this.grid);
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "TowaryMain";
            this.Text = "";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TowaryMain_KeyDown);
            this.Controls.SetChildIndex(this.grid, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btDokument, 0);
            this.Controls.SetChildIndex(this.menu, 0);
            this.Controls.SetChildIndex(this.btInne, 0);
            this.Controls.SetChildIndex(this.contextMenu, 0);
            this.ResumeLayout(false);

        }

        #endregion

        private EVNENIX.menuTest.ContextMenu contextMenu;
        private ColorButton btInne;
        private ColorButton btDokument;
        private Grid grid;
        private EVNENIX.menuTest.ContextMenu menu;
    }
}
