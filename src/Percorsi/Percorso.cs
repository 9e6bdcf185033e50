using System;
using System.IO;

namespace Zalmevo.Percorsi
{
    /// <summary>
    /// Percorso di un file o di una cartella; quello di una cartella finisce col separatore.
    /// </summary>
    public class Percorso
    {
        private readonly string sPercorso;

        public char Separatore { get { return Path.DirectorySeparatorChar; } }

        public Percorso(string percorso)
        {
            if (string.IsNullOrEmpty(percorso))
                throw new ArgumentNullException(nameof(percorso));
            sPercorso = percorso;
        }

        public override string ToString()
        {
            return sPercorso;
        }
    }
}
