/*
 * Extends the shared Comune helpers with word lists for additional character classes and a few
 * linking words, and re-exports the shared error fragments as its own constants. As a subclass it
 * inherits the shared generator and the base class-name arrays, so code in this namespace reaches
 * all of them through one name.
 */
using System;

namespace Zalmevo.GDR.DeD.DeD35
{
    internal class Comune : GDR.DeD.Comune
    {
        /// <summary>
        /// Compile-time aliases of the ErroriStringhe fragments, usable here without qualification.
        /// </summary>
        internal const string sAtLeastOne = ErroriStringhe.sAtLeastOne;
        internal const string sComponentIsMissing = ErroriStringhe.sComponentIsMissing;

        #region[***** Array *****]

        /// <summary>
        /// Get-only properties with initialisers return the same array instance on every read. They
        /// hold masculine and feminine singular forms, then the plurals, where the word inflects.
        /// </summary>
        public static string[] sAdepto { get; } = new string[] { "Adepto", "Adepta", "Adepti", "Adepte" };
        internal static string[] sAltro { get; } = new string[] { "Altro", "Altri" };
        public static string[] sAristocratico { get; } = new string[] { "Aristocratico", "Aristocratica", "Aristocratici", "Aristocratiche" };
        public static string[] sBarbaro { get; } = new string[] { "Barbaro", "Barbara", "Barbari", "Barbare" };
        public static string[] sBardo { get; } = new string[] { "Bardo", "Barda", "Bardi", "Barde" };
        public static string[] sCombattente { get; } = new string[] { "Combattente", "Combattenti" };
        public static string[] sDruido { get; } = new string[] { "Druido", "Druida", "Druidi", "Druide" };
        /// <summary>
        /// The bare preposition followed by its articulated variants, kept internal like sAltro.
        /// </summary>
        internal static string[] sDi { get; } = new string[] { "Di", "Del", "Dello", "Della", "Dei", "Degli", "Delle" };
        public static string[] sEsperto { get; } = new string[] { "Esperto", "Esperta", "Esperti", "Esperte" };
        public static string[] sMonaco  { get; } = new string[] { "Monaco", "Monaca", "Monaci", "Monache" };
        public static string[] sPaladino { get; } = new string[] { "Paladino", "Paladina", "Paladini", "Paladine" };
        public static string[] sPopolano { get; } = new string[] { "Popolano", "Popolana", "Popolani", "Popolane" };
        public static string[] sRanger { get; } = new string[] { "Ranger", "Rangers" };
        public static string[] sStregone { get; } = new string[] { "Stregone", "Strega", "Stregoni", "Streghe" };

        #endregion [***** Array *****]

        #region[***** Costanti *****]

        /// <summary>
        /// Lowercase after the first word, unlike the capitalised entries in the arrays.
        /// </summary>
        public const string eDiLivello = "Di livello";

        #endregion [***** Costanti *****]
    }
}
