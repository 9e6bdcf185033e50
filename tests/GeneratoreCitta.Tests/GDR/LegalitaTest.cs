/*
 * Tests for Insediamento.Legalita and its parts. Its rank and modifier are summed from alignment,
 * coups, corruption, enforcement, discrimination and penal code, and it has a pipe-separated
 * Codice read back by Carica. Also tested are the d20 check of criminal proceedings, the rolled
 * values, and ColpiDiStato, CodicePenale and Legge with their own codes and rules.
 */
using System;
using System.Linq;
using Xunit;
using Zalmevo.Errori;
using Zalmevo.GDR.DeD;
using Legalita = Zalmevo.GDR.DeD.DeD35.Insediamento.Legalita;
using Legge = Zalmevo.GDR.DeD.DeD35.Insediamento.Legge;

namespace Zalmevo.Tests.GDR
{
    public class LegalitaTest
    {
        private static readonly Allineamento LegaleBuono = new Allineamento(Allineamento.BeneMale.Buono, Allineamento.LeggeCaos.Legale);

        /// <summary>
        /// The most orderly legality used here: lawful good, a hundred years without coups, no
        /// corruption, very strong enforcement and a 120-year code. Only the discrimination varies.
        /// </summary>
        private static Legalita Ordinata(Legalita.Discriminazione status = Legalita.Discriminazione.Mai)
            => new Legalita(LegaleBuono, new Legalita.ColpiDiStato(100), Legalita.TipoCorruzione.Nessuna, status, Legalita.ForzaLegge.MoltoForte, new Legalita.CodicePenale(120));

        [Fact]
        public void G6_RangoModificatoreECodice()
        {
            Legalita l = Ordinata();

            // 2 + 3 (lawful good) + 3 (ancient code) + 1 + 3 + 2 + 3 (a hundred years without coups).
            Assert.Equal(17, l.Rango);
            // 1 + 3 + 3 + 4 + 1 + 3.
            Assert.Equal(15, l.getModificatore(false));
            // The fields are, in order: code years, corruption, enforcement, discrimination,
            // alignment, then the coups field, written as -100 the way ColpiDiStato writes years.
            Assert.Equal("120|Nessuna|MoltoForte|Mai|Legale Buono|-100|0", l.Codice);
            Assert.Equal(l, Legalita.Carica(l.Codice));
            // Changing only the alignment text makes Carica return an unequal legality, so
            // equality covers the alignment.
            Assert.NotEqual(l, Legalita.Carica(l.Codice.Replace("Legale Buono", "Caotico Buono")));
            // "Poca" is not a corruption name, so Carica throws InvalidException.
            Assert.Throws<InvalidException>(() => Legalita.Carica("120|Poca|MoltoForte|Mai|Legale Buono|-100|0"));
            // Too few fields throw IndexOutOfRangeException, not InvalidException.
            Assert.Throws<IndexOutOfRangeException>(() => Legalita.Carica("120|Nessuna"));
        }

        [Fact]
        public void ModificatoreDelloStatusAlto()
        {
            Legalita sempre = Ordinata(Legalita.Discriminazione.Sempre), solitamente = Ordinata(Legalita.Discriminazione.Solitamente);

            // Mai gives 15; Sempre lowers it to 10 with the flag false and to 14 with it true.
            Assert.Equal(10, sempre.getModificatore(false));
            Assert.Equal(14, sempre.getModificatore(true));
            // Solitamente with the flag true gives 13, one less than Sempre.
            Assert.Equal(13, solitamente.getModificatore(true));
            Legalita senzaCodice = new Legalita(new Allineamento(false, false), new Legalita.ColpiDiStato(2, false), Legalita.TipoCorruzione.DueTerzi, Legalita.Discriminazione.Raramente, Legalita.ForzaLegge.QuasiInesistente);
            // -1 - 3 - 3 - 4 - 5 + 1.
            Assert.Equal(-15, senzaCodice.getModificatore(false));
            // -1 - 3 - 3 - 5 + 1 - 4 - 2 (two coups).
            Assert.Equal(-17, senzaCodice.Rango);
        }

        [Fact]
        public void ProvaProcedimentoPenaleColDado()
        {
            Legalita l = Ordinata();
            for (int i = 0; i < 50; i++)
            {
                // dado receives the d20 roll, and the result compares roll plus modifier (15 here)
                // with 10.
                bool esito = l.ProvaProcedimentoPenale(false, out int dado);
                Assert.InRange(dado, 1, 20);
                // The lowest roll gives 1 + 15 = 16 > 10, so each of the 50 checks must pass.
                Assert.Equal(dado + 15 > 10, esito);
            }
        }

        [Fact]
        public void Tirate()
        {
            for (int i = 0; i < 100; i++)
            {
                Assert.True(Enum.IsDefined(typeof(Legalita.TipoCorruzione), Legalita.TiraCorruzione()));
                Assert.True(Enum.IsDefined(typeof(Legalita.ForzaLegge), Legalita.TiraImposizioneLegge()));
                Assert.True(Enum.IsDefined(typeof(Legalita.Discriminazione), Legalita.TiraStatusSociale()));
                // A rolled penal code has 0, 50 or 100 years only.
                Assert.Contains(Legalita.CodicePenale.Tira().Anni, new[] { 0, 50, 100 });
                Legalita.ColpiDiStato colpi = Legalita.ColpiDiStato.Tira();
                // A rolled coups value has either 100 or 50 years, or no years and 1 to 8 coups.
                Assert.True(new[] { 100, 50 }.Contains(colpi.Anni) || (colpi.Anni == 0 && colpi.Golpe >= 1 && colpi.Golpe <= 8));
            }
        }

        [Fact]
        public void ColpiDiStatoAnniEGolpe()
        {
            Legalita.ColpiDiStato anni = new Legalita.ColpiDiStato(99), golpe = Legalita.ColpiDiStato.Carica("3");

            // 99 years give modifier 1 and are written negated as "-99", which keeps them apart
            // from a coup count such as "3" when Carica reads them.
            Assert.Equal((1, "-99"), (anni.Modificatore, anni.Codice));
            // Three coups give -3, one per coup.
            Assert.Equal((0, 3, -3, "3"), (golpe.Anni, golpe.Golpe, golpe.Modificatore, golpe.Codice));
            Assert.Equal(anni, Legalita.ColpiDiStato.Carica(anni.Codice));
            // Years and coups exclude each other.
            anni.Golpe = 1;
            Assert.Equal(0, anni.Anni);
            // Non-numeric text throws InvalidException, and a negative coup count throws
            // NegativeException.
            Assert.Throws<InvalidException>(() => Legalita.ColpiDiStato.Carica("tre"));
            Assert.Throws<NegativeException>(() => anni.Golpe = -1);
        }

        [Fact]
        public void CodicePenaleAnniEdEta()
        {
            // 0 years give Nessuno, 99 still Recente and 100 Antico.
            Assert.Equal(Legalita.CodicePenale.Eta.Nessuno, new Legalita.CodicePenale(0).Antichita);
            Assert.Equal(Legalita.CodicePenale.Eta.Recente, new Legalita.CodicePenale(99).Antichita);
            Assert.Equal(Legalita.CodicePenale.Eta.Antico, Legalita.CodicePenale.Carica("100").Antichita);
            // Carica takes either a number of years or an age name in any case; "recente" gives 50
            // years.
            Assert.Equal(50, Legalita.CodicePenale.Carica("recente").Anni);
            // Setting Antichita to Recente turns 120 years into 50, and setting Anni to 0 turns
            // the age back to Nessuno, so the two properties stay in step.
            Legalita.CodicePenale codice = new Legalita.CodicePenale(120) { Antichita = Legalita.CodicePenale.Eta.Recente };
            Assert.Equal(50, codice.Anni);
            codice.Anni = 0;
            Assert.Equal(Legalita.CodicePenale.Eta.Nessuno, codice.Antichita);
            Assert.Throws<InvalidException>(() => Legalita.CodicePenale.Carica("Moderno"));
            Assert.Throws<NegativeException>(() => new Legalita.CodicePenale(-1));
        }

        [Fact]
        public void LeggeNomeERigidita()
        {
            // The name is trimmed before it is stored.
            Legge legge = new Legge(" Coprifuoco ", Legge.RigiditaLegge.Rigida);

            Assert.Equal("Coprifuoco|Rigida", legge.Codice);
            // Carica trims around the separator and ignores the case of the rigidity.
            Assert.Equal(legge, Legge.Carica("Coprifuoco | RIGIDA"));
            // Equals accepts the rigidity value, the string "3" or the law's name.
            Assert.True(legge.Equals(Legge.RigiditaLegge.Rigida) && legge.Equals("3") && legge.Equals("Coprifuoco"));
            // A missing or unknown rigidity throws InvalidException, and a blank name throws
            // ArgumentNullException.
            Assert.Throws<InvalidException>(() => Legge.Carica("Coprifuoco"));
            Assert.Throws<InvalidException>(() => Legge.Carica("Coprifuoco|Dura"));
            Assert.Throws<ArgumentNullException>(() => new Legge(" ", Legge.RigiditaLegge.Nessuna));
        }
    }
}
