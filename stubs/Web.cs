// Stand-in for the GeneXus web runtime (not rebuilt here): a page is an ASP.NET handler; a posted event is
// dispatched by the metadata that the page registers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using GeneXus.Application;
using GeneXus.Utils;

namespace GeneXus.Application
{
   public class msglist : List<string>
   {
      public void addItem( string message ) => Add(message);
   }
}

namespace GeneXus.Http
{
   public abstract class GXDataArea : IHttpHandler
   {
      public IGxContext context;
      public bool IsMain;
      protected msglist GX_msglist = new msglist();
      protected string sEvt = "";
      Dictionary<string, string> events = new Dictionary<string, string>();
      static readonly byte[] key = Guid.NewGuid().ToByteArray();

      public bool IsReusable => false;
      public abstract void initialize( );
      // A main page closes its context's connections at the end of its request.
      public virtual void cleanup( )
      {
         if ( IsMain ) context.CloseConnections();
      }
      public virtual void InitializeDynEvents( ) { }
      protected abstract void Start( );
      protected abstract void Render( );

      public void setEventMetadata( string eventKey, string metadata )
      {
         events[eventKey] = (events.TryGetValue(eventKey, out string s) ? s : "") + metadata;
      }

      public void ProcessRequest( HttpContext httpContext )
      {
         initialize();
         InitializeDynEvents();
         string posted = httpContext.Request.HttpMethod == "POST" ? httpContext.Request.Form["_EventName"] ?? "" : "";
         Start();
         if ( string.IsNullOrEmpty(context.wjLoc) && events.ContainsKey(posted) )
         {
            sEvt = posted;
            if ( Bind("REFRESH") && sEvt != "REFRESH" && Bind(sEvt) ) Invoke(sEvt);
         }
         if ( string.IsNullOrEmpty(context.wjLoc) )
         {
            Invoke("REFRESH");
            Render();
         }
         else
         {
            httpContext.Response.Redirect(context.wjLoc, false);
         }
         cleanup();
      }

      void Invoke( string eventKey )
      {
         if ( ! events.ContainsKey(eventKey) ) return;
         string handler = Regex.Match(events[eventKey], "handler:'(\\w+)'").Groups[1].Value;
         GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
      }

      protected static IEnumerable<Dictionary<string, string>> Parms( string metadata, string list )
      {
         string parms = Regex.Match(metadata, list + ":\\[(.*?)\\]").Groups[1].Value;
         foreach ( Match p in Regex.Matches(parms, "\\{(.*?)\\}") )
            yield return Regex.Matches(p.Groups[1].Value, "(\\w+):'?([^',]*)'?").Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => m.Groups[2].Value);
      }

      protected static string PostedName( Dictionary<string, string> parm )
      {
         return parm.TryGetValue("fld", out string fld) ? fld : parm.ContainsKey("ctrl") ? parm["ctrl"] + "_" + parm["prop"] : parm["av"];
      }

      // Binds each iparm's posted value to its field. A hsh:true value must come with one of the signatures
      // the page sent out for it (a grid sends one a row); else it is refused and nothing is bound.
      bool Bind( string eventKey )
      {
         var values = new List<KeyValuePair<FieldInfo, string>>();
         foreach ( var parm in Parms(events.TryGetValue(eventKey, out string metadata) ? metadata : "", "iparms") )
         {
            string name = PostedName(parm);
            string value = cgiGet(name, null);
            FieldInfo field = parm.ContainsKey("av") ? GetType().GetField(parm["av"], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            if ( value == null || field == null ) continue;
            if ( parm.ContainsKey("hsh") && ! (HttpContext.Current.Request.Form.GetValues(name + "_hsh") ?? new string[0]).Contains(Hash(name, value)) )
            {
               GX_msglist.addItem("El valor de " + name + " fue modificado.");
               return false;
            }
            values.Add(new KeyValuePair<FieldInfo, string>(field, value));
         }
         foreach ( var v in values ) SetField(v.Key, v.Value);
         return true;
      }

      void SetField( FieldInfo field, string value )
      {
         Type t = field.FieldType;
         if ( t == typeof(string) ) field.SetValue(this, value);
         else if ( t == typeof(bool) ) field.SetValue(this, value == "true" || value == "True" || value == "1");
         else if ( t == typeof(DateTime) ) field.SetValue(this, context.localUtil.CToT(value, 2));
         else if ( t == typeof(short) || t == typeof(int) || t == typeof(long) ) field.SetValue(this, Convert.ChangeType(Math.Truncate(NumberUtil.Val(value, ".")), t));
         else if ( typeof(GxUserType).IsAssignableFrom(t) ) ((GxUserType)field.GetValue(this)).FromXml(value, null, "", "");
      }

      protected string FieldText( string av )
      {
         object v = GetType().GetField(av, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(this);
         if ( v is DateTime d ) return context.localUtil.TToC(d, 8, 5, 0, 3, "/", ":", " ");
         if ( v is GxUserType u ) return u.ToXml(false, true, "", "");
         return Convert.ToString(v, CultureInfo.InvariantCulture);
      }

      // The hidden fields that carry an event's inputs, but those named in except; hsh:true values go out signed.
      protected string HiddenFields( string eventKey, params string[] except )
      {
         var html = new StringBuilder();
         foreach ( var parm in Parms(events[eventKey], "iparms") )
         {
            string name = PostedName(parm);
            if ( except.Contains(name) || GetType().GetField(parm["av"], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) == null ) continue;
            string value = FieldText(parm["av"]);
            html.Append(Input("hidden", name, value));
            if ( parm.ContainsKey("hsh") ) html.Append(Input("hidden", name + "_hsh", Hash(name, value)));
         }
         return html.ToString();
      }

      protected static string Input( string type, string name, string value, string attributes = "" )
      {
         return "<input type=\"" + type + "\" name=\"" + name + "\" value=\"" + HttpUtility.HtmlAttributeEncode(value) + "\"" + attributes + ">";
      }

      protected static string Hash( string name, string value )
      {
         using ( var hmac = new HMACSHA256(key) )
            return BitConverter.ToString(hmac.ComputeHash(Encoding.UTF8.GetBytes(name + "=" + value))).Replace("-", "");
      }

      protected string GetPar( string name ) => HttpContext.Current.Request.QueryString[name] ?? "";

      // The page's head, its title and the messages of this request.
      protected void WriteHeader( string title )
      {
         WriteHtml("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + title + "</title></head><body><h1>" + title + "</h1>");
         foreach ( string message in GX_msglist ) WriteHtml("<p class=\"message\">" + HttpUtility.HtmlEncode(message) + "</p>");
      }

      protected string cgiGet( string name, string empty = "" ) => HttpContext.Current.Request.Form[name] ?? empty;

      public void CallWebObject( string url ) => context.wjLoc = url;

      protected void WriteHtml( string html ) => HttpContext.Current.Response.Write(html);

      protected void flushBuffer( ) => HttpContext.Current.Response.Flush();
   }
}

namespace GeneXus.Http.Server
{
   public class GxHttpRequest
   {
      /// <summary>
      /// The context is ignored in this stub, unlike GeneXus, whose GxHttpRequest wraps the current
      /// HTTP request taken from that context.
      /// </summary>
      public GxHttpRequest( IGxContext context ) { }
   }
}

namespace GeneXus.Http.Client
{
}

namespace GeneXus.XML
{
}

namespace GXWebAction
{
}

namespace GeneXus.WebControls
{
   /// <summary>
   /// Empty in this stub, unlike the GeneXus web controls, which carry the properties and rendering
   /// of forms, user controls, grids, columns and rows.
   /// </summary>
   public class GXWebForm
   {
   }

   public class GXUserControl
   {
   }

   public class GXWebGrid
   {
      public GXWebGrid( IGxContext context ) { }
   }

   public class GXWebColumn
   {
   }

   public class GXWebRow
   {
   }
}
