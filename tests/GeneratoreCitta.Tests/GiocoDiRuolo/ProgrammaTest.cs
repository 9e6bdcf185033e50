/*
 * Exercises the settlement generator as a whole program. A class fixture wipes the generated
 * folders in the application directory and runs Settaggio.Istanza.Inizializza once, then each test
 * opens frmMain, presses its buttons with PerformClick and checks the resulting texts and files. A
 * modal dialog must be handled by arming AlDialogo before the click that opens it, because
 * PerformClick runs the click handler synchronously and so blocks until the dialog closes.
 * Settaggio.Istanza is shared by every test, so tests that rewrite the translation or type files
 * restore them in finally and re-initialise, and parallel runs are disabled.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Zalmevo.GDR.DeD.DeD35;
using Zalmevo.GiocoDiRuolo.DungeonAndDrangos.DnD35.GeneratoreCitta;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zalmevo.Tests.GiocoDiRuolo
{
    /// <summary>
    /// Il programma come lo unisce Program: Settaggio.Inizializza nella cartella del programma
    /// (quella dei test), poi le finestre, guidate con PerformClick sotto Xvfb.
    /// </summary>
    public class ProgrammaTest : IClassFixture<ProgrammaTest.Avvio>
    {
        /// <summary>
        /// xUnit builds this once for the class, before its first test. Deleting the Città, Tipo
        /// and Traduzione folders makes Inizializza write them again, so the tests start from
        /// freshly generated files rather than ones left by an earlier run.
        /// </summary>
        public class Avvio
        {
            public Avvio()
            {
                // The delete is recursive, and the Exists check matters because Directory.Delete
                // throws on a missing folder, which happens on a first run.
                foreach (string c in new[] { "Città", "Tipo", "Traduzione" })
                    if (Directory.Exists(Percorso(c))) Directory.Delete(Percorso(c), true);
                Settaggio.Istanza.Inizializza();
            }
        }

        /// <summary>
        /// Joins the parts under the application folder, so Percorso("Tipo", "Quartiere") gives
        /// &lt;application&gt;/Tipo/Quartiere.
        /// </summary>
        private static string Percorso(params string[] parti)
            => Path.Combine(new[] { Files.Cartella.Applicazione.Percorso.ToString() }.Concat(parti).ToArray());

        /// <summary>
        /// Searches child controls recursively. Single throws if the name is missing or duplicated,
        /// so a renamed control fails the test at this point.
        /// </summary>
        private static T Trova<T>(Control form, string nome) where T : Control
            => (T)form.Controls.Find(nome, true).Single();

        /// <summary>
        /// Show fires the form's Load, and DoEvents pumps the pending messages, so the controls are
        /// filled before a test reads them.
        /// </summary>
        private static frmMain Finestra()
        {
            frmMain frm = new frmMain();
            frm.Show();
            Application.DoEvents();
            return frm;
        }

        /// <summary>Runs azione on the dialog of type T as soon as it is shown modally.</summary>
        private static void AlDialogo<T>(Action<T> azione) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, and it keeps ticking inside a modal
            // dialog's message loop. That lets the action run while the caller is still blocked in
            // the click that opened the dialog. The timer polls every 50 ms.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Forms that exist but are not yet visible are skipped, so the action never acts
                // on a dialog that has not been shown.
                T dialogo = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                // The timer stops before the action runs. Otherwise, while the action pumps
                // messages through PerformClick or Close, a later tick could find the same dialog
                // and run the action a second time.
                if (dialogo != null) { timer.Stop(); azione(dialogo); }
            };
            timer.Start();
        }

        /// <summary>
        /// Rolls a "Piccolo insediamento" under the given name and saves it. The result is looked
        /// up again in Settaggio.Istanza.Insediamenti, and Single throws unless the save left
        /// exactly one settlement with that name.
        /// </summary>
        private static Insediamento Genera(frmMain frm, string nome)
        {
            ComboBox tipo = Trova<ComboBox>(frm, "comboTipo");
            tipo.SelectedItem = tipo.Items.Cast<Insediamento.Tipo>().Single(t => t.Nome == "Piccolo insediamento");
            Trova<TextBox>(frm, "txtNome").Text = nome;
            Trova<Button>(frm, "btnTira").PerformClick();
            Trova<Button>(frm, "btnSalva").PerformClick();
            return Settaggio.Istanza.Insediamenti.Single(i => i.Nome == nome);
        }

        [Fact]
        public void P1_AvvioDelProgrammaPreparaFileECartelle()
        {
            // A fresh folder under the temporary path gives the program an empty directory, so it
            // must create every file on start.
            string cartella = Path.Combine(Path.GetTempPath(), "GeneratoreCitta-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(cartella);
            string exe = Path.Combine(cartella, "GeneratoreCitta.exe");
            File.Copy(typeof(Settaggio).Assembly.Location, exe);
            // The path is quoted so that spaces in the temporary folder stay within a single
            // argument to mono.
            using (Process programma = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false }))
            {
                // Polls for at most 200 × 100 ms = 20 s until the translation file appears.
                for (int i = 0; i < 200 && !File.Exists(Path.Combine(cartella, "Traduzione", "Italiano.txt")); i++) Thread.Sleep(100);
                Thread.Sleep(500);
                // If the process is still running after the extra 500 ms, the start did not end in
                // an exit or crash.
                Assert.False(programma.HasExited);
                programma.Kill();
            }

            Assert.True(File.Exists(Path.Combine(cartella, "Crediti.txt")));
            Assert.True(Directory.Exists(Path.Combine(cartella, "Città")));
            // Tipo.txt holds one line for each built-in settlement type, and the Quartiere folder
            // holds one file for each standard district type.
            Assert.Equal(Insediamento.Tipo.Tipi.Length, File.ReadAllLines(Path.Combine(cartella, "Tipo", "Città", "Tipo.txt")).Length);
            Assert.Equal(Insediamento.Quartiere.Tipo.TipiStandard.Length, Directory.GetFiles(Path.Combine(cartella, "Tipo", "Quartiere")).Length);
            Assert.Equal(64, File.ReadAllLines(Path.Combine(cartella, "Traduzione", "Italiano.txt")).Length);
            Directory.Delete(cartella, true);
        }

        [Fact]
        public void P1_TraduzioneModificataCortaODoppia()
        {
            string italiano = Percorso("Traduzione", "Italiano.txt");
            string[] righe = File.ReadAllLines(italiano);
            string arcano = Percorso("Tipo", "Quartiere", "Quartiere arcano.txt");
            // The copy has a name that matches no district type. After Inizializza it must be
            // gone, and the file count must be back to the standard one.
            File.Copy(arcano, Percorso("Tipo", "Quartiere", "copia.txt"));
            try
            {
                // An edited line changes the window's text; a short file is completed.
                File.WriteAllLines(italiano, new[] { "Generatore di prova", righe[1], righe[2] });
                // Inizializza is re-run so that the edited file is read back.
                Settaggio.Istanza.Inizializza();
                using (frmMain frm = Finestra())
                    Assert.Equal("Generatore di prova", frm.Text);
                string[] completato = File.ReadAllLines(italiano);
                Assert.Equal(64, completato.Length);
                // Every original line from the second on is kept unchanged, which shows the
                // completion only appends the missing lines.
                Assert.Equal(righe.Skip(1), completato.Skip(1));
                // A copy of a district type is merged into the file named after the type.
                Assert.Equal(Insediamento.Quartiere.Tipo.TipiStandard.Length, Directory.GetFiles(Percorso("Tipo", "Quartiere")).Length);
                Assert.False(File.Exists(Percorso("Tipo", "Quartiere", "copia.txt")));
                // The languages are the files of the translation folder; line 12 is the "Tipo di" form.
                Assert.Equal(new[] { "Italiano" }, Settaggio.vLingue.Select(f => f.Nome));
                // A clone is edited so that righe keeps the original lines for the restore in
                // finally.
                string[] genere = (string[])righe.Clone();
                // Index 11 is the file's twelfth line.
                genere[11] = "Genere di";
                File.WriteAllLines(italiano, genere);
                Settaggio.Istanza.Inizializza();
                // Stringhe.Tipo puts the text of that line in front of the name, so "Genere di"
                // and "PNG" give "Genere di PNG".
                Assert.Equal("Genere di PNG", Stringhe.Istanza.Tipo("PNG"));
            }
            finally
            {
                // The original translation is written back and reloaded, because later tests read
                // the same singleton.
                File.WriteAllLines(italiano, righe);
                Settaggio.Istanza.Inizializza();
            }
        }

        [Fact]
        public void P2_P3_GeneraESalva()
        {
            using (frmMain frm = Finestra())
            {
                Button salva = Trova<Button>(frm, "btnSalva");
                // Save stays disabled until a settlement has been rolled.
                Assert.False(salva.Enabled);

                Insediamento salvato = Genera(frm, "Prova P3");

                string testo = Trova<TextBox>(frm, "txtInsediamento").Text;
                Assert.Contains("Nome: Prova P3", testo);
                Assert.Contains("Tipo: Piccolo insediamento", testo);
                Assert.Contains("Capo delle guardie: " + salvato.CapoGuardie, testo);
                Assert.True(salva.Enabled);
                Assert.InRange(salvato.Abitanti.Adulti, 20, 80);
                // The settlement's main file has exactly three lines, and each of the three
                // subfolders checked below holds exactly one file.
                Assert.Equal(3, File.ReadAllLines(Percorso("Città", "Prova P3", "Prova P3.txt")).Length);
                foreach (string sotto in new[] { "Potere centrale", "Quartiere", "PNG" })
                    Assert.Single(Directory.GetFiles(Percorso("Città", "Prova P3", sotto)));

                // With no name the settlement takes the type's name.
                Trova<TextBox>(frm, "txtNome").Text = " ";
                Trova<Button>(frm, "btnTira").PerformClick();
                Assert.Contains("Nome: Piccolo insediamento", Trova<TextBox>(frm, "txtInsediamento").Text);
            }
        }

        [Fact]
        public void P4_CaricaDallaFinestraSaltandoIDanneggiati()
        {
            // A folder with a PNG subfolder and a three-line main file of nonsense stands for a
            // damaged settlement, which the load list must leave out.
            Directory.CreateDirectory(Percorso("Città", "Rotto", "PNG"));
            File.WriteAllLines(Percorso("Città", "Rotto", "Rotto.txt"), new[] { "Rotto", "niente", "di buono" });
            using (frmMain frm = Finestra())
            {
                Genera(frm, "Prova P4");
                Trova<Button>(frm, "btnTira").PerformClick();

                // Armed before the btnCarica click, because that click opens frmCitta modally and
                // only returns once btnSeleziona has closed it.
                AlDialogo<frmCitta>(d =>
                {
                    ComboBox citta = Trova<ComboBox>(d, "comboCitta");
                    Assert.DoesNotContain(citta.Items.OfType<Insediamento>(), i => i.Nome == "Rotto");
                    citta.SelectedItem = citta.Items.OfType<Insediamento>().Single(i => i.Nome == "Prova P4");
                    Trova<Button>(d, "btnSeleziona").PerformClick();
                });
                Trova<Button>(frm, "btnCarica").PerformClick();

                Assert.Contains("Nome: Prova P4", Trova<TextBox>(frm, "txtInsediamento").Text);
            }
            Directory.Delete(Percorso("Città", "Rotto"), true);
        }

        [Fact]
        public void P5_EliminaSoloIlSelezionato()
        {
            using (frmMain frm = Finestra())
                Genera(frm, "Prova P5");
            // frmCitta is opened without ShowDialog, so the test drives it directly and needs no
            // AlDialogo.
            using (frmCitta d = new frmCitta())
            {
                d.Show();
                Application.DoEvents();
                ComboBox citta = Trova<ComboBox>(d, "comboCitta");
                Button elimina = Trova<Button>(d, "btnElimina");

                // Deleting whatever sits at index 0 must leave Prova P5's folder in place.
                citta.SelectedIndex = 0;
                elimina.PerformClick();
                Assert.True(Directory.Exists(Percorso("Città", "Prova P5")));

                citta.SelectedItem = citta.Items.OfType<Insediamento>().Single(i => i.Nome == "Prova P5");
                elimina.PerformClick();
                Assert.False(Directory.Exists(Percorso("Città", "Prova P5")));
                // The deleted settlement also leaves the combo box list.
                Assert.DoesNotContain(citta.Items.OfType<Insediamento>(), i => i.Nome == "Prova P5");
            }
        }

        [Fact]
        public void P6_IncontroDallaFinestra()
        {
            // Assigned inside the dialog action, which finishes before the PerformClick that
            // opened the dialog returns.
            string incontro = null;
            using (frmMain frm = Finestra())
            {
                AlDialogo<frmIncontro>(d =>
                {
                    Trova<ComboBox>(d, "comboIncontroInsediamento").SelectedIndex = 0;
                    Trova<ComboBox>(d, "comboIncontroQuartiere").SelectedIndex = 2;
                    Trova<ComboBox>(d, "comboIncontroFamosi").SelectedItem = Insediamento.Tipo.PartyFamoso.Famoso;
                    Trova<ComboBox>(d, "comboIncontroAzione").SelectedItem = Insediamento.Tipo.PartyInCercaAzione.Focoso;
                    Trova<NumericUpDown>(d, "nmrIncontroLivello").Value = 16;
                    Button tira = Trova<Button>(d, "btnTira");
                    Assert.True(tira.Enabled);
                    tira.PerformClick();
                    incontro = Trova<TextBox>(d, "txtIncontro").Text;
                    // Closing the dialog ends its modal loop, so the btnIncontro click below can
                    // return.
                    d.Close();
                });
                Trova<Button>(frm, "btnIncontro").PerformClick();
            }

            // Modifier 2 + 2 + 3 + 2 (thieves' district): either nothing or one of the tables' results.
            Assert.False(string.IsNullOrEmpty(incontro));
            // The test accepts "Nessuno", "Ammiratore" or any text longer than three characters.
            Assert.True(incontro == "Nessuno" || incontro == "Ammiratore" || incontro.Length > 3);
        }

        [Fact]
        public void P7_ITipiOffertiSonoQuelliDelFile()
        {
            string tipi = Percorso("Tipo", "Città", "Tipo.txt");
            try
            {
                // The valid line has eleven fields separated by "|". The broken line has too few,
                // so reading it goes past the end of the split array.
                File.WriteAllLines(tipi, new[] { "Accampamento|10|50|1|0|0|1|2|0|5|0", "riga rotta" });
                Settaggio.Istanza.Inizializza();
                Assert.Equal("Accampamento", Settaggio.Istanza.vTipiInsediamento.Single().Nome);
                // In the line above, 2 occurs only at field index 7, so iIncontro is read from the
                // eighth field.
                Assert.Equal(2, Settaggio.Istanza.vTipiInsediamento.Single().iIncontro);
                // The broken line is only logged, with the out-of-range message, and skipped. It
                // does not stop the loading.
                Assert.Contains("Index was outside the bounds", Settaggio.Istanza.sLog.ToString());
                using (frmMain frm = Finestra())
                    Assert.Equal("Accampamento", Trova<ComboBox>(frm, "comboTipo").Items.Cast<Insediamento.Tipo>().Single().Nome);

                // When the file holds no valid line, the settlement types fall back to the
                // built-in ones.
                File.WriteAllLines(tipi, new[] { "riga rotta" });
                Settaggio.Istanza.Inizializza();
                Assert.Equal(Insediamento.Tipo.Tipi.Select(t => t.Nome), Settaggio.Istanza.vTipiInsediamento.Select(t => t.Nome));
            }
            finally
            {
                // The file is deleted rather than restored, so that Inizializza writes it afresh,
                // as it does on a first start.
                File.Delete(tipi);
                Settaggio.Istanza.Inizializza();
            }
        }

        [Fact]
        public void P8_IlRegistroHaLOraEFinisceInErrore()
        {
            Settaggio.Istanza.SalvaErrore("prova del registro");
            // A null exception must not throw.
            Settaggio.Istanza.SalvaErrore((Exception)null);

            // The last matching log line is taken. Trim drops a trailing '\r' left by splitting on
            // '\n'.
            string riga = Settaggio.Istanza.sLog.ToString().Split('\n').Last(r => r.Contains("prova del registro")).Trim();
            Assert.Matches(@"^\d.*\d-prova del registro$", riga);
            // The current year must begin six characters into the line.
            Assert.StartsWith(DateTime.Now.Year.ToString(), riga.Substring(6));

            // With no argument, SalvaErrore writes the log to Errore.txt.
            Settaggio.Istanza.SalvaErrore();
            Assert.Contains(riga, File.ReadAllText(Percorso("Errore.txt")));
        }

        [Fact]
        public void P8_ErroreFataleMostratoERegistrato()
        {
            // A folder where the credits file should go makes the start fail.
            File.Delete(Percorso("Crediti.txt"));
            // A directory named Crediti.txt makes the start fail with UnauthorizedAccessException,
            // as the last assertion checks.
            Directory.CreateDirectory(Percorso("Crediti.txt"));
            bool mostrato = false;
            try
            {
                // Closing the "Fatal error" box lets the entry point return.
                AlDialogo<Form>(f => { mostrato = f.Text == "Fatal error"; f.Close(); });
                // The program's entry point is run in this process. Invoke with null arguments
                // fits an entry point that takes no parameters.
                typeof(Settaggio).Assembly.EntryPoint.Invoke(null, null);
            }
            finally
            {
                Directory.Delete(Percorso("Crediti.txt"));
            }

            Assert.True(mostrato);
            Assert.Contains("Fatal error: System.UnauthorizedAccessException", File.ReadAllText(Percorso("Errore.txt")));
        }
    }
}
