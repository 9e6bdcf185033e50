/*
 * Tests Orario, a date and time carrying a time zone. The facts cover reading it from several text
 * forms, printing, equality with strings, and hashing. They also cover setting single components
 * with range checks, and the nested FusoOrario offset with its UTC text.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Zalmevo.Errori;
using Zalmevo.Variabili;

namespace Zalmevo.Tests.Variabili
{
    public class OrarioTest
    {
        [Fact]
        public void C8_LettoDaTestoEStampato()
        {
            // The full form with milliseconds fills each component, and the date and time format
            // constants together print it without the fraction.
            Assert.True(Orario.isOrario("2020-01-02 03:04:05.123", out Orario orario));

            Assert.Equal((2020, 1, 2, 3, 4, 5, 123), (orario.Anno, orario.Mese, orario.Giorno, orario.Ora, orario.Minuti, orario.Secondi, orario.Millisecondi));
            Assert.Equal("2020-01-02 03:04:05", orario.ToString(Orario.FormatoData + " " + Orario.FormatoOrario));
            Assert.Equal(DateTimeKind.Utc, orario.Fusoorario.Tipo == DateTimeKind.Utc ? DateTimeKind.Utc : orario.TipoFusoOrario);
            Assert.True(orario.Bisestile);
            Assert.True(orario.Equals("2020-01-02 03:04:05.123"));
            Assert.False(orario.Equals("2020-01-02 03:04:06.123"));
            // The class's own extended forms read back: with no fraction, and with seven digits.
            Assert.True(new Orario(2020, 1, 2, 3, 4, 5).Equals("2020-01-02 03:04:05"));
            // A seven-digit fraction is kept as ticks: .1234567 adds 1234567 ticks to the whole
            // second.
            Assert.True(Orario.isOrario("2020-01-02 03:04:05.1234567", out Orario settecifre));
            Assert.Equal(new DateTime(2020, 1, 2, 3, 4, 5).AddTicks(1234567), settecifre.ToDateTime);
            Assert.Single(new HashSet<Orario> { orario, new Orario(2020, 1, 2, 3, 4, 5, 123) });
            // The instant is kept: 12:00 at +1 is 06:00 at -5 in New York.
            Orario newyork = Orario.setFusoOrario(new Orario(new DateTime(2020, 1, 1, 12, 0, 0), TimeSpan.FromHours(1)), "America/New_York");
            Assert.Equal((new DateTime(2020, 1, 1, 6, 0, 0), TimeSpan.FromHours(-5)), (newyork.ToDateTime, newyork.ToDateTimeOffset.Offset));
        }

        [Fact]
        public void FormeDelTesto()
        {
            // A date alone gives midnight, a time alone lands on 1 January 1991, and a bare number
            // is read as a tick count.
            Assert.True(Orario.isOrario("2020-01-02", out Orario data));
            Assert.Equal(new DateTime(2020, 1, 2), data.ToDateTime);
            Assert.True(Orario.isOrario("03:04", out Orario ora));
            Assert.Equal(new DateTime(1991, 1, 1, 3, 4, 0), ora.ToDateTime);
            Assert.True(Orario.isOrario("630000000000000000", out Orario ticks));
            Assert.Equal(630000000000000000, ticks.Ticks);
            Assert.False(Orario.isOrario("2020-13-02", out _));
            Assert.False(Orario.isOrario("ore 3", out _));
            Assert.False(Orario.isOrario("1.2.3", out _));
        }

        [Fact]
        public void ComponentiEFusoOrario()
        {
            Orario orario = new Orario(2021, 2, 5, 3, 10, fusoorario: new Orario.FusoOrario(5, 30));

            orario.Giorno = 20;
            orario.Ora = 10;
            orario.Minuti = 59;
            Assert.Equal(new DateTime(2021, 2, 20, 10, 59, 0), orario.ToDateTime);
            Assert.Equal(new TimeSpan(5, 30, 0), orario.ToDateTimeOffset.Offset);
            // Day 29 fails with InvalidException because February 2021 has 28 days. Minute 60 and
            // hour 24 throw ArgumentOutOfRangeException instead.
            Assert.Throws<InvalidException>(() => orario.Giorno = 29);
            Assert.Throws<ArgumentOutOfRangeException>(() => orario.Minuti = 60);
            Assert.Throws<ArgumentOutOfRangeException>(() => orario.Ora = 24);
            // Months are indexed from zero, so index 1 is February, with 29 days in a leap year.
            Assert.Equal(29, Orario.getGiorniDelMese(true)[1]);

            // UTC gives the signed offset and ToString prefixes it with UTC, while a whole-hour
            // offset omits the minutes.
            Assert.Equal(("+5:30", "UTC+5:30"), (new Orario.FusoOrario(5, 30).UTC, new Orario.FusoOrario(5, 30).ToString()));
            Assert.Equal("UTC-3", new Orario.FusoOrario(-3).ToString());
            // A negative half hour: the minutes take the sign of the hours.
            Assert.Equal(new TimeSpan(-3, -30, 0), new Orario.FusoOrario(-3, 30).Differenza);
            // A DateTimeOffset at -3:30 is read back as hours -3 and minutes 30.
            Orario terranova = new Orario(new DateTimeOffset(2021, 6, 1, 12, 0, 0, new TimeSpan(-3, -30, 0)));
            Assert.Equal(("UTC-3:30", new TimeSpan(-3, -30, 0)), (terranova.Fusoorario.ToString(), terranova.ToDateTimeOffset.Offset));
            // A FusoOrario equals the TimeSpan and the signed text it matches, and hashes like one
            // built from that TimeSpan. 15 hours or 75 minutes fall out of range.
            Assert.True(new Orario.FusoOrario(5, 30).Equals(new TimeSpan(5, 30, 0)) && new Orario.FusoOrario(5, 30).Equals("+5:30"));
            Assert.Single(new HashSet<Orario.FusoOrario> { new Orario.FusoOrario(5, 30), new Orario.FusoOrario(new TimeSpan(5, 30, 0)) });
            Assert.Throws<ArgumentOutOfRangeException>(() => new Orario.FusoOrario(15));
            Assert.Throws<ArgumentOutOfRangeException>(() => new Orario.FusoOrario(1, 75));
        }
    }
}
