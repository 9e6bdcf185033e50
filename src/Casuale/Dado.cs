/*
 * Models a die whose face count is at least 2, built on Generatore with a seed, and gives it
 * equality with other dice and with plain integers. Comparisons against a number go through
 * Equals, which reads the number's text and matches it against Facce. Comparisons between two dice
 * also need base.Equals to agree. The private Tira overloads hand the die's own Facce to the
 * inherited roll routine. Two ArgumentException types build their messages from the Etichette
 * label tables.
 */
using System;

namespace Zalmevo.Casuale
{
    public class Dado : Generatore
    {
        private int iFacce;
        public int Facce
        {
            get => iFacce;
            // Any value below 2 is replaced by 6 rather than rejected: Facce = 1 or -4 stores 6,
            // while Facce = 20 stores 20.
            set => iFacce = value < 2 ? 6 : value;
        }
        public Dado(int facce = 6, int seme = 0) : base(seme)
            => Facce = facce;
        private int Tira(out int[] vRisultati, int lanci = 1, int facce = 6, int bonus = 0, int bonusdado = 0)
            => Tira(out vRisultati, lanci, bonus, bonusdado);
        private int Tira(out int[] vRisultati, int lanci = 1, int bonus = 0, int bonusdado = 0)
            => base.Tira(out vRisultati, lanci, Facce, bonus, bonusdado);
        public override string ToString()
            => "D" + Facce.ToString();
        public override int GetHashCode()
            => base.GetHashCode();
        public override bool Equals(object dado)
        {
            if (!(dado is null))
            {
                // Boxed integers land here, so Equals(20) reads "20" and matches a D20. A Dado's
                // own text starts with D, so it never parses and falls through to the type check.
                // A long outside the int range fails the parse and gives false.
                if (int.TryParse(dado.ToString(), out var r))
                    return Facce == r;
                if (dado.GetType() == typeof(Dado))
                    if (base.Equals(dado))
                        if (Facce == ((Dado)dado).Facce)
                            return true;
            }
            return false;
        }
        public static bool operator ==(Dado dado1, Dado dado2)
            => dado1.Equals(dado2);
        public static bool operator ==(Dado dado, long facce)
            => dado.Equals(facce);
        public static bool operator ==(Dado dado, int facce)
            => dado.Equals(facce);
        public static bool operator ==(Dado dado, short facce)
            => dado.Equals(facce);
        public static bool operator ==(Dado dado, byte facce)
            => dado.Equals(facce);
        public static bool operator !=(Dado dado1, Dado dado2)
            => !(dado1 == dado2);
        public static bool operator !=(Dado dado, long facce)
            => !(dado == facce);
        public static bool operator !=(Dado dado, int facce)
            => !(dado == facce);
        public static bool operator !=(Dado dado, short facce)
            => !(dado == facce);
        public static bool operator !=(Dado dado, byte facce)
            => !(dado == facce);
    }

    public class NoDiceException : ArgumentException
    {
        protected static string sMessaggio
            => $"There {Etichette.sDice[1].ToLower()}";
        public NoDiceException()
            : base(sMessaggio + Etichette.cPunti[0])
        { }
        public NoDiceException(string paramName)
            : base(sMessaggio + $" in {paramName}" + Etichette.cPunti[0], paramName)
        { }
    }
    public class NoFaceException : ArgumentException
    {
        protected static string sMessaggio
            => $"There {Etichette.sFace[1].ToLower()} in";
        public NoFaceException()
            : base(sMessaggio + $" this {Etichette.sDice[0].ToLower()}" + Etichette.cPunti[0])
        { }
        public NoFaceException(string paramName)
            : base(sMessaggio + $" {paramName}" + Etichette.cPunti[0], paramName)
        { }
    }
}
