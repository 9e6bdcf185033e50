/*
 * Tests for dice and weighted tables in Zalmevo.Casuale. A Dado rolls dice and sums them with
 * bonuses, and two dice built with the same seed repeat the same rolls. Zero dice or zero faces
 * throw. A Generatore picks values from ValorePesato tables by weight and rolls again when it
 * lands on a nested table.
 */
using System.Linq;
using Xunit;
using Zalmevo.Casuale;
using Zalmevo.GDR.DeD.DeD35;

namespace Zalmevo.Tests.Casuale
{
    public class DadoTest
    {
        [Fact]
        public void TiraSommaDadiEBonus()
        {
            // The second argument fixes the sequence, as StessoSemeStessaSequenza checks.
            var dado = new Dado(6, 1234);
            // Three dice land in dadi, and the total is their sum plus 3 plus 10. With rolls of 2,
            // 5 and 6 the total is 13 + 3 + 10 = 26.
            int totale = dado.Tira(out int[] dadi, 3, 6, 10, 1);

            Assert.Equal(3, dadi.Length);
            Assert.All(dadi, d => Assert.InRange(d, 1, 6));
            Assert.Equal(dadi.Sum() + 3 + 10, totale);
            Assert.Equal("D6", dado.ToString());
            // A Dado compares equal to its face count as an int.
            Assert.True(dado == 6);
        }

        [Fact]
        public void StessoSemeStessaSequenza()
        {
            Generatore a = new Dado(20, 77), b = new Dado(20, 77);
            // Both dice are called through the Generatore type, with one die of 20 faces and no
            // bonuses.
            int[] primi = Enumerable.Range(0, 20).Select(_ => a.Tira(1, 20, 0, 0)).ToArray();
            int[] secondi = Enumerable.Range(0, 20).Select(_ => b.Tira(1, 20, 0, 0)).ToArray();

            Assert.Equal(primi, secondi);
        }

        [Fact]
        public void NessunDadoONessunaFaccia()
        {
            var dado = new Dado();

            // Zero dice and zero faces throw different exceptions, so a caller can tell them
            // apart.
            Assert.Throws<NoDiceException>(() => dado.Tira(0, 6, 0, 0));
            Assert.Throws<NoFaceException>(() => dado.Tira(1, 0, 0, 0));
        }

        [Fact]
        public void FacceSottoDueDiventanoSei()
        {
            // A face count of 1 is replaced by 6, while a count of 0 passed to Tira throws.
            Assert.Equal(6, new Dado(1).Facce);
        }

        [Fact]
        public void TabellaPesataDaSoloIValoriElencati()
        {
            // The nested table is rolled 300 times and only the distinct results are kept.
            var tipi = Enumerable.Range(0, 300).Select(_ => Insediamento.PotereCentrale.TiraTipo()).Distinct().ToList();

            Assert.All(tipi, t => Assert.Contains(t, new[] { Insediamento.PotereCentrale.TipoPotereCentrale.Convenzionale,
                Insediamento.PotereCentrale.TipoPotereCentrale.NonStandard, Insediamento.PotereCentrale.TipoPotereCentrale.Magico,
                Insediamento.PotereCentrale.TipoPotereCentrale.Mostruoso }));
            // La tabella annidata (peso 13 su 20) dà Convenzionale quasi sempre.
            Assert.Contains(Insediamento.PotereCentrale.TipoPotereCentrale.Convenzionale, tipi);
        }

        [Fact]
        public void TabellaPesataRispettaIPesiEIlBonus()
        {
            var tabella = new[] { new ValorePesato("raro", 1), new ValorePesato("comune", 99) };
            var generatore = new Generatore(5);

            // Tira with a table returns the picked values as objects and the raw rolls in dadi,
            // one roll per pick, here 200.
            object[] scelte = generatore.Tira(out int[] dadi, tabella, 200, 0, 0);

            Assert.Equal(200, dadi.Length);
            // With weights 1 and 99, "comune" must come up on more than 180 of the 200 picks.
            Assert.True(scelte.Count(s => (string)s == "comune") > 180);
            // Il bonus sposta il tiro, che resta dentro la tabella.
            Assert.All(generatore.Tira(tabella, 50, 1000, 0), s => Assert.Equal("comune", s));
            Assert.All(generatore.Tira(tabella, 50, -1000, 0), s => Assert.Equal("raro", s));
        }

        [Fact]
        public void TabellaAnnidataVieneTirataDiNuovo()
        {
            // A table whose only entry is another table, which holds the single value 7.
            var tabella = new[] { new ValorePesato(new[] { new ValorePesato(7, 1) }, 1) };

            // The pick lands on the inner table, which is rolled again, so 7 comes back instead of
            // the inner array.
            Assert.Equal(7, new Generatore().Tira(tabella, 1, 0, 0)[0]);
        }
    }
}
