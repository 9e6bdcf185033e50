using System;
using System.IO;

namespace Zalmevo.Files
{
    /// <summary>
    /// File di testo del disco.
    /// </summary>
    public class myFile
    {
        private readonly string sPercorso;

        /// <summary>
        /// Il nome senza estensione.
        /// </summary>
        public string Nome
        {
            get { return Path.GetFileNameWithoutExtension(sPercorso); }
        }

        /// <summary>
        /// Il nome con l'estensione.
        /// </summary>
        public string NomeLogico
        {
            get { return Path.GetFileName(sPercorso); }
        }

        /// <summary>
        /// Le righe del file.
        /// </summary>
        public string[] ContenutoMultilinea
        {
            get { return File.ReadAllLines(sPercorso); }
        }

        internal myFile(string percorso)
        {
            sPercorso = percorso;
        }

        public void Cancella()
        {
            File.Delete(sPercorso);
        }

        /// <summary>
        /// Scrive il file; uno che esiste già viene riscritto, o con esclusivo lancia
        /// FileAlreadyExistException.
        /// </summary>
        public static void Crea(string percorso, string contenuto, bool esclusivo)
        {
            if (string.IsNullOrEmpty(percorso))
                throw new ArgumentNullException(nameof(percorso));
            if (esclusivo && File.Exists(percorso))
                throw new FileAlreadyExistException(nameof(percorso));
            File.WriteAllText(percorso, contenuto ?? string.Empty);
        }

        public static void Crea(string percorso, string[] righe, bool esclusivo)
        {
            Crea(percorso, string.Join(Environment.NewLine, righe ?? new string[] { }), esclusivo);
        }

        /// <summary>
        /// Il nome del file con la sua estensione, per esempio "Tipo.txt".
        /// </summary>
        public static string getNomeLogico(string nome, string estensione)
        {
            return nome + Etichette.cPunti[0].ToString() + estensione;
        }
    }

    [Serializable]
    public class FileAlreadyExistException : IOException
    {
        public FileAlreadyExistException(string paramName)
            : base($"The {Etichette.sFile[0].ToLower()} in {paramName} already exists" + Etichette.cPunti[0])
        { }
    }
}
