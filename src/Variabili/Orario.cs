/*
 * Holds a point in time as a wall-clock tick count plus a separate UTC offset, and converts it to
 * and from DateTime, DateTimeOffset and text. The nested FusoOrario stores the offset as whole
 * hours and unsigned minutes, and ToDateTimeOffset joins the two, so every formatted output,
 * ISO8061 included, depends on both. Component setters such as Ora or Giorno move the tick count
 * by the difference between the old and new component. isOrario reduces a string to its digits and
 * picks a layout by their count before building a value. Equality and hashing between Orario
 * values look at the tick count only, so two values with the same clock reading and different
 * offsets compare equal.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace Zalmevo.Variabili
{
  /// <summary>
  /// DateTime migliorato
  /// </summary>
  public class Orario
  {
    #region ----VARIABILI-----

    /// <summary>
    /// Wall-clock ticks, not UTC ticks: ToDateTimeOffset pairs them with foFuso's offset. The Ticks
    /// setter clamps into the DateTime range, but the component setters change this field directly.
    /// </summary>
    private long lTicks;
    /// <summary>
    /// Offset of this value; the constructor supplies BaseUTC for null and the setter ignores null,
    /// so once constructed it is never null.
    /// </summary>
    private FusoOrario foFuso;

    #endregion ----VARIABILI----

    #region ----COSTANTI----

    /// <summary>
    /// Formato Data YYYY-MM-DD
    /// </summary>
    public const String FormatoData = "yyyy-MM-dd";

    /// <summary>
    /// Formato ISO 8601
    /// </summary>
    protected const String sFormatoISO8061 = "O";

    /// <summary>
    /// Formato milionesimi
    /// </summary>
    protected const String sFormatoMilionesimi = "fffffff";

    /// <summary>
    /// Formato Orario
    /// </summary>
    public const String FormatoOrario = "HH:mm:ss";

    /// <summary>
    /// Formato UTC
    /// </summary>
    protected const string sFormatoUTC = "zzz";

    #endregion ----COSTANTI----

    #region ----PROPRIETÀ----
    #region ----OBSOLETE----

    /// <summary>
    /// Anno
    /// </summary>
    public int Anno
    {
      // Each component getter builds a fresh DateTime from lTicks, so it reflects the latest tick
      // count.
      get { return ToDateTime.Year; }
    }

    /// <summary>
    /// Restituisce "TRUE" se l'anno è bisestile
    /// </summary>
    /// <returns>bool</returns>
    public bool Bisestile
    {
      get { return isBisestile(Anno); }
    }

    /// <summary>
    /// Mese
    /// </summary>
    public int Mese
    {
      get { return ToDateTime.Month; }
    }

    /// <summary>
    /// Get giorni del mese
    /// </summary>
    public int GiorniDelMese
    {
      // Days in the stored value's month, used as the upper limit by the Giorno setter; a value in
      // February 2024 gives 29.
      get { return DateTime.DaysInMonth(Anno, Mese); }
    }

    /// <summary>
    /// Giorno
    /// </summary>
    public int Giorno
    {
      get { return ToDateTime.Day; }
      set
      {
        if (value < 1 || value > GiorniDelMese)
        {
          throw new InvalidException("Giorno");
        }

        // Subtracting the current day span and adding the new one moves the value by their
        // difference and keeps year, month and time. Example: January 31 set to 15 goes back 31
        // days to December 31, then forward 15 days to January 15.
        lTicks -= new TimeSpan(ToDateTime.Day, 0, 0, 0).Ticks;
        lTicks += new TimeSpan(value, 0, 0, 0).Ticks;
      }
    }

    /// <summary>
    /// Timestamp in formato ISO
    /// </summary>
    public string ISO8061
    {
      get { return ToString(sFormatoISO8061); }
    }

    /// <summary>
    /// Ora
    /// </summary>
    public int Ora
    {
      get { return ToDateTime.Hour; }
      set
      {
        if (value < 0 || value > 23)
        {
          throw new ArgumentOutOfRangeException();
        }

        // Same difference shift as Giorno: 14:20 set to 9 subtracts 14 hours and adds 9, giving
        // 09:20 on the same day.
        lTicks -= new TimeSpan(ToDateTime.Hour, 0, 0).Ticks;
        lTicks += new TimeSpan(value, 0, 0).Ticks;
      }
    }

    /// <summary>
    /// Minuti
    /// </summary>
    public int Minuti
    {
      get { return ToDateTime.Minute; }
      set
      {
        if (!MinutiSecondiValidi(value))
        {
          throw new ArgumentOutOfRangeException();
        }

        // Example: 10:45 set to 5 subtracts 45 minutes and adds 5, giving 10:05 with hour and
        // seconds unchanged.
        lTicks -= new TimeSpan(0, ToDateTime.Minute, 0).Ticks;
        lTicks += new TimeSpan(0, value, 0).Ticks;
      }
    }

    /// <summary>
    /// Secondi
    /// </summary>
    public int Secondi
    {
      get { return ToDateTime.Second; }
      set
      {
        if (!MinutiSecondiValidi(value))
        {
          throw new ArgumentOutOfRangeException();
        }

        lTicks -= new TimeSpan(0, 0, ToDateTime.Second).Ticks;
        lTicks += new TimeSpan(0, 0, value).Ticks;
      }
    }

    /// <summary>
    /// Millisecondi
    /// </summary>
    public int Millisecondi
    {
      get { return ToDateTime.Millisecond; }
      set
      {
        if (value < 0 || value > 999)
        {
          throw new ArgumentOutOfRangeException();
        }

        // Only the millisecond part moves; ticks below one millisecond are kept as they were.
        lTicks -= new TimeSpan(0, 0, 0, 0, ToDateTime.Millisecond).Ticks;
        lTicks += new TimeSpan(0, 0, 0, 0, value).Ticks;
      }
    }
    #endregion ----OBSOLETE----

    /// <summary>
    /// Milionesimi
    /// </summary>
    public int Milionesimi
    {
      get
      {
        // The seven-digit fraction format gives the sub-second part in ticks, 0 to 9999999;
        // 12:00:00.1234567 yields 1234567, and int.Parse drops leading zeros, so .0000050 yields
        // 50.
        return int.Parse(ToDateTime.ToString(sFormatoMilionesimi));
      }
    }

    /// <summary>
    /// Ticks
    /// </summary>
    public long Ticks
    {
      get { return lTicks; }
      // Out-of-range input is clamped rather than rejected, so a value set through here can always
      // be turned into a DateTime by ToDateTime.
      set
      {
        //Check min
        if (value < DateTime.MinValue.Ticks) value = DateTime.MinValue.Ticks;

        //Check max
        if (value > DateTime.MaxValue.Ticks) value = DateTime.MaxValue.Ticks;

        //Set
        lTicks = value;
      }
    }

    /// <summary>
    /// Fuso orario
    /// </summary>
    public FusoOrario Fusoorario
    {
      get { return foFuso; }
      set
      {
        // Null leaves the previous offset in place without any error.
        if (value != null) foFuso = value;
      }
    }

    /// <summary>
    /// Fuso orario autodetect
    /// </summary>
    public DateTimeKind TipoFusoOrario
    {
      get
      {
        // BaseUTC and Locale return new instances, so these checks rely on FusoOrario.Equals
        // comparing hours and minutes. When the local base offset is zero, the UTC branch is
        // reached first and wins.
        if (Fusoorario.Equals(FusoOrario.BaseUTC))
        {
          return DateTimeKind.Utc;
        }
        else if (Fusoorario.Equals(FusoOrario.Locale))
        {
          return DateTimeKind.Local;
        }

        return DateTimeKind.Unspecified;
      }
    }

    /// <summary>
    /// Orario corrente
    /// </summary>
    public static Orario Now
    {
      get
      {
        // The local clock reading is paired with the local zone's base offset, which TimeZoneInfo
        // reports without any daylight-saving adjustment.
        return new Orario(DateTime.Now, TimeZoneInfo.Local);
      }
    }

    /// <summary>
    /// Convertitore in DateTime
    /// </summary>
    public DateTime ToDateTime
    {
      // The result has DateTimeKind.Unspecified and carries no offset; use ToDateTimeOffset when
      // the offset matters.
      get { return new DateTime(lTicks); }
    }

    /// <summary>
    /// Convertitore in DateTimeOffset
    /// </summary>
    public DateTimeOffset ToDateTimeOffset
    {
      // DateTimeOffset throws if the offset lies beyond 14 hours either side or if the implied UTC
      // instant falls outside the DateTime range.
      get { return new DateTimeOffset(lTicks, Fusoorario.Differenza); }
    }

    /// <summary>
    /// Get format string list
    /// </summary>
    /// <returns></returns>
    public static String[] FormatoEsteso
    {
      get
      {
        // The separator comes from Etichette; the four patterns add a UTC offset, a seven-digit
        // fraction, or both to the basic date-and-time pattern.
        string sPunto = Etichette.cPunti[0].ToString();

        return new string[]
        {
        FormatoData + " " + FormatoOrario,
        FormatoData + " " + FormatoOrario + " " + sFormatoUTC,
        FormatoData + " " + FormatoOrario + sPunto + sFormatoMilionesimi,
        FormatoData + " " + FormatoOrario + sPunto + sFormatoMilionesimi + " " + sFormatoUTC,
        };
      }
    }

    /// <summary>
    /// Get format file list
    /// </summary>
    /// <returns></returns>
    public static String[] FormatoFile
    {
      get
      {
        // Strips Etichette characters from the date and time patterns to give compact patterns,
        // one date-only and one date plus time.
        string trattino = Etichette.cTrattini[0].ToString();

        return new string[]
        {
        FormatoData.Replace(trattino,String.Empty),
        FormatoData.Replace(trattino,String.Empty)+" "+FormatoOrario.Replace(Etichette.cPunti[1].ToString(),string.Empty),
        };
      }
    }

    /// <summary>
    /// Defaults to midnight on January 1, 1991. Out-of-range components make new DateTime throw
    /// before the main constructor runs, and a null offset becomes BaseUTC there.
    /// </summary>
    public Orario(int anno = 1991, int mese = 1, int giorno = 1, int ora = 0, int minuti = 0, int secondi = 0, int millisecondi = 0, FusoOrario fusoorario = null) : this(new DateTime(anno, mese, giorno, ora, minuti, secondi, millisecondi).Ticks, fusoorario) { }

    /// <summary>
    /// A null zone goes to FusoOrario, which falls back to the local zone's base offset; the
    /// DateTime's Kind is not consulted.
    /// </summary>
    public Orario(DateTime data, TimeZoneInfo fusoorario = null) : this(data.Ticks, new FusoOrario(fusoorario)) { }

    public Orario(DateTime data, TimeSpan fusoorario) : this(data.Ticks, new FusoOrario(fusoorario)) { }

    /// <summary>
    /// Keeps the argument's clock ticks and offset, so the value reads the same wall time as the
    /// argument.
    /// </summary>
    public Orario(DateTimeOffset data) : this(data.Ticks, new FusoOrario(data.Offset)) { }

    /// <summary>
    /// Every other constructor ends here; ticks pass through the clamping Ticks setter.
    /// </summary>
    public Orario(long ticks, FusoOrario fusoorario)
    {
      //Init
      Ticks = ticks;
      Fusoorario = (fusoorario == null ? FusoOrario.BaseUTC : fusoorario);
    }
    #endregion ----PROPRIETÀ----

    #region ----METODI----


    /// <summary>
    /// Set fuso orario date
    /// </summary>
    public static DateTime setFusoOrario(DateTime data, String zona)
    {
      TimeZoneInfo localZone, newZone;

      if (string.IsNullOrEmpty(zona)) throw new ArgumentNullException("zona");

      localZone = TimeZoneInfo.Local;
      // ToUniversalTime treats an Unspecified-kind value as local time and leaves a Utc-kind value
      // unchanged; the instant is then converted into the named zone with daylight saving applied.
      // An unknown zone id makes FindSystemTimeZoneById throw.
      data = data.ToUniversalTime();
      newZone = TimeZoneInfo.FindSystemTimeZoneById(string.IsNullOrEmpty(zona) ? localZone.Id : zona);

      return TimeZoneInfo.ConvertTimeFromUtc(data, newZone);
    }

    /// <summary>
    /// Set fuso orario data
    /// </summary>
    public static Orario setFusoOrario(Orario data, String zona)
    {
      if (data == null) throw new ArgumentNullException("data");

      // The instant is read with the value's own offset, and the result carries the offset of zona
      // at that time.
      DateTime convertito = setFusoOrario(data.ToDateTimeOffset.UtcDateTime, zona);
      return new Orario(convertito, TimeZoneInfo.FindSystemTimeZoneById(zona).GetUtcOffset(convertito));
    }

    /// <summary>
    /// Ritorna un array di giorni nel mese
    /// </summary>
    public static int[] getGiorniDelMese(bool bisestile = false)
    {
      // A new array is built on each call, so callers may change it; index 1 is February and
      // becomes 29 in a leap year.
      int[] res = new int[] { 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };

      if (bisestile) res[1]++;

      return res;
    }

    /// <summary>
    /// Ritorna un array di giorni nel mese
    /// </summary>
    public int[] getGiorniDelMese(int anno = 1991)
    {
      // Uses only the anno argument and ignores the stored value.
      return getGiorniDelMese(isBisestile(anno));
    }

    /// <summary>
    /// Check minuti e secondi valori validi
    /// </summary>
    internal static bool MinutiSecondiValidi(int valore)
    {
      // True for 0 through 59; FusoOrario also uses this check for its minutes.
      return valore > -1 && valore < 60;
    }

    /// <summary>
    /// Check anno valido
    /// </summary>
    internal static bool AnnoValido(int anno = 1991)
    {
      return anno > 0 || anno < 10000;
    }

    /// <summary>
    /// Ritorna "TRUE" se l'orario è corretto
    /// </summary>
    public static bool isOrario(String orario, out Orario uscita)
    {
      // uscita stays null whenever false is returned.
      uscita = null;

      if (!string.IsNullOrEmpty(orario))
      {
        //Variabili: a time with no date falls on the default date, 1991-01-01
        int[] aOrario = new int[8] { 1991, 1, 1, 0, 0, 0, 0, 0 };
        // Only digits are kept. Separator or punctuation characters are dropped but mark the input
        // as not a bare tick count, and any other character, such as a letter, rejects the whole
        // string.
        StringBuilder s = new StringBuilder();
        bool ticks = true;

        //Check stringa in input
        foreach (char c in orario)
        {
          if (Char.IsDigit(c))
          {
            s.Append(c);
          }
          else if (Char.IsSeparator(c) || Char.IsPunctuation(c))
          {
            //Not ticks
            ticks = false;
          }
          else
          {
            return false;
          }
        }

        // A string made only of separators leaves nothing to parse and ends in false.
        orario = s.ToString();

        // Input without any separator is read as a raw tick count with a UTC offset, whatever its
        // length, so "20200506" means 20200506 ticks, not a date.
        if (!string.IsNullOrEmpty(orario))
        {
          //Check ticks
          if (ticks)
          {
            //Ticks direct check
            uscita = new Orario(long.Parse(orario), FusoOrario.BaseUTC);

            return true;
          }
          else
          {
            //Check lunghezza stringa
            switch (orario.Length)
            {
              // The digit count alone picks the layout. Example: "2020-05-06 07:08:09.1234567"
              // keeps 21 digits: year 2020, month 5, day 6, 07:08:09, 123 milliseconds and 4567 as
              // the extra field.
              case 21:
                //aaaammggoommssmmmmmmmzzzz
                aOrario[0] = int.Parse(orario.Substring(0, 4));
                aOrario[1] = int.Parse(orario.Substring(4, 2));
                aOrario[2] = int.Parse(orario.Substring(6, 2));

                aOrario[3] = int.Parse(orario.Substring(8, 2));
                aOrario[4] = int.Parse(orario.Substring(10, 2));
                aOrario[5] = int.Parse(orario.Substring(12, 2));
                aOrario[6] = int.Parse(orario.Substring(14, 3));

                aOrario[7] = int.Parse(orario.Substring(17, 4));
                break;
              // Example: "2020-05-06 07:08:09.123" keeps 17 digits; the last three become
              // milliseconds, then the jump to case 14 fills in date and time.
              case 17:
                //aaaammggoommssmmmmmmm
                aOrario[6] = int.Parse(orario.Substring(14, 3));
                goto case 14;
              case 14:
                //aaaammggoommss
                aOrario[0] = int.Parse(orario.Substring(0, 4));
                aOrario[1] = int.Parse(orario.Substring(4, 2));
                aOrario[2] = int.Parse(orario.Substring(6, 2));

                aOrario[3] = int.Parse(orario.Substring(8, 2));
                aOrario[4] = int.Parse(orario.Substring(10, 2));
                aOrario[5] = int.Parse(orario.Substring(12, 2));
                break;
              // Time-only layouts keep the default date: 13 digits are hours, minutes, seconds,
              // three millisecond digits and four extra tick digits; 9 digits leave out the extra
              // field.
              case 13:
                //ooommssmmmmmmmzzzz
                aOrario[3] = int.Parse(orario.Substring(0, 2));
                aOrario[4] = int.Parse(orario.Substring(2, 2));
                aOrario[5] = int.Parse(orario.Substring(4, 2));
                aOrario[6] = int.Parse(orario.Substring(6, 3));

                aOrario[7] = int.Parse(orario.Substring(9, 4));
                break;
              case 9:
                //ooommssmmmmmmm
                aOrario[3] = int.Parse(orario.Substring(0, 2));
                aOrario[4] = int.Parse(orario.Substring(2, 2));
                aOrario[5] = int.Parse(orario.Substring(4, 2));
                aOrario[6] = int.Parse(orario.Substring(6, 3));
                break;
              case 8:
                //aaaammgg
                aOrario[0] = int.Parse(orario.Substring(0, 4));
                aOrario[1] = int.Parse(orario.Substring(4, 2));
                aOrario[2] = int.Parse(orario.Substring(6, 2));
                break;
              // Example: "07:08:09" keeps 6 digits and gives 07:08:09 on 1991-01-01; "12:30" keeps
              // 4 and gives 12:30.
              case 6:
                //ooommss
                aOrario[3] = int.Parse(orario.Substring(0, 2));
                aOrario[4] = int.Parse(orario.Substring(2, 2));
                aOrario[5] = int.Parse(orario.Substring(4, 2));
                break;
              case 4:
                //ooomm
                aOrario[3] = int.Parse(orario.Substring(0, 2));
                aOrario[4] = int.Parse(orario.Substring(2, 2));
                break;
              // Two digits are read as the hour alone; "7:" keeps a single digit and is rejected
              // by the default case.
              case 2:
                //ooom
                aOrario[3] = int.Parse(orario);
                break;
              // Other digit counts, such as 1, 3, 5 or 12, are not recognised.
              default:
                return false;
            }

            // Impossible components, such as month 13 or hour 25, make the DateTime constructor
            // throw; this becomes false, so these layouts never throw to the caller.
            try
            {
              //Crea orario
              uscita = new Orario(aOrario[0], aOrario[1], aOrario[2], aOrario[3], aOrario[4], aOrario[5], aOrario[6]);
            }
            catch (Exception)
            {
              return false;
            }

            // The extra field is the fraction's last four digits, in ticks. Example: 4567 gives
            // 0.4567 ms. The rebuilt value carries the local base offset.
            if (aOrario[7] > 0) uscita = new Orario(uscita.ToDateTime.AddTicks(aOrario[7]));

            return true;
          }
        }
      }

      return false;
    }

    /// <summary>
    /// Ritorna "TRUE" se l'anno è bisestile
    /// </summary>
    public static bool isBisestile(int anno = 1991)
    {
      return DateTime.IsLeapYear(anno);
    }

    /// <summary>
    /// Converte l'istanza corrente in DateTime formattato
    /// </summary>
    public string ToString(IFormatProvider provider)
    {
      // A null provider uses DateTimeOffset's default text for the current culture, which includes
      // the offset.
      if (provider == null)
      {
        return ToDateTimeOffset.ToString();
      }

      return ToDateTimeOffset.ToString(provider);
    }

    /// <summary>
    /// Converte l'istanza corrente in DateTime formattato
    /// </summary>
    public string ToString(string formato = "", IFormatProvider provider = null)
    {
      // An empty format goes to the provider-only overload, so ToString() with no arguments gives
      // the same default text.
      if (string.IsNullOrEmpty(formato))
      {
        return ToString(provider);
      }

      if (provider == null)
      {
        return ToDateTimeOffset.ToString(formato);
      }

      return ToDateTimeOffset.ToString(formato, provider);
    }
    #endregion ----METODI----

    #region ----SISTEMA----

    public override Int32 GetHashCode()
    {
      // Hashes only the tick count, consistent with Equals between Orario values, which ignores
      // the offset.
      return Ticks.GetHashCode();
    }

    public override Boolean Equals(object data)
    {
      // Checks run in order: DateTime, DateTimeOffset and Orario compare clock ticks only,
      // ignoring Kind and offset; then text that parses as a whole number is taken as ticks; then
      // text that isOrario accepts; last, the default ToString text.
      if (data != null)
      {
        //Check tipo DateTime
        if (data is DateTime) return Ticks == ((DateTime)data).Ticks;

        //Check tipo DateTimeOffset
        if (data is DateTimeOffset) return Ticks == ((DateTimeOffset)data).Ticks;

        //Check tipo Orario
        if (data is Orario) return Ticks == ((Orario)data).Ticks;

        //Check se data sono i Ticks
        Int64 i;

        // Runs before isOrario, so a digit-only string such as "20200506" is always compared as
        // ticks.
        if (Int64.TryParse(data.ToString(), out i))
        {
          return Ticks == i;
        }

        //Check if current value is formatted as orario
        Orario orario;

        if (isOrario(data.ToString(), out orario))
        {
          // Recurses with an Orario, which reaches the tick comparison above.
          return Equals(orario);
        }

        //Check by String
        return ToString() == data.ToString();
      }

      return false;
    }
    #endregion ----SISTEMA----

    #region ----STRUTTURE----

    /// <summary>
    /// Fuso Orario
    /// </summary>
    public class FusoOrario
    {
      #region ----VARIABILI----

      //Variabili di memorizzazione
      int iOra = 0, iMinuti = 0;

      #endregion ----VARIABILI----

      #region ----PROPRIETÀ----

      /// <summary>
      /// Ore
      /// </summary>
      public int Ora
      {
        get { return iOra; }
        // Accepts -12 through 14. Minutes are stored unsigned and take their sign from the hours
        // in Differenza.
        set
        {
          //Minimo -12
          if (value < -12 || value > 14)
          {
            throw new ArgumentOutOfRangeException();
          }

          //Set value
          iOra = value;
        }
      }

      /// <summary>
      /// Minuti
      /// </summary>
      public int Minuti
      {
        get { return iMinuti; }
        set
        {
          if (!Orario.MinutiSecondiValidi(value))
          {
            throw new ArgumentOutOfRangeException();
          }

          //Set value
          iMinuti = value;
        }
      }

      /// <summary>
      /// Data in stringa UTC
      /// </summary>
      public string UTC
      {
        get
        {
          // Sign character and minute separator come from Etichette. Minutes appear only when
          // non-zero and are not zero-padded, so (1, 5) renders its minutes as the single digit 5.
          return (Ora < 0 ? Etichette.cTrattini[0].ToString() : Etichette.cPunteggiaturaExtra[2].ToString()) +
            Math.Abs(Ora) +
            (iMinuti > 0 ? Etichette.cPunti[1] + "" + iMinuti : String.Empty);
        }
      }

      public TimeSpan Differenza
      {
        // The minutes take the sign of the hours. Example: (5, 30) gives 5:30, and (-3, 30) gives
        // -3:30.
        get { return new TimeSpan(Ora, Ora < 0 ? -Minuti : Minuti, 0); }
      }

      public DateTimeKind Tipo
      {
        get
        {
          // Checked in order, so a zero offset is Utc even on a machine whose local base offset is
          // also zero; otherwise only an exact match with the local base offset gives Local.
          if (Equals(BaseUTC) || Differenza.Equals(TimeZoneInfo.Utc.BaseUtcOffset))
          {
            return DateTimeKind.Utc;
          }
          else if (Equals(Locale) || Differenza.Equals(TimeZoneInfo.Local.BaseUtcOffset))
          {
            return DateTimeKind.Local;
          }

          return DateTimeKind.Unspecified;
        }
      }

      public TimeZoneInfo ZonaGeografica
      {
        get
        {
          // Returns the first system zone whose base offset matches, ignoring daylight saving;
          // several zones often share an offset, and no match throws TimeZoneNotFoundException.
          foreach (TimeZoneInfo i in ZoneGeografiche)
          {
            if (Differenza.Equals(i.BaseUtcOffset))
            {
              return i;
            }
          }

          throw new TimeZoneNotFoundException();
        }
      }

      /// <summary>
      /// UTC
      /// </summary>
      public static FusoOrario BaseUTC
      {
        // Builds a new instance on each read; compare with Equals, not by reference.
        get { return new FusoOrario(TimeZoneInfo.Utc.BaseUtcOffset); }
      }

      /// <summary>
      /// Locale
      /// </summary>
      public static FusoOrario Locale
      {
        get { return new FusoOrario(TimeZoneInfo.Local.BaseUtcOffset); }
      }

      public static TimeZoneInfo[] ZoneGeografiche
      {
        // Queries the system zone list again on every read.
        get { return TimeZoneInfo.GetSystemTimeZones().ToArray(); }
      }

      public static string[] IDZoneGeografiche
      {
        get
        {
          //Restituisci lista
          List<string> res = new List<string>();

          foreach (TimeZoneInfo i in ZoneGeografiche)
          {
            if (i != null) res.Add(i.Id);
          }

          //Convertitore in array
          return res.ToArray();
        }
      }

      #endregion ----PROPRIETÀ----

      #region ----COSTRUTTORI----

      /// <summary>
      /// Costruttore
      /// </summary>
      public FusoOrario(long ticks) : this(new TimeSpan(ticks)) { }

      /// <summary>
      /// Costruttore
      /// </summary>
      public FusoOrario(int ora = 0, int minuti = 0)
      {
        //Setup Ora
        Ora = ora;

        //Setup Minuti
        Minuti = minuti;
      }

      /// <summary>
      /// Costruttore
      /// </summary>
      public FusoOrario(TimeSpan differenza) : this(differenza.Hours, Math.Abs(differenza.Minutes)) { }

      /// <summary>
      /// Costruttore
      /// </summary>
      public FusoOrario(TimeZoneInfo fusoorario) : this(fusoorario == null ? TimeZoneInfo.Local.BaseUtcOffset : fusoorario.BaseUtcOffset) { }

      /// <summary>
      /// Costruttore
      /// </summary>
      public FusoOrario(String fusoorario) : this(TimeZoneInfo.FindSystemTimeZoneById(fusoorario)) { }
      #endregion ----COSTRUTTORI----

      #region ----SISTEMA----

      /// <summary>
      /// Example: an offset of +2 yields "UTC" followed by the Etichette sign character and 2.
      /// </summary>
      public override string ToString()
      {
        return "UTC" + UTC;
      }

      /// <summary>
      /// Confronto
      /// </summary>
      public override Boolean Equals(object fusoorario)
      {
        // For another FusoOrario, matching hours are decided by minutes, while differing hours
        // fall through to the later text checks. TimeSpan compares ticks with Differenza,
        // DateTimeKind compares Tipo, and TimeZoneInfo compares with ZonaGeografica, which throws
        // when no zone matches.
        if (fusoorario != null)
        {
          //Check type
          if (fusoorario is FusoOrario)
          {
            FusoOrario fuso = (FusoOrario)fusoorario;

            if (Ora == fuso.Ora)
            {
              return Minuti == fuso.Minuti;
            }
          }

          //Check type
          if (fusoorario is TimeSpan)
          {
            return Differenza.Ticks == ((TimeSpan)fusoorario).Ticks;
          }

          //Check type
          if (fusoorario is DateTimeKind)
          {
            return Tipo == (DateTimeKind)fusoorario;
          }

          //Check type
          if (fusoorario is TimeZoneInfo)
          {
            return ZonaGeografica.Equals((TimeZoneInfo)fusoorario);
          }

          // Other objects are compared through their text: first the UTC string, then a whole
          // number as offset ticks, then an hours-and-minutes decimal, then the full ToString
          // text.
          String s = fusoorario.ToString();

          //le due sringhe corrispondono
          if (UTC == s) return true;

          //Check Is Ticks
          Int64 i;

          if (Int64.TryParse(s, out i))
          {
            return Differenza.Ticks == i;
          }

          //Check orario 3,30
          Double d;

          // Double.TryParse follows the current culture. The text is split on the Etichette
          // separator; exactly two parts must give hours equal to Ora and minutes equal to Minuti,
          // otherwise the string comparison decides.
          if (Double.TryParse(s, out d))
          {
            string[] p = s.Split(Etichette.cVirgole[0]);

            if (p.Length == 2)
            {
              int iOra;

              if (Int32.TryParse(p[0], out iOra))
              {
                if (Ora == iOra)
                {
                  int iMinuti;

                  if (Int32.TryParse(p[1], out iMinuti))
                  {
                    return Minuti == iMinuti;
                  }
                }
              }
            }
          }

          //Check String equivalenti
          return ToString() == s;
        }

        return false;
      }

      public override Int32 GetHashCode()
      {
        // Hashes the combined offset, so values equal on hours and minutes hash alike.
        return Differenza.GetHashCode();
      }
      #endregion ----SISTEMA----
    }
    #endregion ----STRUTTURE----
  }
}
