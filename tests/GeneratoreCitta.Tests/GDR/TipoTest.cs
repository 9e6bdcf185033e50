/*
 * Tests for Insediamento.Tipo, the settlement type: the eight standard types, their lookup and
 * their codes. They check how inhabitants, central powers and NPCs are rolled from a type's limits
 * and modifiers, and the ordering rules of LimiteMonete. They also cover the encounter roll, which
 * adds the district, party level, fame and action modifiers to the type's base value.
 */
using System;
using System.Linq;
using Xunit;
using Zalmevo.Errori;
using Zalmevo.GDR.DeD.DeD35;
using Tipo = Zalmevo.GDR.DeD.DeD35.Insediamento.Tipo;

namespace Zalmevo.Tests.GDR
{
    public class TipoTest
    {
        [Fact]
        public void G2_TipiStandardETirate()
        {
            Tipo[] tipi = Tipo.Tipi;
            Assert.Equal(new[] { "Piccolo insediamento", "Borgo", "Villaggio", "Piccolo paese", "Grande paese", "Piccola città", "Grande città", "Metropoli" }, tipi.Select(t => t.Nome));

            Tipo borgo = Tipo.getTipo(" BORGO ");
            // Borgo allows 81 to 400 inhabitants and has -2 as its high-level NPC modifier.
            Assert.Equal((81, 400, -2), (borgo.MinAbitanti, borgo.MaxAbitanti, borgo.modPNGAltoLiv));
            // An unknown name throws ArgumentOutOfRangeException, while the district lookup throws
            // NotInsideException.
            Assert.Throws<ArgumentOutOfRangeException>(() => Tipo.getTipo("Capitale"));
            // The standard type whole, not only its name, limit, inhabitants and level modifier.
            Assert.All(tipi, t => Assert.Equal(t.Codice, Tipo.getTipo(t.Nome).Codice));

            for (int i = 0; i < 200; i++)
            {
                Assert.Contains(Tipo.TiraTipo(), tipi);
                Assert.InRange(borgo.TiraAbitanti(), 81, 400);
                // The metropolis has no maximum, so its rolls run from 25001 to twice that, 50002.
                Assert.InRange(tipi[7].TiraAbitanti(), 25001, 50002);
            }
            // From the minimum to the maximum, or to twice the minimum with no maximum; a minimum
            // equal to the maximum is a valid line of the type file.
            Tipo.LimiteMonete limite = new Tipo.LimiteMonete(1);
            Assert.Equal(new[] { 50, 51 }, Enumerable.Range(0, 200).Select(_ => new Tipo("Avamposto", limite, 50, 51).TiraAbitanti()).Distinct().OrderBy(n => n));
            // With minimum 2 and no maximum the rolls run from 2 to 2 * 2 = 4.
            Assert.Equal(new[] { 2, 3, 4 }, Enumerable.Range(0, 200).Select(_ => new Tipo("Campo", limite, 2).TiraAbitanti()).Distinct().OrderBy(n => n));
            // A minimum equal to the maximum returns that value.
            Assert.Equal(50, new Tipo("Avamposto", limite, 50, 50).TiraAbitanti());

            Insediamento.PotereCentrale[] poteri = tipi[6].TiraPoteriCentrali();
            Assert.Equal(3, poteri.Length);
            // Each rolled power is named after its type.
            Assert.All(poteri, p => Assert.Equal(p.Tipo.ToString(), p.Nome));
        }

        [Fact]
        public void CodiceECaricaSiRileggono()
        {
            // The arguments are the name, the limit, then 10, 50, 2, 3, 1, 2, 4.
            Tipo tipo = new Tipo("Accampamento", new Tipo.LimiteMonete(6000, 1500, 15000), 10, 50, 2, 3, 1, 2, 4);
            Tipo caricato = Tipo.Carica(tipo.Codice);

            Assert.Equal(tipo, caricato);
            // The code does not follow the argument order: 2, 3 come out as 3|2, and the limit's
            // 6000 is written after 1500.
            Assert.Equal("Accampamento|10|50|3|2|1|2|4|1500|6000|15000", tipo.Codice);
            // The last three fields read back as ModPotereCentrale 1, NumPotereCentrale 2 and
            // iIncontro 4.
            Assert.Equal((1, 2, 4), (caricato.ModPotereCentrale, caricato.NumPotereCentrale, caricato.iIncontro));
            Assert.Equal(tipo.LimiteEconomico, Tipo.LimiteMonete.Carica(tipo.LimiteEconomico.Codice));
            // Too few fields throw IndexOutOfRangeException and a non-number throws
            // FormatException, not InvalidException.
            Assert.Throws<IndexOutOfRangeException>(() => Tipo.Carica("Accampamento|10|50"));
            Assert.Throws<FormatException>(() => Tipo.Carica("Accampamento|dieci|50|3|2|1|2|4|1500|6000|15000"));
        }

        [Fact]
        public void LimitiFuoriOrdine()
        {
            // These orders of the three values are rejected, while (6000, 1500, 15000) in
            // CodiceECarica is accepted.
            Assert.Throws<MoreThisThatException>(() => new Tipo.LimiteMonete(100, 200, 0));
            Assert.Throws<MoreThisThatException>(() => new Tipo.LimiteMonete(100, 0, 50));
            Assert.Throws<NegativeException>(() => new Tipo.LimiteMonete(-1));
            Tipo tipo = new Tipo("Campo", new Tipo.LimiteMonete(1), 10, 50);
            // A minimum above the maximum, or a maximum below the minimum, throws
            // MoreThisThatException whichever of the two is set.
            Assert.Throws<MoreThisThatException>(() => tipo.MinAbitanti = 60);
            Assert.Throws<MoreThisThatException>(() => tipo.MaxAbitanti = 5);
            // A maximum of 0 means no limit.
            tipo.MaxAbitanti = 0;
            // With no maximum any minimum is accepted.
            tipo.MinAbitanti = 60;
        }

        [Fact]
        public void PNGClasseDimezzaIlLivello()
        {
            // Each lower rank has twice as many NPCs at half the level, rounded down, ending at
            // level 1: 6 once, 3 twice, 1 four times.
            Assert.Equal(new[] { "Mago di livello 6", "Mago di livello 3", "Mago di livello 3", "Mago di livello 1", "Mago di livello 1", "Mago di livello 1", "Mago di livello 1" }, Tipo.PNGClasse("Mago", 6));
            // Level 0 gives no NPCs, and a blank class throws.
            Assert.Empty(Tipo.PNGClasse("Mago", 0));
            Assert.Throws<ArgumentNullException>(() => Tipo.PNGClasse("", 3));
        }

        [Fact]
        public void TiraPNGRiempieFinoAgliAbitanti()
        {
            Tipo tipo = Tipo.Tipi[2];
            int abitanti = 450;
            string[] png = tipo.TiraPNG(ref abitanti);

            // The adult count passed by ref stays 450, and the list holds one entry per adult.
            Assert.Equal(450, abitanti);
            Assert.Equal(450, png.Length);
            Assert.Contains(png, p => p.StartsWith("Combattente di livello "));

            // No high-level NPCs: the 550 adults left give 5 hundreds, 2 pairs (not 3) of adepts
            // and aristocrats, and the rest are others.
            abitanti = 550;
            png = new Tipo("Campo", new Tipo.LimiteMonete(1), 0, 0, -20).TiraPNG(ref abitanti);
            Assert.Equal(550, png.Length);
            // 455 + 25 + 15 + 2 adepts + 2 aristocrats + 51 others make the 550.
            Assert.Equal((5 * 91, 5 * 5, 5 * 3, 2, 51), (png.Count(p => p == "Popolano Di livello1"), png.Count(p => p == "Combattente Di livello1"), png.Count(p => p == "Esperto Di livello1"), png.Count(p => p == "Adepto Di livello1"), png.Count(p => p == "Altro")));
        }

        [Fact]
        public void G8_IncontroConQuartiereLivelloFamaEAzione()
        {
            // A base encounter value of 18.
            Tipo tipo = new Tipo("Porto", new Tipo.LimiteMonete(1), incontri: 18);
            Insediamento.Quartiere.Tipo vicolo = new Insediamento.Quartiere.Tipo("Vicolo", new[] { "Gatto nero" }, -9), cripta = new Insediamento.Quartiere.Tipo("Cripta", null, -15);

            // 18 + 3 (party above level 15) + 2 + 2: every roll is above 24.
            Assert.All(Enumerable.Range(0, 100), _ => Assert.Equal("Ammiratore", tipo.TiraIncontro(null, 16, Tipo.PartyFamoso.Famoso, Tipo.PartyInCercaAzione.Focoso)));
            // 18 - 15 - 2 - 2: no d20 gets above 19.
            Assert.All(Enumerable.Range(0, 100), _ => Assert.Equal("Nessuno", Tipo.TiraIncontro(tipo, cripta, 1, Tipo.PartyFamoso.Anonimo, Tipo.PartyInCercaAzione.Furtivo)));
            // 18 - 9: a second roll of 10 or 11 picks from the district's own table.
            string[] incontri = Enumerable.Range(0, 1000).Select(_ => Tipo.TiraIncontro(tipo, vicolo)).ToArray();
            Assert.Contains("Gatto nero", incontri);
            Assert.Contains("Nessuno", incontri);
            // At this modifier "Spettacolo" must never come up in 1000 rolls.
            Assert.DoesNotContain("Spettacolo", incontri);
            // A null type throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => Tipo.TiraIncontro(null));
        }
    }
}
