/*
 * Tests mailwwexport in process against a fresh five-mail database that the constructor builds and
 * Dispose deletes. GridState serializes an order, a direction and filters the way the grid saves
 * them. Export puts that state in the session under MailWWGridState, optionally with a columns
 * selector that hides one column. It then runs the export and reads the workbook back as text
 * rows. Ids drops the filter lines and the header and keeps the Id column. The mails get Ids in
 * insertion order: u4=1, u2=2, u5=3, u1=4, u3=5.
 */
using System;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using GeneXus.Application;
using GeneXus.Programs;
using GeneXus.Programs.wwpbaseobjects;
using GeneXus.Resources;
using Xunit;

public class ExportTests : IDisposable
{
   /// <summary>
   /// Set by every Export and read after it by the first test. It is static because Export is
   /// static.
   /// </summary>
   static System.Drawing.Color headerColor;

   public ExportTests( )
   {
      Db.Create(
         Db.Mail("u4", "ana@x", "2026-01-01 10:00:00", "2026-01-06 10:00:00", "Hola", 3),
         Db.Mail("u2", "ana@y", "2026-01-03 09:00:00", "2026-01-03 09:30:00", "Factura", 0),
         Db.Mail("u5", "bob@x", "2026-01-02 08:30:00", "2026-01-05 08:30:00", "Otro", 1),
         Db.Mail("u1", "ana@z", "2026-01-04 12:15:00", "2026-01-04 13:00:00", "=SUM(A1)", 2),
         Db.Mail("u3", "ana@w", "2026-01-05 18:45:00", "2026-01-07 18:45:00", "Tarde", 9));
   }

   public void Dispose( ) => File.Delete(Config.Values["DatabaseFile"]);

   static string GridState( short orderedBy, bool dsc, params string[] filters )
   {
      var context = new GxContext();
      var state = new SdtWWPGridState(context) { gxTpr_Orderedby = orderedBy, gxTpr_Ordereddsc = dsc };
      foreach ( string f in filters )
      {
         string[] p = f.Split('|');
         // Each filter is "Name|Value|ValueTo|Operator", and missing parts become "" and 0. For
         // example, "LASTLINE|5||1" gives value 5, no upper end and operator 1, shown as "(<)" in
         // the sheet.
         state.gxTpr_Filtervalues.Add(new SdtWWPGridState_FilterValue(context) { gxTpr_Name = p[0], gxTpr_Value = p[1], gxTpr_Valueto = p.Length > 2 ? p[2] : "", gxTpr_Operator = p.Length > 3 ? short.Parse(p[3]) : (short)0 });
      }
      return state.ToXml(false, true, "WWPGridState", "PortalCorredores");
   }

   // Runs the export with the grid state in the session; returns the sheet's used rows as text, cells joined by "|".
   static string[] Export( string gridState, string hiddenColumn = null )
   {
      var context = new GxContext();
      context.GetSession().Set("MailWWGridState", gridState);
      if ( hiddenColumn != null )
      {
         var selector = new SdtWWPColumnsSelector(context);
         // The names must match the exported column titles. Every column but hiddenColumn is
         // marked visible.
         foreach ( string c in new[] { "Id", "UID", "From", "Sent", "Received", "Subject", "Tiene adjuntos" } )
            selector.gxTpr_Columns.Add(new SdtWWPColumnsSelector_Column(context) { gxTpr_Columnname = c, gxTpr_Isvisible = c != hiddenColumn });
         context.GetSession().Set("MailWWColumnsSelector", selector.ToXml(false, true, "WWPColumnsSelector", "PortalCorredores"));
      }
      new mailwwexport(context).execute(out string file, out string error);
      Assert.Equal("", error);
      string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
      using ( var book = new XLWorkbook(path) )
      {
         File.Delete(path);
         var sheet = book.Worksheet(1);
         // The cell holding "UID" is the header cell, so its font colour is the header colour.
         headerColor = sheet.CellsUsed(c => c.GetString() == "UID").First().Style.Font.FontColor.Color;
         // Reads rows 1 to the last used row, columns 1 to 7. A quote-prefixed cell shows a
         // leading "'". Trailing empty cells are trimmed, so a blank row becomes "".
         return Enumerable.Range(1, sheet.LastRowUsed().RowNumber()).Select(r => string.Join("|", sheet.Row(r).Cells(1, 7).Select(c => (c.Style.IncludeQuotePrefix ? "'" : "") + c.GetFormattedString())).TrimEnd('|')).ToArray();
      }
   }

   /// <summary>
   /// Skips everything up to and including the header row, then takes each row's first cell.
   /// </summary>
   static string[] Ids( string[] rows ) => rows.SkipWhile(r => ! r.StartsWith("Id|UID")).Skip(1).Select(r => r.Split('|')[0]).ToArray();

   [Fact]
   public void ExportWritesFiltersHeaderAndMatchingRowsInOrder( )
   {
      // LastLine < 5 drops u3 (9), From "ana" drops u5, and Ids 1..4 with Sent from 01/01/26 keep
      // u4, u2 and u1. Order 4 descending sorts by Sent: u1 (01-04), u2 (01-03), u4 (01-01).
      // "=SUM(A1)" comes back quote-prefixed, as text. u2, with LastLine 0, is the only "No".
      string[] rows = Export(GridState(4, true, "LASTLINE|5||1", "TFMAILID|1|4", "TFFROM|ana", "TFDATESENT|01/01/26 00:00"), "Received");
      Assert.Equal(new[] {
         "Tiene adjuntos (<)|5",
         "Id|1|Hasta|4",
         "From|ana",
         "Sent|01/01/26 00:00|Hasta",
         "",
         "Id|UID|From|Sent|Subject|Tiene adjuntos",
         "4|u1|ana@z|04/01/26 12:15|'=SUM(A1)|Si",
         "2|u2|ana@y|03/01/26 09:00|Factura|No",
         "1|u4|ana@x|01/01/26 10:00|Hola|Si" }, rows);
      Assert.Equal(System.Drawing.Color.Navy.ToArgb(), headerColor.ToArgb());
   }

   [Fact]
   public void UnauthorizedUserGetsNoFileAndIsRedirected( )
   {
      // Set before the context is made, so the export sees only WWOther and answers with a
      // redirect instead of a file.
      Config.Values["GrantedFunctionalityKeys"] = "WWOther";
      var context = new GxContext();
      new mailwwexport(context).execute(out string file, out string error);
      Assert.Equal("", file);
      Assert.Equal("wwpbaseobjects.notauthorized.aspx?MailWWExport", context.wjLoc);
   }

   [Fact]
   public void FailedOpenGivesNoFileAndTheError( )
   {
      string dir = AppDomain.CurrentDomain.BaseDirectory;
      // Fills the base directory with files named MailWWExport-0 to -9999 that are not workbooks.
      // The test then expects no file name and a non-empty error.
      string[] names = Enumerable.Range(0, 10000).Select(i => Path.Combine(dir, "MailWWExport-" + i + ".xlsx")).ToArray();
      foreach ( string n in names ) File.WriteAllText(n, "not a workbook");
      try
      {
         new mailwwexport(new GxContext()).execute(out string file, out string error);
         Assert.Equal("", file);
         Assert.NotEqual("", error);
      }
      finally { foreach ( string n in names ) File.Delete(n); }
   }

   [Fact]
   public void SelectedValueWinsOverTypedTextAndRangesOpenAtOneEnd( )
   {
      // From "bob" is typed and "ana@y" is selected, yet only u2 (Id 2) comes back, so the
      // selected value is the one used.
      Assert.Equal(new[] { "2" }, Ids(Export(GridState(2, false, "TFFROM|bob", "TFFROM_SEL|ana@y"))));
      // Sent from Jan 2 with Ids 0..4 drops u4 (Jan 1). Ascending Sent then gives u5 (3, Jan 2),
      // u2 (2, Jan 3), u1 (4, Jan 4); a 0 lower bound cuts nothing.
      Assert.Equal(new[] { "3", "2", "4" }, Ids(Export(GridState(4, false, "TFDATESENT|02/01/26 00:00", "TFMAILID|0|4"))));
      // With only an upper end, Jan 2 23:59, the filter keeps u4 (Jan 1) and u5 (Jan 2, 08:30).
      Assert.Equal(new[] { "1", "3" }, Ids(Export(GridState(2, false, "TFDATESENT||02/01/26 23:59"))));
      // A 0 upper end leaves the range open, so Ids from 4 give 5 and 4 in descending Id order.
      Assert.Equal(new[] { "5", "4" }, Ids(Export(GridState(2, true, "TFMAILID|4|0"))));
   }

   [Fact]
   public void OrderNumbersSortByTheirColumns( )
   {
      // Order 1 is UID: descending u5..u1 gives Ids 3,1,5,2,4.
      Assert.Equal(new[] { "3", "1", "5", "2", "4" }, Ids(Export(GridState(1, true))));
      // Order 3 is From: ana@w, ana@x, ana@y, ana@z, bob@x.
      Assert.Equal(new[] { "5", "1", "2", "4", "3" }, Ids(Export(GridState(3, false))));
      // Order 5 is Received: Jan 3 (u2) through Jan 7 (u3).
      Assert.Equal(new[] { "2", "4", "3", "1", "5" }, Ids(Export(GridState(5, false))));
      // Order 6 is Subject, compared so that "=SUM(A1)" sorts ahead of the letters.
      Assert.Equal(new[] { "4", "2", "1", "3", "5" }, Ids(Export(GridState(6, false))));
   }
}
