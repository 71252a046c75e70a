/*
 * Renders a fixed page titled No autorizado with a message saying the user may not access this
 * page. The page has no events and loads no data.
 */
using GeneXus.Application;
using GeneXus.Http;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class notauthorized : GXDataArea
   {
      public notauthorized( )
      {
         context = new GxContext(  );
         IsMain = true;
      }

      public override void initialize( )
      {
      }

      protected override void Start( )
      {
      }

      protected override void Render( )
      {
         WriteHeader("No autorizado");
         WriteHtml("<p>No tiene permiso para acceder a esta página.</p></body></html>");
      }
   }

}
