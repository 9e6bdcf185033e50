/*
 * Tests Scriba, a text kept as lines. The facts cover appending to the current line or a new one,
 * splitting into words, case-insensitive search, fragments around a word, the longest and shortest
 * line, and removals. They also cover helpers for blank text, hex bytes and line breaks.
 */
using System;
using Xunit;
using Zalmevo.Errori;
using Zalmevo.Variabili;

namespace Zalmevo.Tests.Variabili
{
    public class ScribaTest
    {
        [Fact]
        public void C9_ParoleRigheRicercheFrammentiERimozioni()
        {
            Scriba scriba = new Scriba("La casa, l'alba e la casa");
            // With true the text joins the current line; without it a new line starts, giving two
            // lines and nine words.
            scriba.Aggiungi(" rossa", true);
            scriba.Aggiungi("fine");

            Assert.Equal(new[] { "La", "casa", "l", "alba", "e", "la", "casa", "rossa" }, Scriba.getParole(scriba.Righe[0]));
            Assert.Equal(new[] { "La casa, l'alba e la casa rossa", "fine" }, scriba.Righe);
            Assert.Equal(9, scriba.NumeroParole);
            // The search ignores case and reports word positions, here 1 and 6, along with the
            // count.
            Assert.True(Scriba.Cerca(scriba.Stringa, "CASA", out int[] indici, out int presenze));
            Assert.Equal(new[] { 1, 6 }, indici);
            Assert.Equal(2, presenze);
            Assert.False(Scriba.Cerca(scriba.Stringa, "tetto"));
            // The words come from a split that keeps the punctuation.
            Assert.Equal("l alba e la", new Scriba("l'alba e la casa").getFrammento(2, 2, 1));
            // The arguments are a word index, the words before and the words after: index 3 is
            // alba, the two before are casa, and l, and the one after is e.
            Assert.Equal("casa, l alba e", scriba.getFrammento(3, 2, 1));
            Assert.Equal("La casa, l'alba e la casa rossa", scriba.getMaxMinRiga());
            Assert.Equal("fine", scriba.getMaxMinRiga(out int lunghezza, out int riga, false));
            Assert.Equal((4, 1), (lunghezza, riga));

            // Each casa goes, then each comma, then the first three characters, La and a space.
            scriba -= "casa";
            scriba.Rimuovi(',');
            scriba.Rimuovi(0, 3);
            Assert.True(scriba == " l'alba e la  rossa" + Environment.NewLine + "fine");
            Assert.Throws<NegativeException>(() => scriba.Rimuovi(-1, 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => scriba.Rimuovi(0, 100));
            Assert.Throws<ArgumentOutOfRangeException>(() => Scriba.getFrammento("una parola", 5, 1, 1));
            Assert.Throws<EmptyArrayException>(() => Scriba.MaxMinRiga(new string[] { }));
        }

        [Fact]
        public void TestiVuotiEByte()
        {
            Assert.Empty(Scriba.getParole("  "));
            Assert.True(Scriba.IsNullOrEmptyOrWhiteSpace("  ") && !Scriba.IsNullOrEmpty("  "));
            // Each pair of hex digits is one byte: 0A is 10 and FF is 255.
            Assert.Equal(new byte[] { 10, 255 }, Scriba.StringaToByteArray("0AFF"));
            Assert.Equal(new byte[] { 99, 105, 97, 111 }, new Scriba("ciao").ToByteArray);
            Assert.Equal(3, new Scriba("uno  due\n\ntre").NumeroParole);
            Scriba nessuna = null;
            Assert.True(nessuna != new Scriba("x") && !(nessuna == new Scriba("x")));
            Assert.Equal("a" + Environment.NewLine + "b", Scriba.MultiLinea(new[] { "a", "b" }));
            // The line breaks of this system: "\n" under Mono on Linux.
            Assert.Equal("ab", Scriba.SingolaRiga(Scriba.MultiLinea(new[] { "a", "b" })));
            Assert.Throws<ArgumentNullException>(() => Scriba.MultiLinea((string)null));
        }
    }
}
