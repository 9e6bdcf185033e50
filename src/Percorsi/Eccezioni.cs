using System;
using System.Linq;
using System.Collections.Generic;
using Zalmevo.Variabili;

namespace Zalmevo.Percorsi
{
    /// <summary>
    /// Mostra un avviso dovuto ad un invalido lavoro con la stringa.
    /// </summary>
    [Serializable]
    public class InvalidPathException : InvalidException
    {
        //Progetto
        /// <summary>
        /// Mostra un avviso dovuto ad un invalido lavoro con la stringa.
        /// </summary>
        public InvalidPathException()
            : base(Etichette.sPath[0])
        {
            //base()
        }
        /// <summary>
        /// Mostra un avviso dovuto ad un invalido lavoro con la stringa.
        /// </summary>
        public InvalidPathException(string paramName)
            : base(Etichette.sPath[0], paramName)
        {
            //base(message, paramName)
        }
    }
    /// <summary>
    /// Mostra un avviso dovuto ad una stringa che non è un percorso valido.
    /// </summary>
    [Serializable]
    public class PathNotFoundException : NotFoundException
    {
        //Progetto
        /// <summary>
        /// Mostra un avviso dovuto ad una stringa che non è un percorso valido.
        /// </summary>
        public PathNotFoundException()
            : base(Etichette.sPath[0])
        {
            //base()
        }
        /// <summary>
        /// Mostra un avviso dovuto ad una stringa che non è un percorso valido.
        /// </summary>
        public PathNotFoundException(string paramName)
            : base(Etichette.sPath[0], paramName)
        {
            //base(message, paramName)
        }
    }
    
    /// <summary>
    /// Mostra un avviso dovuto ad un invalido inserimento dell' input di dati.
    /// </summary>
    [Serializable]
    public class PhishingAttemptException : ArgumentException
    {
        //Progetto
        /// <summary>
        /// Mostra un avviso dovuto ad un invalido inserimento dell' input di dati.
        /// </summary>
        public PhishingAttemptException()
            : base("Probably This " + ErroriStringhe.sBe[1].ToLower() + " " + ErroriStringhe.sA[0].ToLower() + " phishing attempt" + Etichette.cPunti[0].ToString())
        {
            //base()
        }
        /// <summary>
        /// Mostra un avviso dovuto ad un invalido inserimento dell' input di dati.
        /// </summary>
        public PhishingAttemptException(string paramName)
            : base("Probably " + paramName + " " + ErroriStringhe.sBe[1].ToLower() + " " + ErroriStringhe.sA[0].ToLower() + " phishing attempt" + Etichette.cPunti[0].ToString(), paramName)
        {
            //base(message, paramName)
        }
    }
    
    /// <summary>
    /// Effettua controlli automatici sugli indirizzi ip.
    /// </summary>
    [Serializable]
    public class IP
    {
        //Public
        /// <summary>
        /// Gli elementi dell' indirizzo ip, specificato.
        /// </summary>
        public string[] Elementi
        {
            get => lstElementi.ToArray();
            set
            {
                //Controlli
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                if (!value.Any())
                {
                    throw new Errori.EmptyArrayException();
                }
                int Numero = value.Length;
                if (Numero < 4)
                {
                    // Fewer than four elements is rejected outright; four or five are read as a
                    // dotted four-part address and the fifth element is ignored.
                    throw new InvalidException(nameof(Elementi));
                }
                //Versione di tipo locale dell' IP
                else if(Numero < 6)
                {
                    string[] Indirizzo = new string[4];
                    //Scorre i componenti dell' indirizzo, specificato
                    for(byte i = 0; i < 4; i++)
                    {
                        // A part that does not parse as an integer is rejected.
                        if(int.TryParse(value[i], out var Comp))
                        {
                            //Limite di caratteri
                            if (!(Comp >= 0 && Comp <= 255))
                            {
                                throw new InvalidException(nameof(Elementi));
                            }
                            Indirizzo[i] = Comp.ToString();
                        }
                        else throw new InvalidException(nameof(Elementi));
                    }
                    lstElementi.Clear();
                    lstElementi.AddRange(Indirizzo);
                }
                //IP di tipo generico
                else
                {
                    string[] Indirizzo = new string[6];
                    //Scorre
                    for(byte i = 0; i < 6; i++)
                    {
                        // Null or empty parts are accepted and kept as null slots, so the default
                        // empty valore5 and valore6 pass.
                        if (!string.IsNullOrEmpty(value[i]))
                        {
                            int Lunghezza = value[i].Length;
                            //Controlli
                            if (Lunghezza < 4)
                            {
                                throw new InvalidException(nameof(Elementi));
                            }
                            //Se è maggiore viene troncato
                            if (Lunghezza > 4)
                            {
                                // The part is truncated in the caller's array too, because value
                                // is the caller's array reference.
                                value[i] = value[i].Substring(0, 4);
                            }
                            //Inscena un ciclo di iterazione tra i caratteri
                            foreach (char Car in value[i])
                            {
                                //Controlli
                                if (!char.IsLetterOrDigit(Car))
                                {
                                    throw new InvalidException(nameof(Elementi));
                                }
                                //Differenzia i valori dell' IP name
                                if (!int.TryParse(Car.ToString(), out var Comp))
                                {
                                    // A non-digit is accepted only if it is a hexadecimal letter a
                                    // to f, in either case.
                                    switch (Car.ToString().ToLower())
                                    {
                                        case "a":
                                        case "b":
                                        case "c":
                                        case "d":
                                        case "e":
                                        case "f":
                                        break;
                                        default:
                                        {
                                            throw new InvalidException(nameof(Elementi));
                                        }
                                    }
                                }
                            }
                            //Aggiunge l'elemento corretto
                            Indirizzo[i] = value[i];
                        }
                    }
                    lstElementi.Clear();
                    lstElementi.AddRange(Indirizzo);
                }
            }
        }
        /// <summary>
        /// La versione di tipo IPv4 / IPv6 dell' indirizzo ip, specificato.
        /// </summary>
        public string Versione
        {
            get
            {
                var Versioni = Etichette.sIP;
                //Versione 4
                if(Elementi.Length == 4)
                {
                    return Versioni[1];
                }
                //Versione 6
                else if(Elementi.Length == 6)
                {
                    return Versioni[2];
                }
                else throw new InvalidException(nameof(Elementi));
            }
        }
        /// <summary>
        /// Il tipo, di rete e non, dell' indirizzo ip specificato.
        /// </summary>
        public string Tipo
        {
            get
            {
                if (Versione == Etichette.sIP[1])
                {
                    //Recupera gli Elementi locali
                    var Locale = "Local " + Etichette.sNetwork[0].ToLower();
                    var ipR = ReteLocale;
                    var Corrente = Elementi;
                    var Locali1 = ipR[0].Elementi;
                    // A first part equal to that of the second entry of ReteLocale, "10", is
                    // treated as local.
                    if(Corrente[0] == ipR[1].Elementi[0])
                    {
                        return Locale;
                    }
                    // Otherwise the first two parts must match the first entry, so 192.168.x.x is
                    // treated as local.
                    if (Corrente[0] == Locali1[0] && Corrente[1] == Locali1[1])
                    {
                        return Locale;
                    }
                }
                //Ritorna una versione generica
                return "Generic " + Versione + " " + Etichette.IPAdress;
            }
        }
        /// <summary>
        /// Ritorna l'indirizzo ip della macchina corrente.
        /// </summary>
        public static IP LocalHost
        {
            get => new IP(127, 0, 0, 1);
        }
        /// <summary>
        /// Le reti locali interne.
        /// </summary>
        public static IP[] ReteLocale
        {
            get => new IP[] { new IP(192, 168, 0, 0), new IP(10, 0, 0, 0) };
        }
        //Private
        private readonly List<string> lstElementi = new List<string>();
        
        //Costruttori
        /// <summary>
        /// Inizializza la classe per poter effettuare controlli sugli indirizzi ip.
        /// </summary>
        public IP(string[] elementi)
        {
            //Imposta gli Elementi
            Elementi = elementi;
        }
        /// <summary>
        /// Inizializza la classe per poter effettuare controlli sugli indirizzi ip.
        /// </summary>
        public IP(string indirizzo)
        {
            //Imposta il controllo sull' indirizzo ip
            if(!IsIP(indirizzo, out var ip))
            {
                throw new InvalidException(Etichette.IPAdress, nameof(indirizzo));
            }
            //Assegna gli elementi
            Elementi = ip.Elementi;
        }
        /// <summary>
        /// Inizializza la classe per poter effettuare controlli sugli indirizzi ip.
        /// </summary>
        public IP(int valore1, int valore2, int valore3, int valore4)
        {
            //Aggiunge gli elementi
            Elementi = new string[]
            {
                valore1.ToString(), valore2.ToString(), valore3.ToString(), valore4.ToString()
            };
        }
        /// <summary>
        /// Inizializza la classe per poter effettuare controlli sugli indirizzi ip.
        /// </summary>
        public IP(byte valore1, byte valore2, byte valore3, byte valore4)
        {
            //Aggiunge gli elementi
            Elementi = new string[]
            {
                valore1.ToString(), valore2.ToString(), valore3.ToString(), valore4.ToString()
            };
        }
        /// <summary>
        /// Inizializza la classe per poter effettuare controlli sugli indirizzi ip.
        /// </summary>
        public IP(string valore1, string valore2, string valore3, string valore4, string valore5 = null, string valore6 = null)
        {
            //Aggiunge gli elementi: quattro senza il quinto e il sesto
            Elementi = valore5 == null && valore6 == null ? new string[] { valore1, valore2, valore3, valore4 } : new string[]
            {
                valore1, valore2, valore3, valore4, valore5, valore6
            };
        }

        //Metodi
        /// <summary>
        /// Indica se l' indirizzo ip specificato è valido.
        /// </summary>
        public static bool IsIP(string ip)
        {
            //Richiama il metodo
            return IsIP(ip, out _);
        }
        /// <summary>
        /// Indica se l' indirizzo ip specificato è valido.
        /// </summary>
        public static bool IsIP(string Stringa, out IP ip)
        {
            ip = null;
            if (!string.IsNullOrEmpty(Stringa))
            {
                var cPunti = Etichette.cPunti;
                //Localhost
                if (Stringa.Split(cPunti[1])[0].ToLower() == "localhost")
                {
                    ip = LocalHost;
                    return true;
                }

                if (Stringa.Contains(cPunti[0]) || Stringa.Contains(cPunti[1]))
                {
                    //Separa gli indirizzi
                    var Separatore = Stringa.Contains(cPunti[1]) ? cPunti[1] : cPunti[0];
                    string[] Indirizzo = Stringa.Split(Separatore);
                    if (Separatore == cPunti[0])
                    {
                        //Rimuove trattini automatici dell' indirizzo pubblico
                        Indirizzo[Indirizzo.Length - 1] = Indirizzo.Last().Split(cPunti[1])[0];
                        if (Indirizzo.Length == 4)
                        {
                            foreach(string Segmento in Indirizzo)
                            {
                                //Verifica la validità dell' indirizzo ip
                                if (!int.TryParse(Segmento, out var ip4) || ip4 < 0 || ip4 > 255)
                                {
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            //Un indirizzo ipv4 possiede esattamente 4 segmenti
                            return false;
                        }
                    }
                    else
                    {
                        //Assegna esattamente n indirizzi
                        if (Indirizzo.Length == 7)
                        {
                            //La sesta posizione viene automaticamente tagliata in questa maniera
                            Indirizzo = new string[] { Indirizzo[0], Indirizzo[1], Indirizzo[2], Indirizzo[3], Indirizzo[4], Indirizzo[5] };
                        }
                        if (Indirizzo.Length == 6)
                        {
                            //Trattamento dell' ipv6
                            foreach(string Segmento in Indirizzo)
                            {
                                for(int i = 0; i < Segmento.Length; i++)
                                {
                                    //Rifiuta i segmenti che il costruttore rifiuta: meno di quattro caratteri o non esadecimali
                                    if (Segmento.Length < 4 || !Uri.IsHexDigit(Segmento[i]))
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    ip = new IP(Indirizzo);
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Ritorna gli indirizzi ip del proprio elaboratore.
        /// </summary>
        public static IP[] getIP()
        {
            string host = System.Net.Dns.GetHostName();
            //Inizializza la lista
            List<IP> lstIP = new List<IP>();
            //Scorre gli elementi
            foreach (var Indirizzo in System.Net.Dns.GetHostEntry(host).AddressList)
            {
                //Controlla l'indirizzo ip
                if(IsIP(Indirizzo.ToString(), out var ip))
                {
                    //Aggiunge il valore
                    lstIP.Add(ip);
                }
            }
            return lstIP.ToArray();
        }
        /// <summary>
        /// Ritorna l'indirizzo ip di una source remota.
        /// </summary>
        /// <param name="percorso">Percorso nel quale recuperare l'indirizzo ip.</param>
        public static string getIP(string percorso)
        {
            //Controlli
            if (string.IsNullOrEmpty(percorso))
            {
                throw new ArgumentNullException(nameof(percorso));
            }
            //Procede a tagliare il valore
            percorso = percorso.Substring(2);
            return percorso.Substring(0, percorso.IndexOf(Etichette.cSlash[0]));
        }

        //Override
        /// <summary>
        /// Ignora la sintassi di stringa predefinita, se non valida.
        /// </summary>
        public override bool Equals(object indirizzo)
        {
            //Controlli
            if (indirizzo != null)
            {
                //Controlla l'override
                if (indirizzo is IP altro)
                {
                    //Archetipo dell' indirizzo ip
                    var ip = new string[][] { Elementi, altro.Elementi };
                    // Convert.ToByte throws OverflowException if the list holds more than 255
                    // elements.
                    byte lunghezzaB = Convert.ToByte(ip[0].Length);
                    //Controlla la veridicità dell' indirizzo
                    if (lunghezzaB == ip[1].Length)
                    {
                        //Mette a confronto gli elementi degli indirizzi ip
                        for(byte i = 0; i < lunghezzaB; i++)
                        {
                            // Parts are compared as strings, so a null slot equals only another
                            // null slot.
                            if(ip[0][i] != ip[1][i])
                            {
                                return false;
                            }
                        }
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Ignora la sintassi di stringa predefinita, se non valida.
        /// </summary>
        public override int GetHashCode()
        {
            //Uguale per gli indirizzi uguali
            return ToString().GetHashCode();
        }
        /// <summary>
        /// Ignora la sintassi di stringa predefinita, se non valida.
        /// </summary>
        public override string ToString()
        {
            //Imposta il valore di ritorno
            Scriba Restituito = new Scriba();
            var Elm = Elementi;
            byte lunghezzaB = Convert.ToByte(Elm.Length);
            // Parts are joined with the second separator for the six-part form and with the first
            // for the four-part form; Versione throws for any other count.
            char Punto = Versione == Etichette.sIP[2] ? Etichette.cPunti[1] : Etichette.cPunti[0];
            for(byte i = 0, n = 0; i < lunghezzaB; i++)
            {
                if (n++ > 0) { Restituito.Aggiungi(Punto.ToString()); }
                Restituito.Aggiungi(Elm[i]);
            }
            return Restituito.ToString();
        }
    }
}
