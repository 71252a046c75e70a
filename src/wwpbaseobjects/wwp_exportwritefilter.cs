using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class wwp_exportwritefilter : GXProcedure
   {
      public wwp_exportwritefilter( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Each filter takes one line: a filter starts a new line when its cell is already written,
      /// so the "Hasta" part of a range stays on the line of its start.
      /// </summary>
      public void execute( ref GeneXus.Office.ExcelDocumentI aP0_ExcelDocument ,
                           bool aP1_Bold ,
                           ref short aP2_CellRow ,
                           short aP3_Column ,
                           string aP4_Description )
      {
         if ( ! string.IsNullOrEmpty(aP0_ExcelDocument.get_Cells(aP2_CellRow, aP3_Column, 1, 1).Text) )
         {
            aP2_CellRow = (short)(aP2_CellRow+1);
         }
         aP0_ExcelDocument.get_Cells(aP2_CellRow, aP3_Column, 1, 1).Text = context.GetMessage( aP4_Description, "");
         aP0_ExcelDocument.get_Cells(aP2_CellRow, aP3_Column, 1, 1).Bold = (aP1_Bold ? 1 : 0);
      }

      public override void initialize( )
      {
      }
   }

}
