// Stand-in for the GeneXus runtime's utilities (not rebuilt here).
using System;
using System.Globalization;
using System.Web;

namespace GeneXus.Utils
{
   public static class StringUtil
   {
      public static string RTrim( string s ) => (s ?? "").TrimEnd();
      public static string Trim( string s ) => (s ?? "").Trim();
      public static string Str( decimal value, int length, int decimals ) => Math.Round(value, decimals).ToString("F" + decimals, CultureInfo.InvariantCulture).PadLeft(length);
      public static string Concat( string a, string b, string c ) => a + b + c;
      public static int StrCmp( string a, string b ) => string.CompareOrdinal(RTrim(a), RTrim(b));
      public static string Format( string format, params string[] values )
      {
         for ( int i = values.Length; i >= 1; i-- ) format = format.Replace("%" + i, values[i - 1]);
         return format;
      }
   }

   public static class NumberUtil
   {
      static Random random = new Random();
      public static double Random( ) { lock ( random ) return random.NextDouble(); }
      public static decimal Val( string s, string decimalPoint )
      {
         return decimal.TryParse(StringUtil.Trim(s).Replace(decimalPoint, "."), NumberStyles.Number, CultureInfo.InvariantCulture, out decimal d) ? d : 0;
      }
   }

   public static class GXUtil
   {
      /// <summary>
      /// Writes the source and exception to standard error in this stub, unlike GeneXus, which
      /// writes them to its own log.
      /// </summary>
      public static void SaveToEventLog( string source, Exception e ) => Console.Error.WriteLine(source + ": " + e);
      public static string UrlEncode( string s ) => HttpUtility.UrlEncode(s);
   }
}
