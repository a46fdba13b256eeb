using System;
using System.Reflection;
using System.Windows.Forms;

namespace Testy
{
    /// <summary>
    /// Screens driven as the user drives them: a timer acts on the open modal screen (sets a
    /// control, taps a button) and the test checks what the program did.
    /// </summary>
    static class Ekran
    {
        /// <summary>
        /// Shows a screen modally with pokaz and runs akcja on it once it is up. A screen akcja
        /// left open closes with Cancel; a result set by the screen's own button stays. An
        /// exception in akcja closes the screen and is thrown again here.
        /// </summary>
        public static DialogResult Pokaz(Form form, Func<DialogResult> pokaz, Action akcja)
        {
            Exception blad = null;
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += delegate
            {
                timer.Stop();
                try { akcja(); }
                catch (Exception ex) { blad = ex; form.DialogResult = DialogResult.Abort; }
                if (form.Visible && form.DialogResult == DialogResult.None)
                    form.DialogResult = DialogResult.Cancel;
            };
            timer.Start();
            // Mono's ShowDialog keeps the result of the screen's last showing.
            form.DialogResult = DialogResult.None;
            DialogResult wynik = pokaz();
            timer.Dispose();
            if (blad != null)
                throw new Exception("Na ekranie " + form.GetType().Name + ": " + blad.Message, blad);
            return wynik;
        }

        public static T Kontrolka<T>(Form form, string nazwa) where T : Control
        {
            return (T)form.Controls.Find(nazwa, true)[0];
        }

        /// <summary>
        /// A tap on the control, as its Click reaches the screen.
        /// </summary>
        public static void Stuknij(Control kontrolka)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(kontrolka, new object[] { EventArgs.Empty });
        }

        public static void Stuknij(Form form, string nazwa)
        {
            Stuknij(Kontrolka<Control>(form, nazwa));
        }

        /// <summary>
        /// A private field of the screen (or any object), as the screen holds it.
        /// </summary>
        public static object Pole(object obiekt, string nazwa)
        {
            return obiekt.GetType().GetField(nazwa, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obiekt);
        }
    }
}
