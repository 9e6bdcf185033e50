using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ValorePesato = Zalmevo.Casuale.ValorePesato;
using static Zalmevo.GDR.DeD.Comune;

namespace Zalmevo.GDR.DeD.DeD35
{
    public partial class Insediamento
    {
        /// <summary>
        /// Cosa si trova nell'insediamento a chilometri o anni di distanza; atmosfera generale
        /// </summary>
        #region Legalita/Legge/Legittimità etc..

        /// <summary>
        /// Insediamento illegale che specifica una data legge,77 insieme ad attributi quali Corruzione e.. i suoi dati completi. Singola legge.
        /// </summary>
        public struct Legge
        {
            /// <summary>
            /// Codice univoco della legge
            /// </summary>
            public string Codice
            {
                // The code is the name, the third slash label and the rigidity name, so Carica can
                // split it back into exactly two parts.
                get
                {
                    // A name that itself contains the separator makes the code unreadable by
                    // Carica, which then finds more than two parts.
                    return this.Nome + Etichette.cSlash[2].ToString() + Rigidita.ToString();
                }
            }
            /// <summary>
            /// Nome della specifica legge, senza alcuna traccia di codici particolari
            /// </summary>
            public string Nome
            {
                get { return this.sNome; }
                set
                {
                    // Null and blank names are both rejected, and the stored name is always
                    // trimmed.
                    if (value == null)
                    {
                        throw new ArgumentNullException();
                    }
                    this.sNome = string.IsNullOrEmpty(value = value.Trim()) ? throw new ArgumentNullException() : value;
                }
            }
            private string sNome;
            /// <summary>
            /// Tipi di rigidità della legge
            /// </summary>
            public RigiditaLegge Rigidita;
            /// <summary>
            /// Enum per rigidità della legge
            /// </summary>
            public enum RigiditaLegge
            {
                Nessuna = 0,
                Leggera = 1,
                Moderata = 2,
                Rigida = 3,
                Inflessibile = 4
            }
            /// <summary>
            /// Costruttore, costruzione legge data da nome e sua rigidità
            /// </summary>
            /// <param name="nome">Nome della Legge</param>
            /// <param name="rigidita">Indica quanto e quali tipi di reati sono messi in atto per il suo compimento</param>
            public Legge(string nome, RigiditaLegge rigidita)
            {
                // The constructor repeats the Nome setter checks because a struct field must be
                // assigned directly before the instance can use its own property.
                if (nome == null)
                {
                    throw new ArgumentNullException();
                }
                this.sNome = string.IsNullOrEmpty(nome = nome.Trim()) ? throw new ArgumentNullException() : nome;
                this.Rigidita = rigidita;
            }
            /// <summary>
            /// Carica legge da stringa
            /// </summary>
            /// <param name="legge">Codice legge</param>
            /// <returns>Legge caricata se codice corretto</returns>
            public static Legge Carica(string legge)
            {
                if (legge == null)
                {
                    throw new ArgumentNullException("legge");
                }
                if (string.IsNullOrEmpty(legge = legge.Trim()))
                {
                    throw new ArgumentNullException("legge");
                }
                // The input is split with the same separator that Codice writes, so a name holding
                // that character fails to load.
                string[] datiLegge = legge.Split(Etichette.cSlash[2]);
                if (datiLegge.Length != 2)
                {
                    throw new InvalidException(typeof(Insediamento.Legge), "legge");
                }
                // The rigidity is lowered and then given a capital first letter, so "RIGIDA",
                // "rigida" and "Rigida" all parse to the same value.
                datiLegge[1] = datiLegge[1].ToLower().Trim();
                // An empty rigidity part throws IndexOutOfRangeException when its first character
                // is read, not the InvalidException below.
                if (string.IsNullOrEmpty(datiLegge[0] = datiLegge[0].Trim()) || !Enum.TryParse(datiLegge[1] = datiLegge[1][0].ToString().ToUpper() + datiLegge[1].Substring(1), out RigiditaLegge rigidita))
                {
                    throw new InvalidException(typeof(Insediamento.Legge), "legge");
                }
                return new Insediamento.Legge(datiLegge[0], rigidita);
            }
            /// <summary>
            /// Codice hash
            /// </summary>
            /// <returns>Codice hash</returns>
            public override int GetHashCode()
            {
                // The hash comes from the default value-type hash while Equals compares only name
                // and rigidity, so this type is not reliable as a dictionary key.
                return base.GetHashCode();
            }
            /// <summary>
            /// Comparazione di uguaglianza con altra Legge
            /// </summary>
            /// <param name="legge">Legge da comparare</param>
            /// <returns>Dice se Legge è uguale alla legge ricevuta o no</returns>
            public override bool Equals(object legge)
            {
                if (legge != null)
                {
                    if (legge is Legge altra)
                    {
                        // Two laws are equal only when both the name and the rigidity match.
                        return this.Nome == altra.Nome && this.Rigidita == altra.Rigidita;
                    }
                    else if (legge is RigiditaLegge rigidita)
                    {
                        // A bare rigidity value compares the rigidity alone and ignores the name.
                        return this.Rigidita == rigidita;
                    }
                    else
                    {
                        string legCarica = legge.ToString().Trim();
                        // Any other object is compared as an integer against the rigidity number,
                        // or failing that as text against the name; for example "3" matches any
                        // law whose rigidity is Rigida.
                        return (int.TryParse(legCarica, out int leg)) ? ((int)this.Rigidita == leg) : this.ToString() == legCarica;
                    }
                }
                return false;
            }
            /// <summary>
            /// Traduce Legge in stringa riconoscibile da funzioni
            /// </summary>
            /// <returns>stringa riconoscibile da funzioni</returns>
            public override string ToString()
            {
                return this.Nome;
            }
        }
        /// <summary>
        /// Numero di abitanti per specifico insediamento, atto a ottimizzare ricerca e utilizzo delle memorie del sistema
        /// </summary>
        public struct NumeroAbitanti
        {
            /// <summary>
            /// Numero di abitanti adulti(scala una volta/una unità)
            /// </summary>
            public int Adulti
            {
                get { return this.iNumero; }
                // Zero adults is allowed, and only negative values are rejected.
                set { this.iNumero = value >= 0 ? value : throw new NegativeException(); }
            }
            /// <summary>
            /// Bambini calcolati a seconda delle prevalenze in termini percentuali.(Non scala)
            /// </summary>
            public int Bambini
            {
                get
                {
                    // The whole part of the percentage of the adults; for example 24 adults at 40
                    // percent give 9.
                    return (int)((long)this.Adulti * this.Percentuale / 100);
                }
            }
            /// <summary>
            /// Traduzione informazioni x parsing e storing delle informazioni.
            /// </summary>
            public string Codice
            {
                get
                {
                    // The code is "adults,percentage" using the first comma label, and Carica
                    // splits on that same label.
                    return this.Adulti.ToString() + Etichette.cVirgole[0].ToString() + this.Percentuale.ToString();
                }
            }
            /// <summary>
            /// Coscritti disponibili nell'abitato(Nessun parametro o scala)
            /// </summary>
            public int Coscritti
            {
                // One conscript for every 20 adults, rounded down; for example 450 adults gives
                // 22.
                get { return this.Adulti / 20; }
            }
            /// <summary>
            /// Numero di guardie disponibili nell'abitato(Nessun parametro o scala)
            /// </summary>
            public int Guardie
            {
                // One guard for every 100 adults, rounded down.
                get { return this.Adulti / 100; }
            }
            /// <summary>
            /// Membri di gilde operanti nell'abitato(Nessun parametro o scala)
            /// </summary>
            public int MembriGilde
            {
                // One guild member for every 10 adults, rounded down.
                get { return this.Adulti / 10; }
            }
            private int iNumero;
            /// <summary>
            /// Prevalenza numero bambini rispetto agli Adulti(In percentuale)
            /// </summary>
            public int Percentuale
            {
                get { return this.iPercentuale; }
                // The setter checks only that the value is not negative, while the constructor
                // also caps it at 100, so values above 100 can be reached only through this
                // setter.
                set { this.iPercentuale = value >= 0 ? value : throw new NegativeException(); }
            }
            private int iPercentuale;
            /// <summary>
            /// Quartieri dell'abitato(Scala ogni 1000 abitanti adulti un quartiere)
            /// </summary>
            public int Quartieri
            {
                // One district for every 1000 adults, rounded down; a settlement under 1000 adults
                // gets 0 districts, and the Quartieri setter of Insediamento then rejects any
                // district.
                get { return this.Adulti / 1000; }
            }
            /// <summary>
            /// Totali come somma di bambini e adulti(Nessun parametro o scala)
            /// </summary>
            public int Totali
            {
                // For example 250 adults at 40 percent give 250 + 100 = 350.
                get { return this.Adulti + this.Bambini; }
            }
            /// <summary>
            /// Costruttore, numero di adulti e percentuale di bambini
            /// </summary>
            /// <param name="numero">Numero adulti</param>
            /// <param name="bambini">Percentuale bambini</param>
            public NumeroAbitanti(int numero, int bambini)
            {
                // The percentage must fall between 0 and 100 inclusive, and the adult count must
                // be zero or more.
                if (bambini < 0)
                {
                    throw new NegativeException("bambini");
                }
                this.iNumero = numero >= 0 ? numero : throw new NegativeException("numero");
                this.iPercentuale = bambini <= 100 ? bambini : throw new ArgumentOutOfRangeException("bambini");
            }
            /// <summary>
            /// Carica numero abitanti da stringa
            /// </summary>
            /// <param name="abitanti">le informazioni per direzionare il caricamento</param>
            /// <returns>Numero di abitanti</returns>
            public static NumeroAbitanti Carica(string abitanti)
            {
                if (abitanti == null)
                {
                    throw new ArgumentNullException("abitanti");
                }
                if (string.IsNullOrEmpty(abitanti = abitanti.Trim()))
                {
                    throw new ArgumentNullException("abitanti");
                }
                string[] codice = abitanti.Split(Etichette.cVirgole[0]);
                // Any part count other than two, or a part that is not an integer, gives an
                // InvalidException; values out of range still throw from the constructor.
                return codice.Length != 2 || !int.TryParse(codice[0], out int numero) || !int.TryParse(codice[1], out int bambini) ? throw new InvalidException(typeof(Insediamento.NumeroAbitanti), "abitanti") : new NumeroAbitanti(numero, bambini);
            }
            /// <summary>
            /// Codice hash
            /// </summary>
            /// <returns>Hash della classe NumeroAbitanti</returns>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            /// <summary>
            /// Comparazione di uguaglianza con altra NumeroAbitanti
            /// </summary>
            /// <param name="abitanti">Numero abitanti di riferimento</param>
            /// <returns>Dice se NumeroAbitanti è uguale al numero ricevuto o no</returns>
            public override bool Equals(object abitanti)
            {
                if (abitanti != null)
                {
                    if (abitanti is NumeroAbitanti altri)
                    {
                        // Two counts are equal only when both adults and the child percentage
                        // match, so Totali is not compared directly.
                        return this.Adulti == altri.Adulti && this.Percentuale == altri.Percentuale;
                    }
                    else if (int.TryParse(abitanti.ToString(), out int num))
                    {
                        // Any object whose text is an integer is compared with the adult count
                        // alone.
                        return (this.Adulti == num);
                    }
                }
                return false;
            }
            /// <summary>
            /// Numero adulti che vivono nell'abitato
            /// </summary>
            /// <returns>Numero adulti</returns>
            public override string ToString()
            {
                return this.Adulti.ToString();
            }

            #region Operatori

            /// <summary>
            /// Uguaglianza tra numero di abitanti
            /// </summary>
            /// <param name="abitanti1">Numero di abitanti</param>
            /// <param name="abitanti2">Numero di abitanti</param>
            /// <returns>Vero se uguali per avvenimenti (o situazioni)</returns>
            public static bool operator ==(NumeroAbitanti abitanti1, NumeroAbitanti abitanti2)
            {
                // Equality between two counts uses Equals, which compares adults and percentage.
                return abitanti1.Equals(abitanti2);
            }
            /// <summary>
            /// Uguaglianza tra numero di abitanti
            /// </summary>
            /// <param name="abitanti1">Numero di abitanti</param>
            /// <param name="abitanti2">Numero da comparare</param>
            /// <returns>Vero se uguali per avvenimenti (o situazioni)</returns>
            public static bool operator ==(NumeroAbitanti abitanti1, int abitanti2)
            {
                // Comparing with an integer looks at adults only, children excluded.
                return (abitanti1.Adulti == abitanti2);
            }
            /// <summary>
            /// Disuguaglianza tra numero di abitanti
            /// </summary>
            /// <param name="abitanti1">Numero di abitanti</param>
            /// <param name="abitanti2">Numero di abitanti</param>
            /// <returns>Vero se diversi per avvenimenti (o situazioni)</returns>
            public static bool operator !=(NumeroAbitanti abitanti1, NumeroAbitanti abitanti2)
            {
                return !(abitanti1.Equals(abitanti2));
            }
            /// <summary>
            /// Disuguaglianza tra numero di abitanti
            /// </summary>
            /// <param name="abitanti1">Numero di abitanti</param>
            /// <param name="abitanti2">Numero da comparare</param>
            /// <returns>Vero se diversi per avvenimenti (o situazioni)</returns>
            public static bool operator !=(NumeroAbitanti abitanti1, int abitanti2)
            {
                return !(abitanti1.Adulti == abitanti2);
            }
            /// <summary>
            /// Maggioranza tra due numeri di abitanti
            /// </summary>
            /// <param name="abitanti1">Numero di abitanti</param>
            /// <param name="abitanti2">Numero di abitanti</param>
            /// <returns>Vero se il primo è maggiore dell'altro</returns>
            public static bool operator >(NumeroAbitanti abitanti1, NumeroAbitanti abitanti2)
            {
                // Ordering between two counts uses Totali, which includes children, while == uses
                // adults and percentage, so a > b and a == b can both be false for different
                // reasons.
                return (abitanti1.Totali > abitanti2.Totali);
            }
            /// <summary>
            /// Maggioranza tra due numeri di abitanti
            /// </summary>
            /// <param name="abitanti1">Numero di abitanti</param>
            /// <param name="abitanti2">Numero</param>
            /// <returns>Vero se il primo è maggiore dell'altro</returns>
            public static bool operator >(NumeroAbitanti abitanti1, int abitanti2)
            {
                // Ordering against an integer uses adults only, unlike the ordering between two
                // counts, which uses Totali.
                return (abitanti1.Adulti > abitanti2);
            }
            /// <summary>
            /// Maggioranza o uguaglianza tra due numeri di abitanti
            /// </summary>
            /// <param name="abitanti1">Numero di abitanti</param>
            /// <param name="abitanti2">Numero di abitanti</param>
            /// <returns>Vero se il primo è maggiore o uguale dell'altro</returns>
            public static bool operator >=(NumeroAbitanti abitanti1, NumeroAbitanti abitanti2)
            {
                return (abitanti1.Totali >= abitanti2.Totali);
            }
            /// <summary>
            /// Maggioranza o uguaglianza tra due numeri di abitanti
            /// </summary>
            /// <param name="abitanti1">Numero di abitanti</param>
            /// <param name="abitanti2">Numero</param>
            /// <returns>Vero se il primo è maggiore o uguale dell'altro</returns>
            public static bool operator >=(NumeroAbitanti abitanti1, int abitanti2)
            {
                return (abitanti1.Adulti >= abitanti2);
            }
            /// <summary>
            /// Minoranza tra due numeri di abitanti
            /// </summary>
            /// <param name="abitanti1">Numero di abitanti</param>
            /// <param name="abitanti2">Numero di abitanti</param>
            /// <returns>Vero se il primo è Minore dell'altro</returns>
            public static bool operator <(NumeroAbitanti abitanti1, NumeroAbitanti abitanti2)
            {
                return (abitanti1.Totali < abitanti2.Totali);
            }
            /// <summary>
            /// Minoranza tra due numeri di abitanti
            /// </summary>
            /// <param name="abitanti1">Numero di abitanti</param>
            /// <param name="abitanti2">Numero</param>
            /// <returns>Vero se il primo è Minore dell'altro</returns>
            public static bool operator <(NumeroAbitanti abitanti1, int abitanti2)
            {
                return (abitanti1.Adulti < abitanti2);
            }
            /// <summary>
            /// Minoranza o uguaglianza tra due numeri di abitanti
            /// </summary>
            /// <param name="abitanti1">Numero di abitanti</param>
            /// <param name="abitanti2">Numero di abitanti</param>
            /// <returns>Vero se il primo è Minore o uguale dell'altro</returns>
            public static bool operator <=(NumeroAbitanti abitanti1, NumeroAbitanti abitanti2)
            {
                return (abitanti1.Totali <= abitanti2.Totali);
            }
            /// <summary>
            /// Minoranza o uguaglianza tra due numeri di abitanti
            /// </summary>
            /// <param name="abitanti1">Numero di abitanti</param>
            /// <param name="abitanti2">Numero</param>
            /// <returns>Vero se il primo è Minore o uguale dell'altro</returns>
            public static bool operator <=(NumeroAbitanti abitanti1, int abitanti2)
            {
                return (abitanti1.Adulti <= abitanti2);
            }
            /// <summary>
            /// Crescita numero di abitanti
            /// </summary>
            /// <param name="abitanti">Numero di abitanti</param>
            /// <param name="n">Numero da aggiungere al conto</param>
            /// <returns>Numero di abitanti adulti</returns>
            public static NumeroAbitanti operator +(NumeroAbitanti abitanti, int n)
            {
                // The child percentage is kept, and a result under zero throws NegativeException
                // from the constructor; overflow is not checked.
                return new NumeroAbitanti(abitanti.Adulti + n, abitanti.Percentuale);
            }
            /// <summary>
            /// Decremento numero di abitanti
            /// </summary>
            /// <param name="abitanti">Numero di abitanti</param>
            /// <param name="n">Numero da sottrarre al conto</param>
            /// <returns>Numero di abitanti adulti</returns>
            public static NumeroAbitanti operator -(NumeroAbitanti abitanti, int n)
            {
                // Subtracting more than the current adults throws NegativeException from the
                // constructor.
                return new NumeroAbitanti(abitanti.Adulti - n, abitanti.Percentuale);
            }
            /// <summary>
            /// Moltiplicazione tra numero di abitanti per un'altro numero
            /// </summary>
            /// <param name="abitanti">Numero di abitanti</param>
            /// <param name="n">Unità intere da moltiplicare</param>
            /// <returns>Numero di abitanti Adulti</returns>
            public static NumeroAbitanti operator *(NumeroAbitanti abitanti, int n)
            {
                // A negative factor throws NegativeException unless the count is zero.
                return new NumeroAbitanti(abitanti.Adulti * n, abitanti.Percentuale);
            }
            /// <summary>
            /// Divisione tra numero di abitanti per un'altro numero intero
            /// </summary>
            /// <param name="abitanti">Numero di abitanti</param>
            /// <param name="n">Unità intere contro i quali dividere il risultato</param>
            /// <returns>Numero di abitanti Adulti</returns>
            public static NumeroAbitanti operator /(NumeroAbitanti abitanti, int n)
            {
                // Division rounds down, and n = 0 throws DivideByZeroException.
                return new NumeroAbitanti(abitanti.Adulti / n, abitanti.Percentuale);
            }

            #endregion
        }
        /// <summary>
        /// Paga ambienti, Tipo Di Civiltà
        /// </summary>
        public class Legalita
        {
            /// <summary>
            /// Attuale allineamento del potere centrale dell'insediamento
            /// </summary>
            public Allineamento Allineamento;
            //Reati           
            /// <summary>
            /// Colpi di stato compiuti all'attivo
            /// </summary>
            public ColpiDiStato ColpiStato;
            /// <summary>
            /// Quantità di corruzione permessa nell'insediamento
            /// </summary>
            public TipoCorruzione Corruzione;
            /// <summary>
            /// Quanto la legge viene imposta nell'insediamento
            /// </summary>
            public ForzaLegge ImposizioneLegge;
            //Atmosfera
            /// <summary>
            /// Codificazione generica di defininzione del concetto teorico di legalità dell'insediamento
            /// </summary>
            public Legalita.CodicePenale Legislatura;
            //Pregiudizi
            /// <summary>
            /// Comportamento della folla nei confronti di chi non è rispettabile
            /// </summary>
            public Discriminazione StatusSociale;
            /// <summary>
            /// Traduzione standard della legalita nell'insediamento (Anni, corruzione, imposizione, status, allineamento, colpi di stato
            /// </summary>
            public string Codice
            {
                get
                {
                    // The seven fields are code years, corruption, enforcement, status, alignment,
                    // coups and the extra value, in the same order that Carica reads them at
                    // indexes 0 to 6.
                    string etichetta = Etichette.cSlash[2].ToString();
                    // The penal code is written as its number of years, which CodicePenale.Carica
                    // accepts as an integer.
                    return this.Legislatura.Anni.ToString() + etichetta + this.Corruzione.ToString() + etichetta + this.ImposizioneLegge.ToString() + etichetta + this.StatusSociale.ToString() + etichetta + this.Allineamento.ToString() + etichetta + this.ColpiStato.Codice + etichetta + iAltro.ToString();
                }
            }
            /// <summary>
            /// Valutazione Complessiva dell'atmosfera, colpi di stato, corruzione etc...
            /// </summary>
            public int Rango
            {
                get
                {
                    // The enum values are the score weights themselves; for example Nessuna
                    // corruption adds 1 and DueTerzi adds -5.
                    int finBuono = this.iAltro + (int)this.Legislatura.Antichita + ((int)this.Corruzione) + (int)(this.StatusSociale) + (int)this.ImposizioneLegge + this.ColpiStato.Modificatore + (this.Allineamento.Bene == Allineamento.BeneMale.Buono ? 2 : (this.Allineamento.Bene == Allineamento.BeneMale.Neutrale ? 0 : -1));
                    // Alignment adds +2, 0 or -1 for good, neutral or evil, then +3, 0 or -3 for
                    // lawful, neutral or chaotic; for example a lawful good settlement gets +5
                    // from alignment alone.
                    return finBuono + (this.Allineamento.Legge == Allineamento.LeggeCaos.Legale ? 3 : (this.Allineamento.Legge == Allineamento.LeggeCaos.Neutrale ? 0 : -3));
                }
            }
            internal int iAltro = 0;
            /// <summary>
            /// This protected constructor does not set Allineamento; every public overload sets it
            /// afterwards.
            /// </summary>
            protected Legalita(CodicePenale codicepenale, ColpiDiStato colpidistato, TipoCorruzione corruzione, Discriminazione statussociale, ForzaLegge imposizionelegge, int altro)
            {
                this.iAltro = altro;
                this.Legislatura = codicepenale;
                this.ColpiStato = colpidistato;
                this.Corruzione = corruzione;
                this.ImposizioneLegge = imposizionelegge;
                this.StatusSociale = statussociale;
            }
            /// <summary>
            /// Valori di creazione informazioni della legalità dell'insediamento
            /// </summary>
            /// <param name="allineamento">Allineamento Del capo</param>
            /// <param name="colpidistato">Colpi di stato</param>
            /// <param name="corruzione">Quantità di corruzione</param>
            /// <param name="statussociale">Peso dello stato sociale o di rango (Nobili)</param>
            /// <param name="imposizionelegge">Quanto è posta la legge nell'insediamento</param>
            /// <param name="codicepenale">Quanto è antico il codice penale dell'insediamento</param>
            /// <param name="altro">Altro valore atto a livellare il valore ricavato dalle altre informazioni del costrutto</param>
            public Legalita(Allineamento allineamento, ColpiDiStato colpidistato, TipoCorruzione corruzione, Discriminazione statussociale, ForzaLegge imposizionelegge, CodicePenale codicepenale, int altro = 0) : this(codicepenale, colpidistato, corruzione, statussociale, imposizionelegge, altro)
            {
                this.Allineamento = allineamento;
            }
            /// <summary>
            /// Valori di creazione informazioni della legalità dell'insediamento
            /// </summary>
            /// <param name="allineamento">Allineamento Del capo</param>
            /// <param name="colpidistato">Colpi di stato</param>
            /// <param name="corruzione">Quantità di corruzione</param>
            /// <param name="statussociale">Peso dello stato sociale o di rango (Nobili)</param>
            /// <param name="imposizionelegge">Quanto è posta la legge nell'insediamento</param>
            /// <param name="codicepenale">Quanto è antico il codice penale dell'insediamento</param>
            /// <param name="altro">Altro valore atto a livellare il valore ricavato dalle altre informazioni del costrutto</param>
            public Legalita(Allineamento allineamento, ColpiDiStato colpidistato, TipoCorruzione corruzione, Discriminazione statussociale, ForzaLegge imposizionelegge, int codicepenale = 0, int altro = 0) : this(new CodicePenale(codicepenale), colpidistato, corruzione, statussociale, imposizionelegge, altro)
            {
                this.Allineamento = allineamento;
            }
            /// <summary>
            /// Valori di creazione informazioni della legalità dell'insediamento
            /// </summary>
            /// <param name="allineamento">Allineamento Del capo</param>
            /// <param name="colpidistato">Colpi di stato</param>
            /// <param name="corruzione">Quantità di corruzione</param>
            /// <param name="statussociale">Peso dello stato sociale o di rango (Nobili)</param>
            /// <param name="imposizionelegge">Quanto è posta la legge nell'insediamento</param>
            /// <param name="codicepenale">Quanto è antico il codice penale dell'insediamento</param>
            /// <param name="altro">Altro valore atto a livellare il valore ricavato dalle altre informazioni del costrutto</param>
            public Legalita(ref Allineamento allineamento, ColpiDiStato colpidistato, TipoCorruzione corruzione, Discriminazione statussociale, ForzaLegge imposizionelegge, CodicePenale codicepenale, int altro = 0) : this(codicepenale, colpidistato, corruzione, statussociale, imposizionelegge, altro)
            {
                // With a ref argument the Allineamento field still receives a copy, because
                // Allineamento is used here as a value, as the ref field access in PotereCentrale
                // implies.
                this.Allineamento = allineamento;
            }
            /// <summary>
            /// Valori di creazione informazioni della legalità dell'insediamento
            /// </summary>
            /// <param name="allineamento">Allineamento Del capo</param>
            /// <param name="colpidistato">Colpi di stato</param>
            /// <param name="corruzione">Quantità di corruzione</param>
            /// <param name="statussociale">Peso dello stato sociale o di rango (Nobili)</param>
            /// <param name="imposizionelegge">Quanto è posta la legge nell'insediamento</param>
            /// <param name="codicepenale">Quanto è antico il codice penale dell'insediamento</param>
            /// <param name="altro">Altro valore atto a livellare il valore ricavato dalle altre informazioni del costrutto</param>
            public Legalita(ref Allineamento allineamento, ColpiDiStato colpidistato, TipoCorruzione corruzione, Discriminazione statussociale, ForzaLegge imposizionelegge, int codicepenale = 0, int altro = 0) : this(ref allineamento, colpidistato, corruzione, statussociale, imposizionelegge, new CodicePenale(codicepenale), altro)
            {
            }
            /// <summary>
            /// Ottiene oltre al Rango il quanto della legalitá nell'insediamento
            /// </summary>
            /// <param name="altostatus">Status alto?</param>
            /// <returns>Modificatore di legalità</returns>
            public int getModificatore(bool altostatus)
            {
                // The weights differ from Rango: good adds only +1 here against +2 there, and
                // enforcement and corruption use their own tables instead of their enum values.
                int finale = (this.Allineamento.Bene == Allineamento.BeneMale.Buono ? 1 : (this.Allineamento.Bene == Allineamento.BeneMale.Neutrale ? 0 : -1));
                finale += (this.Allineamento.Legge == Allineamento.LeggeCaos.Legale ? 3 : (this.Allineamento.Legge == Allineamento.LeggeCaos.Neutrale ? 0 : -3));
                //Antichità Penale: Si considera il periodo delle leggi presenti, con le antiche più rigide
                finale += (this.Legislatura.Antichita == Legalita.CodicePenale.Eta.Nessuno) ? -3 : 1 + ((this.Legislatura.Antichita == CodicePenale.Eta.Antico) ? 2 : 0);
                //Imposizione della legge: l'ordine è dato dal timore e dalla paura dell'insediamento.
                switch (this.ImposizioneLegge)
                {
                    case ForzaLegge.QuasiInesistente:
                        finale -= 4;
                        break;
                    case ForzaLegge.Debole:
                        finale -= 2;
                        break;
                    case ForzaLegge.Forte:
                        finale += 2;
                        break;
                    case ForzaLegge.MoltoForte:
                        finale += 4;
                        break;
                }
                //Livello di corruzione
                switch (this.Corruzione)
                {
                    case TipoCorruzione.DueTerzi:
                        finale -= 5;
                        break;
                    case TipoCorruzione.UnTerzo:
                        finale -= 2;
                        break;
                    case TipoCorruzione.Nessuna:
                        finale += 1;
                        break;
                }
                //Antagonizzazione dello stato sociale
                switch (this.StatusSociale)
                {
                    // With high status, Solitamente gives +1 instead of -1, and Sempre gives +2
                    // instead of -2.
                    case Discriminazione.Mai:
                        finale += 3;
                        break;
                    case Discriminazione.Raramente:
                        finale += 1;
                        break;
                    case Discriminazione.Solitamente:
                        finale -= 1;
                        finale += altostatus ? 2 : 0;
                        break;
                    case Discriminazione.Sempre:
                        finale -= 2;
                        finale += altostatus ? 4 : 0;
                        break;
                }
                return finale;
            }
            /// <summary>
            /// Tirata per la corruzione
            /// </summary>
            /// <returns>Tipo di corruzione</returns>
            public static TipoCorruzione TiraCorruzione()
            {
                // Dado.Tira is given the weighted table and returns the chosen values; only the
                // first is used.
                return ((TipoCorruzione)Dado.Tira(TipiCorruzione, 1, 0, 0)[0]);
            }
            /// <summary>
            /// Tirata per l'imposizione della legge
            /// </summary>
            /// <returns>Imposizione della legge</returns>
            public static ForzaLegge TiraImposizioneLegge()
            {
                return ((ForzaLegge)Dado.Tira(Insediamento.Legalita.ForzaImposizione, 1, 0, 0)[0]);
            }
            /// <summary>
            /// Tirata per lo stato sociale
            /// </summary>
            /// <returns>Stato sociale del capo</returns>
            public static Discriminazione TiraStatusSociale()
            {
                return ((Discriminazione)Dado.Tira(Insediamento.Legalita.FrequenzaDiscriminazione, 1, 0, 0)[0]);
            }
            /// <summary>
            /// Tipi di forza della legge in ambito di punibilità e convincimento
            /// </summary>
            public static string[] sTipiImposizioneLegge = new string[] { "Molto forte", "Moderatamente forte", "Debole", "Quasi nessuna" };
            /// <summary>
            /// Avvenimento della prova penale nell'insediamento
            /// </summary>
            /// <param name="statusalto">Status del chi commette un fatto criminale alto?</param>
            /// <returns>Si o no, se c'è la possibilità</returns>
            public bool ProvaProcedimentoPenale(bool statusalto)
            {
                return this.ProvaProcedimentoPenale(statusalto, out _);
            }
            /// <summary>
            /// Avvenimento della prova penale nell'insediamento
            /// </summary>
            /// <param name="statusalto">Status del chi commette un fatto criminale alto?</param>
            /// <param name="risultato">Risultato di probabilità del criminale a essere colpito</param>
            /// <returns>Si o no, se c'è la possibilità</returns>
            public bool ProvaProcedimentoPenale(bool statusalto, out int risultato)
            {
                // Passing needs a d20 plus the modifier above 10, so 11 or more; with a modifier
                // of +5, any die roll of 6 or higher succeeds.
                bool esito = Dado.Tira(out int[] data, 1, 20, this.getModificatore(statusalto), 0) > 10;
                // risultato is the bare die value before the modifier.
                risultato = data[0];
                return esito;
            }
            /// <summary>
            /// Carica oggetto di questa classe dalla sua stringa originale memorizzata
            /// </summary>
            /// <param name="legalita">Stringa memorizzata con i dati del punto</param>
            /// <returns>Dati caricati</returns>
            public static Legalita Carica(string legalita)
            {
                // The string must have at least seven fields in Codice order; fewer throws
                // IndexOutOfRangeException, not InvalidException.
                string[] buf = legalita.Split(Etichette.cSlash[2]);
                // Spaces are removed so that a text such as "Quasi nessuna" written with a space
                // still matches the enum name QuasiNessuna.
                buf[1] = buf[1].Replace(" ", string.Empty).Trim();
                buf[2] = buf[2].Replace(" ", string.Empty).Trim();
                buf[3] = buf[3].Replace(" ", string.Empty).Trim();
                // Each enum field must be at least two characters long and is parsed with a
                // capital first letter; a number also passes Enum.TryParse and is accepted as the
                // underlying value.
                return (!(buf[1].Length >= 2 && buf[2].Length >= 2 && buf[3].Length >= 2) || !Enum.TryParse(buf[1][0].ToString().ToUpper() + buf[1].Substring(1), out TipoCorruzione tipoCorruzione) || !Enum.TryParse(buf[2][0].ToString().ToUpper() + buf[2].Substring(1), out ForzaLegge forLegge) || !Enum.TryParse(buf[3][0].ToString().ToUpper() + buf[3].Substring(1), out Discriminazione status) || !int.TryParse(buf[6], out int altro)) ? throw new InvalidException(typeof(Insediamento.Legalita), "legalita") : new Legalita(CodicePenale.Carica(buf[0]), ColpiDiStato.Carica(buf[5]), tipoCorruzione, status, forLegge, altro) { Allineamento = new Allineamento(buf[4]) };
            }
            /// <summary>
            /// Utilizza l'hash della Classe Object
            /// </summary>
            /// <returns>Hash della classe sotto forma di stringa</returns>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            /// <summary>
            /// Valore (Rango) dell'atmosfera in stringa
            /// </summary>
            /// <returns>Rango in stringa</returns>
            public override string ToString()
            {
                return this.Rango.ToString();
            }
            /// <summary>
            /// Comparazione tra classe di tipo LegalitàEpicità
            /// </summary>
            /// <param name="legalita">Contenitore dei dati da comparare</param>
            /// <returns>Vero se uguali, falso se diverse</returns>
            public override bool Equals(object legalita)
            {
                return legalita != null && legalita is Legalita altra && this.Allineamento.Equals(altra.Allineamento) && this.Legislatura.Equals(altra.Legislatura) && this.Corruzione == altra.Corruzione && this.ImposizioneLegge == altra.ImposizioneLegge && this.StatusSociale == altra.StatusSociale && this.ColpiStato.Equals(altra.ColpiStato) && this.iAltro == altra.iAltro;
            }
            /// <summary>
            /// Pesatura della corruzione
            /// </summary>
            public static ValorePesato[] TipiCorruzione = new ValorePesato[] { new ValorePesato(TipoCorruzione.Nessuna, 3), new ValorePesato(TipoCorruzione.QuasiNessuna, 6), new ValorePesato(TipoCorruzione.UnTerzo, 2), new ValorePesato(TipoCorruzione.DueTerzi, 1) };
            /// <summary>
            /// Pesatura della forza di imposizione della legge
            /// </summary>
            public static ValorePesato[] ForzaImposizione = new ValorePesato[] { new ValorePesato(ForzaLegge.MoltoForte, 3), new ValorePesato(ForzaLegge.Forte, 6), new ValorePesato(ForzaLegge.Debole, 3), new ValorePesato(ForzaLegge.QuasiInesistente, 1) };
            /// <summary>
            /// Pesatura della frequenza di discriminazione da parte dello popolo dell'insediamento verso chi non è rispettabile(ex)
            /// </summary>
            public static ValorePesato[] FrequenzaDiscriminazione = new ValorePesato[] { new ValorePesato(Discriminazione.Mai, 1), new ValorePesato(Discriminazione.Raramente, 4), new ValorePesato(Discriminazione.Solitamente, 5), new ValorePesato(Discriminazione.Sempre, 10) };
            /// <summary>
            /// Enum per tipo di corruzione
            /// </summary>
            public enum TipoCorruzione
            {
                /// <summary>
                /// These values are the Rango weights, which is why Nessuna is 1 and QuasiNessuna
                /// is 0.
                /// </summary>
                Nessuna = 1,
                QuasiNessuna = 0,
                UnTerzo = -2,
                DueTerzi = -5
            }
            /// <summary>
            /// Enum della forza del codice penale
            /// </summary>
            public enum ForzaLegge
            {
                QuasiInesistente = -4,
                Debole = -2,
                Forte = 1,
                MoltoForte = 2
            }
            /// <summary>
            /// Enum Tipo di discriminazione
            /// </summary>
            /// <remarks>Da moltiplicare per le occasioni in una partita giocata. Poi valore al segno - per la differenza dello status.</remarks>
            public enum Discriminazione
            {
                /// <summary>
                /// As with the other enums in this class, the values are the weights that Rango
                /// adds.
                /// </summary>
                Mai = 3,
                Raramente = 1,
                Solitamente = -1,
                Sempre = -2
            }
            /// <summary>
            /// Colpi di stato che ci sono stati nell'insediamento. Colpi di stato senza morti = 0
            /// </summary>
            public struct ColpiDiStato
            {
                /// <summary>
                /// Anni da quando non si sono avuti colpi di stato(Tipo soft)
                /// </summary>
                public int Anni
                {
                    get { return this.iAnni; }
                    // Years and coups exclude each other: setting either one to a positive value
                    // sets the other to zero.
                    set
                    {
                        if (value < 0)
                        {
                            throw new NegativeException();
                        }
                        this.iAnni = value;
                        if (value > 0)
                        {
                            this.iGolpe = 0;
                        }
                    }
                }
                private int iAnni;
                /// <summary>
                /// Modificatore qualitativo del validità dello stato
                /// </summary>
                public int Modificatore
                {
                    get
                    {
                        // With no coups, the modifier is +1 under 100 years and +3 at 100 years or
                        // more; otherwise it is minus the number of coups; for example 3 coups
                        // give -3.
                        return this.Golpe == 0 ? (this.Anni < 100 ? 1 : 3) : -(this.Golpe);
                    }
                }
                /// <summary>
                /// Da il codice univoco di stato
                /// </summary>
                public string Codice
                {
                    get
                    {
                        // Years are written as a negative number and coups as a positive one,
                        // which Carica reads back by sign; 0 stands for zero years.
                        return this.Golpe == 0 ? (-this.Anni).ToString() : this.Golpe.ToString();
                    }
                }
                /// <summary>
                /// Colpi di stato recenti tramite assassinii
                /// </summary>
                public int Golpe
                {
                    get { return this.iGolpe; }
                    set
                    {
                        if (value < 0)
                        {
                            throw new NegativeException();
                        }
                        this.iGolpe = value;
                        if (value > 0)
                        {
                            this.iAnni = 0;
                        }
                    }
                }
                private int iGolpe;
                /// <summary>
                /// Pesatura dei colpi di stato
                /// </summary>
                public static ValorePesato[] TipiGolpe
                {
                    get
                    {
                        // A new array is built on each read, so the last entry's 1d6+2 coups is
                        // rolled again each time; 3+6+1+1+1 gives a total weight of 12.
                        return new ValorePesato[] { new ValorePesato(ColpiDiStato.Carica((-100).ToString()), 3), new ValorePesato(ColpiDiStato.Carica((-50).ToString()), 6), new ValorePesato(ColpiDiStato.Carica(1.ToString()), 1), new ValorePesato(ColpiDiStato.Carica(2.ToString()), 1), new ValorePesato(ColpiDiStato.Carica(Dado.Tira(1, 6, 2, 0).ToString()), 1) };
                    }
                }
                /// <summary>
                /// Descrizione per la pesatura dei colpi di stato
                /// </summary>
                /// <param name="valore">Valore del colpo Di Stato perpetrato</param>
                /// <param name="anni">Anni o Golpe?</param>
                public ColpiDiStato(int valore, bool anni = true)
                {
                    // The exception type raised here is ArgumentNullException even though the
                    // value is a negative integer.
                    if (valore < 0)
                    {
                        throw new ArgumentNullException("valore");
                    }
                    this.iAnni = 0;
                    this.iGolpe = 0;
                    if (anni)
                    {
                        this.iAnni = valore;
                    }
                    else
                    {
                        this.iGolpe = valore;
                    }
                }
                public static ColpiDiStato Carica(string golpe)
                {
                    if (golpe == null)
                    {
                        throw new ArgumentNullException("golpe");
                    }
                    if (string.IsNullOrEmpty(golpe = golpe.Trim()))
                    {
                        throw new ArgumentNullException("golpe");
                    }
                    // A negative number loads as years and a positive one as coups; 0 loads as
                    // zero coups, matching the Codice of an empty value.
                    return !int.TryParse(golpe, out int risultato) ? throw new InvalidException(typeof(Insediamento.Legalita.ColpiDiStato), "golpe") : new ColpiDiStato(risultato < 0 ? -risultato : risultato, risultato < 0);
                }
                /// <summary>
                /// Da il valore di golpe del colpo di stato
                /// </summary>
                /// <returns>Valore del colpo di stato in stringa</returns>
                public override string ToString()
                {
                    // ToString gives coups only; Codice is what round-trips.
                    return this.Golpe.ToString();
                }
                public static ColpiDiStato Tira()
                {
                    return ((ColpiDiStato)Dado.Tira(Insediamento.Legalita.ColpiDiStato.TipiGolpe, 1, 0, 0)[0]);
                }
                public override int GetHashCode()
                {
                    return base.GetHashCode();
                }
                public override bool Equals(object golpe)
                {
                    return golpe != null && golpe is ColpiDiStato altro && this.Anni == altro.Anni && this.Golpe == altro.Golpe;
                }
            }
            /// <summary>
            /// Codice penale del governo presente nell'insediamento analizzato
            /// </summary>
            public struct CodicePenale
            {
                /// <summary>
                /// Quanto è antico il codice penale in uso
                /// </summary>
                public int Anni
                {
                    get { return this.iAnni; }
                    set
                    {
                        if (value < 0)
                        {
                            throw new NegativeException();
                        }
                        // The age class always follows the years: 0 is Nessuno, 1 to 99 is
                        // Recente, and 100 or more is Antico.
                        this.eEta = value == 0 ? Eta.Nessuno : (value >= 100 ? Eta.Antico : Eta.Recente);
                        this.iAnni = value;
                    }
                }
                private int iAnni;

                /// <summary>
                /// Tipi di antichità del codice penale
                /// </summary>
                public Eta Antichita
                {
                    get { return this.eEta; }
                    set
                    {
                        this.eEta = value;
                        switch (this.eEta)
                        {
                            case Eta.Nessuno:
                                this.iAnni = 0;
                                break;
                            case Eta.Recente:
                                // Setting Recente keeps the current years only when they are
                                // between 1 and 99, and otherwise sets them to 50, so Anni and
                                // Antichita stay consistent.
                                this.iAnni = this.iAnni >= 100 || this.iAnni <= 0 ? 50 : this.iAnni;
                                break;
                            case Eta.Antico:
                                // Setting Antico raises the years to at least 100.
                                this.iAnni = this.iAnni >= 100 ? this.iAnni : 100;
                                break;
                        }
                    }
                }
                /// <summary>
                /// Enum per labilità del calcolo delle leggi
                /// </summary>
                public enum Eta
                {
                    Nessuno = -3,
                    Recente = 1,
                    Antico = 3
                }
                private Eta eEta;
                /// <summary>
                /// Pesatura dell'età del codice penale
                /// </summary>
                public static ValorePesato[] Tipi
                {
                    get
                    {
                        // A new array is built on each read; the weights 4, 3 and 3 give ancient,
                        // recent and none a 40%, 30% and 30% chance.
                        return new ValorePesato[] { new ValorePesato(new CodicePenale(CodicePenale.Eta.Antico), 4), new ValorePesato(new CodicePenale(CodicePenale.Eta.Recente), 3), new ValorePesato(new CodicePenale(CodicePenale.Eta.Nessuno), 3) };
                    }
                }

                public CodicePenale(int anni)
                {
                    if (anni < 0)
                    {
                        throw new NegativeException("anni");
                    }
                    this.eEta = anni == 0 ? Eta.Nessuno : (anni >= 100 ? Eta.Antico : Eta.Recente);
                    this.iAnni = anni;
                }
                public CodicePenale(CodicePenale.Eta tipo)
                {
                    this.eEta = tipo;
                    switch (this.eEta)
                    {
                        case Eta.Nessuno:
                            this.iAnni = 0;
                            break;
                        case Eta.Recente:
                            this.iAnni = 50;
                            break;
                        case Eta.Antico:
                            this.iAnni = 100;
                            break;
                        // An enum value outside the three names leaves the years at 0 but keeps
                        // that value as the age class.
                        default:
                            this.iAnni = 0;
                            break;
                    }
                }
                public static CodicePenale Carica(string codice)
                {
                    if (codice == null)
                    {
                        throw new ArgumentNullException("codice");
                    }
                    if (string.IsNullOrEmpty(codice = codice.Replace(" ", string.Empty).Trim()))
                    {
                        throw new ArgumentNullException("codice");
                    }
                    // A number is read as years; otherwise the text must be an Eta name with a
                    // capitalised first letter.
                    return int.TryParse(codice, out int risultato) ? new CodicePenale(risultato) : (codice.Length <= 1 || !Enum.TryParse(codice[0].ToString().ToUpper() + codice.Substring(1), out CodicePenale.Eta eta) ? throw new InvalidException(typeof(Insediamento.Legalita), "codice") : new CodicePenale(eta));
                }
                public static CodicePenale Tira()
                {
                    return (CodicePenale)Dado.Tira(Insediamento.Legalita.CodicePenale.Tipi, 1, 0, 0)[0];
                }
                public override int GetHashCode()
                {
                    return base.GetHashCode();
                }
                public override bool Equals(object codice)
                {
                    // Only the years are compared, so two codes with the same years are equal even
                    // if Antichita was set differently.
                    return codice != null && (codice is CodicePenale altro ? this.Anni == altro.Anni : (codice is CodicePenale.Eta eta ? (this.Antichita == eta) : int.TryParse(codice.ToString().Trim(), out int anni) && (this.Anni == anni)));
                }
                public override string ToString()
                {
                    return this.Antichita.ToString();
                }
            }
        }

        #endregion

        /// <summary>
        /// Descrizione di un'insediamento e delle sue particolarità principali libero alla configurazione sia random che strutturata
        /// </summary>
        #region Variabili Dati Atmosfera

        /// <summary>
        /// Pesatura dei tipi di allineamento
        /// </summary>
        public static ValorePesato[] Allineamenti = new ValorePesato[] { new ValorePesato(new Allineamento(Allineamento.BeneMale.Buono, Allineamento.LeggeCaos.Legale), 20), new ValorePesato(new Allineamento(Allineamento.BeneMale.Buono, Allineamento.LeggeCaos.Neutrale), 8), new ValorePesato(new Allineamento(Allineamento.BeneMale.Buono, Allineamento.LeggeCaos.Caotico), 8), new ValorePesato(new Allineamento(Allineamento.BeneMale.Neutrale, Allineamento.LeggeCaos.Legale), 25), new ValorePesato(new Allineamento(Allineamento.BeneMale.Neutrale, Allineamento.LeggeCaos.Neutrale), 6), new ValorePesato(new Allineamento(Allineamento.BeneMale.Neutrale, Allineamento.LeggeCaos.Caotico), 2), new ValorePesato(new Allineamento(Allineamento.BeneMale.Malvagio, Allineamento.LeggeCaos.Legale), 20), new ValorePesato(new Allineamento(Allineamento.BeneMale.Malvagio, Allineamento.LeggeCaos.Neutrale), 6), new ValorePesato(new Allineamento(Allineamento.BeneMale.Malvagio, Allineamento.LeggeCaos.Caotico), 5) };
        /// <summary>
        /// Variabile di nome, requisito fondamentale
        /// </summary>
        private string sNome;
        /// <summary>
        /// Il nome dell'insediamento
        /// </summary>
        public string Nome
        {
            get { return this.sNome; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.sNome = string.IsNullOrEmpty(value = value.Trim()) ? throw new ArgumentNullException() : value;
            }
        }
        /// <summary>
        /// Numero di abitanti complessivo dell'insediamento
        /// </summary>
        public NumeroAbitanti Abitanti
        {
            get { return this.naAbitanti; }
            set
            {
                // A limit of 0 means no limit, so a Metropoli with a maximum of 0 accepts any
                // count above its minimum.
                if (this.TipoInsediamento.MinAbitanti > 0)
                {
                    // TipoInsediamento must already be set, or reading MinAbitanti throws
                    // NullReferenceException; the constructor sets the type first for this reason.
                    if (value.Adulti < this.TipoInsediamento.MinAbitanti)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                }
                if (this.TipoInsediamento.MaxAbitanti > 0)
                {
                    if (value.Adulti > this.TipoInsediamento.MaxAbitanti)
                    {
                        throw new ArgumentOutOfRangeException();
                    }
                }
                this.naAbitanti = value;
            }
        }
        private NumeroAbitanti naAbitanti;
        /// <summary>
        /// Personaggi non giocanti 
        /// </summary>
        public string[] PNG
        {
            get
            {
                // A copy is returned, so changes to the array do not change the list.
                return this.lstPNG.ToArray();
            }
            set
            {
                this.lstPNG.Clear();
                // Null or blank entries are skipped and the rest are stored trimmed.
                if (value != null)
                {
                    foreach (string p in value)
                    {
                        if (p != null)
                        {
                            if (!string.IsNullOrEmpty(p.Trim()))
                            {
                                this.lstPNG.Add(p.Trim());
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Allineamento generico dei comportamenti in comune dell'insediamento
        /// </summary>
        public Allineamento Allineamento
        {
            get { return this.aAllineamento; }
            set { this.aAllineamento = value; }
        }
        private Allineamento aAllineamento;
        /// <summary>
        /// Attributo descrittivo del popolo del luogo
        /// </summary>
        public string Attributo
        {
            get { return this.sAttributo; }
            set
            {
                if (value == null)
                {
                    value = string.Empty;
                }
                this.sAttributo = string.IsNullOrEmpty(value = value.Trim()) ? (value = string.Empty) : value;
            }
        }
        private string sAttributo;
        /// <summary>
        /// Tutti i dati dell'insediamento compresso sotto forma di stringa
        /// </summary>
        public string Codice
        {
            get
            {
                // The labels are the slash between fields, the dash before each power, the plus
                // sign before each district and the bracket before each law.
                string etichetta = Etichette.cSlash[2].ToString(), codpot = Etichette.cTrattini[0].ToString(), codquar = Etichette.cUguaglianza[2].ToString(), codleg = Etichette.cParentesi[7].ToString();
                StringBuilder codice = new StringBuilder();
                // The line layout is: name/alignment/attribute/inhabitants/guard captain, then
                // type, then legality, then NPCs, then one line for each power, district and law;
                // Carica(string[]) reads lines 0 to 3 by position.
                codice.AppendLine(this.Nome + etichetta + this.Allineamento.ToString() + etichetta + this.Attributo + etichetta + this.Abitanti.Codice + etichetta + this.CapoGuardie);
                codice.AppendLine(this.TipoInsediamento.Codice);
                codice.AppendLine(this.modLegalita.Codice);
                int count = 0;
                foreach (string u in this.PNG)
                {
                    if (u != null)
                    {
                        if (!string.IsNullOrEmpty(u.Trim()))
                        {
                            // count is raised both here and at the end of the block, but it only
                            // tells the first entry apart, so the separator is still written
                            // before every entry except the first.
                            if (count++ > 0)
                            {
                                codice.Append(etichetta);
                            }
                            codice.Append(u.Trim());
                            count++;
                        }
                    }
                }
                count = 0;
                foreach (PotereCentrale p in this.PoteriCentrali)
                {
                    if (p != null)
                    {
                        codice.AppendLine().Append(codpot);
                        // Only the primary power is prefixed with its index and a slash, and
                        // Carica takes that digit as the primary index.
                        if (this.IDPoterePrimario == count)
                        {
                            codice.Append(count.ToString() + etichetta);
                        }
                        // The code is read from a new PoteriCentrali copy using the loop index,
                        // which matches p because null entries never reach the list.
                        codice.Append(this.PoteriCentrali[count].Codice);
                        count++;
                    }
                }
                foreach (Quartiere u in this.Quartieri)
                {
                    if (u != null)
                    {
                        codice.AppendLine();
                        codice.Append(codquar + u.Codice);
                    }
                }
                foreach (Insediamento.Legge l in this.Leggi)
                {
                    codice.AppendLine();
                    codice.Append(codleg + l.Codice);
                }
                return codice.ToString();
            }
        }
        /// <summary>
        /// Leggi atmosferiche(degli atti infranti) della civiltà
        /// </summary>
        public Legge[] Leggi
        {
            get { return this.lstLeggi.ToArray(); }
            set
            {
                this.lstLeggi.Clear();
                if (value != null)
                {
                    foreach (Legge l in value)
                    {
                        this.lstLeggi.Add(l);
                    }
                }
            }
        }
        /// <summary>
        /// Tipo di insediamento atto per godere dello status di esso stesso
        /// </summary>
        public Tipo TipoInsediamento
        {
            get { return this.tTipo; }
            set { this.tTipo = value ?? throw new ArgumentNullException(); }
        }

        /// <summary>
        /// ID del potere primario
        /// </summary>
        public int IDPoterePrimario
        {
            get { return this.iIDPoterePrimario; }
            // The index must be in the range of the current powers, so powers must be set before
            // the primary index, as the constructor does.
            private set
            {
                if (value < 0)
                {
                    throw new NegativeException();
                }
                // With no powers, any index, 0 included, throws ArgumentOutOfRangeException.
                if (value >= this.PoteriCentrali.Length)
                {
                    throw new ArgumentOutOfRangeException();
                }
                this.iIDPoterePrimario = value;
            }
        }
        private int iIDPoterePrimario = 0;

        /// <summary>
        /// Energie governative nell'insediamento
        /// </summary>
        public PotereCentrale[] PoteriCentrali
        {
            get { return this.lstPoteri.ToArray(); }
            set
            {
                this.lstPoteri.Clear();
                if (value != null)
                {
                    foreach (PotereCentrale p in value)
                    {
                        if (p != null)
                        {
                            this.lstPoteri.Add(p);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Il potere primario presente nell'insediamento
        /// </summary>
        public PotereCentrale PotereCentralePrimario
        {
            get
            {
                // This throws when the list of powers is empty.
                return this.PoteriCentrali[this.IDPoterePrimario];
            }
        }
        public Legalita modLegalita
        {
            get
            {
                return this.lLegalita;
            }
            set
            {
                // The settlement's legality always takes the primary power's alignment, ignoring
                // the alignment of the object passed in.
                this.lLegalita = value != null ? new Legalita(ref this.PotereCentralePrimario.refAllineamento, value.ColpiStato, value.Corruzione, value.StatusSociale, value.ImposizioneLegge, value.Legislatura, value.iAltro) : throw new ArgumentNullException();
            }
        }
        /// <summary>
        /// Nome dell'autoritario di stato
        /// </summary>
        public string CapoGuardie
        {
            get { return this.sMaresciallo; }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                this.sMaresciallo = string.IsNullOrEmpty(value = value.Trim()) ? throw new ArgumentNullException() : value;
            }
        }
        /// <summary>
        /// Quartieri censiti dell'insediamento
        /// </summary>
        public Quartiere[] Quartieri
        {
            get { return this.lstQuartieri.ToArray(); }
            set
            {
                this.lstQuartieri.Clear();
                if (value != null)
                {
                    // The limit is Abitanti.Quartieri (adults/1000), so Abitanti must be set
                    // before districts.
                    int massimo = this.Abitanti.Quartieri;
                    foreach (Quartiere q in value)
                    {
                        // The check runs before the null test, so a null entry past the limit
                        // still throws.
                        if (this.lstQuartieri.Count >= massimo)
                        {
                            throw new ArgumentException("Contenitore pieno");
                        }
                        if (q != null)
                        {
                            this.lstQuartieri.Add(q);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fondamentali dati
        /// </summary>
        private List<Legge> lstLeggi = new List<Legge>();

        private List<PotereCentrale> lstPoteri = new List<PotereCentrale>();
        private List<Quartiere> lstQuartieri = new List<Quartiere>();
        /// <summary>
        /// Singolo capo
        /// </summary>
        private string sMaresciallo;
        /// <summary>
        /// Elenco dei cittadini dell'insediamento
        /// </summary>
        private List<string> lstPNG = new List<string>();
        /// <summary>
        /// Il tipo d'insediamento
        /// </summary>
        private Tipo tTipo;
        /// <summary>
        /// Reati/esercenti(ex) popolo dell'insediamento(ex)
        /// </summary>
        private Legalita lLegalita;
        #endregion
        #region Creazione per Hash, iterazione istanza
        /// <summary>
        /// Creazione di un rapporto di diplomazia con provincie, destinazioni e ruoli predefiniti
        /// </summary>
        /// <param name="allineamento">Allineamento generico</param>
        /// <param name="abitanti">Numero di abitanti a tutto l'insediamento</param>
        /// <param name="nome">Nome specifico dell'insediamento</param>
        /// <param name="tipo">Tipo di insediamento</param>
        /// <param name="attributo">Attributo del luogo(Status generico)</param>
        /// <param name="poteri">Potere governativo esercitato</param>
        /// <param name="quartieri">Quartieri presenti nell'abitato</param>
        /// <param name="legalita">Legalità con colpi di stato, corruzione ecc..</param>
        /// <param name="png">Personaggi non giocanti nell'abitato importanti e dove è avvenuto l'incontro</param>
        /// <param name="primario">Potere primario presente</param>
        public Insediamento(Allineamento allineamento, NumeroAbitanti abitanti, string nome = "", Tipo tipo = null, string attributo = "", PotereCentrale[] poteri = null, Quartiere[] quartieri = null, Legalita legalita = null, string[] png = null, int primario = 0)
        {
            // The order of these assignments matters: type before inhabitants for the range check,
            // powers before legality and the primary index, and inhabitants before districts.
            this.Nome = nome;
            this.TipoInsediamento = tipo;
            this.Abitanti = abitanti;
            this.Allineamento = allineamento;
            this.Attributo = attributo;
            this.PoteriCentrali = poteri;
            this.IDPoterePrimario = primario;
            // A null legality throws here, so the constructor always needs a legality.
            this.modLegalita = legalita;
            this.Quartieri = quartieri;
            this.PNG = png;
        }
        /// <summary>
        /// Crea il generatore di Personaggi non giocanti
        /// </summary>
        /// <param name="altolivello">I pg di alto livello</param>
        public void setPNG(string[] altolivello)
        {
            if (altolivello == null)
            {
                throw new ArgumentNullException("altolivello");
            }
            int altezza = altolivello.Length;
            if (altezza < 1)
            {
                throw new EmptyArrayException("altolivello");
            }
            this.lstPNG.Clear();
            for (int i = 0; i < altezza; i++)
            {
                // Each entry must contain "di livello" in lower case and a level number after it,
                // or Substring or int.Parse throws; the prefix ends one character before that
                // text.
                string sugg = altolivello[i].Substring(0, altolivello[i].IndexOf(Comune.eDiLivello.ToLower()) - 1);
                int liv = int.Parse(altolivello[i].Substring(altolivello[i].IndexOf(Comune.eDiLivello.ToLower()) + Comune.eDiLivello.Length));
                this.lstPNG.Add(altolivello[i]);
                // For a level of 8, this adds 2 of level 4, 4 of level 2 and 8 of level 1 on top
                // of the given entry.
                for (int numsugg = 2, j = liv / 2; j > 0; numsugg *= 2, j /= 2)
                {
                    for (int k = 0; k < numsugg; k++)
                    {
                        this.lstPNG.Add(sugg + " " + Comune.eDiLivello.ToLower() + " " + j.ToString());
                    }
                }
            }
            if (this.lstPNG.Count < this.Abitanti.Adulti)
            {
                this.lstPNG.Add((this.Abitanti - this.lstPNG.Count).ToString() + " " + Comune.sAltro[1].ToLower());
            }
            if (this.lstPNG.Count < 1)
            {
                throw new EmptyArrayException("altolivello");
            }
            //Riempimento popolazione
            altezza = this.Abitanti.Adulti - this.lstPNG.Count;
            if (altezza > 0)
            {
                // altezza/100 is integer division done before the conversion to double, so each
                // share is a whole number of hundreds; for example 950 gives 9, then 4.5, 45, 27
                // and 819.
                double multiplolev1 = altezza / 100, unadecima = multiplolev1 / 2, perc5 = multiplolev1 * 5, perc3 = multiplolev1 * 3, perc91 = multiplolev1 * 91;
                string livello = " " + Comune.eDiLivello.ToLower() + " 1";
                altezza = (int)unadecima;
                for (int i = 0; i < altezza; i++)
                {
                    this.lstPNG.Add((Comune.sAdepto[0] + livello));
                    this.lstPNG.Add((Comune.sAristocratico[0] + livello));
                }
                altezza = (int)perc5;
                for (int i = 0; i < altezza; i++)
                {
                    this.lstPNG.Add((Comune.sCombattente[0] + livello));
                }
                altezza = (int)perc3;
                for (int i = 0; i < altezza; i++)
                {
                    this.lstPNG.Add((Comune.sEsperto[0] + livello));
                }
                altezza = (int)perc91;
                for (int i = 0; i < altezza; i++)
                {
                    this.lstPNG.Add((Comune.sPopolano[0] + livello));
                }
            }
        }
        /// <summary>
        /// Pulisce tutte le leggi caricate in memoria
        /// </summary>
        public void PulisciLeggi()
        {
            this.lstLeggi.Clear();
        }
        /// <summary>
        /// Pulisce tutti i PNG caricati in memoria
        /// </summary>
        public void PulisciPNG()
        {
            this.lstPNG.Clear();
        }
        /// <summary>
        /// Aggiunge una legge
        /// </summary>
        /// <param name="legge">Nome della legge trasgredita in questo insediamento</param>
        public void addLegge(Legge legge)
        {
            if (!this.lstLeggi.Contains(legge))
            {
                this.lstLeggi.Add(legge);
            }
        }
        /// <summary>
        /// Aggiunge un png
        /// </summary>
        /// <param name="png">PNG da aggiungere</param>
        public void addPNG(string png)
        {
            if (png != null)
            {
                if (!string.IsNullOrEmpty(png = png.Trim()))
                {
                    this.lstPNG.Add(png);
                    // Adding an NPC past the adult count raises the adults to match, and that can
                    // throw if it goes past the type's maximum.
                    int diff = this.lstPNG.Count - this.Abitanti.Adulti;
                    if (diff > 0)
                    {
                        this.Abitanti += diff;
                    }
                }
            }
        }
        /// <summary>
        /// Tolta una legge dalla memoria dell'oggetto
        /// </summary>
        /// <param name="legge">La legge specifica</param>
        public void RemoveLegge(Legge legge)
        {
            if (this.lstLeggi.Contains(legge))
            {
                this.lstLeggi.RemoveAt(this.lstLeggi.IndexOf(legge));
            }
        }
        /// <summary>
        /// Tolta una legge dalla memoria
        /// </summary>
        /// <param name="nome">Nome della legge trasgressa</param>
        public void RemoveLegge(string nome)
        {
            if (nome != null)
            {
                if (!string.IsNullOrEmpty(nome = nome.Trim()))
                {
                    this.lstLeggi.RemoveAll(legge => legge.Nome == nome);
                }
            }
        }
        /// <summary>
        /// Carica da una precedente stringa di dati
        /// </summary>
        /// <param name="insediamento">Stringa precedente di dati del luogo</param>
        /// <returns>Dati caricati</returns>
        public static Insediamento Carica(string insediamento)
        {
            if (insediamento == null)
            {
                throw new ArgumentNullException("insediamento");
            }
            // A string holding only spaces passes this check and fails later while splitting.
            return string.IsNullOrEmpty(insediamento)
                ? throw new ArgumentNullException("insediamento")
                : Insediamento.Carica(insediamento.Replace("\r", string.Empty).Split('\n'));
        }
        /// <summary>
        /// Carica da una precedente stringa di dati
        /// </summary>
        /// <param name="insediamento">Stringa precedente di dati del luogo</param>
        /// <returns>Dati caricati</returns>
        public static Insediamento Carica(string[] insediamento)
        {
            string[] infocitta = insediamento[0].Split(Etichette.cSlash[2]),
                                infocivilta = insediamento[1].Split(Etichette.cSlash[2]);
            List<Quartiere> quart = new List<Quartiere>();
            List<PotereCentrale> pote = new List<PotereCentrale>();
            List<Legge> legg = new List<Legge>();
            int righe = insediamento.Length, primario = 0;
            // Lines from index 4 on are identified by their first character; the first four lines
            // are fixed by position.
            for (int i = 4; i < righe; i++)
            {
                if (string.IsNullOrEmpty(insediamento[i]))
                {
                    continue;
                }
                switch (insediamento[i][0])
                {
                    case '+':
                        quart.Add(Quartiere.Carica(insediamento[i].Substring(1)));
                        break;
                    case '-':
                        insediamento[i] = insediamento[i].Substring(1);
                        // Only a single digit is checked as the primary index, and the digit and
                        // its slash are removed; the last power that has one decides the index.
                        if (int.TryParse(insediamento[i][0].ToString(), out int indice))
                        {
                            primario = indice;
                            insediamento[i] = insediamento[i].Substring(2);
                        }
                        pote.Add(PotereCentrale.Carica(insediamento[i]));
                        break;
                    // Codice writes the separators from Etichette (cTrattini[0], cUguaglianza[2],
                    // cParentesi[7]), while this switch looks for these same fixed characters.
                    case '»':
                        legg.Add(Legge.Carica(insediamento[i].Substring(1)));
                        break;
                }
            }

            // The NPC line is passed unfiltered; the PNG setter drops blank entries.
            Insediamento caricato = new Insediamento(new Allineamento(infocitta[1]), NumeroAbitanti.Carica(infocitta[3]), infocitta[0], Tipo.Carica(insediamento[1]), infocitta[2], pote.ToArray(), quart.ToArray(), Legalita.Carica(insediamento[2]), insediamento[3].Split(Etichette.cSlash[2]), primario);
            caricato.Leggi = legg.ToArray();
            if (!string.IsNullOrEmpty(infocitta[4]))
            {
                caricato.CapoGuardie = infocitta[4];
            }
            return caricato;
        }
        #endregion
        #region Funzioni atte a Generare contenuti random
        /// <summary>
        /// Descrizione di un maresciallo
        /// </summary>
        /// <returns>Il personaggio non giocante come caposcialla.</returns>
        public static string TiraCapoGuardie()
        {
            string[] parole = new string[] { "Secondo", "Di livello più alto" };
            int tiro = Dado.Tira(1, 100, 0, 0);
            // On d100, 1 to 60 gives a combatant, 61 to 80 a second combatant, and 81 to 100 a
            // warrior.
            return tiro < 61 ? (Comune.sCombattente[0] + " " + parole[1].ToLower()) : (tiro < 81 ? (parole[0] + " " + Comune.sCombattente[0].ToLower() + " " + parole[1].ToLower()) : (Comune.sGuerriero[0] + " " + parole[1].ToLower()));
        }
        /// <summary>
        /// Tiro dei personaggi non giocanti all'interno dell'abitato
        /// </summary>
        /// <param name="barbaro">C'è l'influenza barbarica oppure no?</param>
        /// <param name="monaco">Barbari e Monaci sono personaggi influenti?</param>
        public void TiraPNG(bool barbaro = false, bool monaco = false)
        {
            int adulti = this.Abitanti.Adulti;
            // The count is passed by reference so that more NPCs than adults raise the count to
            // the NPC total.
            this.PNG = this.TipoInsediamento.TiraPNG(ref adulti, barbaro, monaco);
            this.Abitanti += adulti - this.Abitanti.Adulti;
        }
        /// <summary>
        /// Tirata casuale dell'attributo
        /// </summary>
        /// <returns>Attributo casuale</returns>
        public static string TiraAttributo()
        {
            // The first d100 picks the table (1 to 20 good, 21 to 80 none, 81 to 100 bad), and the
            // second picks the entry.
            Dado.Tira(out int[] lanci, 2, 100, 0, 0);
            if (lanci[0] < 21)
            {
                int i = lanci[1];
                if (i < 11)
                {
                    return "Avanzata magicamente";
                }
                else if (i >= 11 && i < 21)
                {
                    return "Benedetta";
                }
                else if (i >= 21 && i < 31)
                {
                    return "Centro di apprendimento";
                }
                else if (i >= 31 && i < 41)
                {
                    return "Centro commerciale";
                }
                else if (i >= 41 && i < 51)
                {
                    return "Crescita economica";
                }
                else if (i >= 51 && i < 56)
                {
                    return "Destinazione di pellegrinaggi";
                }
                else if (i >= 56 && i < 66)
                {
                    return "Meta turistica";
                }
                else if (i >= 66 && i < 76)
                {
                    return "Progresso innovativo";
                }
                else if (i >= 76 && i < 81)
                {
                    return "Rifugio degli artisti";
                }
                else if (i >= 81 && i < 91)
                {
                    return "Roccaforte militare";
                }
                else
                {
                    return "Società cosmopolita";
                }
            }
            else if (lanci[0] >= 21 && lanci[0] < 81)
            {
                return string.Empty;
            }
            else
            {
                int i = lanci[1];
                if (i < 11)
                {
                    return "Carestia";
                }
                else if (i >= 11 && i < 21)
                {
                    return "Colpo di stato militare";
                }
                else if (i >= 21 && i < 31)
                {
                    return "Depressa economicamente";
                }
                else if (i >= 31 && i < 41)
                {
                    return "Devastata da un'epidemia";
                }
                else if (i >= 41 && i < 51)
                {
                    return "Devastata dalla guerra";
                }
                else if (i >= 51 && i < 56)
                {
                    return "Maledetta";
                }
                else if (i >= 56 && i < 66)
                {
                    return "Ondata di crimini";
                }
                else if (i >= 66 && i < 76)
                {
                    return "Repressa magicamente";
                }
                else if (i >= 76 && i < 81)
                {
                    return "Stagioni inclementi";
                }
                else if (i >= 81 && i < 91)
                {
                    return "Tensioni razziali";
                }
                else
                {
                    return "Tensioni religiose";
                }
            }
        }
        /// <summary>
        /// Tirata casuale dell'allineamento standard
        /// </summary>
        /// <returns>Allineamento casuale tirato con pesature</returns>
        public static Allineamento TiraAllineamento()
        {
            return (Allineamento)Dado.Tira(Allineamenti, 1, 0, 0)[0];
        }

        #endregion

        #region methods
        /// <summary>
        /// Hash code dell'oggetto(System.Object)
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Nome dell'insediamento
        /// </summary>
        public override string ToString()
        {
            return this.Nome;
        }
        /// <summary>
        /// Comparing insediamento
        /// </summary>
        /// <param name="insediamento">Insediamento di riferimento</param>
        /// <returns>Vero se uguali, falso se diversi</returns>
        public override bool Equals(object insediamento)
        {
            if (insediamento != null)
            {
                if (insediamento is Insediamento altro)
                {
                    if (this.Nome == altro.Nome && this.TipoInsediamento.Equals(altro.TipoInsediamento) && this.Allineamento.Equals(altro.Allineamento) && this.Attributo == altro.Attributo && this.CapoGuardie == altro.CapoGuardie && this.Abitanti.Equals(altro.Abitanti))
                    {
                        int max = this.Quartieri.Length;
                        if (max != altro.Quartieri.Length) return false;
                        for (int i = 0; i < max; i++)
                        {
                            if (!this.Quartieri[i].Equals(altro.Quartieri[i]))
                            {
                                return false;
                            }
                        }
                        max = this.PoteriCentrali.Length;
                        if (max == altro.PoteriCentrali.Length)
                        {
                            for (int j = 0; j < max; j++)
                            {
                                if (!this.PoteriCentrali[j].Equals(altro.PoteriCentrali[j]))
                                {
                                    return false;
                                }
                            }
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion
    }
}
