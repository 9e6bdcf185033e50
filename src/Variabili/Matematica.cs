using System;
using System.Collections.Generic;
using System.Linq;

namespace Zalmevo.Variabili
{
    public class Matematica
    {
        /// <summary>
        /// Six single-character operator symbols, held in one array that is created once when the
        /// class is first used; this file only declares the array.
        /// </summary>
        public static char[] cSimboliOperazioni { get; } = new[]
                                                   {'+', '-', '*', '\\', '^', '!' };
        /// <summary>
        /// Negation is computed as 0 - numero. Each nullable Inverti below maps null to null and
        /// only then unwraps with RemoveNullable, because RemoveNullable throws
        /// ArgumentNullException on null.
        /// </summary>
        public static double Inverti(double numero) => 0 - numero;
        public static double? Inverti(double? numero)
        {
            if (!numero.HasValue) return null;
            return Inverti(RemoveNullable(numero));
        }
        public static float Inverti(float numero) => 0 - numero;
        public static float? Inverti(float? numero)
        {
            if (!numero.HasValue) return null;
            return Inverti(RemoveNullable(numero));
        }
        public static long Inverti(long numero) => 0 - numero;
        public static long? Inverti(long? numero)
        {
            if (!numero.HasValue) return null;
            return Inverti(RemoveNullable(numero));
        }
        public static int Inverti(int numero) => 0 - numero;
        public static int? Inverti(int? numero)
        {
            if (!numero.HasValue) return null;
            return Inverti(RemoveNullable(numero));
        }
        /// <summary>
        /// The subtraction promotes short to int, so the result comes back through its text;
        /// negating -32768 gives 32768, which short.Parse rejects with OverflowException.
        /// </summary>
        public static short Inverti(short numero) => short.Parse((0 - numero).ToString());
        public static short? Inverti(short? numero)
        {
            if (!numero.HasValue) return null;
            return Inverti(RemoveNullable(numero));
        }
        public static byte Inverti(byte numero) => byte.Parse((0 - numero).ToString());
        public static byte? Inverti(byte? numero)
        {
            if (!numero.HasValue) return null;
            return byte.Parse((0 - numero).ToString());
        }
        /// <summary>
        /// A null or zero operand counts as absent and the other operand is returned unchanged, so
        /// (null, 7) gives 7 and (null, null) gives null; the sum is computed only when both are
        /// nonzero.
        /// </summary>
        public static byte? Addizione(byte? addendo1, byte? addendo2)
        {
            if (addendo1 is null or 0) return addendo2;
            if (addendo2 is null or 0) return addendo1;
            var n = addendo1 + addendo2;
            // n is an int? that is parsed back into a byte, so 200 + 100 = 300 throws
            // OverflowException instead of wrapping to 44.
            return byte.Parse(n.ToString());
        }
        /// <summary>
        /// Same text round trip as above: any sum above 255 throws OverflowException.
        /// </summary>
        public static byte Addizione(byte addendo1, byte addendo2) => byte.Parse((addendo1 + addendo2).ToString());
        /// <summary>
        /// The constant pattern 0 matches only a boxed int equal to 0; a boxed byte 0 or the string
        /// "0" goes on to ToByte and adds zero through the normal path.
        /// </summary>
        public static byte Addizione(byte addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            // ToByte drops everything from the first Etichette.cVirgole[0] character onward, then
            // parses; text that is negative or above 255 throws OverflowException before the
            // addition.
            return Matematica.Addizione(addendo1, ToByte(addendo2));
        }
        public static byte? Addizione(byte? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            // ToNullByte returns null only for null or empty text, which the test above has
            // already caught, so the nested (byte?, byte?) call gets a value and returns it
            // unchanged when addendo1 is null.
            return Matematica.Addizione(addendo1, ToNullByte(addendo2));
        }
        /// <summary>
        /// Same rules as the byte? overload: a null or zero side returns the other side, e.g. (0,
        /// 12) gives 12 and (null, null) gives null.
        /// </summary>
        public static short? Addizione(short? addendo1, short? addendo2)
        {
            if (addendo1 is null or 0) return addendo2;
            if (addendo2 is null or 0) return addendo1;
            var n = addendo1 + addendo2;
            // A sum outside -32768..32767, such as 30000 + 5000 = 35000, makes short.Parse throw
            // OverflowException.
            return short.Parse(n.ToString());
        }
        public static short Addizione(short addendo1, short addendo2) => short.Parse((addendo1 + addendo2).ToString());
        public static short Addizione(short addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            // ToInt16 throws OverflowException for text outside the short range and
            // FormatException for non-numeric text, both before the addition runs.
            return Matematica.Addizione(addendo1, ToInt16(addendo2));
        }
        public static short? Addizione(short? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return Matematica.Addizione(addendo1, ToNullInt16(addendo2));
        }
        /// <summary>
        /// From int upward the sum uses the type's own + operator with no text round trip.
        /// </summary>
        public static int Addizione(int addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + ToInt32(addendo2);
        }
        public static int? Addizione(int? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            // This is the lifted + operator, so a null addendo1 with a numeric addendo2 gives
            // null; for example (null, "5") gives null here, whereas the byte? and short?
            // overloads would return 5.
            return addendo1 + ToNullInt32(addendo2);
        }
        public static long Addizione(long addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            // ToInt64 applies the same cut at Etichette.cVirgole[0] as the other integer
            // converters before Convert.ToInt64 parses the rest.
            return addendo1 + ToInt64(addendo2);
        }
        public static long? Addizione(long? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            // Lifted +: a null addendo1 makes the whole result null even when addendo2 is numeric.
            return addendo1 + ToNullInt64(addendo2);
        }
        public static double Addizione(double addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + ToDouble(addendo2);
        }
        public static double? Addizione(double? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            // Lifted +: a null addendo1 gives null whatever addendo2 is.
            return addendo1 + ToNullDouble(addendo2);
        }
        public static decimal Addizione(decimal addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            // ToDecimal parses the full text with Convert.ToDecimal under the current culture,
            // fraction included.
            return addendo1 + ToDecimal(addendo2);
        }
        public static decimal? Addizione(decimal? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + ToNullDecimal(addendo2);
        }
        public static float Addizione(float addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            // ToFloat uses float.Parse with the current culture on the full text.
            return addendo1 + ToFloat(addendo2);
        }
        public static float? Addizione(float? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + ToNullFloat(addendo2);
        }
        /// <summary>
        /// A null or zero minuendo counts as 0: null minus null stays null, 0 minus null is 0,
        /// anything minus 0 is 0, and otherwise the result is the negation of sottraendo.
        /// </summary>
        public static byte? Sottrazione(byte? minuendo, byte? sottraendo)
        {
            if (minuendo is null or 0)
            {
                if (sottraendo is null)
                    return minuendo is null ? null : (byte?)0;
                if (sottraendo is 0)
                    return 0;
                return Matematica.Inverti(sottraendo);
            }
            // At this point minuendo is nonzero, so a null subtrahend leaves it unchanged.
            if (sottraendo == null)
                return minuendo;
            var n = minuendo - sottraendo;
            // A difference below zero cannot be a byte, so for example 3 - 5 = -2 makes byte.Parse
            // throw OverflowException.
            return byte.Parse(n.ToString());
        }
        /// <summary>
        /// The int difference goes back through its text; any result below 0 throws
        /// OverflowException.
        /// </summary>
        public static byte Sottrazione(byte minuendo, byte sottraendo) => byte.Parse((minuendo - sottraendo).ToString());
        public static byte Sottrazione(byte minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            // ToByte cuts at the first Etichette.cVirgole[0] character, then the byte-only
            // subtraction applies its range rule.
            return Matematica.Sottrazione(minuendo, ToByte(sottraendo));
        }
        public static byte? Sottrazione(byte? minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return Matematica.Sottrazione(minuendo, ToNullByte(sottraendo));
        }
        /// <summary>
        /// Example: (null, 5) takes the first branch and returns Inverti(5) = -5; (null, null)
        /// returns null and (0, null) returns 0.
        /// </summary>
        public static short? Sottrazione(short? minuendo, short? sottraendo)
        {
            if (minuendo is null or 0)
            {
                if (sottraendo is null)
                    return minuendo is null ? null : (short?)0;
                if (sottraendo is 0)
                    return 0;
                return Matematica.Inverti(sottraendo);
            }
            // Here minuendo is nonzero, so subtracting null returns it unchanged, e.g. (9, null)
            // gives 9.
            if (sottraendo == null)
                return minuendo;
            var n = minuendo - sottraendo;
            // -32768 - 1 = -32769 does not fit in short, so short.Parse throws OverflowException.
            return short.Parse(n.ToString());
        }
        public static short Sottrazione(short minuendo, short sottraendo) => short.Parse((minuendo - sottraendo).ToString());
        public static short Sottrazione(short minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            // A blank subtrahend returns minuendo; otherwise ToInt16 parses it and the short-only
            // overload applies its range rule.
            return Matematica.Sottrazione(minuendo, ToInt16(sottraendo));
        }
        public static short? Sottrazione(short? minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return Matematica.Sottrazione(minuendo, ToNullInt16(sottraendo));
        }
        public static int Sottrazione(int minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            // ToInt32 drops everything from the first Etichette.cVirgole[0] character, so only the
            // part before it is subtracted.
            return minuendo - ToInt32(sottraendo);
        }
        public static int? Sottrazione(int? minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            // Lifted subtraction: a null minuendo gives null even when sottraendo is numeric,
            // unlike the byte? and short? overloads.
            return minuendo - ToNullInt32(sottraendo);
        }
        public static long Sottrazione(long minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return minuendo - ToInt64(sottraendo);
        }
        public static long? Sottrazione(long? minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            // Lifted subtraction: null on either side yields null.
            return minuendo - ToNullInt64(sottraendo);
        }
        public static double Sottrazione(double minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return minuendo - ToDouble(sottraendo);
        }
        public static double? Sottrazione(double? minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return minuendo - ToNullDouble(sottraendo);
        }
        public static decimal Sottrazione(decimal minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            // Decimal subtraction of the fully parsed value, fraction included.
            return minuendo - ToDecimal(sottraendo);
        }
        public static decimal? Sottrazione(decimal? minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return minuendo - ToNullDecimal(sottraendo);
        }
        public static float Sottrazione(float minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            // float.Parse reads the whole text with the current culture.
            return minuendo - ToFloat(sottraendo);
        }
        public static float? Sottrazione(float? minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return minuendo - ToNullFloat(sottraendo);
        }
        /// <summary>
        /// Zero wins over null: (null, 4) and (0, null) give 0, and only (null, null) gives null.
        /// </summary>
        public static byte? Moltiplicazione(byte? fattore1, byte? fattore2)
        {
            if (fattore1 is null or 0)
            {
                if (fattore1 is null && fattore2 is null)
                    return null;
                return 0;
            }
            // fattore1 is nonzero here, so a null or zero fattore2 gives 0.
            if (fattore2 is null or 0)
                return 0;
            var n = fattore1 * fattore2;
            // The int product is parsed back to byte, so 16 * 16 = 256 throws OverflowException.
            return byte.Parse(n.ToString());
        }
        public static byte Moltiplicazione(byte fattore1, byte fattore2) => byte.Parse((fattore1 * fattore2).ToString());
        /// <summary>
        /// Unlike addition, a blank or boxed-int-zero fattore2 yields 0 rather than the other
        /// operand.
        /// </summary>
        public static byte Moltiplicazione(byte fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;
            return Matematica.Moltiplicazione(fattore1, ToByte(fattore2));
        }
        public static byte? Moltiplicazione(byte? fattore1, object fattore2)
        {
            // A blank second factor keeps a null first factor null and otherwise gives 0.
            if (fattore2 is null or 0 or "")
            {
                if (fattore1 is null) return null;
                return 0;
            }
            // The nested call follows the (byte?, byte?) rules, so (null, "3") gives 0, not null.
            return Matematica.Moltiplicazione(fattore1, ToNullByte(fattore2));
        }
        public static short? Moltiplicazione(short? fattore1, short? fattore2)
        {
            if (fattore1 is null or 0)
            {
                if (fattore1 is null && fattore2 is null)
                    return null;
                return 0;
            }
            if (fattore2 is null or 0)
                return 0;
            var n = fattore1 * fattore2;
            // 200 * 200 = 40000 lies outside the short range and short.Parse throws
            // OverflowException.
            return short.Parse(n.ToString());
        }
        public static short Moltiplicazione(short fattore1, short fattore2) => short.Parse((fattore1 * fattore2).ToString());
        public static short Moltiplicazione(short fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;
            // ToInt16 turns the object into a short; the result then follows the range rule of the
            // short-only overload.
            return Matematica.Moltiplicazione(fattore1, ToInt16(fattore2));
        }
        public static short? Moltiplicazione(short? fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
            {
                if (fattore1 is null) return null;
                return 0;
            }
            return Matematica.Moltiplicazione(fattore1, ToNullInt16(fattore2));
        }
        public static int Moltiplicazione(int fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;
            // From int upward the product uses the type's own * operator.
            return fattore1 * ToInt32(fattore2);
        }
        public static int? Moltiplicazione(int? fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
            {
                if (fattore1 is null) return null;
                return 0;
            }
            // Lifted *: a null fattore1 with a numeric fattore2 gives null here, while the byte?
            // and short? overloads return 0 for the same input.
            return fattore1 * ToNullInt32(fattore2);
        }
        public static long Moltiplicazione(long fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;
            return fattore1 * ToInt64(fattore2);
        }
        public static long? Moltiplicazione(long? fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
            {
                if (fattore1 is null) return null;
                return 0;
            }
            return fattore1 * ToNullInt64(fattore2);
        }
        public static double Moltiplicazione(double fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;
            // The fractional part of fattore2 is kept, e.g. 3.0 and "0.5" give 1.5 in a culture
            // using '.'.
            return fattore1 * ToDouble(fattore2);
        }
        public static double? Moltiplicazione(double? fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
            {
                if (fattore1 is null) return null;
                return 0;
            }
            return fattore1 * ToNullDouble(fattore2);
        }
        public static decimal Moltiplicazione(decimal fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;
            return fattore1 * ToDecimal(fattore2);
        }
        public static decimal? Moltiplicazione(decimal? fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
            {
                if (fattore1 is null) return null;
                return 0;
            }
            return fattore1 * ToNullDecimal(fattore2);
        }
        public static float Moltiplicazione(float fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;
            return fattore1 * ToFloat(fattore2);
        }
        public static float? Moltiplicazione(float? fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
            {
                if (fattore1 is null) return null;
                return 0;
            }
            return fattore1 * ToNullFloat(fattore2);
        }
        /// <summary>
        /// The divisor is checked first, so (null, 0) throws DivideByZeroException; after that a
        /// null or zero dividend gives 0, e.g. (null, 4) is 0.
        /// </summary>
        public static byte? Divisione(byte? dividendo, byte? divisore)
        {
            if (divisore is null or 0)
                throw new DivideByZeroException();
            if (dividendo is null or 0)
                return 0;
            var n = dividendo / divisore;
            // Integer division truncates, e.g. 7 / 2 = 3; a byte divided by a byte of at least 1
            // stays within 0..255, so this parse cannot overflow.
            return byte.Parse(n.ToString());
        }
        /// <summary>
        /// A zero divisor is not pre-tested here; the int division itself throws
        /// DivideByZeroException.
        /// </summary>
        public static byte Divisione(byte dividendo, byte divisore) => byte.Parse((dividendo / divisore).ToString());
        public static byte? Divisione(byte dividendo, byte? divisore)
        {
            if (divisore is null or 0)
                throw new DivideByZeroException();
            // The null test above is what makes the RemoveNullable call here succeed; the byte
            // result is widened to byte?.
            return Matematica.Divisione(dividendo, RemoveNullable(divisore));
        }
        public static byte Divisione(byte dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            // After the blank test, ToByte parses the divisor and the byte-only overload divides.
            return Matematica.Divisione(dividendo, ToByte(divisore));
        }
        public static byte? Divisione(byte? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            // A null dividend then reaches the (byte?, byte?) overload, which returns 0 for it.
            return Matematica.Divisione(dividendo, ToNullByte(divisore));
        }
        public static short? Divisione(short? dividendo, short? divisore)
        {
            if (divisore is null or 0)
                throw new DivideByZeroException();
            if (dividendo is null or 0)
                return 0;
            var n = dividendo / divisore;
            // -32768 / -1 gives 32768 in int, which short.Parse rejects with OverflowException.
            return short.Parse(n.ToString());
        }
        public static short Divisione(short dividendo, short divisore) => short.Parse((dividendo / divisore).ToString());
        public static short? Divisione(short dividendo, short? divisore)
        {
            if (divisore is null or 0)
                throw new DivideByZeroException();
            // The null or zero check above lets RemoveNullable unwrap the divisor.
            return Matematica.Divisione(dividendo, RemoveNullable(divisore));
        }
        public static short Divisione(short dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            return Matematica.Divisione(dividendo, ToInt16(divisore));
        }
        public static short? Divisione(short? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            // The short from ToInt16 binds to the (short?, short?) overload, so a null dividend
            // such as (null, "4") gives 0.
            return Matematica.Divisione(dividendo, ToInt16(divisore));
        }
        public static int Divisione(int dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            // Integer division truncates toward zero, e.g. -7 / 2 = -3.
            return dividendo / ToInt32(divisore);
        }
        public static int? Divisione(int? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            // Lifted /: a null dividend gives null.
            return dividendo / ToNullInt32(divisore);
        }
        public static long Divisione(long dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            return dividendo / ToInt64(divisore);
        }
        public static long? Divisione(long? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            return dividendo / ToNullInt64(divisore);
        }
        public static double Divisione(double dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            // The divisor keeps its fraction, e.g. 7.0 / "2" = 3.5.
            return dividendo / ToDouble(divisore);
        }
        public static double? Divisione(double? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            return dividendo / ToNullDouble(divisore);
        }
        public static decimal Divisione(decimal dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            // The quotient is computed in decimal arithmetic from the fully parsed divisor.
            return dividendo / ToDecimal(divisore);
        }
        public static decimal? Divisione(decimal? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            // Lifted /: a null dividend gives null.
            return dividendo / ToNullDecimal(divisore);
        }
        public static float Divisione(float dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            return dividendo / ToFloat(divisore);
        }
        public static float? Divisione(float? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();
            return dividendo / ToNullFloat(divisore);
        }
        /// <summary>
        /// Zero to the zero throws InvalidOperationException and zero to any other exponent is 0;
        /// otherwise result starts at 1 and is multiplied by numero esponente times, so 3 to the 4
        /// runs 1, 3, 9, 27, 81, and exponent 0 gives 1.
        /// </summary>
        public static byte Potenza(byte numero, byte esponente = 1)
        {
            if (numero == 0)
            {
                if (esponente == 0)
                    throw new InvalidOperationException();
                return 0;
            }
            byte result = 1;
            if (esponente > 0)
            {
                for (int i = 0; i < esponente; i++)
                {
                    result *= numero;
                }
            }
            else if (esponente < 0)
            {
                for (int i = 0; i > esponente; i--)
                {
                    result /= numero;
                }
            }
            return result;
        }
        /// <summary>
        /// A null numero with a null or zero exponent throws; a null numero with any other exponent
        /// gives null; a present numero with a null exponent gives 1, even when numero is 0.
        /// </summary>
        public static byte? Potenza(byte? numero, byte? esponente = 1)
        {
            if (numero is null)
            {
                if (esponente is null or 0)
                    throw new InvalidOperationException();
                return null;
            }
            if (esponente is null)
                return 1;
            return Matematica.Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        public static byte Potenza(byte numero, object esponente)
        {
            // A null or empty exponent becomes 0, so the result is 1 for a nonzero numero and
            // InvalidOperationException for 0.
            if (esponente is null or "")
                esponente = 0;
            return Matematica.Potenza(numero, ToByte(esponente));
        }
        public static byte? Potenza(byte? numero, object esponente)
        {
            // After the blank exponent becomes 0, ToNullByte parses it and the nullable overload
            // applies its null rules.
            if (esponente is null or "")
                esponente = 0;
            return Matematica.Potenza(numero, ToNullByte(esponente));
        }
        /// <summary>
        /// Same loop as the byte version; result *= numero narrows the int product back to short on
        /// each pass.
        /// </summary>
        public static short Potenza(short numero, short esponente = 1)
        {
            if (numero == 0)
            {
                if (esponente == 0)
                    throw new InvalidOperationException();
                return 0;
            }
            short result = 1;
            if (esponente > 0)
            {
                for (int i = 0; i < esponente; i++)
                {
                    result *= numero;
                }
            }
            else if (esponente < 0)
            {
                // Negative exponents divide repeatedly with integer division, so 2 to -1 is 1 / 2
                // = 0; only numero 1 or -1 keeps a nonzero result.
                for (int i = 0; i > esponente; i--)
                {
                    result /= numero;
                }
            }
            return result;
        }
        public static short? Potenza(short? numero, short? esponente = 1)
        {
            if (numero is null)
            {
                if (esponente is null or 0)
                    throw new InvalidOperationException();
                return null;
            }
            if (esponente is null)
                return 1;
            return Matematica.Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        public static short Potenza(short numero, object esponente)
        {
            if (esponente is null or "")
                esponente = 0;
            // ToInt16 cuts the exponent text at Etichette.cVirgole[0] and parses the rest as a
            // short.
            return Matematica.Potenza(numero, ToInt16(esponente));
        }
        public static short? Potenza(short? numero, object esponente)
        {
            if (esponente is null or "")
                esponente = 0;
            return Matematica.Potenza(numero, ToNullInt16(esponente));
        }
        public static int Potenza(int numero, int esponente = 1)
        {
            if (numero == 0)
            {
                if (esponente == 0)
                    throw new InvalidOperationException();
                return 0;
            }
            int result = 1;
            if (esponente > 0)
            {
                for (int i = 0; i < esponente; i++)
                {
                    result *= numero;
                }
            }
            else if (esponente < 0)
            {
                for (int i = 0; i > esponente; i--)
                {
                    result /= numero;
                }
            }
            return result;
        }
        public static int? Potenza(int? numero, int? esponente = 1)
        {
            if (numero is null)
            {
                if (esponente is null or 0)
                    throw new InvalidOperationException();
                return null;
            }
            if (esponente is null)
                return 1;
            return Matematica.Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        /// <summary>
        /// Unlike the other object overloads, this one parses with int.TryParse instead of ToInt32,
        /// so there is no cut at Etichette.cVirgole[0] and any text that is not a whole int throws
        /// InvalidException.
        /// </summary>
        public static int Potenza(int numero, object esponente)
        {
            if (esponente is null)
                esponente = "";
            var input = esponente.ToString();
            int output = 0;
            // Null was mapped to empty text above, so both null and empty give exponent 0 and
            // therefore 1 for a nonzero numero.
            if (string.IsNullOrEmpty(input))
                output = 0;
            else if (!int.TryParse(input, out output))
                throw new InvalidException(typeof(int), nameof(esponente));
            return Matematica.Potenza(numero, output);
        }
        /// <summary>
        /// Null becomes 0 and empty text becomes "0", so both reach the nullable overload with
        /// exponent 0: a nonzero numero gives 1, while numero 0 or null throws
        /// InvalidOperationException.
        /// </summary>
        public static int? Potenza(int? numero, object esponente)
        {
            if (esponente is null)
                esponente = 0;
            var input = esponente.ToString();
            if (string.IsNullOrEmpty(input))
                input = "0";
            // Any text that int.TryParse cannot read, including a fractional value, throws
            // InvalidException naming esponente.
            if (!int.TryParse(input, out int output))
                throw new InvalidException(typeof(int), nameof(esponente));
            return Matematica.Potenza(numero, output);
        }
        /// <summary>
        /// Same loop as the int version with a long accumulator: 10 to the 3 gives 1000.
        /// </summary>
        public static long Potenza(long numero, long esponente = 1)
        {
            if (numero == 0)
            {
                if (esponente == 0)
                    throw new InvalidOperationException();
                return 0;
            }
            long result = 1;
            if (esponente > 0)
            {
                for (int i = 0; i < esponente; i++)
                {
                    result *= numero;
                }
            }
            else if (esponente < 0)
            {
                // Integer division again: any |numero| of 2 or more sends a negative power to 0.
                for (int i = 0; i > esponente; i--)
                {
                    result /= numero;
                }
            }
            return result;
        }
        /// <summary>
        /// The null rules match the other nullable Potenza overloads.
        /// </summary>
        public static long? Potenza(long? numero, long? esponente = 1)
        {
            if (numero is null)
            {
                if (esponente is null or 0)
                    throw new InvalidOperationException();
                return null;
            }
            if (esponente is null)
                return 1;
            return Matematica.Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        public static long Potenza(long numero, object esponente)
        {
            if (esponente is null or "")
                esponente = 0;
            return Matematica.Potenza(numero, ToInt64(esponente));
        }
        public static long? Potenza(long? numero, object esponente)
        {
            if (esponente is null or "")
                esponente = 0;
            return Matematica.Potenza(numero, ToNullInt64(esponente));
        }
        /// <summary>
        /// numero 0 is tested before the fractional branch, so 0 to 0.5 returns 0 while 0 to 0
        /// throws.
        /// </summary>
        public static double Potenza(double numero, double esponente = 1)
        {
            if (numero == 0)
            {
                if (esponente == 0)
                    throw new InvalidOperationException();
                return 0;
            }
            double result = 1;
            // A fractional exponent is not a count of multiplications.
            if (esponente % 1 != 0)
                return Math.Pow(numero, esponente);
            // Whole exponents multiply or divide |esponente| times: 2.0 to -3 is 1 / 2 / 2 / 2 =
            // 0.125.
            if (esponente > 0)
            {
                for (int i = 0; i < esponente; i++)
                {
                    result *= numero;
                }
            }
            else if (esponente < 0)
            {
                for (int i = 0; i > esponente; i--)
                {
                    result /= numero;
                }
            }
            return result;
        }
        public static double? Potenza(double? numero, double? esponente = 1)
        {
            if (numero is null)
            {
                if (esponente is null or 0)
                    throw new InvalidOperationException();
                return null;
            }
            if (esponente is null)
                return 1;
            // Both values are present here, so RemoveNullable cannot throw.
            return Matematica.Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        public static double Potenza(double numero, object esponente)
        {
            if (esponente is null or "")
                esponente = 0;
            return Matematica.Potenza(numero, ToDouble(esponente));
        }
        public static double? Potenza(double? numero, object esponente)
        {
            if (esponente is null or "")
                esponente = 0;
            return Matematica.Potenza(numero, ToNullDouble(esponente));
        }
        /// <summary>
        /// Whole exponents stay in decimal arithmetic, so 1.1 to 2 gives exactly 1.21.
        /// </summary>
        public static decimal Potenza(decimal numero, decimal esponente = 1)
        {
            if (numero == 0)
            {
                if (esponente == 0)
                    throw new InvalidOperationException();
                return 0;
            }
            decimal result = 1;
            // A fractional exponent is not a count of multiplications.
            if (esponente % 1 != 0)
                return (decimal)Math.Pow((double)numero, (double)esponente);
            if (esponente > 0)
            {
                for (int i = 0; i < esponente; i++)
                {
                    result *= numero;
                }
            }
            else if (esponente < 0)
            {
                for (int i = 0; i > esponente; i--)
                {
                    result /= numero;
                }
            }
            return result;
        }
        public static decimal? Potenza(decimal? numero, decimal? esponente = 1)
        {
            if (numero is null)
            {
                if (esponente is null or 0)
                    throw new InvalidOperationException();
                return null;
            }
            if (esponente is null)
                return 1;
            return Matematica.Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        public static decimal Potenza(decimal numero, object esponente)
        {
            if (esponente is null or "")
                esponente = 0;
            // ToDecimal keeps the fraction, so an exponent like "0.5" takes the Math.Pow path.
            return Matematica.Potenza(numero, ToDecimal(esponente));
        }
        public static decimal? Potenza(decimal? numero, object esponente)
        {
            if (esponente is null or "")
                esponente = 0;
            return Matematica.Potenza(numero, ToNullDecimal(esponente));
        }
        /// <summary>
        /// The fractional path is computed by Math.Pow in double and narrowed to float.
        /// </summary>
        public static float Potenza(float numero, float esponente = 1)
        {
            if (numero == 0)
            {
                if (esponente == 0)
                    throw new InvalidOperationException();
                return 0;
            }
            float result = 1;
            // A fractional exponent is not a count of multiplications.
            if (esponente % 1 != 0)
                return (float)Math.Pow(numero, esponente);
            if (esponente > 0)
            {
                for (int i = 0; i < esponente; i++)
                {
                    result *= numero;
                }
            }
            else if (esponente < 0)
            {
                for (int i = 0; i > esponente; i--)
                {
                    result /= numero;
                }
            }
            return result;
        }
        public static float? Potenza(float? numero, float? esponente = 1)
        {
            if (numero is null)
            {
                if (esponente is null or 0)
                    throw new InvalidOperationException();
                return null;
            }
            if (esponente is null)
                return 1;
            return Matematica.Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        public static float Potenza(float numero, object esponente)
        {
            if (esponente is null or "")
                esponente = 0;
            // float.Parse reads the exponent with the current culture before the float overload
            // runs.
            return Matematica.Potenza(numero, ToFloat(esponente));
        }
        public static float? Potenza(float? numero, object esponente)
        {
            if (esponente is null or "")
                esponente = 0;
            return Matematica.Potenza(numero, ToNullFloat(esponente));
        }
        /// <summary>
        /// Starts from the terms 1, 1 and appends the sum of the two previous terms; numero
        /// receives the last term. Example: ciclo 5 gives [1, 1, 2, 3, 5] with numero 5, ciclo 0
        /// gives [1], and ciclo 1 and 2 both give [1, 1] with numero 1. A negative ciclo throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static int[] Fibonacci(int ciclo, out int numero)
        {
            if (ciclo < 0)
                throw new IndexOutOfRangeException();
            numero = 1;
            var x = new List<int> { numero };
            if (ciclo == 0)
                return x.ToArray();
            x.Add(numero);
            if (ciclo == 1)
                return x.ToArray();
            // i starts at 2 because both seeds are already in x, so for ciclo of 2 or more the
            // array holds exactly ciclo terms.
            for (int i = 2; i < ciclo; i++)
            {
                x.Add(x[i - 1] + x[i - 2]);
            }
            // The early returns above leave numero at the seed 1, so it is only moved to the last
            // term here.
            numero = x.Last();
            return x.ToArray();
        }
        /// <summary>
        /// Returns the running products 1, 1*2, 1*2*3, ... for i from 1 to ciclo. For example,
        /// ciclo 4 returns [1, 2, 6, 24] with numero = 24.
        /// </summary>
        public static int[] Fattoriale(int ciclo, out int numero)
        {
            // A negative ciclo throws IndexOutOfRangeException before numero is assigned.
            if (ciclo < 0)
                throw new IndexOutOfRangeException();
            numero = 1;
            // ciclo 0 returns [1] with numero 1.
            if (ciclo == 0)
                return new int[] { 1 };
            var x = new List<int>();
            for (int i = 1; i <= ciclo; i++)
            {
                // numero is both the running product and the out value, so after the loop it holds
                // ciclo factorial, e.g. 120 for ciclo 5.
                x.Add(numero *= i);
            }
            return x.ToArray();
        }
        /// <summary>
        /// Permette di rimuovere la possibilità che un numero possa essere nullo.
        /// </summary>
        /// <param name="numero">Numero in input</param>
        /// <returns>Un numero dello stesso tipo, ma non può essere nullo</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static byte RemoveNullable(byte? numero)
        {
            if (numero is null)
                throw new ArgumentNullException(nameof(numero));
            // The value returns through its text form: numero.ToString() and byte.Parse read and
            // write the same digits, so the byte value is kept.
            return byte.Parse(numero.ToString());
        }
        /// <summary>
        /// Permette di rimuovere la possibilità che un numero possa essere nullo.
        /// </summary>
        /// <param name="numero">Numero in input</param>
        /// <returns>Un numero dello stesso tipo, ma non può essere nullo</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static short RemoveNullable(short? numero)
        {
            if (numero is null)
                throw new ArgumentNullException(nameof(numero));
            return short.Parse(numero.ToString());
        }
        /// <summary>
        /// Permette di rimuovere la possibilità che un numero possa essere nullo.
        /// </summary>
        /// <param name="numero">Numero in input</param>
        /// <returns>Un numero dello stesso tipo, ma non può essere nullo</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static int RemoveNullable(int? numero)
        {
            if (numero is null)
                throw new ArgumentNullException(nameof(numero));
            return int.Parse(numero.ToString());
        }
        /// <summary>
        /// Permette di rimuovere la possibilità che un numero possa essere nullo.
        /// </summary>
        /// <param name="numero">Numero in input</param>
        /// <returns>Un numero dello stesso tipo, ma non può essere nullo</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static long RemoveNullable(long? numero)
        {
            if (numero is null)
                throw new ArgumentNullException(nameof(numero));
            return long.Parse(numero.ToString());
        }
        /// <summary>
        /// Permette di rimuovere la possibilità che un numero possa essere nullo.
        /// </summary>
        /// <param name="numero">Numero in input</param>
        /// <returns>Un numero dello stesso tipo, ma non può essere nullo</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static double RemoveNullable(double? numero)
        {
            if (numero is null)
                throw new ArgumentNullException(nameof(numero));
            // Both ToString and double.Parse use the current culture, so the decimal separator
            // that is written is the one that is read back.
            return double.Parse(numero.ToString());
        }
        /// <summary>
        /// Permette di rimuovere la possibilità che un numero possa essere nullo.
        /// </summary>
        /// <param name="numero">Numero in input</param>
        /// <returns>Un numero dello stesso tipo, ma non può essere nullo</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static decimal RemoveNullable(decimal? numero)
        {
            if (numero is null)
                throw new ArgumentNullException(nameof(numero));
            // decimal keeps its digits and scale through ToString and decimal.Parse under the same
            // culture.
            return decimal.Parse(numero.ToString());
        }
        /// <summary>
        /// Permette di rimuovere la possibilità che un numero possa essere nullo.
        /// </summary>
        /// <param name="numero">Numero in input</param>
        /// <returns>Un numero dello stesso tipo, ma non può essere nullo</returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static float RemoveNullable(float? numero)
        {
            if (numero is null)
                throw new ArgumentNullException(nameof(numero));
            return float.Parse(numero.ToString());
        }
        /// <summary>
        /// Permette di convertire un oggetto in intero a 64 bit.
        /// Se il numero è nullo o vuoto si riceve l'exception ArgumentNullException
        /// </summary>
        /// <param name="numero">oggetto in input di cui si vuole ricavare un intero a 64 bit</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static long ToInt64(object numero)
        {
            if (numero == null)
                throw new ArgumentNullException(nameof(numero));
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input)) throw new ArgumentNullException(nameof(numero));
            // Everything from the first Etichette.cVirgole[0] character onward is dropped before
            // parsing; if that character comes first, the remaining text is empty and
            // Convert.ToInt64 throws FormatException.
            if (input.Contains(Etichette.cVirgole[0].ToString()))
            {
                input = input.Substring(0, input.IndexOf(Etichette.cVirgole[0]));
            }
            // Convert.ToInt64 parses with the current culture and throws FormatException for
            // non-numeric text and OverflowException outside the long range.
            return Convert.ToInt64(input);
        }
        /// <summary>
        /// Permette di convertire un oggetto in intero a 64 bit nullable.
        /// Se il numero è nullo o vuoto si riceve il valore null
        /// </summary>
        /// <param name="numero">oggetto in input di cui si vuole ricavare un intero a 64 bit</param>
        /// <returns></returns>
        public static long? ToNullInt64(object numero)
        {
            if (numero == null)
                return null;
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input))
                return null;
            // The text, not the original object, is passed on, so the cut at Etichette.cVirgole[0]
            // and the exceptions of ToInt64 apply here too; only null and empty text map to null.
            return ToInt64(input);
        }
        /// <summary>
        /// Permette di convertire un oggetto in intero a 32 bit.
        /// Se il numero è nullo o vuoto si riceve l'exception ArgumentNullException
        /// </summary>
        /// <param name="numero">oggetto in input di cui si vuole ricavare un intero a 32 bit</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static int ToInt32(object numero)
        {
            if (numero == null)
                throw new ArgumentNullException(nameof(numero));
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input)) throw new ArgumentNullException(nameof(numero));
            // Same cut at the first Etichette.cVirgole[0] character as in ToInt64.
            if (input.Contains(Etichette.cVirgole[0].ToString()))
            {
                input = input.Substring(0, input.IndexOf(Etichette.cVirgole[0]));
            }
            // Text outside the int range throws OverflowException; non-numeric text throws
            // FormatException.
            return Convert.ToInt32(input);
        }
        /// <summary>
        /// Permette di convertire un oggetto in intero a 32 bit nullable.
        /// Se il numero è nullo o vuoto si riceve il valore null
        /// </summary>
        /// <param name="numero">oggetto in input di cui si vuole ricavare un intero a 32 bit</param>
        /// <returns></returns>
        public static int? ToNullInt32(object numero)
        {
            if (numero == null)
                return null;
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input))
                return null;
            // Non-empty text goes through ToInt32, so its cut and exceptions apply.
            return ToInt32(input);
        }
        /// <summary>
        /// Permette di convertire un oggetto in intero a 16 bit.
        /// Se il numero è nullo o vuoto si riceve l'exception ArgumentNullException
        /// </summary>
        /// <param name="numero">oggetto in input di cui si vuole ricavare un intero a 16 bit</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static short ToInt16(object numero)
        {
            if (numero == null)
                throw new ArgumentNullException(nameof(numero));
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input)) throw new ArgumentNullException(nameof(numero));
            if (input.Contains(Etichette.cVirgole[0].ToString()))
            {
                input = input.Substring(0, input.IndexOf(Etichette.cVirgole[0]));
            }
            // Convert.ToInt16 throws OverflowException for values outside -32768..32767.
            return Convert.ToInt16(input);
        }
        /// <summary>
        /// Permette di convertire un oggetto in intero a 16 bit nullable.
        /// Se il numero è nullo o vuoto si riceve il valore null
        /// </summary>
        /// <param name="numero">oggetto in input di cui si vuole ricavare un intero a 16 bit</param>
        /// <returns></returns>
        public static short? ToNullInt16(object numero)
        {
            if (numero == null)
                return null;
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input))
                return null;
            // Non-empty text goes through ToInt16, so its cut and exceptions apply.
            return ToInt16(input);
        }
        /// <summary>
        /// Permette di convertire un oggetto in intero positivo a 8 bit.
        /// Se il numero è nullo o vuoto si riceve l'exception ArgumentNullException
        /// </summary>
        /// <param name="numero">oggetto in input di cui si vuole ricavare un intero positivo a 8 bit</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static byte ToByte(object numero)
        {
            if (numero == null)
                throw new ArgumentNullException(nameof(numero));
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input)) throw new ArgumentNullException(nameof(numero));
            if (input.Contains(Etichette.cVirgole[0].ToString()))
            {
                input = input.Substring(0, input.IndexOf(Etichette.cVirgole[0]));
            }
            // Convert.ToByte throws OverflowException for negative text or values above 255.
            return Convert.ToByte(input);
        }
        /// <summary>
        /// Permette di convertire un oggetto in intero positivo a 8 bit nullable.
        /// Se il numero è nullo o vuoto si riceve il valore null
        /// </summary>
        /// <param name="numero">oggetto in input di cui si vuole ricavare un intero positivo a 8 bit</param>
        /// <returns></returns>
        public static byte? ToNullByte(object numero)
        {
            if (numero == null)
                return null;
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input))
                return null;
            // Non-empty text goes through ToByte, so its cut and exceptions apply.
            return ToByte(input);
        }
        /// <summary>
        /// Permette di convertire un oggetto in numero a doppia precisione.
        /// Se il numero è nullo o vuoto si riceve l'exception ArgumentNullException
        /// </summary>
        /// <param name="numero">oggetto in input di cui si vuole ricavare un numero a doppia precisione</param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException"></exception>
        public static double ToDouble(object numero)
        {
            if (numero == null)
                throw new ArgumentNullException(nameof(numero));
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input)) throw new ArgumentNullException(nameof(numero));
            return Convert.ToDouble(input);
        }
        /// <summary>
        /// Permette di convertire un oggetto in numero a doppia precisione nullable.
        /// Se il numero è nullo o vuoto si riceve il valore null
        /// </summary>
        /// <param name="numero">oggetto in input di cui si vuole ricavare un numero a doppia precisione</param>
        /// <returns></returns>
        public static double? ToNullDouble(object numero)
        {
            if (numero == null)
                return null;
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input))
                return null;
            return Convert.ToDouble(input);
        }
        /// <summary>
        /// Null or empty text throws ArgumentNullException; otherwise Convert.ToDecimal parses the
        /// full text under the current culture, throwing FormatException for non-numeric text.
        /// </summary>
        public static decimal ToDecimal(object numero)
        {
            if (numero == null)
                throw new ArgumentNullException(nameof(numero));
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input)) throw new ArgumentNullException(nameof(numero));
            return Convert.ToDecimal(input);
        }
        /// <summary>
        /// Null or empty text gives null; other text is parsed like ToDecimal.
        /// </summary>
        public static decimal? ToNullDecimal(object numero)
        {
            if (numero == null)
                return null;
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input))
                return null;
            return Convert.ToDecimal(input);
        }
        /// <summary>
        /// Null or empty text throws ArgumentNullException; otherwise float.Parse reads the full
        /// text under the current culture.
        /// </summary>
        public static float ToFloat(object numero)
        {
            if (numero == null)
                throw new ArgumentNullException(nameof(numero));
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input)) throw new ArgumentNullException(nameof(numero));
            return float.Parse(input);
        }
        /// <summary>
        /// Null or empty text gives null; other text is parsed with float.Parse as in ToFloat.
        /// </summary>
        public static float? ToNullFloat(object numero)
        {
            if (numero == null)
                return null;
            var input = numero.ToString();
            if (string.IsNullOrEmpty(input))
                return null;
            return float.Parse(input);
        }
    }
}
