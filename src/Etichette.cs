namespace Zalmevo
{
    /// <summary>
    /// Segni e parole condivisi da tutta la libreria: separatori dei codici salvati, dei percorsi,
    /// degli indirizzi e dei numeri, e le parole dei messaggi d'errore.
    /// </summary>
    public static class Etichette
    {
        #region[***** Caratteri *****]

        /// <summary>
        /// [0] separa le cartelle e le parti di un percorso, [2] i campi di ogni codice salvato
        /// (non compare in nomi né incontri, che possono contenere '/').
        /// </summary>
        public static readonly char[] cSlash = { '/', '\\', '|' };
        /// <summary>
        /// [0] separa la parte intera di un decimale e i campi "adulti,percentuale".
        /// </summary>
        public static readonly char[] cVirgole = { ',', ';' };
        /// <summary>
        /// [0] separa le parti di un dominio e di un IPv4, [1] quelle di un IPv6 e la porta.
        /// </summary>
        public static readonly char[] cPunti = { '.', ':' };
        /// <summary>
        /// [0] è il segno meno e il segno davanti a ogni potere centrale nel codice di un insediamento.
        /// </summary>
        public static readonly char[] cTrattini = { '-', '_' };
        /// <summary>
        /// [2] è il segno più.
        /// </summary>
        public static readonly char[] cPunteggiaturaExtra = { '!', '?', '+' };
        /// <summary>
        /// [2] precede ogni quartiere nel codice di un insediamento.
        /// </summary>
        public static readonly char[] cUguaglianza = { '=', '≠', '+' };
        /// <summary>
        /// [7] precede ogni legge nel codice di un insediamento.
        /// </summary>
        public static readonly char[] cParentesi = { '(', ')', '[', ']', '{', '}', '«', '»' };
        public static readonly char[] cApici = { '\'', '"' };

        #endregion [***** Caratteri *****]

        #region[***** Parole *****]

        public static readonly string[] sPath = { "Path", "Paths" };
        /// <summary>
        /// [1] è la versione 4, [2] la versione 6.
        /// </summary>
        public static readonly string[] sIP = { "IP", "IPv4", "IPv6" };
        public static readonly string[] sFile = { "File", "Files" };
        public static readonly string[] sDice = { "Die", "Are no dice" };
        public static readonly string[] sFace = { "Face", "Are no faces" };
        public static readonly string[] sNetwork = { "Network", "Networks" };
        public const string IPAdress = "address";

        #endregion [***** Parole *****]
    }
}
