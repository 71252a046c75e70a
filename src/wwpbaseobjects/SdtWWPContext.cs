/*
 * Holds a user name, an empty string by default, as a GxUserType record.
 */
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class SdtWWPContext : GxUserType
   {
      public SdtWWPContext( IGxContext context ) : base(context)
      {
      }

      public string gxTpr_Username { get; set; } = "";
   }

}
