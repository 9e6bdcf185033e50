/*
 * Tests for Insediamento.NumeroAbitanti, a count of adults plus a percentage of children. They
 * check the derived counts and the "adults,percent" code read by Carica. Between two counts the
 * operators compare totals; against a plain number they compare adults, and arithmetic changes
 * only the adults.
 */
using System;
using Xunit;
using Zalmevo.Errori;
using Abitanti = Zalmevo.GDR.DeD.DeD35.Insediamento.NumeroAbitanti;

namespace Zalmevo.Tests.GDR
{
    public class NumeroAbitantiTest
    {
        [Fact]
        public void G3_ConteggiDerivati()
        {
            Abitanti a = new Abitanti(2450, 40);

            // 2450 adults at 40% give 2450 * 40 / 100 = 980 children and 2450 + 980 = 3430 in all.
            // There are 2 districts, one per thousand adults.
            Assert.Equal((980, 3430, 122, 24, 245, 2), (a.Bambini, a.Totali, a.Coscritti, a.Guardie, a.MembriGilde, a.Quartieri));
            // The whole part of the percentage of all the adults, not of whole hundreds.
            Assert.Equal((9, 1787), (new Abitanti(24, 40).Bambini, new Abitanti(4469, 40).Bambini));
        }

        [Fact]
        public void CodiceECarica()
        {
            Abitanti a = new Abitanti(2450, 40);

            Assert.Equal("2450,40", a.Codice);
            // Carica trims the text first.
            Assert.True(Abitanti.Carica(" 2450,40 ") == a);
            Assert.Throws<InvalidException>(() => Abitanti.Carica("2450"));
            Assert.Throws<InvalidException>(() => Abitanti.Carica("molti,40"));
            Assert.Throws<ArgumentNullException>(() => Abitanti.Carica(" "));
            // A percentage of 101 is out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => Abitanti.Carica("10,101"));
        }

        [Fact]
        public void Operatori()
        {
            Abitanti a = new Abitanti(300, 40), b = new Abitanti(300, 10);

            Assert.True(a != b);
            // Against an int or a string only the adults are compared.
            Assert.True(a == 300 && a.Equals("300"));
            // Two counts are ordered by their totals, a count and a number by the adults.
            Assert.True(a > b && b < a && a >= b && !(a <= b));
            Assert.True(a >= 300 && !(a > 300));
            // Arithmetic changes the adults and keeps the 40%.
            Assert.Equal(new Abitanti(350, 40), a + 50);
            Assert.Equal(new Abitanti(250, 40), a - 50);
            Assert.Equal(new Abitanti(900, 40), a * 3);
            Assert.Equal(new Abitanti(150, 40), a / 2);
            // 300 - 301 would go below zero and throws.
            Assert.Throws<NegativeException>(() => a - 301);
            Assert.Throws<NegativeException>(() => new Abitanti(-1, 0));
            Assert.Throws<NegativeException>(() => new Abitanti(1, -1));
        }
    }
}
