/*
 * Tests the real number type, Matematica.Numero, and the complex one, Variabili.Numero, aliased as
 * Complesso: parsing from text, arithmetic, comparisons and text output. It also tests the static
 * helpers for factorial, Fibonacci, powers and nullable arithmetic in Numero and
 * Variabili.Matematica. The culture-sensitive parsing runs inside a CulturaItaliana scope.
 */
using System;
using Xunit;
using Zalmevo.Errori;
using Complesso = Zalmevo.Variabili.Numero;
using Numero = Zalmevo.Matematica.Numero;
using VMatematica = Zalmevo.Variabili.Matematica;

namespace Zalmevo.Tests.Matematica
{
    public class NumeroTest
    {
        [Fact]
        public void C2_NumeroDaTestoEOperazioni()
        {
            using (new CulturaItaliana())
            {
                // The dot groups thousands and the comma marks decimals.
                Assert.Equal(1234.5, new Numero("1.234,5").Valore);
                Assert.Equal(100, new Numero(" 100 ").Valore);
                Assert.Equal(-7, new Numero("-7").Valore);
                // A lone dash is -1, and a pair of parentheses makes the number negative.
                Assert.Equal(-1, new Numero("-").Valore);
                Assert.Equal(-3, new Numero("(3)").Valore);
                // The two pairs of parentheses cancel each other, which gives back 3.
                Assert.Equal(3, new Numero("((3))").Valore);
            }
            // The comma is the decimal separator under the default culture too.
            Assert.Equal(2.5, new Numero("2,5").Valore);
            // Two commas make the text invalid, and whitespace alone throws ArgumentNullException.
            Assert.Throws<InvalidException>(() => new Numero("1,2,3"));
            Assert.Throws<InvalidException>(() => new Numero("tre"));
            Assert.Throws<ArgumentNullException>(() => new Numero(" "));

            Numero due = new Numero(2.0), cinque = new Numero(5.0);
            Assert.Equal(7, (due + cinque).Valore);
            Assert.Equal(-3, (due - cinque).Valore);
            Assert.Equal(0.4, (due / cinque).Valore);
            // ^ is power here, not XOR: 2^-2 = 0.25.
            Assert.Equal(0.25, (due ^ -2.0).Valore);
            Assert.Equal((2.0, 2m, 2.0), (Numero.Potenza(4.0, 0.5), Numero.Potenza(4m, 0.5m), (new Numero(4.0) ^ 0.5).Valore));
            // The operator gives 1 for 0^0, while Numero.Potenza(0.0, 0.0) throws, as tested
            // further down.
            Assert.Equal(1, (new Numero(0.0) ^ 0.0).Valore);
            Assert.True(due < cinque && cinque >= 5.0 && due == 2.0 && due != cinque);
            // ! negates the value.
            Assert.Equal(-2, (!due).Valore);
        }

        [Fact]
        public void C2_ComplessoDaTestoEOperazioni()
        {
            Complesso z = new Complesso("3 + 4i"), w = new Complesso("3 - 2i");

            Assert.Equal((3d, 4d), (z.Valore, z.Immaginario));
            Assert.Equal((3d, -2d), (w.Valore, w.Immaginario));
            // A lone i has coefficient 1, so "-i" is 0 - 1i.
            Assert.Equal(new Complesso(0, -1), new Complesso("-i"));
            Assert.Equal(new Complesso(3, -1), new Complesso("3 - i"));
            Assert.Equal(new Complesso(0.00001, 0), new Complesso("1E-5"));
            Assert.Equal((0.00001m, 0.00001m), (new Complesso(0.00001, 0).ToDecimal, new Numero(0.00001).ToDecimal));
            // (1+2i)(3+4i) = 3 + 4i + 6i + 8i² = -5 + 10i.
            Assert.Equal(new Complesso(-5, 10), new Complesso(1, 2) * new Complesso(3, 4));
            // (3+4i)² = 9 + 24i - 16 = -7 + 24i.
            Assert.Equal(new Complesso(-7, 24), z ^ 2);
            Complesso q = new Complesso(1, 2) / new Complesso(3, 4);
            // (1+2i)(3-4i)/25 = (11+2i)/25 = 0.44 + 0.08i, rounded to remove floating-point noise.
            Assert.Equal((0.44, 0.08), (Math.Round(q.Valore, 10), Math.Round(q.Immaginario, 10)));
            // An imaginary coefficient of 1 is written as a bare i.
            Assert.Equal("3 + i", new Complesso(3, 1).ToString());
            Assert.Equal("-2i", new Complesso(0, -2).ToString());
            Assert.Equal("0", new Complesso(0, 0).ToString());
            // isN holds when the imaginary part is zero and isC when it is not. A number with a
            // nonzero imaginary part cannot become an int.
            Assert.True(new Complesso(5, 0) == 5d && new Complesso(5, 0).isN && z.isC);
            Assert.Throws<InvalidCastException>(() => z.ToInt);
            Assert.Throws<InvalidException>(() => new Complesso("3 + x"));
            Assert.Throws<ArgumentNullException>(() => new Complesso(" "));
        }

        [Fact]
        public void FattorialeEFibonacci()
        {
            // Returns 1!, 2!, 3!, 4! and gives the last one, 24, through the out parameter.
            Assert.Equal(new long[] { 1, 2, 6, 24 }, Numero.Fattoriale(4, out long fattoriale));
            Assert.Equal(24, fattoriale);
            Assert.Equal(new[] { 1, 2, 6, 24 }, VMatematica.Fattoriale(4, out int vFattoriale));
            Assert.Equal(24, vFattoriale);
            // Numero.Fibonacci(4) and VMatematica.Fibonacci(5) both return five terms, so the two
            // helpers count n differently.
            Assert.Equal(new[] { 1, 1, 2, 3, 5 }, Numero.Fibonacci(4, out int fibonacci));
            Assert.Equal(new[] { 1, 1, 2, 3, 5 }, VMatematica.Fibonacci(5, out int vFibonacci));
            Assert.Equal((5, 5), (fibonacci, vFibonacci));
            // A negative argument throws NegativeException in one helper and
            // IndexOutOfRangeException in the other.
            Assert.Throws<NegativeException>(() => Numero.Fattoriale(-1, out _));
            Assert.Throws<IndexOutOfRangeException>(() => VMatematica.Fibonacci(-1, out _));
        }

        [Fact]
        public void AiutantiNullable()
        {
            // A null or zero operand returns the other one, so the order decides between 0 and null.
            Assert.Equal((byte?)0, Numero.Addizione(null, (byte?)0));
            Assert.Null(Numero.Addizione((byte?)0, (byte?)null));
            // The object "3" is parsed, which gives 5+3 = 8.
            Assert.Equal(8, Numero.Addizione((int?)5, (object)"3"));
            Assert.Null(Numero.Addizione((int?)null, (object)5));
            // 200+100 = 300 does not fit in a byte.
            Assert.Throws<OverflowException>(() => Numero.Addizione((byte)200, (byte)100));
            Assert.Null(Numero.Inverti((int?)null));
            Assert.Throws<InvalidOperationException>(() => Numero.Potenza(0.0, 0.0));
            Assert.Equal(1024, VMatematica.Potenza(2, 10));
            Assert.Equal((2.0, 2m), (VMatematica.Potenza(4.0, 0.5), VMatematica.Potenza(4m, 0.5m)));
            // An empty exponent is 0, as a null one is.
            Assert.Equal(1, VMatematica.Potenza((int?)5, (object)""));
            // Integer division: 7/2 = 3.
            Assert.Equal(3, VMatematica.Divisione((int?)7, (object)2));
            // A null dividend gives null for int, and 0 for byte.
            Assert.Null(VMatematica.Divisione((int?)null, (object)2));
            Assert.Equal((byte?)0, VMatematica.Divisione((byte?)null, (byte?)2));
            Assert.Throws<DivideByZeroException>(() => VMatematica.Divisione((int?)7, (object)0));
            // RemoveNullable throws on null, while ToNullInt32 returns null for blank text.
            Assert.Throws<ArgumentNullException>(() => Numero.RemoveNullable((int?)null));
            Assert.Null(Numero.ToNullInt32(" "));
        }
    }
}
