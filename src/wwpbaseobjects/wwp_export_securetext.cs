using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class wwp_export_securetext : GXProcedure
   {
      public wwp_export_securetext( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// A text that a spreadsheet would run as a formula (starting with =, +, - or @) gets a
      /// leading apostrophe, so it stays plain text.
      /// </summary>
      public void execute( string aP0_Text ,
                           out string aP1_SecureText )
      {
         aP1_SecureText = ( aP0_Text.Length > 0 && "=+-@".IndexOf(aP0_Text[0]) >= 0 ) ? "'" + aP0_Text : aP0_Text;
      }

      public override void initialize( )
      {
      }
   }

}
