/*
 * Provides two static helpers: a default "empty" value for a type, picked by its lowercased simple
 * name, and a check of the machine's Internet connection through the Windows WinINet library.
 */
namespace Zalmevo
{
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;

    public class Generale
    {
        public static object getNull(Type tipo)
        {
            if (tipo == null)
            {
                tipo = typeof(object);
            } 

            // Only the simple name is compared, ignoring namespace; a null type becomes object,
            // which reaches default and yields null.
            switch (tipo.Name.ToLower())
            {
                case "char":return '\0';
                case "color":return Color.Empty;
                case "guid":return Guid.Empty;
                case "datetime":return DateTime.MinValue;
                // numeriche
                case "byte":
                case "double":
                case "float":
                case "int16":
                case "int32":
                case "int64":
                case "long":
                case "numeric":
                case "short":
                case "single":
                case "uint16":
                case "uint32":
                case "uint64":
                    // The zero is boxed as the numeric type that was asked for.
                    return Convert.ChangeType(0, tipo);
                default:return null;
            }

        }

        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int conn, int val);
        public static bool InternetConnesso(out int connessione)
        {
            // Zero fills the reserved argument; the native call writes connection flags into the
            // out value and returns true when it reports a connection.
            return InternetGetConnectedState(out connessione, 0);
        }

    }
 
}
