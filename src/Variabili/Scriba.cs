using System;
using System.Text;
using System.Collections.Generic;

namespace Zalmevo.Variabili
{
    /// <summary>
    /// Alternativa alla classe <see cref="StringBuilder"/>.
    /// </summary>
    [Serializable]
    public class Scriba
    {
        //Public
        /// <summary>
        /// Ritorna la <see cref="Stringa"/> convertita in <see cref="byte[]"/>.
        /// </summary>
        public byte[] ToByteArray => Encoding.UTF8.GetBytes(Stringa);
        /// <summary>
        /// Ritorna la lunghezza della <see cref="Stringa"/>.
        /// </summary>
        public int Length => getNumeroCaratteri(Stringa);
        /// <summary>
        /// Ritorna il numero delle parole della <see cref="Stringa"/>.
        /// </summary>
        public int NumeroParole => getNumeroParole(Stringa);
        /// <summary>
        /// Ritorna tutte le parole della <see cref="Stringa"/>.
        /// </summary>
        public string[] Parole => getParole(Stringa, false);
        /// <summary>
        /// Ritorna tutte le righe della <see cref="Stringa"/>.
        /// </summary>
        public string[] Righe => Scriba.MultiLinea(Stringa);
        /// <summary>
        /// Contiene la Stringa appesa.
        /// </summary>
        public string Stringa
        {
            // Each read builds a new string from the buffer, so callers that read this repeatedly
            // in a loop pay for a copy each time.
            get => Scrittore.ToString();
            set
            {
                //Pulisce la Stringa corrente
                Scrittore.Clear();
                //Se il valore non risulta vuoto
                if (!string.IsNullOrEmpty(value))
                {
                    // Null or empty input leaves the buffer cleared rather than throwing, so
                    // assigning null is the same as calling Pulisci.
                    Scrittore.Append(value);
                }
            }
        }

        //Private
        private readonly StringBuilder Scrittore = new StringBuilder();

        //Costruttori
        /// <summary>
        /// Inizializza la classe per creare una Stringa.
        /// </summary>
        public Scriba(string stringa = "")
        {
            // The default argument empty string routes through the Stringa setter, which clears
            // and appends nothing.
            Stringa = stringa;
        }
        /// <summary>
        /// Inizializza la classe per creare una Stringa.
        /// </summary>
        public Scriba(StringBuilder stringa)
            : this(stringa.ToString())
        {
            //base()
        }

        //Ricerca
        /// <summary>
        /// Cerca il testo all'interno del valore specificato.
        /// </summary>
        public static bool Cerca(string testo, string cercato)
        {
            return Cerca(testo, cercato, out _, out _);
        }
        /// <summary>
        /// Cerca il testo all'interno del valore specificato.
        /// </summary>
        /// <param name="presenze">Numero delle occorenze trovate.</param>
        public static bool Cerca(string testo, string cercato, out int presenze)
        {
            return Cerca(testo, cercato, out _, out presenze);
        }
        /// <summary>
        /// Cerca il testo all'interno del valore specificato.
        /// </summary>
        /// <param name="indici">Ritorna gli indici delle parole trovate.</param>
        public static bool Cerca(string testo, string cercato, out int[] indici)
        {
            return Cerca(testo, cercato, out indici, out _);
        }
        /// <summary>
        /// Cerca il testo all'interno del valore specificato.
        /// </summary>
        /// <param name="indici">Ritorna gli indici delle parole trovate.</param>
        /// <param name="presenze">Numero delle occorenze trovate.</param>
        public static bool Cerca(string testo, string cercato, out int[] indici, out int presenze)
        {
            presenze = 0;
            indici = new int[0];
            //Controlli
            if (cercato == null)
            {
                return false;
            }
            // The searched word is trimmed and lowercased once here, and each word in the text is
            // lowercased in the loop, so matching ignores case but not accents or culture rules.
            cercato = cercato.Trim().ToLower();
            if (string.IsNullOrEmpty(cercato))
            {
                return false;
            }
            List<int> Indici = new List<int>();
            List<string> Str = new List<string>();
            // Words are taken without punctuation, so a search for "casa" matches "casa," in the
            // text; the returned indices refer to this punctuation-free split, not to the split
            // used by getFrammento.
            string[] Parole = Scriba.getParole(testo);
            int Lung = Parole.Length;
            bool Esito = false;
            for(int i = 0; i < Lung; i++)
            {
                //Memorizza sia la presenza che l'indice
                if (Parole[i].Trim().ToLower() == cercato)
                {
                    // Every matching position is kept, so duplicates in the text produce one index
                    // each and presenze always equals indici.Length.
                    Indici.Add(i);
                    presenze++;
                    Esito = true;
                }
            }
            //Inserisce gli indici ritornati
            indici = Indici.ToArray();
            return Esito;
        }

        /// <summary>
        /// Ritorna parole vicino ad un'altra.
        /// </summary>
        public string getFrammento(int indice, int precedenti, int successive)
        {
            return getFrammento(Stringa, indice, precedenti, successive);
        }
        /// <summary>
        /// Ritorna parole vicino ad un'altra.
        /// </summary>
        public static string getFrammento(string testo, int indice, int precedenti, int successive)
        {
            if (testo == null)
            {
                throw new ArgumentNullException(nameof(testo));
            }
            // Trimming happens before the emptiness check, so a text of only spaces is rejected
            // with the same exception as null.
            testo = testo.Trim();
            if (string.IsNullOrEmpty(testo))
            {
                throw new ArgumentNullException(nameof(testo));
            }
            //Collection
            string[] Parole = getParole(testo, true);
            int Lunghezza = Parole.Length;
            // A negative indice passes this check and fails later when Parole[indice] is read.
            if (!(indice < Lunghezza))
            {
                throw new ArgumentOutOfRangeException(nameof(indice));
            }
            //Procede a scrivere
            StringBuilder Str = new StringBuilder();
            // With indice 2 and five words before it, the range starts at -3, and the negative
            // positions are skipped below.
            int[] Indice = new int[] { indice - precedenti, indice + successive };
            //Parole precedenti
            for (int i = Indice[0], n = 0; i < indice; i++)
            {
                if (i < 0 || i >= Lunghezza)
                {
                    continue;
                }
                //Parola
                if (n++ > 0) { Str.Append(" "); }
                Str.Append(Parole[i]);
            }
            //Parola corrente
            Str.Append(" " + Parole[indice] + " ");
            //Parole successive
            for (int i = indice + 1, n = 0; i <= Indice[1]; i++)
            {
                if (i >= Lunghezza)
                {
                    break;
                }
                if (n++ > 0) { Str.Append(" "); }
                Str.Append(Parole[i]);
            }
            return Str.ToString();
        }
        
        /// <summary>
        /// Fornisce il numero delle parole del testo, specificato.
        /// </summary>
        public static int getNumeroParole(string stringa)
        {
            // Punctuation is kept here, so tokens made only of symbols still count as words.
            return getParole(stringa, true).Length;
        }
        /// <summary>
        /// Fornisce il numero dei caratteri delle parole del testo, specificato.
        /// </summary>
        public static int getNumeroCaratteri(string stringa)
        {
            return string.IsNullOrEmpty(stringa) ? 0 : stringa.Length;
        }
        /// <summary>
        /// Separa le parole del testo.
        /// </summary>
        public static string[] getParole(string stringa, bool punteggiatura = false)
        {
            //Se il valore passato è null, ritorna un array di tipo string vuoto.
            if (stringa == null)
            {
                // Null and blank input both give an empty array, so callers can iterate the result
                // without a null check.
                return new string[0];
            }
            stringa = stringa.Trim();
            if (string.IsNullOrEmpty(stringa))
            {
                return new string[0];
            }
            //Procede a scrivere le parole
            char[] Filtro = new char[] { ' ', Etichette.cApici[0], '\n' };
            // Empty entries are dropped, so "a  b" yields two elements.
            string[] Parole = stringa.Trim().Split(Filtro, StringSplitOptions.RemoveEmptyEntries);
            int Lunghezza = Parole.Length;
            for (int i = 0; i < Lunghezza; i++)
            {
                Parole[i] = Parole[i].Trim();
                //Se non sono richiesti segni di punteggiatura, li pulisce
                if (!punteggiatura)
                {
                    string Parola = Parole[i];
                    int Lung = Parola.Length;
                    for (int n = 0; n < Lung; n++)
                    {
                        //Pulisce i caratteri che non sono lettere
                        char Corrente = Parola[n];
                        if (!Char.IsLetter(Corrente))
                        {
                            // Replace strips every occurrence of the character from the whole
                            // word, not just at position n; the loop still reads the original
                            // Parola, so later positions stay valid. For "l'alba!" the result is
                            // "lalba".
                            Parole[i] = Parole[i].Replace(Corrente.ToString(), string.Empty);
                        }
                    }
                }
            }
            return Parole;
        }

        //Ricerca righe
        /// <summary>
        /// Ritorna la riga più lunga o più corta del testo, a seconda del parametro specificato.
        /// </summary>
        public string getMaxMinRiga(bool max = true)
        {
            // Lines come from the Righe property, which splits on line feed after dropping
            // carriage returns.
            return Scriba.MaxMinRiga(Righe, max);
        }
        /// <summary>
        /// Ritorna la riga più lunga o più corta del testo, a seconda del parametro specificato.
        /// </summary>
        public string getMaxMinRiga(out int lunghezza, out int indice, bool max = true)
        {
            return Scriba.MaxMinRiga(Righe, out lunghezza, out indice, max);
        }
        /// <summary>
        /// Seleziona automaticamente tra la riga più lunga e quella più corta.
        /// </summary>
        public static string MaxMinRiga(string[] testo, bool max = true)
        {
            return MaxMinRiga(testo, out _, out _, max);
        }
        /// <summary>
        /// Seleziona automaticamente tra la riga più lunga e quella più corta.
        /// </summary>
        public static string MaxMinRiga(string[] testo, out int lunghezza, out int indice, bool max = true)
        {
            //Controlli
            if (testo == null)
            {
                throw new ArgumentNullException(nameof(testo));
            }
            int Lunghezza = testo.Length;
            if (Lunghezza <= 0)
            {
                // An empty array is rejected, but an array of only null or blank lines returns an
                // empty string with lunghezza and indice left at -1.
                throw new Errori.EmptyArrayException(nameof(testo));
            }
            //Imposta l'iterazione
            lunghezza = -1;
            indice = -1;
            string Restituito = string.Empty;
            int i = 0;
            while (i < Lunghezza)
            {
                //Se la riga è null, la salta, altrimenti il metodo fallisce
                if (testo[i] == null)
                {
                    i++;
                    continue;
                }
                //La salta se risulta vuota
                if (string.IsNullOrEmpty(testo[i].Trim()))
                {
                    i++;
                    continue;
                }
                //Il risultato iniziale è sempre quello corretto
                if (lunghezza != -1 && indice != -1 && !string.IsNullOrEmpty(Restituito))
                {
                    //Sostituisce la riga solo se più lunga di quella memorizzata
                    if (max && lunghezza < testo[i].Length)
                    {
                        Restituito = testo[i];
                        lunghezza = Restituito.Length;
                        indice = i;
                    }
                    //Stessa cosa per il minimo
                    else if (!max && lunghezza > testo[i].Length)
                    {
                        Restituito = testo[i];
                        lunghezza = Restituito.Length;
                        indice = i;
                    }
                }
                else
                {
                    Restituito = testo[i];
                    lunghezza = Restituito.Length;
                    indice = i;
                }
                i++;
            }
            return Restituito;
        }

        /// <summary>
        /// Pulisce i caratteri della Scriba cancellando la stringa.
        /// </summary>
        public void Pulisci()
        {
            //Pulisce la stringa
            Scrittore.Clear();
        }

        /// <summary>
        /// Indica se un carattere è presente nella <see cref="string"/>.
        /// </summary>
        public static bool IsNullOrEmpty(char[] stringa)
        {
            //Se il valore è diverso da null, controlla se la stringa è vuota
            if (stringa != null)
            {
                // Converting to a string means an array of length zero counts as empty, while an
                // array holding only whitespace characters does not.
                return string.IsNullOrEmpty(new string(stringa));
            }
            return true;
        }
        /// <summary>
        /// Indica se un carattere è presente nella <see cref="string"/>.
        /// </summary>
        public static bool IsNullOrEmpty(string stringa)
        {
            return string.IsNullOrEmpty(stringa);
        }
        /// <summary>
        /// Indica se un carattere è presente nella <see cref="string"/>.
        /// </summary>
        public static bool IsNullOrEmpty(Scriba stringa)
        {
            //Se il valore è diverso da null, controlla se la stringa è vuota
            if ((object)stringa != null)
            {
                // The cast to object avoids calling the overloaded == operator, which would call
                // Equals on a null reference.
                return string.IsNullOrEmpty(stringa.ToString());
            }
            return true;
        }
        /// <summary>
        /// Indica se un carattere è presente nella <see cref="string"/>.
        /// </summary>
        public static bool IsNullOrEmpty(StringBuilder stringa)
        {
            //Se il valore è diverso da null, controlla se la stringa è vuota
            if (stringa != null)
            {
                return string.IsNullOrEmpty(stringa.ToString());
            }
            return true;
        }
        /// <summary>
        /// Indica se un carattere è presente nella <see cref="string"/>.
        /// </summary>
        public static bool IsNullOrEmptyOrWhiteSpace(char[] stringa)
        {
            //Se il valore è diverso da null, controlla se la stringa è vuota
            if (stringa != null)
            {
                return string.IsNullOrEmpty(new string(stringa).Trim());
            }
            return true;
        }
        /// <summary>
        /// Indica se un carattere è presente nella <see cref="string"/>.
        /// </summary>
        public static bool IsNullOrEmptyOrWhiteSpace(string stringa)
        {
            //Se il valore è diverso da null, controlla se la stringa è vuota
            if (stringa != null)
            {
                return string.IsNullOrEmpty(stringa.Trim());
            }
            return true;
        }
        /// <summary>
        /// Indica se un carattere è presente nella <see cref="string"/>.
        /// </summary>
        public static bool IsNullOrEmptyOrWhiteSpace(Scriba stringa)
        {
            // The Scriba and StringBuilder overloads have no null check and throw on a null
            // argument, unlike the other overloads.
            return IsNullOrEmptyOrWhiteSpace(stringa.ToString());
        }
        /// <summary>
        /// Indica se un carattere è presente nella <see cref="string"/>.
        /// </summary>
        public static bool IsNullOrEmptyOrWhiteSpace(StringBuilder stringa)
        {
            return IsNullOrEmptyOrWhiteSpace(stringa.ToString());
        }

        /// <summary>
        /// Aggiunge una stringa alla scriba.
        /// </summary>
        public void Aggiungi(StringBuilder stringa, bool capo = false)
        {
            Aggiungi(stringa.ToString(), capo);
        }
        /// <summary>
        /// Aggiunge una stringa alla scriba.
        /// </summary>
        public void Aggiungi(string stringa, bool capo = false)
        {
            //Aggiunge un valore se questo non è vuoto
            if (!string.IsNullOrEmpty(stringa))
            {
                Scrittore.Append(stringa);
            }
            //Se viene specificato true, appende un CapoLinea
            if (capo)
            {
                // AppendLine adds Environment.NewLine even when the string was null or empty, so
                // Aggiungi(null, true) still adds a line break.
                Scrittore.AppendLine();
            }
        }
        /// <summary>
        /// Aggiunge una stringa alla scriba.
        /// </summary>
        public void Aggiungi(char carattere)
        {
            Aggiungi(carattere.ToString(), false);
        }
        /// <summary>
        /// Rimuove i caratteri che corrispondono al valore specificato.
        /// </summary>
        public void Rimuovi(string stringa)
        {
            //Controlla
            if (stringa != null)
            {
                // Trimming means leading and trailing spaces of the argument are not removed from
                // the buffer; Rimuovi(" a ") removes only "a".
                stringa = stringa.Trim();
                if (!IsNullOrEmpty(stringa))
                {
                    //Rimuove il valore
                    Stringa = Scrittore.ToString().Replace(stringa, string.Empty);
                }
            }
        }
        /// <summary>
        /// Rimuove i caratteri che corrispondono al valore specificato.
        /// </summary>
        public void Rimuovi(char carattere)
        {
            //Rimuove il valore
            Stringa = Scrittore.ToString().Replace(carattere.ToString(), string.Empty);
        }
        /// <summary>
        /// Rimuove i caratteri che corrispondono alla <see cref="Length"/> specificata, a partire dall' indice.
        /// </summary>
        public void Rimuovi(int indice, int lunghezza)
        {
            //Controlli
            if (indice < 0)
            {
                throw new Errori.NegativeException(nameof(indice));
            }
            // A negative lunghezza is not checked here and is left to StringBuilder.Remove, which
            // throws ArgumentOutOfRangeException.
            if (indice + lunghezza > Length)
            {
                throw new ArgumentOutOfRangeException(nameof(lunghezza));
            }
            //Rimuove il valore
            Scrittore.Remove(indice, lunghezza);
        }

        /// <summary>
        /// Ritorna un elenco di righe presenti nella scriba.
        /// </summary>
        public static string[] MultiLinea(string testo)
        {
            //Controlli
            if (testo == null)
            {
                throw new ArgumentNullException(nameof(testo));
            }
            //Ritorna la separazione delle righe della Scriba
            return testo.Replace("\r", "").Split('\n');
        }
        /// <summary>
        /// Aggiunge righe alla stringa di testo.
        /// </summary>
        public static string MultiLinea(string[] testo)
        {
            //Controlli
            if (testo == null)
            {
                return string.Empty;
            }
            //Effettua un loop delle righe
            StringBuilder Strbld = new StringBuilder();
            foreach (string Linea in testo)
            {
                Strbld.AppendLine(Linea);
            }
            // Cuts off only the last newline added by AppendLine; Math.Max keeps the length at
            // zero for an empty array, where nothing was appended.
            return Strbld.ToString().Substring(0, Math.Max(0, Strbld.Length - Environment.NewLine.Length));
        }
        /// <summary>
        /// Rimuove tutti i CapiLinea contenuti all'interno di uno stringa di testo.
        /// </summary>
        public static string SingolaRiga(string testo)
        {
            //Controlli
            if (testo == null)
            {
                return string.Empty;
            }
            //Ritorna il testo su un'unica riga
            return testo.Replace("\r", string.Empty).Replace("\n", string.Empty);
        }

        /// <summary>
        /// Converte una stringa in un array di bytes.
        /// </summary>
        /// <param name="stringa">La stringa con la quale creare l'array di bytes.</param>
        public static byte[] StringaToByteArray(string stringa)
        {
            if (stringa == null)
            {
                stringa = string.Empty;
            }
            //Procede con la conversione
            int Lunghezza = stringa.Length;
            // Each pair of hex digits makes one byte, so "0AFF" gives two bytes, 10 and 255. An
            // odd length throws when Substring reads past the end on the last pair.
            byte[] Array = new byte[Lunghezza / 2];
            for (int i = 0; i < Lunghezza; i += 2)
            {
                // Convert.ToByte with base 16 throws FormatException on any pair that is not valid
                // hexadecimal.
                Array[i / 2] = Convert.ToByte(stringa.Substring(i, 2), 16);
            }
            return Array;
        }

        //Altri override
        /// <summary>
        /// Serve un oggetto che implementa la classe Scriba
        /// </summary>
        public override string ToString()
        {
            //Restituisce il valore
            return Scrittore.ToString();
        }
        /// <summary>
        /// Serve un oggetto che implementa la classe Scriba
        /// </summary>
        public override int GetHashCode()
        {
            //Base Methods
            return base.GetHashCode();
        }
        /// <summary>
        /// Serve un oggetto che implementa la classe Scriba
        /// </summary>
        public override bool Equals(object scriba)
        {
            if (scriba != null)
            {
                if(scriba is Scriba)
                {
                    //Effettua il confronto, se la sorgente implementa la classe Scriba
                    return Stringa == ((Scriba)scriba).Stringa;
                }
                //Effettua il confronto direttamente dalla sorgente, indipendentemente da cosa sia
                else
                {
                    // Any other type is compared through its ToString, so a Scriba equals a string
                    // or StringBuilder with the same text.
                    return ToString() == scriba.ToString();
                }
            }
            return false;
        }

        //Operatori
        /// <summary>
        /// Aggiunge un valore alla <see cref="Stringa"/> appesa, nella classe <see cref="Scriba"/>.
        /// </summary>
        public static Scriba operator +(Scriba scriba, string stringa)
        {
            //Appende la stringa
            scriba.Aggiungi(stringa);
            // The left operand is modified in place and returned, so a + b changes a instead of
            // producing a new Scriba.
            return scriba;
        }
        /// <summary>
        /// Aggiunge un valore alla <see cref="Stringa"/> appesa, nella classe <see cref="Scriba"/>.
        /// </summary>
        public static Scriba operator +(Scriba scriba, char carattere)
        {
            //Aggiunge il carattere
            scriba.Aggiungi(carattere);
            return scriba;
        }
        /// <summary>
        /// Aggiunge un valore alla <see cref="Stringa"/> appesa, nella classe <see cref="Scriba"/>.
        /// </summary>
        public static Scriba operator +(Scriba scriba, StringBuilder stringa)
        {
            return scriba + stringa.ToString();
        }
        /// <summary>
        /// Aggiunge un valore alla <see cref="Stringa"/> appesa, nella classe <see cref="Scriba"/>.
        /// </summary>
        public static Scriba operator +(Scriba scriba, Scriba stringa)
        {
            return scriba + stringa.ToString();
        }

        /// <summary>
        /// Equivale all'operatore ! sulla <see cref="Scriba"/>.
        /// </summary>
        public static Scriba operator -(Scriba scriba)
        {
            // Unary minus forwards to unary not, which rebuilds the same text; the content does
            // not change.
            return !scriba;
        }
        /// <summary>
        /// Rimuove un valore dalla <see cref="Stringa"/> appesa, nella classe <see cref="Scriba"/>.
        /// </summary>
        public static Scriba operator -(Scriba scriba, string stringa)
        {
            //Rimuove la stringa
            scriba.Rimuovi(stringa);
            return scriba;
        }
        /// <summary>
        /// Rimuove un valore dalla <see cref="Stringa"/> appesa, nella classe <see cref="Scriba"/>.
        /// </summary>
        public static Scriba operator -(Scriba scriba, char carattere)
        {
            //Rimuove il carattere
            scriba.Rimuovi(carattere);
            return scriba;
        }
        /// <summary>
        /// Rimuove un valore dalla <see cref="Stringa"/> appesa, nella classe <see cref="Scriba"/>.
        /// </summary>
        public static Scriba operator -(Scriba scriba, StringBuilder stringa)
        {
            return scriba - stringa.ToString();
        }
        /// <summary>
        /// Rimuove un valore dalla <see cref="Stringa"/> appesa, nella classe <see cref="Scriba"/>.
        /// </summary>
        public static Scriba operator -(Scriba scriba, Scriba stringa)
        {
            return scriba - stringa.ToString();
        }

        /// <summary>
        /// Ricostruisce la <see cref="Scriba"/> riaggiungendo la stringa carattere per carattere.
        /// </summary>
        public static Scriba operator !(Scriba scriba)
        {
            //Recupera la stringa
            string Corrente = scriba.Stringa;
            // The text is saved before clearing, because Pulisci empties the buffer that Stringa
            // reads.
            scriba.Pulisci();
            //Scorre i caratteri
            foreach (char carattere in Corrente)
            {
                scriba.Aggiungi(carattere.ToString());
            }
            return scriba;
        }

        //Operatori logici
        /// <summary>
        /// Verifica se due Scribe sono identitici.
        /// </summary>
        public static bool operator ==(Scriba scriba1, Scriba scriba2)
        {
            // Two null operands are equal; one null operand is not.
            return scriba1 is null ? scriba2 is null : scriba1.Equals(scriba2);
        }
        /// <summary>
        /// Verifica se le Scribe hanno lo stesso valore specificato.
        /// </summary>
        public static bool operator ==(Scriba scriba, string Stringa)
        {
            return scriba is null ? Stringa is null : scriba.Equals(Stringa);
        }
        /// <summary>
        /// Verifica se le Scribe hanno lo stesso valore specificato.
        /// </summary>
        public static bool operator ==(Scriba scriba, StringBuilder Stringa)
        {
            return scriba is null ? Stringa is null : scriba.Equals(Stringa);
        }

        /// <summary>
        /// Verifica se le Scribe sono diverse.
        /// </summary>
        public static bool operator !=(Scriba scriba1, Scriba scriba2)
        {
            return !(scriba1 == scriba2);
        }
        /// <summary>
        /// Verifica se le Scribe sono diverse.
        /// </summary>
        public static bool operator !=(Scriba scriba, string Stringa)
        {
            return !(scriba == Stringa);
        }
        /// <summary>
        /// Verifica se le Scribe sono diverse.
        /// </summary>
        public static bool operator !=(Scriba scriba, StringBuilder Stringa)
        {
            return !(scriba == Stringa);
        }
    }
}
