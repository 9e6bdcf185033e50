using System.Collections.Generic;
using Zalmevo.Files;

namespace Zalmevo
{
    /// <summary>
    /// Testi di un programma in più lingue: un file per lingua ("Italiano.txt"), una riga per
    /// testo, nella cartella accanto al programma che ha il nome dato al costruttore. Con un nome
    /// vuoto non legge e non scrive file.
    /// </summary>
    public abstract class TraduzioniBase
    {
        /// <summary>
        /// Le righe di ogni lingua, per nome della lingua.
        /// </summary>
        protected Dictionary<string, string[]> Traduzioni { get; } = new Dictionary<string, string[]>();

        private readonly Cartella crtTraduzioni;

        protected TraduzioniBase(string cartella)
        {
            if (!string.IsNullOrEmpty(cartella))
            {
                crtTraduzioni = Cartella.Crea(Cartella.Applicazione.Percorso.ToString() + cartella, true);
                foreach (myFile F in crtTraduzioni.Files)
                    Traduzioni[F.Nome] = F.ContenutoMultilinea;
            }
        }

        public abstract void Salva(string lingua);

        public abstract void Carica(string lingua);

        /// <summary>
        /// Scrive il file della lingua e ne aggiorna le righe in Traduzioni.
        /// </summary>
        protected void Salva(string testo, string lingua)
        {
            if (crtTraduzioni != null)
                myFile.Crea(crtTraduzioni.Percorso.ToString() + myFile.getNomeLogico(lingua, "txt"), testo, false);
            Traduzioni[lingua] = testo.Replace("\r", string.Empty).Split('\n');
        }
    }
}
