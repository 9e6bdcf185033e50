/*
 * Represents a complex number as a real part Valore and an imaginary part Immaginario. It offers
 * the isR, isN and isC tests, and conversions that refuse any nonzero imaginary part. Text is read
 * by splitting it into '+'-separated terms and parsing each through getNumero. Terms marked with i
 * are summed into the imaginary part and the rest into the real part. Equality matches both parts
 * and falls back to number text or ToString output for other objects. The operators implement
 * complex arithmetic, and the scalar forms act on both parts.
 */
using System;
using System.Linq;

namespace Zalmevo.Variabili
{
    public struct Numero
    {
        private const char eI = 'i';
        private const char ePiu = '+';
        private const char eMeno = '-';
        public double Valore;
        public double Immaginario;
        #region Proprietà
        public double ToDouble
            => isC ? throw new InvalidCastException() : Valore;
        public decimal ToDecimal
            => isC ? throw new InvalidCastException() : (decimal)Valore;
        public float ToFloat
            => isC ? throw new InvalidCastException() : float.Parse(Valore.ToString());
        /// <summary>
        /// The integer conversions parse the text of Valore. A whole value such as 3.0 converts,
        /// but 2.5, or a value large enough to print in exponent form, throws InvalidCastException
        /// just as a complex value does.
        /// </summary>
        public long ToLong
            => isC || !long.TryParse(Valore.ToString(), out var r) ? throw new InvalidCastException() : r;
        public int ToInt
            => isC || !int.TryParse(Valore.ToString(), out var r) ? throw new InvalidCastException() : r;
        public short ToShort
            => isC || !short.TryParse(Valore.ToString(), out var r) ? throw new InvalidCastException() : r;
        public byte ToByte
            => isC || !byte.TryParse(Valore.ToString(), out var r) ? throw new InvalidCastException() : r;
        public bool isC
            => Immaginario != 0d;
        /// <summary>
        /// isN is true only for real values that are zero or greater, so -0.5 and 2i both fail.
        /// </summary>
        public bool isN
            => isR && Valore >= 0d;
        public bool isR
            => Immaginario == 0d;
        #endregion Proprietà
        #region Inizializzazioni
        public Numero(double valore, double i = 0)
        {
            Valore = valore;
            Immaginario = i;
        }
        /// <summary>
        /// The long constructors parse the long's text as a double and chain to the double
        /// constructor.
        /// </summary>
        public Numero(long valore, double i) : this(double.Parse(valore.ToString()), i)
        { }
        public Numero(double valore, long i) : this(valore, double.Parse(i.ToString()))
        { }
        public Numero(long valore, long i = 0) : this(double.Parse(valore.ToString()), i)
        { }
        public Numero(string numero)
        {
            if (string.IsNullOrEmpty(numero)) //Controllo formale
                throw new ArgumentNullException(nameof(numero));
            // Spaces are removed first, so "3 - i" reads as "3-i"; an input of spaces only fails
            // the second empty check.
            numero = numero.Replace(" ", string.Empty); //Spazzatura.
            if (string.IsNullOrEmpty(numero)) //Controllo formale
                throw new ArgumentNullException(nameof(numero));
            //Normalizzazione
            numero = numero
                .Replace($"{Etichette.cTrattini[0]}{eI}", $"{Etichette.cTrattini[0]}1{eI}") //Immaginario singolo.
                .Replace(Etichette.cTrattini[0].ToString(), $"{Etichette.cPunteggiaturaExtra[2]}{Etichette.cTrattini[0]}") //Porta i trattini in testa.
                .Replace($"E{Etichette.cPunteggiaturaExtra[2]}", "E").Replace($"e{Etichette.cPunteggiaturaExtra[2]}", "e"); //Tranne quello dell'esponente.
            // A leading '+', whether typed or left by normalization, is dropped so that Split
            // yields no empty first term, which getNumero would reject.
            if (numero[0] == ePiu) //Trattini di testa.
                numero = numero.Substring(1);
            // Terms are summed into their part, so "3+4i" gives Valore 3 and Immaginario 4, and
            // "1+2" gives Valore 3. An empty term, as in "3++4", throws ArgumentNullException.
            var _valori = numero.Split(ePiu);
            var c = new double[2] { 0, 0 };
            foreach (var _valore in _valori)
            {
                var v = getNumero(_valore, out var i);
                c[i ? 1 : 0] += v;
            }
            Valore = c[0];
            Immaginario = c[1];
        }
        private static double getNumero(string numero, out bool i)
        {
            if (numero is null)
                throw new ArgumentNullException(nameof(numero));
            numero = numero.Trim();
            if (string.IsNullOrEmpty(numero))
                throw new ArgumentNullException(nameof(numero));
            // Every i is removed before parsing. If nothing numeric remains, as for a bare "i",
            // the term counts as 1i. A term without i that fails to parse throws InvalidException.
            if (i = numero.Contains(eI))
                numero = numero.Replace(eI.ToString(), string.Empty);
            if (!double.TryParse(numero, out var uscita))
            {
                if (!i)
                    throw new InvalidException(typeof(double), nameof(numero));
                uscita = 1;
            }
            return uscita;
        }
        #endregion Inizializzazioni
        #region Metodi Standard
        public override int GetHashCode()
            => base.GetHashCode();
        public override bool Equals(object numero)
        {
            if (!(numero is null))
                if (numero is Numero n)
                    return (Valore == n.Valore) && (Immaginario == n.Immaginario);
                else if (double.TryParse(numero.ToString(), out var r))
                    return (Valore == r) && (Immaginario == 0);
                else
                    return ToString() == numero.ToString();
            return false;
        }
        public override string ToString()
        {
            var s = new System.Text.StringBuilder();
            // Output shapes: (3,4) gives "3 + 4i", (0,1) gives "i", (3,-2) gives "3 + -2i" and
            // (0,0) gives "0".
            if (Valore != 0)
            {
                s.Append($"{Valore}");
                if (Immaginario != 0)
                    s.Append(" + ");
            }
            if (Immaginario != 0)
            {
                if (Immaginario != 1)
                    s.Append(Immaginario.ToString());
                s.Append(eI.ToString());
            }
            var a = s.ToString();
            return string.IsNullOrEmpty(a) ? "0" : a;
        }
        #endregion Metodi Standard
        #region Operatori
        #region Confronti
        public static bool operator ==(Numero n1, Numero n2)
            => n1.Equals(n2);
        public static bool operator ==(Numero n1, double n2)
            => n1.Equals(n2);
        public static bool operator ==(Numero n1, decimal n2)
            => n1.Equals(n2);
        public static bool operator ==(Numero n1, byte n2)
            => n1.Equals(n2);

        public static bool operator !=(Numero n1, Numero n2)
            => !n1.Equals(n2);
        public static bool operator !=(Numero n1, double n2)
            => !n1.Equals(n2);
        public static bool operator !=(Numero n1, decimal n2)
            => !n1.Equals(n2);
        public static bool operator !=(Numero n1, byte n2)
            => !n1.Equals(n2);
        #endregion Confronti
        #region Somma
        public static Numero operator +(Numero n1, Numero n2)
            => new Numero(n1.Valore + n2.Valore, n1.Immaginario + n2.Immaginario);
        public static Numero operator +(Numero n1, double n2)
            => new Numero(n1.Valore + n2, n1.Immaginario);
        /// <summary>
        /// The decimal forms convert the decimal through its text to double and then reuse the
        /// double operator.
        /// </summary>
        public static Numero operator +(Numero n1, decimal n2)
            => n1 + double.Parse(n2.ToString());
        public static Numero operator +(Numero n1, byte n2)
            => new Numero(n1.Valore + n2, n1.Immaginario);
        #endregion Somma
        #region Negazione
        public static Numero operator -(Numero n)
            => new Numero(-n.Valore, -n.Immaginario);
        #endregion Negazione
        #region Differenza
        public static Numero operator -(Numero n1, Numero n2)
            => new Numero(n1.Valore - n2.Valore, n1.Immaginario - n2.Immaginario);
        public static Numero operator -(Numero n1, double n2)
            => new Numero(n1.Valore - n2, n1.Immaginario);
        public static Numero operator -(Numero n1, decimal n2)
            => n1 - double.Parse(n2.ToString());
        public static Numero operator -(Numero n1, byte n2)
            => new Numero(n1.Valore - n2, n1.Immaginario);
        #endregion Differenza
        #region Moltiplicazione
        /// <summary>
        /// Uses (a+bi)(c+di) = (ac-bd) + (ad+bc)i, so (1+2i)(3+4i) gives -5+10i.
        /// </summary>
        public static Numero operator *(Numero n1, Numero n2)
            => new Numero(n1.Valore * n2.Valore - n1.Immaginario * n2.Immaginario, n1.Valore * n2.Immaginario + n1.Immaginario * n2.Valore);
        public static Numero operator *(Numero n1, double n2)
            => new Numero(n1.Valore * n2, n1.Immaginario * n2);
        public static Numero operator *(Numero n1, decimal n2)
            => n1 * double.Parse(n2.ToString());
        public static Numero operator *(Numero n1, long n2)
            => new Numero(n1.Valore * n2, n1.Immaginario * n2);
        #endregion Moltiplicazione
        #region Divisione
        /// <summary>
        /// Multiplies repeatedly for a positive exponent and divides repeatedly for a negative one,
        /// so an exponent of 0 gives 1. For example, (1+i)^2 gives 2i and 2^-2 gives 0.25. In C#, ^
        /// binds more loosely than + and *, so a ^ 2 + 1 means a ^ 3.
        /// </summary>
        public static Numero operator ^(Numero numero, long esponente)
        {
            var uscita = new Numero(1, 0);
            if (esponente > 0)
                for (long i = 0; i < esponente; i++)
                    uscita *= numero;
            else
                for (long i = esponente; i < 0; i++)
                    uscita /= numero;
            return uscita;
        }
        /// <summary>
        /// Multiplies by the conjugate of n2 and divides by its squared modulus, so (-5+10i)/(3+4i)
        /// uses 25 as the divisor and gives 1+2i. A zero divisor yields NaN in both parts instead
        /// of throwing.
        /// </summary>
        public static Numero operator /(Numero n1, Numero n2)
            => new Numero(
                (n1.Valore * n2.Valore + n1.Immaginario * n2.Immaginario) / (n2.Valore * n2.Valore + n2.Immaginario * n2.Immaginario),
                (n1.Immaginario * n2.Valore - n1.Valore * n2.Immaginario) / (n2.Valore * n2.Valore + n2.Immaginario * n2.Immaginario));
        public static Numero operator /(Numero n1, double n2)
            => new Numero(n1.Valore / n2, n1.Immaginario / n2);
        public static Numero operator /(Numero n1, decimal n2)
            => n1 / double.Parse(n2.ToString());
        public static Numero operator /(Numero n1, byte n2)
            => new Numero(n1.Valore / n2, n1.Immaginario / n2);
        #endregion Divisione
        #endregion Operatori
    }
}
