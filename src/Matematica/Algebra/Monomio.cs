using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Zalmevo.Matematica.Algebra
{
    /// <summary>
    /// Monomio.
    /// </summary>
    public struct Monomio
    {
        /// <summary>
        /// Coefficiente del monomio.
        /// </summary>
        public Numero Coefficiente;

        /// <summary>
        /// The constructor fills this field directly, without the 'i' pairing done by the Variabile
        /// setter.
        /// </summary>
        string sVariabile;
        /// <summary>
        /// Variabile del monomio.
        /// </summary>
        /// <returns>The variabile.</returns>
        public string Variabile
        {
            // A default monomial, such as a zero product, has no variable.
            get => sVariabile ?? string.Empty;
            set
            {
                // Null is read as an empty variable, not rejected.
                if (value == null)
                    value = string.Empty;

                bool primaVolta = false;
                // The letter 'i' is handled as the imaginary unit: each pair of them is dropped
                // and flips the coefficient's sign, since i times i is -1.
                var carattereDoppione = 'i';

                var stringBuilder = new StringBuilder();
                foreach (var carattere in value)
                {
                    // Spaces are skipped; any other character that is not a letter throws.
                    if (!char.IsLetter(carattere))
                    {
                        if (carattere == ' ')
                            continue;

                        throw new InvalidException(nameof(Variabile));
                    }
                    else
                    {
                        // Only lower case 'i' counts; 'I' is stored as an ordinary letter.
                        if (carattere == carattereDoppione)
                        {
                            if (primaVolta)
                            {
                                // Every 'i' is removed from the text built so far, not only the
                                // one paired with this one, and the current one is skipped.
                                stringBuilder.Replace(carattereDoppione.ToString(), string.Empty);
                                // The coefficient is negated here, so Coefficiente must be set
                                // before Variabile for the sign to stick.
                                Coefficiente = -Coefficiente;

                                primaVolta = false;

                                continue;
                            }
                            else
                                primaVolta = true;
                        }

                        stringBuilder.Append(carattere);
                    }
                }

                // "x i i" gives "x" and flips the sign once; "i i i" leaves one "i" and flips the
                // sign once.
                value = stringBuilder.ToString().Trim();
                sVariabile = string.IsNullOrEmpty(value) ? string.Empty : value;
            }
        }
        /// <summary>
        /// Gets to key value pair.
        /// </summary>
        /// <returns>To KVP.</returns>
        public KeyValuePair<string, Numero> ToKeyValuePair
            => new KeyValuePair<string, Numero>(Variabile, Coefficiente);

        /// <summary>
        /// Initializes a new instance of the <see cref="Monomio"/> struct.
        /// </summary>
        /// <param name="monomio">monomials.</param>
        public Monomio(KeyValuePair<string, byte> monomio)
            : this(monomio.Value, monomio.Key) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Monomio"/> struct.
        /// </summary>
        /// <param name="monomio">monomials.</param>
        public Monomio(KeyValuePair<string, decimal> monomio)
            : this(monomio.Value, monomio.Key) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Monomio"/> struct.
        /// </summary>
        /// <param name="monomio">monomials.</param>
        public Monomio(KeyValuePair<string, double> monomio)
            : this(monomio.Value, monomio.Key) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Monomio"/> struct.
        /// </summary>
        /// <param name="monomio">monomials.</param>
        public Monomio(KeyValuePair<string, Numero> monomio)
            : this(monomio.Value, monomio.Key) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Monomio"/> struct.
        /// </summary>
        /// <param name="coefficiente">Data.</param>
        /// <param name="variabile">string.</param>
        public Monomio(byte coefficiente, string variabile = "")
            : this(new Numero(coefficiente), variabile) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Monomio"/> struct.
        /// </summary>
        /// <param name="coefficiente">Data.</param>
        /// <param name="variabile">string.</param>
        public Monomio(decimal coefficiente, string variabile = "")
            : this(new Numero(coefficiente), variabile) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Monomio"/> struct.
        /// </summary>
        /// <param name="coefficiente">Data.</param>
        /// <param name="variabile">string.</param>
        public Monomio(double coefficiente, string variabile = "")
            : this(new Numero(coefficiente), variabile) { }
        /// <summary>
        /// Initializes a new instance of the <see cref="Monomio"/> struct.
        /// </summary>
        /// <param name="coefficiente">Data.</param>
        /// <param name="variabile">string.</param>
        public Monomio(Numero coefficiente, string variabile = "")
        {
            if (variabile == null)
                variabile = string.Empty;

            // Text made only of spaces becomes an empty variable, meaning a plain constant.
            if (string.IsNullOrEmpty(variabile.Trim()))
                variabile = string.Empty;

            //check the variables
            var checkedVariable = new StringBuilder();

            // Spaces inside the name are dropped too, so "x y" is stored as "xy"; letters are
            // never sorted, so "xy" and "yx" differ.
            foreach (var carattere in variabile.Trim())
            {
                if (carattere == ' ')
                    continue;

                if (!char.IsLetter(carattere))
                    throw new InvalidException(nameof(variabile));

                checkedVariable.Append(carattere);
            }

            sVariabile = checkedVariable.ToString();

            Coefficiente = coefficiente;
        }

        /// <summary>
        /// Serves as a hash function for a <see cref="Monomio"/> object.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
            => base.GetHashCode();
        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="Monomio"/>.
        /// </summary>
        /// <param name="monomio">The <see cref="object"/> to compare with the current <see cref="Monomio"/>.</param>
        /// <returns><c>true</c> if the specified <see cref="object"/> is equal to the current
        /// <see cref="Monomio"/>; otherwise, <c>false</c>.</returns>
        public override bool Equals(object monomio)
        {
            if (monomio != null)
            {
                if (monomio is Monomio altro)
                {
                    // Variables must match as text in the same order, so x*y and y*x are not
                    // equal.
                    return
                        Coefficiente == altro.Coefficiente
                        && Variabile == altro.Variabile;
                }
                else
                    return ToString() == monomio.ToString();
            }

            return false;
        }
        /// <summary>
        /// Returns a <see cref="string"/> that represents the current <see cref="Monomio"/>.
        /// </summary>
        /// <returns>A <see cref="string"/> that represents the current <see cref="Monomio"/>.</returns>
        public override string ToString()
        {
            var stringBuilder = new StringBuilder();

            // A coefficient of 1 is left out and -1 is written as a single dash, e.g. "x" and
            // "-x".
            if (Coefficiente != 1 && Coefficiente != -1d)
                stringBuilder.Append(Coefficiente.ToString());
            else if (Coefficiente == -1d)
                stringBuilder.Append(Etichette.cTrattini[0]);

            // With no variable a coefficient of 1 or -1 prints its digit 1, after any dash, so it
            // is not lost.
            if (string.IsNullOrEmpty(Variabile.Trim()))
            {
                if (Coefficiente == 1 || Coefficiente == -1d)
                    stringBuilder.Append("1");
            }
            else
            {
                stringBuilder.Append(Variabile);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Operatore di equivalenza.
        /// </summary>
        /// <param name="a">Monomio A.</param>
        /// <param name="b">Monomio B.</param>
        public static bool operator ==(Monomio a, Monomio b)
            => a.Equals(b);
        /// <summary>
        /// Operatore di equivalenza.
        /// </summary>
        /// <param name="a">Monomio A.</param>
        /// <param name="b">Monomio B.</param>
        public static bool operator !=(Monomio a, Monomio b)
            => !a.Equals(b);
        /// <summary>
        /// Aggiunge e restituisce il valore della prima asserzione alla seconda.
        /// </summary>
        /// <param name="a">Valore uno.</param>
        /// <param name="b">Valore due.</param>
        public static Polinomio operator +(Monomio a, Monomio b)
            => new Polinomio() { a, b };
        /// <summary>
        /// Sottrae e restituisce il valore della prima asserzione alla seconda.
        /// </summary>
        /// <param name="a">Valore variabile.</param>
        public static Polinomio operator -(Monomio a)
            => new Polinomio() { new Monomio(-a.Coefficiente, a.Variabile) };
        /// <summary>
        /// Sottrae e restituisce il valore della prima asserzione alla seconda.
        /// </summary>
        /// <param name="a">Monomio A.</param>
        /// <param name="b">Monomio B.</param>
        public static Polinomio operator -(Monomio a, Monomio b)
            => new Polinomio() { a } - new Polinomio() { b };
        /// <summary>
        /// Moltiplica e restituisce il valore della prima asserzione alla seconda.
        /// </summary>
        /// <param name="a">Monomio A.</param>
        /// <param name="b">Monomio B.</param>
        public static Monomio operator *(Monomio a, Monomio b)
        {
            // A zero factor is found through the text "0"; the result is the default monomial,
            // with no variable.
            string parola_0 = "0";
            if (a.ToString() == parola_0 || b.ToString() == parola_0)
                return new Monomio();
            else
            {
                // The variables are joined in order, so x times y gives "xy" and x times x gives
                // "xx", not a power.
                var coefficienti = a.Coefficiente * b.Coefficiente;
                var variabili = a.Variabile + b.Variabile;

                char carattereDoppione = 'i';
                int volte = 0;

                //Segno
                foreach (var variabile in variabili)
                {
                    if (variabile == carattereDoppione)
                        volte++;
                }

                // A single 'i' is kept as it is; two or more are taken in pairs, each pair giving
                // a factor of -1.
                if (volte > 1)
                {
                    // Any even count has all 'i' removed; the sign is negated only when the count
                    // of pairs is odd.
                    if (volte % 2 == 0)
                    {
                        if (volte / 2 % 2 == 1)
                            coefficienti = -coefficienti;

                        // The result is built with the constructor, so 'i' is not paired again
                        // there.
                        variabili = variabili.Replace(carattereDoppione.ToString(), string.Empty);
                    }
                    else
                        for (int i = 0, j = 0; i < volte - 1; i++)
                            if (j++ % 2 == 0)
                            {
                                coefficienti = -coefficienti;

                                variabili = variabili.Remove(variabili.IndexOf(carattereDoppione), 1);
                                variabili = variabili.Remove(variabili.IndexOf(carattereDoppione), 1);
                            }
                }

                return new Monomio(coefficienti, variabili);
            }
        }
        /// <summary>
        /// Divide e restituisce il valore della prima asserzione alla seconda.
        /// </summary>
        /// <param name="a">Monomio A.</param>
        /// <param name="b">Monomio B.</param>
        public static Monomio operator /(Monomio a, Monomio b)
        {
            string parola_0 = "0";
            // A divisor whose text is "0" throws before any check of the dividend.
            if (b.ToString() == parola_0)
                throw new DivideByZeroException();
            else if (a.ToString() == parola_0)
                return new Monomio();
            else if (b.Variabile.All(lettera => a.Variabile.Count(x => x == lettera) >= b.Variabile.Count(x => x == lettera)))
            {
                var coefficienti = a.Coefficiente / b.Coefficiente;
                string variabili = a.Variabile;

                // One copy of each divisor letter is removed, the first one found: "xxy" divided
                // by "x" gives "xy".
                foreach (var variabile in b.Variabile)
                    variabili = variabili.Remove(variabili.IndexOf(variabile), 1);

                return new Monomio(coefficienti, variabili);
            }
            else if (a.Variabile == b.Variabile)
                return new Monomio(a.Coefficiente / b.Coefficiente, a.Variabile);
            else
                throw new InvalidOperationException();
        }
    }
}
