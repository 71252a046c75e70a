// Stand-in for the GeneXus runtime (not rebuilt here): context, sessions, settings, procedures and structured types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Web;
using System.Xml.Linq;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Http;
using GeneXus.Resources;
using GeneXus.Utils;

namespace GeneXus.Resources
{
   public static class Config
   {
      public static NameValueCollection Values = new NameValueCollection(ConfigurationManager.AppSettings);
      public static string GetValue( string key ) => Values[key] ?? "";
   }
}

namespace GeneXus.Http
{
   public interface IGxSession
   {
      string Get( string key );
      void Set( string key, string value );
   }

   public class GxSession : IGxSession
   {
      Dictionary<string, string> values = new Dictionary<string, string>();
      public string Get( string key ) => HttpContext.Current?.Session != null ? (string)HttpContext.Current.Session[key] ?? "" : values.TryGetValue(key, out string v) ? v : "";
      public void Set( string key, string value )
      {
         if ( HttpContext.Current?.Session != null ) HttpContext.Current.Session[key] = value; else values[key] = value;
      }
   }
}

namespace GeneXus.Application
{
   public interface IGxContext
   {
      IGxDataStore GetDataStore( string name );
      IGxSession GetSession( );
      void CloseConnections( );
      void SetDefaultTheme( string theme );
      void SetSubmitInitialConfig( IGxContext context );
      string GetMessage( string text, string language );
      LocalUtil localUtil { get; }
      short Gx_err { get; set; }
      int wjLocDisableFrm { get; set; }
      string wjLoc { get; set; }
   }

   public class GxContext : IGxContext
   {
      Dictionary<string, IGxDataStore> dataStores = new Dictionary<string, IGxDataStore>();
      IGxSession session = new GxSession();
      public LocalUtil localUtil { get; } = new LocalUtil();
      public short Gx_err { get; set; }
      public int wjLocDisableFrm { get; set; }
      public string wjLoc { get; set; } = "";
      public IGxDataStore GetDataStore( string name )
      {
         if ( ! dataStores.ContainsKey(name) ) dataStores[name] = new GxDataStore(name);
         return dataStores[name];
      }
      public IGxSession GetSession( ) => session;
      public void CloseConnections( )
      {
         foreach ( IGxDataStore ds in dataStores.Values ) ds.Close();
      }
      /// <summary>
      /// Does nothing in this stub, whereas the GeneXus runtime sets the theme used to render
      /// pages.
      /// </summary>
      public void SetDefaultTheme( string theme ) { }
      public void SetSubmitInitialConfig( IGxContext context ) => session = context.GetSession();
      /// <summary>
      /// Returns the text unchanged in this stub, whereas the GeneXus runtime looks the text up as
      /// a message and translates it for the language.
      /// </summary>
      public string GetMessage( string text, string language ) => text;
   }

   public class LocalUtil
   {
      static readonly string[] formats = { "dd/MM/yy HH:mm", "dd/MM/yyyy HH:mm", "dd/MM/yy HH:mm:ss", "dd/MM/yyyy HH:mm:ss", "dd/MM/yy", "dd/MM/yyyy" };
      // Two-digit years 00 to 39 are read as 20xx, 40 to 99 as 19xx.
      static readonly DateTimeFormatInfo century = new DateTimeFormatInfo { Calendar = new GregorianCalendar { TwoDigitYearMax = 2039 } };
      /// <summary>
      /// This stub ignores dateFormat and reads only day-month-year text, while the GeneXus runtime
      /// uses dateFormat to choose the order of day, month and year.
      /// </summary>
      public DateTime CToT( string value, int dateFormat )
      {
         return DateTime.TryParseExact(StringUtil.Trim(value), formats, century, DateTimeStyles.None, out DateTime d) ? d : DateTime.MinValue;
      }
      /// <summary>
      /// ampm and dateFormat are ignored here, so output is always 24-hour with the day first,
      /// unlike the GeneXus runtime, which honours both.
      /// </summary>
      public string TToC( DateTime value, int dateLength, int timeLength, int ampm, int dateFormat, string dateSeparator, string timeSeparator, string separator )
      {
         return value == DateTime.MinValue ? "" : value.ToString(DateFormat(dateLength, timeLength, dateSeparator, timeSeparator, separator), CultureInfo.InvariantCulture);
      }
      public static string DateFormat( int dateLength, int timeLength, string dateSeparator, string timeSeparator, string separator )
      {
         string f = "dd" + dateSeparator + "MM" + dateSeparator + (dateLength >= 10 ? "yyyy" : "yy");
         if ( timeLength >= 5 ) f += separator + "HH" + timeSeparator + "mm" + (timeLength >= 8 ? timeSeparator + "ss" : "");
         return f;
      }
   }
}

namespace GeneXus.Procedure
{
   public abstract class GXProcedure
   {
      public IGxContext context;
      public bool IsMain;
      public abstract void initialize( );
      public virtual void cleanup( ) { }
      public void CallWebObject( string url )
      {
         context.wjLoc = url;
      }
      public WaitCallback PropagateCulture( WaitCallback callback )
      {
         CultureInfo culture = Thread.CurrentThread.CurrentCulture;
         return state => { Thread.CurrentThread.CurrentCulture = culture; callback(state); };
      }
      public void exitApplication( ) { }
   }
}

namespace GeneXus.Utils
{
   public class GXBaseCollection<T> : IEnumerable<T>
   {
      List<T> items = new List<T>();
      public GXBaseCollection( IGxContext context, string name, string nameSpace ) { }
      public int Count => items.Count;
      public T Item( int index ) => items[index - 1];
      public void Add( T item ) => items.Add(item);
      public void Clear( ) => items.Clear();
      public IEnumerator<T> GetEnumerator( ) => items.GetEnumerator();
      IEnumerator IEnumerable.GetEnumerator( ) => items.GetEnumerator();
   }

   public abstract class GxUserType
   {
      protected IGxContext context;
      protected GxUserType( IGxContext context ) { this.context = context; }

      /// <summary>
      /// This stub ignores includeHeader and nameSpace, so it writes no XML declaration or
      /// namespace, while the GeneXus runtime adds them when asked.
      /// </summary>
      public string ToXml( bool includeHeader, bool includeState, string name, string nameSpace )
      {
         return ToElement(name.Length > 0 ? name : GetType().Name).ToString(SaveOptions.DisableFormatting);
      }

      XElement ToElement( string name )
      {
         XElement e = new XElement(name);
         foreach ( PropertyInfo p in GetType().GetProperties() )
         {
            if ( ! p.Name.StartsWith("gxTpr_") ) continue;
            object v = p.GetValue(this);
            string n = p.Name.Substring(6);
            if ( v is GxUserType u ) e.Add(u.ToElement(n));
            else if ( v is IEnumerable && ! (v is string) )
            {
               XElement list = new XElement(n);
               foreach ( GxUserType item in (IEnumerable)v ) list.Add(item.ToElement("Item"));
               e.Add(list);
            }
            else e.Add(new XElement(n, Convert.ToString(v, CultureInfo.InvariantCulture)));
         }
         return e;
      }

      public bool FromXml( string xml, object messages, string name, string nameSpace )
      {
         try { FromElement(XElement.Parse(xml)); return true; }
         catch ( System.Xml.XmlException ) { return false; }
      }

      void FromElement( XElement e )
      {
         foreach ( PropertyInfo p in GetType().GetProperties() )
         {
            if ( ! p.Name.StartsWith("gxTpr_") ) continue;
            XElement x = e.Element(p.Name.Substring(6));
            if ( x == null ) continue;
            object v = p.GetValue(this);
            if ( v is GxUserType u ) u.FromElement(x);
            else if ( v is IEnumerable && ! (v is string) )
            {
               v.GetType().GetMethod("Clear").Invoke(v, null);
               Type itemType = v.GetType().GetGenericArguments()[0];
               foreach ( XElement i in x.Elements() )
               {
                  GxUserType item = (GxUserType)Activator.CreateInstance(itemType, context);
                  item.FromElement(i);
                  v.GetType().GetMethod("Add").Invoke(v, new object[] { item });
               }
            }
            else p.SetValue(this, Convert.ChangeType(x.Value, p.PropertyType, CultureInfo.InvariantCulture));
         }
      }
   }
}
