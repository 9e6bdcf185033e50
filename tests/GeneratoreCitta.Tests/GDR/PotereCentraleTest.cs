/*
 * Tests for Insediamento.PotereCentrale. They cover its name|type|alignment code and the round
 * trip through Carica, and check that equality and hashing agree. The constructors roll whatever
 * they are not given. TiraAllineamento also returns the legality modifier of the alignment it
 * rolled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zalmevo.Errori;
using Zalmevo.GDR.DeD;
using Potere = Zalmevo.GDR.DeD.DeD35.Insediamento.PotereCentrale;

namespace Zalmevo.Tests.GDR
{
    public class PotereCentraleTest
    {
        [Fact]
        public void G4_CostruttoriCodiceECarica()
        {
            Allineamento legaleBuono = new Allineamento(Allineamento.BeneMale.Buono, Allineamento.LeggeCaos.Legale);
            Potere consiglio = new Potere(Potere.TipoPotereCentrale.Magico, legaleBuono, " Consiglio ");

            // The name is trimmed and the fields are joined with "|".
            Assert.Equal("Consiglio|Magico|Legale Buono", consiglio.Codice);
            Assert.Equal(consiglio, Potere.Carica(consiglio.Codice));
            // The power and its reloaded copy make a single element in a HashSet, so equal powers
            // hash alike.
            Assert.Single(new HashSet<Potere> { consiglio, Potere.Carica(consiglio.Codice) });
            // An empty name becomes the type's name; the other constructors roll what they lack.
            Assert.Equal("Mostruoso", new Potere(Potere.TipoPotereCentrale.Mostruoso, legaleBuono, " ").Nome);
            Assert.Equal(legaleBuono, new Potere(legaleBuono).Allineamento);
            Assert.Equal(Potere.TipoPotereCentrale.NonStandard, new Potere(Potere.TipoPotereCentrale.NonStandard).Tipo);
            // An unknown type throws InvalidException; an unknown good-evil word throws the
            // alignment's own exception.
            Assert.Throws<InvalidException>(() => Potere.Carica("Re|Nobile|Legale Buono"));
            Assert.Throws<InvalidGoodEvilValueException>(() => Potere.Carica("Re|Magico|Legale Gentile"));
            Assert.Throws<ArgumentNullException>(() => Potere.Carica(""));
        }

        [Fact]
        public void AllineamentoTiratoEModificatore()
        {
            for (int i = 0; i < 200; i++)
            {
                Allineamento a = Potere.TiraAllineamento(out int legalita);
                // Good adds 1 and lawful 3; anything else takes them away.
                Assert.Equal((a.Bene == Allineamento.BeneMale.Buono ? 1 : -1) + (a.Legge == Allineamento.LeggeCaos.Legale ? 3 : -3), legalita);
            }
            // The overload without the out parameter gives all nine alignments in 2000 rolls.
            Assert.Equal(9, Enumerable.Range(0, 2000).Select(_ => Potere.TiraAllineamento()).Distinct().Count());
        }
    }
}
