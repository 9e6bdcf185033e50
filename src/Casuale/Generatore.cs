using System;
using System.Linq;

namespace Zalmevo.Casuale
{
    /// <summary>
    /// Tira dadi e tabelle pesate. Il seme 0 non fissa la sequenza; un altro seme la ripete.
    /// </summary>
    public class Generatore
    {
        private readonly Random rCaso;

        public Generatore(int seme = 0)
            => rCaso = seme == 0 ? new Random() : new Random(seme);

        public int Tira(int lanci, int facce, int bonus, int bonusdado)
            => Tira(out _, lanci, facce, bonus, bonusdado);

        /// <summary>
        /// Somma di lanci dadi da facce, ognuno più bonusdado, più bonus; dadi riceve i valori nudi.
        /// </summary>
        public int Tira(out int[] dadi, int lanci, int facce, int bonus, int bonusdado)
        {
            if (lanci < 1)
                throw new NoDiceException(nameof(lanci));
            if (facce < 1)
                throw new NoFaceException(nameof(facce));
            dadi = new int[lanci];
            int totale = bonus;
            for (int i = 0; i < lanci; i++)
            {
                dadi[i] = rCaso.Next(1, facce + 1);
                totale += dadi[i] + bonusdado;
            }
            return totale;
        }

        public object[] Tira(ValorePesato[] tabella, int lanci, int bonus, int bonusdado)
            => Tira(out _, tabella, lanci, bonus, bonusdado);

        /// <summary>
        /// Una scelta per lancio, in proporzione ai pesi; il tiro, spostato dai bonus, resta dentro
        /// la tabella. dadi riceve il tiro nudo di ogni scelta.
        /// </summary>
        public object[] Tira(out int[] dadi, ValorePesato[] tabella, int lanci, int bonus, int bonusdado)
        {
            if (tabella == null)
                throw new ArgumentNullException(nameof(tabella));
            if (tabella.Length < 1)
                throw new EmptyArrayException(nameof(tabella));
            int pesi = tabella.Sum(v => v.Peso);
            Tira(out dadi, lanci, pesi, 0, 0);
            object[] scelte = new object[lanci];
            for (int i = 0; i < lanci; i++)
            {
                int tiro = Math.Min(Math.Max(dadi[i] + bonus + bonusdado, 1), pesi);
                int j = 0;
                while (tiro > tabella[j].Peso)
                    tiro -= tabella[j++].Peso;
                scelte[i] = tabella[j].Valore is ValorePesato[] annidata ? Tira(annidata, 1, 0, 0)[0] : tabella[j].Valore;
            }
            return scelte;
        }
    }
}
