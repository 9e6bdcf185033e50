/*
 * Tests the algebra types. Polynomials and monomials are built from letter strings and
 * coefficients, and their ToString puts the constant first, then the terms in letter order.
 * Matrices are tested for determinant, minors, cofactors, arithmetic, row operations, Gauss
 * reduction and rank, and vectors for linear independence and CopyTo. Several assertions check
 * that operators and row operations return new values and leave their operands as they were.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Zalmevo.Errori;
using Zalmevo.Matematica.Algebra;
using Numero = Zalmevo.Matematica.Numero;

namespace Zalmevo.Tests.Matematica
{
    public class AlgebraTest
    {
        /// <summary>
        /// M builds a Matrice from rows and R turns values into a row, so M(R(1, 2), R(3, 4)) is
        /// the matrix [[1, 2], [3, 4]].
        /// </summary>
        private static Matrice M(params double[][] righe) => new Matrice(righe);
        private static double[] R(params double[] valori) => valori;

        [Fact]
        public void C3_SommaProdottoETestoDeiPolinomi()
        {
            // Each pair is a letter string and its coefficient, with "" as the constant, so p is
            // 1+2x and q is 3x+y.
            Polinomio p = new Polinomio { { "x", 2.0 }, { "", 1.0 } }, q = new Polinomio { { "x", 3.0 }, { "y", 1.0 } };

            // The x coefficients add as 2+3 = 5, and 1 and y pass through.
            Assert.Equal("1+5x+y", (p + q).ToString());
            // The x term becomes 2-3 = -1, and y changes sign.
            Assert.Equal("1-x-y", (p - q).ToString());
            // The operands are left as they were.
            Assert.Equal(("1+2x", "3x+y"), (p.ToString(), q.ToString()));
            Polinomio x1 = new Polinomio { { "x", 1.0 }, { "", 1.0 } };
            // Letters multiply by concatenation: (x+1)(x+1) gives x·x = "xx" plus 2x plus 1.
            Assert.Equal("1+2x+xx", (x1 * x1).ToString());
            // The zero x term of (x+1)(x-1) is left out.
            Assert.Equal("-1+xx", (x1 * new Polinomio { { "x", 1.0 }, { "", -1.0 } }).ToString());
            // Divided by a divisor of two terms, (x+1)(x-1) gives back x-1.
            Assert.Equal("-1+x", (x1 * new Polinomio { { "x", 1.0 }, { "", -1.0 } } / x1).ToString());
            // The output order is constant, then x, then y, whatever the order of the initializer.
            Assert.Equal("-3-x+2y", new Polinomio { { "x", -1.0 }, { "y", 2.0 }, { "", -3.0 } }.ToString());
            Assert.Equal("3x", (new Polinomio { { "x", 6.0 } } / 2.0).ToString());
            // A lone number in the initializer is the constant term, and it compares equal to a
            // plain double.
            Assert.True(new Polinomio { 4.0 } == 4.0);
            Assert.Equal("0", new Polinomio().ToString());
            // A term more on either side makes them differ.
            Polinomio lungo = new Polinomio { { "", 2.0 }, { "x", 3.0 }, { "y", 1.0 } }, corto = new Polinomio { { "", 2.0 }, { "x", 3.0 } };
            Assert.False(lungo == corto || corto == lungo);
            // Equal coefficients give no vote.
            Assert.True(new Polinomio { { "", 1.0 }, { "x", 3.0 } } > p && p < new Polinomio { { "", 1.0 }, { "x", 3.0 } });
            // Copied out as the collections that take it do.
            Assert.Equal(new[] { "1", "2x" }, new List<Monomio>(p).Select(m => m.ToString()));
            KeyValuePair<string, Numero>[] coppie = new KeyValuePair<string, Numero>[2];
            // CopyTo yields letter-string and coefficient pairs, with "" as the key of the
            // constant.
            p.CopyTo(coppie, 0);
            Assert.Equal(new[] { "", "x" }, coppie.Select(c => c.Key));
            Assert.Equal("1+2x", p.ToString());
        }

        [Fact]
        public void Monomi()
        {
            // The coefficients multiply as 3·2 = 6, and the letters concatenate as x and y into
            // "xy".
            Assert.Equal("6xy", (new Monomio(3.0, "x") * new Monomio(2.0, "y")).ToString());
            // Dividing removes one x for each x in the divisor, so xxy / x = xy and 6/2 = 3.
            Assert.Equal("3xy", (new Monomio(6.0, "xxy") / new Monomio(2.0, "x")).ToString());
            Assert.Equal("3y", (new Monomio(6.0, "xyz") / new Monomio(2.0, "xz")).ToString());
            Assert.Equal("0", (new Monomio(1.0, "x") * new Monomio(0.0)).ToString());
            // A coefficient of ±1 shows only as its sign, except on the constant.
            Assert.Equal(("-x", "1", "-1"), (new Monomio(-1.0, "x").ToString(), new Monomio(1.0).ToString(), new Monomio(-1.0).ToString()));
            // Each pair of i is -1: i·i, xi·i, ii·i and 2ii·3i.
            Assert.Equal(("-1", "-x", "-i", "-6i"), ((new Monomio(1.0, "i") * new Monomio(1.0, "i")).ToString(), (new Monomio(1.0, "xi") * new Monomio(1.0, "i")).ToString(),
                (new Monomio(1.0, "ii") * new Monomio(1.0, "i")).ToString(), (new Monomio(2.0, "ii") * new Monomio(3.0, "i")).ToString()));
            // A zero divisor throws DivideByZeroException. A divisor letter missing from the
            // dividend throws InvalidOperationException, and a digit among the letters is invalid.
            Assert.Throws<DivideByZeroException>(() => new Monomio(1.0, "x") / new Monomio(0.0));
            Assert.Throws<InvalidOperationException>(() => new Monomio(1.0, "x") / new Monomio(1.0, "y"));
            Assert.Throws<InvalidException>(() => new Monomio(1.0, "x2"));
        }

        [Fact]
        public void C4_DeterminanteMinoriEComplementi()
        {
            Matrice m = M(R(2, 0, 1), R(1, 3, 2), R(1, 1, 2));

            // 2(6-2) - 0 + 1(1-3).
            Assert.True(m.Determinante == 6.0);
            // Removing row 0 and column 1 leaves rows 1 and 2 with columns 0 and 2.
            Assert.Equal(M(R(1, 2), R(1, 2)), m.getMinore(0, 1));
            // -(1*2 - 2*1).
            Assert.True(m.getComplementoAlgebrico(0, 1) == 0.0);
            // The sign of (1, 1) is +, and its minor [[2, 1], [1, 2]] gives 4-1 = 3.
            Assert.True(m.getComplementoAlgebrico(1, 1) == 3.0);
            // Expanding with index 1 gives the same determinant, 6.
            Assert.True(Matrice.Lapace(m, 1, false) == 6.0);
            // Expanding the 4x4 one along its second column leaves -(-30).
            Assert.True(M(R(1, 0, 2, -1), R(3, 0, 0, 5), R(2, 1, 4, -3), R(1, 0, 5, 0)).Determinante == 30.0);
            // Taking the determinant and the minors leaves m unchanged.
            Assert.Equal(M(R(2, 0, 1), R(1, 3, 2), R(1, 1, 2)), m);
            Assert.True(Matrice.getIdentita(3).Determinante == 1.0);
            // A 1x3 matrix is not square, so it has no determinant.
            Assert.Throws<InvalidOperationException>(() => M(R(1, 2, 3)).Determinante);
        }

        [Fact]
        public void OperazioniEDimensioni()
        {
            Matrice a = M(R(1, 2), R(3, 4)), b = M(R(5, 6), R(7, 8));

            // For example, the top-left entry is 1·5 + 2·7 = 19.
            Assert.Equal(M(R(19, 22), R(43, 50)), a * b);
            Assert.Equal(M(R(6, 8), R(10, 12)), a + b);
            Assert.Equal(M(R(-4, -4), R(-4, -4)), a - b);
            Assert.Equal(M(R(1, 2), R(3, 4)), a);
            Assert.Equal(M(R(5, 6), R(7, 8)), b);
            // Ruota swaps rows and columns.
            Assert.Equal(M(R(1, 3), R(2, 4)), Matrice.Ruota(a));
            // Sizes must match for addition, and for multiplication the 3 columns would have to
            // meet 3 rows, not 2.
            Assert.Throws<DifferentSizeException>(() => M(R(1, 2)) + b);
            Assert.Throws<DifferentSizeException>(() => M(R(1, 2, 3)) * b);
            Assert.Equal("2x3", M(R(1, 2, 3), R(4, 5, 6)).Ordine.ToString());
            Assert.Throws<NegativeException>(() => new Matrice.Dimensione(-1, 2));
            Assert.Throws<EmptyArrayException>(() => new Matrice(new double[][] { }));
            // Rows of numbers are found by their values, and copied out as numbers.
            Numero[][] numeri = { new Numero[2], new[] { new Numero(3.0), new Numero(4.0) } };
            Assert.True(a.Contains(numeri[1]));
            // CopyTo overwrites the rows of numeri, including the first one, which started as
            // nulls.
            a.CopyTo(numeri, 0);
            Assert.Equal(new[] { 1.0, 2.0, 3.0, 4.0 }, numeri.SelectMany(r => r).Select(n => n.Valore));
            // Remove drops the matching row, so Count, which counts rows, goes from 2 to 1.
            Assert.True(a.Remove(numeri[1]) && a.Count == 1);
        }

        [Fact]
        public void OperazioniSulleRigheGaussERango()
        {
            Matrice a = M(R(1, 2), R(3, 4));

            // Each row operation returns a new matrix. The lines below still start from [[1, 2],
            // [3, 4]], which shows that a is never changed.
            Assert.Equal(M(R(3, 4), R(1, 2)), a.Scambia(0, 1));
            // Row 1 gets row 0 times -3 added: 3-3 = 0 and 4-6 = -2.
            Assert.Equal(M(R(1, 2), R(0, -2)), a.SommaRighe(1, 0, -3.0));
            // With somma false the multiple is subtracted: 1-3 = -2 and 2-4 = -2.
            Assert.Equal(M(R(-2, -2), R(3, 4)), a.SommaRighe(0, 1, 1.0, somma: false));
            Assert.Equal(M(R(1, 2), R(6, 8)), a.MoltiplicaRiga(1, 2.0));
            // Subtracting half of row 0 from row 1 gives 1-1 = 0 and 3-2 = 1.
            Assert.Equal(M(R(2, 4), R(0, 1)), Matrice.Gauss(M(R(2, 4), R(1, 3))));
            // With both flags set, the invertible 3x3 matrix (determinant 6) reduces to the
            // identity.
            Assert.Equal(Matrice.getIdentita(3), Matrice.Gauss(M(R(2, 0, 1), R(1, 3, 2), R(1, 1, 2)), true, true));
            // The second row is twice the first, so one row survives reduction.
            Assert.Equal(1, M(R(1, 2), R(2, 4)).Rango);
            // The middle row is twice the first, which leaves two independent rows.
            Assert.Equal(2, M(R(1, 2, 3), R(2, 4, 6), R(1, 0, 1)).Rango);
            // A first row that leads further right than a lower one goes below it.
            Assert.Equal(M(R(0, 1, 0), R(0, 0, 1)), Matrice.Gauss(M(R(0, 0, 1), R(0, 1, 0))));
            Assert.Equal(2, M(R(0, 0, 1), R(0, 1, 0)).Rango);
            Assert.Equal(M(R(2, 4), R(0, 1)), new Matrice(Matrice.Gauss(new[] { new[] { new Numero(2.0), new Numero(4.0) }, new[] { new Numero(1.0), new Numero(3.0) } })));
            // AScala is true for [[1, 2], [0, 3]] and false for [[0, 2], [1, 3]].
            Assert.True(M(R(1, 2), R(0, 3)).AScala && !M(R(0, 2), R(1, 3)).AScala);
            Assert.True(M(R(1, 2), R(2, 1)).Simmetrica && M(R(1, 0), R(0, 4)).Diagonale);
        }

        [Fact]
        public void IndipendenzaLineare()
        {
#pragma warning disable CS0618
            // The independence check is marked obsolete, hence the CS0618 suppression. [1, 1] and
            // [2, 2] are dependent because the second is twice the first, and a single nonzero
            // vector counts as independent.
            Assert.True(Vettore.LinearmenteIndipendenti(new[] { new Vettore(R(1, 0)), new Vettore(R(0, 2)) }));
            Assert.False(Vettore.LinearmenteIndipendenti(new[] { new Vettore(R(1, 1)), new Vettore(R(2, 2)) }));
            Assert.True(Vettore.LinearmenteIndipendenti(new[] { new Vettore(R(1, 0)) }));
#pragma warning restore CS0618
            double[] copia = new double[3];
            // Copying at offset 1 leaves index 0 at its default of 0.
            new Vettore(R(1, 2)).CopyTo(copia, 1);
            Assert.Equal(R(0, 1, 2), copia);
            Monomio[] monomi = new Monomio[1];
            new Vettore(new[] { new Monomio(3.0, "x") }).CopyTo(monomi, 0);
            Assert.Equal("3x", monomi[0].ToString());
        }
    }
}
