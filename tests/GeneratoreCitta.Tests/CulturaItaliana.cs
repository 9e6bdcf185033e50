using System;
using System.Globalization;
using System.Threading;

namespace Zalmevo.Tests
{
    /// <summary>
    /// Runs a block under the Italian culture (decimal comma), which the library's text parsing
    /// assumes, and puts the previous culture back.
    /// </summary>
    public sealed class CulturaItaliana : IDisposable
    {
        private readonly CultureInfo ciPrecedente = Thread.CurrentThread.CurrentCulture;

        public CulturaItaliana() => Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");

        public void Dispose() => Thread.CurrentThread.CurrentCulture = ciPrecedente;
    }
}
