using System.Reflection;
using System.Text;
using Zalmevo.Files;

namespace Zalmevo.Autori
{
    /// <summary>
    /// I crediti del programma, letti dagli attributi del suo assembly e scritti in "Crediti.txt"
    /// nella sua cartella.
    /// </summary>
    public class Crediti
    {
        public static Crediti Istanza { get; private set; }

        private readonly Assembly aProgramma;

        private Crediti(Assembly programma)
        {
            aProgramma = programma;
        }

        public static void Inizializza()
        {
            if (Istanza == null)
                Istanza = new Crediti(typeof(Crediti).Assembly);
        }

        /// <summary>
        /// Prodotto, versione e copyright, una riga ciascuno; il copyright, se manca, è saltato.
        /// </summary>
        public void CreaFile()
        {
            StringBuilder strbCrediti = new StringBuilder();
            strbCrediti.AppendLine(aProgramma.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? aProgramma.GetName().Name);
            strbCrediti.AppendLine("Versione " + aProgramma.GetName().Version.ToString());
            string strCopyright = aProgramma.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright;
            if (!string.IsNullOrEmpty(strCopyright)) strbCrediti.AppendLine(strCopyright);

            myFile.Crea(Cartella.Applicazione.Percorso.ToString() + myFile.getNomeLogico("Crediti", "txt"), strbCrediti.ToString(), false);
        }
    }
}
