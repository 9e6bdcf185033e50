/*
 * Wraps a list of Numero as a vector that implements IList. Overloads accept double and long
 * values and turn them into real Numero entries. Element-wise + and - pad the shorter operand with
 * zeros, and * scales every entry by a Numero. Static helpers build a zero vector, find the
 * longest of several vectors, and test whether exactly one entry of a column is nonzero. Lookups
 * and removals match on both parts through Numero equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zalmevo.Variabili
{
    public class Vettore : IList<Numero>
    {
        private readonly List<Numero> lstNumeri = new List<Numero>();
        public Numero[] Elementi
        {
            get => lstNumeri.ToArray();
            set
            {
                // The old contents are always discarded, and a null array leaves the vector empty.
                lstNumeri.Clear();
                if (!(value is null))
                    foreach (var v in value)
                        lstNumeri.Add(v);
            }
        }
        public Numero this[int index]
        {
            get => lstNumeri[index];
            set => lstNumeri[index] = value;
        }
        public int Count
            => lstNumeri.Count;
        public int Lenght
            => lstNumeri.Count;
        public bool IsReadOnly
            => false;
        /// <summary>
        /// ToArray returns a copy. ToList hands out the live inner list and ToCollection wraps that
        /// same list, so edits through either one change this vector.
        /// </summary>
        public Numero[] ToArray
            => lstNumeri.ToArray();
        public Collection<Numero> ToCollection
            => new Collection<Numero>(lstNumeri);
        public List<Numero> ToList
            => lstNumeri;
        public Vettore()
        { }
        public Vettore(IEnumerable<Numero> collection)
            => Elementi = collection.ToArray();
        public Vettore(IEnumerable<double> collection)
        {
            var lst = new List<Numero>();
            foreach (var v in collection)
                lst.Add(new Numero(v, 0));
            Elementi = lst.ToArray();
        }
        public Vettore(IEnumerable<long> collection)
        {
            var lst = new List<Numero>();
            foreach (var v in collection)
                lst.Add(new Numero(v, 0));
            Elementi = lst.ToArray();
        }
        #region Metodi Standard
        public void Add(Numero item)
            => lstNumeri.Add(item);
        public void Add(double item)
            => lstNumeri.Add(new Numero(item, 0));
        public void Add(long item)
            => lstNumeri.Add(new Numero(item, 0));
        public void CopyTo(Numero[] array, int arrayIndex)
            => lstNumeri.CopyTo(array, arrayIndex);
        /// <summary>
        /// Converts the given array, copies this vector's elements into the converted copy and
        /// writes the copy back into the caller's array.
        /// </summary>
        public void CopyTo(double[] array, int arrayIndex)
        {
            var lst = new List<Numero>();
            foreach (var v in array)
                lst.Add(new Numero(v, 0));
            var copia = lst.ToArray();
            CopyTo(copia, arrayIndex);
            for (int i = arrayIndex; i < arrayIndex + lstNumeri.Count; i++)
                array[i] = copia[i].ToDouble;
        }
        public void CopyTo(long[] array, int arrayIndex)
        {
            var lst = new List<Numero>();
            foreach (var v in array)
                lst.Add(new Numero(v, 0));
            var copia = lst.ToArray();
            CopyTo(copia, arrayIndex);
            // ToLong parses the text of each value, so a fractional element such as 2.5 throws
            // InvalidCastException here.
            for (int i = arrayIndex; i < arrayIndex + lstNumeri.Count; i++)
                array[i] = copia[i].ToLong;
        }
        public void Insert(int index, Numero item)
            => lstNumeri.Insert(index, item);
        public void Insert(int index, double item)
            => Insert(index, new Numero(item, 0));
        public void Insert(int index, long item)
            => Insert(index, new Numero(item, 0));
        [Obsolete("Da finire")]
        public static bool LinearmenteIndipendenti(Vettore[] vettori)
        {
            int n = 0;
            foreach (var v in vettori)
                if (n < v.Lenght)
                    n = v.Lenght;
            var lst = vettori.ToList();
            while (lst.Count > 0)
            {
                bool _rimosso = false;
                for (int _i = 0; _i < n && lst.Count > 0; _i++)
                {
                    var lstColonna = new List<Numero>();
                    foreach (var _n in lst)
                        if (_n is null)
                            lstColonna.Add(new Numero());
                        else if (_n.Lenght <= _i)
                            lstColonna.Add(new Numero());
                        else
                            lstColonna.Add(_n[_i]);
                    if (SingoloValore(lstColonna.ToArray(), out var indice))
                    {
                        lst.RemoveAt(indice);
                        _rimosso = true;
                    }
                }
                if (!_rimosso)
                    break;
            }
            return lst.Count == 0;
        }
        /// <summary>
        /// Returns true with the position when exactly one entry is nonzero: [0,5,0] gives true and
        /// 1, while [0,0] and [1,2] give false and -1. Entries are compared with a real zero, so an
        /// entry with only an imaginary part counts as nonzero. A null array throws
        /// ArgumentNullException and an empty one throws EmptyArrayException.
        /// </summary>
        private static bool SingoloValore(Numero[] numeri, out int indice)
        {
            if (numeri is null)
                throw new ArgumentNullException(nameof(numeri));
            var n = numeri.Length;
            if (n < 1)
                throw new EmptyArrayException(nameof(numeri));
            indice = -1;
            for (int i = 0; i < n; i++)
            {
                if (numeri[i] == 0)
                    continue;
                if (indice != -1)
                {
                    indice = -1;
                    return false;
                }
                indice = i;
            }
            return indice > -1;
        }
        public void Clear()
            => lstNumeri.Clear();
        /// <summary>
        /// Returns dimensione zero entries. A size of 0 gives an empty vector, and a negative size
        /// throws NegativeException.
        /// </summary>
        public static Vettore getNullo(int dimensione)
        {
            if (dimensione < 0)
                throw new NegativeException(nameof(dimensione));
            var lst = new List<double>();
            for (int i = 0; i < dimensione; i++)
                lst.Add(0);
            return new Vettore(lst);
        }
        /// <summary>
        /// Null vectors are skipped, and a null sequence gives 0.
        /// </summary>
        public static int getMaxDimensione(IEnumerable<Vettore> vettori)
        {
            int n = 0;
            if (!(vettori is null))
                foreach (var v in vettori)
                    if (!(v is null))
                        if (v.Lenght > n)
                            n = v.Lenght;
            return n;
        }
        /// <summary>
        /// The public enumerator is non-generic, so foreach over a Vettore variable types each item
        /// as object. The explicit generic enumerator serves code that sees the vector as
        /// IEnumerable&lt;Numero&gt;.
        /// </summary>
        public IEnumerator GetEnumerator()
            => lstNumeri.GetEnumerator();
        IEnumerator<Numero> IEnumerable<Numero>.GetEnumerator()
            => lstNumeri.GetEnumerator();
        /// <summary>
        /// IndexOf, Contains and Remove all find entries through Numero.Equals, so both the real
        /// and imaginary parts must match. Remove drops only the first match.
        /// </summary>
        public int IndexOf(Numero item)
            => lstNumeri.IndexOf(item);
        public int IndexOf(double item)
            => IndexOf(new Numero(item, 0));
        public int IndexOf(long item)
            => IndexOf(new Numero(item, 0));
        public bool Contains(Numero item)
            => lstNumeri.Contains(item);
        public bool Contains(double item)
            => Contains(new Numero(item, 0));
        public bool Contains(long item)
            => Contains(new Numero(item, 0));
        public bool Remove(Numero item)
            => lstNumeri.Remove(item);
        public bool Remove(double item)
            => lstNumeri.Remove(new Numero(item, 0));
        public bool Remove(long item)
            => lstNumeri.Remove(new Numero(item, 0));
        public void RemoveAt(int index)
            => lstNumeri.RemoveAt(index);
        #endregion Metodi Standard
        #region Operatori
        /// <summary>
        /// A null operand acts as an empty vector and the shorter operand is padded with zeros. So
        /// [1,2,3] + [10] gives [11,2,3], and two nulls give an empty vector.
        /// </summary>
        public static Vettore operator +(Vettore v1, Vettore v2)
        {
            if (v1 is null)
                v1 = new Vettore();
            if (v2 is null)
                v2 = new Vettore();
            var uscita = new Vettore();
            int d = v1.Count > v2.Count ? v1.Count : v2.Count;
            for (int i = 0; i < d; i++)
            {
                var m = new Numero[2] { i < v1.Count ? v1[i] : new Numero(0, 0), i < v2.Count ? v2[i] : new Numero(0, 0) };
                uscita.Add(m[0] + m[1]);
            }
            return uscita;
        }
        public static Vettore operator +(Vettore v1, IEnumerable<double> v2)
            => v1 + new Vettore(v2);
        public static Vettore operator +(Vettore v1, IEnumerable<long> v2)
            => v1 + new Vettore(v2);
        /// <summary>
        /// Uses the same padding as addition, so [1,2] - [5,5,5] gives [-4,-3,-5].
        /// </summary>
        public static Vettore operator -(Vettore v1, Vettore v2)
        {
            if (v1 is null)
                v1 = new Vettore();
            if (v2 is null)
                v2 = new Vettore();
            var uscita = new Vettore();
            int d = v1.Count > v2.Count ? v1.Count : v2.Count;
            for (int i = 0; i < d; i++)
            {
                var m = new Numero[2] { i < v1.Count ? v1[i] : new Numero(0, 0), i < v2.Count ? v2[i] : new Numero(0, 0) };
                uscita.Add(m[0] - m[1]);
            }
            return uscita;
        }
        public static Vettore operator -(Vettore v1, IEnumerable<double> v2)
            => v1 - new Vettore(v2);
        public static Vettore operator -(Vettore v1, IEnumerable<long> v2)
            => v1 - new Vettore(v2);
        /// <summary>
        /// Scales a copy of v, which stays as it was. A null vector gives [0].
        /// </summary>
        public static Vettore operator *(Vettore v, Numero n)
        {
            if (v is null)
                return new Vettore(new double[] { 0 });
            // The copy is scaled through Numero multiplication, so [1,2] times i gives [i,2i].
            v = new Vettore(v.Elementi);
            int l = v.Count;
            for (int i = 0; i < l; i++)
                v[i] *= n;
            return v;
        }
        #endregion Operatori
    }
}
