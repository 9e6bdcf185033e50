/*
 * Three named values with explicit numbers, so casts give -3, 1 and 3.
 */
namespace Zalmevo.GDR.DeD.DeD35
{
    public enum EtaCodicePenale
    {
        Nessuno = -3,
        Recente = 1,
        Antico = 3,
    }
}
