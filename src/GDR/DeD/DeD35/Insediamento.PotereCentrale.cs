using System;
using ValorePesato = Zalmevo.Casuale.ValorePesato;
using static Zalmevo.GDR.DeD.Comune;

namespace Zalmevo.GDR.DeD.DeD35
{
    public partial class Insediamento
    {
        /// <summary>
        /// Potere che governa l'insediamento
        /// </summary>
        public class PotereCentrale
        {
            /// <summary>
            /// Allineamento del potere centrale
            /// </summary>
            public Allineamento Allineamento;
            private string sNome;
            /// <summary>
            /// Tipo di potere centrale
            /// </summary>
            public TipoPotereCentrale Tipo;
            /// <summary>
            /// Nome del potere centrale
            /// </summary>
            public string Nome
            {
                get { return this.sNome; }
                set
                {
                    if (value == null)
                    {
                        throw new ArgumentNullException();
                    }
                    this.sNome = string.IsNullOrEmpty(value = value.Trim()) ? throw new ArgumentNullException() : value;
                }
            }
            /// <summary>
            /// Riferimento diretto all'allineamento del potere centrale
            /// </summary>
            internal ref Allineamento refAllineamento
            {
                get { return ref this.Allineamento; }
            }
            /// <summary>
            /// Codice univoco del potere centrale
            /// </summary>
            public string Codice
            {
                get
                {
                    string etichetta = Etichette.cSlash[2].ToString();
                    return this.Nome + etichetta + this.Tipo.ToString() + etichetta + this.Allineamento.ToString();
                }
            }
            /// <summary>
            /// Pesatura dei tipi di potere centrale
            /// </summary>
            public static ValorePesato[] TipiPotere
            {
                get
                {
                    // The first entry is a nested table with weight 13 out of 20 overall, and
                    // inside it a monstrous power has a 5 in 100 chance.
                    return new ValorePesato[] { new ValorePesato(new ValorePesato[] { new ValorePesato(TipoPotereCentrale.Mostruoso, 5), new ValorePesato(TipoPotereCentrale.Convenzionale, 95) }, 13), new ValorePesato(TipoPotereCentrale.NonStandard, 5), new ValorePesato(TipoPotereCentrale.Magico, 2) };
                }
            }
            /// <summary>
            /// Pesatura degli allineamenti del potere centrale
            /// </summary>
            public static ValorePesato[] Allineamenti
            {
                get
                {
                    return new ValorePesato[] { new ValorePesato(new Allineamento(Allineamento.BeneMale.Buono, Allineamento.LeggeCaos.Legale), 95), new ValorePesato(new Allineamento(Allineamento.BeneMale.Buono, Allineamento.LeggeCaos.Neutrale), 4), new ValorePesato(new Allineamento(Allineamento.BeneMale.Buono, Allineamento.LeggeCaos.Caotico), 2), new ValorePesato(new Allineamento(Allineamento.BeneMale.Neutrale, Allineamento.LeggeCaos.Legale), 10), new ValorePesato(new Allineamento(Allineamento.BeneMale.Neutrale, Allineamento.LeggeCaos.Neutrale), 2), new ValorePesato(new Allineamento(Allineamento.BeneMale.Neutrale, Allineamento.LeggeCaos.Caotico), 1), new ValorePesato(new Allineamento(Allineamento.BeneMale.Malvagio, Allineamento.LeggeCaos.Legale), 6), new ValorePesato(new Allineamento(Allineamento.BeneMale.Malvagio, Allineamento.LeggeCaos.Neutrale), 1), new ValorePesato(new Allineamento(Allineamento.BeneMale.Malvagio, Allineamento.LeggeCaos.Caotico), 8) };
                }
            }
            /// <summary>
            /// Potere centrale con tipo e allineamento casuali
            /// </summary>
            /// <param name="nome">Nome del potere</param>
            public PotereCentrale(string nome = "") : this(TiraTipo(0), TiraAllineamento(), nome)
            {
            }
            /// <summary>
            /// Potere centrale con allineamento casuale
            /// </summary>
            /// <param name="tipo">Tipo di potere</param>
            /// <param name="nome">Nome del potere</param>
            public PotereCentrale(TipoPotereCentrale tipo, string nome = "") : this(tipo, TiraAllineamento(), nome)
            {
            }
            /// <summary>
            /// Potere centrale con tipo casuale
            /// </summary>
            /// <param name="allineamento">Allineamento del potere</param>
            /// <param name="nome">Nome del potere</param>
            public PotereCentrale(Allineamento allineamento, string nome = "") : this(TiraTipo(0), allineamento, nome)
            {
            }
            /// <summary>
            /// Costruttore del potere centrale
            /// </summary>
            /// <param name="tipo">Tipo di potere</param>
            /// <param name="allineamento">Allineamento del potere</param>
            /// <param name="nome">Nome del potere, se vuoto il nome del tipo</param>
            public PotereCentrale(TipoPotereCentrale tipo, Allineamento allineamento, string nome = "")
            {
                if (nome == null)
                {
                    // A null or blank name becomes the type's name, so the Nome setter never
                    // throws here.
                    nome = tipo.ToString();
                }
                else if (string.IsNullOrEmpty(nome = nome.Trim()))
                {
                    nome = tipo.ToString();
                }
                this.Nome = nome;
                this.Tipo = tipo;
                this.Allineamento = allineamento;
            }
            /// <summary>
            /// Carica potere centrale da codice stringa
            /// </summary>
            /// <param name="poterecentrale">Codice stringa</param>
            /// <returns>Potere centrale caricato</returns>
            public static PotereCentrale Carica(string poterecentrale)
            {
                if (string.IsNullOrEmpty(poterecentrale))
                {
                    throw new ArgumentNullException("poterecentrale");
                }
                // The code must hold name, type and alignment separated by slashes, or the indexes
                // throw.
                string[] dati = poterecentrale.Split(Etichette.cSlash[2]);
                dati[1] = dati[1].Trim();
                // The type text is parsed with a capital first letter; an empty field throws
                // IndexOutOfRangeException.
                if (!Enum.TryParse(dati[1] = dati[1][0].ToString().ToUpper() + dati[1].Substring(1), out TipoPotereCentrale tipo))
                {
                    throw new InvalidException(typeof(Insediamento.PotereCentrale), "poterecentrale");
                }
                return new PotereCentrale(tipo, new Allineamento(dati[2]), dati[0]);
            }
            /// <summary>
            /// Tira il tipo di potere centrale
            /// </summary>
            /// <param name="modificatore">Modifica per il tiro</param>
            /// <returns>Tipo di potere centrale</returns>
            public static TipoPotereCentrale TiraTipo(int modificatore = 0)
            {
                return (TipoPotereCentrale)Dado.Tira(TipiPotere, 1, modificatore, 0)[0];
            }
            /// <summary>
            /// Tira l'allineamento del potere centrale
            /// </summary>
            /// <returns>Allineamento casuale pesato</returns>
            public static Allineamento TiraAllineamento()
            {
                return TiraAllineamento(out _);
            }
            /// <summary>
            /// Tira l'allineamento del potere centrale
            /// </summary>
            /// <param name="legalità">Modificatore di legalità dato dall'allineamento</param>
            /// <returns>Allineamento casuale pesato</returns>
            public static Allineamento TiraAllineamento(out int legalità)
            {
                legalità = 0;
                Allineamento allineamento = (Allineamento)Dado.Tira(Allineamenti, 1, 0, 0)[0];
                // Unlike the Legalita weights, neutral gives -1 and -3 here, the same as evil and
                // chaotic.
                legalità += allineamento.Bene == Allineamento.BeneMale.Buono ? 1 : -1;
                legalità += allineamento.Legge == Allineamento.LeggeCaos.Legale ? 3 : -3;
                return allineamento;
            }
            public override int GetHashCode()
            {
                // Equal powers have the same name.
                return this.Nome.GetHashCode();
            }
            /// <summary>
            /// Nome del potere centrale
            /// </summary>
            /// <returns>Nome</returns>
            public override string ToString()
            {
                return this.Nome;
            }
            /// <summary>
            /// Comparazione tra poteri centrali
            /// </summary>
            /// <param name="potere">Potere da comparare</param>
            /// <returns>Vero se uguali, falso se diversi</returns>
            public override bool Equals(object potere)
            {
                if (potere != null)
                {
                    if (potere is PotereCentrale altro)
                    {
                        // The comparison covers name, type and alignment only.
                        return this.Nome == altro.Nome && this.Tipo == altro.Tipo && this.Allineamento.Equals(altro.Allineamento);
                    }
                }
                return false;
            }
            /// <summary>
            /// Tipi di potere centrale
            /// </summary>
            public enum TipoPotereCentrale
            {
                Convenzionale = 0,
                NonStandard = 1,
                Magico = 2,
                Mostruoso = 3
            }
        }
    }
}
