/*
 * Tests for Insediamento.Quartiere and its Tipo. They cover the ten standard district types,
 * looked up by short or full name. The district's code holds name, prosperity, then the type's
 * name, encounter modifier and encounters, and must round-trip through Carica with equality and
 * hashing that agree. Rolled prosperity, types and encounters are checked too, as are the errors
 * of Carica.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zalmevo.Errori;
using Quartiere = Zalmevo.GDR.DeD.DeD35.Insediamento.Quartiere;

namespace Zalmevo.Tests.GDR
{
    public class QuartiereTest
    {
        [Fact]
        public void G5_TipiStandardProsperitaECodice()
        {
            Assert.Equal(10, Quartiere.Tipo.TipiStandard.Length);
            // Lookup ignores case and surrounding spaces and accepts the short "ARCANO" as well as
            // the full "quartiere militare".
            Quartiere.Tipo arcano = Quartiere.Tipo.getQuartiereStandard("ARCANO");
            Assert.Equal(("Quartiere arcano", 1), (arcano.Nome, arcano.modIncontro));
            Assert.Equal("Quartiere militare", Quartiere.Tipo.getQuartiereStandard(" quartiere militare ").Nome);
            Assert.Throws<NotInsideException>(() => Quartiere.Tipo.getQuartiereStandard("mercanti"));

            Quartiere torre = new Quartiere("Torre", arcano, Quartiere.TipoProsperita.Fiorente);
            // The type's encounters follow its name and modifier in the code, so Carica rebuilds
            // the whole type from the text.
            Assert.Equal("Torre|Fiorente|Quartiere arcano|1|Duello/duello magico in corso|Incantesimo impazzito|Personaggio importante", torre.Codice);
            Assert.Equal(torre, Quartiere.Carica(torre.Codice));
            Assert.Equal(arcano.Incontri, Quartiere.Carica(torre.Codice).TipoQuartiere.Incontri);
            Assert.Equal(arcano, Quartiere.Tipo.Carica(arcano.Codice));
            // Equal types and equal districts also hash alike.
            Assert.Single(new HashSet<Quartiere.Tipo> { arcano, Quartiere.Tipo.Carica(arcano.Codice) });
            Assert.Single(new HashSet<Quartiere> { torre, Quartiere.Carica(torre.Codice) });
            // An empty name takes the type's.
            Assert.Equal("Quartiere arcano", new Quartiere(" ", arcano).Nome);

            for (int i = 0; i < 100; i++)
            {
                Assert.Contains(Quartiere.TiraProsperita(), Enum.GetValues(typeof(Quartiere.TipoProsperita)).Cast<Quartiere.TipoProsperita>());
                Assert.Contains(Quartiere.Tipo.TiraTipo(), Quartiere.Tipo.TipiStandard);
            }
        }

        [Fact]
        public void OgniIncontroDelQuartierePuoUscire()
        {
            Quartiere.Tipo arcano = Quartiere.Tipo.TipiStandard[0];

            // In 300 rolls every encounter of the arcane type appears, and no other value does.
            Assert.Equal(arcano.Incontri.OrderBy(i => i), Enumerable.Range(0, 300).Select(_ => arcano.TiraIncontro()).Distinct().OrderBy(i => i));
            // A type with a single encounter always returns it.
            Assert.Equal("Unico", new Quartiere.Tipo("Vicolo", new[] { "Unico" }).TiraIncontro());
        }

        [Fact]
        public void CaricaDiTestoNonValido()
        {
            // Three fields are not enough for Carica.
            Assert.Throws<InvalidException>(() => Quartiere.Carica("Torre|Fiorente|arcano"));
            Assert.Throws<ArgumentNullException>(() => Quartiere.Carica("  "));
            // A type code needs more than one or two fields.
            Assert.Throws<InvalidException>(() => Quartiere.Tipo.Carica("5"));
            Assert.Throws<InvalidException>(() => Quartiere.Tipo.Carica("5|6"));
            // A null type throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => new Quartiere("Torre", null));
        }
    }
}
