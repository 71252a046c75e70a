/*
 * Builds a fresh SdtWWPContext on each call and fills only its user name, taken from
 * secisauthbyfunctionalitykey.SignedInUser. loadgridstate and savegridstate use this name to key
 * their rows.
 */
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class loadwwpcontext : GXProcedure
   {
      public loadwwpcontext( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( out SdtWWPContext aP0_WWPContext )
      {
         initialize();
         AV8WWPContext.gxTpr_Username = secisauthbyfunctionalitykey.SignedInUser;
         aP0_WWPContext = AV8WWPContext;
      }

      public override void initialize( )
      {
         AV8WWPContext = new SdtWWPContext(context);
      }

      private SdtWWPContext AV8WWPContext ;
   }

}
