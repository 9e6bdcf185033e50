/*
 * Pins down how the path types read and compare addresses. Url lowercases the host, drops the port
 * and ignores a leading www when comparing. IP sorts addresses into versions and kinds and refuses
 * malformed parts. The path exceptions carry fixed messages, and Generale gives default values and
 * a connection check. Each fact builds its own values, so no state passes between facts, but the
 * parameterless IP.getIP and the connection check read the network state of the machine running
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using Xunit;
using Zalmevo.Errori;
using Zalmevo.Percorsi;

namespace Zalmevo.Tests.Percorsi
{
    public class PercorsiTest
    {
        [Fact]
        public void C11_IndirizziWeb()
        {
            // The asserts below show the port gone and the text lowercased. www stays in ToString
            // but is left out of Dominio, and the last label, uk, is split off as Estensione.
            Url url = new Url("www.Esempio.co.uk:8080");

            Assert.Equal(new[] { "esempio", "co" }, url.Dominio);
            Assert.Equal("uk", url.Estensione);
            Assert.Equal("www.esempio.co.uk", url.ToString());
            Assert.Equal("www.esempio.co.uk", url.Host.Host);
            // Equality ignores the www prefix, and the set holding both forms has one element, so
            // the hash code must agree with Equals here.
            Assert.True(url.Equals("esempio.co.uk"));
            Assert.Single(new HashSet<Url> { url, new Url("esempio.co.uk") });
            Assert.Equal("localhost", new Url("127.0.0.1").ToString());
            Assert.Equal("localhost", new Url(new Uri("http://localhost:5000/prova")).ToString());
            Assert.False(Url.isUrl("esempio.c"));
            Assert.False(Url.isUrl("10.0.0.1"));
            // A single label with no extension throws, and an array whose labels are all blank or
            // null counts as empty.
            Assert.Throws<InvalidException>(() => new Url("esempio"));
            Assert.Throws<EmptyArrayException>(() => new Url(new[] { " ", null }, "it"));
        }

        [Fact]
        public void C12_IndirizziIP()
        {
            IP locale = new IP("192.168.1.10"), dieci = new IP(10, 1, 2, 3), pubblico = new IP("8.8.8.8");

            Assert.Equal(("192.168.1.10", "IPv4", "Local network"), (locale.ToString(), locale.Versione, locale.Tipo));
            Assert.Equal("Local network", dieci.Tipo);
            Assert.Equal("Generic IPv4 address", pubblico.Tipo);
            Assert.Equal(IP.LocalHost, new IP("localhost:80"));
            Assert.Single(new HashSet<IP> { pubblico, new IP(8, 8, 8, 8) });
            Assert.Equal("192.168.1.1", new IP("192", "168", "1", "1").ToString());

            // IPv6 is read as six colon-separated groups: the padded form passes, while a space
            // inside a group or the shorter six-group form is refused.
            Assert.True(IP.IsIP("fe80:0000:0000:0000:0202:b3ff", out IP sei));
            Assert.Equal(("fe80:0000:0000:0000:0202:b3ff", "IPv6"), (sei.ToString(), sei.Versione));
            Assert.Equal("fe80:abcd", new IP("fe80", "abcd", "", "", "", "").ToString().Substring(0, 9));
            Assert.False(IP.IsIP("fe80: 000:0000:0000:0202:b3ff"));
            Assert.False(IP.IsIP("2001:db8:0:0:1:ff"));
            Assert.False(IP.IsIP("1.2.3"));
            Assert.False(IP.IsIP("1.2.tre.4"));
            Assert.False(IP.IsIP("1.2.3.300"));
            Assert.Throws<InvalidException>(() => new IP(new[] { "a", "b", "c", "d" }));
            Assert.Throws<InvalidException>(() => new IP(1, 2, 3, 256));
            Assert.Throws<InvalidException>(() => new IP("fe8g", "0", "", "", "", ""));
            Assert.Throws<InvalidException>(() => new IP("non un indirizzo"));
            // With a string, getIP returns the host between the double slash and the next slash.
            Assert.Equal("esempio.it", IP.getIP("//esempio.it/pagina"));
            Assert.Contains(IP.getIP(), ip => ip.Versione == "IPv4");
            // A second assignment replaces the parts.
            locale.Elementi = new[] { "10", "0", "0", "1" };
            Assert.Equal(("10.0.0.1", "IPv4"), (locale.ToString(), locale.Versione));
        }

        [Fact]
        public void EccezioniDeiPercorsi()
        {
            // The parameterless constructors give fixed messages. PathNotFoundException stores its
            // argument as ParamName, and the last exception puts its argument in place of This in
            // the message.
            Assert.Equal("Invalid Path.", new InvalidPathException().Message);
            Assert.Equal("percorso", new PathNotFoundException("percorso").ParamName);
            Assert.Equal("Path not found.", new PathNotFoundException().Message);
            Assert.Equal("Probably This is a phishing attempt.", new PhishingAttemptException().Message);
            Assert.StartsWith("Probably link is a phishing attempt.", new PhishingAttemptException("link").Message);
        }

        [Fact]
        public void C13_NullEConnessione()
        {
            // getNull returns the default value for value types, structs such as DateTime and
            // Color included, and null for reference types or a null Type.
            Assert.Equal(0L, Generale.getNull(typeof(long)));
            Assert.Equal(0f, Generale.getNull(typeof(float)));
            Assert.Equal('\0', Generale.getNull(typeof(char)));
            Assert.Equal(DateTime.MinValue, Generale.getNull(typeof(DateTime)));
            Assert.Equal(System.Drawing.Color.Empty, Generale.getNull(typeof(System.Drawing.Color)));
            Assert.Null(Generale.getNull(typeof(string)));
            Assert.Null(Generale.getNull(null));

            // Through the wininet.dll stand-in: connected, on a LAN, when an interface other than loopback is up.
            bool atteso = NetworkInterface.GetAllNetworkInterfaces().Any(n => n.OperationalStatus == OperationalStatus.Up && n.NetworkInterfaceType != NetworkInterfaceType.Loopback);
            Assert.Equal(atteso, Generale.InternetConnesso(out int connessione));
            Assert.Equal(atteso ? 2 : 0, connessione);
        }
    }
}
