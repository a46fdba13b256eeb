/*
 * A Windows Forms label whose Text setter doubles ampersands so they show literally rather than as
 * mnemonics.
 */
using System;
using System.Windows.Forms;
namespace EVNENIX
{
    public class InsLabel : Label
    {
        /// <summary>
        /// This hides rather than overrides the base property, so assignments through a Label
        /// reference skip the escaping.
        /// </summary>
        new public string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Null passes through unchanged; "A&B" is stored as "A&&B".
                base.Text = value == null ? value : value.Replace("&", "&&");
            }
        }
    }
}
