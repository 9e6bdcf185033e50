using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Zalmevo.Percorsi
{
    public class Url
    {
        #region[***** Campi *****]

        #region[**** Costanti ****]

        public const string WWW = "www";

        #endregion [**** Costanti ****]

        #endregion [***** Campi *****]

        #region[***** Proprietà *****]

        #region[**** Autoimplementate ****]

        /// <summary>
        /// Backing store for Dominio. The getter hands out a new array each time, so callers cannot
        /// change the labels through the returned value.
        /// </summary>
        private readonly List<string> lstDomini = new List<string>();

        public string[] Dominio
        {
            get { return lstDomini.ToArray(); }
            // Replaces all labels. Null or empty arrays throw; null and blank entries are skipped,
            // and the rest are trimmed and lowercased, so {" Example ", null, ""} becomes
            // {"example"}. If no label survives, it throws.
            set
            {
                if (value == null)
                    throw new ArgumentNullException();
                if (!value.Any())
                    throw new EmptyArrayException();
                lstDomini.Clear();
                foreach (var dominio in value)
                {
                    if (dominio != null)
                    {
                        string d = dominio.Trim();
                        if (!string.IsNullOrEmpty(d.Trim()))
                            lstDomini.Add(d.ToLower());
                    }
                }
                if (!lstDomini.Any())
                    throw new EmptyArrayException(nameof(Dominio));
            }
        }

        private string sEstensione;

        public string Estensione
        {
            get { return sEstensione; }

            // Reads Dominio, so the labels must be set first. For the lone label "localhost" any
            // value is ignored and sEstensione keeps its previous value, which is null on a new
            // object. Otherwise the value is trimmed but not lowercased.
            set
            {
                if (Dominio.Length == 1)
                {
                    if (Dominio[0] == "localhost")
                        return;
                }
                    if (value == null)
                        throw new ArgumentNullException();
                    if (string.IsNullOrEmpty(value = value.Trim()))
                        throw new ArgumentNullException();
                    sEstensione = value;
            }
        }

        #endregion [**** Autoimplementate ****]

        #region[**** Autocalcolanti ****]

        public Uri Host { get => new Uri(Uri.UriSchemeHttp + Uri.SchemeDelimiter + ToString()); }

        #endregion [**** Autocalcolanti ****]

        #endregion [***** Proprietà *****]

        #region[***** Costruttori *****]

        public Url(string dominio, string estensione)
            : this(new string[] { dominio }, estensione)
        { }

        /// <summary>
        /// Dominio is assigned before Estensione because the Estensione setter checks the labels
        /// for localhost.
        /// </summary>
        public Url(string[] domini, string estensione)
        {
            if (domini == null)
                throw new ArgumentNullException(nameof(domini));
            if (!domini.Any())
                throw new EmptyArrayException(nameof(domini));
            if (estensione == null)
                throw new ArgumentNullException(nameof(estensione));
            if (string.IsNullOrEmpty(estensione = estensione.Trim()))
                throw new ArgumentNullException(nameof(estensione));
            Dominio = domini;
            Estensione = estensione;
        }

        /// <summary>
        /// Parses through isUrl and copies the labels and extension from the temporary Url it
        /// yields.
        /// </summary>
        public Url(string url)
        {
            if (url == null)
                throw new ArgumentNullException(nameof(url));
            if (string.IsNullOrEmpty(url = url.Trim()))
                throw new ArgumentNullException(nameof(url));
            if (!isUrl(url, out Url u))
                throw new InvalidException(typeof(Url), nameof(url));
            Dominio = u.Dominio;
            Estensione = u.Estensione;
        }

        /// <summary>
        /// Only Uri.Host is used, so scheme, port and path are discarded before parsing.
        /// </summary>
        public Url(Uri uri)
            : this(uri.Host)
        { }

        #endregion [***** Costruttori *****]

        #region[***** Metodi *****]

                #region[**** Funzioni ****]

        public static bool isUrl(string Stringa)
        {
            return isUrl(Stringa, out _);
        }

        public static bool isUrl(string Stringa, out Url url)
        {
            url = null;
            if (!string.IsNullOrEmpty(Stringa))
            {
                // Any IP other than IP.LocalHost is rejected rather than treated as a host name.
                if (Percorsi.IP.IsIP(Stringa, out Percorsi.IP ip))
                {
                    if (ip.Equals(Percorsi.IP.LocalHost))
                    {
                        // The constructor needs an extension, which the setter then ignores for localhost.
                        url = new Url(new string[] { "localhost" }, "localhost");
                        return true;
                    }
                    return false;
                }
                char[] cP = Etichette.cPunti;
                if (Stringa.Contains(cP[0].ToString()))
                {
                    string[] split = Stringa.Split(cP[0]);
                    if (split.Length > 1)
                    {
                        int j = 0;
                        if (split[j] == WWW)
                        {
                            j++;
                        }
                        // Cuts the last label at the second separator in Etichette.cPunti, so with
                        // "site.com:8080" the extension becomes "com".
                        split[split.Length - 1] = split.Last().Split(cP[1])[0];
                        // The extension must be 2 to 63 characters long once the port is cut off,
                        // and it keeps its original case.
                        if (split.Last().Length < 2 || split.Last().Length > 63)
                            return false;
                        List<string> CollezioneDomini = new List<string>();
                        int k = split.Length;
                        // Stops before the last element, which is the extension, and drops the
                        // empty labels left by doubled separators.
                        for (int i = j; i < k - 1; i++)
                        {
                            if (!string.IsNullOrEmpty(split[i]))
                                CollezioneDomini.Add(split[i].ToLower());
                        }
                        if (CollezioneDomini.Any())
                        {
                            url = new Url(CollezioneDomini.ToArray(), split.Last());
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        #endregion [**** Funzioni ****]

        #region[***** Overrides *****]

        /// <summary>
        /// Localhost prints alone. Otherwise each label gets a trailing separator after the www
        /// prefix and the extension closes the string, so the prefix appears even when the parsed
        /// input lacked it.
        /// </summary>
        public override string ToString()
        {
            if (Dominio.Length == 1)
            {
                if (Dominio[0] == "localhost")
                    return Dominio[0];
            }
            string punto = Etichette.cPunti[0].ToString();
            StringBuilder sb = new StringBuilder($"{WWW}{punto}");
            string[] aDomini = Dominio;
            int k = aDomini.Length;
            for (int i = 0; i < k; i++)
            {
                sb.Append($"{aDomini[i]}{punto}");
            }
            return sb.Append(Estensione).ToString();
        }

        /// <summary>
        /// Hashes the text form, which agrees with Equals because equal labels and extension always
        /// produce the same text.
        /// </summary>
        public override int GetHashCode()
        {
            return ToString().GetHashCode();
        }

        /// <summary>
        /// Strings and Uris are first converted through the matching constructor, so they go
        /// through isUrl. The labels must then match in order, and the extensions must be equal by
        /// case-sensitive string comparison.
        /// </summary>
        public override bool Equals(object url)
        {
            if (url != null)
            {
                if (url is string)
                    url = new Url(url.ToString());
                if (url is Uri)
                    url = new Url((Uri)url);
                if (url is Url u)
                {
                    if (Dominio.SequenceEqual(u.Dominio))
                        return Estensione == u.Estensione;
                }
            }
            return false;
        }

        #endregion [***** Overrides *****]

        #endregion [***** Metodi *****]
    }
}
