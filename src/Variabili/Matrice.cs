/*
 * Stores a matrix as a list of Numero rows. The Righe setter pads those rows to equal length with
 * zero entries, and columns, order and squareness are derived from the rows on demand. The nested
 * Dimensione struct carries a rows-by-columns pair, parses it from text such as "3x4" and compares
 * it with another Dimensione or with a two-item sequence. Enumeration yields the stored row arrays
 * themselves.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Zalmevo.Variabili
{
    public class Matrice : IEnumerable<Numero[]>
    {
        private readonly List<Numero[]> lstValori = new List<Numero[]>();
        public struct Dimensione
        {
            private const char eX = 'x';
            private int
                iColonne,
                iRighe;
            public int Colonne
            {
                get => iColonne;
                private set => iColonne = value >= 0 ? value : throw new NegativeException();
            }
            internal bool Quadrata
                => Righe == Colonne;
            public int Righe
            {
                get => iRighe;
                private set => iRighe = value >= 0 ? value : throw new NegativeException();
            }
            /// <summary>
            /// A negative count throws NegativeException naming the argument. Zero is allowed, so
            /// 0x0 is valid and counts as square.
            /// </summary>
            public Dimensione(int righe, int colonne)
            {
                iRighe = righe >= 0 ? righe : throw new NegativeException(nameof(righe));
                iColonne = colonne >= 0 ? colonne : throw new NegativeException(nameof(colonne));
            }
            public static Dimensione Carica(string dimensione)
            {
                if (string.IsNullOrEmpty(dimensione))
                    throw new ArgumentNullException(nameof(dimensione));
                // Splits on lowercase x only and trims each side, so "3 x 4" gives 3 rows and 4
                // columns. "3X4" and "3x4x5" end in InvalidException. Negative numbers parse but
                // then throw from the constructor.
                var _s = dimensione.Split(eX);
                if (_s.Length == 2)
                    if (int.TryParse(_s[0].Trim(), out var _r) && int.TryParse(_s[1].Trim(), out var c))
                        return new Dimensione(_r, c);
                throw new InvalidException(typeof(Dimensione), nameof(dimensione));
            }
            public override int GetHashCode()
                => base.GetHashCode();
            /// <summary>
            /// Produces the "RxC" form that Carica reads back.
            /// </summary>
            public override string ToString()
                => Righe.ToString() + eX + Colonne.ToString();
            public override bool Equals(object dimensione)
            {
                if (!(dimensione is null))
                    if (dimensione is IEnumerable)
                    {
                        // Collects at most two items into _r. A third item, a null item, or text
                        // that isn't an integer returns false. With fewer than two items the
                        // missing slots stay 0, so a sequence holding only 3 matches 3x0.
                        int _n = 0;
                        var _r = new int[2];
                        foreach (var v in dimensione as IEnumerable)
                        {
                            if (_n++ > 1 || v is null)
                                return false;
                            if (int.TryParse(v.ToString().Trim(), out var r))
                                _r[_n - 1] = r;
                            else
                                return false;
                        }
                        return Righe == _r[0] && Colonne == _r[1];
                    }
                    else if (dimensione is Dimensione d)
                        return Righe == d.Righe && Colonne == d.Colonne;
                return false;
            }
        }
        public Numero[][] Colonne
        {
            get
            {
                var lstOut = new List<Numero[]>();
                // Builds the transpose: rows [1,2,3] and [4,0,0] give columns [1,4], [2,0] and
                // [3,0]. A null row contributes a zero Numero.
                int d = MaxDimensione(lstValori.ToArray());
                for (int _d = 0; _d < d; _d++)
                {
                    var lstColonna = new List<Numero>();
                    foreach (var _l in lstValori)
                        if (_l is null)
                            lstColonna.Add(new Numero());
                        else if (_l.Length < _d)
                            lstColonna.Add(new Numero());
                        else
                            lstColonna.Add(_l[_d]);
                    lstOut.Add(lstColonna.ToArray());
                }
                return lstOut.ToArray();
            }
        }
        /// <summary>
        /// The column count is the longest row length, and after the setter's padding every stored
        /// row has that length.
        /// </summary>
        public Dimensione Ordine
            => new Dimensione(Righe.Length, Colonne.Length);
        public Numero[][] Righe
        {
            // Returns a new outer array that holds the same row arrays, so changing an element of
            // a returned row changes the matrix.
            get => lstValori.ToArray();
            set
            {
                // A null argument throws ArgumentNullException, and rows that are all empty throw
                // EmptyArrayException. Null rows are dropped and shorter rows get trailing zero
                // Numero values, so [1,2,3] with [4] stores [4,0,0] as the second row.
                var int_max = MaxDimensione(value);
                if (int_max == 0)
                    throw value is null ? new ArgumentNullException() : (Exception)new EmptyArrayException();
                lstValori.Clear();
                foreach (var _v in value)
                {
                    if (_v is null)
                        continue;
                    var lstRiga = _v.ToList();
                    while (lstRiga.Count < int_max)
                        lstRiga.Add(new Numero());
                    lstValori.Add(lstRiga.ToArray());
                }
                if (lstValori.Count < 1)
                    throw new EmptyArrayException();
            }
        }
        public bool Quadrata
            => Ordine.Quadrata;
        public IEnumerator<Numero[]> GetEnumerator()
            => lstValori.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator()
            => lstValori.GetEnumerator();
        /// <summary>
        /// Longest inner length. A null outer sequence, or a null row, gives 0.
        /// </summary>
        protected static int MaxDimensione(IEnumerable<IEnumerable<Numero>> numeri)
        {
            var n_max = 0;
            if (!(numeri is null))
                foreach (var v in numeri)
                {
                    var n = v is null ? 0 : v.Count();
                    if (n_max < n)
                        n_max = n;
                }
            return n_max;
        }
    }
}
