/*
 * Tests for Insediamento, which ties together inhabitants, type, central powers, districts,
 * legality, laws and NPCs. The Citta helper builds a valid settlement that each test then changes.
 * The tests check that the primary power sets the legality's alignment and that Codice and Carica
 * round-trip. They also cover the constructor's range rules, how added NPCs raise the adult count,
 * duplicate and by-name law removal, and the rolled attributes, captains and alignments.
 */
using System;
using System.Linq;
using Xunit;
using Zalmevo.Errori;
using Zalmevo.GDR.DeD;
using Zalmevo.GDR.DeD.DeD35;

namespace Zalmevo.Tests.GDR
{
    public class InsediamentoTest
    {
        private static readonly Allineamento LegaleBuono = new Allineamento(Allineamento.BeneMale.Buono, Allineamento.LeggeCaos.Legale);
        private static readonly Allineamento CaoticoMalvagio = new Allineamento(false, false);

        /// <summary>
        /// Built with LegaleBuono; Citta replaces this alignment with the primary power's, as G7
        /// checks.
        /// </summary>
        private static Insediamento.Legalita Legalita()
            => new Insediamento.Legalita(LegaleBuono, new Insediamento.Legalita.ColpiDiStato(2, false), Insediamento.Legalita.TipoCorruzione.UnTerzo, Insediamento.Legalita.Discriminazione.Sempre, Insediamento.Legalita.ForzaLegge.Debole, 30);

        /// <summary>
        /// Index 1, the Gilda, is the only CaoticoMalvagio power, so the legality's alignment shows
        /// which power was made primary.
        /// </summary>
        private static Insediamento.PotereCentrale[] Poteri()
            => new[] { new Insediamento.PotereCentrale(Insediamento.PotereCentrale.TipoPotereCentrale.Convenzionale, LegaleBuono, "Re"),
                       new Insediamento.PotereCentrale(Insediamento.PotereCentrale.TipoPotereCentrale.Magico, CaoticoMalvagio, "Gilda"),
                       new Insediamento.PotereCentrale(Insediamento.PotereCentrale.TipoPotereCentrale.Mostruoso, LegaleBuono, "Drago") };

        /// <summary>
        /// Type Tipi[5] with 5500 adults at 30%. The NPC list carries padding and an empty entry so
        /// that trimming and dropping can be checked. primario is an index into Poteri().
        /// </summary>
        private static Insediamento Citta(int adulti = 5500, int primario = 1)
            => new Insediamento(LegaleBuono, new Insediamento.NumeroAbitanti(adulti, 30), "Rocca", Insediamento.Tipo.Tipi[5], "Benedetta", Poteri(),
                                new[] { new Insediamento.Quartiere("Porto", Insediamento.Quartiere.Tipo.TipiStandard[3], Insediamento.Quartiere.TipoProsperita.Prospero) },
                                Legalita(), new[] { " Mago di livello 3 ", "", "Ladro di livello 1" }, primario);

        [Fact]
        public void G7_CostruttoreCodiceECarica()
        {
            Insediamento citta = Citta();
            citta.CapoGuardie = "Guerriero di livello più alto";
            citta.addLegge(new Insediamento.Legge("Coprifuoco", Insediamento.Legge.RigiditaLegge.Rigida));

            // The settlement's legality takes the primary power's alignment.
            Assert.Equal(CaoticoMalvagio, citta.modLegalita.Allineamento);
            Assert.Equal("Gilda", citta.PotereCentralePrimario.Nome);
            Assert.Equal(new[] { "Mago di livello 3", "Ladro di livello 1" }, citta.PNG);

            // After the whole round trip compares equal, the laws, NPCs, legality and district
            // encounters are also compared one by one.
            Insediamento caricata = Insediamento.Carica(citta.Codice);
            Assert.Equal(citta, caricata);
            // The primary power comes back as its index in the powers array.
            Assert.Equal(1, caricata.IDPoterePrimario);
            Assert.Equal(citta.Leggi, caricata.Leggi);
            Assert.Equal(citta.PNG, caricata.PNG);
            Assert.Equal(citta.modLegalita, caricata.modLegalita);
            Assert.Equal(citta.Quartieri[0].TipoQuartiere.Incontri, caricata.Quartieri[0].TipoQuartiere.Incontri);
            // A settlement with no guard captain reads back without one.
            Assert.Null(Insediamento.Carica(Citta(primario: 0).Codice).CapoGuardie);
        }

        [Fact]
        public void RegoleDelCostruttore()
        {
            // 5000 adults is outside what Tipi[5] allows, while 5500 and 12000 are accepted.
            Assert.Throws<ArgumentOutOfRangeException>(() => Citta(adulti: 5000));
            // With three powers only the indices 0 to 2 are valid.
            Assert.Throws<ArgumentOutOfRangeException>(() => Citta(primario: 3));
            // Leaving out the legality throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new Insediamento(LegaleBuono, new Insediamento.NumeroAbitanti(5500, 30), "Rocca", Insediamento.Tipo.Tipi[5], "", Poteri()));
            // A blank name throws even when a legality is given.
            Assert.Throws<ArgumentNullException>(() => new Insediamento(LegaleBuono, new Insediamento.NumeroAbitanti(5500, 30), " ", Insediamento.Tipo.Tipi[5], "", Poteri(), null, Legalita()));
            Insediamento citta = Citta();
            // One district for every thousand adults.
            Assert.Throws<ArgumentException>(() => citta.Quartieri = Enumerable.Repeat(citta.Quartieri[0], 6).ToArray());
            // Five districts fit 5500 adults. The settlement then differs from a fresh Citta(), so
            // the districts count in equality.
            citta.Quartieri = Enumerable.Repeat(citta.Quartieri[0], 5).ToArray();
            Assert.NotEqual(Citta(), citta);
        }

        [Fact]
        public void PNGELeggi()
        {
            Insediamento citta = Citta();
            citta.TiraPNG();
            // TiraPNG gives one NPC per adult and leaves the adult count at 5500.
            Assert.Equal((5500, 5500), (citta.PNG.Length, citta.Abitanti.Adulti));
            // At the type's maximum the NPCs still fit in the adults rolled.
            citta = Citta(adulti: 12000);
            citta.TiraPNG();
            Assert.Equal((12000, 12000), (citta.PNG.Length, citta.Abitanti.Adulti));

            Insediamento piccola = new Insediamento(LegaleBuono, new Insediamento.NumeroAbitanti(30, 40), "Capanne", Insediamento.Tipo.Tipi[0], "", Poteri(), null, Legalita());
            // Adding 31 NPCs to 30 adults raises Adulti to 31 instead of failing.
            for (int i = 0; i < 31; i++) piccola.addPNG("Popolano " + i);
            Assert.Equal(31, piccola.Abitanti.Adulti);

            Insediamento.Legge legge = new Insediamento.Legge("Dazio", Insediamento.Legge.RigiditaLegge.Leggera);
            piccola.addLegge(legge);
            // Adding the same law twice keeps a single copy.
            piccola.addLegge(legge);
            Assert.Single(piccola.Leggi);
            piccola.RemoveLegge(legge);
            Assert.Empty(piccola.Leggi);
            // By name, the law goes and the NPCs stay.
            piccola.addLegge(new Insediamento.Legge("Magia nera", Insediamento.Legge.RigiditaLegge.Rigida));
            // Removal by name trims the name, so " Magia nera " still matches.
            piccola.RemoveLegge(" Magia nera ");
            Assert.Empty(piccola.Leggi);
            Assert.Equal(31, piccola.PNG.Length);
        }

        [Fact]
        public void SetPNGAggiungeIGradiMinori()
        {
            // Under this machine's culture (decimal point), with an odd number of hundreds left.
            Insediamento citta = Citta(adulti: 5600);
            // One level-4 NPC is expanded into the chain 4, 2, 2, 1, 1, 1, 1, the same halving
            // that Tipo.PNGClasse does.
            citta.setPNG(new[] { "Mago di livello 4" });
            string[] png = citta.PNG;

            Assert.Equal(new[] { "Mago di livello 4", "Mago di livello 2", "Mago di livello 2", "Mago di livello 1", "Mago di livello 1", "Mago di livello 1", "Mago di livello 1" }, png.Take(7));
            // After the 7 listed NPCs, one entry counts the rest: 5600 - 7 = 5593.
            Assert.Equal("5593 altri", png[7]);
            // 5600 - 8 adults left: 55 hundreds, 27 pairs of adepts and aristocrats, then 5%, 3% and 91%.
            Assert.Equal(27, png.Count(p => p == "Adepto di livello 1"));
            Assert.Equal(55 * 91, png.Count(p => p == "Popolano di livello 1"));
            // An empty array throws EmptyArrayException, and an entry without a level throws
            // ArgumentOutOfRangeException.
            Assert.Throws<EmptyArrayException>(() => citta.setPNG(new string[] { }));
            Assert.Throws<ArgumentOutOfRangeException>(() => citta.setPNG(new[] { "Mago" }));
        }

        [Fact]
        public void AttributoCapoGuardieEAllineamentoTirati()
        {
            // Among 500 distinct rolls, the empty string stands for no attribute, and both harmful
            // and favourable attributes must appear.
            string[] attributi = Enumerable.Range(0, 500).Select(_ => Insediamento.TiraAttributo()).Distinct().ToArray();
            Assert.Contains(string.Empty, attributi);
            Assert.Contains(attributi, a => a.StartsWith("Tensioni") || a == "Carestia" || a == "Maledetta");
            Assert.Contains(attributi, a => a == "Benedetta" || a == "Centro commerciale" || a == "Meta turistica");

            string[] capi = Enumerable.Range(0, 300).Select(_ => Insediamento.TiraCapoGuardie()).Distinct().OrderBy(c => c).ToArray();
            // Sorted and distinct, the rolled captains are exactly these three.
            Assert.Equal(new[] { "Combattente di livello più alto", "Guerriero di livello più alto", "Secondo combattente di livello più alto" }, capi);

            // 1000 rolls must give nine distinct alignments, every pairing of the two three-valued
            // axes.
            Assert.Equal(9, Enumerable.Range(0, 1000).Select(_ => Insediamento.TiraAllineamento()).Distinct().Count());
        }
    }
}
