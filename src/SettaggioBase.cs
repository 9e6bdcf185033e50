namespace Zalmevo
{
    /// <summary>
    /// Settaggi di un programma: Inizializza prepara cartelle, file e testi prima che si apra la
    /// finestra.
    /// </summary>
    public abstract class SettaggioBase
    {
        internal abstract void Inizializza();
    }
}
