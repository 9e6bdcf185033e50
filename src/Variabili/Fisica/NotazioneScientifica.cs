/*
 * Holds a number as a mantissa Valore times ten to the power Esponente, and never normalizes the
 * mantissa. Text is parsed by splitting it on E. Equality rescales the mantissa that has the
 * larger exponent until both sides share one. The multiply and divide operators combine mantissas
 * and add or subtract exponents.
 */
using System;

namespace Zalmevo.Variabili.Fisica
{
    public struct NotazioneScientifica
    {
        private const char eE = 'E';
        private int Esponente;
        private double Valore;

        /// <summary>
        /// The default exponent here is 1, while parsed text with no exponent part gives 0.
        /// </summary>
        public NotazioneScientifica(double valore, int esponente = 1)
        {
            Esponente = esponente;
            Valore = valore;
        }
        public static bool isNotazioneScientifica(string valore)
            => isNotazioneScientifica(valore, out var _);
        /// <summary>
        /// Accepts "e" or "E". With no exponent part the exponent is 0. On failure uscita holds
        /// NaN.
        /// </summary>
        public static bool isNotazioneScientifica(string valore, out NotazioneScientifica uscita)
        {
            // Null or empty input throws instead of returning false, and the one-argument overload
            // does the same.
            if (string.IsNullOrEmpty(valore))
                throw new ArgumentNullException(nameof(valore));
            if (valore.Contains(eE.ToString().ToLower()))
                valore = valore.Replace(eE.ToString().ToLower(), eE.ToString());
            uscita = new NotazioneScientifica(double.NaN, 1);
            // After the lowercase swap, "2.5e3" splits into "2.5" and "3", giving Valore 2.5 and
            // Esponente 3. The text "4" gives a single piece and exponent 0.
            var _v = valore.Split(eE);
            if (double.TryParse(_v[0], out var d))
            {
                var e = 0;
                if (_v.Length > 1)
                    if (!int.TryParse(_v[1], out e))
                        return false;
                uscita.Valore = d;
                uscita.Esponente = e;
                return true;
            }
            return false;
        }
        public override int GetHashCode()
            => (Valore * Math.Pow(10, Esponente)).GetHashCode();
        public override string ToString()
            => Valore.ToString() + eE + Esponente.ToString();
        public override bool Equals(object valore)
        {
            if (!(valore is null))
            {
                if (valore is string s)
                    if (s.Length == 0 || !isNotazioneScientifica(s, out var result))
                        return false;
                    else
                        valore = result;
                if (valore is NotazioneScientifica r)
                {
                    if (Esponente == r.Esponente)
                        return Valore == r.Valore;
                    // Multiplies the mantissa on the side with the larger exponent by 10 once per
                    // step. For 2.5E3 against 25E2 the difference is 1, so 25 is compared with 25.
                    // r is an unboxed copy, so scaling r.Valore leaves the argument unchanged.
                    int _esponente = Esponente - r.Esponente;
                    var a = Valore;
                    if (_esponente >= 0)
                        for (int i = 0; i < _esponente; i++)
                            a *= 10;
                    else
                        for (int i = _esponente; i < 0; i++)
                            r.Valore *= 10;
                    return a == r.Valore;
                }
            }
            return false;
        }
        public static NotazioneScientifica operator /(NotazioneScientifica valore1, double valore2)
            => new NotazioneScientifica(valore1.Valore / valore2, valore1.Esponente);
        public static NotazioneScientifica operator /(NotazioneScientifica valore1, NotazioneScientifica valore2)
            => new NotazioneScientifica(valore1.Valore / valore2.Valore, valore1.Esponente - valore2.Esponente);
        public static NotazioneScientifica operator *(NotazioneScientifica valore1, double valore2)
            => new NotazioneScientifica(valore1.Valore * valore2, valore1.Esponente);
        /// <summary>
        /// No normalization follows: 5E1 times 5E1 gives 25E2, and 2E3 divided by 4E1 gives 0.5E2.
        /// </summary>
        public static NotazioneScientifica operator *(NotazioneScientifica valore1, NotazioneScientifica valore2)
            => new NotazioneScientifica(valore1.Valore * valore2.Valore, valore1.Esponente + valore2.Esponente);
    }
}
