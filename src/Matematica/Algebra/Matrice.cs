/*
 * Stores a matrix of Polinomio entries as a list of row arrays and builds it from byte, decimal,
 * double, Numero, Monomio, Polinomio or Vettore input. It offers list-style row editing, row and
 * column operations, reduction to echelon form with pivot tracking, determinants, rank, shape
 * tests and arithmetic operators. Rows may be stored with different lengths; reading Righe, the
 * row indexer or the cell indexer pads the stored rows with zeros in place to a common width.
 * Ordine, Colonne and the computations read through Righe or the indexers. Scambia, SommaRighe and
 * MoltiplicaRiga each return a new Matrice, which Gauss chains step by step, and Determinante
 * falls back to cofactor expansion through getMinore and getComplementoAlgebrico for sizes above
 * three.
 */
using Zalmevo.Variabili;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;

namespace Zalmevo.Matematica.Algebra
{
    #region CLASSI
    /// <summary>
    /// Each list item is one row. The Polinomio[] overloads of IndexOf, Contains and Remove match
    /// rows by array reference, while the IEnumerable&lt;Numero&gt; overloads of Contains and
    /// Remove match them by value.
    /// </summary>
    public class Matrice : IEnumerable<Polinomio[]>, IList<Polinomio[]>
    {
        #region VARIABILI
        /// <summary>
        /// Row arrays in stored order. Add and Insert store rows as given, so lengths can differ
        /// until a read through Righe or an indexer pads them.
        /// </summary>
        protected readonly List<Polinomio[]> lstValori = new List<Polinomio[]>();
        #endregion

        #region COSTRUTTORI
        /// <summary>
        /// Gives a 1x1 matrix whose only entry is an empty Polinomio.
        /// </summary>
        public Matrice() : this(new Polinomio[][] { new Polinomio[] { new Polinomio() } }) { }
        /// <summary>
        /// A null argument raises ArgumentNullException and a zero-length one raises
        /// EmptyArrayException. The assignment goes through the Righe setter, which drops null rows
        /// and pads the rest, so an array holding only nulls passes these checks but leaves no
        /// rows.
        /// </summary>
        public Matrice(Polinomio[][] righe)
        {
            if (righe == null) throw new ArgumentNullException(nameof(righe));
            if (righe.Length < 1) throw new EmptyArrayException(nameof(righe));
            Righe = righe;
        }
        /// <summary>
        /// Each numeric row is converted through Converti first, so a null argument reaches the
        /// main constructor as an empty array and raises EmptyArrayException rather than
        /// ArgumentNullException.
        /// </summary>
        public Matrice(byte[][] righe) : this(Converti(righe)) { }
        public Matrice(decimal[][] righe) : this(Converti(righe)) { }
        public Matrice(double[][] righe) : this(Converti(righe)) { }
        public Matrice(Numero[][] righe) : this(Converti(righe)) { }
        public Matrice(Monomio[][] righe) : this(Converti(righe)) { }
        /// <summary>
        /// Each vector becomes a column, not a row. For example, vectors [1,2] and [3] give rows
        /// [1,3] and [2,0], with the missing entry filled by an empty Polinomio.
        /// </summary>
        public Matrice(Vettore[] vettori)
        {
            if (vettori == null) throw new ArgumentNullException(nameof(vettori));
            int iDim = vettori.Length;
            if (iDim < 1) throw new EmptyArrayException(nameof(vettori));
            Polinomio aZero = new Polinomio();
            List<Polinomio[]> matrice = new List<Polinomio[]>();
            // The row count is taken from Lista.MaxDimensione over the vectors; position i of a
            // shorter vector is filled with aZero.
            int maxDim = Lista.MaxDimensione(vettori);
            for (int i = 0; i < maxDim; i++)
            {
                List<Polinomio> righe = new List<Polinomio>();
                for (int j = 0; j < iDim; j++)
                    righe.Add(i < vettori[j].Lenght ? vettori[j][i] : aZero);
                matrice.Add(righe.ToArray());
            }
            Righe = matrice.ToArray();
        }
        #endregion

        #region METODI PUBBLICI
        #region METODI PUBBLICI GENERALI
        /// <summary>
        /// Get pads the stored row in place and returns the stored array itself, so writing into
        /// the returned array changes the matrix. Set pads the new row to the current column count.
        /// </summary>
        public Polinomio[] this[int indice]
        {
            get { return RiempiRiga(indice); }
            set { lstValori[indice] = RiempiRiga(value, Ordine.Colonne); }
        }
        /// <summary>
        /// The sign is +1 when riga+colonna is even and −1 otherwise: (0,0) gives +1, (0,1) gives
        /// −1 and (1,1) gives +1. The result is that sign times the determinant of the minor. A 1x1
        /// matrix has an empty minor, which the constructor rejects.
        /// </summary>
        public Polinomio getComplementoAlgebrico(int riga, int colonna)
        {
            if (colonna < 0) throw new NegativeException(nameof(colonna));
            if (riga < 0) throw new NegativeException(nameof(riga));
            Dimensione dim = Ordine;
            if (colonna >= dim.Colonne) throw new ArgumentOutOfRangeException(nameof(colonna));
            if (riga >= dim.Righe) throw new ArgumentOutOfRangeException(nameof(riga));
            double fatt = (riga + colonna) % 2 == 0 ? 1 : -1;
            return getMinore(riga, colonna).Determinante * fatt;
        }
        /// <summary>
        /// Copies every entry except those in the given row and column into a new matrix. A 3x3
        /// input gives a 2x2 result, and removing row 1 and column 0 keeps rows 0 and 2 with
        /// columns 1 and 2.
        /// </summary>
        public Matrice getMinore(int riga, int colonna)
        {
            if (colonna < 0) throw new NegativeException(nameof(colonna));
            if (riga < 0) throw new NegativeException(nameof(riga));
            Dimensione dim = Ordine;
            if (colonna >= dim.Colonne) throw new ArgumentOutOfRangeException(nameof(colonna));
            if (riga >= dim.Righe) throw new ArgumentOutOfRangeException(nameof(riga));
            List<Polinomio[]> matrice = new List<Polinomio[]>();
            for (int i = 0; i < dim.Righe; i++)
            {
                if (i != riga)
                {
                    List<Polinomio> righe = new List<Polinomio>();
                    for (int j = 0; j < dim.Colonne; j++)
                    {
                        if (j != colonna)
                            righe.Add(this[i][j]);
                    }
                    matrice.Add(righe.ToArray());
                }
            }
            return new Matrice(matrice.ToArray());
        }
        /// <summary>
        /// List.IndexOf compares arrays by reference, so a row with equal values but a different
        /// array gives −1.
        /// </summary>
        public int IndexOf(Polinomio[] item)
        {
            if (item == null) throw new ArgumentNullException(nameof(item));
            if (item.Length < 1) throw new EmptyArrayException(nameof(item));
            return lstValori.IndexOf(item);
        }
        #endregion

        #region STATIC
        #region GENERALI
        /// <summary>
        /// Converts the nested sequence to Polinomio rows, wraps it in a Matrice and expands it
        /// with Lapace.
        /// </summary>
        public static Polinomio Lapance(IEnumerable<IEnumerable<byte>> matrice, int indice, bool riga = true)
        {
            return Lapace(new Matrice(Converti(matrice)), indice, riga);
        }
        public static Polinomio Lapance(IEnumerable<IEnumerable<decimal>> matrice, int indice, bool riga = true)
        {
            return Lapace(new Matrice(Converti(matrice)), indice, riga);
        }
        public static Polinomio Lapance(IEnumerable<IEnumerable<double>> matrice, int indice, bool riga = true)
        {
            return Lapace(new Matrice(Converti(matrice)), indice, riga);
        }
        /// <summary>
        /// Expands along row indice when riga is true, or along column indice otherwise, summing
        /// each entry times its cofactor. For [[1,2],[3,4]] along row 0 this gives 1·(+4) + 2·(−3)
        /// = −2. Cofactors call Determinante on the minors, which calls back here for sizes above
        /// three, so larger matrices recurse down to 3x3.
        /// </summary>
        public static Polinomio Lapace(Matrice matrice, int indice, bool riga = true)
        {
            if (matrice == null) throw new ArgumentNullException(nameof(matrice));
            if (indice < 0) throw new NegativeException(nameof(indice));
            Dimensione dim = matrice.Ordine;
            int maxIndice = riga ? dim.Righe : dim.Colonne;
            if (indice >= maxIndice) throw new ArgumentOutOfRangeException(nameof(indice));
            Polinomio res = new Polinomio();
            for (int i = 0; i < maxIndice; i++)
            {
                // Zero entries add nothing, so they are skipped before their minor and its
                // determinant are built.
                if ((riga && matrice[indice, i] == 0) || (!riga && matrice[i, indice] == 0))
                    continue;
                res += (riga ? matrice[indice][i] : matrice[i][indice]) *
                    (riga ? matrice.getComplementoAlgebrico(indice, i) : matrice.getComplementoAlgebrico(i, indice));
            }
            return res;
        }
        /// <summary>
        /// These overloads wrap the array in a Matrice and expand it; the Vettore form uses each
        /// vector as a column.
        /// </summary>
        public static Polinomio Lapace(Monomio[][] matrice, int indice, bool riga = true)
        {
            return Lapace(new Matrice(matrice), indice, riga);
        }
        public static Polinomio Lapace(Numero[][] matrice, int indice, bool riga = true)
        {
            return Lapace(new Matrice(matrice), indice, riga);
        }
        public static Polinomio Lapance(Polinomio[][] matrice, int indice, bool riga = true)
        {
            return Lapace(new Matrice(matrice), indice, riga);
        }
        public static Polinomio Lapace(Vettore[] matrice, int indice, bool riga = true)
        {
            return Lapace(new Matrice(matrice), indice, riga);
        }
        /// <summary>
        /// Builds an n×n matrix with 1 on the diagonal and 0 elsewhere. A dimensione of zero or
        /// less produces no rows, so the constructor raises EmptyArrayException.
        /// </summary>
        public static Matrice getIdentita(int dimensione)
        {
            List<Polinomio[]> righe = new List<Polinomio[]>();
            for (int i = 0; i < dimensione; i++)
            {
                List<Polinomio> colonne = new List<Polinomio>();
                for (int j = 0; j < dimensione; j++)
                    colonne.Add(new Polinomio { (i == j ? 1d : 0d) });
                righe.Add(colonne.ToArray());
            }
            return new Matrice(righe.ToArray());
        }
        public static Matrice getNulla(Dimensione dimensione)
        {
            return getNulla(dimensione.Righe, dimensione.Colonne);
        }
        /// <summary>
        /// Every entry is an empty Polinomio. When colonne is zero or less the loop adds no rows,
        /// so the constructor raises EmptyArrayException whatever righe is.
        /// </summary>
        public static Matrice getNulla(int righe, int colonne)
        {
            List<Polinomio[]> matrice = new List<Polinomio[]>();
            for (int i = 0; i < righe && colonne > 0; i++)
            {
                List<Polinomio> vettore = new List<Polinomio>();
                for (int j = 0; j < colonne; j++)
                    vettore.Add(new Polinomio());
                matrice.Add(vettore.ToArray());
            }
            return new Matrice(matrice.ToArray());
        }
        /// <summary>
        /// Appends zeros until the row reaches lunghezza and never truncates a longer row. For
        /// example, [5] with lunghezza 3 becomes [5,0,0]. A null row counts as empty.
        /// </summary>
        private static byte[] RiempiRiga(IEnumerable<byte> riga, int lunghezza)
        {
            if (lunghezza < 0) throw new NegativeException(nameof(lunghezza));
            if (riga == null) riga = new byte[0];
            List<byte> tmp = riga.ToList();
            while (tmp.Count < lunghezza)
                tmp.Add(0);
            return tmp.ToArray();
        }
        private static decimal[] RiempiRiga(IEnumerable<decimal> riga, int lunghezza)
        {
            if (lunghezza < 0) throw new NegativeException(nameof(lunghezza));
            List<decimal> tmp = riga.ToList();
            while (tmp.Count < lunghezza)
                tmp.Add(0);
            return tmp.ToArray();
        }
        private static double[] RiempiRiga(IEnumerable<double> riga, int lunghezza)
        {
            if (lunghezza < 0) throw new NegativeException(nameof(lunghezza));
            if (riga == null) riga = new double[0];
            List<double> tmp = riga.ToList();
            while (tmp.Count < lunghezza)
                tmp.Add(0);
            return tmp.ToArray();
        }
        /// <summary>
        /// Pads a Numero row to the width Lista.MaxDimensione reports for the stored rows.
        /// </summary>
        private Numero[] RiempiRiga(IEnumerable<Numero> riga)
        {
            return RiempiRiga(riga, Lista.MaxDimensione(lstValori.ToArray()));
        }
        /// <summary>
        /// Replaces the stored row with a padded copy and returns that copy, which is now the
        /// stored array.
        /// </summary>
        private Polinomio[] RiempiRiga(int riga)
        {
            if (riga < 0) throw new NegativeException(nameof(riga));
            if (riga > lstValori.Count) throw new ArgumentOutOfRangeException(nameof(riga));
            lstValori[riga] = RiempiRiga(lstValori[riga], Lista.MaxDimensione(lstValori.ToArray()));
            return lstValori[riga];
        }
        /// <summary>
        /// Padding cells here hold a Polinomio containing 0, whereas Ruota and getNulla fill with
        /// an empty Polinomio.
        /// </summary>
        private static Polinomio[] RiempiRiga(IEnumerable<Polinomio> riga, int lunghezza)
        {
            if (lunghezza < 0) throw new NegativeException(nameof(lunghezza));
            if (riga == null) riga = new Polinomio[0];
            List<Polinomio> tmp = riga.ToList();
            while (tmp.Count < lunghezza)
                tmp.Add(new Polinomio { 0 });
            return tmp.ToArray();
        }
        /// <summary>
        /// The same zero Numero instance fills every padded cell of the row.
        /// </summary>
        private static Numero[] RiempiRiga(IEnumerable<Numero> riga, int lunghezza)
        {
            if (lunghezza < 0) throw new NegativeException(nameof(lunghezza));
            if (riga == null) riga = new Numero[0];
            List<Numero> tmp = riga.ToList();
            Numero zero = new Numero(0);
            while (tmp.Count < lunghezza)
                tmp.Add(zero);
            return tmp.ToArray();
        }
        /// <summary>
        /// Pads every row to the common width that Lista.MaxDimensione reports for the whole input;
        /// a null input is treated as having no rows.
        /// </summary>
        private static byte[][] RiempiRighe(IEnumerable<IEnumerable<byte>> matrice)
        {
            if (matrice == null) matrice = new byte[0][];
            IEnumerable<byte>[] matr = matrice.ToArray();
            int dim = Lista.MaxDimensione(matrice), iMax = matr.Length;
            for (int i = 0; i < iMax; i++)
                matr[i] = RiempiRiga(matr[i], dim).ToArray();
            return (byte[][])matr;
        }
        private static decimal[][] RiempiRighe(IEnumerable<IEnumerable<decimal>> matrice)
        {
            if (matrice == null) matrice = new decimal[0][];
            IEnumerable<decimal>[] matr = matrice.ToArray();
            int dim = Lista.MaxDimensione(matrice), iMax = matr.Length;
            for (int i = 0; i < iMax; i++)
                matr[i] = RiempiRiga(matr[i], dim).ToArray();
            return (decimal[][])matr;
        }
        private static double[][] RiempiRighe(IEnumerable<IEnumerable<double>> matrice)
        {
            if (matrice == null) matrice = new double[0][];
            IEnumerable<double>[] matr = matrice.ToArray();
            int dim = Lista.MaxDimensione(matrice), iMax = matr.Length;
            for (int i = 0; i < iMax; i++)
                matr[i] = RiempiRiga(matr[i], dim).ToArray();
            return (double[][])matr;
        }
        private static Numero[][] RiempiRighe(IEnumerable<IEnumerable<Numero>> matrice)
        {
            if (matrice == null) matrice = new Numero[0][];
            IEnumerable<Numero>[] matr = matrice.ToArray();
            int dim = Lista.MaxDimensione(matrice), iMax = matr.Length;
            for (int i = 0; i < iMax; i++)
                matr[i] = RiempiRiga(matr[i], dim).ToArray();
            return (Numero[][])matr;
        }
        #endregion

        #region LIST
        public void CopyTo(IEnumerable<IEnumerable<Numero>> array, int arrayIndex)
        {
            Polinomio[][] copia = Converti(array);
            CopyTo(copia, arrayIndex);
            // The copied rows are written back, as numbers, into the caller's rows.
            if (array is IList<IEnumerable<Numero>> righe)
                for (int i = arrayIndex; i < arrayIndex + Count; i++)
                    righe[i] = copia[i].Select(Vettore.Costante).ToArray();
        }
        public void CopyTo(Polinomio[][] array, int arrayIndex) { lstValori.CopyTo(array, arrayIndex); }
        public IEnumerator<Polinomio[]> GetEnumerator() { return lstValori.GetEnumerator(); }
        /// <summary>
        /// Stores the converted row without padding; it is padded on the next read through Righe or
        /// an indexer.
        /// </summary>
        public void Insert(int index, IEnumerable<Numero> item)
        {
            lstValori.Insert(index, Vettore.Converti(item));
        }
        public void Insert(int index, Polinomio[] item)
        {
            lstValori.Insert(index, item);
        }
        public void Add(IEnumerable<Numero> item)
        {
            lstValori.Add(Vettore.Converti(item));
        }
        public void Add(Polinomio[] item)
        {
            lstValori.Add(item);
        }
        public bool Remove(IEnumerable<Numero> item)
        {
            // The row is matched by its values, padded to the width of the matrix.
            Polinomio[] riga = RiempiRiga(Vettore.Converti(item), Ordine.Colonne);
            // Find returns null when no row matches, and that null is then passed to the
            // reference-based Remove.
            return Remove(lstValori.Find(r => r.SequenceEqual(riga)));
        }
        public bool Remove(Polinomio[] item)
        {
            return lstValori.Remove(item);
        }
        public void RemoveAt(int index)
        {
            lstValori.RemoveAt(index);
        }
        public void Clear()
        {
            lstValori.Clear();
        }
        /// <summary>
        /// Compares by value after padding the candidate to the matrix width, so [1] matches a
        /// stored row [1,0] of a two-column matrix.
        /// </summary>
        public bool Contains(IEnumerable<Numero> item)
        {
            Polinomio[] riga = RiempiRiga(Vettore.Converti(item), Ordine.Colonne);
            return lstValori.Exists(r => r.SequenceEqual(riga));
        }
        /// <summary>
        /// Matches only the same array instance, as List.Contains does for arrays.
        /// </summary>
        public bool Contains(Polinomio[] item) { return lstValori.Contains(item); }
        #endregion

        #region CONVERSIONE
        /// <summary>
        /// Returns true for a null or empty sequence or when every entry equals zero; in the
        /// Polinomio form, null entries are ignored.
        /// </summary>
        public static bool isVettoreNullo(IEnumerable<Polinomio> vettore)
        {
            if (vettore != null)
                foreach (Polinomio valore in vettore)
                    if (valore != null && valore != 0)
                        return false;
            return true;
        }
        public static bool isVettoreNullo(IEnumerable<decimal> vettore)
        {
            if (vettore != null) foreach (decimal valore in vettore) if (valore != 0) return false;
            return true;
        }
        public static bool isVettoreNullo(IEnumerable<double> vettore)
        {
            if (vettore != null) foreach (double valore in vettore) if (valore != 0) return false;
            return true;
        }
        public static bool isVettoreNullo(IEnumerable<byte> vettore)
        {
            if (vettore != null) foreach (byte valore in vettore) if (valore != 0) return false;
            return true;
        }
        /// <summary>
        /// Converts each row through Vettore.Converti and keeps row lengths as given. A null input
        /// gives an empty array.
        /// </summary>
        public static Polinomio[][] Converti(IEnumerable<IEnumerable<byte>> matrice)
        {
            List<Polinomio[]> matr = new List<Polinomio[]>();
            if (matrice != null)
            {
                int iMax = matrice.Count();
                IEnumerable<byte>[] riga = matrice.ToArray();
                for (int i = 0; i < iMax; i++) matr.Add(Vettore.Converti(riga[i]));
            }
            return matr.ToArray();
        }
        public static Polinomio[][] Converti(IEnumerable<IEnumerable<decimal>> matrice)
        {
            List<Polinomio[]> matr = new List<Polinomio[]>();
            if (matrice != null)
            {
                int iMax = matrice.Count();
                IEnumerable<decimal>[] riga = matrice.ToArray();
                for (int i = 0; i < iMax; i++) matr.Add(Vettore.Converti(riga[i]));
            }
            return matr.ToArray();
        }
        public static Polinomio[][] Converti(IEnumerable<IEnumerable<double>> matrice)
        {
            List<Polinomio[]> matr = new List<Polinomio[]>();
            if (matrice != null)
            {
                int iMax = matrice.Count();
                IEnumerable<double>[] riga = matrice.ToArray();
                for (int i = 0; i < iMax; i++) matr.Add(Vettore.Converti(riga[i]));
            }
            return matr.ToArray();
        }
        public static Polinomio[][] Converti(IEnumerable<IEnumerable<Monomio>> matrice)
        {
            List<Polinomio[]> matr = new List<Polinomio[]>();
            if (matrice != null)
            {
                int iMax = matrice.Count();
                IEnumerable<Monomio>[] riga = matrice.ToArray();
                for (int i = 0; i < iMax; i++) matr.Add(Vettore.Converti(riga[i]));
            }
            return matr.ToArray();
        }
        public static Polinomio[][] Converti(IEnumerable<IEnumerable<Numero>> matrice)
        {
            List<Polinomio[]> matr = new List<Polinomio[]>();
            if (matrice != null)
            {
                int iMax = matrice.Count();
                IEnumerable<Numero>[] riga = matrice.ToArray();
                for (int i = 0; i < iMax; i++) matr.Add(Vettore.Converti(riga[i]));
            }
            return matr.ToArray();
        }
        /// <summary>
        /// Each non-null vector contributes its Elementi as a row, unlike the Vettore[]
        /// constructor, which uses vectors as columns. Null vectors are skipped.
        /// </summary>
        public static Polinomio[][] Converti(IEnumerable<Vettore> matrice)
        {
            List<Polinomio[]> converti = new List<Polinomio[]>();
            if (matrice != null) foreach (Vettore vettore in matrice) if (vettore != null) converti.Add(vettore.Elementi);
            return converti.ToArray();
        }
        #endregion
        #endregion
        #region METODI PUBBLICI MATEMATICI
        /// <summary>
        /// Reduces the rows and discards the pivot positions.
        /// </summary>
        public static Polinomio[][] Gauss(IEnumerable<IEnumerable<Numero>> matrice, bool normalizza = false,
            bool jordan = false)
        {
            return Gauss(matrice, out _, normalizza, jordan);
        }
        /// <summary>
        /// Wraps each Numero in its own Polinomio, turns a null row into a padded empty row, and
        /// reduces the result. A null input returns null with an empty pivot array.
        /// </summary>
        public static Polinomio[][] Gauss(IEnumerable<IEnumerable<Numero>> matrice, out int[][] pivot, bool normalizza = false, bool jordan = false)
        {
            if (matrice == null)
            {
                pivot = new int[0][];
                return null;
            }
            List<Polinomio[]> lstNum = new List<Polinomio[]>();
            int maxDim = Lista.MaxDimensione(lstNum);
            foreach (IEnumerable<Numero> riga in matrice)
            {
                if (riga == null)
                {
                    lstNum.Add(RiempiRiga(new Polinomio[0], maxDim));
                    continue;
                }
                List<Polinomio> colonne = new List<Polinomio>();
                foreach (Numero valore in riga) colonne.Add(new Polinomio { valore });
                for (int i = colonne.Count; i < maxDim; i++)
                    colonne.Add(new Polinomio());
                lstNum.Add(colonne.ToArray());
            }
            // Only the rows of the reduced matrix are returned; the pivots come back through the
            // out parameter.
            return Gauss(new Matrice(lstNum.ToArray()), out pivot, normalizza, jordan).Righe;
        }
        public static Matrice Gauss(Matrice matrice, bool normalizza = false, bool jordan = false)
        {
            return Gauss(matrice, out _, normalizza, jordan);
        }
        /// <summary>
        /// Reduces the matrix to echelon form, moving down one row and one column per step. Each
        /// pivot is recorded as a pair [row, column]. Each step replaces matrice with the new
        /// Matrice that Scambia, SommaRighe or MoltiplicaRiga returns. SommaRighe and
        /// MoltiplicaRiga also write into the row arrays of the matrix they are called on,
        /// including the caller's matrix before any swap.
        /// </summary>
        public static Matrice Gauss(Matrice matrice, out int[][] pivot, bool normalizza = false, bool jordan = false)
        {
            List<int[]> pivots = new List<int[]>();
            if (matrice == null)
            {
                pivot = pivots.ToArray();
                return null;
            }
            Dimensione dim = matrice.Ordine;
            int colonna = 0, riga = 0;
            while (riga < dim.Righe)
            {
                // A zero at the current position is first replaced by swapping up the nearest
                // lower row that has a non-zero in this column.
                if (matrice[riga][colonna] == 0)
                {
                    for (int i = riga + 1; i < dim.Righe; i++)
                    {
                        if (matrice[i][colonna] != 0)
                        {
                            matrice = matrice.Scambia(i, riga, true);
                            break;
                        }
                    }
                    // If the whole column below is zero, move right to the first column with a
                    // non-zero in this row or below, bring that row up and use that column as the
                    // pivot.
                    for (int i = colonna; i < dim.Colonne && matrice[riga][colonna] == 0; i++)
                    {
                        for (int j = riga; j < dim.Righe; j++)
                        {
                            if (matrice[j][i] != 0)
                            {
                                colonna = i;
                                matrice = matrice.Scambia(j, riga, true);
                                break;
                            }
                        }
                    }
                    // When no non-zero remains at or right of colonna in this row or below, the
                    // row is skipped and the column stays the same for the next row.
                    if (matrice[riga][colonna] == 0)
                    {
                        riga++;
                        continue;
                    }
                }
                if (matrice[riga][colonna] != 0)
                {
                    // Each lower row with a non-zero in the pivot column gets −(entry/pivot) times
                    // the pivot row added. For example, a pivot of 2 and a 4 below give a factor
                    // of −2, and 4 + (−2)·2 = 0.
                    for (int i = riga + 1; i < dim.Righe; i++)
                    {
                        if (matrice[i][colonna] != 0)
                        {
                            // Before row i is eliminated, the first later row with a zero in this
                            // column is swapped into slot i. The check below then skips the zero,
                            // and the original row i, now further down, is reached later in the
                            // same loop.
                            for (int j = i + 1; j < dim.Righe; j++)
                            {
                                if (matrice[j][colonna] == 0)
                                {
                                    matrice = matrice.Scambia(j, i, true);
                                    break;
                                }
                            }
                            if (matrice[i][colonna] != 0) matrice = matrice.SommaRighe(i, riga,
                                -(matrice[i][colonna] / matrice[riga][colonna]));
                        }
                    }
                    // Only a non-zero entry is recorded as a pivot, so the pivot count equals the
                    // number of columns actually used.
                    if (matrice[riga][colonna] != 0) pivots.Add(new[] { riga, colonna });
                }
                // The column always advances and the row advances with it, so the loop ends once
                // the last column is passed, even if rows remain below.
                if (++colonna < dim.Colonne) ++riga;
                else break;
            }
            pivot = pivots.ToArray();
            // Normalisation divides each pivot row by its pivot value, computed as 1/pivot, so the
            // pivot becomes 1. Rows whose pivot is already 1 are left alone.
            if (normalizza)
            {
                Polinomio uno = new Polinomio { 1 };
                int iMax = pivots.Count();
                for (int i = 0; i < iMax; i++)
                {
                    if (matrice[pivots[i][0], pivots[i][1]] != 1)
                        matrice = matrice.MoltiplicaRiga(pivots[i][0], uno / matrice[pivots[i][0], pivots[i][1]]);
                    // The Jordan pass runs only together with normalisation. It clears every entry
                    // above the pivot by subtracting that entry times the pivot row, since somma
                    // is false; for example, a 3 above a pivot of 1 gives row − 3·pivot row, which
                    // leaves 0.
                    if (jordan)
                    {
                        for (int j = pivots[i][0] - 1; j >= 0; j--)
                            if (matrice[j][pivots[i][1]] != 0) matrice =
                                matrice.SommaRighe(j, pivots[i][0], matrice[j, pivots[i][1]], true, false);
                    }
                }
            }
            return matrice;
        }
        /// <summary>
        /// Wraps the Numero in a Polinomio and scales with that overload.
        /// </summary>
        public Matrice MoltiplicaRiga(int indice, Numero numero, bool righe = true)
        {
            return MoltiplicaRiga(indice, new Polinomio { numero }, righe);
        }
        /// <summary>
        /// When righe is false, the column is scaled inside the transposed copy and the result is
        /// turned back with Ruota. When righe is true, the arrays come from Righe, which returns
        /// the stored rows, so the scaled row is also written into this matrix. The returned matrix
        /// holds its own padded copies.
        /// </summary>
        public Matrice MoltiplicaRiga(int indice, Polinomio numero, bool righe = true)
        {
            Polinomio[][] matrice = righe ? Righe : Colonne;
            int maxIndice = righe ? Ordine.Righe : Ordine.Colonne;
            if (indice < 0 || indice >= maxIndice) throw new ArgumentOutOfRangeException(nameof(indice));
            for (int i = 0; i < matrice[indice].Length; i++) matrice[indice][i] *= numero;
            if (!righe) matrice = Ruota(matrice);
            return new Matrice(matrice);
        }
        public Matrice MoltiplicaRiga(int indice, double numero, bool righe = true)
        {
            return MoltiplicaRiga(indice, new Numero(numero), righe);
        }
        public Matrice MoltiplicaRiga(int indice, decimal numero, bool righe = true)
        {
            return MoltiplicaRiga(indice, new Numero(numero), righe);
        }
        public Matrice MoltiplicaRiga(int indice, byte numero, bool righe = true)
        {
            return MoltiplicaRiga(indice, new Numero(numero), righe);
        }
        /// <summary>
        /// Returns the transpose as a new matrix, or null for null.
        /// </summary>
        public static Matrice Ruota(Matrice matrice)
        {
            return matrice == null ? null : new Matrice(Ruota(matrice.Righe));
        }
        /// <summary>
        /// Transposes the rows, filling a null or short row's missing positions with zero. For
        /// example, [[1,2],[3]] becomes [[1,3],[2,0]]. The number of output rows comes from
        /// Lista.MaxDimensione.
        /// </summary>
        public static Numero[][] Ruota(IEnumerable<IEnumerable<Numero>> matrice)
        {
            if (matrice == null) return null;
            Numero zero = new Numero(0);
            List<Numero[]> lstMat = new List<Numero[]>();
            int max = Lista.MaxDimensione(matrice);
            for (int i = 0; i < max; i++)
            {
                List<Numero> lista = new List<Numero>();
                foreach (Numero[] riga in matrice)
                {
                    if (riga == null) lista.Add(zero);
                    else if (riga.Length <= i) lista.Add(zero);
                    else lista.Add(riga[i]);
                }
                lstMat.Add(lista.ToArray());
            }
            return lstMat.ToArray();
        }
        /// <summary>
        /// Same transposition for Polinomio rows, with empty Polinomio values as fill.
        /// </summary>
        public static Polinomio[][] Ruota(IEnumerable<IEnumerable<Polinomio>> matrice)
        {
            if (matrice == null) return null;
            List<Polinomio[]> lstMat = new List<Polinomio[]>();
            int max = Lista.MaxDimensione(matrice);
            for (int i = 0; i < max; i++)
            {
                List<Polinomio> lista = new List<Polinomio>();
                foreach (Polinomio[] riga in matrice)
                {
                    if (riga == null) lista.Add(new Polinomio());
                    else if (riga.Length <= i) lista.Add(new Polinomio());
                    else lista.Add(riga[i]);
                }
                lstMat.Add(lista.ToArray());
            }
            return lstMat.ToArray();
        }
        /// <summary>
        /// Swaps two rows, or two columns when righe is false, by swapping them in the transposed
        /// copy and transposing back. Only the outer array is reordered, so this matrix's list
        /// keeps its order. For example, swapping rows 0 and 1 of [[1,2],[3,4]] gives
        /// [[3,4],[1,2]].
        /// </summary>
        public Matrice Scambia(int indice1, int indice2, bool righe = true)
        {
            Polinomio[][] matrice = righe ? Righe : Colonne;
            int Max = matrice.Length;
            if (indice1 < 0 || indice1 >= Max) throw new ArgumentOutOfRangeException(nameof(indice1));
            if (indice2 < 0 || indice2 >= Max) throw new ArgumentOutOfRangeException(nameof(indice2));
            Polinomio[] temp = matrice[indice1];
            matrice[indice1] = matrice[indice2];
            matrice[indice2] = temp;
            Matrice result = new Matrice(matrice);
            return righe ? result : result.Ruota();
        }
        /// <summary>
        /// Adds moltiplicatore times line indice2 to line indice1, or subtracts it when somma is
        /// false; lines are columns when righe is false. For example, rows [1,2] and [3,4] with
        /// SommaRighe(1,0,−3) give a second row of [0,−2]. Max is the number of entries in one
        /// line.
        /// </summary>
        public Matrice SommaRighe(int indice1, int indice2, Polinomio moltiplicatore, bool righe = true, bool somma = true)
        {
            Polinomio[][] matrice = righe ? Righe : Colonne;
            int Max = righe ? Ordine.Colonne : Ordine.Righe;
            if (indice1 < 0 || indice1 >= matrice.Length) throw new ArgumentOutOfRangeException(nameof(indice1));
            if (indice2 < 0 || indice2 >= matrice.Length) throw new ArgumentOutOfRangeException(nameof(indice2));
            for (int i = 0; i < Max; i++)
            {
                Polinomio num = matrice[indice2][i] * moltiplicatore;
                if (!somma) num = -num;
                // With righe true the arrays come from Righe and are the stored rows, so line
                // indice1 of this matrix is changed as well as the returned copy.
                matrice[indice1][i] += num;
            }
            Matrice res = new Matrice(matrice);
            return righe ? res : res.Ruota();
        }
        /// <summary>
        /// This overload keeps the Polinomio order of righe then somma.
        /// </summary>
        public Matrice SommaRighe(int indice1, int indice2, Numero moltiplicatore, bool righe = true, bool somma = true)
        {
            return SommaRighe(indice1, indice2, new Polinomio { moltiplicatore }, righe, somma);
        }
        /// <summary>
        /// The last two parameters here are somma then righe, the reverse of the Polinomio
        /// overload; each is handed on to its own slot there.
        /// </summary>
        public Matrice SommaRighe(int indice1, int indice2, double moltiplicatore = 1, bool somma = true, bool righe = true)
        {
            return SommaRighe(indice1, indice2, new Numero(moltiplicatore), righe, somma);
        }
        public Matrice SommaRighe(int indice1, int indice2, decimal moltiplicatore, bool somma = true, bool righe = true)
        {
            return SommaRighe(indice1, indice2, new Numero(moltiplicatore), righe, somma);
        }
        public Matrice SommaRighe(int indice1, int indice2, byte moltiplicatore, bool somma = true, bool righe = true)
        {
            return SommaRighe(indice1, indice2, new Numero(moltiplicatore), righe, somma);
        }
        #endregion
        #region METODI PUBBLICI DI OVERRIDE
        /// <summary>
        /// Two matrices are equal when their Ordine matches and every pair of entries compares
        /// equal with the Polinomio != operator. Null or a non-Matrice gives false.
        /// </summary>
        public override bool Equals(object matrice)
        {
            if (matrice != null && matrice is Matrice mat && Ordine.Equals(mat.Ordine))
            {
                Polinomio[][][] righe = { Righe, mat.Righe };
                int Max = Ordine.Righe, iMax = Ordine.Colonne;
                for (int i = 0; i < Max; i++)
                    for (int j = 0; j < iMax; j++)
                        if (righe[0][i][j] != righe[1][i][j]) return false;
                return true;
            }
            return false;
        }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Writes one line per row, with entries in their own ToString form separated by single
        /// spaces and each row ending in a newline. Null rows are skipped.
        /// </summary>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder();
            foreach (Polinomio[] polinomi in Righe)
            {
                if (polinomi != null)
                {
                    int iCount = 0;
                    foreach (Polinomio polinomio in polinomi)
                    {
                        if (iCount++ > 0) str.Append(' ');
                        str.Append(polinomio.ToString());
                    }
                    str.AppendLine();
                }
            }
            return str.ToString();
        }
        #endregion
        #region OPERATORI
        /// <summary>
        /// Null plus null gives null. One null operand, or operands of different Ordine, raises
        /// DifferentSizeException. Otherwise the entries are added position by position into a new
        /// matrix.
        /// </summary>
        public static Matrice operator +(Matrice a, Matrice b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            if (a.Ordine != b.Ordine) throw new DifferentSizeException(nameof(a), nameof(b));
            Polinomio[][] A = a.Righe, B = b.Righe;
            List<Polinomio[]> result = new List<Polinomio[]>();
            int Max = a.Ordine.Colonne, iMax = a.Ordine.Righe;
            for (int i = 0; i < iMax; i++)
            {
                List<Polinomio> lista = new List<Polinomio>();
                for (int j = 0; j < Max; j++) lista.Add(A[i][j] + B[i][j]);
                result.Add(lista.ToArray());
            }
            return new Matrice(result.ToArray());
        }
        /// <summary>
        /// The size check counts b's rows and takes its width from Lista.MaxDimensione, so a ragged
        /// b is compared at its padded size before it is converted and added.
        /// </summary>
        public static Matrice operator +(Matrice a, Numero[][] b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            Dimensione dim = new Dimensione(b.Length, Lista.MaxDimensione(b));
            if (a.Ordine != dim) throw new DifferentSizeException(nameof(a), nameof(b));
            return a + new Matrice(b);
        }
        public static Matrice operator +(Matrice a, decimal[][] b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            Dimensione dim = new Dimensione(b.Length, Lista.MaxDimensione(b));
            if (a.Ordine != dim) throw new DifferentSizeException(nameof(a), nameof(b));
            return a + new Matrice(b);
        }
        public static Matrice operator +(Matrice a, double[][] b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            Dimensione dim = new Dimensione(b.Length, Lista.MaxDimensione(b));
            if (a.Ordine != dim) throw new DifferentSizeException(nameof(a), nameof(b));
            return a + new Matrice(b);
        }
        public static Matrice operator +(Matrice a, byte[][] b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            Dimensione dim = new Dimensione(b.Length, Lista.MaxDimensione(b));
            if (a.Ordine != dim) throw new DifferentSizeException(nameof(a), nameof(b));
            return a + new Matrice(b);
        }
        /// <summary>
        /// Same null and size rules as the sum, with entries subtracted position by position.
        /// </summary>
        public static Matrice operator -(Matrice a, Matrice b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            if (a.Ordine != b.Ordine) throw new DifferentSizeException(nameof(a), nameof(b));
            Polinomio[][] A = a.Righe, B = b.Righe;
            List<Polinomio[]> result = new List<Polinomio[]>();
            int Max = a.Ordine.Colonne, iMax = a.Ordine.Righe;
            for (int i = 0; i < iMax; i++)
            {
                List<Polinomio> lista = new List<Polinomio>();
                for (int j = 0; j < Max; j++) lista.Add(A[i][j] - B[i][j]);
                result.Add(lista.ToArray());
            }
            return new Matrice(result.ToArray());
        }
        public static Matrice operator -(Matrice a, Numero[][] b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            Dimensione dim = new Dimensione(b.Length, Lista.MaxDimensione(b));
            if (a.Ordine != dim) throw new DifferentSizeException(nameof(a), nameof(b));
            return a - new Matrice(b);
        }
        public static Matrice operator -(Matrice a, decimal[][] b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            Dimensione dim = new Dimensione(b.Length, Lista.MaxDimensione(b));
            if (a.Ordine != dim) throw new DifferentSizeException(nameof(a), nameof(b));
            return a - new Matrice(b);
        }
        public static Matrice operator -(Matrice a, double[][] b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            Dimensione dim = new Dimensione(b.Length, Lista.MaxDimensione(b));
            if (a.Ordine != dim) throw new DifferentSizeException(nameof(a), nameof(b));
            return a - new Matrice(b);
        }
        public static Matrice operator -(Matrice a, byte[][] b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            Dimensione dim = new Dimensione(b.Length, Lista.MaxDimensione(b));
            if (a.Ordine != dim) throw new DifferentSizeException(nameof(a), nameof(b));
            return a - new Matrice(b);
        }
        /// <summary>
        /// Requires the row count of b to equal the column count of a. Entry (i,j) is the sum over
        /// k of a[i][k]·b[k][j], and b's columns are taken once so that column j is a plain array.
        /// For example, a 2x3 matrix times a 3x2 matrix gives a 2x2 result.
        /// </summary>
        public static Matrice operator *(Matrice a, Matrice b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            if (b.Ordine.Righe != a.Ordine.Colonne) throw new DifferentSizeException(nameof(a), nameof(b));
            int maxJ = a.Ordine.Colonne;
            Dimensione ordine = new Dimensione(a.Ordine.Righe, b.Ordine.Colonne);
            Polinomio[][] matr1 = a.Righe, matr2 = b.Colonne;
            List<Polinomio[]> lstResult = new List<Polinomio[]>();
            for (int i = 0; i < ordine.Righe; i++)
            {
                List<Polinomio> righe = new List<Polinomio>();
                for (int j = 0; j < ordine.Colonne; j++)
                {
                    Polinomio val = new Polinomio();
                    for (int k = 0; k < maxJ; k++)
                        val += matr1[i][k] * matr2[j][k];
                    righe.Add(val);
                }
                lstResult.Add(righe.ToArray());
            }
            return new Matrice(lstResult.ToArray());
        }
        /// <summary>
        /// These overloads compare b's row count with a's column count before wrapping b in a
        /// Matrice and multiplying.
        /// </summary>
        public static Matrice operator *(Matrice a, byte[][] b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            if (b.Length != a.Ordine.Colonne) throw new DifferentSizeException(nameof(a), nameof(b));
            return a * new Matrice(b);
        }
        public static Matrice operator *(Matrice a, decimal[][] b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            if (b.Length != a.Ordine.Colonne) throw new DifferentSizeException(nameof(a), nameof(b));
            return a * new Matrice(b);
        }
        public static Matrice operator *(Matrice a, double[][] b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            if (b.Length != a.Ordine.Colonne) throw new DifferentSizeException(nameof(a), nameof(b));
            return a * new Matrice(b);
        }
        public static Matrice operator *(Matrice a, Numero[][] b)
        {
            if (a == null)
            {
                if (b == null) return null;
                throw new DifferentSizeException(nameof(a), nameof(b));
            }
            if (b == null) throw new DifferentSizeException(nameof(a), nameof(b));
            if (b.Length != a.Ordine.Colonne) throw new DifferentSizeException(nameof(a), nameof(b));
            return a * new Matrice(b);
        }
        /// <summary>
        /// The vector becomes a one-column matrix through the Vettore[] constructor, so the product
        /// has a single column.
        /// </summary>
        public static Matrice operator *(Matrice a, Vettore b)
        {
            return a * new Matrice(new[] { b });
        }
        /// <summary>
        /// Multiplies every entry by n. The arrays come from Righe and are m's stored rows, so m is
        /// rescaled too, and the returned matrix holds copies.
        /// </summary>
        public static Matrice operator *(Matrice m, Numero n)
        {
            if (m == null) return null;
            Polinomio[][] righe = m.Righe;
            Dimensione ordine = m.Ordine;
            for (int i = 0; i < ordine.Righe; i++)
                for (int j = 0; j < ordine.Colonne; j++)
                    righe[i][j] *= n;
            return new Matrice(righe);
        }
        public static Matrice operator *(Matrice m, double n) { return m * new Numero(n); }
        public static Matrice operator *(Matrice m, decimal n) { return m * new Numero(n); }
        public static Matrice operator *(Matrice m, byte n) { return m * new Numero(n); }
        /// <summary>
        /// A plain divisor is wrapped in a Polinomio and the Polinomio overload is used.
        /// </summary>
        public static Matrice operator /(Matrice m, double n) { return m == null ? null : m / new Polinomio { n }; }
        public static Matrice operator /(Matrice m, decimal n) { return m == null ? null : m / new Polinomio { n }; }
        public static Matrice operator /(Matrice m, byte n) { return m == null ? null : m / new Polinomio { n }; }
        /// <summary>
        /// Divides every entry by n; as in scalar multiplication, the writes go into m's stored
        /// rows.
        /// </summary>
        public static Matrice operator /(Matrice m, Numero n)
        {
            if (m == null) return null;
            Polinomio[][] righe = m.Righe;
            Dimensione ordine = m.Ordine;
            for (int i = 0; i < ordine.Righe; i++)
                for (int j = 0; j < ordine.Colonne; j++)
                    righe[i][j] /= n;
            return new Matrice(righe);
        }
        public static Matrice operator /(Matrice m, Polinomio n)
        {
            if (m == null) return null;
            Polinomio[][] righe = m.Righe;
            Dimensione ordine = m.Ordine;
            for (int i = 0; i < ordine.Righe; i++)
                for (int j = 0; j < ordine.Colonne; j++)
                    righe[i][j] /= n;
            return new Matrice(righe);
        }
        #endregion
        #region STRUCT
        /// <summary>
        /// A row and column count, each rejected when negative. The default value is 0x0.
        /// </summary>
        public struct Dimensione
        {
            private const char eX = 'x';
            private int iColonne, iRighe;
            public int Colonne { get { return iColonne; } private set { iColonne = value < 0 ? throw new NegativeException() : value; } }
            /// <summary>
            /// Equal counts make the dimension square, including 0x0.
            /// </summary>
            internal bool Quadrata { get { return Righe == Colonne; } }
            public int Righe { get { return iRighe; } private set { iRighe = value < 0 ? throw new NegativeException() : value; } }
            /// <summary>
            /// The number of cells, for example 12 for 3x4.
            /// </summary>
            public int Elementi { get { return Righe * Colonne; } }
            public Dimensione(int righe, int colonne)
            {
                iRighe = righe < 0 ? throw new NegativeException(nameof(righe)) : righe;
                iColonne = colonne < 0 ? throw new NegativeException(nameof(colonne)) : colonne;
            }
            /// <summary>
            /// The row count is the array length, and the column count comes from
            /// Lista.MaxDimensione.
            /// </summary>
            public Dimensione(Numero[][] matrice)
            {
                if (matrice == null) throw new ArgumentNullException(nameof(matrice));
                iRighe = matrice.Length;
                iColonne = Lista.MaxDimensione(matrice);
            }
            /// <summary>
            /// Parses text such as "3x4" or " 3 x 4 " into 3 rows and 4 columns. Only a lowercase x
            /// separates the parts. Anything other than exactly two integer parts raises
            /// InvalidException, and a negative count raises NegativeException from the
            /// constructor.
            /// </summary>
            public static Dimensione Carica(String dimensione)
            {
                if (String.IsNullOrEmpty(dimensione)) throw new ArgumentNullException(nameof(dimensione));
                String[] strDimensione = dimensione.Split(eX);
                if (strDimensione.Length == 2)
                {
                    if (int.TryParse(strDimensione[0].Trim(), out int righe) && int.TryParse(strDimensione[1].Trim(), out int colonne))
                        return new Dimensione(righe, colonne);
                }
                throw new InvalidException(typeof(Dimensione), nameof(dimensione));
            }
            /// <summary>
            /// Besides another Dimensione, this accepts any sequence of at most two items whose
            /// text parses as an integer. For example, new[]{3,4} equals 3x4, and {3} compares
            /// against 3x0 because the second slot stays 0. A string is a sequence of characters,
            /// so "34" also equals 3x4. A third item, a null item or unparsable text gives false.
            /// </summary>
            public override bool Equals(object dimensione)
            {
                if (dimensione != null)
                {
                    if (dimensione is IEnumerable)
                    {
                        int i = 0;
                        int[] dim = new int[2];
                        foreach (object val in (IEnumerable)dimensione)
                        {
                            if (i++ > 1 || val == null) return false;
                            if (int.TryParse(val.ToString().Trim(), out int valore)) dim[i - 1] = valore;
                            else return false;
                        }
                        return Righe == dim[0] && Colonne == dim[1];
                    }
                    if (dimensione is Dimensione d)
                    {
                        return Righe == d.Righe && Colonne == d.Colonne;
                    }
                }
                return false;
            }
            public override int GetHashCode() { return base.GetHashCode(); }
            /// <summary>
            /// Produces the same "rowsxcolumns" form that Carica reads.
            /// </summary>
            public override string ToString()
            {
                return Righe.ToString() + eX + Colonne.ToString();
            }
            public static bool operator ==(Dimensione n, Dimensione m)
            { return n.Righe == m.Righe && n.Colonne == m.Colonne; }
            public static bool operator !=(Dimensione n, Dimensione m)
            { return n.Righe != m.Righe || n.Colonne != m.Colonne; }
        }
        #endregion
        #endregion

        #region PROPRIETÀ

        #region FUNZIONI PROPRIETÀ
        /// <summary>
        /// Enumerates the stored rows as they are, without padding them first.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() { return lstValori.GetEnumerator(); }
        #endregion

        #region PUBBLICHE
        /// <summary>
        /// Both return new outer containers over the padded stored row arrays.
        /// </summary>
        public Polinomio[][] ToArray { get { return Righe; } }
        public List<Polinomio[]> ToList { get { return Righe.ToList(); } }
        /// <summary>
        /// Copies the entries into a rectangular array of size Ordine.
        /// </summary>
        public Polinomio[,] ToMatrix
        {
            get
            {
                Polinomio[][] righe = Righe;
                Dimensione ordine = Ordine;
                Polinomio[,] matrice = new Polinomio[ordine.Righe, ordine.Colonne];
                for (int i = 0; i < ordine.Righe; i++)
                    for (int j = 0; j < ordine.Colonne; j++)
                        matrice[i, j] = righe[i][j];
                return matrice;
            }
        }
        /// <summary>
        /// The collection wraps an array copy of the rows, so adding to it does not add rows to the
        /// matrix.
        /// </summary>
        public Collection<Polinomio[]> ToCollection { get { return new Collection<Polinomio[]>(Righe); } }
        /// <summary>
        /// Counts stored rows as they are, including any null or unpadded row added through Add or
        /// Insert.
        /// </summary>
        public int Count { get { return lstValori.Count; } }
        public bool IsReadOnly { get { return false; } }
        /// <summary>
        /// Same value as Count.
        /// </summary>
        public int Lenght { get { return lstValori.Count; } }
        /// <summary>
        /// Rows come from Righe.Length and columns from the length of the transposed rows, that is,
        /// the padded width. Each call recomputes that transposition.
        /// </summary>
        public Dimensione Ordine { get { return new Dimensione(Righe.Length, Colonne.Length); } }
        /// <summary>
        /// A non-square matrix raises InvalidOperationException. Sizes 1 to 3 use closed forms: the
        /// 2x2 case [[1,2],[3,4]] gives 1·4 − 2·3 = −2, and the 3x3 case sums the three down-right
        /// diagonal products and subtracts the three down-left ones. Larger sizes expand along row
        /// 0 with Lapace, which recurses into minors.
        /// </summary>
        public Polinomio Determinante
        {
            get
            {
                if (!Quadrata) throw new InvalidOperationException();
                Dimensione ordine = Ordine;
                Polinomio[][] righe = Righe;
                switch (ordine.Righe)
                {
                    case 1:
                        return righe[0][0];
                    case 2:
                        return righe[0][0] * righe[1][1] - righe[0][1] * righe[1][0];
                    case 3:
                        return righe[0][0] * righe[1][1] * righe[2][2] + righe[0][1] * righe[1][2] * righe[2][0] +
                            righe[0][2] * righe[1][0] * righe[2][1] - righe[0][2] * righe[1][1] * righe[2][0] -
                            righe[0][0] * righe[1][2] * righe[2][1] - righe[0][1] * righe[1][0] * righe[2][2];
                }
                return Lapace(this, 0);
            }
        }
        /// <summary>
        /// Tracks the column of the previous row's first non-zero. Every non-zero at or left of
        /// that column makes the test fail, and the first non-zero to its right becomes the new
        /// marker. [[1,2],[0,3]] passes, [[1,2],[4,3]] fails, and an all-zero row leaves the marker
        /// unchanged.
        /// </summary>
        public bool AScala
        {
            get
            {
                Polinomio[][] righe = Righe;
                Dimensione ordine = Ordine;
                int indicePrecedente = -1;
                for (int i = 0; i < ordine.Righe; i++)
                {
                    for (int j = 0; j < ordine.Colonne; j++)
                    {
                        if (j > indicePrecedente)
                        {
                            if (righe[i][j] != 0)
                            {
                                indicePrecedente = j;
                                break;
                            }
                        }
                        else if (righe[i][j] != 0) return false;
                    }
                }
                return true;
            }
        }
        /// <summary>
        /// Every entry off the main diagonal must be zero; non-square matrices are checked the same
        /// way.
        /// </summary>
        public bool Diagonale
        {
            get
            {
                Polinomio[][] righe = Righe;
                Dimensione ordine = Ordine;
                for (int i = 0; i < ordine.Righe; i++)
                    for (int j = 0; j < ordine.Colonne; j++)
                    {
                        if (i == j) continue;
                        if (righe[i][j] != 0) return false;
                    }
                return true;
            }
        }
        public bool Quadrata { get { return Ordine.Quadrata; } }
        /// <summary>
        /// The inner loop stops at the diagonal, so only positions with j &lt; i are compared with
        /// their mirror, and each pair is checked once. In a 3x3 matrix these are (1,0), (2,0) and
        /// (2,1).
        /// </summary>
        public bool Simmetrica
        {
            get
            {
                if (!Quadrata) return false;
                Polinomio[][] matrice = Righe;
                Dimensione ordine = Ordine;
                for (int i = 0; i < ordine.Righe; i++)
                    for (int j = 0; j < ordine.Colonne; j++)
                    {
                        if (i == j) break;
                        if (matrice[i][j] != matrice[j][i]) return false;
                    }
                return true;
            }
        }
        /// <summary>
        /// For a matrix already in echelon form, the rank is the number of rows with at least one
        /// non-zero; otherwise the matrix is reduced first.
        /// </summary>
        public int Rango
        {
            get
            {
                if (AScala)
                {
                    int rango = 0;
                    foreach (Polinomio[] righe in Righe)
                    {
                        if (righe != null)
                        {
                            foreach (Polinomio valori in righe)
                            {
                                if (valori != 0)
                                {
                                    rango++;
                                    break;
                                }
                            }
                        }
                    }
                    return rango;
                }
                // The rank of the reduction is its count of pivots.
                Gauss(this, out int[][] pivot);
                return pivot.Length;
            }
        }
        public Polinomio[,] Elementi { get { return ToMatrix; } }
        /// <summary>
        /// Recomputed by transposing Righe on every read.
        /// </summary>
        public Polinomio[][] Colonne { get { return Ruota(Righe); } }
        /// <summary>
        /// The getter pads every stored row in place, then returns a new outer array holding the
        /// stored row arrays themselves. The setter clears the rows, skips null rows and pads the
        /// others to the width Lista.MaxDimensione reports.
        /// </summary>
        public Polinomio[][] Righe
        {
            get
            {
                int max = lstValori.Count;
                for (int i = 0; i < max; i++)
                    RiempiRiga(i);
                return lstValori.ToArray();
            }
            set
            {
                lstValori.Clear();
                if (value != null)
                {
                    int dimensione = Lista.MaxDimensione(value);
                    foreach (Polinomio[] righe in value) if (righe != null) lstValori.Add(RiempiRiga(righe, dimensione));
                }
            }
        }
        /// <summary>
        /// Set pads the stored row first, so a column index inside the padded width can be written
        /// even if the row was shorter.
        /// </summary>
        public Polinomio this[int idRiga, int idColonna]
        {
            get { return this[idRiga][idColonna]; }
            set { lstValori[idRiga] = RiempiRiga(idRiga); lstValori[idRiga][idColonna] = value; }
        }
        /// <summary>
        /// Builds one Vettore per column.
        /// </summary>
        public Vettore[] Vettori
        {
            get
            {
                List<Vettore> vettori = new List<Vettore>();
                foreach (Polinomio[] righe in Colonne) if (righe != null) vettori.Add(new Vettore(righe));
                return vettori.ToArray();
            }
        }
        /// <summary>
        /// Returns the transpose as a new matrix and leaves this one unchanged.
        /// </summary>
        public Matrice Ruota() { return Ruota(this); }
        #endregion
        #endregion
    }
    #endregion
}
