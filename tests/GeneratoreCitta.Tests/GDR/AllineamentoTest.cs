/*
 * Checks that an Allineamento built from text equals one built from its two axes, and that it
 * compares with strings. The text is trimmed and read in any case, law axis first. Malformed text
 * throws an exception whose type names the part that is wrong.
 */
using System;
using Xunit;
using Zalmevo.Errori;
using Zalmevo.GDR.DeD;

namespace Zalmevo.Tests.GDR
{
    public class AllineamentoTest
    {
        [Fact]
        public void DaTestoEAssi()
        {
            var testo = new Allineamento(" legale buono ");
            var assi = new Allineamento(Allineamento.BeneMale.Buono, Allineamento.LeggeCaos.Legale);

            Assert.True(testo == assi);
            Assert.Equal("Legale Buono", testo.ToString());
            Assert.True(testo == "Legale Buono");
            // In the bool? constructor, null on the first axis gives Neutrale and false on the
            // second gives Caotico, which matches "Caotico Neutrale".
            Assert.Equal(new Allineamento((bool?)null, false), new Allineamento("Caotico Neutrale"));
            Assert.True(testo != new Allineamento(false, true));
        }

        [Theory]
        [InlineData("Legale", typeof(InvalidException))]
        [InlineData("Legale  Buono", typeof(InvalidException))]
        [InlineData("Ordinato Buono", typeof(InvalidLawChaosValueException))]
        [InlineData("Legale Gentile", typeof(InvalidGoodEvilValueException))]
        [InlineData("  ", typeof(ArgumentNullException))]
        public void TestoNonValido(string testo, Type errore)
        {
            // Assert.Throws with a Type requires that exact type, so a subclass of it would fail
            // the case.
            Assert.Throws(errore, () => new Allineamento(testo));
        }
    }
}
