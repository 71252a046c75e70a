// Stand-in for the GeneXus runtime's Excel document (not rebuilt here): hands on to ClosedXML.
using System;
using System.IO;
using ClosedXML.Excel;
using GeneXus.Application;

namespace GeneXus.Office
{
   public class ExcelDocumentI
   {
      XLWorkbook book;
      IXLWorksheet sheet;
      string path;
      internal string dateFormat = "dd/mm/yy hh:mm";
      public short ErrCode;
      public string ErrDescription = "";

      public short Open( string fileName )
      {
         try
         {
            path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, fileName);
            if ( ! Directory.Exists(Path.GetDirectoryName(path)) ) throw new DirectoryNotFoundException("No existe la carpeta de " + path);
            book = File.Exists(path) ? new XLWorkbook(path) : new XLWorkbook();
            sheet = book.Worksheets.Count > 0 ? book.Worksheet(1) : book.AddWorksheet("Sheet1");
            return Ok();
         }
         catch ( Exception e ) { return Fail(e); }
      }

      short Ok( )
      {
         ErrCode = 0;
         ErrDescription = "";
         return 0;
      }

      short Fail( Exception e )
      {
         ErrCode = 1;
         ErrDescription = e.Message;
         return 1;
      }

      public void Clear( ) => sheet.Clear();

      public short Save( )
      {
         try { book.SaveAs(path); return Ok(); }
         catch ( Exception e ) { return Fail(e); }
      }

      public void Close( )
      {
         book?.Dispose();
         book = null;
      }

      public void SetDateFormat( IGxContext context, int dateLength, int timeLength, int ampm, int dateFormat, string dateSeparator, string timeSeparator, string separator )
      {
         this.dateFormat = LocalUtil.DateFormat(dateLength, timeLength, dateSeparator, timeSeparator, separator).ToLowerInvariant();
      }

      /// <summary>
      /// height and width are ignored, so this stub always returns the single cell at row and
      /// column, whereas the GeneXus runtime returns a range of that size.
      /// </summary>
      public ExcelCells get_Cells( int row, int column, int height, int width ) => new ExcelCells(this, sheet.Cell(row, column));
   }

   public class ExcelCells
   {
      ExcelDocumentI document;
      IXLCell cell;
      internal ExcelCells( ExcelDocumentI document, IXLCell cell )
      {
         this.document = document;
         this.cell = cell;
      }
      public string Text { get => cell.GetString(); set => cell.Value = value; }
      public double Number { set => cell.Value = value; }
      public DateTime Date
      {
         set {
            cell.Value = (value == DateTime.MinValue) ? Blank.Value : (XLCellValue)value;
            cell.Style.DateFormat.Format = document.dateFormat;
         }
      }
      public int Bold { set => cell.Style.Font.Bold = value != 0; }
      // Excel's colour index n (1 to 56) stands at n+7 in ClosedXML's indexed palette.
      public int Color { set => cell.Style.Font.FontColor = XLColor.FromIndex(value + 7); }
   }
}
