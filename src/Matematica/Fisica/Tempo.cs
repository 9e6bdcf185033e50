using System;
using System.Globalization;

namespace Zalmevo.Matematica.Fisica
{
    /// <summary>
    /// Time.
    /// </summary>
    public struct Tempo
    {
        /// <summary>
        /// The fractional digits are read from the number's text, written with a decimal point
        /// under any culture.
        /// </summary>
        private string Decimale
        {
            get
            {
                var parti = Secondi.Valore.ToString(CultureInfo.InvariantCulture).Split('.');

                // For 12.05 this gives "05"; for 12 with no point it gives "0".
                return
                    parti.Length > 1
                        ? parti[1]
                        : "0";
            }
        }

        /// <summary>
        /// The integer part is the text before the decimal point, so 12.5 gives 12.
        /// </summary>
        private int Intero
            => int.Parse(Secondi.Valore.ToString(CultureInfo.InvariantCulture).Split('.')[0]);

        /// <summary>
        /// The fraction digits are padded on the right to three places, so .5 gives 500 ms and .05
        /// gives 50 ms; digits past the third are dropped.
        /// </summary>
        private int Millisecondi
        {
            get
            {
                string millisecondi = Decimale;

                while (millisecondi.Length < 3)
                    millisecondi += "0";

                return int.Parse(millisecondi.Substring(0, 3));
            }
        }

        /// <summary>
        /// Second.
        /// </summary>
        public Numero Secondi;
        /// <summary>
        /// Gets the unit of measurement.
        /// </summary>
        /// <value>The unit of measurement.</value>
        public static string UnitaMisura
            => "s";
        /// <summary>
        /// Gets the time span.
        /// </summary>
        /// <value>Quantità di tempo.</value>
        public TimeSpan ToTimeSpan
        {
            get => new TimeSpan(0, 0, 0, Intero, Millisecondi);
        }
    }
}
