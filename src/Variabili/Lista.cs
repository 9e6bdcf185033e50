using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Zalmevo.Variabili
{

  /// <summary>
  /// Static helpers that work on any sequence, including the item sequence of Lista&lt;TipoChiave,
  /// TipoElemento&gt;.
  /// </summary>
  public static class Lista
  {
    /// <summary>
    /// Search for max array size in array
    /// </summary>
    /// <param name="array"></param>
    public static int MaxDimensione(IEnumerable<IEnumerable> array)
    {
      // Stays 0 when the input is null, empty, or holds only null sequences.
      int res = 0;

      if (array != null)
      {
        foreach (IEnumerable i in array)
        {
          if (i != null)
          {
            // Cast<object> lets a non-generic sequence be counted. It walks the whole sequence, so
            // a lazy sequence is enumerated once here.
            int count = i.Cast<object>().Count();

            if (count > res) res = count;
          }
        }
      }

      return res;
    }

    /// <summary>
    /// Invert data in array (eg. a, b -> b, a)
    /// </summary>
    /// <param name="array"></param>
    /// <returns></returns>
    public static Object[] Inverti(Object[] array)
    {
      int len = array.Count();

      for (int i = 0; i < len / 2; i++)
      {
        Object tmp = array[len - 1 - i];

        array[len - 1 - i] = array[i];
        array[i] = tmp;
      }

      return array;
    }

    /// <summary>
    /// Invert data in array (eg. a, b -> b, a)
    /// </summary>
    /// <param name="list"></param>
    /// <returns></returns>
    public static List<Object> Inverti(List<Object> list)
    {
      int len = list.Count();

      for (int i = 0; i < len / 2; i++)
      {
        Object tmp = list[len - 1 - i];

        list[len - 1 - i] = list[i];
        list[i] = tmp;
      }

      return list;
    }

    /// <summary>
    /// Check if all values in an array are null or empty
    /// </summary>
    /// <param name="array"></param>
    public static bool IsNullOrEmpty(IEnumerable array)
    {
      //Check if null
      if (array != null)
      {
        // A string is itself IEnumerable, so it goes down the recursive branch and is checked
        // character by character. Any non-empty string therefore counts as a value.
        foreach (Object i in array)
        {
          //Check if null
          if (i != null)
          {
            //Check if Enumerable or string
            if (i is IEnumerable)
            {
              //Recursion
              if (!IsNullOrEmpty((IEnumerable)i)) return false;
            }
            else if (!string.IsNullOrEmpty(i.ToString()))
            {
              // The first non-empty scalar ends the scan. Null entries and nested empty sequences
              // are skipped.
              return false;
            }
          }
        }
      }

      //Variable null or empty
      return true;
    }
  }

  /// <summary>
  /// Indexed list (key and item)
  /// </summary>
  public class Lista<TipoChiave, TipoElemento> : IEnumerable<TipoElemento>, IList<TipoElemento>
  {
    #region ----VARIABLES----

    /// <summary>
    /// Invariant: both lists always have the same length, and key i belongs to item i. Every method
    /// that adds, inserts or removes must change both lists at the same index.
    /// </summary>
    private readonly List<TipoChiave> lstChiavi = new List<TipoChiave>();
    private readonly List<TipoElemento> lstElementi = new List<TipoElemento>();

    #endregion ----VARIABLES----

    #region ----PROPERTIES----

    /// <summary>
    /// Get keys list
    /// </summary>
    public TipoChiave[] Keys
    {
      get { return lstChiavi.ToArray(); }
    }

    /// <summary>
    /// Get values list
    /// </summary>
    public TipoElemento[] Values
    {
      get { return lstElementi.ToArray(); }
    }

    /// <summary>
    /// Get value by index
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public TipoElemento this[int index]
    {
      get
      {
        return lstElementi[index];
      }
      set
      {
        lstElementi[index] = value;
      }
    }

    /// <summary>
    /// Get values by key
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public TipoElemento[] this[TipoChiave key]
    {
      get
      {
        List<TipoElemento> res = new List<TipoElemento>();
        int len = Count;
        // The lists are copied to arrays, so the loop reads a fixed copy of the list as it was
        // when the loop started.
        TipoChiave[] lstKey = lstChiavi.ToArray();
        TipoElemento[] lstValue = lstElementi.ToArray();

        for (int i = 0; i < len; i++)
        {
          // Keys are compared with Equals. Add and Insert reject null keys, so lstKey[i] is never
          // null here.
          if (lstKey[i].Equals(key))
          {
            res.Add(lstValue[i]);
          }
        }

        return res.ToArray();
      }
      set
      {
        if (value == null) throw new ArgumentNullException();

        int len = this.Count;
        int lenVal = value.Length;
        TipoChiave[] lstKey = lstChiavi.ToArray();

        // Matching positions are filled in order from value, and the loop stops once value is used
        // up. Example: keys a, b, a with value [x, y] set positions 0 and 2 to x and y. Extra
        // values beyond the number of matches are ignored.
        for (int i = 0, valIndex = 0; i < len; i++)
        {
          if (lstKey[i].Equals(key))
          {
            lstElementi[i] = value[valIndex++];

            if (valIndex >= lenVal) return;
          }
        }
      }
    }

    /// <summary>
    /// Get Collection with all item values
    /// </summary>
    public System.Collections.ObjectModel.Collection<TipoElemento> ToCollection
    {
      get
      {
        System.Collections.ObjectModel.Collection<TipoElemento> res =
          new System.Collections.ObjectModel.Collection<TipoElemento>();

        foreach (TipoElemento i in lstElementi)
        {
          res.Add(i);
        }

        return res;
      }
    }

    public List<TipoElemento> ToList
    {
      get { return lstElementi.ToList(); }
    }

    public TipoElemento[] ToArray
    {
      get { return lstElementi.ToArray(); }
    }

    /// <summary>
    /// Get Dictionary
    /// </summary>
    public Dictionary<TipoChiave, TipoElemento> ToDictionary
    {
      get
      {
        Dictionary<TipoChiave, TipoElemento> res =
          new Dictionary<TipoChiave, TipoElemento>();

        int len = Count;
        TipoChiave[] lstKey = lstChiavi.ToArray();
        TipoElemento[] lstValue = lstElementi.ToArray();

        for (int i = 0; i < len; i++)
        {
          // Dictionary.Add throws ArgumentException on a repeated key, so this conversion fails as
          // soon as a key appears twice.
          res.Add(lstKey[i], lstValue[i]);
        }

        return res;
      }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    /// <summary>
    /// Check if current variable has items or not
    /// </summary>
    /// <returns></returns>
    public bool IsNullOrEmpty
    {
      get { return Lista.IsNullOrEmpty(this); }
    }

    public int Count
    {
      get { return lstElementi.Count; }
    }

    public int Length
    {
      get { return lstElementi.Count; }
    }

    #endregion ----PROPERTIES----

    #region ----COSTRUTTORI----

    public Lista()
    {
    }

    #endregion ----COSTRUTTORI----

    #region ----METODI----

    /// <summary>
    /// Check if there's any item
    /// </summary>
    public bool Any()
    {
      return lstElementi.Any();
    }

    /// <summary>
    /// Search TipoElemento in the current IndexList
    /// </summary>
    /// <param name="item"></param>
    /// <returns></returns>
    public bool Contains(TipoElemento item)
    {
      return lstElementi.Contains(item);
    }

    /// <summary>
    /// Search TipoChiave in the current IndexList
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public bool ContainsKey(TipoChiave key)
    {
      return lstChiavi.Contains(key);
    }

    /// <summary>
    /// Get the TipoElemento element with TipoChiave key
    /// </summary>
    /// <param name="chiave"></param>
    /// <returns>TipoElemento</returns>
    public TipoElemento getElemento(TipoChiave chiave)
    {
      // IndexOf returns -1 for an absent key, so the indexer then throws
      // ArgumentOutOfRangeException.
      return lstElementi[IndexOf(chiave)];
    }

    /// <summary>
    /// Get the TipoElemento element with index
    /// </summary>
    /// <param name="indice"></param>
    /// <returns>TipoElemento</returns>
    public TipoElemento getElemento(int indice)
    {
      return lstElementi[indice];
    }

    /// <summary>
    /// Get the TipoChiave element with index
    /// </summary>
    /// <param name="indice"></param>
    /// <returns>TipoChiave</returns>
    public TipoChiave getChiave(int indice)
    {
      return lstChiavi[indice];
    }

    /// <summary>
    /// Get keys
    /// </summary>
    /// <param name="elemento"></param>
    /// <returns></returns>
    public TipoChiave[] getChiavi(TipoElemento elemento)
    {
      List<TipoChiave> res = new List<TipoChiave>();
      int len = Count;
      TipoElemento[] lstElement = lstElementi.ToArray();
      TipoChiave[] lstKey = lstChiavi.ToArray();

      for (int i = 0; i < len; i++)
      {
        // Items are compared with Equals, so a null item stored in the list throws
        // NullReferenceException here.
        if (lstElement[i].Equals(elemento))
        {
          res.Add(lstKey[i]);
        }
      }

      return res.ToArray();
    }

    /// <summary>
    /// Search all elements in the current IndexList
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public int[] AllIndexOf(TipoChiave key)
    {
      List<int> res = new List<int>();
      int len = Count;
      TipoChiave[] lstKey = lstChiavi.ToArray();

      for (int i = 0; i < len; i++)
      {
        if (lstKey[i].Equals(key))
        {
          res.Add(i);
        }
      }

      return res.ToArray();
    }

    /// <summary>
    /// Search all elements in the current IndexList
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public int[] AllIndexOf(TipoElemento key)
    {
      List<int> res = new List<int>();
      int len = Count;
      TipoElemento[] lstItem = lstElementi.ToArray();

      for (int i = 0; i < len; i++)
      {
        if (lstItem[i].Equals(key))
        {
          res.Add(i);
        }
      }

      return res.ToArray();
    }

    /// <summary>
    /// Search the first element containing the key in the current IndexList
    /// </summary>
    /// <param name="key"></param>
    /// <returns>int</returns>
    public int IndexOf(TipoChiave key)
    {
      return lstChiavi.IndexOf(key);
    }

    /// <summary>
    /// Search the first element containing the item in the current IndexList
    /// </summary>
    /// <param name="item"></param>
    /// <returns>int</returns>
    public int IndexOf(TipoElemento item)
    {
      return lstElementi.IndexOf(item);
    }

    #region ----IEnumerable----

    /// <summary>
    /// Enumeration yields items only. Keys are reached through Keys or getChiave.
    /// </summary>
    public IEnumerator<TipoElemento> GetEnumerator()
    {
      return ((IEnumerable<TipoElemento>)lstElementi).GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return ((IEnumerable)lstElementi).GetEnumerator();
    }

    #endregion ----IEnumerable----

    #region ----IList----

    /// <summary>
    /// Insert <paramref name="item"/> in <paramref name="index"/> position and maintain the original key in  <paramref name="index"/> position
    /// </summary>
    /// <param name="index"></param>
    /// <param name="item"></param>
    public void Insert(int index, TipoElemento item)
    {
      // The key now at index is reused, so index must be below Count and this overload cannot
      // append. After the call the same key sits at index and at index + 1.
      Insert(index, item, lstChiavi[index]);
    }

    /// <summary>
    /// Insert <paramref name="item"/> and <paramref name="key"/> in <paramref name="index"/> position
    /// </summary>
    /// <param name="key"></param>
    /// <param name="item"></param>
    /// <param name="index"></param>
    public void Insert(int index, TipoElemento item, TipoChiave key)
    {
      if (key == null) throw new ArgumentNullException("key");

      // Both lists are inserted at the same index, which keeps each key paired with its item.
      lstElementi.Insert(index, item);
      lstChiavi.Insert(index, key);
    }

    /// <summary>
    /// Add item with the last key
    /// </summary>
    /// <param name="item"></param>
    public void Add(TipoElemento item)
    {
      // Last throws InvalidOperationException on an empty list, so the first item must go through
      // Add(key, item).
      Add(lstChiavi.Last(), item);
    }

    /// <summary>
    /// Add <paramref name="item"/> and <paramref name="key"/>
    /// </summary>
    /// <param name="key"></param>
    /// <param name="item"></param>
    public void Add(TipoChiave key, TipoElemento item)
    {
      if (key == null) throw new ArgumentNullException("key");

      lstChiavi.Add(key);
      lstElementi.Add(item);
    }

    public void CopyTo(TipoChiave[] array, int arrayIndex)
    {
      lstChiavi.CopyTo(array, arrayIndex);
    }

    public void CopyTo(TipoElemento[] array, int arrayIndex)
    {
      lstElementi.CopyTo(array, arrayIndex);
    }

    /// <summary>
    /// Remove item and key (important is key!!!)
    /// </summary>
    /// <param name="index"></param>
    public void RemoveAt(int index)
    {
      // Removing at the same index from both lists keeps the pairing intact.
      lstElementi.RemoveAt(index);
      lstChiavi.RemoveAt(index);
    }

    /// <summary>
    /// Remove item and key (use only if key isn't important, else use "remove")
    /// </summary>
    /// <param name="chiave"></param>
    public void RemoveAt(TipoChiave chiave, Boolean primo = true)
    {
      // When primo is true only the first matching key is removed; when it is false every entry
      // with that key is removed.
      while (lstChiavi.Contains(chiave))
      {
        RemoveAt(lstChiavi.IndexOf(chiave));

        if (primo) break;
      }
    }

    public bool Remove(TipoElemento item)
    {
      if (lstElementi.Contains(item))
      {
        // Only the first equal item is removed, together with its own key.
        RemoveAt(lstElementi.IndexOf(item));
        return true;
      }
      else return false;
    }

    #endregion ----IList----

    /// <summary>
    /// Remove all data
    /// </summary>
    public void Clear()
    {
      lstElementi.Clear();
      lstChiavi.Clear();
    }

    #endregion ----METODI----

    #region ----SISTEMA----

    public override string ToString()
    {
      System.Text.StringBuilder res = new System.Text.StringBuilder();
      String separatoreItem = Etichette.cSlash[2].ToString();
      String separatoreKV = Etichette.cPunti[1].ToString();
      int max = lstElementi.Count;

      for (int i = 0; i < max; i++)
      {
        if (i > 0) res.Append(separatoreItem);

        // Each entry is written as key, separator, item. A null item adds nothing after the
        // separator.
        res.Append(lstChiavi[i] + separatoreKV + lstElementi[i]);
      }

      return res.ToString();
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    #endregion ----SISTEMA----
  }
}
