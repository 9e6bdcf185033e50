using System;

namespace Zalmevo.Matematica.Logica
{
    /// <summary>
    /// Assertion.
    /// </summary>
    public struct Proposizione
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Proposizione"/> struct.
        /// </summary>
        /// <param name="p">Proposizione.</param>
        /// <param name="valore">Se è vera oppure falsa.</param>
        public Proposizione(string p, bool valore)
        {
            // A null text is rejected before Trim, which would otherwise throw a
            // NullReferenceException instead of the argument error.
            if (p == null)
                throw new ArgumentNullException(nameof(p));

            // The stored text is the trimmed one; text made only of spaces trims to empty and is
            // rejected like a null.
            P = string.IsNullOrEmpty(p = p.Trim())
                ? throw new ArgumentNullException(nameof(p))
                : p;

            // Valore is set after P, so a throw above leaves no half-built instance to the caller.
            Valore = valore;
        }

        /// <summary>
        /// Gets or sets the proposizione.
        /// </summary>
        /// <value>The p.</value>
        public string P;
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Proposizione"/> is true.
        /// </summary>
        /// <value><c>true</c> if true; otherwise, <c>false</c>.</value>
        public bool Valore;
        /// <summary>
        /// Negation.
        /// </summary>
        /// <param name="p">proposal.</param>
        public static bool Non(Proposizione p)
            => !p.Valore;
        /// <summary>
        /// Returns a <see cref="System.String"/> that represents the current <see cref="Proposizione"/>.
        /// </summary>
        /// <returns>A <see cref="System.String"/> that represents the current <see cref="Proposizione"/>.</returns>
        public override string ToString()
            => P;
        /// <summary>
        /// Serves as a hash function for a <see cref="Proposizione"/> object.
        /// </summary>
        /// <returns>A hash code for this instance that is suitable for use in hashing algorithms and data structures such as a hash table.</returns>
        public override int GetHashCode()
            => base.GetHashCode();
        /// <summary>
        /// Determines whether the specified <see cref="object"/> is equal to the current <see cref="Proposizione"/>.
        /// </summary>
        /// <param name="p">The <see cref="object"/> to compare with the current <see cref="Proposizione"/>.</param>
        /// <returns><c>true</c> if the specified <see cref="object"/> is equal to the current
        /// <see cref="Proposizione"/>; otherwise, <c>false</c>.</returns>
        public override bool Equals(object p)
        {
            // Equality here is stricter than the == operator: text and truth value must both
            // match, while == looks only at the truth value.
            if (p != null)
            {
                // The same text with opposite values is not equal, so "x is true" and its negation
                // differ.
                if (p is Proposizione proposizione)
                {
                    return
                        P == proposizione.P
                        && Valore == proposizione.Valore;
                }
                else
                {
                    // Any other object is compared through its text: "True" or "false" in any
                    // letter case compares the truth value, anything else compares the proposition
                    // text.
                    var testo = p.ToString();

                    return
                        bool.TryParse(testo, out bool vero)
                        ? Valore == vero
                        : ToString() == testo;
                }
            }

            // Null is never equal, even to a proposition whose value is false.
            return false;
        }

        /// <summary>
        /// Operatore di equivalenza.
        /// </summary>
        /// <param name="p1">Asserzione uno.</param>
        /// <param name="p2">Proposizione due.</param>
        public static bool operator ==(Proposizione p1, Proposizione p2)
            => p1.Valore == p2.Valore;
        /// <summary>
        /// Operatore di equivalenza.
        /// </summary>
        /// <param name="p1">Proposizione.</param>
        /// <param name="p2">Fatto.</param>
        public static bool operator ==(Proposizione p1, bool p2)
            => p1.Valore == p2;
        /// <summary>
        /// Operatore di non equivalenza.
        /// </summary>
        /// <param name="p1">Affermazione uno.</param>
        /// <param name="p2">Affermazione due.</param>
        public static bool operator !=(Proposizione p1, Proposizione p2)
            => p1.Valore != p2.Valore;
        /// <summary>
        /// Operatore di non equivalenza.
        /// </summary>
        /// <param name="p1">Proposizione.</param>
        /// <param name="p2">Fatto.</param>
        public static bool operator !=(Proposizione p1, bool p2)
            => p1.Valore != p2;
        /// <summary>
        /// Operatore di negazione.
        /// </summary>
        /// <param name="p">Proposizione.</param>
        public static Proposizione operator !(Proposizione p)
            => new Proposizione(p.P, !p.Valore);
    }
}
