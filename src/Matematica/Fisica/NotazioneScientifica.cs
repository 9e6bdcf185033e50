using System;

namespace Zalmevo.Matematica.Fisica
{
    /// <summary>
    /// Scientific notation.
    /// </summary>
    public struct NotazioneScientifica
    {
        /// <summary>
        /// Both 'e' and 'E' are accepted on input: parsing first turns the lower case letter into
        /// this one.
        /// </summary>
        const char eE = 'E';

        /// <summary>
        /// No normalisation is done, so one quantity can be held with many pairs of Valore and
        /// Esponente; Equals scales them before comparing.
        /// </summary>
        int Esponente;
        double Valore;

        /// <summary>
        /// Initializes a new instance of the <see cref="NotazioneScientifica"/> struct.
        /// </summary>
        /// <param name="valore">Value.</param>
        /// <param name="esponente">Exponent.</param>
        public NotazioneScientifica(double valore, int esponente = 1)
        {
            Esponente = esponente;
            Valore = valore;
        }
        /// <summary>
        /// Is the specified <see cref="string"/> is a Notazione Scientifica.
        /// </summary>
        /// <returns><c>true</c>, if notazione scientifica was ised, <c>false</c> otherwise.</returns>
        /// <param name="valore">Value.</param>
        public static bool isNotazioneScientifica(string valore)
            => isNotazioneScientifica(valore, out _);
        /// <summary>
        /// Is the specified <see cref="string"/> is a Notazione Scientifica.
        /// </summary>
        /// <returns><c>true</c>, if notazione scientifica was ised, <c>false</c> otherwise.</returns>
        /// <param name="valore">Value.</param>
        /// <param name="uscita">Output values of the convertion.</param>
        public static bool isNotazioneScientifica(string valore, out NotazioneScientifica uscita)
        {
            // An empty string is rejected with the same exception as null, not reported as false.
            if (string.IsNullOrEmpty(valore))
                throw new ArgumentNullException(nameof(valore));

            if (valore.Contains(eE.ToString().ToLower()))       //Maiuscolizzazione
                valore = valore.Replace(eE.ToString().ToLower(), eE.ToString());

            // The output starts as NaN with exponent 1, and it keeps that value whenever false is
            // returned.
            uscita = new NotazioneScientifica(double.NaN, 1);

            // Only the first two pieces are read, so text like "2E3E4" parses as 2E3.
            string[] parti = valore.Split(eE);

            if (double.TryParse(parti[0], out double mantissa))
            {
                // Text with no 'E' gets exponent 0: "2,5" becomes 2,5E0.
                int esponente = 0;

                if (parti.Length > 1)
                {
                    // A mantissa that parses with a bad exponent still returns false, and the
                    // output stays NaN.
                    if (!int.TryParse(parti[1], out esponente))
                        return false;
                }

                uscita.Valore = mantissa;
                uscita.Esponente = esponente;

                return true;
            }

            return false;
        }
        /// <summary>
        /// Serves as a hash function for a <see cref="NotazioneScientifica"/> object.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
            => (Valore * Math.Pow(10, Esponente)).GetHashCode();
        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="NotazioneScientifica"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="NotazioneScientifica"/>.</returns>
        public override string ToString()
            => Valore + "E" + Esponente;
        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="NotazioneScientifica"/>.
        /// </summary>
        /// <param name="valore">The <see cref="object"/> to compare with the current <see cref="NotazioneScientifica"/>.</param>
        /// <returns><c>true</c> if the specified <see cref="object"/> is equal to the current
        /// <see cref="NotazioneScientifica"/>; otherwise, <c>false</c>.</returns>
        public override bool Equals(object valore)
        {
            if (valore != null)
            {
                // A string is parsed and then compared as a number; text that does not parse is
                // never equal.
                if (valore is string testo)
                {
                    if (testo.Length == 0 || !isNotazioneScientifica(testo, out NotazioneScientifica letta))
                        return false;

                    valore = letta;
                }

                if (valore is NotazioneScientifica notazioneScientifica)
                {
                    // Equal exponents compare the mantissas directly, with no scaling.
                    if (Esponente == notazioneScientifica.Esponente)
                        return Valore == notazioneScientifica.Valore;

                    // The mantissa with the larger exponent is multiplied by ten once per step of
                    // difference: 3E2 against 30E1 becomes 30 against 30.
                    int differenzaEsponenti = Esponente - notazioneScientifica.Esponente;

                    //Uniforma, prima di confrontare, i due valori
                    double valore1 = Valore;

                    // The compare uses exact double equality after the repeated multiplications,
                    // so rounding in them can make equal values compare unequal.
                    if (differenzaEsponenti >= 0)
                        for (int i = 0; i < differenzaEsponenti; i++)
                            valore1 *= 10;
                    else
                        for (int i = differenzaEsponenti; i < 0; i++)
                            notazioneScientifica.Valore *= 10;

                    // The parameter's mantissa is scaled on a local copy of the struct, so the
                    // passed value is unchanged.
                    return valore1 == notazioneScientifica.Valore;
                }
            }

            return false;
        }

        /// <summary>
        /// Division operator.
        /// </summary>
        /// <returns>The result.</returns>
        /// <param name="valore1">Value  1.</param>
        /// <param name="valore2">Value  2.</param>
        public static NotazioneScientifica operator /(NotazioneScientifica valore1, double valore2)
            => new NotazioneScientifica(valore1.Valore / valore2, valore1.Esponente);
        /// <summary>
        /// Division operator.
        /// </summary>
        /// <returns>The result.</returns>
        /// <param name="valore1">Value  1.</param>
        /// <param name="valore2">Value  2.</param>
        public static NotazioneScientifica operator /(NotazioneScientifica valore1, NotazioneScientifica valore2)
            => new NotazioneScientifica(valore1.Valore / valore2.Valore, valore1.Esponente - valore2.Esponente);
        /// <summary>
        /// Moltiplica operator.
        /// </summary>
        /// <returns>The result.</returns>
        /// <param name="valore1">Value  1.</param>
        /// <param name="valore2">Value  2.</param>
        public static NotazioneScientifica operator *(NotazioneScientifica valore1, double valore2)
            => new NotazioneScientifica(valore1.Valore * valore2, valore1.Esponente);
        /// <summary>
        /// Moltiplica operator.
        /// </summary>
        /// <returns>The result.</returns>
        /// <param name="valore1">Value  1.</param>
        /// <param name="valore2">Value  2.</param>
        public static NotazioneScientifica operator *(NotazioneScientifica valore1, NotazioneScientifica valore2)
            => new NotazioneScientifica(valore1.Valore * valore2.Valore, valore1.Esponente + valore2.Esponente);
    }
}
