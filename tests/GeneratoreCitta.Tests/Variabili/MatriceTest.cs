/*
 * Tests Matrice, its nested Dimensione and Vettore. Setting rows discards null rows and pads short
 * ones with zeros, and sizes parse from text such as 3 x 4. Vector arithmetic treats missing
 * elements as zeros and leaves its operands unchanged.
 */
using System.Linq;
using Xunit;
using Zalmevo.Errori;
using Zalmevo.Variabili;

namespace Zalmevo.Tests.Variabili
{
    public class MatriceTest
    {
        [Fact]
        public void C5_RighePareggiateEColonne()
        {
            // Rows [1], null and [2, 3] give a 2x2 matrix: the null row goes and the first row is
            // padded to [1, 0], so column 0 is [1, 2].
            Matrice m = new Matrice { Righe = new[] { new[] { new Numero(1) }, null, new[] { new Numero(2), new Numero(3) } } };

            Assert.Equal("2x2", m.Ordine.ToString());
            Assert.True(m.Quadrata);
            Assert.Equal(new[] { new Numero(1), new Numero(0) }, m.Righe[0]);
            Assert.Equal(new[] { new Numero(1), new Numero(2) }, m.Colonne[0]);
            Assert.Throws<EmptyArrayException>(() => m.Righe = new[] { new Numero[] { } });
        }

        [Fact]
        public void Dimensione()
        {
            // Spaces around the numbers are tolerated, while a third factor or a negative count is
            // refused.
            Assert.Equal(new Matrice.Dimensione(3, 4), Matrice.Dimensione.Carica(" 3 x 4"));
            Assert.True(new Matrice.Dimensione(3, 4).Equals(new[] { 3, 4 }));
            Assert.Throws<InvalidException>(() => Matrice.Dimensione.Carica("3x4x5"));
            Assert.Throws<NegativeException>(() => new Matrice.Dimensione(3, -4));
        }

        [Fact]
        public void C5_Vettori()
        {
            Vettore a = new Vettore(new double[] { 1, 2 }), b = new Vettore(new double[] { 3 });

            // Shorter vectors count as padded with zeros.
            Assert.Equal(new[] { new Numero(4), new Numero(2) }, (a + b).Elementi);
            Assert.Equal(new[] { new Numero(-2), new Numero(2) }, (a - b).Elementi);
            Assert.Equal(new[] { new Numero(0, 3), new Numero(0, 6) }, (a * new Numero(0, 3)).Elementi);
            Assert.Equal(new[] { new Numero(1), new Numero(2) }, a.Elementi);
            Assert.Equal(3, Vettore.getNullo(3).Count(n => n == 0d));
            // The null vector is skipped, and the longest, a, has two elements.
            Assert.Equal(2, Vettore.getMaxDimensione(new[] { a, null, b }));
            Assert.Throws<NegativeException>(() => Vettore.getNullo(-1));
            double[] copia = new double[3];
            // CopyTo starts writing at index 1, leaving index 0 at zero.
            a.CopyTo(copia, 1);
            Assert.Equal(new double[] { 0, 1, 2 }, copia);
#pragma warning disable CS0618
            // Vectors on the two axes are independent, two parallel vectors are not, and a single
            // nonzero vector is independent on its own.
            Assert.True(Vettore.LinearmenteIndipendenti(new[] { new Vettore(new double[] { 0, 5 }), new Vettore(new double[] { 1, 0 }) }));
            Assert.False(Vettore.LinearmenteIndipendenti(new[] { new Vettore(new double[] { 1, 1 }), new Vettore(new double[] { 2, 2 }) }));
            Assert.True(Vettore.LinearmenteIndipendenti(new[] { new Vettore(new double[] { 1, 0 }) }));
#pragma warning restore CS0618
        }
    }
}
