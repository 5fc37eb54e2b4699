/*
 * Shows the main form only when no other process already holds a named mutex built from the
 * product name, and otherwise warns that the application is running. An exception escaping the
 * form is shown in a message box before the mutex is released.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace Quatevia.Api.Lets.Idem
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createdNew;
            string mutexname = " " + Application.ProductName + " ";
            // createdNew is true only in the first process to create this name, which then owns
            // the mutex.
            Mutex m = new Mutex(true, mutexname, out createdNew);

            if (createdNew)
            {
                try
                {
                    Application.EnableVisualStyles();
                    Application.SetCompatibleTextRenderingDefault(false);
                    Application.Run(new frmIdem());
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Une erreur est survenue, l'application doit se fermer." + Environment.NewLine + ex, "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }

                // Placed after the catch so it still runs when the form failed.
                m.ReleaseMutex();
            }
            else
            {
                MessageBox.Show("L'application " + Application.ProductName + " est déjà en cours d'exécution", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
    }

}
