/*
 * A columns selector is a collection of columns, each with a name, a display name and a visibility
 * flag. The report reads Isvisible by 1-based position through Item.
 */
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class SdtWWPColumnsSelector : GxUserType
   {
      public SdtWWPColumnsSelector( IGxContext context ) : base(context)
      {
         // The collection is created here, so gxTpr_Columns is never null on a new selector.
         gxTpr_Columns = new GXBaseCollection<SdtWWPColumnsSelector_Column>( context, "Column", "");
      }

      public GXBaseCollection<SdtWWPColumnsSelector_Column> gxTpr_Columns { get; set; }
   }

   public class SdtWWPColumnsSelector_Column : GxUserType
   {
      public SdtWWPColumnsSelector_Column( IGxContext context ) : base(context)
      {
      }

      public string gxTpr_Columnname { get; set; } = "";
      public string gxTpr_Displayname { get; set; } = "";
      public bool gxTpr_Isvisible { get; set; }
   }

}
