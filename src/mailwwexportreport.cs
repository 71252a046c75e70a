/*
 * Draws the Mail list as a PDF report. After the WWMail authorization check, S201 loads the
 * filters and order from the grid state, S131 prints the active filters, S141 settles the visible
 * columns and prints their titles, and S161 prints one line per mail read through cursor P006B2.
 * The order matters: S201 sets the filter fields that S131 and S161 read, and S141 fills
 * AV34ColumnsSelector before S191 uses it for every row. Gx_line is the shared vertical position;
 * each printing step advances it by 12 and a new page resets it to 40.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   /// <summary>
   /// The list as a PDF: the filters, the visible columns and the mails, filtered and ordered as the
   /// grid state says, read through mailwwexport's cursor P006B2.
   /// </summary>
   public class mailwwexportreport : GXWebReport
   {
      public mailwwexportreport( )
      {
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
      }

      public override void execute( )
      {
         // initialize must run first, because it creates the session, the grid state, both column
         // selectors and the pr_default that the later steps use.
         initialize();
         executePrivate();
      }

      void executePrivate( )
      {
         new GeneXus.Programs.wwpbaseobjects.secisauthbyfunctionalitykey(context ).execute(  "WWMail", out  AV8IsAuthorized) ;
         if ( ! AV8IsAuthorized )
         {
            // The redirect carries the program name set in initialize. cleanup then closes
            // connections, and no page is started.
            CallWebObject("wwpbaseobjects.notauthorized.aspx?" + GXUtil.UrlEncode(StringUtil.RTrim(AV68Pgmname)));
            context.wjLocDisableFrm = 1;
            cleanup();
            return;
         }
         GxStartPage();
         // The title is drawn at 40, and the first filter line follows at 52.
         Gx_line = 40;
         GxDrawText("Mail", 20, Gx_line, true);
         Gx_line = Gx_line+12;
         S201 ();
         S131 ();
         S141 ();
         S161 ();
         cleanup();
      }

      /// <summary>
      /// One line per active filter; a selected value (_Sel) is printed instead of the typed text.
      /// </summary>
      protected void S131( )
      {
         if ( ! (0==AV65LastLine) )
         {
            // The operator picks the symbol, clamped by Math.Min, so 0 gives ">", 1 gives "<" and
            // 2 or more gives "=". For operator 1 and a LastLine of 3, the line reads "Tiene
            // adjuntos (<)" then "3". A LastLine of 0 prints nothing.
            S171( new string[] {"Tiene adjuntos ("+new string[] {">", "<", "="}[Math.Min((int)AV64LastLineOperator, 2)]+")", StringUtil.Trim( StringUtil.Str( AV65LastLine, 18, 0))}, true);
         }
         // A range prints when either bound is set, and it shows both bounds. The date ranges
         // below treat DateTime.MinValue as unset in the same way.
         if ( ! ( (0==AV45TFMailId) && (0==AV46TFMailId_To) ) )
         {
            S171( new string[] {"Id", StringUtil.Trim( StringUtil.Str( AV45TFMailId, 18, 0)), "Hasta", StringUtil.Trim( StringUtil.Str( AV46TFMailId_To, 18, 0))}, true);
         }
         S181( "UID", AV48TFMailUID_Sel, AV47TFMailUID);
         S181( "From", AV50TFFrom_Sel, AV49TFFrom);
         if ( ! ( (DateTime.MinValue==AV51TFDateSent) && (DateTime.MinValue==AV52TFDateSent_To) ) )
         {
            S171( new string[] {"Sent", context.localUtil.TToC( AV51TFDateSent, 8, 5, 0, 3, "/", ":", " "), "Hasta", context.localUtil.TToC( AV52TFDateSent_To, 8, 5, 0, 3, "/", ":", " ")}, true);
         }
         if ( ! ( (DateTime.MinValue==AV53TFDateReceived) && (DateTime.MinValue==AV54TFDateReceived_To) ) )
         {
            S171( new string[] {"Received", context.localUtil.TToC( AV53TFDateReceived, 8, 5, 0, 3, "/", ":", " "), "Hasta", context.localUtil.TToC( AV54TFDateReceived_To, 8, 5, 0, 3, "/", ":", " ")}, true);
         }
         S181( "Subject", AV56TFSubject_Sel, AV55TFSubject);
         // A blank line separates the filters from the column header.
         Gx_line = Gx_line+12;
      }

      protected void S181( string sDescription ,
                           string sSelected ,
                           string sText )
      {
         // RTrim makes a value of spaces count as empty, so the line prints only if either value
         // has visible text. With sSelected "abc" and sText "ab", the line shows "abc".
         if ( ! String.IsNullOrEmpty(StringUtil.RTrim( sSelected)) || ! String.IsNullOrEmpty(StringUtil.RTrim( sText)) )
         {
            S171( new string[] {sDescription, (String.IsNullOrEmpty(StringUtil.RTrim( sSelected)) ? sText : sSelected)}, true);
         }
      }

      /// <summary>
      /// Prints a line, its first cell in bold when asked, on a new page when this one is full.
      /// </summary>
      protected void S171( string[] sCells ,
                           bool bBoldFirst )
      {
         // The page check comes before drawing, so a line at exactly 800 still prints on the
         // current page and the next one moves to a new page at 40.
         if ( Gx_line > 800 )
         {
            GxStartPage();
            Gx_line = 40;
         }
         for ( int i = 0 ; i < sCells.Length ; i++ )
         {
            // Cells sit 80 apart starting from x 20, so the third cell (i = 2) starts at 180. Only
            // cell 0 can be bold.
            GxDrawText(sCells[i], 20+i*80, Gx_line, bBoldFirst && ( i == 0 ));
         }
         Gx_line = Gx_line+12;
      }

      /// <summary>
      /// The header of the visible columns: the session's columns selector, else every column with the
      /// user's stored layout applied.
      /// </summary>
      protected void S141( )
      {
         // An empty session value means there is no selector state. In that case every title is
         // added as a visible column, and the stored layout, if any, is passed with that fresh
         // selector to wwp_columnselector_updatecolumns.
         AV37ColumnsSelectorXML = AV30Session.Get("MailWWColumnsSelector");
         if ( StringUtil.StrCmp(AV37ColumnsSelectorXML, "") == 0 )
         {
            foreach ( string sColumnName in ColumnTitles )
            {
               new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV34ColumnsSelector, sColumnName, true) ;
            }
            // When the stored XML also comes back empty, the selector keeps every column visible
            // as added.
            new GeneXus.Programs.wwpbaseobjects.loadcolumnsselectorstate(context ).execute(  "MailWWColumnsSelector", out  AV37ColumnsSelectorXML) ;
            if ( StringUtil.StrCmp(AV37ColumnsSelectorXML, "") != 0 )
            {
               AV35ColumnsSelectorAux.FromXml(AV37ColumnsSelectorXML, null, "WWPColumnsSelector", "PortalCorredores");
               new GeneXus.Programs.wwpbaseobjects.wwp_columnselector_updatecolumns(context ).execute( ref  AV35ColumnsSelectorAux, ref  AV34ColumnsSelector) ;
            }
         }
         else
         {
            AV34ColumnsSelector.FromXml(AV37ColumnsSelectorXML, null, "WWPColumnsSelector", "PortalCorredores");
         }
         // The titles go through S191 like the rows, so hidden columns are left out of the header
         // too.
         S191( ColumnTitles, true);
      }

      /// <summary>
      /// Prints the cells of the visible columns, by the selector's positions 1 to 7, packed to the left.
      /// </summary>
      protected void S191( string[] sCells ,
                           bool bBold )
      {
         if ( Gx_line > 800 )
         {
            GxStartPage();
            Gx_line = 40;
         }
         // AV42ColumnPosition sums the widths of the columns drawn so far, so hidden columns leave
         // no gap. With Id and UID hidden, From is drawn at x 20 and Sent at 130.
         AV42ColumnPosition = 0;
         for ( int i = 0 ; i < ColumnTitles.Length ; i++ )
         {
            // Item is 1-based, so the selector must have at least 7 columns. sCells must hold one
            // cell per title, in ColumnTitles order.
            if ( AV34ColumnsSelector.gxTpr_Columns.Item(i+1).gxTpr_Isvisible )
            {
               GxDrawText(sCells[i], 20+AV42ColumnPosition, Gx_line, bBold);
               AV42ColumnPosition = AV42ColumnPosition+ColumnWidths[i];
            }
         }
         Gx_line = Gx_line+12;
      }

      protected void S161( )
      {
         // dynParam passes the filter values, the record fields and the order as the constraints
         // from which the P006B2 statement is built. execute then binds LastLine three times, the
         // Id range, each text filter after RTrim with a trailing % appended, the selected values
         // and the date ranges.
         pr_default.dynParam(0, new Object[]{ new Object[]{
                                              AV64LastLineOperator ,
                                              AV65LastLine ,
                                              AV45TFMailId ,
                                              AV46TFMailId_To ,
                                              AV48TFMailUID_Sel ,
                                              AV47TFMailUID ,
                                              AV50TFFrom_Sel ,
                                              AV49TFFrom ,
                                              AV51TFDateSent ,
                                              AV52TFDateSent_To ,
                                              AV53TFDateReceived ,
                                              AV54TFDateReceived_To ,
                                              AV56TFSubject_Sel ,
                                              AV55TFSubject ,
                                              A308LastLine ,
                                              A296MailId ,
                                              A297MailUID ,
                                              A298From ,
                                              A299DateSent ,
                                              A300DateReceived ,
                                              A301Subject ,
                                              AV16OrderedBy ,
                                              AV17OrderedDsc } ,
                                              new int[]{
                                              }
         });
         /* Using cursor P006B2 */
         pr_default.execute(0, new Object[] {AV65LastLine, AV65LastLine, AV65LastLine, AV45TFMailId, AV46TFMailId_To, StringUtil.Concat( StringUtil.RTrim( AV47TFMailUID), "%", ""), AV48TFMailUID_Sel, StringUtil.Concat( StringUtil.RTrim( AV49TFFrom), "%", ""), AV50TFFrom_Sel, AV51TFDateSent, AV52TFDateSent_To, AV53TFDateReceived, AV54TFDateReceived_To, StringUtil.Concat( StringUtil.RTrim( AV55TFSubject), "%", ""), AV56TFSubject_Sel});
         // Rows are printed until the cursor reports status 101 after a readNext. Each row passes
         // seven cells in ColumnTitles order, with "Si" when LastLine is above 0 and "No" for 0 or
         // less.
         while ( (pr_default.getStatus(0) != 101) )
         {
            S191( new string[] {StringUtil.Trim( StringUtil.Str( P006B2_A296MailId[0], 18, 0)), P006B2_A297MailUID[0], P006B2_A298From[0], context.localUtil.TToC( P006B2_A299DateSent[0], 8, 5, 0, 3, "/", ":", " "), context.localUtil.TToC( P006B2_A300DateReceived[0], 8, 5, 0, 3, "/", ":", " "), P006B2_A301Subject[0], ((P006B2_A308LastLine[0] > 0) ? "Si" : "No")}, false);
            pr_default.readNext(0);
         }
         pr_default.close(0);
      }

      /// <summary>
      /// The grid state of the session wins; the stored one is used when the session has none.
      /// </summary>
      protected void S201( )
      {
         // The session state wins, and loadgridstate supplies the stored one only when the session
         // value is empty.
         GXt_char3 = AV30Session.Get("MailWWGridState");
         if ( StringUtil.StrCmp(GXt_char3, "") == 0 )
         {
            GXt_char3 = new GeneXus.Programs.wwpbaseobjects.loadgridstate(context).executeUdp(  "MailWWGridState");
         }
         AV32GridState.FromXml(GXt_char3, null, "WWPGridState", "PortalCorredores");
         // The order is not printed; it reaches P006B2 only through dynParam in S161.
         AV16OrderedBy = AV32GridState.gxTpr_Orderedby;
         AV17OrderedDsc = AV32GridState.gxTpr_Ordereddsc;
         // Filters are matched by name; unknown names are skipped, and a repeated name keeps the
         // last one's value. Range filters read Value as the lower bound and Valueto as the upper.
         // Numbers are parsed with "." as the decimal separator, and dates with CToT.
         foreach ( GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_FilterValue AV33GridStateFilterValue in AV32GridState.gxTpr_Filtervalues )
         {
            if ( StringUtil.StrCmp(AV33GridStateFilterValue.gxTpr_Name, "LASTLINE") == 0 )
            {
               AV65LastLine = (long)(NumberUtil.Val( AV33GridStateFilterValue.gxTpr_Value, "."));
               AV64LastLineOperator = AV33GridStateFilterValue.gxTpr_Operator;
            }
            else if ( StringUtil.StrCmp(AV33GridStateFilterValue.gxTpr_Name, "TFMAILID") == 0 )
            {
               AV45TFMailId = (long)(NumberUtil.Val( AV33GridStateFilterValue.gxTpr_Value, "."));
               AV46TFMailId_To = (long)(NumberUtil.Val( AV33GridStateFilterValue.gxTpr_Valueto, "."));
            }
            else if ( StringUtil.StrCmp(AV33GridStateFilterValue.gxTpr_Name, "TFMAILUID") == 0 )
            {
               AV47TFMailUID = AV33GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV33GridStateFilterValue.gxTpr_Name, "TFMAILUID_SEL") == 0 )
            {
               AV48TFMailUID_Sel = AV33GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV33GridStateFilterValue.gxTpr_Name, "TFFROM") == 0 )
            {
               AV49TFFrom = AV33GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV33GridStateFilterValue.gxTpr_Name, "TFFROM_SEL") == 0 )
            {
               AV50TFFrom_Sel = AV33GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV33GridStateFilterValue.gxTpr_Name, "TFDATESENT") == 0 )
            {
               AV51TFDateSent = context.localUtil.CToT( AV33GridStateFilterValue.gxTpr_Value, 2);
               AV52TFDateSent_To = context.localUtil.CToT( AV33GridStateFilterValue.gxTpr_Valueto, 2);
            }
            else if ( StringUtil.StrCmp(AV33GridStateFilterValue.gxTpr_Name, "TFDATERECEIVED") == 0 )
            {
               AV53TFDateReceived = context.localUtil.CToT( AV33GridStateFilterValue.gxTpr_Value, 2);
               AV54TFDateReceived_To = context.localUtil.CToT( AV33GridStateFilterValue.gxTpr_Valueto, 2);
            }
            else if ( StringUtil.StrCmp(AV33GridStateFilterValue.gxTpr_Name, "TFSUBJECT") == 0 )
            {
               AV55TFSubject = AV33GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV33GridStateFilterValue.gxTpr_Name, "TFSUBJECT_SEL") == 0 )
            {
               AV56TFSubject_Sel = AV33GridStateFilterValue.gxTpr_Value;
            }
         }
      }

      public override void cleanup( )
      {
         // The constructor sets IsMain to true, so a report run on its own closes its connections
         // here.
         if ( IsMain )
         {
            context.CloseConnections();
         }
      }

      public override void initialize( )
      {
         // AV68Pgmname is the name sent with the not-authorized redirect.
         AV68Pgmname = "MailWWExportReport";
         AV47TFMailUID = "";
         AV48TFMailUID_Sel = "";
         AV49TFFrom = "";
         AV50TFFrom_Sel = "";
         AV51TFDateSent = DateTime.MinValue;
         AV52TFDateSent_To = DateTime.MinValue;
         AV53TFDateReceived = DateTime.MinValue;
         AV54TFDateReceived_To = DateTime.MinValue;
         AV55TFSubject = "";
         AV56TFSubject_Sel = "";
         A297MailUID = "";
         A298From = "";
         A299DateSent = DateTime.MinValue;
         A300DateReceived = DateTime.MinValue;
         A301Subject = "";
         GXt_char3 = "";
         AV37ColumnsSelectorXML = "";
         AV30Session = context.GetSession();
         AV32GridState = new GeneXus.Programs.wwpbaseobjects.SdtWWPGridState(context);
         AV34ColumnsSelector = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
         AV35ColumnsSelectorAux = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
         P006B2_A301Subject = new string[] {""} ;
         P006B2_n301Subject = new bool[] {false} ;
         P006B2_A300DateReceived = new DateTime[] {DateTime.MinValue} ;
         P006B2_n300DateReceived = new bool[] {false} ;
         P006B2_A299DateSent = new DateTime[] {DateTime.MinValue} ;
         P006B2_n299DateSent = new bool[] {false} ;
         P006B2_A298From = new string[] {""} ;
         P006B2_n298From = new bool[] {false} ;
         P006B2_A297MailUID = new string[] {""} ;
         P006B2_n297MailUID = new bool[] {false} ;
         P006B2_A296MailId = new long[1] ;
         P006B2_A308LastLine = new long[1] ;
         P006B2_n308LastLine = new bool[] {false} ;
         // Positions in this buffer list are the buf indices that getResults writes for P006B2. 0
         // is Subject and 1 its null flag, and so on, through 10 for MailId and 11 and 12 for
         // LastLine and its flag; MailId has no flag.
         pr_default = new DataStoreProvider(context, new mailwwexport__default(),
            new Object[][] {
                new Object[] {
               P006B2_A301Subject, P006B2_n301Subject, P006B2_A300DateReceived, P006B2_n300DateReceived, P006B2_A299DateSent, P006B2_n299DateSent, P006B2_A298From, P006B2_n298From, P006B2_A297MailUID, P006B2_n297MailUID,
               P006B2_A296MailId, P006B2_A308LastLine, P006B2_n308LastLine
               }
            }
         );
         context.Gx_err = 0;
      }

      /// <summary>
      /// ColumnTitles and ColumnWidths are parallel arrays of seven entries. The titles name the
      /// selector columns and head the report; the widths are how far S191 moves right after each
      /// visible column.
      /// </summary>
      private static readonly string[] ColumnTitles = new string[] {"Id", "UID", "From", "Sent", "Received", "Subject", "Tiene adjuntos"};
      private static readonly int[] ColumnWidths = new int[] {30, 60, 110, 70, 70, 150, 60};
      private short AV64LastLineOperator ;
      private short AV16OrderedBy ;
      private int Gx_line ;
      private long AV42ColumnPosition ;
      private long AV65LastLine ;
      private long AV45TFMailId ;
      private long AV46TFMailId_To ;
      private long A308LastLine ;
      private long A296MailId ;
      private bool AV8IsAuthorized ;
      private bool AV17OrderedDsc ;
      private string AV68Pgmname ;
      private string GXt_char3 ;
      private string AV37ColumnsSelectorXML ;
      private string AV47TFMailUID ;
      private string AV48TFMailUID_Sel ;
      private string AV49TFFrom ;
      private string AV50TFFrom_Sel ;
      private string AV55TFSubject ;
      private string AV56TFSubject_Sel ;
      private string A297MailUID ;
      private string A298From ;
      private string A301Subject ;
      private DateTime AV51TFDateSent ;
      private DateTime AV52TFDateSent_To ;
      private DateTime AV53TFDateReceived ;
      private DateTime AV54TFDateReceived_To ;
      private DateTime A299DateSent ;
      private DateTime A300DateReceived ;
      private IGxSession AV30Session ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      private string[] P006B2_A301Subject ;
      private bool[] P006B2_n301Subject ;
      private DateTime[] P006B2_A300DateReceived ;
      private bool[] P006B2_n300DateReceived ;
      private DateTime[] P006B2_A299DateSent ;
      private bool[] P006B2_n299DateSent ;
      private string[] P006B2_A298From ;
      private bool[] P006B2_n298From ;
      private string[] P006B2_A297MailUID ;
      private bool[] P006B2_n297MailUID ;
      private long[] P006B2_A296MailId ;
      private long[] P006B2_A308LastLine ;
      private bool[] P006B2_n308LastLine ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPGridState AV32GridState ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector AV34ColumnsSelector ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector AV35ColumnsSelectorAux ;
   }

}
