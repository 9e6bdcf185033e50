using System;

namespace Zalmevo.Matematica.Fisica
{
    /// <summary>
    /// Time.
    /// </summary>
    public struct Tempo
    {
        /// <summary>
        /// The fractional digits are read from the number's text split at a comma, so a culture
        /// that writes a dot gives no fraction and this returns 0.
        /// </summary>
        private int Decimale
        {
            get
            {
                var strings = Secondi.ToString().Split(',');

                // For 12,5 this gives 5; for 12 with no comma it gives 0.
                return
                    strings.Length > 1
                        ? int.Parse(Secondi.ToString().Split(',')[1])
                        : 0;
            }
        }

        /// <summary>
        /// The integer part is the text before the first comma, so 12,5 gives 12.
        /// </summary>
        private int Intero
            => int.Parse(Secondi.ToString().Split(',')[0]);

        /// <summary>
        /// The fraction digits are padded on the right to three places, so ,5 gives 500 ms and ,05
        /// gives 50 ms.
        /// </summary>
        private int Millisecondi
        {
            get
            {
                string millisecondi = Decimale.ToString();

                // Padding only lengthens the text; four or more digits stay as they are and can
                // pass 999 ms.
                while (millisecondi.Length < 3)
                    millisecondi += "0";

                return int.Parse(millisecondi);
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
            // Milliseconds above 999 carry into seconds in the TimeSpan constructor, e.g. 1 s and
            // 1250 ms is 2.25 s.
            get => new TimeSpan(0, 0, 0, Intero, Millisecondi);
        }
    }
}
