/*
 * Wraps a single double in a value type and adds a large static set of arithmetic helpers for
 * byte, short, int, long, float, double, decimal and their nullable forms. Text enters through the
 * string constructor, which hands it to getNumero for cleaning, sign detection and parsing. The
 * byte and decimal constructors and most To conversions instead round-trip values through their
 * current-culture text. The static Addizione, Sottrazione, Moltiplicazione, Divisione and Potenza
 * overloads handle null, zero and empty operands through fixed shortcuts before doing any
 * arithmetic, and their object overloads lean on the ToNull parsers and RemoveNullable. Equality
 * and ordering operators on Numero either route through Equals or compare Valore directly, while
 * the arithmetic operators build fresh instances.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Zalmevo.Matematica
{
    /// <summary>
    /// Keeps its whole state in Valore, so copies are independent and default(Numero) holds zero.
    /// Every arithmetic operator returns a new instance rather than changing an operand.
    /// </summary>
    public struct Numero
    {
        /// <summary>
        /// Public and writable, and read directly by every operator and comparison. Nothing holds
        /// it within a range, so after a division by zero through operator / it can carry an
        /// infinity or NaN.
        /// </summary>
        public double Valore;


        /// <summary>
        /// Parses the current-culture text of Valore, so only whole values from 0 to 255 convert.
        /// For example, 3.5 makes byte.Parse throw FormatException and 300 makes it throw
        /// OverflowException.
        /// </summary>
        public byte ToByte => byte.Parse(Valore.ToString());
        /// <summary>
        /// A direct conversion, so a small value such as 0.00001, which double.ToString prints in
        /// exponent form, is read too.
        /// </summary>
        public decimal ToDecimal => (decimal)Valore;
        public double ToDouble => Valore;
        /// <summary>
        /// Goes through text, so the result is the float nearest to the printed double.
        /// </summary>
        public float ToFloat => float.Parse(Valore.ToString());
        /// <summary>
        /// Like ToByte, this needs the value to print as a plain whole number within the target
        /// range. A fractional value, or one large enough to print in exponent form, fails to
        /// parse; ToInt and ToShort follow the same rule with their own ranges.
        /// </summary>
        public long ToLong => long.Parse(Valore.ToString());
        public int ToInt => int.Parse(Valore.ToString());
        public short ToShort => short.Parse(Valore.ToString());
        /// <summary>
        /// True for values at or above zero whose text reparses as a long. So 7 gives true, while
        /// 7.5, -7 and any value printed in exponent form give false.
        /// </summary>
        public bool isN => Valore >= 0 && long.TryParse(Valore.ToString(), out _);
        /// <summary>
        /// Reparses the value's own text as a double under the current culture. This is the same
        /// kind of check that Equals applies to objects that are not a Numero.
        /// </summary>
        public bool isR => double.TryParse(Valore.ToString(), out _);


        /// <summary>
        /// Converts through text rather than by widening, which yields the same number as the byte.
        /// </summary>
        public Numero(byte valore) : this(double.Parse(valore.ToString()))
        {
        }

        public Numero(double valore = 0)
        {
            Valore = valore;
        }

        /// <summary>
        /// Goes through the decimal's current-culture text, so digits beyond what a double can hold
        /// are rounded to the nearest double.
        /// </summary>
        public Numero(decimal valore) : this(double.Parse(valore.ToString()))
        {
        }

        /// <summary>
        /// Reads formatted text through getNumero and drops its out flag, so only the signed value
        /// is kept. Null, blank or malformed text throws.
        /// </summary>
        public Numero(string numero)
        {
            Valore = getNumero(numero, out _);
        }


        /// <summary>
        /// Cleans and parses numeric text in four steps: it removes spaces and every occurrence of
        /// the first cPunti character, vets each remaining character, counts and strips
        /// parentheses, then parses with the first cVirgole character as the decimal separator. The
        /// out flag i reports whether the number of parenthesis characters is odd, while the sign
        /// flip depends on the number of pairs.
        /// </summary>
        private static double getNumero(string numero, out bool i)
        {
            if (numero == null)
                throw new System.ArgumentNullException(nameof(numero));

            // Both null and blank text raise ArgumentNullException. From here on, the trimmed text
            // replaces numero.
            if (string.IsNullOrEmpty(numero = numero.Trim()))
                throw new System.ArgumentNullException(nameof(numero));

            // Removal happens before the character check, so the cPunti character and inner spaces
            // may appear anywhere among the digits without being rejected.
            numero = numero.Replace(Etichette.cPunti[0].ToString(), string.Empty).Replace(" ", string.Empty).Trim();

            // Only the first entry of cVirgole and cTrattini is recognised. Any other character
            // from those lists counts as an unknown symbol in the check below.
            char virgola = Etichette.cVirgole[0];
            char trattino = Etichette.cTrattini[0];
            // parenNum counts opening and closing parentheses alike. virg and tratt let the
            // separator and the dash each appear at most once.
            int parenNum = 0;
            bool virg = false;
            bool tratt = false;

            // Digits pass. Any other character must be a parenthesis, the first dash or the first
            // separator; a second dash, a second separator or any other symbol throws
            // InvalidException. Position is not checked here and is left to double.TryParse.
            foreach (char chr in numero) if (!char.IsDigit(chr))
                {
                    if (chr == Etichette.cParentesi[0] || chr == Etichette.cParentesi[1])
                        parenNum = parenNum + 1;
                    else if (chr == trattino && !tratt)
                        tratt = true;
                    else if (chr == virgola && !virg)
                        virg = true;
                    else
                        throw new InvalidException(typeof(Numero), nameof(numero));
                }

            // Parentheses are removed only after they are counted, so their placement never
            // matters: "(5)" and "5()" both give parenNum 2.
            numero = numero.Replace(Etichette.cParentesi[0].ToString(), string.Empty).Replace(Etichette.cParentesi[1].ToString(), string.Empty).Trim();

            // Text that is empty after the parentheses are removed, or that holds only the dash,
            // gets a 1 appended. For example, "()" parses as 1 and then becomes -1 through the
            // pair count.
            if (string.IsNullOrEmpty(numero) || numero == trattino.ToString())
            {
                numero += "1";
            }

            // True when the parentheses are unbalanced in number, for example "(5" gives parenNum
            // 1. The string constructor discards this flag.
            i = parenNum % 2 != 0;

            // virgola is the decimal separator under any culture.
            if (!double.TryParse(numero, NumberStyles.Float, new NumberFormatInfo { NumberDecimalSeparator = virgola.ToString() }, out double d))
                throw new InvalidException(typeof(double), nameof(numero));

            // An odd number of pairs of parentheses makes the number negative, so "(5)" is -5.
            if (parenNum / 2 % 2 != 0)
                d = 0 - d;

            return d;
        }


        #region Metodi Statici

        #region Invertitura
        /// <summary>
        /// Inverte il segno di vlore
        /// </summary>
        /// <param name="numero"></param>
        /// <returns></returns>
        public static double Inverti(double numero)
        {
            // Subtraction from zero gives the sign flip. For double and float, 0 - 0 yields
            // positive zero, whereas unary minus on zero would give negative zero.
            return 0 - numero;
        }

        /// <summary>
        /// Inverte il segno di vlore
        /// </summary>
        /// <param name="numero">numero da invertire, se null viene restituito null</param>
        /// <returns></returns>
        public static double? Inverti(double? numero)
        {
            // Null passes through as null. Otherwise the value is unwrapped with RemoveNullable
            // and the non-nullable overload does the flip; every nullable Inverti below has this
            // same shape.
            return numero == null ? null : Inverti(RemoveNullable(numero));
        }


        public static float Inverti(float numero)
        {
            return 0 - numero;
        }
        public static float? Inverti(float? numero)
        {
            return numero == null ? null : Inverti(RemoveNullable(numero));
        }


        public static long Inverti(long numero)
        {
            return 0 - numero;
        }
        public static long? Inverti(long? numero)
        {
            return numero == null ? null : Inverti(RemoveNullable(numero));
        }


        public static int Inverti(int numero)
        {
            return 0 - numero;
        }
        public static int? Inverti(int? numero)
        {
            return numero == null ? null : Inverti(RemoveNullable(numero));
        }


        public static short Inverti(short numero)
        {
            // The negation is computed as int and parsed back, so results outside short's range
            // throw OverflowException instead of wrapping. -32768 is the one input whose negation
            // does not fit.
            return short.Parse((0 - numero).ToString());
        }
        public static short? Inverti(short? numero)
        {
            return numero == null ? null : Inverti(RemoveNullable(numero));
        }


        public static byte Inverti(byte numero)
        {
            return byte.Parse((0 - numero).ToString());
        }
        public static byte? Inverti(byte? numero)
        {
            return numero == null ? null : Inverti(RemoveNullable(numero));
        }
        #endregion
        #region Addizione
        /// <summary>
        /// A null or zero addendo1 returns addendo2 unchanged, and that value can itself be null;
        /// only then is addendo2 checked. So null + 4 gives 4 and null + null gives null.
        /// </summary>
        public static byte? Addizione(byte? addendo1, byte? addendo2)
        {
            if (addendo1 == null || addendo1 == 0)
                return addendo2;
            if (addendo2 == null || addendo2 == 0)
                return addendo1;

            // The operands are added as int and parsed back, so sums over 255 throw
            // OverflowException, for example 200 + 100.
            return byte.Parse((addendo1 + addendo2).ToString());
        }
        public static byte Addizione(byte addendo1, byte addendo2)
        {
            return byte.Parse((addendo1 + addendo2).ToString());
        }
        /// <summary>
        /// The pattern null or 0 or "" matches only null, a boxed int zero or the empty string. A
        /// boxed byte or double zero falls through to parsing, which adds zero anyway. Other text
        /// goes through byte.Parse under the current culture, so whitespace-only or non-numeric
        /// text throws.
        /// </summary>
        public static byte Addizione(byte addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return Addizione(addendo1, byte.Parse(addendo2.ToString()));
        }


        /// <summary>
        /// After the shortcut, the object is read by ToNullByte, which trims text and turns
        /// whitespace-only text into null. The nullable pair overload then applies its null and
        /// zero shortcuts to that null.
        /// </summary>
        public static byte? Addizione(byte? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return Addizione(addendo1, ToNullByte(addendo2));
        }


        public static short? Addizione(short? addendo1, short? addendo2)
        {
            // se uno è null l'altro viene restituito così com'è
            if (addendo1 == null || addendo1 == 0)
                return addendo2;
            if (addendo2 == null || addendo2 == 0)
                return addendo1;

            // Same shortcuts as the byte version. The sum is formed as int and parsed back, so
            // results beyond the short range throw OverflowException.
            return short.Parse((addendo1 + addendo2).ToString());
        }
        public static short Addizione(short addendo1, short addendo2)
        {
            return short.Parse((addendo1 + addendo2).ToString());
        }
        /// <summary>
        /// A boxed short zero is not matched by the int pattern, but it parses to 0 and adds
        /// nothing.
        /// </summary>
        public static short Addizione(short addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return Addizione(addendo1, short.Parse(addendo2.ToString()));
        }
        public static short? Addizione(short? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return Addizione(addendo1, ToNullInt16(addendo2));
        }


        /// <summary>
        /// The text is parsed as int, so text outside int's range throws OverflowException during
        /// parsing. The sum itself is ordinary int addition.
        /// </summary>
        public static int Addizione(int addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + int.Parse(addendo2.ToString());
        }
        /// <summary>
        /// Lifted addition, so a null addendo1 gives null. Whitespace-only text also gives null,
        /// because ToNullInt32 reads it as null: 5 + "  " gives null, while 5 + "" gives 5 through
        /// the shortcut.
        /// </summary>
        public static int? Addizione(int? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + ToNullInt32(addendo2);
        }


        public static long Addizione(long addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + long.Parse(addendo2.ToString());
        }
        /// <summary>
        /// Same lifted rule as the int? overload. Text beyond long's range makes ToNullInt64 throw
        /// OverflowException.
        /// </summary>
        public static long? Addizione(long? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + ToNullInt64(addendo2);
        }


        /// <summary>
        /// double.Parse reads current-culture text, so a boxed double prints and reparses as a
        /// double. Text written with another culture's separators can be read differently or
        /// rejected.
        /// </summary>
        public static double Addizione(double addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + double.Parse(addendo2.ToString());
        }
        public static double? Addizione(double? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + ToNullDouble(addendo2);
        }


        /// <summary>
        /// decimal.Parse keeps the printed digits in base ten. A boxed double such as 0.1 prints as
        /// 0.1 and adds exactly 0.1m rather than its binary approximation.
        /// </summary>
        public static decimal Addizione(decimal addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + decimal.Parse(addendo2.ToString());
        }
        public static decimal? Addizione(decimal? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + ToNullDecimal(addendo2);
        }


        /// <summary>
        /// float.Parse rounds the text to float precision before the addition.
        /// </summary>
        public static float Addizione(float addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + float.Parse(addendo2.ToString());
        }
        public static float? Addizione(float? addendo1, object addendo2)
        {
            if (addendo2 is null or 0 or "")
                return addendo1;
            return addendo1 + ToNullFloat(addendo2);
        }
        #endregion
        #region Sottrazione
        public static byte? Sottrazione(byte? minuendo, byte? sottraendo)
        {
            // se il minuendo è null oppure è uguale a 0
            if (minuendo == null || minuendo == 0)
            {
                if (sottraendo != null && sottraendo != 0)
                    return Inverti(sottraendo);
                return minuendo == null && sottraendo == null ? null : 0;
            }
            if (sottraendo == null)
                return minuendo;

            // The difference is formed as int and parsed back, so a result below zero, such as 3 -
            // 5, throws OverflowException.
            return byte.Parse((minuendo - sottraendo).ToString());
        }
        public static byte Sottrazione(byte minuendo, byte sottraendo)
        {
            return byte.Parse((minuendo - sottraendo).ToString());
        }
        /// <summary>
        /// Same shortcut as Addizione: null, a boxed int zero or empty text leave minuendo
        /// untouched.
        /// </summary>
        public static byte Sottrazione(byte minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return Sottrazione(minuendo, byte.Parse(sottraendo.ToString()));
        }
        public static byte? Sottrazione(byte? minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return Sottrazione(minuendo, ToNullByte(sottraendo));
        }

        /// <summary>
        /// Worked cases: null - 7 gives -7 through Inverti, 0 - null gives 0, null - null gives
        /// null, 9 - null gives 9, and 9 - 0 reaches the parse and gives 9.
        /// </summary>
        public static short? Sottrazione(short? minuendo, short? sottraendo)
        {
            // se il minuendo è null oppure è uguale a 0
            if (minuendo == null || minuendo == 0)
            {
                if (sottraendo != null && sottraendo != 0)
                    return Inverti(sottraendo);
                return minuendo == null && sottraendo == null ? null : 0;
            }
            // oppure il sottraendo è null viene restituito il minuendo
            if (sottraendo == null)
                return minuendo;

            // The int difference is parsed back into short, so results outside short's range throw
            // OverflowException, for example -30000 - 10000.
            return short.Parse((minuendo - sottraendo).ToString());
        }
        public static short Sottrazione(short minuendo, short sottraendo)
        {
            return short.Parse((minuendo - sottraendo).ToString());
        }
        public static short Sottrazione(short minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return Sottrazione(minuendo, short.Parse(sottraendo.ToString()));
        }
        public static short? Sottrazione(short? minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return Sottrazione(minuendo, ToNullInt16(sottraendo));
        }

        /// <summary>
        /// Parses the text as int before subtracting. Null, a boxed int zero or empty text leave
        /// minuendo as it is.
        /// </summary>
        public static int Sottrazione(int minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return minuendo - int.Parse(sottraendo.ToString());
        }
        /// <summary>
        /// Lifted subtraction: a null minuendo gives null, and so does whitespace-only text, which
        /// ToNullInt32 reads as null.
        /// </summary>
        public static int? Sottrazione(int? minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return minuendo - ToNullInt32(sottraendo);
        }

        public static long Sottrazione(long minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return minuendo - long.Parse(sottraendo.ToString());
        }
        public static long? Sottrazione(long? minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return minuendo - ToNullInt64(sottraendo);
        }

        public static double Sottrazione(double minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return minuendo - double.Parse(sottraendo.ToString());
        }
        public static double? Sottrazione(double? minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return minuendo - ToNullDouble(sottraendo);
        }

        /// <summary>
        /// The argument is printed and reparsed as decimal, so a boxed double 0.1 subtracts exactly
        /// 0.1m.
        /// </summary>
        public static decimal Sottrazione(decimal minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return minuendo - decimal.Parse(sottraendo.ToString());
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
            return minuendo - float.Parse(sottraendo.ToString());
        }
        public static float? Sottrazione(float? minuendo, object sottraendo)
        {
            if (sottraendo is null or 0 or "")
                return minuendo;
            return minuendo - ToNullFloat(sottraendo);
        }
        #endregion
        #region Moltiplicazione
        public static byte? Moltiplicazione(byte? fattore1, byte? fattore2)
        {
            // se entrambi sono null la funzione torna null
            if (fattore1 == null && fattore2 == null)
                return null;

            // se uno dei due è null o a zero la funzione torna zero. 
            if (fattore1 == null || fattore1 == 0)
                return 0;
            if (fattore2 == null || fattore2 == 0)
                return 0;

            // The product is an int that is parsed back, so 16 * 16 = 256 throws
            // OverflowException.
            return byte.Parse((fattore1 * fattore2).ToString());
        }
        public static byte Moltiplicazione(byte fattore1, byte fattore2)
        {
            return byte.Parse((fattore1 * fattore2).ToString());
        }
        /// <summary>
        /// Here the shortcut returns 0 rather than the first operand, because a missing or zero
        /// factor makes the product zero.
        /// </summary>
        public static byte Moltiplicazione(byte fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;
            return Moltiplicazione(fattore1, byte.Parse(fattore2.ToString()));
        }
        /// <summary>
        /// When the second factor is missing, a null fattore1 stays null and any other fattore1
        /// gives 0. Other input continues to the nullable pair overload, where a null from
        /// ToNullByte also gives 0 unless fattore1 is null as well.
        /// </summary>
        public static byte? Moltiplicazione(byte? fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return fattore1 == null ? null : 0;
            return Moltiplicazione(fattore1, ToNullByte(fattore2));
        }

        public static short? Moltiplicazione(short? fattore1, short? fattore2)
        {
            // se entrambi sono null la funzione torna null
            if (fattore1 == null && fattore2 == null)
                return null;

            // se uno dei due è null o a zero la funzione torna zero. 
            if (fattore1 == null || fattore1 == 0)
                return 0;
            if (fattore2 == null || fattore2 == 0)
                return 0;

            // The int product is parsed back into short, so results beyond the short range throw
            // OverflowException, for example 200 * 200.
            return short.Parse((fattore1 * fattore2).ToString());
        }
        public static short Moltiplicazione(short fattore1, short fattore2)
        {
            return short.Parse((fattore1 * fattore2).ToString());
        }
        public static short Moltiplicazione(short fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;

            return Moltiplicazione(fattore1, short.Parse(fattore2.ToString()));
        }
        public static short? Moltiplicazione(short? fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return fattore1 == null ? null : 0;
            return Moltiplicazione(fattore1, ToNullInt16(fattore2));
        }

        /// <summary>
        /// Integer product of fattore1 and the parsed text. A zero fattore1 needs no shortcut,
        /// since the product is zero anyway.
        /// </summary>
        public static int Moltiplicazione(int fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;
            return fattore1 * int.Parse(fattore2.ToString());
        }
        /// <summary>
        /// Lifted multiplication: whitespace-only text becomes null through ToNullInt32 and the
        /// product is null. The empty-string shortcut gives 0 instead, so 5 * "" is 0 while 5 * "
        /// " is null.
        /// </summary>
        public static int? Moltiplicazione(int? fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return fattore1 == null ? null : 0;
            return fattore1 * ToNullInt32(fattore2);
        }

        public static long Moltiplicazione(long fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;
            return fattore1 * long.Parse(fattore2.ToString());
        }
        public static long? Moltiplicazione(long? fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return fattore1 == null ? null : 0;
            return fattore1 * ToNullInt64(fattore2);
        }

        /// <summary>
        /// The text goes through double.Parse under the current culture. A boxed double zero is not
        /// caught by the int pattern, but it still multiplies to zero.
        /// </summary>
        public static double Moltiplicazione(double fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;
            return fattore1 * double.Parse(fattore2.ToString());
        }
        public static double? Moltiplicazione(double? fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return fattore1 == null ? null : 0;
            return fattore1 * ToNullDouble(fattore2);
        }

        public static decimal Moltiplicazione(decimal fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;
            return fattore1 * decimal.Parse(fattore2.ToString());
        }
        public static decimal? Moltiplicazione(decimal? fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return fattore1 == null ? null : 0;
            return fattore1 * ToNullDecimal(fattore2);
        }

        public static float Moltiplicazione(float fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return 0;
            return fattore1 * float.Parse(fattore2.ToString());
        }
        public static float? Moltiplicazione(float? fattore1, object fattore2)
        {
            if (fattore2 is null or 0 or "")
                return fattore1 == null ? null : 0;
            return fattore1 * ToNullFloat(fattore2);
        }
        #endregion
        #region Divisione
        /// <summary>
        /// The divisor is checked before the dividend, so a missing divisor throws even when the
        /// dividend is null. Only after that does a null or zero dividend give 0.
        /// </summary>
        public static byte? Divisione(byte? dividendo, byte? divisore)
        {
            // il divisore non può essere null o 0
            if (divisore == null || divisore == 0)
                throw new DivideByZeroException();

            // se il dividendo è null o 0
            if (dividendo == null || dividendo == 0)
                return 0;


            // Integer division truncates, so 7 / 2 gives 3. The quotient of two bytes never
            // exceeds the dividend, so it always fits a byte.
            return byte.Parse((dividendo / divisore).ToString());
        }
        /// <summary>
        /// There is no guard here: a zero divisor raises DivideByZeroException from the integer
        /// division itself.
        /// </summary>
        public static byte Divisione(byte dividendo, byte divisore)
        {
            return byte.Parse((dividendo / divisore).ToString());
        }
        /// <summary>
        /// Unwraps the divisor after the zero check and delegates to the non-nullable pair, so the
        /// result is never null.
        /// </summary>
        public static byte? Divisione(byte dividendo, byte? divisore)
        {
            if (divisore == null || divisore == 0)
                throw new DivideByZeroException();

            return Divisione(dividendo, RemoveNullable(divisore));
        }
        /// <summary>
        /// A divisor given as text is parsed with byte.Parse. The text "0" passes the pattern, then
        /// the division itself throws DivideByZeroException.
        /// </summary>
        public static byte Divisione(byte dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return Divisione(dividendo, byte.Parse(divisore.ToString()));
        }
        /// <summary>
        /// Whitespace-only text becomes null through ToNullByte. It then hits the null-divisor
        /// check of the nullable pair, which throws DivideByZeroException.
        /// </summary>
        public static byte? Divisione(byte? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return Divisione(dividendo, ToNullByte(divisore));
        }


        public static short? Divisione(short? dividendo, short? divisore)
        {
            // il divisore non può essere null o 0
            if (divisore == null || divisore == 0)
                throw new DivideByZeroException();

            // se il dividendo è null o 0
            if (dividendo == null || dividendo == 0)
                return 0;


            // Truncating integer division. The only quotient outside short's range is -32768 / -1,
            // which makes short.Parse throw OverflowException.
            return short.Parse((dividendo / divisore).ToString());
        }
        public static short Divisione(short dividendo, short divisore)
        {
            return short.Parse((dividendo / divisore).ToString());
        }
        public static short? Divisione(short dividendo, short? divisore)
        {
            if (divisore == null || divisore == 0)
                throw new DivideByZeroException();

            return Divisione(dividendo, RemoveNullable(divisore));
        }
        public static short Divisione(short dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return Divisione(dividendo, short.Parse(divisore.ToString()));
        }
        public static short? Divisione(short? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return Divisione(dividendo, short.Parse(divisore.ToString()));
        }

        /// <summary>
        /// Integer division truncates toward zero, so -7 / 2 gives -3. The text "0" passes the
        /// pattern and the division itself throws DivideByZeroException.
        /// </summary>
        public static int Divisione(int dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return dividendo / int.Parse(divisore.ToString());
        }
        /// <summary>
        /// A null dividend, or a whitespace-only divisor that ToNullInt32 turns into null, gives a
        /// null result instead of an exception.
        /// </summary>
        public static int? Divisione(int? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return dividendo / ToNullInt32(divisore);
        }

        public static long Divisione(long dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return dividendo / long.Parse(divisore.ToString());
        }
        public static long? Divisione(long? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return dividendo / ToNullInt32(divisore);
        }

        /// <summary>
        /// The guard catches only null, empty text and a boxed int zero. A boxed double zero or the
        /// text "0" reaches the division, which for double yields infinity or NaN rather than an
        /// exception.
        /// </summary>
        public static double Divisione(double dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return dividendo / double.Parse(divisore.ToString());
        }
        public static double? Divisione(double? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return dividendo / ToNullDouble(divisore);
        }

        /// <summary>
        /// decimal division throws DivideByZeroException itself when the parsed divisor is zero, so
        /// the text "0" ends in the same exception as the guard.
        /// </summary>
        public static decimal Divisione(decimal dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return dividendo / decimal.Parse(divisore.ToString());
        }
        public static decimal? Divisione(decimal? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return dividendo / ToNullDecimal(divisore);
        }

        public static float Divisione(float dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return dividendo / float.Parse(divisore.ToString());
        }
        public static float? Divisione(float? dividendo, object divisore)
        {
            if (divisore is null or "" or 0)
                throw new DivideByZeroException();

            return dividendo / ToNullFloat(divisore);
        }
        #endregion

        #region Potenza
        /// <summary>
        /// Zero to the power zero throws InvalidOperationException, and zero to any other exponent
        /// returns 0. Other bases start from 1 and multiply once per unit of the exponent, so 3 and
        /// 4 give 81.
        /// </summary>
        public static byte Potenza(byte numero, byte esponente = 1)
        {
            // se rappresenta un'eccezzione falgrante come lo zero alla zero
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
                    result *= numero;
            }
            else if (esponente < 0)
            {
                for (int i = 0; i > esponente; i--)
                    result /= numero;
                return result;
            }


            return result;
        }
        /// <summary>
        /// A null base throws when the exponent is zero or null, and otherwise gives null. A
        /// present base with a null exponent gives 1, so Potenza(5, null) is 1 and Potenza(null, 2)
        /// is null.
        /// </summary>
        public static byte? Potenza(byte? numero, byte? esponente = 1)
        {

            // se rappresenta un'eccezzione falgrante come lo zero alla zero
            if (numero == null)
            {
                if (esponente == 0 || esponente == null)
                    throw new InvalidOperationException();

                return null;
            }

            if (esponente == null)
                return 1;

            return Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        /// <summary>
        /// Null, a boxed int zero or empty text become exponent 0. A nonzero base then returns 1,
        /// and base 0 throws InvalidOperationException.
        /// </summary>
        public static byte Potenza(byte numero, object esponente)
        {
            if (esponente is null or 0 or "")
                esponente = 0;
            return Potenza(numero, byte.Parse(esponente.ToString()));
        }
        public static byte? Potenza(byte? numero, object esponente)
        {
            if (esponente is null or 0 or "")
                esponente = 0;
            return Potenza(numero, ToNullByte(esponente));
        }

        /// <summary>
        /// Negative exponents divide the running result by the base once per step using integer
        /// division. So 2 to the -1 gives 0, while bases 1 and -1 keep magnitude 1.
        /// </summary>
        public static short Potenza(short numero, short esponente = 1)
        {
            // se rappresenta un'eccezzione falgrante come lo zero alla zero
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
                    result *= numero;
            }
            else if (esponente < 0)
            {
                for (int i = 0; i > esponente; i--)
                    result /= numero;
            }


            return result;
        }
        public static short? Potenza(short? numero, short? esponente = 1)
        {

            // se rappresenta un'eccezzione falgrante come lo zero alla zero
            if (numero == null)
            {
                if (esponente == 0 || esponente == null)
                    throw new InvalidOperationException();

                return null;
            }

            if (esponente == null)
                return 1;

            return Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        public static short Potenza(short numero, object esponente)
        {
            if (esponente is null or 0 or "")
                esponente = 0;
            return Potenza(numero, short.Parse(esponente.ToString()));
        }
        public static short? Potenza(short? numero, object esponente)
        {
            if (esponente is null or 0 or "")
                esponente = 0;
            return Potenza(numero, ToNullInt16(esponente));
        }

        /// <summary>
        /// Same scheme for int: repeated multiplication for positive exponents and repeated
        /// truncating division for negative ones. For example, 2 and 10 give 1024, and 2 and -3
        /// give 0.
        /// </summary>
        public static int Potenza(int numero, int esponente = 1)
        {
            // se rappresenta un'eccezzione falgrante come lo zero alla zero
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
                    result *= numero;
            }
            else if (esponente < 0)
            {
                for (int i = 0; i > esponente; i--)
                    result /= numero;
            }


            return result;
        }
        public static int? Potenza(int? numero, int? esponente = 1)
        {

            // se rappresenta un'eccezzione falgrante come lo zero alla zero
            if (numero == null)
            {
                if (esponente == 0 || esponente == null)
                    throw new InvalidOperationException();

                return null;
            }

            if (esponente == null)
                return 1;

            return Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        /// <summary>
        /// A null exponent is replaced by empty text, which counts as 0. Other text must parse as
        /// an int under the current culture or InvalidException is thrown, so "2" works and "2.5"
        /// throws.
        /// </summary>
        public static int Potenza(int numero, object esponente)
        {
            if (esponente == null)
                esponente = string.Empty;

            string exp = esponente.ToString();

            int e = 0;

            if (string.IsNullOrEmpty(exp))
                e = 0;
            else if (!int.TryParse(exp, out e))
                throw new InvalidException(typeof(int), nameof(esponente));

            return Potenza(numero, e);
        }
        /// <summary>
        /// Here a null exponent becomes 0 before the text step, and text that prints empty is
        /// replaced by "0". Both cases end as exponent 0, as in the int overload above.
        /// </summary>
        public static int? Potenza(int? numero, object esponente)
        {
            if (esponente == null)
                esponente = 0;

            string exp = esponente.ToString();
            if (string.IsNullOrEmpty(exp))
                exp = "0";

            if (!int.TryParse(exp, out int e))
                throw new InvalidException(typeof(int), nameof(esponente));

            return Potenza(numero, e);
        }

        public static long Potenza(long numero, long esponente = 1)
        {
            // se rappresenta un'eccezzione falgrante come lo zero alla zero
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
                    result *= numero;
            }
            else if (esponente < 0)
            {
                for (int i = 0; i > esponente; i--)
                    result /= numero;
            }


            return result;
        }
        public static long? Potenza(long? numero, long? esponente = 1)
        {

            // se rappresenta un'eccezzione falgrante come lo zero alla zero
            if (numero == null)
            {
                if (esponente == 0 || esponente == null)
                    throw new InvalidOperationException();

                return null;
            }

            if (esponente == null)
                return 1;

            return Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        /// <summary>
        /// The text is parsed with long.Parse, so a non-numeric exponent throws FormatException
        /// rather than the InvalidException of the int object overloads.
        /// </summary>
        public static long Potenza(long numero, object esponente)
        {
            if (esponente is null or 0 or "")
                esponente = 0;
            return Potenza(numero, long.Parse(esponente.ToString()));
        }
        public static long? Potenza(long? numero, object esponente)
        {
            if (esponente is null or 0 or "")
                esponente = 0;
            return Potenza(numero, ToNullInt64(esponente));
        }

        /// <summary>
        /// For a whole exponent, the loop multiplies or divides by the base once per unit, so 2 and
        /// -2 give 0.25. A fractional exponent goes to Math.Pow, so 9 and 0.5 give 3. A zero base
        /// with a negative exponent returns 0 from the first branch.
        /// </summary>
        public static double Potenza(double numero, double esponente = 1)
        {
            // se rappresenta un'eccezzione falgrante come lo zero alla zero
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

            if (esponente > 0)
            {
                for (int i = 0; i < esponente; i++)
                    result *= numero;
            }
            else if (esponente < 0)
            {
                for (int i = 0; i > esponente; i--)
                    result /= numero;
            }


            return result;
        }
        public static double? Potenza(double? numero, double? esponente = 1)
        {

            // se rappresenta un'eccezzione falgrante come lo zero alla zero
            if (numero == null)
            {
                if (esponente == 0 || esponente == null)
                    throw new InvalidOperationException();

                return null;
            }

            if (esponente == null)
                return 1;

            return Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        public static double Potenza(double numero, object esponente)
        {
            if (esponente is null or 0 or "")
                esponente = 0;
            return Potenza(numero, double.Parse(esponente.ToString()));
        }
        public static double? Potenza(double? numero, object esponente)
        {
            if (esponente is null or 0 or "")
                esponente = 0;
            return Potenza(numero, ToNullDouble(esponente));
        }

        /// <summary>
        /// Whole exponents stay in decimal arithmetic. A fractional exponent passes through double
        /// and Math.Pow and loses decimal precision. A NaN result, such as a negative base with
        /// exponent 0.5, makes the cast to decimal throw OverflowException.
        /// </summary>
        public static decimal Potenza(decimal numero, decimal esponente = 1)
        {
            // se rappresenta un'eccezzione falgrante come lo zero alla zero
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

            // Negative whole exponents divide in decimal, so 2 and -3 give exactly 0.125.
            if (esponente > 0)
            {
                for (int i = 0; i < esponente; i++)
                    result *= numero;
            }
            else if (esponente < 0)
            {
                for (int i = 0; i > esponente; i--)
                    result /= numero;
            }


            return result;
        }
        public static decimal? Potenza(decimal? numero, decimal? esponente = 1)
        {
            // se rappresenta un'eccezzione falgrante come lo zero alla zero
            if (numero == null)
            {
                if (esponente == 0 || esponente == null)
                    throw new InvalidOperationException();

                return null;
            }

            if (esponente == null)
            {
                return 1;
            }

            return Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        public static decimal Potenza(decimal numero, object esponente)
        {
            if (esponente is null or 0 or "")
                esponente = 0;
            return Potenza(numero, decimal.Parse(esponente.ToString()));
        }
        public static decimal? Potenza(decimal? numero, object esponente)
        {
            if (esponente is null or 0 or "")
                esponente = 0;
            return Potenza(numero, ToNullDecimal(esponente));
        }

        /// <summary>
        /// float follows the double scheme. The fractional case computes Math.Pow in double and
        /// narrows the result to float.
        /// </summary>
        public static float Potenza(float numero, float esponente = 1)
        {
            // se rappresenta un'eccezzione falgrante come lo zero alla zero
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
                    result *= numero;
            }
            else if (esponente < 0)
            {
                for (int i = 0; i > esponente; i--)
                    result /= numero;
            }


            return result;
        }
        public static float? Potenza(float? numero, float? esponente = 1)
        {

            // se rappresenta un'eccezzione falgrante come lo zero alla zero
            if (numero == null)
            {
                if (esponente == 0 || esponente == null)
                    throw new InvalidOperationException();

                return null;
            }

            if (esponente == null)
                return 1;

            return Potenza(RemoveNullable(numero), RemoveNullable(esponente));
        }
        public static float Potenza(float numero, object esponente)
        {
            if (esponente is null or 0 or "")
                esponente = 0;
            return Potenza(numero, float.Parse(esponente.ToString()));
        }
        public static float? Potenza(float? numero, object esponente)
        {
            if (esponente is null or 0 or "")
                esponente = 0;
            return Potenza(numero, ToNullFloat(esponente));
        }

        #endregion

        /// <summary>
        /// Builds the sequence 1, 1, 2, 3, 5 ... with ciclo + 1 terms and returns the last term
        /// through numero. For example, ciclo 4 gives [1, 1, 2, 3, 5] and numero 5, and ciclo 0
        /// gives [1]. A negative ciclo throws NegativeException before anything is built.
        /// </summary>
        public static int[] Fibonacci(int ciclo, out int numero)
        {
            int i = ciclo >= 0 ? 1 : throw (new NegativeException("ciclo"));
            // numero is assigned inside the initializer so that the out parameter already holds 1
            // on the early returns for ciclo 0 and 1.
            List<int> numeri = new List<int>
            {
                (numero = i)
            };
            if (ciclo == 0)
                return numeri.ToArray();
            else
                numeri.Add(numero);
            // From the third term on, each term adds the two before it. Indexing by i works
            // because the list count equals i at every step, since two items are present before
            // the loop starts.
            if (ciclo == 1)
                return numeri.ToArray();
            else for (i = 2; i <= ciclo; i++)
                    numeri.Add(numeri[i - 1] + numeri[i - 2]);
            numero = numeri.Last();
            return numeri.ToArray();
        }
        /// <summary>
        /// Returns the running factorials 1!, 2!, ... up to ciclo!, so ciclo 4 gives [1, 2, 6, 24]
        /// with result 24. ciclo 0 gives an empty array with result 1.
        /// </summary>
        public static long[] Fattoriale(int ciclo, out long result)
        {
            // Negative ciclo throws NegativeException. The running product starts at 1.
            result = ciclo >= 0 ? 1 : throw new NegativeException("ciclo");
            List<long> numeri = new List<long>();
            // Each step multiplies result in place and stores the new product, so the array and
            // the out value stay in step.
            for (int i = 1; i <= ciclo; i++)
                numeri.Add(result *= i);
            return numeri.ToArray();
        }

        /// <summary>
        /// Tronca il valore senza arrotondamenti
        /// </summary>
        /// <param name="valore"></param>
        /// <param name="decimali"></param>
        /// <returns></returns>
        public static double TroncamentoDecimale(double valore, int decimali) => System.Math.Truncate(valore * System.Math.Pow(10, decimali)) / System.Math.Pow(10, decimali);

        /// <summary>
        /// Tronca il valore senza arrotondamenti
        /// </summary>
        /// <param name="valore"></param>
        /// <param name="decimali"></param>
        /// <returns></returns>
        public static double TroncamentoDecimale(decimal valore, int decimali) => TroncamentoDecimale(double.Parse(valore.ToString()), decimali);

        /// <summary>
        /// Rimuove la proprietà nullable di un numero, se null viene lanciata un'eccezzione.
        /// </summary>
        /// <param name="numero"></param>
        /// <returns></returns>
        public static byte RemoveNullable(byte? numero) => numero != null ? byte.Parse(numero.ToString()) : throw new ArgumentNullException(nameof(numero));

        /// <summary>
        /// Rimuove la proprietà nullable di un numero, se null viene lanciata un'eccezzione.
        /// </summary>
        /// <param name="numero"></param>
        /// <returns></returns>
        public static short RemoveNullable(short? numero) => numero != null ? short.Parse(numero.ToString()) : throw new ArgumentNullException(nameof(numero));
        /// <summary>
        /// Like the byte and short versions above, a present value is printed and reparsed under
        /// the current culture, and null throws ArgumentNullException. The nullable Inverti and
        /// Potenza overloads call these only after their own null checks.
        /// </summary>
        public static int RemoveNullable(int? numero) => numero != null ? int.Parse(numero.ToString()) : throw new ArgumentNullException(nameof(numero));
        public static long RemoveNullable(long? numero) => numero != null ? long.Parse(numero.ToString()) : throw new ArgumentNullException(nameof(numero));
        public static double RemoveNullable(double? numero) => numero != null ? double.Parse(numero.ToString()) : throw new ArgumentNullException(nameof(numero));
        public static decimal RemoveNullable(decimal? numero) => numero != null ? decimal.Parse(numero.ToString()) : throw new ArgumentNullException(nameof(numero));
        public static float RemoveNullable(float? numero) => numero != null ? float.Parse(numero.ToString()) : throw new ArgumentNullException(nameof(numero));


        /// <summary>
        /// Analizza un oggetto e lo converte in un tipo di dato nullable, restituendo null se la conversione non viene effettuata.
        /// </summary>
        /// <param name="numero">il numero che deve essere analizzato</param>
        /// <returns>null se non è stato possibile convertire un oggetto</returns>
        public static long? ToNullInt64(object numero)
        {
            // se l'oggetto è null viene restituito null
            if (numero == null)
                return null;

            // viene eliminato ogni eventuale spazio
            var n = numero.ToString().Trim();

            // e la stringa non è vuota viene restituito il numero altrimenti il valore predefinito di quel tipo di dato
            return !string.IsNullOrEmpty(n) ? long.Parse(n) : null;
        }
        /// <summary>
        /// Same steps as ToNullInt64: null and whitespace-only text give null, and other text goes
        /// to int.Parse. So "abc" throws FormatException and "3000000000" throws OverflowException.
        /// </summary>
        public static int? ToNullInt32(object numero)
        {
            // se l'oggetto è null viene restituito null
            if (numero == null)
                return null;

            // viene eliminato ogni eventuale spazio
            var n = numero.ToString().Trim();

            // e la stringa non è vuota viene restituito il numero altrimenti il valore predefinito di quel tipo di dato
            return !string.IsNullOrEmpty(n) ? int.Parse(n) : null;
        }
        /// <summary>
        /// Values outside the short range, such as "40000", make short.Parse throw
        /// OverflowException.
        /// </summary>
        public static short? ToNullInt16(object numero)
        {
            // se l'oggetto è null viene restituito null
            if (numero == null)
                return null;

            // viene eliminato ogni eventuale spazio
            var n = numero.ToString().Trim();

            // e la stringa non è vuota viene restituito il numero altrimenti il valore predefinito di quel tipo di dato
            return !string.IsNullOrEmpty(n) ? short.Parse(n) : null;
        }
        /// <summary>
        /// Text outside 0 to 255, such as "-1" or "256", makes byte.Parse throw OverflowException.
        /// </summary>
        public static byte? ToNullByte(object numero)
        {
            // se l'oggetto è null viene restituito null
            if (numero == null)
                return null;

            // viene eliminato ogni eventuale spazio
            var n = numero.ToString().Trim();

            // e la stringa non è vuota viene restituito il numero altrimenti il valore predefinito di quel tipo di dato
            return !string.IsNullOrEmpty(n) ? byte.Parse(n) : null;
        }
        /// <summary>
        /// Any object is read through its ToString, so a boxed decimal or int converts through its
        /// printed digits under the current culture.
        /// </summary>
        public static double? ToNullDouble(object numero)
        {
            // se l'oggetto è null viene restituito null
            if (numero == null)
                return null;

            // viene eliminato ogni eventuale spazio
            var n = numero.ToString().Trim();

            // e la stringa non è vuota viene restituito il numero altrimenti il valore predefinito di quel tipo di dato
            return !string.IsNullOrEmpty(n) ? double.Parse(n) : null;
        }
        /// <summary>
        /// decimal.Parse keeps the printed digits exactly, so a boxed double converts to the
        /// decimal of its text.
        /// </summary>
        public static decimal? ToNullDecimal(object numero)
        {
            // se l'oggetto è null viene restituito null
            if (numero == null)
                return null;

            // viene eliminato ogni eventuale spazio
            var n = numero.ToString().Trim();

            // e la stringa non è vuota viene restituito il numero altrimenti il valore predefinito di quel tipo di dato
            return !string.IsNullOrEmpty(n) ? decimal.Parse(n) : null;
        }
        public static float? ToNullFloat(object numero)
        {
            // se l'oggetto è null viene restituito null
            if (numero == null)
                return null;

            // viene eliminato ogni eventuale spazio
            var n = numero.ToString().Trim();

            // e la stringa non è vuota viene restituito il numero altrimenti il valore predefinito di quel tipo di dato
            return !string.IsNullOrEmpty(n) ? float.Parse(n) : null;
        }
        #endregion
        #region Override Object
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Checks in order. Another Numero compares by Valore; any other object whose text parses
        /// as a double under the current culture compares as that number; anything else compares by
        /// text. So a Numero of 5 equals the int 5 and the string "5", and null is never equal.
        /// </summary>
        public override bool Equals(object numero)
        {
            if (numero != null)
            {
                if (numero is Numero n)
                    return Valore == n.Valore;
                else if (double.TryParse(numero.ToString(), out double d))
                    return Valore == d;
                return ToString() == numero.ToString();
            }
            return false;
        }

        /// <summary>
        /// Prints Valore with the current culture. The To conversions and the byte and decimal
        /// constructors parse with that same culture.
        /// </summary>
        public override string ToString()
        {
            return Valore.ToString();
        }
        #endregion
        #region Override Operatori Logici

        /// <summary>
        /// ! is repurposed as negation and gives the same result as unary minus.
        /// </summary>
        public static Numero operator !(Numero n)
        {
            return -n;
        }

        /// <summary>
        /// Equality goes through Equals, so the double, decimal and byte forms box the right
        /// operand and compare it by its parsed text.
        /// </summary>
        public static bool operator ==(Numero n1, Numero n2)
        {
            return n1.Equals(n2);
        }
        public static bool operator ==(Numero n1, double n2)
        {
            return n1.Equals(n2);
        }
        public static bool operator ==(Numero n1, decimal n2)
        {
            return n1.Equals(n2);
        }
        public static bool operator ==(Numero n1, byte n2)
        {
            return n1.Equals(n2);
        }



        public static bool operator !=(Numero n1, Numero n2)
        {
            return !n1.Equals(n2);
        }
        public static bool operator !=(Numero n1, double n2)
        {
            return !n1.Equals(n2);
        }
        public static bool operator !=(Numero n1, decimal n2)
        {
            return !n1.Equals(n2);
        }
        public static bool operator !=(Numero n1, byte n2)
        {
            return !n1.Equals(n2);
        }



        public static bool operator >(Numero n1, Numero n2)
        {
            return n1.Valore > n2.Valore;
        }
        public static bool operator >(Numero n1, double n2)
        {
            return n1.Valore > n2;
        }
        /// <summary>
        /// The decimal is converted through its text, so the comparison uses the nearest double to
        /// it.
        /// </summary>
        public static bool operator >(Numero n1, decimal n2)
        {
            return n1.Valore > double.Parse(n2.ToString());
        }
        public static bool operator >(Numero n1, byte n2)
        {
            return n1.Valore > n2;
        }



        /// <summary>
        /// Combines the Equals-based == with a direct comparison of Valore. The &lt;= operators
        /// below are built the same way.
        /// </summary>
        public static bool operator >=(Numero n1, Numero n2)
        {
            return n1 == n2 || n1 > n2;
        }
        public static bool operator >=(Numero n1, double n2)
        {
            return n1 == n2 || n1 > n2;
        }
        public static bool operator >=(Numero n1, decimal n2)
        {
            return n1 == n2 || n1 > n2;
        }
        public static bool operator >=(Numero n1, byte n2)
        {
            return n1 == n2 || n1 > n2;
        }



        public static bool operator <(Numero n1, Numero n2)
        {
            return n1.Valore < n2.Valore;
        }
        public static bool operator <(Numero n1, double n2)
        {
            return n1.Valore < n2;
        }
        public static bool operator <(Numero n1, decimal n2)
        {
            return n1.Valore < double.Parse(n2.ToString());
        }
        public static bool operator <(Numero n1, byte n2)
        {
            return n1.Valore < n2;
        }



        public static bool operator <=(Numero n1, Numero n2)
        {
            return n1 == n2 || n1 < n2;
        }
        public static bool operator <=(Numero n1, double n2)
        {
            return n1 == n2 || n1 < n2;
        }
        public static bool operator <=(Numero n1, decimal n2)
        {
            return n1 == n2 || n1 < n2;
        }
        public static bool operator <=(Numero n1, byte n2)
        {
            return n1 == n2 || n1 < n2;
        }
        #endregion

        #region Override Operatori Matematici
        /// <summary>
        /// Each arithmetic operator returns a new Numero and leaves its operands untouched.
        /// </summary>
        public static Numero operator +(Numero n1, Numero n2)
        {
            return new Numero(n1.Valore + n2.Valore);
        }
        public static Numero operator +(Numero n1, double n2)
        {
            return new Numero(n1.Valore + n2);
        }
        /// <summary>
        /// decimal and byte operands are first printed and parsed as double, then added through the
        /// double overload.
        /// </summary>
        public static Numero operator +(Numero n1, decimal n2)
        {
            return n1 + double.Parse(n2.ToString());
        }
        public static Numero operator +(Numero n1, byte n2)
        {
            return n1 + double.Parse(n2.ToString());
        }

        /// <summary>
        /// Subtracts from zero, so negating zero gives positive zero.
        /// </summary>
        public static Numero operator -(Numero n)
        {
            return new Numero(0 - n.Valore);
        }
        public static Numero operator -(Numero n1, Numero n2)
        {
            return new Numero(n1.Valore - n2.Valore);
        }
        public static Numero operator -(Numero n1, double n2)
        {
            return new Numero(n1.Valore - n2);
        }
        /// <summary>
        /// Goes through the decimal constructor, which converts via text.
        /// </summary>
        public static Numero operator -(Numero n1, decimal n2)
        {
            return n1 - new Numero(n2);
        }
        public static Numero operator -(Numero n1, byte n2)
        {
            return n1 - new Numero(n2);
        }

        public static Numero operator *(Numero n1, Numero n2)
        {
            return new Numero(n1.Valore * n2.Valore);
        }
        /// <summary>
        /// The double, decimal and byte forms wrap the operand in a Numero and reuse the Numero
        /// product.
        /// </summary>
        public static Numero operator *(Numero n1, double n2)
        {
            return n1 * new Numero(n2);
        }
        public static Numero operator *(Numero n1, decimal n2)
        {
            return n1 * new Numero(n2);
        }
        public static Numero operator *(Numero n1, byte n2)
        {
            return n1 * new Numero(n2);
        }




        /// <summary>
        /// ^ is repurposed as power, but C# keeps it at the precedence of exclusive or, below + - *
        /// / and the comparison operators. So n ^ 2 * 3 multiplies first and raises n to 6; put
        /// parentheses around the power.
        /// </summary>
        public static Numero operator ^(Numero n, Numero esponente)
        {
            // Exponent zero returns 1 before the base is looked at, so 0 ^ 0 is 1 here, whereas
            // Potenza throws for that case.
            if (esponente == (byte)0)
                return new Numero((byte)1);

            Numero result = new Numero((byte)1);
            // The loops step by whole units while i stays below the exponent; a fractional
            // exponent is not a count of multiplications.
            if (esponente.Valore % 1 != 0)
                return new Numero(Math.Pow(n.Valore, esponente.Valore));
            // Positive whole exponents multiply by n once per unit, and negative ones divide once
            // per unit through the double-based operator /. So 2 ^ -2 gives 0.25 and 0 ^ -1 gives
            // positive infinity.
            if (esponente > (byte)0)
            {
                for (int i = 0; i < esponente.Valore; i++)
                    result *= n;
            }
            else
            {
                for (int i = 0; i > esponente.Valore; i--)
                    result /= n;
            }
            return result;
        }
        /// <summary>
        /// The double, decimal and byte exponents are wrapped in a Numero and sent to the Numero
        /// overload.
        /// </summary>
        public static Numero operator ^(Numero n, double esponente)
        {
            return n ^ new Numero(esponente);
        }
        public static Numero operator ^(Numero n, decimal esponente)
        {
            return n ^ new Numero(esponente);
        }
        public static Numero operator ^(Numero n, byte esponente)
        {
            return n ^ new Numero(esponente);
        }
        /// <summary>
        /// Plain double division: a zero divisor gives infinity or NaN, while the static Divisione
        /// overloads throw DivideByZeroException.
        /// </summary>
        public static Numero operator /(Numero n1, Numero n2)
        {
            return new Numero(n1.Valore / n2.Valore);
        }
        public static Numero operator /(Numero n1, double n2)
        {
            return new Numero(n1.Valore / n2);
        }
        /// <summary>
        /// The decimal divisor is converted through its text before the division.
        /// </summary>
        public static Numero operator /(Numero n1, decimal n2)
        {
            return n1 / double.Parse(n2.ToString());
        }
        public static Numero operator /(Numero n1, byte n2)
        {
            return new Numero(n1.Valore / n2);
        }
        #endregion
    }
}
