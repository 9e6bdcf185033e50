using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace Zalmevo.Matematica.Algebra
{
    /// <summary>
    /// Il polinomio.
    /// </summary>
    public class Polinomio : IEnumerable<Monomio>, IList<Monomio>, IDictionary<string, Numero>
    {
        #region Costruttore
        public Polinomio()
        {
            // Every new polynomial starts with a constant term under the empty key, with
            // coefficient 0. Several operators rely on this: the subtraction by a number and the
            // comparisons against a number read or write this[string.Empty], which fails if that
            // entry is missing.
            Add(string.Empty, (byte)0);
        }
        #endregion

        /// <summary>
        /// This is the backing store for the list, dictionary and enumeration views. Each
        /// monomial's Variabile is its dictionary key. The Add, Insert and operator paths merge
        /// like terms, so a key normally appears once.
        /// </summary>
        private readonly List<Monomio> lstMonomi = new List<Monomio>();
        
        #region Proprietà

        #region IDictionary<string, Numero> Members

        /// <summary>
        /// This is the dictionary view. It reads a coefficient by exact variable name, and the
        /// setter replaces the whole monomial instead of mutating it.
        /// </summary>
        public Numero this[string key]
        {
            get
            {
                // For a missing key, IndexOf gives -1, and indexing the array with -1 throws. The
                // key is matched exactly, without trimming.
                return Values.ToArray()[Keys.ToList().IndexOf(key)];
            }
            set
            {
                // The setter never adds a key. It only overwrites the first monomial whose
                // Variabile equals key.
                var i = lstMonomi.Count;
                for (int j = 0; j < i; j++)
                {
                    if (lstMonomi[j].Variabile == key)
                    {
                        lstMonomi[j] = new Monomio(value, key);
                        return;
                    }
                }
                // This is reached only when no monomial has this exact key, so "+=" or "-=" on a
                // missing key ends here.
                throw new IndexOutOfRangeException(key);
            }
        }
        #endregion

        #region IList<Monomio> Members

        public Monomio this[int index]
        {
            get => lstMonomi[index];
            set => lstMonomi[index] = value;
        }

        #endregion

        #region ICollection<Monomio> Members

        /// <summary>
        /// Numero di monomi contenuti nel polinomio.
        /// </summary>
        public int Count => lstMonomi.Count;

        /// <summary>
        /// Numero di monomi contenuti nel polinomio.
        /// </summary>
        public int Lenght => lstMonomi.Count;

        /// <summary>
        /// Valore della proprietà IsReadOnly.
        /// </summary>
        public bool IsReadOnly => false;

        /// <summary>
        /// Il polinomio nella forma ICollection(Monomio).
        /// </summary>
        public ICollection<Monomio> ToCollection => lstMonomi.ToArray();
        #endregion

        #region IDictionary<string, string> Members

        /// <summary>
        /// Le variabili del polinomio, con 0 o più valori.
        /// </summary>
        public ICollection<string> Keys
        {
            get
            {
                var lst = new List<string>();
                foreach (var item in lstMonomi)
                    lst.Add(item.Variabile);
                return lst.ToArray();
            }
        }

        /// <summary>
        /// I coefficienti dei vari monomi del polinomio.
        /// </summary>
        public ICollection<Numero> Values
        {
            get
            {
                var lst = new List<Numero>();
                foreach (var item in lstMonomi)
                    lst.Add(item.Coefficiente);
                return lst.ToArray();
            }
        }
        
        /// <summary>
        /// Converte l'oggetto in un System.Collections.Generic.Dictionary.
        /// </summary>
        public Dictionary<string, Numero> ToDictionary
        {
            get
            {
                var res = new Dictionary<string, Numero>();
                foreach (var item in lstMonomi)
                {
                    // Blank or null variables collapse to the empty key, and the others are
                    // trimmed. So " x" and "x" end up in the same entry.
                    var key = string.IsNullOrWhiteSpace(item.Variabile) ? string.Empty : item.Variabile.Trim();
                    // Duplicate keys are merged by summing. For example, monomials x:2 and " x":3
                    // give the single entry x:5.
                    if (res.ContainsKey(key))
                        res[key] += item.Coefficiente;
                    else
                        res.Add(key, item.Coefficiente);
                }
                return res;
            }
        }

        #endregion

        #endregion

        #region Metodi pubblici
        
        #region IEnumerable<KeyValuePair<string, Numero>> Members

        /// <summary>
        /// Enumerating the polynomial through this public method goes through ToDictionary. foreach
        /// over the polynomial therefore yields merged KeyValuePair entries, not Monomio items.
        /// </summary>
        public IEnumerator<KeyValuePair<string, Numero>> GetEnumerator() => ToDictionary.GetEnumerator();

        /// <summary>
        /// The non-generic enumerator yields the raw stored monomials, with no merging.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => lstMonomi.GetEnumerator();

        IEnumerator<Monomio> IEnumerable<Monomio>.GetEnumerator() => lstMonomi.GetEnumerator();
        
        #endregion

        #region IList<Monomio> Members

        public int IndexOf(Monomio item) => lstMonomi.IndexOf(item);

        /// <summary>
        /// Ricerca l'indice del monomio relativo alla chiave ricercata.
        /// </summary>
        /// <param name="key">Chiave del monomio da ricercare.</param>
        /// <returns>Se la chiave esiste restituisce l'indice ricercato, altrimenti -1.</returns>
        public int IndexOfKey(string key) => Keys.ToList().IndexOf(key);

        #endregion

        #region IDictionary<string, Numero> Members

        public bool TryGetValue(string key, out Numero value)
        {
            // value starts at zero, so a false result still leaves a usable number in it.
            value = new Numero((byte)0);
            // A null or blank key returns false, even though the constant term is stored under the
            // empty key. Use ContainsKey(string.Empty) to reach the constant term.
            if (key is null)
            {
                return false;
            }
            else if (string.IsNullOrEmpty(key.Trim()))
            {
                return false;
            }
            key = key.Trim();
            // The key is already trimmed here, so ContainsKey does not normalise it a second time.
            return ContainsKey(key, out value);
        }

        #endregion

        #region ICollection<Monomio> members

        /// <summary>
        /// Libera la lista dei monomi.
        /// </summary>
        public void Clear() => lstMonomi.Clear();

        /// <summary>
        /// The pair is wrapped as a monomial, so the match depends on how Monomio compares, which
        /// lstMonomi.Contains uses.
        /// </summary>
        public bool Contains(KeyValuePair<string, Numero> item) => Contains(new Monomio(item.Value, item.Key));

        public bool Contains(Monomio item) => lstMonomi.Contains(item);
        
        /// <summary>
        /// Restituisce un valore booleano indicante l'esistenza o meno di un determinato argomento tra i valori del dizionario.
        /// </summary>
        /// <param name="item">Valore da ricercare.</param>
        /// <returns>Il valore booleano di risposta.</returns>
        public bool Contains(Numero item) => Contains(item, out string _);

        /// <summary>
        /// Restituisce un valore booleano indicante l'esistenza o meno di un determinato argomento tra i valori del dizionario.
        /// <param name="item">Valore da ricercare.</param>
        /// <param name="key">Chiave relativa al valore ricercato.</param>
        /// <returns>Il valore booleano di risposta.</returns>
        /// </summary>
        public bool Contains(Numero item, out string key)
        {
            // The search runs over merged coefficients. With x:2 and x:3 stored, Contains(5) is
            // true and Contains(2) is false.
            var dic = ToDictionary;
            bool bRes = dic.Values.Contains(item);
            // This returns the key of the first merged entry holding the value, or null when none
            // does.
            key = bRes ? dic.Keys.ToArray()[dic.Values.ToList().IndexOf(item)] : null;
            return bRes;
        }

        #endregion

        #region IDictionary<string, Polinomio> Members

        /// <summary>
        /// Metodo ContainsKey(string).
        /// </summary>
        /// <param name="key">Chiave da ricercare nel dizionario.</param>
        /// <returns>Il valore booleano di risposta.</returns>
        public bool ContainsKey(string key) => ContainsKey(key, out Numero _);

        /// <summary>
        /// Metodo ContainsKey(string).
        /// </summary>
        /// <param name="key">Chiave da ricercare nel dizionario.</param>
        /// <param name="item">Eventuale valore associato alla chiave.</param>
        /// <returns>Il valore booleani di risposta.</returns>
        public bool ContainsKey(string key, out Numero item)
        {
            // A null or whitespace key is looked up as the empty key, which is the constant term.
            // Other keys are trimmed before the exact comparison.
            key = string.IsNullOrWhiteSpace(key) ? string.Empty : key.Trim();
            var bCont = false;
            foreach (var monomio in lstMonomi)
                if (monomio.Variabile == key)
                {
                    bCont = true;
                    break;
                }
            // When the key is absent, item is default(Numero). The indexer is called only after
            // the key is known to exist, because the indexer throws on a miss.
            item = !bCont ? default(Numero) : this[key];
            return bCont;
        }

        /// <summary>
        /// Metodo Add(item).
        /// </summary>
        /// <param name="key">Variabile.</param>
        /// <param name="value">Valore del coefficiente relativo alla variabile.</param>
        public void Add(string key, byte value) => Add(key, new Numero(value));

        /// <summary>
        /// Metodo Add(item).
        /// </summary>
        /// <param name="key">Variabile.</param>
        /// <param name="value">Valore del coefficiente relativo alla variabile.</param>
        public void Add(string key, double value) => Add(key, new Numero(value));

        /// <summary>
        /// Metodo Add(item).
        /// </summary>
        /// <param name="key">Variabile.</param>
        /// <param name="value">Valore del coefficiente relativo alla variabile.</param>
        public void Add(string key, decimal value) => Add(key, new Numero(value));

        /// <summary>
        /// Metodo Add(item).
        /// </summary>
        /// <param name="key">Variabile.</param>
        /// <param name="value">Valore del coefficiente relativo alla variabile.</param>
        public void Add(string key, Numero value)
        {
            // Null or empty becomes the empty key. Whitespace-only text is trimmed to the empty
            // key on the next line.
            key = string.IsNullOrEmpty(key) ? string.Empty : key.Trim();
            // An existing key gets the value added to its coefficient, so like terms merge instead
            // of adding a second monomial.
            if (ContainsKey(key = key.Trim()))
                this[key] += value;
            else
                lstMonomi.Add(new Monomio(value, key));
        }

        #endregion

        #region ICollection<Monomio> Members

        /// <summary>
        /// Metodo Add(item).
        /// </summary>
        /// <param name="item">Monomio da aggiungere alla lista.</param>
        public void Add(Monomio item)
        {
            // Unlike Add(string, Numero), the variable is not trimmed here. "x " and "x" are
            // treated as different keys.
            if (Keys.Contains(item.Variabile))
                this[item.Variabile] += item.Coefficiente;
            else
                lstMonomi.Add(item);
        }
        #endregion

        #region ICollection<KeyValuePair<string, Numero>> Members

        /// <summary>
        /// Metodo Add(item).
        /// </summary>
        /// <param name="item">Variabile e coefficiente correlati.</param>
        public void Add(KeyValuePair<string, byte> item) => Add(item.Key, new Numero(item.Value));

        /// <summary>
        /// Metodo Add(item).
        /// </summary>
        /// <param name="item">Variabile e coefficiente correlati.</param>
        public void Add(KeyValuePair<string, double> item) => Add(item.Key, new Numero(item.Value));

        /// <summary>
        /// Metodo Add(item).
        /// </summary>
        /// <param name="item">Variabile e coefficiente correlati.</param>
        public void Add(KeyValuePair<string, decimal> item) => Add(item.Key, new Numero(item.Value));

        /// <summary>
        /// Metodo Add(item).
        /// </summary>
        /// <param name="item">Variabile e coefficiente correlati.</param>
        public void Add(KeyValuePair<string, Numero> item) => Add(item.Key, item.Value);
        #endregion

        #region Add(Numero)

        /// <summary>
        /// Metodo Add(item) considerando l'item copme se avesse una chiave vuota e ne sommasse l'eventuale risultato a un qualsiasi risultato pre-esistente.
        /// </summary>
        /// <param name="item">Elemento(coefficiente/numero) da aggiungere al polinomio.</param>
        public void Add(byte item) => Add(new Numero(item));

        /// <summary>
        /// Metodo Add(item) considerando l'item copme se avesse una chiave vuota e ne sommasse l'eventuale risultato a un qualsiasi risultato pre-esistente.
        /// </summary>
        /// <param name="item">Elemento(coefficiente/numero) da aggiungere al polinomio.</param>
        public void Add(double item) => Add(new Numero(item));

        /// <summary>
        /// Metodo Add(item) considerando l'item copme se avesse una chiave vuota e ne sommasse l'eventuale risultato a un qualsiasi risultato pre-esistente.
        /// </summary>
        /// <param name="item">Elemento(coefficiente/numero) da aggiungere al polinomio.</param>
        public void Add(decimal item) => Add(new Numero(item));

        /// <summary>
        /// Metodo Add(item) considerando l'item copme se avesse una chiave vuota e ne sommasse l'eventuale risultato a un qualsiasi risultato pre-esistente.
        /// </summary>
        /// <param name="item">Elemento(coefficiente/numero) da aggiungere al polinomio.</param>
        public void Add(Numero item) => Add(string.Empty, item);

        #endregion
        
        #region Copyto

        /// <summary>
        /// Copia gli elementi di array a partire da un dato indice di arrayIndex.
        /// </summary>
        /// <param name="array">Array in cui copiare gli elementi.</param>
        /// <param name="arrayIndex">Indice relativo ad array da cui iniziare la copia.</param>
        public void CopyTo(KeyValuePair<string, Numero>[] array, int arrayIndex)
        {
            if (array is null)
                return;
            foreach (var item in lstMonomi)
                array[arrayIndex++] = item.ToKeyValuePair;
        }

        /// <summary>
        /// Copia gli elementi di array a partire da un dato indice di arrayIndex.
        /// </summary>
        /// <param name="array">Array in cui copiare gli elementi.</param>
        /// <param name="arrayIndex">Indice relativo ad array da cui iniziare la copia.</param>
        public void CopyTo(Monomio[] array, int arrayIndex)
        {
            if (array is null)
                return;
            lstMonomi.CopyTo(array, arrayIndex);
        }

        #endregion

        #region Insert

        /// <summary>
        /// Inserisce un elemento all'indice indicato.
        /// </summary>
        /// <param name="index">Indice.</param>
        /// <param name="item">Monomio.</param>
        public void Insert(int index, Monomio item)
        {
            // When the key already exists, the coefficient is merged and index is ignored.
            // Otherwise index follows List.Insert rules, from 0 up to Count.
            if (Keys.Contains(item.Variabile))
                this[item.Variabile] += item.Coefficiente;
            else
                lstMonomi.Insert(index, item);
        }

        /// <summary>
        /// Inserisce un elemento all'indice indicato.
        /// </summary>
        /// <param name="index">Indice.</param>
        /// <param name="item">
        /// Numero adottato come coefficiente di un monomio sarà inserito all'indice indicato della lista di monomi.
        /// </param>
        public void Insert(int index, Numero item, string key = "")
        {
            // An empty or null key becomes the constant term. Other keys are trimmed, but
            // whitespace-only text trims to the empty key as well.
            key = string.IsNullOrEmpty(key) ? string.Empty : key.Trim();
            // An existing key is merged into its current position, and index is not used.
            if (Keys.Contains(key))
                this[key] += item;
            else
                lstMonomi.Insert(index, new Monomio(item, key));
        }
        #endregion

        #region RemoveAt

        /// <summary>
        /// Rimuove il valore associato alla chiave key presente nel dizionario.
        /// </summary>
        /// <param name="key">Chiave associata al valore da rimuovere nel dizionario.</param>
        public bool Remove(string key)
        {
            // Blank keys target the constant term. Only the first monomial with a matching key is
            // removed.
            key = string.IsNullOrWhiteSpace(key) ? string.Empty : key.Trim();
            var i = lstMonomi.Count;
            for (int j = 0; j < i; j++)
            {
                if (lstMonomi[j].Variabile == key)
                {
                    lstMonomi.RemoveAt(j);
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region Remove

        /// <summary>
        /// Rimuove, se presente nella lista, un particolare monomio.
        /// </summary>
        /// <param name="item">Monomio da rimuovere.</param>
        public bool Remove(KeyValuePair<string, Numero> item)
        {

            // The pair is removed only when the key exists and its stored coefficient equals
            // item.Value. A partial match leaves the polynomial unchanged.
            if (Keys.Contains(item.Key))
                if (this[item.Key] == item.Value)
                {
                    // The removal is done by position, using the first index whose key matches
                    // exactly.
                    RemoveAt(IndexOfKey(item.Key));
                    return true;
                }
            return false;
        }

        public bool Remove(Monomio item) => lstMonomi.Remove(item);

        #endregion

        public void RemoveAt(int index) => lstMonomi.RemoveAt(index);

        #endregion

        #region Equals/==/!=

        public override int GetHashCode() => base.GetHashCode();
        /// <summary>
        /// Serve per testare se due oggetti sono uguali.
        /// </summary>
        public override bool Equals(object polinomio)
        {
            // This equality has a side effect. When this polynomial has no constant term, a zero
            // one is added to it.
            if (polinomio is null)
                return false;
            // The zero constant term makes a polynomial with no "" entry compare the same way as a
            // freshly built one, which always has one.
            if (!ContainsKey(string.Empty))
                Add(string.Empty, (byte)0);
            // For another polynomial, every merged pair it enumerates must be present as a
            // monomial in this one, and every one of this one in it.
            if (polinomio is Polinomio altro)
            {
                foreach (var item in altro)
                    if (!Contains(item))
                        return false;
                foreach (var item in this)
                    if (!altro.Contains(item))
                        return false;
                return true;
            }
            else if (polinomio is Numero num)
            {
                // A number equals the polynomial only when every key is the empty key and the
                // constant term equals the number.
                foreach (var item in Keys)
                    if (!string.IsNullOrEmpty(item))
                        return false;
                if (ContainsKey(string.Empty))
                    return num == this[string.Empty];
                return false;
            }
            // Any other object is compared through its text. If the text parses as a double, the
            // constant-only rule above applies. Otherwise both printed forms must be identical.
            var res = polinomio.ToString();
            if (double.TryParse(res, out double dbl))
            {
                foreach (var item in Keys)
                    if (!string.IsNullOrEmpty(item))
                        return false;
                if (ContainsKey(string.Empty))
                    return this[string.Empty] == dbl;
                return false;
            }
            return ToString() == res;
        }

        /// <summary>
        /// Restituisce il polinomio in forma esplicita.
        /// </summary>
        public override string ToString()
        {
            // This builds the explicit form from the merged entries. Terms that print as "0" are
            // skipped, and the result falls back to "0" when nothing remains.
            var sb = new StringBuilder();
            var a = 0;
            foreach (var item in this)
            {
                // Each merged pair is turned back into a monomial, so its formatting comes from
                // Monomio.ToString.
                var termine = new Monomio(item).ToString().Trim();
                // Zero terms, including the default constant term, are left out. For example,
                // {"":0, x:3} prints only the x term.
                if (item.Value == 0d)
                    continue;
                // A "+" is inserted only between terms, and only when the next term starts with a
                // letter or digit. A term starting with "-" keeps its own sign as the separator.
                if (a++ > 0)
                    if (char.IsLetterOrDigit(termine[0]))
                        sb.Append("+");
                sb.Append(termine);
            }
            var pol = sb.ToString();
            // An empty polynomial, or one whose terms are all zero, prints as "0". The arithmetic
            // operators test for this text to detect the zero polynomial.
            if (string.IsNullOrEmpty(pol.Trim()))
                pol = "0";
            return pol;
        }

        /// <summary>
        /// Serve per testare se due oggetti sono uguali.
        /// </summary>
        public static bool operator ==(Polinomio a, Polinomio b)
        {
            // Two nulls are equal, and one null against a non-null is unequal, so Equals is never
            // called on null.
            if (a is null || b is null)
                return a is null && b is null;
            return a.Equals(b);
        }

        /// <summary>
        /// Serve per testare se due oggetti sono uguali.
        /// </summary>
        public static bool operator ==(Polinomio a, byte b) => a.Equals(b);

        /// <summary>
        /// Serve per testare se due oggetti sono uguali.
        /// </summary>
        public static bool operator ==(Polinomio a, double b) => a.Equals(b);
        
        /// <summary>
        /// Serve per testare se due oggetti sono uguali.
        /// </summary>
        public static bool operator ==(Polinomio a, decimal b) => a.Equals(b);

        /// <summary>
        /// Serve per testare se due oggetti sono uguali.
        /// </summary>
        public static bool operator ==(Polinomio a, Numero b) => a.Equals(b);
        
        /// <summary>
        /// Serve per testare se due oggetti sono diversi.
        /// </summary>
        public static bool operator !=(Polinomio a, Polinomio b)
        {
            // The null handling mirrors ==, so != stays its exact negation.
            if (a is null && b is null)
                return false;
            if ((a is object && b is null) || (a is null && b is object))
                return true;
            return !a.Equals(b);
        }

        /// <summary>
        /// Serve per testare se due oggetti sono diversi.
        /// </summary>
        public static bool operator !=(Polinomio a, byte b) => !a.Equals(b);

        /// <summary>
        /// Serve per testare se due oggetti sono diversi.
        /// </summary>
        public static bool operator !=(Polinomio a, double b) => !a.Equals(b);

        /// <summary>
        /// Serve per testare se due oggetti sono diversi.
        /// </summary>
        public static bool operator !=(Polinomio a, decimal b) => !a.Equals(b);

        /// <summary>
        /// Serve per testare se due oggetti sono diversi.
        /// </summary>
        public static bool operator !=(Polinomio a, Numero b) => !a.Equals(b);

        #region maggiore/minore
        
        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore maggiore di quello di b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator >(Polinomio a, Polinomio b)
        {
            // Both operands are modified: a missing constant term is added with value 0 to each
            // side.
            if (!a.ContainsKey(string.Empty))
                a.Add(string.Empty, (byte)0);
            if (!b.ContainsKey(string.Empty))
                b.Add(string.Empty, (byte)0);
            // Every key of a must exist in b. Keys that are only in b are not checked here.
            foreach (var item in a.Keys)
                if (!b.ContainsKey(item))
                    throw new InvalidOperationException("Non si possono fare paragoni tra polinomi con differenti variabili.");
            // This is a vote, not a total order. Each key adds +1 when a's coefficient is strictly
            // greater, -1 when it is smaller and nothing when they are equal, and the result needs
            // a positive total.
            var res = 0;
            foreach (var item in a)
                res += a[item.Key] > b[item.Key] ? 1 : a[item.Key] < b[item.Key] ? -1 : 0;
            // For example, with a={"":0, x:3} and b={"":0, x:1}, the constant term votes 0 and x
            // votes +1. The total is 1, so the result is true.
            return res > 0;
        }

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore maggiore di il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator >(Polinomio a, byte b) => a > new Numero(b);
        
        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore maggiore di il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator >(Polinomio a, double b) => a > new Numero(b);
        

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore maggiore di il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator >(Polinomio a, decimal b) => a > new Numero(b);


        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore maggiore de il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator >(Polinomio a, Numero b)
        {
            // Unlike >=, this does not add a missing constant term. A polynomial without one
            // throws instead.
            if (!a.ContainsKey(string.Empty))
                throw new InvalidOperationException("Non si possono fare paragoni tra polinomi con variabili ed un numero.");
            // Any non-empty variable makes the comparison with a plain number invalid.
            foreach (var item in a.Keys)
                if (!string.IsNullOrEmpty(item))
                    throw new InvalidOperationException("Non si possono fare paragoni tra polinomi con variabili ed un numero.");
            return a[string.Empty] > b;
        }

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore maggiore o uguale a quello di b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator >=(Polinomio a, Polinomio b)
        {
            // Like >, this fills in zero constant terms on both operands before comparing, so the
            // operands are modified.
            if(!a.ContainsKey(string.Empty))
                a.Add(string.Empty, (byte)0);
            if (!b.ContainsKey(string.Empty))
                b.Add(string.Empty, (byte)0);
            foreach (var item in a.Keys)
                if (!b.ContainsKey(item))
                    throw new InvalidOperationException("Non si possono fare paragoni tra polinomi con differenti variabili.");
            var res = 0;
            foreach (var item in a)
                res += a[item.Key] >= b[item.Key] ? 1 : -1;
            return res > 0;
        }

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore maggiore o uguale a il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator >=(Polinomio a, byte b) => a >= new Numero(b);

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore maggiore o uguale a il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator >=(Polinomio a, double b) => a >= new Numero(b);

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore maggiore o uguale a il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator >=(Polinomio a, decimal b) => a >= new Numero(b);

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore maggiore o uguale a il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator >=(Polinomio a, Numero b)
        {
            // This adds a zero constant term to a when it is missing, so a polynomial with no
            // terms compares as 0.
            if (!a.ContainsKey(string.Empty))
                a.Add(string.Empty, (byte)0);
            foreach (var item in a.Keys)
                if (!string.IsNullOrEmpty(item))
                    throw new InvalidOperationException("Non si possono fare paragoni tra polinomi con variabili ed un numero.");
            return a[string.Empty] >= b;
        }

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore minore di quello di b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator <(Polinomio a, Polinomio b)
        {
            // Unlike >, >= and <=, this does not add the constant term to either operand. If a
            // holds "" and b lacks it, the key check throws.
            foreach (var item in a.Keys)
                if (!b.ContainsKey(item))
                    throw new InvalidOperationException("Non si possono fare paragoni tra polinomi con differenti variabili.");
            var res = 0;
            foreach (var item in a)
                res += a[item.Key] < b[item.Key] ? 1 : a[item.Key] > b[item.Key] ? -1 : 0;
            return res > 0;
        }

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore minore di il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator <(Polinomio a, byte b) => a < new Numero(b);

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore minore di il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator <(Polinomio a, double b) => a < new Numero(b);

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore minore di il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator <(Polinomio a, decimal b) => a < new Numero(b);

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore minore di il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator <(Polinomio a, Numero b)
        {
            // A polynomial without a constant term throws here. It is not treated as 0.
            if (!a.ContainsKey(string.Empty))
                throw new InvalidOperationException("Non si possono fare paragoni tra polinomi con variabili ed un numero.");
            foreach (var item in a.Keys)
                if (!string.IsNullOrEmpty(item))
                    throw new InvalidOperationException("Non si possono fare paragoni tra polinomi con variabili ed un numero.");
            return a[string.Empty] < b;
        }

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore minore o uguale di quello di b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator <=(Polinomio a, Polinomio b)
        {
            // The constant-term fill-in and the +1/-1 vote work as in >=, using <= for each key.
            if (!a.ContainsKey(string.Empty))
                a.Add(string.Empty, (byte)0);
            if (!b.ContainsKey(string.Empty))
                b.Add(string.Empty, (byte)0);
            foreach (var item in a.Keys)
                if (!b.ContainsKey(item))
                    throw new InvalidOperationException("Non si possono fare paragoni tra polinomi con differenti variabili.");
            var res = 0;
            foreach (var item in a)
                res += a[item.Key] <= b[item.Key] ? 1 : -1;
            return res > 0;
        }

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore minore o uguale a il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator <=(Polinomio a, byte b) => a <= new Numero(b);

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore minore o uguale a il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>

        public static bool operator <=(Polinomio a, double b) => a <= new Numero(b);

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore minore o uguale a il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>

        public static bool operator <=(Polinomio a, decimal b) => a <= new Numero(b);

        /// <summary>
        /// Serve per indicare se un polinomio a ha un valore minore o uguale a il numero b.
        /// In fase di verifica i polinomio sovragnaranno i monomi simili.
        /// Polinomi con differenti variabili possono essere gestiti a discrezione dell'utente.
        /// <para>Default action: System.InvalidOperationException.</para>
        /// </summary>
        public static bool operator <=(Polinomio a, Numero b)
        {
            // A missing constant term is added with value 0 before the check, which modifies a.
            if (!a.ContainsKey(string.Empty))
                a.Add(string.Empty, (byte)0);
            foreach (var item in a.Keys)
                if (!string.IsNullOrEmpty(item))
                    throw new InvalidOperationException("Non si possono fare paragoni tra polinomi con variabili ed un numero.");
            return a[string.Empty] <= b;
        }

        #endregion

        #endregion

        #region Operatori algebrici

        #region +

        /// <summary>
        /// Serve per sommare due polinomi. Se uno dei due polinomi dovesse essere null, 
        /// l'operazione farà in modo da sommare un polinomio vuoto oppure "0" se dovessero essere nulli entrambe.
        /// </summary>
        public static Polinomio operator +(Polinomio a, Polinomio b)
        {
            // A null operand counts as zero. The terms of both are merged into a new polynomial,
            // so neither operand is changed and the result is never one of them.
            var res = new Polinomio();
            if (a is object)
                foreach (var item in a)
                    res.Add(item);
            if (b is object)
                foreach (var item in b)
                    res.Add(item);
            return res;
        }

        /// <summary>
        /// Serve per sommare il suddetto polinomio con un valore numerico.
        /// Il valore numerico verrà inserito tra i monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator +(Polinomio a, byte n)
        {
            // The number is summed into the constant term of a, which is changed and returned.
            a.Add(string.Empty, n);
            return a;
        }

        /// <summary>
        /// Serve per sommare il suddetto polinomio con un valore numerico.
        /// Il valore numerico verrà inserito tra i monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator +(Polinomio a, double n)
        {
            a.Add(string.Empty, n);
            return a;
        }

        /// <summary>
        /// Serve per sommare il suddetto polinomio con un valore numerico.
        /// Il valore numerico verrà inserito tra i monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator +(Polinomio a, decimal n)
        {
            a.Add(string.Empty, n);
            return a;
        }

        /// <summary>
        /// Serve per sommare il suddetto polinomio con un valore numerico.
        /// Il valore numerico verrà inserito tra i monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator +(Polinomio a, Numero n)
        {
            a.Add(string.Empty, n);
            return a;
        }

        #endregion

        #region -

        /// <summary>
        /// Serve per invertire il segno di tutti i monomi.
        /// </summary>
        public static Polinomio operator -(Polinomio a)
        {
            // The result is a new polynomial, so the operand is left unchanged. The constructor's
            // zero constant term absorbs a's constant term through Add.
            var res = new Polinomio();
            foreach (var item in a)
                res.Add(new Monomio(-item.Value, item.Key));
            return res;
        }

        /// <summary>
        /// Serve per sottrarre due polinomi. Se uno dei due polinomi dovesse essere null, 
        /// l'operazione farà in modo da sommare un polinomio vuoto oppure "0" se dovessero essere nulli entrambe.
        /// </summary>
        public static Polinomio operator -(Polinomio a, Polinomio b)
        {
            // a plus the opposite of b: a new polynomial, with neither operand changed.
            return a + -(b ?? new Polinomio());
        }
        
        /// <summary>
        /// Serve per sottrarre al suddetto polinomio un valore numerico.
        /// Il valore numerico verrà sottratto dai monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator -(Polinomio a, byte n) => a - new Numero(n);

        /// <summary>
        /// Serve per sottrarre al suddetto polinomio un valore numerico.
        /// Il valore numerico verrà sottratto dai monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator -(Polinomio a, double n) => a - new Numero(n);

        /// <summary>
        /// Serve per sottrarre al suddetto polinomio un valore numerico.
        /// Il valore numerico verrà sottratto dai monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator -(Polinomio a, decimal n) => a - new Numero(n);

        /// <summary>
        /// Serve per sottrarre al suddetto polinomio un valore numerico.
        /// Il valore numerico verrà sottratto dai monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator -(Polinomio a, Numero n)
        {
            // a[string.Empty] needs a constant term. Every polynomial built by the constructor has
            // one, so a null a is replaced by a fresh polynomial.
            if (a is null)
                a = new Polinomio();
            // The indexer setter throws if the constant term was removed earlier, for example
            // through Remove("") or Clear.
            a[string.Empty] -= n;
            return a;
        }

        #endregion

        #region *
        
        /// <summary>
        /// Serve per moltiplicare due polinomi. Se uno dei due polinomi dovesse essere null verrà considerato come polinomio vuoto.
        /// </summary>
        public static Polinomio operator *(Polinomio a, Polinomio b)
        {
            //sistema se uno dei polinomi è nullo
            if (a is null)
                a = new Polinomio();
            if (b is null)
                b = new Polinomio();
            // The shortcuts compare printed text, so "zero" means every term prints as "0".
            var zero = "0";
            var res = new Polinomio();
            // A zero factor gives a new polynomial that holds only the zero constant term.
            if (a.ToString() == zero || b.ToString() == zero)
                return res;
            //sistema se uno dei polinomi è 1
            var uno = "1";
            // When a factor prints as "1", the other operand instance is returned as is, not a
            // copy.
            if (a.ToString() == uno)
                return b;
            if (b.ToString() == uno)
                return a;
            //caso in cui tutti e 2 sono maggiori di 1 e diversi da zero.
            //procede a moltiplicare il primo polinomio per ciascun monomio del secondo polinomio 
            //ciclicamente fino ad esaurire i monomi.
            foreach (var termineB in b)
                if (termineB.ToString() != zero && termineB.ToString() != uno)
                    foreach (var termineA in a)
                        if (termineA.ToString() != zero && termineA.ToString() != uno)
                            res.Add(new Monomio(termineB) * new Monomio(termineA));
            // The partial products were merged by Add as they were produced, so like terms are
            // combined.
            return res;
        }

        /// <summary>
        /// Serve per moltiplicare il suddetto polinomio con un valore numerico.
        /// Il valore numerico verrà inserito tra i monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator *(Polinomio a, byte n) => a * new Polinomio { { string.Empty, n } };

        /// <summary>
        /// Serve per moltiplicare il suddetto polinomio con un valore numerico.
        /// Il valore numerico verrà inserito tra i monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator *(Polinomio a, double n) => a * new Polinomio { { string.Empty, n } };

        /// <summary>
        /// Serve per moltiplicare il suddetto polinomio con un valore numerico.
        /// Il valore numerico verrà inserito tra i monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator *(Polinomio a, decimal n) => a * new Polinomio { { string.Empty, n } };

        /// <summary>
        /// Serve per moltiplicare il suddetto polinomio con un valore numerico.
        /// Il valore numerico verrà inserito tra i monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator *(Polinomio a, Numero n) => a * new Polinomio { { string.Empty, n } };

        #endregion

        #region /
        
        /// <summary>
        /// Serve per dividere due polinomi. Per il seguente metodo il primo polinomio sarà il polinomio da dividere,
        /// mentre il secondo sarà il divisore.
        /// </summary>
        public static Polinomio operator /(Polinomio a, Polinomio b)
        {
            //sistema se uno dei polinomi è nullo
            if (a is null)
                a = new Polinomio();
            // A null operand becomes a polynomial that prints as "0", so the result is the zero
            // polynomial.
            if (b is null)
                b = new Polinomio();
            var zero = "0";
            var res = new Polinomio();
            // A zero dividend or divisor returns a new zero polynomial instead of dividing.
            if (a.ToString() == zero || b.ToString() == zero)
                return res;
            // A divisor of two or more non-zero terms divides by long division. The leading term,
            // of highest degree and then of first letters in order, of what is left is divided by
            // the divisor's leading term, which throws when it does not divide, as with a monomial.
            Func<Polinomio, Monomio> guida = p => p.lstMonomi.Where(m => m.Coefficiente != 0)
                .OrderByDescending(m => m.Variabile.Length).ThenByDescending(m => string.Concat(m.Variabile.OrderBy(c => c)), StringComparer.Ordinal).First();
            if (b.lstMonomi.Count(m => m.Coefficiente != 0) > 1)
            {
                var resto = a;
                while (resto.ToString() != zero)
                {
                    var primo = guida(resto);
                    var quoziente = primo / guida(b);
                    res.Add(quoziente);
                    resto = resto - new Polinomio { primo } - new Polinomio { quoziente } * (b - new Polinomio { guida(b) });
                }
                return res;
            }
            //caso in cui tutti e 2 sono diversi da zero.
            var pri = a.Lenght;
            // The term counts are read once before the loops, and the loops read the backing lists
            // of a and b directly.
            var sec = b.Lenght;
            for (int j = 0; j < sec; j++)
            {
                var mon2 = b.lstMonomi[j];
                // Divisor terms with a zero coefficient are skipped, so the constant term of 0
                // added by the constructor is never a divisor.
                if (mon2.Coefficiente != 0)
                    for (int i = 0; i < pri; i++)
                    {
                        var mon1 = a.lstMonomi[i];
                        // Zero dividend terms are skipped as well. Every non-zero term of a is
                        // divided by the one non-zero term of b, and the quotients are summed into
                        // res.
                        if (mon1.Coefficiente != 0)
                            res.Add(mon1 / mon2);
                    }
            }
            // For example, a={"":0, x:6} divided by the number 2 (built as {"":2}) gives the
            // single quotient x:6/2, merged into res.
            return res;
        }

        /// <summary>
        /// Serve per dividere il suddetto polinomio con un valore numerico.
        /// Il valore numerico verrà inserito tra i monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator /(Polinomio a, byte n) => a / new Polinomio { { string.Empty, n } };

        /// <summary>
        /// Serve per dividere il suddetto polinomio con un valore numerico.
        /// Il valore numerico verrà inserito tra i monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator /(Polinomio a, double n) => a / new Polinomio { { string.Empty, n } };

        /// <summary>
        /// Serve per dividere il suddetto polinomio con un valore numerico.
        /// Il valore numerico verrà inserito tra i monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator /(Polinomio a, decimal n) => a / new Polinomio { { string.Empty, n } };

        /// <summary>
        /// Serve per dividere il suddetto polinomio con un valore numerico.
        /// Il valore numerico verrà inserito tra i monomi del polinomio con una variabile vuota.
        /// </summary>
        public static Polinomio operator /(Polinomio a, Numero n) => a / new Polinomio { { string.Empty, n } };

        #endregion

        #endregion
    }
}
