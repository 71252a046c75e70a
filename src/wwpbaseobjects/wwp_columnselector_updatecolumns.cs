using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class wwp_columnselector_updatecolumns : GXProcedure
   {
      public wwp_columnselector_updatecolumns( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Copies the visibility of each stored column onto the column of the same name. The order
      /// of aP1_Columns is kept.
      /// </summary>
      public void execute( ref SdtWWPColumnsSelector aP0_StoredColumns ,
                           ref SdtWWPColumnsSelector aP1_Columns )
      {
         foreach ( SdtWWPColumnsSelector_Column AV8Stored in aP0_StoredColumns.gxTpr_Columns )
         {
            foreach ( SdtWWPColumnsSelector_Column AV9Column in aP1_Columns.gxTpr_Columns )
            {
               if ( StringUtil.StrCmp(AV8Stored.gxTpr_Columnname, AV9Column.gxTpr_Columnname) == 0 )
               {
                  AV9Column.gxTpr_Isvisible = AV8Stored.gxTpr_Isvisible;
               }
            }
         }
      }

      public override void initialize( )
      {
      }
   }

}
