/*
 * Models a character alignment as two signed axes, good–evil and law–chaos, each holding 1, 0 or
 * -1. It can be built from enum values, from nullable flags or from a two-word text. ToString
 * writes the law word and then the good word, and the string constructor reads that same order
 * back, so a value survives a round trip through text. Equality compares both axes, or compares
 * text when the other side is not an Allineamento, which lets the == and != overloads take a plain
 * string. Shared word lists and exception types, whose messages are assembled from the English
 * constants, sit alongside it.
 */
using System;

namespace Zalmevo.GDR.DeD
{
    public struct Allineamento
    {
        #region[***** Enumerativi *****]

        /// <summary>
        /// Positive means good, zero neutral and negative evil. The member names are what
        /// Enum.TryParse matches in the string constructor, so renaming one changes which text is
        /// accepted.
        /// </summary>
        public enum BeneMale : int
        {
            Buono = 1,
            Neutrale = 0,
            Malvagio = -1,
        }

        /// <summary>
        /// Uses the same sign scheme as BeneMale for the lawful–chaotic axis. Neutrale exists in
        /// both enums, which is how the text "Neutrale Neutrale" maps to a fully neutral alignment.
        /// </summary>
        public enum LeggeCaos : int
        {
            Legale = 1,
            Neutrale = 0,
            Caotico = -1,
        }

        #endregion [***** Enumerativi *****]

        #region[***** Array *****]

        /// <summary>
        /// English singular and plural forms; element 0, lowercased, goes into the
        /// MissAxisComponentException message.
        /// </summary>
        public static readonly string[] eAllineamento = { "Alignment", "Alignments" };

        /// <summary>
        /// Italian inflected forms, by gender and number, of each pole word.
        /// </summary>
        public static readonly string[] sBene = { "Bene", "Buono", "Buona", "Buoni", "Buone" };
        public static readonly string[] sCaos = { "Caos", "Caotico", "Caotica", "Caotici", "Caotiche" };
        public static readonly string[] sLegge = { "Legge", "Legale", "Legali" };
        public static readonly string[] sMale = { "Male", "Malvagio", "Malvagia", "Malvagi", "Malvagie" };
        public static readonly string[] sNeutrale = { "Neutrale", "Neutrali" };
        public static readonly string[] sPuro = { "Puro", "Pura", "Puri", "Pure" };

        #endregion [***** Array *****]

        #region[***** Costanti *****]

        /// <summary>
        /// English axis names; the exception classes below join pairs of them into their messages.
        /// </summary>
        public const string eChaos = "Chaos";
        public const string eEvil = "Evil";
        public const string eGood = "Good";
        public const string eLaw = "Law";
        private const string eBene = "Bene";
        private const string eCaos = "Caos";
        private const string eMale = "Male";
        private const string eNeutrale = "Neutrale";
        private const string eLegge = "Legge";
        #endregion [***** Costanti *****]

        #region[***** Campi *****]

        /// <summary>
        /// Both fields default to 0, so default(Allineamento) prints as "Neutrale Neutrale".
        /// </summary>
        public BeneMale Bene;

        public LeggeCaos Legge;

        #endregion [***** Campi *****]

        #region[***** Costruttori *****]

        public Allineamento(BeneMale bene, LeggeCaos legge)
        {
            Bene = bene;
            Legge = legge;
        }

        /// <summary>
        /// A null argument leaves its axis neutral, true picks the positive pole and false the
        /// negative one; for example (true, null) gives the text "Neutrale Buono".
        /// </summary>
        public Allineamento(bool? bene, bool? legge)
        {
            if (!bene.HasValue)
            {
                Bene = BeneMale.Neutrale;
            }
            else
            {
                Bene = bene.Value ? BeneMale.Buono : BeneMale.Malvagio;
            }
            if (!legge.HasValue)
            {
                Legge = LeggeCaos.Neutrale;
            }
            else
            {
                Legge = legge.Value ? LeggeCaos.Legale : LeggeCaos.Caotico;
            }
        }

        /// <summary>
        /// Expects the law word, one space, then the good word. For example "  legale BUONO " trims
        /// to two tokens, which are lowercased to "legale" and "buono", recapitalised to "Legale"
        /// and "Buono", and parsed as Legale Buono.
        /// </summary>
        public Allineamento(string allineamento)
        {
            if (allineamento == null)
                throw new ArgumentNullException(nameof(allineamento));
            // The whole string is trimmed before the split, so outer spaces are allowed, but two
            // spaces between the words yield three tokens and throw.
            if (string.IsNullOrEmpty(allineamento = allineamento.Trim()))
                throw new ArgumentNullException(nameof(allineamento));
            string[] m = allineamento.Split(' ');
            if (m.Length != 2)
                throw new InvalidException(typeof(Allineamento), nameof(allineamento));
            m[0] = m[0].Trim().ToLower();
            m[1] = m[1].Trim().ToLower();
            // Neither token can be empty here, since an empty one would need extra spaces, so [0]
            // is always in range. Enum.TryParse also accepts numeric text, so "1 -1" parses to
            // Legale Malvagio.
            if (!Enum.TryParse(m[0][0].ToString().ToUpper() + m[0].Substring(1), out Legge))
                throw new InvalidLawChaosValueException(nameof(allineamento));
            if (!Enum.TryParse(m[1][0].ToString().ToUpper() + m[1].Substring(1), out Bene))
                throw new InvalidGoodEvilValueException(nameof(allineamento));
        }

        #endregion [***** Costruttori *****]

        #region[***** Metodi *****]

        #region[**** Procedure ****]

        /// <summary>
        /// Maps Italian words to axis values, ignoring case and surrounding spaces, and accepts
        /// synonyms such as "ordine" for law and "puro" as neutral on either axis. The law word is
        /// matched and assigned before the good word, so a bad good word throws after Legge has
        /// already been set.
        /// </summary>
        private void setAllineamento(string legge, string bene)
        {
            if (string.IsNullOrEmpty(bene))
                throw new ArgumentNullException(nameof(bene));
            if (string.IsNullOrEmpty(legge))
                throw new ArgumentNullException(nameof(legge));
            switch (legge.Trim().ToLower())
            {
                case "legge":
                case "legale":
                case "ordine":
                    Legge = LeggeCaos.Legale;
                    break;
                case "neutrale":
                case "puro":
                    Legge = LeggeCaos.Neutrale;
                    break;
                case "caos":
                case "caotico":
                case "caotica":
                    Legge = LeggeCaos.Caotico;
                    break;
                default:
                    throw new InvalidLawChaosValueException(nameof(legge));
            }
            switch (bene.Trim().ToLower())
            {
                case "bene":
                case "buono":
                case "buona":
                case "buoni":
                case "buone":
                    Bene = BeneMale.Buono;
                    break;
                case "neutrale":
                case "neutrali":
                case "puro":
                    Bene = BeneMale.Neutrale;
                    break;
                case "male":
                case "malvagio":
                case "malvagia":
                case "malvagi":
                case "malvagie":
                    Bene = BeneMale.Malvagio;
                    break;
                default:
                    throw new InvalidGoodEvilValueException(nameof(bene));
            }
        }

        #endregion [**** Procedure ****]

        #region[**** Overrides ****]

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// An Allineamento compares both axes. Any other non-null object is compared by its
        /// ToString against this value's text, case-sensitively, so "Legale Buono" matches but
        /// "legale buono" does not.
        /// </summary>
        public override bool Equals(object allineamento)
        {
            if (allineamento != null)
            {
                if (allineamento is Allineamento a)
                {
                    return Legge == a.Legge && Bene == a.Bene;
                }
                else
                    return ToString() == allineamento.ToString();
            }
            return false;
        }

        public override string ToString()
        {
            return Legge.ToString() + " " + Bene.ToString();
        }

        #endregion [**** Overrides ****]

        #region[**** Operatori ****]

        public static bool operator ==(Allineamento allineamento1, Allineamento allineamento2)
        {
            return allineamento1.Equals(allineamento2);
        }

        /// <summary>
        /// The string overloads pass the string into Equals(object), so they use the text
        /// comparison; a null string gives false for == and true for !=.
        /// </summary>
        public static bool operator ==(Allineamento allineamento1, string allineamento2)
        {
            return allineamento1.Equals(allineamento2);
        }

        public static bool operator !=(Allineamento allineamento1, Allineamento allineamento2)
        {
            return !allineamento1.Equals(allineamento2);
        }

        public static bool operator !=(Allineamento allineamento1, string allineamento2)
        {
            return !allineamento1.Equals(allineamento2);
        }

        #endregion [**** Operatori ****]

        #endregion [***** Metodi *****]
    }

    /// <summary>
    /// Holds one shared Casuale.Generatore instance, built once with argument 0, plus Italian
    /// class-name word forms.
    /// </summary>
    class Comune
    {
        internal static readonly Casuale.Generatore Dado = new Casuale.Generatore(0);

        #region [***** Array *****]

        public static readonly string[] sChierico = { "Chierico", "Chierica", "Chierici", "Chieriche" };
        public static readonly string[] sGuerriero = { "Guerriero", "Guerriera", "Guerrieri", "Guerriere" };
        public static readonly string[] sLadro = { "Ladro", "Ladra", "Ladri", "Ladre" };
        public static readonly string[] sLivello = { "Livello", "Livelli" };
        public static readonly string[] sMago = { "Mago", "Maga", "Maghi", "Maghe" };

        #endregion [***** Array *****]
    }

    public class InvalidGoodEvilValueException : InvalidException
    {
        /// <summary>
        /// The message is "Good", then the first Etichette.cTrattini character, then "evil"; the
        /// paramName overload also passes the parameter name on to InvalidException.
        /// </summary>
        public InvalidGoodEvilValueException() : base($"{Allineamento.eGood}{Etichette.cTrattini[0].ToString()}{Allineamento.eEvil.ToLower()}")
        { }

        public InvalidGoodEvilValueException(string paramName) : base($"{Allineamento.eGood}{Etichette.cTrattini[0].ToString()}{Allineamento.eEvil.ToLower()}", paramName)
        { }
    }

    public class InvalidLawChaosValueException : InvalidException
    {
        /// <summary>
        /// Built the same way as the good–evil exception, from "Law" and "chaos".
        /// </summary>
        public InvalidLawChaosValueException() : base($"{Allineamento.eLaw}{Etichette.cTrattini[0].ToString()}{Allineamento.eChaos.ToLower()}")
        { }

        public InvalidLawChaosValueException(string paramName) : base($"{Allineamento.eLaw}{Etichette.cTrattini[0].ToString()}{Allineamento.eChaos.ToLower()}", paramName)
        { }
    }

    public class MissAxisComponentException : ArgumentException
    {
        /// <summary>
        /// Derives from ArgumentException directly. The message reads "At least one alignment
        /// component is missing", followed by the first Etichette.cPunti character.
        /// </summary>
        public MissAxisComponentException() : base($"{ErroriStringhe.sAtLeastOne} {Allineamento.eAllineamento[0].ToLower()} {ErroriStringhe.sComponentIsMissing.ToLower()}{Etichette.cPunti[0].ToString()}")
        { }
    }

    /// <summary>
    /// Message fragments combined by MissAxisComponentException and re-exported by the Comune
    /// subclass in the DeD35 namespace.
    /// </summary>
    public class ErroriStringhe
    {
        internal const string sAtLeastOne = "At least one";
        internal const string sComponentIsMissing = "Component is missing";
        internal const string sInusuale = "Inusuale";
    }
}
