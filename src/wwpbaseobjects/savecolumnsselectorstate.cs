/*
 * Stores a columns selector state for the current user by handing the key and value unchanged to
 * savegridstate.
 */
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class savecolumnsselectorstate : GXProcedure
   {
      public savecolumnsselectorstate( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Key ,
                           string aP1_Value )
      {
         new savegridstate(context ).execute(  aP0_Key, aP1_Value) ;
      }

      public override void initialize( )
      {
      }
   }

}
