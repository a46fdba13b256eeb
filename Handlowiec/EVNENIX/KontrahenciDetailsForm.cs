using System;
using System.Windows.Forms;
using Obiekty;

namespace EVNENIX {
    /// <summary>
    /// Read-only customer card ("Dane z kartoteki"). It is the editable form with every field
    /// locked and without its save button, filled by the same clean/ShowKontrahent.
    /// </summary>
    public class KontrahenciDetailsForm : KontrahenciEditableForm {

        /// <summary>
        /// Locks the fields of every panel, so no tap opens the keyboard, a picker or the phone
        /// editor, and hides Zapisz. The tabs stay usable.
        /// </summary>
        public KontrahenciDetailsForm() {
            foreach (Control control in Controls) {
                if (control is Panel && control != panelTytul) {
                    foreach (Control pole in control.Controls) {
                        pole.Enabled = false;
                    }
                } else if (control is ColorButton && control != btPowrot) {
                    control.Visible = false;
                }
            }
        }

        /// <summary>
        /// Shows the customer on tab A. The first three phones are shown, as in the editable form.
        /// </summary>
        public DialogResult ShowDialog(Kontrahent kontrahent) {
            clean();
            for (int i = 0; i < 3; i++) {
                noweTelefony[i] = kontrahent.Telefony != null && i < kontrahent.Telefony.Count ? (Telefon)kontrahent.Telefony[i] : null;
            }
            ShowKontrahent(kontrahent);
            SetTitle("Kontrahent", "Dane z kartoteki");
            panelDane.BringToFront();
            tabA.Checked = true;
            return base.ShowDialog();
        }
    }
}
