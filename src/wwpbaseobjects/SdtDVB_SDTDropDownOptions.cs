/*
 * Two plain record types: an empty title-settings icons type, and a drop-down item with a title
 * and an event key, both empty strings by default.
 */
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class SdtDVB_SDTDropDownOptionsTitleSettingsIcons : GxUserType
   {
      public SdtDVB_SDTDropDownOptionsTitleSettingsIcons( IGxContext context ) : base(context)
      {
      }
   }

   public class SdtDVB_SDTDropDownOptionsData_Item : GxUserType
   {
      public SdtDVB_SDTDropDownOptionsData_Item( IGxContext context ) : base(context)
      {
      }

      public string gxTpr_Title { get; set; } = "";
      public string gxTpr_Eventkey { get; set; } = "";
   }

}
