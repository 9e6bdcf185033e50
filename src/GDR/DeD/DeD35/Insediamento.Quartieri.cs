/*
 * Models a settlement's districts. Each Quartiere pairs a name and a prosperity level with a
 * Quartiere.Tipo, which holds a type name, an encounter modifier and a list of encounter texts.
 * Both classes flatten to one separator-joined string through Codice and are rebuilt by their
 * Carica methods. Quartiere.Carica hands every token after the name and prosperity to Tipo.Carica,
 * so the two formats must stay in step. Random values come from weighted tables drawn by
 * Dado.Tira: TiraProsperita, TiraTipo over the ten standard types, and TiraIncontro inside one
 * type. Insediamento reads districts back through Quartiere.Carica, and
 * Insediamento.Tipo.TiraIncontro adds a type's modIncontro to its roll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValorePesato = Zalmevo.Casuale.ValorePesato;
using static Zalmevo.GDR.DeD.Comune;

namespace Zalmevo.GDR.DeD.DeD35
{
    public partial class Insediamento
    {
        /// <summary>
        /// Un quartiere dell'insediamento
        /// </summary>
        public class Quartiere
        {
            /// <summary>
            /// Codice univoco del quartiere
            /// </summary>
            public string Codice
            {
                get
                {
                    string etichetta = Etichette.cSlash[2].ToString();
                    // The type's whole Codice is appended, so the tokens run: name, prosperity
                    // name, type name, encounter modifier, then each encounter. Carica(string[])
                    // relies on this order to tell the modifier apart from the prosperity.
                    return this.Nome + etichetta + this.Prosperita.ToString() + etichetta + this.TipoQuartiere.Codice;
                }
            }
            /// <summary>
            /// Tipo di prosperità del quartiere
            /// </summary>
            public enum TipoProsperita
            {
                Devastato = -2,
                Debilitato = -1,
                Media = 0,
                Prospero = 1,
                Fiorente = 2
            }
            /// <summary>
            /// Nome del quartiere
            /// </summary>
            public string Nome
            {
                get { return this.sNome; }
                set
                {
                    // Unlike the constructor, this setter neither trims nor falls back to the type
                    // name: null or empty throws, while a name made only of spaces is stored as it
                    // is.
                    this.sNome = string.IsNullOrEmpty(value) ? throw new ArgumentNullException() : value;
                }
            }
            private string sNome;
            /// <summary>
            /// Tipo di popolazione nel quartiere
            /// </summary>
            public Tipo TipoQuartiere
            {
                get { return this.tTipo; }
                // A district always needs a type, because Codice, Equals and the constructor's
                // name fallback all read it.
                set { this.tTipo = value ?? throw new ArgumentNullException(); }
            }

            private Tipo tTipo;
            /// <summary>
            /// Stato di prosperità del quartiere
            /// </summary>
            public TipoProsperita Prosperita = TipoProsperita.Media;
            /// <summary>
            /// Pesature della prosperità nel quartiere
            /// </summary>
            public static ValorePesato[] TipiProsperita
            {
                get
                {
                    // Weights 1, 2, 4, 2, 1 out of 10: Media comes up 40 percent of the time and
                    // each extreme 10 percent. A new array is built on every read.
                    return new ValorePesato[] { new ValorePesato(TipoProsperita.Devastato, 1), new ValorePesato(TipoProsperita.Debilitato, 2), new ValorePesato(TipoProsperita.Media, 4), new ValorePesato(TipoProsperita.Prospero, 2), new ValorePesato(TipoProsperita.Fiorente, 1) };
                }
            }
            /// <summary>
            /// Owning settlement. Only the constructor that takes it by ref sets it, so districts
            /// built any other way, Carica included, keep null here.
            /// </summary>
            internal Insediamento iInsediamento = null;
            /// <summary>
            /// Costuttore per istanziare un quartiere
            /// </summary>
            /// <param name="nome">Nome attuale</param>
            /// <param name="tipo">Tipo di quartiere, le sue astratte funzioni</param>
            /// <param name="prosperita">Stato di prosperità</param>
            public Quartiere(string nome = "", Tipo tipo = null, TipoProsperita prosperita = TipoProsperita.Media)
            {
                // The type is checked first because a missing name is replaced by the type's name
                // below. With the defaults, a call with no arguments always throws here.
                if (tipo == null)
                {
                    throw new ArgumentNullException("tipo");
                }
                // A null, empty or all-space name becomes the type name; for example "   " with
                // the arcane type gives "Quartiere arcano". Any other name is kept trimmed, which
                // the Nome setter would not do itself.
                if (nome == null)
                {
                    nome = tipo.Nome;
                }
                else if (string.IsNullOrEmpty((nome = nome.Trim())))
                {
                    nome = tipo.Nome;
                }
                this.Nome = nome;
                this.TipoQuartiere = tipo;
                this.Prosperita = prosperita;
            }
            /// <summary>
            /// Costuttore per istanziare un quartiere
            /// </summary>
            /// <param name="insediamento">Insediamento di appartenza</param>
            /// <param name="nome">Nome attuale</param>
            /// <param name="tipo">Tipo di quartiere, le sue astratte funzioni</param>
            /// <param name="prosperita">Stato di prosperità</param>
            public Quartiere(ref Insediamento insediamento, string nome = "", Tipo tipo = null, TipoProsperita prosperita = TipoProsperita.Media) : this(nome, tipo, prosperita)
            {
                // Runs after the chained constructor, so its type and name checks come first. A
                // null settlement then throws.
                this.iInsediamento = (insediamento != null) ? insediamento : throw new ArgumentNullException("insediamento");
            }
            /// <summary>
            /// Carica da codice stringa
            /// </summary>
            /// <param name="quartiere">Codice stringa</param>
            /// <returns>Quartiere caricato</returns>
            public static Quartiere Carica(string quartiere)
            {
                if (quartiere == null)
                {
                    throw new ArgumentNullException("quartiere");
                }

                // A string that is blank after trimming throws the same ArgumentNullException as
                // null.
                return string.IsNullOrEmpty(quartiere = quartiere.Trim())
                    ? throw new ArgumentNullException("quartiere")
                    : Quartiere.Carica(quartiere.Split(Etichette.cSlash[2]));
            }
            /// <summary>
            /// Carica da codice stringa
            /// </summary>
            /// <param name="quartiere">Codice stringa</param>
            /// <returns>Quartiere caricato</returns>
            public static Quartiere Carica(string[] quartiere)
            {
                if (quartiere == null)
                {
                    throw new ArgumentNullException("quartiere");
                }
                int lunghezza = quartiere.Length;
                // Four tokens is the fewest Codice can produce: name, prosperity, type name and
                // modifier for a type with no encounters. A zero-length array can only come from a
                // direct caller, since Split always returns at least one element.
                if (lunghezza < 4)
                {
                    throw lunghezza < 1 ? (Exception)new EmptyArrayException("quartiere") : (Exception)new InvalidException(typeof(Insediamento.Quartiere), "quartiere");
                }
                Quartiere.TipoProsperita prosp = TipoProsperita.Media;
                // Stays empty until the first usable token, so it also marks whether the name has
                // been taken yet.
                string nome = string.Empty;
                // Set once the first numeric token has been passed on to the type as its modifier.
                bool prosp2D = false;
                List<string> tipo = new List<string>();
                foreach (string i in quartiere)
                {
                    // Null and blank tokens are skipped, so doubled separators do no harm.
                    if (i != null)
                    {
                        string ist = i.Trim();
                        if (!string.IsNullOrEmpty(ist))
                        {
                            if (string.IsNullOrEmpty(nome))
                            {
                                nome = ist;
                            }
                            else if (Enum.TryParse(ist, out Quartiere.TipoProsperita prosperita))
                            {
                                // Enum.TryParse also accepts any integer string, so a number is
                                // ambiguous here. The first number goes to the type as its
                                // encounter modifier, and only a later number sets the prosperity.
                                // Prosperity names always set it directly.
                                if ((!int.TryParse(ist, out _)) || prosp2D)
                                {
                                    prosp = prosperita;
                                }
                                else
                                {
                                    // For example, tokens Porto, Prospero, Quartiere dei mercanti,
                                    // 1, Aggressori give name Porto, prosperity Prospero, and type
                                    // tokens Quartiere dei mercanti, 1, Aggressori.
                                    tipo.Add(ist);
                                    prosp2D = true;
                                }
                            }
                            else
                            {
                                tipo.Add(ist);
                            }
                        }
                    }
                }
                // Without a prosperity token the district stays Media. A type list that
                // Tipo.Carica cannot read throws from there.
                return string.IsNullOrEmpty(nome) ? throw new InvalidException(typeof(Insediamento.Quartiere), "quartiere") : new Quartiere(nome, Insediamento.Quartiere.Tipo.Carica(tipo.ToArray()), prosp);
            }
            /// <summary>
            /// Tira il tipo di prosperità
            /// </summary>
            /// <returns>Tipo di prosperità ricevuto</returns>
            public static TipoProsperita TiraProsperita()
            {
                // Draws one value from the weighted table and casts the first element of the
                // result back to the enum.
                return (TipoProsperita)Dado.Tira(Insediamento.Quartiere.TipiProsperita, 1, 0, 0)[0];
            }
            public override int GetHashCode()
            {
                // Equal districts have the same name.
                return this.Nome.GetHashCode();
            }
            /// <summary>
            /// Rappresentazioni in stringa della classe
            /// </summary>
            /// <returns>Nome</returns>
            public override string ToString()
            {
                return this.Nome;
            }
            /// <summary>
            /// Comparazione interna tra quartieri
            /// </summary>
            /// <param name="quartiere">Compara con questo quartiere</param>
            /// <returns>Vero se è uguale, falso se ciò non avviene</returns>
            public override bool Equals(object quartiere)
            {
                if (quartiere != null)
                {
                    if (quartiere is Quartiere altro)
                    {
                        // The type is compared through Tipo.Equals, which looks only at name and
                        // modifier, not at the encounters.
                        return this.Nome == altro.Nome && this.TipoQuartiere.Equals(altro.TipoQuartiere) && this.Prosperita == altro.Prosperita;
                    }
                    else
                    {
                        // Any other object counts as equal when its ToString matches this
                        // district's name, so a plain string holding the name compares equal.
                        return this.ToString() == quartiere.ToString();
                    }
                }
                return false;
            }

            /// <summary>
            /// Quartieri generici per ogni città
            /// </summary>
            public class Tipo
            {
                /// <summary>
                /// Set only by the constructor; modIncontro exposes it read-only.
                /// </summary>
                private int iModIncontro;
                /// <summary>
                /// Traduzione informazioni standard del quartiere
                /// </summary>
                public string Codice
                {
                    get
                    {
                        string etichetta = Etichette.cSlash[2].ToString();
                        StringBuilder codice = new StringBuilder();
                        // The modifier comes right after the name, so Tipo.Carica can read it as
                        // the numeric token. Empty encounters are skipped, as the setter never
                        // stores them anyway.
                        codice.Append(this.Nome + etichetta + this.modIncontro.ToString());
                        foreach (string i in this.Incontri)
                        {
                            if (!string.IsNullOrEmpty(i))
                            {
                                codice.Append(etichetta + i);
                            }
                        }
                        return codice.ToString();
                    }
                }

                /// <summary>
                /// Probabilità che un personaggio venga fuori o no nel quartiere
                /// </summary>
                public int modIncontro
                {
                    // Added to the roll modifier by Insediamento.Tipo.TiraIncontro when this type
                    // is passed in. The standard types use -1, 0, 1 or 2.
                    get { return this.iModIncontro; }
                }
                private List<string> lstIncontri = new List<string>();
                /// <summary>
                /// Generazione di un incontro nel quartiere, casuale
                /// </summary>
                public string[] Incontri
                {
                    get
                    {
                        // Returns a copy, so edits to the array do not reach the stored list.
                        // Changes must go through the setter.
                        return this.lstIncontri.ToArray();
                    }
                    set
                    {
                        // Replaces the whole list. Null leaves it empty, and null or empty entries
                        // are dropped, so Codice and TiraIncontro never see them.
                        this.lstIncontri.Clear();
                        if (value != null)
                        {
                            foreach (string s in value)
                            {
                                if (!string.IsNullOrEmpty(s))
                                {
                                    this.lstIncontri.Add(s);
                                }
                            }
                        }
                    }
                }
                /// <summary>
                /// Rappresentazioni dei nomi standard dei quartieri
                /// </summary>
                public static Tipo[] TipiStandard
                {
                    get
                    {
                        // Each read builds ten new Tipo objects, so callers can change what they
                        // get without touching the table. Entries given no modifier argument, such
                        // as the artisans' district, get 0.
                        return new Tipo[] { new Tipo("Quartiere arcano", new string[] { "Duello/duello magico in corso", "Incantesimo impazzito", "Personaggio importante" }, 1), new Tipo("Quartiere degli artigiani", new string[] { "Carro rovesciato/senza controllo", "Gara in corso", "Guardie tracotanti", "Incidente di costruzione", "Offerta di lavoro", "Oggetto trovato", "Rapina in corso" }), new Tipo("Quartiere dei ladri", new string[] { "Aggressori", "Animale", "Attaccabrighe", "Borseggiatori", "Cadavere", "Carro rovesciato/senza controllo", "Duello/duello magico in corso", "Gara in corso", "Guardie tracotanti", "Incantesimo impazzito", "Mostro", "Offerta di lavoro", "Oggetto trovato", "Prigioniero in fuga", "Rapina in corso", "Rissa/Scontro in strada/Battaglia tra fazioni in corso", "Scambio d'identità" }, 2), new Tipo("Quartiere dei mercanti", new string[] { "Aggressori", "Animale", "Attaccabrighe", "Bambino smarrito", "Borseggiatori", "Guardie in cerca d'aiuto", "Incantesimo impazzito", "Incendio", "Offerta di lavoro", "Oggetto trovato", "Rapina in corso", "Spettacolo" }, 1), new Tipo("Quartiere militare", new string[] { "Ammiratore", "Duello/Duello magico in corso", "Guardie in cerca d'aiuto", "Guardie tracotanti", "Incidente di costruzione", "Offerta di lavoro", "Prigionero in fuga", "Spettacolo" }, 1), new Tipo("Quartiere nobiliare", new string[] { "Attaccabrighe", "Borseggiatori", "Gara in corso", "Guardie tracotanti", "Incantesimo impazzito", "Mostro", "Offerta di lavoro", "Oggetto trovato", "Personaggio importante", "Rapina in corso", "Scambio d'identità", "Spettacolo" }, -1), new Tipo("Quartiere razziale", new string[] { "Aggressori", "Attaccabrighe", "Gara in corso", "Guardie tracotanti", "Rissa/Scontro in strada/Battaglia tra fazioni in corso", "Scambio d'identità", "Spettacolo" }, 1), new Tipo("Quartiere degli stranieri", new string[] { "Aggressori", "Attaccabrighe", "Gara in corso", "Guardie tracotanti", "Rissa/Scontro in strada/Battaglia tra fazioni in corso", "Scambio d'identità", "Spettacolo" }, 1), new Tipo("Quartiere dei templi", new string[] { "Aggressori", "Ammiratori", "Bambino smarrito", "Gara in corso", "Guardie tracotante", "Incantesimo impazzito", "Offerta di lavoro", "Personaggio importante", "Rissa/Scontro in strada/Battaglia tra fazioni in corso", "Scambio d'identità", "Spettacolo" }, -1), new Tipo("Quartiere universitario", new string[] { "Ammiratore", "Bambino smarrito", "Borseggiatori", "Gara in corso", "Incantesimo impazzito", "Offerta di lavoro", "Oggetto trovato", "Personaggio importante", "Scambio d'identità", "Spettacolo" }, -1) };
                    }
                }
                /// <summary>
                /// Pesatura di tutti i tipi di quartiere standard
                /// </summary>
                public static ValorePesato[] Tipi
                {
                    get
                    {
                        // All ten standard types weigh 10, so each has the same one-in-ten chance.
                        // Every element reads TipiStandard again and so holds its own new object.
                        return new ValorePesato[] { new ValorePesato(Insediamento.Quartiere.Tipo.TipiStandard[0], 10), new ValorePesato(Insediamento.Quartiere.Tipo.TipiStandard[1], 10), new ValorePesato(Insediamento.Quartiere.Tipo.TipiStandard[2], 10), new ValorePesato(Insediamento.Quartiere.Tipo.TipiStandard[3], 10), new ValorePesato(Insediamento.Quartiere.Tipo.TipiStandard[4], 10), new ValorePesato(Insediamento.Quartiere.Tipo.TipiStandard[5], 10), new ValorePesato(Insediamento.Quartiere.Tipo.TipiStandard[6], 10), new ValorePesato(Insediamento.Quartiere.Tipo.TipiStandard[7], 10), new ValorePesato(Insediamento.Quartiere.Tipo.TipiStandard[8], 10), new ValorePesato(Insediamento.Quartiere.Tipo.TipiStandard[9], 10) };
                    }
                }
                /// <summary>
                /// Nome generico
                /// </summary>
                public string Nome
                {
                    get { return this.sNome; }
                    set
                    {
                        // The constructor passes its argument straight here, so a type built with
                        // a null or empty name throws.
                        this.sNome = string.IsNullOrEmpty(value) ? throw new ArgumentNullException() : value;
                    }
                }
                private string sNome;
                /// <summary>
                /// Costruzione quartiere
                /// </summary>
                /// <param name="nome">Nome del tipo</param>
                /// <param name="incontri">Incontri avvenuti nel quartiere</param>
                /// <param name="modificatore">Modificatore della prospettiva</param>
                public Tipo(string nome, string[] incontri = null, int modificatore = 0)
                {
                    this.Nome = nome;
                    this.iModIncontro = modificatore;
                    // Goes through the Incontri setter, so a null list gives an empty one.
                    this.Incontri = incontri;
                }
                /// <summary>
                /// Tira incontro nel quartiere
                /// </summary>
                /// <returns>Incontro tirato</returns>
                public string TiraIncontro()
                {
                    // The roll is treated as a 1-based position, hence the minus one. With five
                    // encounters it picks an index from 0 to 4.
                    return this.Incontri[Dado.Tira(1, this.Incontri.Length, 0, 0) - 1];
                }
                /// <summary>
                /// Carica da stringa
                /// </summary>
                /// <param name="tipo">Stringa del quartiere</param>
                /// <returns>Quartiere</returns>
                public static Tipo Carica(string tipo)
                {
                    if (tipo == null)
                    {
                        throw new ArgumentNullException("tipo");
                    }
                    // A string that is blank after trimming throws like null.
                    return string.IsNullOrEmpty(tipo = tipo.Trim())
                        ? throw new ArgumentNullException("tipo")
                        : Quartiere.Tipo.Carica(tipo.Split(Etichette.cSlash[2]));
                }
                /// <summary>
                /// Carica da stringa standard
                /// </summary>
                /// <param name="tipo">Standard stringa quartiere</param>
                /// <returns>Quartiere</returns>
                public static Tipo Carica(string[] tipo)
                {
                    int conteg = tipo != null ? tipo.Length : throw new ArgumentNullException("tipo");
                    // At least a name and one more token are needed. As with Quartiere.Carica, the
                    // empty case can only come from a direct caller.
                    if (conteg < 2)
                    {
                        throw conteg < 1 ? (Exception)new EmptyArrayException("tipo") : (Exception)new InvalidException(typeof(Insediamento.Quartiere.Tipo), "tipo");
                    }
                    string nome = string.Empty;
                    int modificatore = 0;
                    List<string> incontri = new List<string>();
                    foreach (string i in tipo)
                    {
                        if (i != null)
                        {
                            string istr = i.Trim();
                            if (!string.IsNullOrEmpty(istr))
                            {
                                // Each integer token sets the modifier wherever it stands, with
                                // the last one winning. The first other token is the name, and the
                                // rest become encounters in order. For example, Quartiere arcano,
                                // 1, Incendio gives that name, modifier 1 and one encounter.
                                if (int.TryParse(istr, out int num))
                                {
                                    modificatore = num;
                                    continue;
                                }
                                else if (string.IsNullOrEmpty(nome))
                                {
                                    nome = istr;
                                    continue;
                                }
                                incontri.Add(istr);
                            }
                        }
                    }
                    // Tokens that are all numbers or blanks leave the name empty, and the load
                    // throws.
                    return string.IsNullOrEmpty(nome)
                        ? throw new InvalidException("Tipo", "tipo")
                        : new Quartiere.Tipo(nome, incontri.ToArray(), modificatore);
                }
                /// <summary>
                /// Ottiene tipo di quartiere standard da immagine stringa data
                /// </summary>
                /// <param name="tipo">il default o la stringa di esso fornita</param>
                /// <returns>tipo standard che rispecchia l'informazione</returns>
                public static Tipo getQuartiereStandard(string tipo)
                {
                    if (tipo == null)
                    {
                        throw new ArgumentNullException("tipo");
                    }
                    // The input is lower-cased and trimmed, then given the "quartiere " prefix
                    // when missing. So "Arcano" and "quartiere arcano" both match "Quartiere
                    // arcano".
                    if (string.IsNullOrEmpty((tipo = tipo.ToLower().Trim())))
                    {
                        throw new ArgumentNullException("tipo");
                    }
                    if (!tipo.Contains("quartiere"))
                    {
                        tipo = "quartiere " + tipo;
                    }

                    // Only a whole-name match counts. The returned object is a fresh copy from
                    // TipiStandard, and no match throws NotInsideException.
                    foreach (Tipo q in Tipo.TipiStandard)
                    {
                        if (tipo != null)
                        {
                            if (tipo == q.Nome.ToLower())
                            {
                                return q;
                            }
                        }
                    }
                    throw new NotInsideException("Tipi", "tipo");
                }
                /// <summary>
                /// Tira casuale nel generatore di quartieri
                /// </summary>
                /// <returns>Tipo di quartiere</returns>
                public static Tipo TiraTipo()
                {
                    // Draws from the equal-weight Tipi table and casts the first drawn value back
                    // to Tipo.
                    return ((Tipo)Dado.Tira(Tipo.Tipi, 1, 0, 0)[0]);
                }
                /// <summary>
                /// Chiave della funzione GetHashCode()
                /// </summary>
                /// <returns>Chiave d'hash del quartiere</returns>
                public override int GetHashCode()
                {
                    // Uses only the name, which Equals also requires to match, so equal types hash
                    // alike.
                    return this.Nome.GetHashCode();
                }
                /// <summary>
                /// Rappresentazione in stringa dell'oggetto
                /// </summary>
                /// <returns>stringa</returns>
                public override string ToString()
                {
                    return this.Nome;
                }
                /// <summary>
                /// Comparazione interna
                /// </summary>
                /// <param name="tipo">Comparazione con tipo Tipo di quartiere</param>
                /// <returns>Vero se uguali per identificazione numero per numero delle probabilità, falso se non avviene ciò</returns>
                public override bool Equals(object tipo)
                {
                    if (tipo != null)
                    {
                        if (tipo is Tipo altro)
                        {
                            // Encounters are not compared, so a standard type and an edited copy
                            // with the same name and modifier are equal.
                            return this.Nome == altro.Nome
                                && this.iModIncontro == altro.modIncontro;
                        }
                    }
                    return false;
                }
            }
        }
    }
}
