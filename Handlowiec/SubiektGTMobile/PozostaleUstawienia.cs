/*
 * Settings form that loads two options into radio buttons before it is shown. Saving writes them
 * back to Settings and the file and closes with OK; btPowrot closes with Cancel without saving.
 */
using System.Windows.Forms;
using SubiektGTMobile.AppCode;
using SubiektGTMobile.localDB;
using EVNENIX;
using EVNENIX.AppCode;

namespace SubiektGTMobile
{
    public partial class PozostaleUstawienia : EVNENIX.MasterForm
    {
        public PozostaleUstawienia()
        {
            InitializeComponent();
            this.SetTitle("Inne ustawienia");

        }

        /// <summary>
        /// Declared with new, so this method runs only when called through a PozostaleUstawienia
        /// reference, not through MasterForm.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            rbCena.CurrentItemId = Settings.PoziomyCen_UzyjDomyslnej ? 0 : 1;
            rbCS.CurrentItemId = (int)Settings.CompactCzyShrink;
            return base.ShowDialog();
        }

        private void Zapisz()
        {
            Settings.PoziomyCen_UzyjDomyslnej = rbCena.CurrentItemId == 0;
            // The rbCS item order must match the CompactShrinkEnum values, because the index is
            // cast directly.
            Settings.CompactCzyShrink = (Settings.CompactShrinkEnum)rbCS.CurrentItemId;
            Settings.SaveToFile();
        }

        private void btZapisz_MouseDown(object sender, MouseEventArgs e)
        {
            Zapisz();
            DialogResult = DialogResult.OK;
        }

        private void btPowrot_MouseDown(object sender, MouseEventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
