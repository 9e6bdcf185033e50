/*
 * Checks Lista, a list of values tagged with keys that may repeat, where a key lookup gathers
 * every matching entry in order. It also checks the static helpers for reversing, measuring and
 * emptiness tests on sequences.
 */
using System;
using System.Collections.Generic;
using Xunit;
using Zalmevo.Variabili;

namespace Zalmevo.Tests.Variabili
{
    public class ListaTest
    {
        [Fact]
        public void C10_ListaConChiavi()
        {
            Lista<string, int> lista = new Lista<string, int>();
            Assert.True(lista.IsNullOrEmpty);
            // The keyless Add takes key a, the only key so far. Insert then places value 9 with
            // key c at index 1, giving keys a, c, a, b.
            lista.Add("a", 1);
            lista.Add(2);
            lista.Add("b", 3);
            lista.Insert(1, 9, "c");

            Assert.False(lista.IsNullOrEmpty);
            Assert.Equal(new[] { "a", "c", "a", "b" }, lista.Keys);
            Assert.Equal(new[] { 1, 2 }, lista["a"]);
            Assert.Equal(new[] { 0, 2 }, lista.AllIndexOf("a"));
            Assert.Equal(new[] { "a" }, lista.getChiavi(2));
            Assert.Equal(9, lista.getElemento("c"));
            Assert.Equal("a:1|c:9|a:2|b:3", lista.ToString());
            // Setting a key fills its entries in order: the a entries at indexes 0 and 2 become 5
            // and 6.
            lista["a"] = new[] { 5, 6 };
            Assert.Equal(new[] { 5, 9, 6, 3 }, lista.Values);

            // This call drops both a entries. Adding a second c later makes ToDictionary throw on
            // the duplicate key.
            lista.RemoveAt("a", false);
            Assert.Equal(new[] { "c", "b" }, lista.Keys);
            Assert.True(lista.Remove(3));
            Assert.Throws<ArgumentNullException>(() => lista.Add(null, 1));
            Assert.Throws<ArgumentOutOfRangeException>(() => lista.getElemento("z"));
            lista.Add("c", 4);
            Assert.Throws<ArgumentException>(() => lista.ToDictionary);
        }

        [Fact]
        public void AiutantiDelleSequenze()
        {
            Assert.Equal(new object[] { 3, 2, 1 }, Lista.Inverti(new object[] { 1, 2, 3 }));
            Assert.Equal(new List<object> { "d", "c", "b", "a" }, Lista.Inverti(new List<object> { "a", "b", "c", "d" }));
            Assert.Equal(3, Lista.MaxDimensione(new[] { new[] { 1 }, null, new[] { 1, 2, 3 } }));
            Assert.True(Lista.IsNullOrEmpty(new object[] { null, "", new string[] { } }));
            Assert.False(Lista.IsNullOrEmpty(new object[] { null, new[] { 0 } }));
        }
    }
}
