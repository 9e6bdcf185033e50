/*
 * Pairs a trimmed, non-blank text label P with a truth value. Equals checks the label as well as
 * the value, but == and != look only at Valore. So two propositions with different labels and
 * equal values are == yet not Equals.
 */
using System;

namespace Zalmevo.Variabili.Logica
{
    public struct Proposizione
    {
        public string P;
        public bool Valore;

        public Proposizione(string p, bool valore)
        {
            P = !string.IsNullOrWhiteSpace(p) ? p.Trim() : throw new ArgumentNullException(nameof(p));
            Valore = valore;
        }
        public static bool Non(Proposizione p)
            => !p.Valore;
        public override string ToString()
            => P;
        public override int GetHashCode()
            => base.GetHashCode();
        public override bool Equals(object p)
        {
            if (!(p is null))
                if (p is Proposizione _p)
                    return (P == _p.P) && (Valore == _p.Valore);
                else
                {
                    // Arguments that aren't propositions are matched by text: true or "False" are
                    // compared with Valore, and anything else is compared with the label P.
                    var s = p.ToString();
                    if (bool.TryParse(s, out var r))
                        return Valore == r;
                    else
                        return ToString() == s;
                }
            return false;
        }
        public static bool operator ==(Proposizione p1, Proposizione p2)
            => p1.Valore == p2.Valore;
        public static bool operator ==(Proposizione p1, bool p2)
            => p1.Valore == p2;
        public static bool operator !=(Proposizione p1, Proposizione p2)
            => !(p1.Valore == p2.Valore);
        public static bool operator !=(Proposizione p1, bool p2)
            => !(p1.Valore == p2);
    }
}
