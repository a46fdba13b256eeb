/*
 * Starts the application by installing a handler that appends every unhandled exception to
 * Error.txt under PDA.Path. It then checks the registry for the SQL Server Compact 3.5 Core and
 * Replication keys. The main menu form runs as the message loop only when both keys are present.
 * Otherwise the user sees a message and Main returns without showing any form.
 */
using System;
using System.Windows.Forms;
using EVNENIX.AppCode;

namespace EVNENIX
{
    static class Program
    {
        /// <summary>
        /// Main entry point.
        /// </summary>
        [MTAThread]
        static void Main()
        {
            // Subscribed first, so failures during the registry check or while building the main
            // menu form are logged too.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
            if (!SprawdzSQL())
            {
                Application.Exit();
                return;
            }
            Application.Run(Forms.GetMainMenuForm());
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // The writer opens in append mode, so each crash adds a timestamped entry instead of
            // overwriting earlier ones.
            using (System.IO.StreamWriter str = new System.IO.StreamWriter(PDA.Path + "\\Error.txt", true))
            {
                Exception ex = (Exception)e.ExceptionObject;
                str.WriteLine(DateTime.Now.ToString());
                str.WriteLine(ex.ToString());
                str.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// An exception while opening a subkey is swallowed and counts the same as the subkey being
        /// absent.
        /// </summary>
        static private bool SprawdzSQL()
        {
            bool core = false, repl = false;

            Microsoft.Win32.RegistryKey key = null;

            try
            {
                // Only the existence of the subkey is tested; no value inside it is read.
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server Compact Edition v3.5 Core");

                if (key != null)
                    core = true;
            }
            catch
            {
            }
            finally
            {
                // The same variable is reused for the second lookup, so the first key is closed
                // here before it is reassigned.
                if (key != null)
                    key.Close();
            }

            try
            {
                key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server Compact Edition v3.5 Replication");
                if (key != null)
                    repl = true;
            }
            catch
            {
            }
            finally
            {
                if (key != null)
                    key.Close();
            }

            // A message names every missing component, and the return value requires both
            // the Core and the Replication keys.
            if (!repl && !core)
                MessageBox.Show("Do poprawnego działania aplikacji niezbędny jest zainstalowany SQLServer Compact 3.5 Core (sqlce.ppc.wce5.armv4i.cab) oraz SQLServer Compact 3.5 Repl (sqlce.repl.ppc.wce5.armv4i.cab).");
            else if (!core)
                MessageBox.Show("Do poprawnego działania aplikacji niezbędny jest zainstalowany SQLServer Compact 3.5 Core (sqlce.ppc.wce5.armv4i.cab).");
            else if (!repl)
                MessageBox.Show("Do poprawnego działania aplikacji niezbędny jest zainstalowany SQLServer Compact 3.5 Repl (sqlce.repl.ppc.wce5.armv4i.cab).");

            return repl && core;
        }
    }
}
