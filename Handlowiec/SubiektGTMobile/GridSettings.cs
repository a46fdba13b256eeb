/*
 * Lets the user edit list display settings: first-row content, two font sizes, price level, net or
 * gross price, thumbnails and goods list mode. ShowDialog copies the values from Settings into the
 * controls before opening the form. The A/B tabs switch which of two panels is on top. The preview
 * labels follow the chosen font sizes. OK writes everything back to Settings, applies the look
 * through Grid.SetWyglad, saves to file and closes.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using EVNENIX;
using EVNENIX.AppCode;
using SubiektGTMobile.localDB;

namespace SubiektGTMobile
{
    public partial class GridSettings
        : EVNENIX.MasterForm
    {
        public GridSettings()
        {
            InitializeComponent();
            SetTitle("Ustawienia list");

            // Tabs sit in the right half, a quarter of the width each, and OK fills the left half;
            // at width 240 that gives tabA at 120, tabB at 180, both 60 wide, and OK 120 wide.
            tabA.Location = new Point(this.Width / 2, tabA.Location.Y);
            tabB.Location = new Point(this.Width / 4 * 3, tabB.Location.Y);
            tabA.Width = this.Width / 4;
            tabB.Width = this.Width / 4;
            btOK.Width = this.Width / 2;
        }

        /// <summary>
        /// Hides the base method, so the controls are refreshed from Settings only when it is
        /// called through a GridSettings reference.
        /// </summary>
        public new System.Windows.Forms.DialogResult ShowDialog()
        {
            // Each opening starts on tab A with panel1 in front.
            panel1.BringToFront();
            tabA.Checked = true;
            rbPierwszyWiersz.CurrentItem = Settings.Grid_naGorzeNazwa ? "nazwę" : "symbol";
            this.bitmapIGORadioButton1.CurrentItem = Settings.Grid_fontSize1.ToString();
            this.bitmapIGORadioButton2.CurrentItem = Settings.Grid_fontSize2.ToString();
            this.btbCenaDom.FieldValue = LocalDatabase.Slowniki.PoziomyCen_getName(Settings.Grid_PoziomCenyId);
            if (Settings.Grid_CenaNetto)
                this.rbCeny.CurrentItem = "Netto";
            else
                this.rbCeny.CurrentItem = "Brutto";
            this.cbMiniaturki.Checked = Settings.Grid_PokazMiniatury;
            this.cbTrybyGrida.FieldValue = Settings.TowaryModeToString(Settings.Grid_Towary_Mode);
            SetLabels();

            return base.ShowDialog();
        }

        /// <summary>
        /// Rebuilds both preview fonts from the selected sizes, e.g. "9" becomes 9 pt. Each old
        /// font is disposed only after the new one is assigned.
        /// </summary>
        private void SetLabels()
        {
            System.Drawing.Font currentFont = lbPierwszy.Font;
            lbPierwszy.Font = new Font(lbPierwszy.Font.Name, float.Parse(bitmapIGORadioButton1.CurrentItem), FontStyle.Regular);
            currentFont.Dispose();

            currentFont = lbDrugi.Font;
            // The second label also takes lbPierwszy's font name.
            lbDrugi.Font = new Font(lbPierwszy.Font.Name, float.Parse(bitmapIGORadioButton2.CurrentItem), FontStyle.Regular);
            currentFont.Dispose();
        }

        private void btPowrot_MouseDown(object sender, MouseEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void btOK_MouseDown(object sender, MouseEventArgs e)
        {
            // The size items are whole numbers from "6" to "12", so int.Parse accepts them.
            Settings.Grid_fontSize1 = int.Parse(bitmapIGORadioButton1.CurrentItem);
            Settings.Grid_fontSize2 = int.Parse(bitmapIGORadioButton2.CurrentItem);
            // Only "nazwę" starts with "n", so this is true for the name option and false for
            // "symbol".
            Settings.Grid_naGorzeNazwa = rbPierwszyWiersz.CurrentItem.StartsWith("n");
            // Runs after the new values are stored, so the grid gets the values just chosen.
            Grid.SetWyglad(Settings.Grid_fontSize1, Settings.Grid_fontSize2, Settings.Grid_naGorzeNazwa);
            Settings.Grid_CenaNetto = this.rbCeny.CurrentItem.Equals("Netto");
            Settings.Grid_PoziomCenyId = LocalDatabase.Slowniki.PoziomyCen_getID(this.btbCenaDom.FieldValue);
            Settings.Grid_PokazMiniatury = this.cbMiniaturki.Checked;
            Settings.Grid_Towary_Mode = Settings.TowarModeStringToEnum(this.cbTrybyGrida.FieldValue);

            // Saved before DialogResult is set, which closes the modal form.
            Settings.SaveToFile();
            this.DialogResult = DialogResult.OK;
        }

        private void bitmapIGORadioButton_MouseDown(object sender, MouseEventArgs e)
        {
            SetLabels();
        }

        /// <summary>
        /// Both tab buttons share this handler; the sender tells which panel to raise.
        /// </summary>
        private void tab_MouseDown(object sender, MouseEventArgs e)
        {
            if (sender == tabA)
                panel1.BringToFront();
            else
                panel2.BringToFront();
        }

        private void btbCenaDom_Click(object sender, EventArgs e)
        {
            // Uses a shared combo box instance, so its owner is set again on every use.
            GridComboBox cb = Forms.ComboBox;
            cb.Owner = this;
            cb.ShowDialog("Cena widoczna na liście", LocalDatabase.Slowniki.PoziomyCen_List());
            if (cb.DialogResult == DialogResult.OK)
            {
                string val = cb.Value;
                // "(brak)" is rejected and the field keeps its previous value.
                if (val != "(brak)")
                    this.btbCenaDom.FieldValue = val;
                else
                    Forms.TransparentMessageBox.ShowDialogMessageBox(this, "(brak) nie jest poprawną wartością", 1u, "Ok", null);
            }
        }

        private void btbTrybListy_Click(object sender, EventArgs e)
        {
            GridComboBox cb = Forms.ComboBox;
            cb.Owner = this;
            // Shows the three mode names as text; OK converts the chosen text back to the enum
            // with TowarModeStringToEnum.
            cb.ShowDialog("Tryb listy towarów", new object[] { Settings.TowaryModeToString(Settings.TowaryModeEnum.ilosci), Settings.TowaryModeToString(Settings.TowaryModeEnum.peneNazwy), Settings.TowaryModeToString(Settings.TowaryModeEnum.ceny) }, false);
            if (cb.DialogResult == DialogResult.OK)
            {
                this.cbTrybyGrida.FieldValue = cb.Value;
            }
        }
    }
}
