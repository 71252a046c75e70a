/*
 * Reads the XML stored under the key through loadgridstate and parses it into a grid state
 * collection. Each item then becomes a drop-down option through S111, which appends to the list
 * that execute returns.
 */
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class loadsavedfilters : GXProcedure
   {
      public loadsavedfilters( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// The manage filters options: clean, save, then each filter set stored for the user under the key.
      /// </summary>
      public void execute( string aP0_Key ,
                           out GXBaseCollection<SdtDVB_SDTDropDownOptionsData_Item> aP1_Options )
      {
         AV8Options = new GXBaseCollection<SdtDVB_SDTDropDownOptionsData_Item>( context, "Item", "");
         AV9GridStateCollection = new SdtWWPGridStateCollection(context);
         S111( "Limpiar filtros", "<#Clean#>");
         S111( "Guardar filtro como...", "<#Save#>");
         // savefilteras stores its sets under the program name plus Filters, so the key must have
         // that form to list them here.
         AV9GridStateCollection.FromXml(new loadgridstate(context).executeUdp(  aP0_Key), null, "WWPGridStateCollection", "PortalCorredores");
         foreach ( SdtWWPGridStateCollection_Item AV10Item in AV9GridStateCollection.gxTpr_Items )
         {
            // The event key carries the title, so a filter titled Activos gives the key
            // <#Load#>Activos.
            S111( AV10Item.gxTpr_Title, "<#Load#>"+AV10Item.gxTpr_Title);
         }
         aP1_Options = AV8Options;
      }

      protected void S111( string sTitle ,
                           string sEventKey )
      {
         // A new item on every call keeps the options separate objects, even though the AV11Option
         // field is reused.
         AV11Option = new SdtDVB_SDTDropDownOptionsData_Item(context);
         AV11Option.gxTpr_Title = sTitle;
         AV11Option.gxTpr_Eventkey = sEventKey;
         AV8Options.Add(AV11Option);
      }

      public override void initialize( )
      {
      }

      private GXBaseCollection<SdtDVB_SDTDropDownOptionsData_Item> AV8Options ;
      private SdtDVB_SDTDropDownOptionsData_Item AV11Option ;
      private SdtWWPGridStateCollection AV9GridStateCollection ;
   }

}
