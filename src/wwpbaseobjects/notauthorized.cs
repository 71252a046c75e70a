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
         WriteHtml("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>No autorizado</title></head><body><h1>No autorizado</h1><p>No tiene permiso para acceder a esta página.</p></body></html>");
      }
   }

}
