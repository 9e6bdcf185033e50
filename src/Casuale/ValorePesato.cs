namespace Zalmevo.Casuale
{
    /// <summary>
    /// Voce di una tabella pesata: il valore esce in proporzione al suo peso. Un valore che è a
    /// sua volta un ValorePesato[] viene tirato di nuovo.
    /// </summary>
    public class ValorePesato
    {
        public object Valore { get; }
        public int Peso { get; }

        public ValorePesato(object valore, int peso)
        {
            Valore = valore;
            Peso = peso;
        }
    }
}
