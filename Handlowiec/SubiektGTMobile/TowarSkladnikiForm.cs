/*
 * Shows the components of a product kit in a grid, loading them by product id before the form
 * opens modally. A transparent notice covers the form during loading; if loading throws, the error
 * is shown in a one-button dialog and the form still opens. Tapping a grid row opens the detail
 * form for the product whose id is in that row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using EVNENIX;
using Obiekty;

namespace SubiektGTMobile
{
	public class TowarSkladnikiForm : EVNENIX.MasterForm
	{
		private System.ComponentModel.IContainer components;
		private EVNENIX.Grid gridSkladniki;
		
		public TowarSkladnikiForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.SetTitle("Towar", "Składniki kompletu");
		}

        public DialogResult ShowDialog(int id)
        {
            EVNENIX.Forms.TransparentMessageBox.ShowMessageBox(this, "Trwa pobieranie danych...", false, null);
            try
            {
                // The rows replace the grid's content, and the notice is hidden only when loading
                // succeeds.
                gridSkladniki.SetRows(EVNENIX.AppCode.DataProvider.TwAPI.ViewKompletDetails(id), 0);
                EVNENIX.Forms.TransparentMessageBox.HideMessageBox();
            }
            catch (Exception ex)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
            }
            // The form opens modally even after a failed load, with whatever the grid holds.
            return base.ShowDialog();
        }


        private void gridSkladniki_Select(object sender, Grid.SelectEventArgs e)
        {
            try
            {
                // Column 3 of the selected row must hold the component's product id as an int, or
                // the cast throws and the error dialog is shown.
                Towar tw = EVNENIX.AppCode.DataProvider.TwAPI.ViewTowarDetails((int)e.Row[3], false);
                TowaryDetails form = EVNENIX.Forms.GetTowaryDetailsForm2();
                // Setting the owner ties the detail form to this form while it is shown modally.
                form.Owner = this;
                form.ShowDialog(tw, true);
            }
            catch (Exception ex)
            {
                EVNENIX.Forms.TransparentMessageBox.ShowDialogMessageBox(this, ex.Message, 1, "Ok", null);
            }
        }

        private void btPowrot_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modally shown form closes it and returns Cancel to the
            // ShowDialog caller.
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.gridSkladniki = new EVNENIX.Grid();
            this.SuspendLayout();
            // 
            // btPowrot
            // 
            this.btPowrot.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
            this.btPowrot.Click += new System.EventHandler(this.btPowrot_Click);
            // 
            // gridSkladniki
            // 
            this.gridSkladniki.Alpha = ((byte)(1));
            this.gridSkladniki.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.gridSkladniki.Combobox = false;
            this.gridSkladniki.EmptyText = "";
            this.gridSkladniki.HeaderHeight = 0;
            this.gridSkladniki.Location = new System.Drawing.Point(0, 40);
            this.gridSkladniki.Name = "gridSkladniki";
            this.gridSkladniki.Page = 1;
            this.gridSkladniki.RowHeight = 40;
            this.gridSkladniki.Size = new System.Drawing.Size(240, 280);
            this.gridSkladniki.TabIndex = 136;
            this.gridSkladniki.Typ = EVNENIX.GridType.Skladniki;
            this.gridSkladniki.UnderlineSelected = true;
            this.gridSkladniki.Visible1Fun = -1;
            this.gridSkladniki.Visible2Fun = -1;
            this.gridSkladniki.VisibleColumn = 1;
            this.gridSkladniki.Select += new EVNENIX.Grid.SelectDelegate(this.gridSkladniki_Select);
            // 
            // TowarSkladnikiForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.gridSkladniki);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "TowarSkladnikiForm";
            this.Text = "SkladnikiForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Controls.SetChildIndex(this.panelTytul, 0);
            this.Controls.SetChildIndex(this.btPowrot, 0);
            this.Controls.SetChildIndex(this.gridSkladniki, 0);
            this.ResumeLayout(false);

		}
        #endregion



    }
}
