using System;
using System.Collections.Generic;
using System.Linq;
using ValorePesato = Zalmevo.Casuale.ValorePesato;
using static Zalmevo.GDR.DeD.Comune;

namespace Zalmevo.GDR.DeD.DeD35
{
    public partial class Insediamento
    {
        /// <summary>
        /// Tipo di insediamento, ideale per determinare questo e molto altro
        /// </summary>
        public class Tipo
        {
            /// <summary>
            /// Codice univoco del tipo di insediamento
            /// </summary>
            public string Codice
            {
                get
                {
                    string etichetta = Etichette.cSlash[2].ToString();
                    // The order is name, min, max, number of high NPCs, their modifier, power
                    // modifier, number of powers, encounter and limit, and the limit itself adds
                    // three slash-separated fields.
                    return this.Nome + etichetta + this.MinAbitanti.ToString() + etichetta + this.MaxAbitanti.ToString() + etichetta + this.numPNGAltoLiv.ToString() + etichetta + this.modPNGAltoLiv.ToString() + etichetta + this.ModPotereCentrale.ToString() + etichetta + this.NumPotereCentrale.ToString() + etichetta + this.iIncontro.ToString() + etichetta + this.LimiteEconomico.ToString();
                }
            }
            internal int iIncontro = 0;
            /// <summary>
            /// Nome del tipo di insediamento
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
                    // The name is trimmed before being stored.
                    this.sNome = string.IsNullOrEmpty(value = value.Trim()) ? throw new ArgumentNullException() : value;
                }
            }
            private string sNome;
            private LimiteMonete lLimite;

            /// <summary>
            /// Limiti economici per la creazione degli avvenimenti
            /// </summary>
            public LimiteMonete LimiteEconomico
            {
                get { return this.lLimite; }
                set { this.lLimite = value; }
            }
            /// <summary>
            /// Dati numerici sull'abitato quantitativi come azioni
            /// </summary>
            private int[] vNumeroAbitanti { get; } = new int[2];
            /// <summary>
            /// Dati dei PNG di alto livello (modificatore, numero)
            /// </summary>
            private int[] vPNGLVAlto { get; } = new int[2];
            /// <summary>
            /// Dati del potere centrale (modificatore, numero)
            /// </summary>
            private int[] vPotereCentrale { get; } = new int[] { 0, 1 };
            /// <summary>
            /// Numero di abitanti minimi nel Insediamento
            /// </summary>
            public int MinAbitanti
            {
                get { return this.vNumeroAbitanti[0]; }
                set
                {
                    if (value < 0)
                    {
                        throw new ArgumentOutOfRangeException();
                    }

                    // A maximum of 0 means no upper limit, so any minimum is accepted then.
                    if (this.MaxAbitanti != 0)
                    {
                        if (value > this.MaxAbitanti)
                        {
                            throw new MoreThisThatException("MinAbitanti", "MaxAbitanti");
                        }
                    }

                    this.vNumeroAbitanti[0] = value;
                }
            }
            /// <summary>
            /// Numero massimo di abitanti nell'abitato
            /// </summary>
            public int MaxAbitanti
            {
                get { return this.vNumeroAbitanti[1]; }
                set
                {
                    if (value < 0)
                    {
                        throw new ArgumentOutOfRangeException();
                    }

                    if (value != 0)
                    {
                        if (value < this.MinAbitanti)
                        {
                            throw new MoreThisThatException("MinAbitanti", "MaxAbitanti");
                        }
                    }

                    this.vNumeroAbitanti[1] = value;
                }
            }
            /// <summary>
            /// Numero di PNG presenti sempre
            /// </summary>
            public int numPNGAltoLiv
            {
                get { return this.vPNGLVAlto[1]; }
                // Values under 1 are raised to 1.
                set { this.vPNGLVAlto[1] = value < 1 ? 1 : value; }
            }
            /// <summary>
            /// Livello ridotto/aumentato dei PNG alto livello
            /// </summary>
            public int modPNGAltoLiv
            {
                get { return this.vPNGLVAlto[0]; }
                set { this.vPNGLVAlto[0] = value; }
            }
            /// <summary>
            /// Dati del potere centrale in numerici, scala come azioni
            /// </summary>
            public int ModPotereCentrale
            {
                get { return this.vPotereCentrale[0]; }
                set { this.vPotereCentrale[0] = value; }
            }
            /// <summary>
            /// Numero di PoteriCentrali nel Insediamento
            /// </summary>
            public int NumPotereCentrale
            {
                get { return this.vPotereCentrale[1]; }
                set
                {
                    if (value < 1)
                    {
                        // Values under 1 throw ArgumentNullException, though the constructor
                        // raises them to 1 first.
                        throw new ArgumentNullException();
                    }
                    this.vPotereCentrale[1] = value;
                }
            }
            /// <summary>
            /// Varie rappresentazioni degli standard di tipo che puo avere un insediamento
            /// </summary>
            public static Tipo[] Tipi
            {
                get
                {
                    // In this table the arguments are name, limit, min, max, level modifier,
                    // number of NPCs, power modifier and number of powers.
                    return new Tipo[] { new Tipo("Piccolo insediamento", new LimiteMonete(40, 0, 0), 20, 80, -3, 1, -1), new Tipo("Borgo", new LimiteMonete(100, 0, 0), 81, 400, -2), new Tipo("Villaggio", new LimiteMonete(200, 0, 0), 401, 900, -1, 1, 1), new Tipo("Piccolo paese", new LimiteMonete(800, 0, 0), 901, 2000, 0, 1, 2), new Tipo("Grande paese", new LimiteMonete(3000, 0, 0), 2001, 5000, 3, 1, 3), new Tipo("Piccola città", new LimiteMonete(6000, 1500, 15000), 5001, 12000, 6, 2, 4, 2), new Tipo("Grande città", new LimiteMonete(16000, 4000, 40000), 12001, 25000, 9, 3, 5, 3), new Tipo("Metropoli", new LimiteMonete(40000, 10000, 100000), 25001, 0, 12, 4, 6, 4) };
                }
            }
            /// <summary>
            /// Limite monete presente nell'insediamento
            /// </summary>
            public struct LimiteMonete
            {
                /// <summary>
                /// Rappresentazione del valore in stringa richiesto per il Parsing della stringa
                /// </summary>
                public string Codice
                {
                    get
                    {
                        string etichetta = Etichette.cSlash[2].ToString();
                        return this.Inferiori.ToString() + etichetta + this.Medie.ToString() + etichetta + this.Superiori.ToString();
                    }
                }
                private double[] vLimiti;
                /// <summary>
                /// Limite inferiore
                /// </summary>
                public double Inferiori
                {
                    // A default LimiteMonete has no array, so reading any value throws
                    // NullReferenceException.
                    get { return this.vLimiti[0]; }
                    set
                    {
                        if (value < 0)
                        {
                            throw new NegativeException();
                        }
                        // Zero means unset, and only then is the order check skipped.
                        if (value != 0)
                        {
                            if (value > this.Medie)
                            {
                                throw new MoreThisThatException("Inferiori", "Medie");
                            }
                        }
                        this.vLimiti[0] = value;
                    }
                }
                /// <summary>
                /// Limite medio da avere nell'insediamento
                /// </summary>
                public double Medie
                {
                    get { return this.vLimiti[1]; }
                    set
                    {
                        if (value < 0)
                        {
                            throw new NegativeException();
                        }
                        if (this.Inferiori != 0)
                        {
                            if (value < this.Inferiori)
                            {
                                throw new MoreThisThatException("Inferiori", "Medie");
                            }
                        }
                        if (this.Superiori != 0)
                        {
                            if (value > this.Superiori)
                            {
                                throw new MoreThisThatException("Medie", "Superiori");
                            }
                        }
                        this.vLimiti[1] = value;
                    }
                }
                /// <summary>
                /// Limite superiore per avere economie opulente
                /// </summary>
                public double Superiori
                {
                    get { return this.vLimiti[2]; }
                    set
                    {
                        if (value < 0)
                        {
                            throw new NegativeException();
                        }
                        if (value != 0)
                        {
                            if (value < this.Medie)
                            {
                                throw new MoreThisThatException("Medie", "Superiori");
                            }
                        }
                        this.vLimiti[2] = value;
                    }
                }
                /// <summary>
                /// Costruzione dei valori economici di denaro
                /// </summary>
                /// <param name="medie">Valore standard/Medio(100% degli abitanti)</param>
                /// <param name="inferiori">Valore basso(25% degli abitanti)</param>
                /// <param name="superiori">Valore ricchi(75% degli abitanti)</param>
                public LimiteMonete(double medie, double inferiori = 0, double superiori = 0)
                {
                    if (inferiori < 0)
                    {
                        throw new NegativeException("inferiori");
                    }
                    if (medie < 0)
                    {
                        throw new NegativeException("medie");
                    }
                    if (superiori < 0)
                    {
                        throw new NegativeException("superiori");
                    }
                    if (inferiori != 0)
                    {
                        if (inferiori > medie)
                        {
                            throw new MoreThisThatException("inferiori", "medie");
                        }
                    }
                    if (superiori != 0)
                    {
                        if (medie > superiori)
                        {
                            throw new MoreThisThatException("medie", "superiori");
                        }
                    }
                    // Values are stored in the order inferiori, medie, superiori, while the
                    // constructor takes medie first.
                    vLimiti = new double[] { inferiori, medie, superiori };
                }
                /// <summary>
                /// Converting through text matches the current culture on both sides.
                /// </summary>
                public LimiteMonete(int medie, int inferiori = 0, int superiori = 0) : this(double.Parse(medie.ToString()), double.Parse(inferiori.ToString()), double.Parse(superiori.ToString())) { }
                public LimiteMonete(decimal medie, decimal inferiori = 0, decimal superiori = 0) : this(double.Parse(medie.ToString()), double.Parse(inferiori.ToString()), double.Parse(superiori.ToString())) { }
                public LimiteMonete(float medie, float inferiori = 0, float superiori = 0) : this(double.Parse(medie.ToString()), double.Parse(inferiori.ToString()), double.Parse(superiori.ToString())) { }
                /// <summary>
                /// Carica valore limite di monete da una stringa console spaziata da "/"
                /// </summary>
                /// <param name="limite">Il valore grezzo non lavorato dell'informazione in stringa</param>
                /// <returns>Tutti i dati del Limite monete</returns>
                public static Insediamento.Tipo.LimiteMonete Carica(string limite)
                {
                    if (limite == null)
                    {
                        throw new ArgumentNullException("limite");
                    }
                    if (string.IsNullOrEmpty(limite))
                    {
                        throw new ArgumentNullException("limite");
                    }
                    string[] dati = limite.Split(Etichette.cSlash[2]);
                    // The loaded values are in Codice order (inferiori, medie, superiori), and the
                    // constructor takes medie first.
                    return new Tipo.LimiteMonete(double.Parse(dati[1]), double.Parse(dati[0]), double.Parse(dati[2]));
                }
                /// <summary>
                /// Chiave utilizzabile dalle funzioni Equals e == <para/>
                /// Ovvero la rappresentazione del limite monete sotto forma di HashCode di System.Object
                /// </summary>
                /// <returns>Hash del tipo monete valido anche per lo scopo di questo software</returns>
                public override int GetHashCode()
                {
                    return base.GetHashCode();
                }
                public override string ToString()
                {
                    string etichetta = Etichette.cSlash[2].ToString();
                    return this.Inferiori.ToString() + etichetta + this.Medie.ToString() + etichetta + this.Superiori.ToString();
                }
                /// <summary>
                /// Comparazione dell'oggetto in questione utilizzabile senza conversione
                /// </summary>
                /// <param name="limite">Oggetto atto a essere comparato</param>
                /// <returns>Vero se sono dati simili, falso se sono differenti le informazioni</returns>
                public override bool Equals(object limite)
                {
                    if (limite != null)
                    {
                        if (limite is Insediamento.Tipo.LimiteMonete altro)
                        {
                            return altro.Medie == this.Medie && altro.Inferiori == this.Inferiori && altro.Superiori == this.Superiori;
                        }
                    }
                    return false;
                }
            }
            /// <summary>
            /// Ottiene informazioni generali per il tipo di insediamento(Solo per interna aggregazione di dati)
            /// </summary>
            /// <param name="nome">Nome del tipo di insediamento</param>
            /// <param name="limite">Limite monete presente nell'insediamento come burocrazia, commercio e valori economici</param>
            /// <param name="minabitanti">Abitanti minimi</param>
            /// <param name="maxabitanti">Abitanti massimi</param>
            /// <param name="livpng">Livello dei pg eventuali alto livello</param>
            /// <param name="numpng">Il loro numero massimo</param>
            /// <param name="modpoterecentrale">I dati complessivi di velocità del potere centrale</param>
            /// <param name="numpoterecentrale">Quanti poteri centrali</param>
            public Tipo(string nome, LimiteMonete limite, int minabitanti = 0, int maxabitanti = 0, int livpng = 0, int numpng = 1, int modpoterecentrale = 0, int numpoterecentrale = 1, int incontri = 0)
            {
                // A number of powers under 1 is raised to 1 instead of throwing.
                if (numpoterecentrale < 1)
                {
                    numpoterecentrale = 1;
                }
                this.Nome = nome;
                this.MinAbitanti = minabitanti;
                this.MaxAbitanti = maxabitanti;
                this.numPNGAltoLiv = numpng;
                this.modPNGAltoLiv = livpng;
                this.iIncontro = incontri;
                this.setLimite(limite);
                this.ModPotereCentrale = modpoterecentrale;
                this.NumPotereCentrale = numpoterecentrale;
            }
            /// <summary>
            /// Set per il limite monete
            /// </summary>
            /// <param name="limite">Limite in questione</param>
            public void setLimite(LimiteMonete limite)
            {
                this.LimiteEconomico = limite;
            }
            /// <summary>
            /// Tira potere centrale che commanda sul luogo
            /// </summary>
            /// <returns>Potere centrale casuale(pesato)</returns>
            public PotereCentrale[] TiraPoteriCentrali()
            {
                List<PotereCentrale> poteri = new List<PotereCentrale>();
                for (int i = this.NumPotereCentrale, j = 0; j < i; j++)
                {
                    poteri.Add(new PotereCentrale(""));
                }
                return poteri.ToArray();
            }

            /// <summary>
            /// Ottiene altonivello
            /// </summary>
            /// <param name="classe">qual'è il png alto livello</param>
            /// <param name="livello">quanto è così alto?</param>
            /// <returns>Tutti i livelli di classi progressive</returns>
            public static string[] PNGClasse(string classe, int livello)
            {
                if (string.IsNullOrEmpty(classe))
                {
                    throw new ArgumentNullException("classe");
                }

                List<string> buf = new List<string>();
                int x = 1;
                while (livello > 0)
                {
                    for (int i = 0; i < x; i++)
                    {
                        // For a level of 6: 1 entry of level 6, 2 of level 3 and 4 of level 1; a
                        // level of 0 or less returns an empty array.
                        buf.Add(classe + " " + Comune.eDiLivello.ToLower() + " " + livello.ToString());
                    }
                    livello /= 2;
                    x *= 2;
                }
                return buf.ToArray();
            }
            /// <summary>
            /// Tira numero di abitanti per questo insediamento
            /// </summary>
            /// <returns>Abitanti casuali</returns>
            public int TiraAbitanti()
            {
                // With no maximum, the roll is from the minimum to twice the minimum.
                return this.MaxAbitanti > 0 ? Dado.Tira(1, this.MaxAbitanti - this.MinAbitanti + 1, 0, 0) + this.MinAbitanti - 1 : Dado.Tira(1, this.MinAbitanti + 1, 0, 0) + this.MinAbitanti - 1;
            }
            /// <summary>
            /// Tira PNG per questo abitato, atto a fornire info generali sulla popolazione e risrotate povere e una minoranza di alto livello
            /// </summary>
            /// <param name="barbaro">Influenza barbarica ricca presente nell'abitato?</param>
            /// <param name="monaco">influenza monastica ricca presente nell'abitato?</param>
            /// <returns>PNG completi di ogni ordine e grado</returns>
            public string[] TiraPNG(bool barbaro = false, bool monaco = false)
            {
                List<string> png = new List<string>();
                for (int i = 0, j = this.numPNGAltoLiv; i < j; i++)
                {
                    string[] dep = Tipo.PNGClasse(Comune.sAdepto[0], Dado.Tira(1, 6, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    dep = Tipo.PNGClasse(Comune.sAristocratico[0], Dado.Tira(1, 4, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    int op = 4;
                    if (barbaro)
                    {
                        op = 8;
                    }
                    dep = Tipo.PNGClasse(Comune.sBarbaro[0], Dado.Tira(1, op, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    dep = Tipo.PNGClasse(Comune.sBardo[0], Dado.Tira(1, 6, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    dep = Tipo.PNGClasse(Comune.sChierico[0], Dado.Tira(1, 6, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    dep = Tipo.PNGClasse(Comune.sCombattente[0], Dado.Tira(2, 4, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    op = 0;
                    // Only the first two settlement types can give a +10 to druids and rangers,
                    // with a 5 in 100 chance.
                    if (this.Nome.Trim().ToLower() == Tipi[0].Nome.ToLower() || this.Nome.Trim().ToLower() == Tipi[1].Nome.ToLower())
                    {
                        if (Dado.Tira(1, 100, 0, 0) < 6)
                        {
                            op += 10;
                        }
                    }
                    dep = Tipo.PNGClasse(Comune.sDruido[0], Dado.Tira(1, 6, 0, 0) + this.modPNGAltoLiv + op);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    dep = Tipo.PNGClasse(Comune.sRanger[0], Dado.Tira(1, 3, 0, 0) + this.modPNGAltoLiv + op);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    dep = Tipo.PNGClasse(Comune.sEsperto[0], Dado.Tira(3, 4, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    dep = Tipo.PNGClasse(Comune.sGuerriero[0], Dado.Tira(1, 8, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    dep = Tipo.PNGClasse(Comune.sLadro[0], Dado.Tira(1, 8, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    dep = Tipo.PNGClasse(Comune.sMago[0], Dado.Tira(1, 4, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    op = 4;
                    if (monaco)
                    {
                        op = 8;
                    }
                    dep = Tipo.PNGClasse(Comune.sMonaco[0], Dado.Tira(1, op, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    dep = Tipo.PNGClasse(Comune.sPaladino[0], Dado.Tira(1, 3, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    dep = Tipo.PNGClasse(Comune.sPopolano[0], Dado.Tira(4, 4, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                    dep = Tipo.PNGClasse(Comune.sStregone[0], Dado.Tira(1, 4, 0, 0) + this.modPNGAltoLiv);
                    for (int k = 0; k < dep.Length; k++) { png.Add(dep[k]); }
                }
                return png.ToArray();
            }
            public string[] TiraPNG(ref int abitanti, bool barbaro = false, bool monaco = false)
            {
                // This calls the int overload, which works on its own copy of the count, so the
                // count is raised here as well.
                string[] png = this.TiraPNG(abitanti, barbaro, monaco);
                if (abitanti < png.Length)
                {
                    abitanti = png.Length;
                }
                return png;
            }
            /// <summary>
            /// Tira numero di PNG bilanciati in tipo e numero
            /// </summary>
            /// <param name="abitanti">Numero massimo(ex) di abitanti, se esso supera la capienza dei PNG generati di alto livello questi abitanti rimasti saranno del PNG minore, quindi influenzano</param>
            /// <param name="barbaro">Se barbaro ha un PNG livello in più predominante</param>
            /// <param name="monaco">Quando monaco ci può essere l'eventualità che vi sia un numero aggiuntivo di personaggi non giocanti che si vanno ad aggregare all'informazione della quantità di personaggi controllabili passivamente dal Dungeon Master</param>
            /// <returns>PNG presenti nell'abitato</returns>
            public string[] TiraPNG(int abitanti, bool barbaro = false, bool monaco = false)
            {
                List<string> png = TiraPNG(barbaro, monaco).ToList();
                if (abitanti - png.Count > 0)
                {
                    // The shares are in whole hundreds of the adults left after the high-level
                    // NPCs; for example 450 left gives 4, then 364 commoners, 20 combatants, 12
                    // experts and 2 adepts plus 2 aristocrats.
                    int num = (abitanti - png.Count) / 100;
                    int px = num * 91;
                    for (int i = 0; i < px; i++)
                    {
                        // The text here has no space before the number, unlike the entries from
                        // PNGClasse.
                        png.Add(Comune.sPopolano[0] + " Di livello" + 1.ToString());
                    }
                    px = num * 5;
                    for (int i = 0; i < px; i++)
                    {
                        png.Add(Comune.sCombattente[0] + " Di livello" + 1.ToString());
                    }
                    px = num * 3;
                    for (int i = 0; i < px; i++)
                    {
                        png.Add(Comune.sEsperto[0] + " Di livello" + 1.ToString());
                    }
                    int mp = num / 2;
                    for (int i = 0; i < mp; i++)
                    {
                        png.Add(Comune.sAdepto[0] + " Di livello" + 1.ToString());
                        png.Add(Comune.sAristocratico[0] + " Di livello" + 1.ToString());
                    }
                    px = abitanti - png.Count;
                    if (px > 0)
                    {
                        for (int i = 0; i < px; i++)
                        {
                            png.Add(Comune.sAltro[0]);
                        }
                    }
                }
                if ((abitanti - png.Count) < 0)
                {
                    abitanti = png.Count;
                }
                return png.ToArray();
            }
            /// <summary>
            /// Ottiene tipo standard dal nome
            /// </summary>
            /// <param name="nome">Il default o la stringa di esso fornita</param>
            /// <returns>Tipo standard</returns>
            public static Tipo getTipo(string nome)
            {
                if (string.IsNullOrEmpty(nome))
                {
                    throw new ArgumentNullException("nome");
                }
                foreach (Tipo val in Tipo.Tipi)
                {
                    if (nome.Trim().ToLower() == val.Nome.ToLower())
                    {
                        return val;
                    }
                }
                throw new ArgumentOutOfRangeException();
            }
            /// <summary>
            /// Carica tipo d'insediamento da codice stringa
            /// </summary>
            /// <param name="tipo">Codice stringa</param>
            /// <returns>Tipo caricato</returns>
            public static Tipo Carica(string tipo)
            {
                if (tipo == null)
                {
                    throw new ArgumentNullException("tipo");
                }
                if (string.IsNullOrEmpty(tipo = tipo.Trim()))
                {
                    throw new ArgumentNullException("tipo");
                }
                string[] dati = tipo.Split(Etichette.cSlash[2]);
                // The fields are read in Codice order, except that the limit is read from indexes
                // 8 to 10 as medie, inferiori, superiori.
                return new Tipo(dati[0], new LimiteMonete(double.Parse(dati[9]), double.Parse(dati[8]), double.Parse(dati[10])), int.Parse(dati[1]), int.Parse(dati[2]), int.Parse(dati[4]), int.Parse(dati[3]), int.Parse(dati[5]), int.Parse(dati[6]), int.Parse(dati[7]));
            }
            /// <summary>
            /// Tira casuale per il tipo d'insediamento
            /// </summary>
            /// <param name="quartiere">Quartiere di riferimento modificatore</param>
            /// <param name="livgruppo">Livello del party</param>
            /// <param name="notorieta">Status sociale o anonimato</param>
            /// <param name="azione">Azione arrembante o furtiva</param>
            /// <returns>Incontro</returns>
            public string TiraIncontro(Quartiere.Tipo quartiere = null, int livgruppo = 1, PartyFamoso notorieta = PartyFamoso.Indifferente, PartyInCercaAzione azione = PartyInCercaAzione.Indifferente)
            {
                return TiraIncontro(this, quartiere, livgruppo, notorieta, azione);
            }
            /// <summary>
            /// Tira casuale per il singolo tipo d'insediamento
            /// </summary>
            /// <param name="tipo">Tipo d'Insediamento necessario per la tirata</param>
            /// <param name="quartiere">Quartiere di riferimento modificatore</param>
            /// <param name="livgruppo">Livello del party</param>
            /// <param name="notorieta">Notorietà del gruppo</param>
            /// <param name="azione">Tipologia dell'azione</param>
            /// <returns>Incontro</returns>
            public static string TiraIncontro(Tipo tipo, Insediamento.Quartiere.Tipo quartiere = null, int livgruppo = 1, PartyFamoso notorieta = PartyFamoso.Indifferente, PartyInCercaAzione azione = PartyInCercaAzione.Indifferente)
            {
                if (tipo == null)
                {
                    throw new ArgumentNullException("tipo");
                }
                // The party's fame and its action add their enum values to the modifier.
                int modificatore = tipo.iIncontro + (int)notorieta + (int)azione;
                if (quartiere != null)
                {
                    modificatore += quartiere.modIncontro;
                }
                if (livgruppo > 5)
                {
                    // Party level 6 to 10 adds 1, 11 to 15 adds 2, and above 15 adds 3.
                    modificatore += (livgruppo > 10) ? ((livgruppo > 15) ? 3 : 2) : 1;
                }
                // An encounter happens only when d20 plus the modifier is above 19; with a
                // modifier of 0 that is a roll of 20.
                if (Dado.Tira(1, 20, modificatore, 0) > 19)
                {
                    // The second roll picks the encounter: under 1 gives attackers, above 24 gives
                    // an admirer, and 10 or 11 uses the district's own table.
                    int tiro = Dado.Tira(1, 20, modificatore, 0);
                    if (tiro < 1)
                    {
                        return "Aggressori";
                    }
                    else if (tiro > 24)
                    {
                        return "Ammiratore";
                    }
                    else
                    {
                        switch (tiro)
                        {
                            case 1:
                                return ("Attaccabrighe");
                            case 2:
                                return ("Guardie tracotanti");
                            case 3:
                                return ("Borseggiatori");
                            case 4:
                                return ("Spettacolo");
                            case 5:
                                return ("Oggetto trovato");
                            case 6:
                                return ("Bambino smarrito");
                            case 7:
                                return ("Cadavere");
                            case 8:
                                return ("Animale");
                            case 9:
                                return ("Carro senza controllo");
                            default:
                                if ((tiro == 10) || (tiro == 11))
                                {
                                    return (quartiere != null ? quartiere.TiraIncontro() : "Nessuno");
                                }
                                else
                                {
                                    switch (tiro)
                                    {
                                        case 12:
                                            return ("Gara in corso");
                                        case 13:
                                            return ("Duello/Duello magico in corso");
                                        case 14:
                                            return ("Rissa/Scontro in strada/Battaglia tra fazioni in corso");
                                        case 15:
                                            return ("Rapina in corso");
                                        case 16:
                                            return ("Prigioniero in fuga");
                                        case 17:
                                            return ("Mostro");
                                        case 18:
                                            return ("Incendio");
                                        case 19:
                                            return ("Incidente di costruzione");
                                        case 20:
                                            return ("Incantesimo impazzito");
                                        case 21:
                                            return ("Personaggio importante");
                                        case 22:
                                            return ("Scambio d'identità");
                                        case 23:
                                            return ("Guardie in cerca d'aiuto");
                                        case 24:
                                            return ("Offerta di lavoro");
                                        default:
                                            return "Nessuno";
                                    }
                                }
                        }
                    }
                }
                return "Nessuno";
            }
            /// <summary>
            /// Tira casuale nel generatore di Quartieri
            /// </summary>
            /// <returns>Quartiere</returns>
            public static Insediamento.Tipo TiraTipo()
            {
                // Out of 100 the chances are 10, 20, 20, 20, 15, 10, 4 and 1 percent, from the
                // smallest settlement to the metropolis.
                int val = Dado.Tira(1, 100, 0, 0);
                if (val < 11)
                {
                    return (Insediamento.Tipo.Tipi[0]);
                }
                else if (val < 31)
                {
                    return (Insediamento.Tipo.Tipi[1]);
                }
                else if (val < 51)
                {
                    return (Insediamento.Tipo.Tipi[2]);
                }
                else if (val < 71)
                {
                    return (Insediamento.Tipo.Tipi[3]);
                }
                else if (val < 86)
                {
                    return (Insediamento.Tipo.Tipi[4]);
                }
                else if (val < 96)
                {
                    return (Insediamento.Tipo.Tipi[5]);
                }
                else if (val < 100)
                {
                    return (Insediamento.Tipo.Tipi[6]);
                }
                return (Insediamento.Tipo.Tipi[7]);
            }
            /// <summary>
            /// ID DI CLASSE PER HASHCODE
            /// </summary>
            /// <returns>HashCode per la funzione GetHashCode di system.Object</returns>
            public override int GetHashCode()
            {
                return base.GetHashCode();
            }
            /// <summary>
            /// Nome dell'istanza in stringa
            /// </summary>
            /// <returns>Nome dell'Insediamento</returns>
            public override string ToString()
            {
                return this.Nome;
            }
            /// <summary>
            /// Compare la similitudine di tipi di insediamento, utile se ne viene modificato parzialmente uno
            /// </summary>
            /// <param name="tipo">Tipo di insediamento di riferimento</param>
            /// <returns>Vero se uguali, falso se ci sono differenze sostanziali</returns>
            public override bool Equals(object tipo)
            {
                if (tipo != null)
                {
                    if (tipo is Tipo altro)
                    {
                        if (this.Nome == altro.Nome)
                        {
                            if (this.MinAbitanti == altro.MinAbitanti)
                            {
                                if (this.MaxAbitanti == altro.MaxAbitanti)
                                {
                                    if (this.LimiteEconomico.Equals(altro.LimiteEconomico))
                                    {
                                        if (this.modPNGAltoLiv == altro.modPNGAltoLiv)
                                        {
                                            return this.numPNGAltoLiv == altro.numPNGAltoLiv;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                return false;
            }
            public enum PartyFamoso
            {
                Famoso = 2,
                Indifferente = 0,
                Anonimo = -2
            }
            public enum PartyInCercaAzione
            {
                Focoso = 2,
                Indifferente = 0,
                Furtivo = -2
            }
        }
    }
}
