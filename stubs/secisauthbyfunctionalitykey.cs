// Stand-in for the sign-in service's permission check (not rebuilt here): the functionality keys granted,
// and the signed-in user, come from the settings GrantedFunctionalityKeys and SignedInUser.
using System.Linq;
using GeneXus.Application;
using GeneXus.Procedure;
using GeneXus.Resources;

namespace GeneXus.Programs.wwpbaseobjects
{
   public class secisauthbyfunctionalitykey : GXProcedure
   {
      public secisauthbyfunctionalitykey( IGxContext context )
      {
         this.context = context;
      }

      public static string SignedInUser => Config.GetValue("SignedInUser");

      public void execute( string aP0_FunctionalityKey, out bool aP1_IsAuthorized )
      {
         aP1_IsAuthorized = Config.GetValue("GrantedFunctionalityKeys").Split(',').Select(k => k.Trim()).Contains(aP0_FunctionalityKey);
      }

      public override void initialize( )
      {
      }
   }
}
