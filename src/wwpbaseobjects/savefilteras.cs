/*
 * Start takes the calling list's program name from the query string. The ENTER event, wired to
 * E11022 by the event metadata, merges the session grid state into the user's stored filter sets
 * and saves them back through savegridstate. Render draws the name form, whose submit raises
 * ENTER.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using GeneXus.Application;
using GeneXus.Http;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   /// <summary>
   /// Stores the grid state that the calling list saved in the session as a filter set of the user,
   /// under the name given, then returns to the list. The query string names the list's program.
   /// </summary>
   public class savefilteras : GXDataArea, System.Web.SessionState.IRequiresSessionState
   {
      public savefilteras( )
      {
         context = new GxContext(  );
         IsMain = true;
      }

      public override void initialize( )
      {
         AV8FilterName = "";
         AV9Pgmname = "";
         AV10GridStateCollection = new SdtWWPGridStateCollection(context);
      }

      public override void InitializeDynEvents( )
      {
         setEventMetadata("ENTER","{handler:'E11022',iparms:[{av:'AV8FilterName',fld:'vFILTERNAME',pic:''}]");
         setEventMetadata("ENTER",",oparms:[]}");
      }

      protected override void Start( )
      {
         // Every non-word character is removed, so the query ?ClientesWW gives ClientesWW and ?a=b
         // gives ab.
         AV9Pgmname = Regex.Replace(HttpContext.Current.Request.Url.Query, "\\W", "");
      }

      protected void E11022( )
      {
         // A blank or all-space name stops here with a message, and nothing is saved.
         if ( String.IsNullOrEmpty(StringUtil.Trim( AV8FilterName)) )
         {
            GX_msglist.addItem("Ingrese el nombre del filtro");
            return;
         }
         AV10GridStateCollection.FromXml(new loadgridstate(context).executeUdp(  AV9Pgmname+"Filters"), null, "WWPGridStateCollection", "PortalCorredores");
         AV11Item = null;
         // The loop has no break, so the last item whose title equals the trimmed name wins.
         // Saving under an existing name overwrites that set's state instead of adding a second
         // entry.
         foreach ( SdtWWPGridStateCollection_Item AV12Item in AV10GridStateCollection.gxTpr_Items )
         {
            if ( StringUtil.StrCmp(AV12Item.gxTpr_Title, StringUtil.Trim( AV8FilterName)) == 0 )
            {
               AV11Item = AV12Item;
            }
         }
         if ( AV11Item == null )
         {
            AV11Item = new SdtWWPGridStateCollection_Item(context);
            AV11Item.gxTpr_Title = StringUtil.Trim( AV8FilterName);
            AV10GridStateCollection.gxTpr_Items.Add(AV11Item);
         }
         // For ClientesWW, the state is read from the session key ClientesWWGridState and the
         // collection is written under ClientesWWFilters.
         AV11Item.gxTpr_Gridstate = context.GetSession().Get(AV9Pgmname+"GridState");
         new savegridstate(context ).execute(  AV9Pgmname+"Filters", AV10GridStateCollection.ToXml(false, true, "WWPGridStateCollection", "PortalCorredores")) ;
         CallWebObject(AV9Pgmname.ToLower()+".aspx");
      }

      protected override void Render( )
      {
         WriteHeader("Guardar filtro como");
         WriteHtml("<form method=\"post\">Nombre "+Input("text", "vFILTERNAME", AV8FilterName)+"<button type=\"submit\" name=\"_EventName\" value=\"ENTER\">Guardar</button> <a href=\""+AV9Pgmname.ToLower()+".aspx\">Cancelar</a></form></body></html>");
      }

      private string AV8FilterName ;
      private string AV9Pgmname ;
      private SdtWWPGridStateCollection AV10GridStateCollection ;
      private SdtWWPGridStateCollection_Item AV11Item ;
   }

}
