// Stands in for the device's document viewer, the application a printout file is opened in
// (Ustawienia wydruków: "Otwórz wydruki tekstowe w"): shows the text of the file named on its
// command line in a read-only window. The program passes the path unquoted, as on the device,
// so the arguments together are the path.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Podglad
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string plik = String.Join(" ", args);
            Form okno = new Form { Text = Path.GetFileName(plik.Replace('\\', '/')), WindowState = FormWindowState.Maximized };
            TextBox tekst = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill,
                Font = new Font(FontFamily.GenericMonospace, 8f) };
            try
            {
                tekst.Text = File.ReadAllText(plik);
            }
            catch (Exception ex)
            {
                tekst.Text = ex.Message;
            }
            okno.Controls.Add(tekst);
            Application.Run(okno);
        }
    }
}
