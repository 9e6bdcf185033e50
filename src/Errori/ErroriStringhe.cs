namespace Zalmevo.Errori
{
    /// <summary>
    /// Parole dei messaggi d'errore: articolo indeterminativo e verbo essere.
    /// </summary>
    public class ErroriStringhe
    {
        internal static readonly string[] sA = { "A", "An" };
        internal static readonly string[] sBe = { "Be", "Is", "Are" };
    }
}
