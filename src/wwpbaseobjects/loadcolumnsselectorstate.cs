/*
 * Reads a stored columns selector state by handing the key unchanged to loadgridstate, so it
 * returns the signed-in user's value for that key or an empty string.
 */
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class loadcolumnsselectorstate : GXProcedure
   {
      public loadcolumnsselectorstate( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Key ,
                           out string aP1_Value )
      {
         new loadgridstate(context ).execute(  aP0_Key, out  aP1_Value) ;
      }

      public override void initialize( )
      {
      }
   }

}
