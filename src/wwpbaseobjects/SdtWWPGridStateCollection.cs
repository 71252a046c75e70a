/*
 * Defines a list of named grid states, where each item pairs a title with a grid state string. The
 * constructor gives every new list an empty Items collection, so it can be filled or read at once.
 */
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class SdtWWPGridStateCollection : GxUserType
   {
      public SdtWWPGridStateCollection( IGxContext context ) : base(context)
      {
         gxTpr_Items = new GXBaseCollection<SdtWWPGridStateCollection_Item>( context, "Item", "");
      }

      public GXBaseCollection<SdtWWPGridStateCollection_Item> gxTpr_Items { get; set; }
   }

   public class SdtWWPGridStateCollection_Item : GxUserType
   {
      public SdtWWPGridStateCollection_Item( IGxContext context ) : base(context)
      {
      }

      public string gxTpr_Title { get; set; } = "";
      public string gxTpr_Gridstate { get; set; } = "";
   }

}
