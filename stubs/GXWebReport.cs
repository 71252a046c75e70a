// Stand-in for the GeneXus report writer (not rebuilt here): a report is an ASP.NET handler that draws its
// text on PDF pages through PDFsharp, with Debian's DejaVu fonts, and answers the request with the PDF.
using System.IO;
using System.Web;
using System.Web.SessionState;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace GeneXus.Procedure
{
   public abstract class GXWebReport : GXProcedure, IHttpHandler, IRequiresSessionState
   {
      PdfDocument document = new PdfDocument();
      XGraphics graphics;
      public bool IsReusable => false;
      public abstract void execute( );

      static GXWebReport( )
      {
         GlobalFontSettings.FontResolver = new DejaVuFontResolver();
      }

      public void ProcessRequest( HttpContext httpContext )
      {
         execute();
         if ( ! string.IsNullOrEmpty(context.wjLoc) )
         {
            httpContext.Response.Redirect(context.wjLoc, false);
            return;
         }
         httpContext.Response.ContentType = "application/pdf";
         var pdf = new MemoryStream();
         document.Save(pdf, false);
         httpContext.Response.BinaryWrite(pdf.ToArray());
      }

      protected void GxStartPage( )
      {
         graphics?.Dispose();
         graphics = XGraphics.FromPdfPage(document.AddPage());
      }

      protected void GxDrawText( string text, double left, double top, bool bold )
      {
         graphics.DrawString(text, new XFont("DejaVu Sans", 8, bold ? XFontStyleEx.Bold : XFontStyleEx.Regular), XBrushes.Black, left, top);
      }
   }

   class DejaVuFontResolver : IFontResolver
   {
      public FontResolverInfo ResolveTypeface( string familyName, bool bold, bool italic ) => new FontResolverInfo(bold ? "DejaVuSans-Bold" : "DejaVuSans");
      public byte[] GetFont( string faceName ) => File.ReadAllBytes("/usr/share/fonts/truetype/dejavu/" + faceName + ".ttf");
   }
}
