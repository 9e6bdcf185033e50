/*
 * Tests scientific notation in both its Matematica.Fisica and Variabili.Fisica forms, the
 * conversion of Tempo to TimeSpan, and propositions in both their Matematica.Logica and
 * Variabili.Logica forms. The parsing and the text checks run inside a CulturaItaliana scope,
 * which is disposed at the block's end.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Zalmevo.Matematica;
using Zalmevo.Matematica.Fisica;
using VNotazione = Zalmevo.Variabili.Fisica.NotazioneScientifica;
using VProposizione = Zalmevo.Variabili.Logica.Proposizione;
using Proposizione = Zalmevo.Matematica.Logica.Proposizione;

namespace Zalmevo.Tests.Matematica
{
    public class FisicaELogicaTest
    {
        [Fact]
        public void C6_NotazioneScientificaETempo()
        {
            using (new CulturaItaliana())
            {
                Assert.True(NotazioneScientifica.isNotazioneScientifica("2,5e3", out NotazioneScientifica n));
                Assert.Equal("2,5E3", n.ToString());
                Assert.True(VNotazione.isNotazioneScientifica("2,5E3", out VNotazione v));
                Assert.Equal("2,5E3", v.ToString());
                // 90.05 s becomes 1 min 30 s 50 ms.
                Assert.Equal(new TimeSpan(0, 0, 1, 30, 50), new Tempo { Secondi = new Numero(90.05) }.ToTimeSpan);
                // 12.3456 s gives 345 ms rather than 346, so the fraction is cut at the
                // millisecond, not rounded.
                Assert.Equal(new TimeSpan(0, 0, 0, 12, 345), new Tempo { Secondi = new Numero(12.3456) }.ToTimeSpan);
                Assert.Equal(TimeSpan.FromSeconds(7), new Tempo { Secondi = new Numero(7) }.ToTimeSpan);
            }
            // Under this machine's culture (decimal point) too.
            Assert.Equal(new TimeSpan(0, 0, 0, 12, 500), new Tempo { Secondi = new Numero(12.5) }.ToTimeSpan);
            // Values are scaled to the same exponent before they are compared.
            Assert.True(new NotazioneScientifica(5, 2).Equals("50E1"));
            Assert.True(new VNotazione(5, 2).Equals(new VNotazione(500, 0)));
            // 5E2 is 500, which is not 5E3 = 5000.
            Assert.False(new NotazioneScientifica(5, 2).Equals("5E3"));
            // The values divide as 6/2 = 3 and the exponents subtract as 4-1 = 3.
            Assert.True((new NotazioneScientifica(6, 4) / new NotazioneScientifica(2, 1)).Equals("3E3"));
            // A plain number scales the value alone, and text without 'E' has exponent 0.
            Assert.True((new NotazioneScientifica(2, 0) * 3).Equals("6E0") && (new NotazioneScientifica(6, 0) / 3).Equals("2E0"));
            Assert.True(NotazioneScientifica.isNotazioneScientifica("25", out NotazioneScientifica venticinque) && venticinque.Equals("25E0"));
            Assert.False(venticinque.Equals(""));
            // The set keeps a single element, so the hash agrees with the scaled equality of 5E2
            // and 50E1.
            Assert.Single(new HashSet<NotazioneScientifica> { new NotazioneScientifica(5, 2), new NotazioneScientifica(50, 1) });
            // The values multiply as 2·4 = 8 and the exponents add as 3+1 = 4.
            Assert.True((new VNotazione(2, 3) * new VNotazione(4, 1)).Equals("8E4"));
            Assert.True((new VNotazione(2, 0) * 3.0).Equals("6E0") && (new VNotazione(6, 0) / 3.0).Equals("2E0") && new VNotazione(25, 0).Equals("25"));
            Assert.False(new VNotazione(25, 0).Equals(""));
            Assert.Single(new HashSet<VNotazione> { new VNotazione(5, 2), new VNotazione(50, 1) });
            // Text with trailing garbage returns false, and its out value has NaN before the 'E'.
            Assert.False(NotazioneScientifica.isNotazioneScientifica("2E3x", out NotazioneScientifica nan));
            Assert.True(double.IsNaN(double.Parse(nan.ToString().Split('E')[0])));
            // Empty text throws ArgumentNullException.
            Assert.Throws<ArgumentNullException>(() => VNotazione.isNotazioneScientifica(""));
        }

        [Fact]
        public void C7_ProposizioneESuaNegazione()
        {
            // The text is trimmed, as the ToString below shows.
            Proposizione piove = new Proposizione(" piove ", true);
            VProposizione nevica = new VProposizione("nevica", false);

            Assert.Equal("piove", piove.ToString());
            // Non returns the negation of the proposition's truth value.
            Assert.False(Proposizione.Non(piove));
            Assert.True(VProposizione.Non(nevica));
            // Equals looks at text and value, == only at the value.
            Assert.False(piove.Equals(new Proposizione("piove", false)));
            Assert.True(piove == new Proposizione("sole", true));
            // Equals against a string matches either the value's text, "True", or the
            // proposition's own text.
            Assert.True(piove.Equals("True") && piove.Equals("piove"));
            Assert.True(nevica != true && nevica.Equals("nevica"));
            // Text that is only whitespace throws in both forms.
            Assert.Throws<ArgumentNullException>(() => new Proposizione(" ", true));
            Assert.Throws<ArgumentNullException>(() => new VProposizione("   ", true));
        }
    }
}
