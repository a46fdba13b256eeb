using System;
using System.Text;
using System.Windows.Forms;

namespace SubiektGTMobile
{
    /// <summary>
    /// Hooks a control's keys and reports a scanned bar code through m_delegate, which must be set
    /// before the first code. The scanner types the code as digits and ends it with Enter; a form
    /// sees them only with KeyPreview set. Any other character drops the digits typed so far.
    /// </summary>
    public class BarCodeReaderPlugin
    {
        private StringBuilder m_kod;
        public BCReaderDelegate m_delegate;

        public delegate void BCReaderDelegate(string code);

        public BarCodeReaderPlugin()
        {
            m_kod = new StringBuilder();
        }

        /// <summary>
        /// Call once per control; each call adds another set of handlers.
        /// </summary>
        public void Install(Control ctrl)
        {
            ctrl.KeyPress += new KeyPressEventHandler(KeyPress);
            ctrl.KeyDown += new KeyEventHandler(KeyDown);
        }

        public void KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsDigit(e.KeyChar))
                m_kod.Append(e.KeyChar);
            else if (e.KeyChar != '\r')
                m_kod.Length = 0;
        }

        /// <summary>
        /// Enter after digits ends the code; the key is marked handled so the control does not
        /// act on it as well. Enter with no digits before it is left to the control.
        /// </summary>
        public void KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return || m_kod.Length == 0)
                return;
            string kod = m_kod.ToString();
            m_kod.Length = 0;
            e.Handled = true;
            m_delegate(kod);
        }
    }
}
