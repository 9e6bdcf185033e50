using System;
using System.IO;
using System.Linq;
using Zalmevo.Percorsi;

namespace Zalmevo.Files
{
    /// <summary>
    /// Cartella del disco, con le sue cartelle figlie e i suoi file in ordine di nome.
    /// </summary>
    public class Cartella
    {
        #region[***** Proprietà *****]

        /// <summary>
        /// La cartella del programma.
        /// </summary>
        public static Cartella Applicazione
        {
            get { return new Cartella(Path.GetDirectoryName(typeof(Cartella).Assembly.Location)); }
        }

        public Percorso Percorso { get; }

        public string Nome
        {
            get { return new DirectoryInfo(Percorso.ToString()).Name; }
        }

        public Cartella[] Figlie
        {
            get { return Directory.GetDirectories(Percorso.ToString()).OrderBy(c => c, StringComparer.Ordinal).Select(c => new Cartella(c)).ToArray(); }
        }

        public myFile[] Files
        {
            get { return Directory.GetFiles(Percorso.ToString()).OrderBy(f => f, StringComparer.Ordinal).Select(f => new myFile(f)).ToArray(); }
        }

        public int NumeroFiles
        {
            get { return Directory.GetFiles(Percorso.ToString()).Length; }
        }

        public int NumeroCartelle
        {
            get { return Directory.GetDirectories(Percorso.ToString()).Length; }
        }

        #endregion [***** Proprietà *****]

        #region[***** Costruttori *****]

        private Cartella(string percorso)
        {
            // Il percorso di una cartella finisce sempre col separatore.
            Percorso = new Percorso(percorso.TrimEnd(Path.DirectorySeparatorChar, Etichette.cSlash[0]) + Path.DirectorySeparatorChar);
        }

        #endregion [***** Costruttori *****]

        #region[***** Metodi *****]

        /// <summary>
        /// Crea la cartella, o restituisce quella che c'è già; con ricorsiva crea anche le cartelle
        /// che la contengono, senza la cartella che la contiene deve esistere.
        /// </summary>
        public static Cartella Crea(string percorso, bool ricorsiva)
        {
            if (string.IsNullOrEmpty(percorso))
                throw new ArgumentNullException(nameof(percorso));
            Cartella cartella = new Cartella(percorso);
            if (!ricorsiva && !Directory.Exists(Path.GetDirectoryName(cartella.Percorso.ToString().TrimEnd(Path.DirectorySeparatorChar))))
                throw new PathNotFoundException(nameof(percorso));
            Directory.CreateDirectory(cartella.Percorso.ToString());
            return cartella;
        }

        public static Cartella Crea(Percorso percorso, bool ricorsiva)
        {
            return Crea(percorso?.ToString(), ricorsiva);
        }

        public static bool Esistente(string percorso, out Cartella cartella)
        {
            cartella = !string.IsNullOrEmpty(percorso) && Directory.Exists(percorso) ? new Cartella(percorso) : null;
            return cartella != null;
        }

        /// <summary>
        /// Cancella la cartella con tutto quello che contiene.
        /// </summary>
        public void Cancella()
        {
            Directory.Delete(Percorso.ToString(), true);
        }

        #endregion [***** Metodi *****]
    }
}
