/*
 * Holds an ordered, mutable sequence of Polinomio values in one private list and exposes it
 * through IList<Polinomio>. Most members also have overloads that first wrap a byte, double,
 * decimal, Monomio or Numero value in a new Polinomio. Reading values back as numbers goes through
 * Costante, which refuses any polynomial with a nonzero variable term. Addition and subtraction
 * pad the shorter operand and build a new vector, while multiplication rewrites the left operand
 * in place.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;


namespace Zalmevo.Matematica.Algebra
{
	public class Vettore : IEnumerable<Polinomio>, IList<Polinomio>
	{
		/// <summary>
		/// This is the single store for the vector: every member reads or replaces it, and ToList
		/// hands it out directly.
		/// </summary>
		private readonly List<Polinomio> lstValori = new List<Polinomio>();

		/// <summary>
		/// The getter returns a fresh array, so changing its slots leaves the vector unchanged. The
		/// setter replaces the whole content: a null array leaves the vector empty, and each null
		/// element becomes new Polinomio().
		/// </summary>
		public Polinomio[] Elementi
		{
			get { return this.lstValori.ToArray(); }

			set
			{
				this.lstValori.Clear();

				if (null != value)
				{
					foreach (var item in value)
					{
						this.lstValori.Add(item == null ? new Polinomio() : item);
					}
				}
			}
		}
		/// <summary>
		/// The indexer does no conversion and no null check, so a null assigned here is stored as
		/// is. An index outside 0..Count-1 throws from the list.
		/// </summary>
		public Polinomio this[int index]
		{
			get { return lstValori[index]; }
			set { lstValori[index] = value; }
		}
		public int Count
		{
			get { return this.lstValori.Count; }
		}
		public int Lenght
		{
			get { return this.lstValori.Count; }
		}
		public bool IsReadOnly
		{
			get { return false; }
		}
		public Polinomio[] ToArray
		{
			get { return this.lstValori.ToArray(); }
		}
		/// <summary>
		/// Collection&lt;T&gt; wraps the internal list rather than copying it, so changes made
		/// through either one show in the other.
		/// </summary>
		public Collection<Polinomio> ToCollection
		{
			get { return new Collection<Polinomio>(this.lstValori); }
		}
		/// <summary>
		/// Returns the internal list itself, so callers can add, remove or store null directly and
		/// skip the wrapping and null handling done by the other members.
		/// </summary>
		public List<Polinomio> ToList
		{
			get { return this.lstValori; }
		}

		public Vettore() { }

		/// <summary>
		/// Each typed constructor wraps every element through Converti and chains to the Polinomio
		/// constructor, so a null sequence yields an empty vector.
		/// </summary>
		public Vettore(IEnumerable<byte> collection) : this(Vettore.Converti(collection)) { }
		public Vettore(IEnumerable<double> collection) : this(Vettore.Converti(collection)) { }
		public Vettore(IEnumerable<decimal> collection) : this(Vettore.Converti(collection)) { }
		public Vettore(IEnumerable<Monomio> collection) : this(Vettore.Converti(collection)) { }
		public Vettore(IEnumerable<Numero> collection) : this(Vettore.Converti(collection)) { }
		public Vettore(IEnumerable<Polinomio> collection) : this()
		{
			// Going through the Elementi setter turns null elements into new Polinomio(). A null
			// collection throws ArgumentNullException from ToArray.
			this.Elementi = collection.ToArray();
		}

		/// <summary>
		/// The collection initializer calls Polinomio's own Add for the value, so the vector gains
		/// one new Polinomio built from it.
		/// </summary>
		public void Add(byte item)
		{
			lstValori.Add(new Polinomio { item });
		}
		public void Add(double item)
		{
			lstValori.Add(new Polinomio { item });
		}
		public void Add(decimal item)
		{
			lstValori.Add(new Polinomio { item });
		}
		public void Add(Monomio item)
		{
			lstValori.Add(new Polinomio { item });
		}
		public void Add(Numero item)
		{
			lstValori.Add(new Polinomio { item });
		}
		public void Add(Polinomio item)
		{
			// The item is stored as given: unlike the Elementi setter and Insert, this overload
			// neither replaces nor rejects a null.
			lstValori.Add(item);
		}

		// The numeric overloads copy into a converted array and write the copied values back into
		// the caller's array.
		public void CopyTo(byte[] array, int arrayIndex)
		{
			// Example: with Count 2, a caller array of length 4 and arrayIndex 1, copia holds
			// converted copies of all 4 caller values. The vector then overwrites copia slots 1
			// and 2, and only array slots 1 and 2 are written back. If arrayIndex + Count exceeds
			// array.Length, List.CopyTo throws before array is touched.
			Polinomio[] copia = Vettore.Converti(array);
			lstValori.CopyTo(copia, arrayIndex);
			// Costante throws InvalidCastException at the first element with a nonzero variable
			// term, and slots written before it stay written.
			for (int i = arrayIndex; i < arrayIndex + Count; i++) { array[i] = Costante(copia[i]).ToByte; }
		}
		public void CopyTo(double[] array, int arrayIndex)
		{
			Polinomio[] copia = Vettore.Converti(array);
			lstValori.CopyTo(copia, arrayIndex);
			for (int i = arrayIndex; i < arrayIndex + Count; i++) { array[i] = Costante(copia[i]).ToDouble; }
		}
		public void CopyTo(decimal[] array, int arrayIndex)
		{
			Polinomio[] copia = Vettore.Converti(array);
			lstValori.CopyTo(copia, arrayIndex);
			for (int i = arrayIndex; i < arrayIndex + Count; i++) { array[i] = Costante(copia[i]).ToDecimal; }
		}
		public void CopyTo(Monomio[] array, int arrayIndex)
		{
			Polinomio[] copia = Vettore.Converti(array);
			lstValori.CopyTo(copia, arrayIndex);
			// A polynomial of more than one term is not a monomial, and SingleOrDefault throws.
			for (int i = arrayIndex; i < arrayIndex + Count; i++) { array[i] = new Monomio(copia[i].ToDictionary.SingleOrDefault(termine => termine.Value != 0d)); }
		}
		public void CopyTo(Numero[] array, int arrayIndex)
		{
			Polinomio[] copia = Vettore.Converti(array);
			lstValori.CopyTo(copia, arrayIndex);
			for (int i = arrayIndex; i < arrayIndex + Count; i++) { array[i] = Costante(copia[i]); }
		}
		/// <summary>
		/// The number a polynomial with no variable term holds; any other polynomial is no number.
		/// </summary>
		internal static Numero Costante(Polinomio valore)
		{
			// A term with a non-empty key counts only when its coefficient is nonzero, so a
			// polynomial whose variable coefficients are all zero still converts.
			if (valore.ToDictionary.Any(termine => termine.Key.Length > 0 && termine.Value != 0d)) { throw new InvalidCastException(); }
			return valore[string.Empty];
		}
		public void CopyTo(Polinomio[] array, int arrayIndex)
		{
			lstValori.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// The byte, double and decimal overloads route through Insert(int, Polinomio) and its null
		/// check. The Monomio and Numero overloads insert into the list directly.
		/// </summary>
		public void Insert(int index, byte item)
		{
			this.Insert(index, new Polinomio { item });
		}
		public void Insert(int index, double item)
		{
			this.Insert(index, new Polinomio { item });
		}
		public void Insert(int index, decimal item)
		{
			this.Insert(index, new Polinomio { item });
		}
		public void Insert(int index, Monomio item)
		{
			this.lstValori.Insert(index, new Polinomio { item });
		}
		public void Insert(int index, Numero item)
		{
			this.lstValori.Insert(index, new Polinomio { item });
		}
		public void Insert(int index, Polinomio item)
		{
			// Index may equal Count to append; any index outside 0..Count throws from List.Insert.
			if (null == item)
			{ throw new ArgumentNullException("item"); }

			this.lstValori.Insert(index, item);
		}

		[Obsolete("Da finire")]
		public static bool LinearmenteIndipendenti(Vettore[] vettori)
		{
			int dimMax = 0;
			foreach (Vettore item in vettori)
			{ if (dimMax < item.Lenght) { dimMax = item.Lenght; } }

			var lst = vettori.ToList();
			while (0 < lst.Count)
			{
				bool qSingoloValore = false;

				for (int i = 0; i < dimMax && 0 < lst.Count; i++)
				{
					List<Polinomio> m = new List<Polinomio>();

					foreach (Vettore v in lst)
					{
						if (null == v)
						{ m.Add(new Polinomio()); continue; }

						if (v.Lenght <= i)
						{ m.Add(new Polinomio()); continue; }

						m.Add(v[i]);
					}
					int index=-1;
					if (Vettore.SingoloValore(m.ToArray(),out index))
					{

						lst.RemoveAt(index);
						qSingoloValore = true;
					}
				}

				if (!qSingoloValore) { break; }
			}
			return lst.Count == 0;
		}

		private static bool SingoloValore(Numero[] vettore,out int indice) => SingoloValore(Vettore.Converti(vettore),out indice);

		/// <summary>
		/// Reports whether exactly one entry differs from 0, and where. Example: [0, p, 0] with p
		/// nonzero gives true and index 1, while [p, q] with both nonzero gives false and -1, as
		/// does an all-zero array. Null or empty input throws before indice is set.
		/// </summary>
		private static bool SingoloValore(Polinomio[] vettore, out int indice)
		{
			if (null == vettore) { throw new ArgumentNullException("vettore"); }

			int l = vettore.Length;

			if (l < 1) { throw new EmptyArrayException("vettore"); }

			indice = -1;

			for (int i = 0; i < l; i++)
			{
				if (vettore[i] != 0)
				{
					// A second nonzero entry ends the scan at once, and indice is reset so that
					// false always comes with -1.
					if (indice != -1)
					{ indice = -1; return false; }

					indice = i;
				}
			}

			return indice > -1;
		}
		/// <summary>
		/// Each numeric Converti overload turns null into an empty array; otherwise it keeps the
		/// input's order and count, with one new Polinomio per element.
		/// </summary>
		public static Polinomio[] Converti(IEnumerable<byte> vettore)
		{
			List<Polinomio> Ris = new List<Polinomio> { };

			if (null != vettore)
			{ foreach (var x in vettore) { Ris.Add(new Polinomio { x }); } }

			return Ris.ToArray();
		}
		public static Polinomio[] Converti(IEnumerable<decimal> vettore)
		{
			List<Polinomio> Ris = new List<Polinomio> { };

			if (null != vettore)
			{ foreach (var x in vettore) { Ris.Add(new Polinomio { x }); } }

			return Ris.ToArray();
		}
		public static Polinomio[] Converti(IEnumerable<double> vettore)
		{
			List<Polinomio> Ris = new List<Polinomio> { };

			if (null != vettore)
			{ foreach (var x in vettore) { Ris.Add(new Polinomio { x }); } }

			return Ris.ToArray();
		}
		public static Polinomio[] Converti(IEnumerable<Monomio> vettore)
		{
			List<Polinomio> Ris = new List<Polinomio> { };

			if (null != vettore)
			{ foreach (var x in vettore) { Ris.Add(new Polinomio { x }); } }

			return Ris.ToArray();
		}
		public static Polinomio[] Converti(IEnumerable<Numero> vettore)
		{
			List<Polinomio> Ris = new List<Polinomio> { };

			if (null != vettore)
			{ foreach (var x in vettore) { Ris.Add(new Polinomio { x }); } }

			return Ris.ToArray();
		}
		public static Polinomio[] Converti(Vettore vettore)
		{
			// This overload throws on null, unlike the others, and it returns a copy from ToArray,
			// not the internal list.
			if (null == vettore) { throw new ArgumentNullException("vettore"); }

			return vettore.ToArray;
		}

		public void Clear() => this.lstValori.Clear();

		/// <summary>
		/// Example: getNullo(3) gives three polynomials each built from 0d, and getNullo(0) gives
		/// an empty vector.
		/// </summary>
		public static Vettore getNullo(int dimensione)
		{
			if (dimensione < 0)
			{ throw new NegativeException("dimensione");}

			List<double> ris = new List<double>();
			for (int i = 0; i < dimensione; i++)
			{ ris.Add(0); }

			return new Vettore(ris);
		}

		/// <summary>
		/// foreach binds to this public non-generic method, so foreach over a Vettore types its
		/// items as object. LINQ and casts to IEnumerable&lt;Polinomio&gt; use the explicit generic
		/// method below.
		/// </summary>
		public IEnumerator GetEnumerator() => this.lstValori.GetEnumerator();
		IEnumerator<Polinomio> IEnumerable<Polinomio>.GetEnumerator() => this.lstValori.GetEnumerator();

		/// <summary>
		/// The value overloads build a new Polinomio and search using list equality, so whether
		/// they match depends on how Polinomio defines Equals.
		/// </summary>
		public int IndexOf(byte item) => this.IndexOf(new Polinomio { item });
		public int IndexOf(double item) => this.IndexOf(new Polinomio { item });
		public int IndexOf(decimal item) => this.IndexOf(new Polinomio { item });
		public int IndexOf(Monomio item) => this.IndexOf(new Polinomio { item });
		public int IndexOf(Numero item) => this.IndexOf(new Polinomio { item });
		public int IndexOf(Polinomio item) => this.lstValori.IndexOf(item);

		public bool Contains(byte item) => this.Contains(new Polinomio { item });
		public bool Contains(double item) => this.Contains(new Polinomio { item });
		public bool Contains(decimal item) => this.Contains(new Polinomio { item });
		public bool Contains(Monomio item) => this.Contains(new Polinomio { item });
		public bool Contains(Numero item) => this.Contains(new Polinomio { item });
		public bool Contains(Polinomio item) => this.lstValori.Contains(item);

		/// <summary>
		/// Remove deletes only the first matching element and returns false when none matches.
		/// </summary>
		public bool Remove(byte item) => this.lstValori.Remove(new Polinomio { item });
		public bool Remove(double item) => this.lstValori.Remove(new Polinomio { item });
		public bool Remove(decimal item) => this.lstValori.Remove(new Polinomio { item });
		public bool Remove(Monomio item) => this.lstValori.Remove(new Polinomio { item });
		public bool Remove(Numero item) => this.lstValori.Remove(new Polinomio { item });
		public bool Remove(Polinomio item) => this.lstValori.Remove(item);
		public void RemoveAt(int index) => this.lstValori.RemoveAt(index);

		/// <summary>
		/// The sequence overloads first build a Vettore from the right operand. A null Polinomio
		/// sequence throws there, while other null sequences become empty.
		/// </summary>
		public static Vettore operator +(Vettore v1, IEnumerable<byte> v2) => v1 + new Vettore(v2);
		public static Vettore operator +(Vettore v1, IEnumerable<double> v2) => v1 + new Vettore(v2);
		public static Vettore operator +(Vettore v1, IEnumerable<decimal> v2) => v1 + new Vettore(v2);
		public static Vettore operator +(Vettore v1, IEnumerable<Monomio> v2) => v1 + new Vettore(v2);
		public static Vettore operator +(Vettore v1, IEnumerable<Numero> v2) => v1 + new Vettore(v2);
		public static Vettore operator +(Vettore v1, IEnumerable<Polinomio> v2) => v1 + new Vettore(v2);
		public static Vettore operator +(Vettore v1, Vettore v2)
		{
			// A null operand counts as an empty vector, so null + null gives an empty vector.
			if (null == v1) { v1 = new Vettore(); }
			if (null == v2) { v2 = new Vettore(); }

			Vettore ris = new Vettore();

			// Example: [a, b, c] + [d] runs three steps and yields [a + d, b + P, c + P], where P
			// is a new Polinomio() filling each slot the shorter operand lacks. The result is a
			// new vector, and neither operand's list is resized.
			int lung = v1.Count > v2.Count ? v1.Count : v2.Count;

			for (int i = 0; i < lung; i++)
			{
				var ls = new Polinomio[] { (i < v1.Count) ? v1[i] : new Polinomio(), (i < v2.Count) ? v2[i] : new Polinomio() };
				
				ris.Add(ls[0] + ls[1]);
			}

			return ris;
		}
		public static Vettore operator -(Vettore v1, IEnumerable<byte> v2) => v1 - new Vettore(v2);
		public static Vettore operator -(Vettore v1, IEnumerable<double> v2) => v1 - new Vettore(v2);
		public static Vettore operator -(Vettore v1, IEnumerable<decimal> v2) => v1 - new Vettore(v2);
		public static Vettore operator -(Vettore v1, IEnumerable<Monomio> v2) => v1 - new Vettore(v2);
		public static Vettore operator -(Vettore v1, IEnumerable<Numero> v2) => v1 - new Vettore(v2);
		public static Vettore operator -(Vettore v1, IEnumerable<Polinomio> v2) => v1 - new Vettore(v2);
		public static Vettore operator -(Vettore v1, Vettore v2)
		{
			if (null == v1) { v1 = new Vettore(); }
			if (null == v2) { v2 = new Vettore(); }

			Vettore ris = new Vettore();

			// Subtraction uses the same padding as addition: [a, b] - [] gives [a - P, b - P],
			// with P a new Polinomio().
			int lung = v1.Count > v2.Count ? v1.Count : v2.Count;

			for (int i = 0; i < lung; i++)
			{
				var ls = new Polinomio[] { (i < v1.Count) ? v1[i] : new Polinomio(), (i < v2.Count) ? v2[i] : new Polinomio() };

				ris.Add(ls[0] - ls[1]);
			}

			return ris;
		}

		/// <summary>
		/// Each scalar is wrapped in a Polinomio and passed to the Polinomio overload, so these
		/// overloads also modify v.
		/// </summary>
		public static Vettore operator *(Vettore v,byte n)=>v*new Polinomio {n };
		public static Vettore operator *(Vettore v,decimal n)=>v*new Polinomio {n };
		public static Vettore operator *(Vettore v,double n)=>v*new Polinomio {n };
		public static Vettore operator *(Vettore v,Monomio n)=>v*new Polinomio {n };
		public static Vettore operator *(Vettore v,Numero n)=>v*new Polinomio {n };
		public static Vettore operator *(Vettore v,Polinomio n)
		{
			// A null vector gives a new empty one instead of throwing.
			if (null == v)
			{ return new Vettore(); }

			int l = v.Count;
			// Unlike + and -, each slot of v is replaced in place and v itself is returned, so
			// after w = v * 2 both names refer to the same scaled vector.
			for (int i = 0; i < l; i++)
			{ v[i] *= n; }

			return v;
		}
	}
}
