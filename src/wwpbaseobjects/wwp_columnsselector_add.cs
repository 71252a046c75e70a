/*
 * Appends one column with the given name and visibility to the end of the selector's Columns list.
 * Nothing checks for an existing column of that name, so adding it twice gives two entries.
 */
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class wwp_columnsselector_add : GXProcedure
   {
      public wwp_columnsselector_add( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( ref SdtWWPColumnsSelector aP0_ColumnsSelector ,
                           string aP1_ColumnName ,
                           bool aP2_IsVisible )
      {
         AV8Column = new SdtWWPColumnsSelector_Column(context);
         AV8Column.gxTpr_Columnname = aP1_ColumnName;
         AV8Column.gxTpr_Isvisible = aP2_IsVisible;
         aP0_ColumnsSelector.gxTpr_Columns.Add(AV8Column);
      }

      public override void initialize( )
      {
      }

      private SdtWWPColumnsSelector_Column AV8Column ;
   }

}
