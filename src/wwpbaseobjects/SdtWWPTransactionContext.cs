/*
 * Holds two strings that name the calling object and the caller's URL, both empty until set.
 */
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class SdtWWPTransactionContext : GxUserType
   {
      public SdtWWPTransactionContext( IGxContext context ) : base(context)
      {
      }

      public string gxTpr_Callerobject { get; set; } = "";
      public string gxTpr_Callerurl { get; set; } = "";
   }

}
