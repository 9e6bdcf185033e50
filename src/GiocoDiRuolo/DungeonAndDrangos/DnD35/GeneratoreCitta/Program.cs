/*
 * Initializes the shared Settaggio instance, then runs the main window. Any exception that escapes
 * is shown in a message box and added to the error log. After the catch, the accumulated log is
 * written to disk.
 */
using System;
using System.Windows.Forms;

namespace Zalmevo.GiocoDiRuolo.DungeonAndDrangos.DnD35.GeneratoreCitta
{
    static class Program
    {
        /// <summary>
        /// Punto di ingresso principale dell'applicazione.
        /// </summary>
        [STAThread]
        static void Main()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                Settaggio.Istanza.Inizializza();

                Application.Run(new frmMain());
            }
            catch(Exception e)
            {
                string fatalmsg = Stringhe.FatalError + Etichette.cPunti[1].ToString() + " " + e.ToString();
                MessageBox.Show(fatalmsg, Stringhe.FatalError);
                Settaggio.Istanza.SalvaErrore(fatalmsg);
            }

            // With no text, SalvaErrore writes the whole log kept so far to the error file in the
            // application folder.
            Settaggio.Istanza.SalvaErrore();
        }
    }
}
