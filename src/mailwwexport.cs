/*
 * Builds an .xlsx export of the mail list grid for the current user. After an authorization check,
 * it opens a spreadsheet with a random file name and restores the grid's saved filters and sort
 * order from the session or from stored state. It then writes the active filters at the top, a
 * bold header row for the visible columns, and one row per record read from the filtered cursor,
 * and finally saves and closes the file. executePrivate runs the steps in a fixed order, and they
 * share the document, the current row counter and the filter fields. A spreadsheet error after
 * opening or after saving sets returnInSub, which stops the chain, empties the file name and puts
 * the error text in the error output.
 */
using System;
using System.Threading;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   /// <summary>
   /// Procedure exposing the export through execute (in-line), executeUdp (error text as return
   /// value) and executeSubmit (queued on a pool thread).
   /// </summary>
   public class mailwwexport : GXProcedure
   {
      /// <summary>
      /// Standalone constructor: it creates and owns its own context, so IsMain is true and cleanup
      /// will close that context's connections.
      /// </summary>
      public mailwwexport( )
      {
         // Data stores must be loaded into the new context before the named stores below can be
         // looked up.
         context = new GxContext( );
         DataStoreUtil.LoadDataStores( context);
         dsSC3 = context.GetDataStore("SC3");
         dsSOF = context.GetDataStore("SOF");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      /// <summary>
      /// Constructor used when called from another program; it shares the caller's context, and
      /// IsMain false keeps cleanup from closing the caller's connections.
      /// </summary>
      public mailwwexport( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsSC3 = context.GetDataStore("SC3");
         dsSOF = context.GetDataStore("SOF");
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// Runs the export synchronously; on success Filename holds the generated .xlsx name and
      /// ErrorMessage is empty, and on a spreadsheet error Filename is empty and ErrorMessage holds
      /// the document's error description.
      /// </summary>
      public void execute( out string aP0_Filename ,
                           out string aP1_ErrorMessage )
      {
         // Outputs are reset first so a run that stops early, such as an unauthorized user,
         // returns empty strings rather than values from an earlier call.
         this.AV11Filename = "" ;
         this.AV12ErrorMessage = "" ;
         // initialize must run before executePrivate because it creates the document, session,
         // selectors and cursor provider that every step uses.
         initialize();
         executePrivate();
         aP0_Filename=this.AV11Filename;
         aP1_ErrorMessage=this.AV12ErrorMessage;
      }

      /// <summary>
      /// Same as execute, but hands back the error message as the return value; an empty string
      /// means the file was written.
      /// </summary>
      public string executeUdp( out string aP0_Filename )
      {
         execute(out aP0_Filename, out aP1_ErrorMessage);
         return AV12ErrorMessage ;
      }

      /// <summary>
      /// Queues the export on a thread pool thread using a fresh instance, so the call returns
      /// before the file is built.
      /// </summary>
      public void executeSubmit( out string aP0_Filename ,
                                 out string aP1_ErrorMessage )
      {
         mailwwexport objmailwwexport;
         objmailwwexport = new mailwwexport();
         objmailwwexport.AV11Filename = "" ;
         objmailwwexport.AV12ErrorMessage = "" ;
         // The new instance takes over the submit configuration of this context before initialize
         // builds its objects on it.
         objmailwwexport.context.SetSubmitInitialConfig(context);
         objmailwwexport.initialize();
         ThreadPool.QueueUserWorkItem( PropagateCulture(new WaitCallback( executePrivateCatch )),objmailwwexport);
         // The out values come from this instance's fields, which the queued run does not write.
         aP0_Filename=this.AV11Filename;
         aP1_ErrorMessage=this.AV12ErrorMessage;
      }

      /// <summary>
      /// Thread pool entry point: the state object is the queued instance, and any exception is
      /// written to the event log and then thrown again.
      /// </summary>
      void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((mailwwexport)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Upgrades for Test", e);
            throw e ;
         }
      }

      /// <summary>
      /// Drives the whole export; the steps must keep this order because each one depends on the
      /// previous one.
      /// </summary>
      void executePrivate( )
      {
         // Access is granted per functionality key; without it the caller is sent to the
         // not-authorized page with this program's name, and nothing is written.
         new GeneXus.Programs.wwpbaseobjects.secisauthbyfunctionalitykey(context ).execute(  "WWMail", out  AV8IsAuthorized) ;
         if ( ! AV8IsAuthorized )
         {
            CallWebObject("wwpbaseobjects.notauthorized.aspx?" + GXUtil.UrlEncode(StringUtil.RTrim(AV68Pgmname)));
            context.wjLocDisableFrm = 1;
         }
         if ( AV8IsAuthorized )
         {
            new GeneXus.Programs.wwpbaseobjects.loadwwpcontext(context ).execute( out  AV9WWPContext) ;
            S111 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
            // Row and column are 1-based; the filter block starts at the top-left cell and every
            // later step moves down from the row the previous step left.
            AV13CellRow = 1;
            AV14FirstColumn = 1;
            // Grid state has to be loaded before the filter block and the query, because both read
            // the filter fields it fills.
            S201 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
            S131 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
            S141 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
            S161 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
            S191 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
         }
         // Reached both after a full run and when not authorized, so cleanup always runs once on
         // the normal path.
         cleanup();
      }

      /// <summary>
      /// Opens the output workbook under a random name, e.g. Random() giving 0.4271 yields 4271 and
      /// the file "MailWWExport-4271.xlsx".
      /// </summary>
      protected void S111( )
      {
         AV15Random = (int)(NumberUtil.Random( )*10000);
         // Str pads the number to width 8 and Trim removes the padding, so the name holds just the
         // digits.
         AV11Filename = "MailWWExport-" + StringUtil.Trim( StringUtil.Str( AV15Random, 8, 0)) + ".xlsx";
         AV10ExcelDocument.Open(AV11Filename);
         // If opening failed, S121 fills the error outputs and sets returnInSub, and the Clear
         // below is skipped.
         S121 ();
         if ( returnInSub )
         {
            return;
         }
         AV10ExcelDocument.Clear();
      }

      /// <summary>
      /// Writes one line per active filter at the current row, with the label from
      /// wwp_exportwritefilter and the value beside it. It then leaves a blank row before the
      /// header.
      /// </summary>
      protected void S131( )
      {
         // A LastLine value of zero means no filter. Otherwise the operator is shown next to the
         // label: 0 as ">", 1 as "<" and 2 as "=". Any other operator writes no label text,
         // although the value is still written.
         if ( ! ( (0==AV65LastLine) ) )
         {
            // The row travels through the short temporary because the filter writer takes it by
            // ref and may move it; the updated row is read back right after.
            GXt_int2 = (short)(AV13CellRow);
            new GeneXus.Programs.wwpbaseobjects.wwp_exportwritefilter(context ).execute( ref  AV10ExcelDocument, true, ref  GXt_int2, (short)(AV14FirstColumn), "") ;
            AV13CellRow = GXt_int2;
            if ( AV64LastLineOperator == 0 )
            {
               AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn, 1, 1).Text = StringUtil.Format( "%1 (%2)", "Tiene adjuntos", ">", "", "", "", "", "", "", "");
            }
            else if ( AV64LastLineOperator == 1 )
            {
               AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn, 1, 1).Text = StringUtil.Format( "%1 (%2)", "Tiene adjuntos", "<", "", "", "", "", "", "", "");
            }
            else if ( AV64LastLineOperator == 2 )
            {
               AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn, 1, 1).Text = StringUtil.Format( "%1 (%2)", "Tiene adjuntos", "=", "", "", "", "", "", "", "");
            }
            // The numeric value of the filter always goes in the column right after the label,
            // whatever the operator.
            AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn+1, 1, 1).Number = AV65LastLine;
         }
         // A range filter is printed when either bound is set. The unset bound is still written,
         // as 0, or as an empty cell for a date.
         if ( ! ( (0==AV45TFMailId) && (0==AV46TFMailId_To) ) )
         {
            // A range uses four cells: label, from-value, the "Hasta" label two columns right, and
            // the to-value three columns right.
            GXt_int2 = (short)(AV13CellRow);
            new GeneXus.Programs.wwpbaseobjects.wwp_exportwritefilter(context ).execute( ref  AV10ExcelDocument, true, ref  GXt_int2, (short)(AV14FirstColumn), "Id") ;
            AV13CellRow = GXt_int2;
            AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn+1, 1, 1).Number = AV45TFMailId;
            GXt_int2 = (short)(AV13CellRow);
            new GeneXus.Programs.wwpbaseobjects.wwp_exportwritefilter(context ).execute( ref  AV10ExcelDocument, true, ref  GXt_int2, (short)(AV14FirstColumn+2), "Hasta") ;
            AV13CellRow = GXt_int2;
            AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn+3, 1, 1).Number = AV46TFMailId_To;
         }
         // For a text column, a selected value (_Sel) takes priority over the free-text filter;
         // only one of the two is printed, and the text passes through wwp_export_securetext
         // before being written.
         if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV48TFMailUID_Sel)) ) )
         {
            GXt_int2 = (short)(AV13CellRow);
            new GeneXus.Programs.wwpbaseobjects.wwp_exportwritefilter(context ).execute( ref  AV10ExcelDocument, true, ref  GXt_int2, (short)(AV14FirstColumn), "UID") ;
            AV13CellRow = GXt_int2;
            new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  AV48TFMailUID_Sel, out  GXt_char3) ;
            AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn+1, 1, 1).Text = GXt_char3;
         }
         else
         {
            if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV47TFMailUID)) ) )
            {
               GXt_int2 = (short)(AV13CellRow);
               new GeneXus.Programs.wwpbaseobjects.wwp_exportwritefilter(context ).execute( ref  AV10ExcelDocument, true, ref  GXt_int2, (short)(AV14FirstColumn), "UID") ;
               AV13CellRow = GXt_int2;
               new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  AV47TFMailUID, out  GXt_char3) ;
               AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn+1, 1, 1).Text = GXt_char3;
            }
         }
         if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV50TFFrom_Sel)) ) )
         {
            GXt_int2 = (short)(AV13CellRow);
            new GeneXus.Programs.wwpbaseobjects.wwp_exportwritefilter(context ).execute( ref  AV10ExcelDocument, true, ref  GXt_int2, (short)(AV14FirstColumn), "From") ;
            AV13CellRow = GXt_int2;
            new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  AV50TFFrom_Sel, out  GXt_char3) ;
            AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn+1, 1, 1).Text = GXt_char3;
         }
         else
         {
            if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV49TFFrom)) ) )
            {
               GXt_int2 = (short)(AV13CellRow);
               new GeneXus.Programs.wwpbaseobjects.wwp_exportwritefilter(context ).execute( ref  AV10ExcelDocument, true, ref  GXt_int2, (short)(AV14FirstColumn), "From") ;
               AV13CellRow = GXt_int2;
               new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  AV49TFFrom, out  GXt_char3) ;
               AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn+1, 1, 1).Text = GXt_char3;
            }
         }
         // DateTime.MinValue is the empty-date sentinel that initialize sets, so a date range is
         // printed only when at least one bound differs from it.
         if ( ! ( (DateTime.MinValue==AV51TFDateSent) && (DateTime.MinValue==AV52TFDateSent_To) ) )
         {
            GXt_int2 = (short)(AV13CellRow);
            new GeneXus.Programs.wwpbaseobjects.wwp_exportwritefilter(context ).execute( ref  AV10ExcelDocument, true, ref  GXt_int2, (short)(AV14FirstColumn), "Sent") ;
            AV13CellRow = GXt_int2;
            // The date format is set before every date cell is written, and the same format
            // arguments are used for every date written here.
            AV10ExcelDocument.SetDateFormat(context, 8, 5, 0, 3, "/", ":", " ");
            AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn+1, 1, 1).Date = AV51TFDateSent;
            GXt_int2 = (short)(AV13CellRow);
            new GeneXus.Programs.wwpbaseobjects.wwp_exportwritefilter(context ).execute( ref  AV10ExcelDocument, true, ref  GXt_int2, (short)(AV14FirstColumn+2), "Hasta") ;
            AV13CellRow = GXt_int2;
            AV10ExcelDocument.SetDateFormat(context, 8, 5, 0, 3, "/", ":", " ");
            AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn+3, 1, 1).Date = AV52TFDateSent_To;
         }
         if ( ! ( (DateTime.MinValue==AV53TFDateReceived) && (DateTime.MinValue==AV54TFDateReceived_To) ) )
         {
            GXt_int2 = (short)(AV13CellRow);
            new GeneXus.Programs.wwpbaseobjects.wwp_exportwritefilter(context ).execute( ref  AV10ExcelDocument, true, ref  GXt_int2, (short)(AV14FirstColumn), "Received") ;
            AV13CellRow = GXt_int2;
            AV10ExcelDocument.SetDateFormat(context, 8, 5, 0, 3, "/", ":", " ");
            AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn+1, 1, 1).Date = AV53TFDateReceived;
            GXt_int2 = (short)(AV13CellRow);
            new GeneXus.Programs.wwpbaseobjects.wwp_exportwritefilter(context ).execute( ref  AV10ExcelDocument, true, ref  GXt_int2, (short)(AV14FirstColumn+2), "Hasta") ;
            AV13CellRow = GXt_int2;
            AV10ExcelDocument.SetDateFormat(context, 8, 5, 0, 3, "/", ":", " ");
            AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn+3, 1, 1).Date = AV54TFDateReceived_To;
         }
         if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV56TFSubject_Sel)) ) )
         {
            GXt_int2 = (short)(AV13CellRow);
            new GeneXus.Programs.wwpbaseobjects.wwp_exportwritefilter(context ).execute( ref  AV10ExcelDocument, true, ref  GXt_int2, (short)(AV14FirstColumn), "Subject") ;
            AV13CellRow = GXt_int2;
            new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  AV56TFSubject_Sel, out  GXt_char3) ;
            AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn+1, 1, 1).Text = GXt_char3;
         }
         else
         {
            if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV55TFSubject)) ) )
            {
               GXt_int2 = (short)(AV13CellRow);
               new GeneXus.Programs.wwpbaseobjects.wwp_exportwritefilter(context ).execute( ref  AV10ExcelDocument, true, ref  GXt_int2, (short)(AV14FirstColumn), "Subject") ;
               AV13CellRow = GXt_int2;
               new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  AV55TFSubject, out  GXt_char3) ;
               AV10ExcelDocument.get_Cells(AV13CellRow, AV14FirstColumn+1, 1, 1).Text = GXt_char3;
            }
         }
         // Skips one blank row after the filters; e.g. if filters end at row 3, the header goes on
         // row 5.
         AV13CellRow = AV13CellRow+2;
      }

      /// <summary>
      /// Writes the bold header row for the visible columns only. It packs them to the left, so the
      /// visible-column counter is both the count and the next column offset.
      /// </summary>
      protected void S141( )
      {
         AV42VisibleColumnCount = 0;
         // A column layout kept in the session wins; only when the session has none are the
         // defaults and the user's saved layout built by S151.
         if ( StringUtil.StrCmp(AV30Session.Get("MailWWColumnsSelector"), "") != 0 )
         {
            AV37ColumnsSelectorXML = AV30Session.Get("MailWWColumnsSelector");
            AV34ColumnsSelector.FromXml(AV37ColumnsSelectorXML, null, "WWPColumnsSelector", "PortalCorredores");
         }
         else
         {
            S151 ();
            if ( returnInSub )
            {
               return;
            }
         }
         // The selector collection is 1-based, so the index runs from 1 through Count.
         AV69GXV1 = 1;
         while ( AV69GXV1 <= AV34ColumnsSelector.gxTpr_Columns.Count )
         {
            AV36ColumnsSelector_Column = AV34ColumnsSelector.gxTpr_Columns.Item(AV69GXV1);
            if ( AV36ColumnsSelector_Column.gxTpr_Isvisible )
            {
               // The display name is used when present, otherwise the internal column name, and
               // either goes through GetMessage for the header text.
               AV10ExcelDocument.get_Cells(AV13CellRow, (int)(AV14FirstColumn+AV42VisibleColumnCount), 1, 1).Text = context.GetMessage( (String.IsNullOrEmpty(StringUtil.RTrim( AV36ColumnsSelector_Column.gxTpr_Displayname)) ? AV36ColumnsSelector_Column.gxTpr_Columnname : AV36ColumnsSelector_Column.gxTpr_Displayname), "");
               AV10ExcelDocument.get_Cells(AV13CellRow, (int)(AV14FirstColumn+AV42VisibleColumnCount), 1, 1).Bold = 1;
               AV10ExcelDocument.get_Cells(AV13CellRow, (int)(AV14FirstColumn+AV42VisibleColumnCount), 1, 1).Color = 11;
               // E.g. with UID hidden, Id goes to FirstColumn, From to FirstColumn+1, and so on,
               // with no gap for the hidden column.
               AV42VisibleColumnCount = AV42VisibleColumnCount+1;
            }
            AV69GXV1 = AV69GXV1+1;
         }
      }

      /// <summary>
      /// Runs the filtered query and writes one spreadsheet row per record, putting only visible
      /// columns into the same packed positions as the header.
      /// </summary>
      protected void S161( )
      {
         // Filter values are copied into a separate set of fields, and these copies, not the
         // originals, are what the cursor receives as parameters.
         AV71Mailwwds_1_lastline = AV65LastLine;
         AV72Mailwwds_2_tfmailid = AV45TFMailId;
         AV73Mailwwds_3_tfmailid_to = AV46TFMailId_To;
         AV74Mailwwds_4_tfmailuid = AV47TFMailUID;
         AV75Mailwwds_5_tfmailuid_sel = AV48TFMailUID_Sel;
         AV76Mailwwds_6_tffrom = AV49TFFrom;
         AV77Mailwwds_7_tffrom_sel = AV50TFFrom_Sel;
         AV78Mailwwds_8_tfdatesent = AV51TFDateSent;
         AV79Mailwwds_9_tfdatesent_to = AV52TFDateSent_To;
         AV80Mailwwds_10_tfdatereceived = AV53TFDateReceived;
         AV81Mailwwds_11_tfdatereceived_to = AV54TFDateReceived_To;
         AV82Mailwwds_12_tfsubject = AV55TFSubject;
         AV83Mailwwds_13_tfsubject_sel = AV56TFSubject_Sel;
         // dynParam receives the filter values, the record fields and the sort settings before
         // execute, so the cursor can build its condition and ordering for this run.
         pr_default.dynParam(0, new Object[]{ new Object[]{
                                              AV64LastLineOperator ,
                                              AV71Mailwwds_1_lastline ,
                                              AV72Mailwwds_2_tfmailid ,
                                              AV73Mailwwds_3_tfmailid_to ,
                                              AV75Mailwwds_5_tfmailuid_sel ,
                                              AV74Mailwwds_4_tfmailuid ,
                                              AV77Mailwwds_7_tffrom_sel ,
                                              AV76Mailwwds_6_tffrom ,
                                              AV78Mailwwds_8_tfdatesent ,
                                              AV79Mailwwds_9_tfdatesent_to ,
                                              AV80Mailwwds_10_tfdatereceived ,
                                              AV81Mailwwds_11_tfdatereceived_to ,
                                              AV83Mailwwds_13_tfsubject_sel ,
                                              AV82Mailwwds_12_tfsubject ,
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
                                              2, 4, 4, 4, 7, 7, 7, 7, 8, 8, 8, 8, 7, 7, 4, 10, 4, 7, 10, 7, 10, 8, 10, 8, 10, 7, 10, 2, 10
                                              }
         });
         // Free-text filters become prefix patterns: trailing spaces are trimmed and "%" is
         // appended, e.g. "juan  " becomes "juan%".
         lV74Mailwwds_4_tfmailuid = StringUtil.Concat( StringUtil.RTrim( AV74Mailwwds_4_tfmailuid), "%", "");
         lV76Mailwwds_6_tffrom = StringUtil.Concat( StringUtil.RTrim( AV76Mailwwds_6_tffrom), "%", "");
         lV82Mailwwds_12_tfsubject = StringUtil.Concat( StringUtil.RTrim( AV82Mailwwds_12_tfsubject), "%", "");
         /* Using cursor P006B2 */
         pr_default.execute(0, new Object[] {AV71Mailwwds_1_lastline, AV71Mailwwds_1_lastline, AV71Mailwwds_1_lastline, AV72Mailwwds_2_tfmailid, AV73Mailwwds_3_tfmailid_to, lV74Mailwwds_4_tfmailuid, AV75Mailwwds_5_tfmailuid_sel, lV76Mailwwds_6_tffrom, AV77Mailwwds_7_tffrom_sel, AV78Mailwwds_8_tfdatesent, AV79Mailwwds_9_tfdatesent_to, AV80Mailwwds_10_tfdatereceived, AV81Mailwwds_11_tfdatereceived_to, lV82Mailwwds_12_tfsubject, AV83Mailwwds_13_tfsubject_sel});
         // Status 101 marks the end of the cursor; an empty result leaves the sheet with only
         // filters and the header.
         while ( (pr_default.getStatus(0) != 101) )
         {
            // The cursor fills the one-element buffers for the current record; they are copied
            // into the record fields before use, and readNext below replaces them.
            A301Subject = P006B2_A301Subject[0];
            n301Subject = P006B2_n301Subject[0];
            A300DateReceived = P006B2_A300DateReceived[0];
            n300DateReceived = P006B2_n300DateReceived[0];
            A299DateSent = P006B2_A299DateSent[0];
            n299DateSent = P006B2_n299DateSent[0];
            A298From = P006B2_A298From[0];
            n298From = P006B2_n298From[0];
            A297MailUID = P006B2_A297MailUID[0];
            n297MailUID = P006B2_n297MailUID[0];
            A296MailId = P006B2_A296MailId[0];
            A308LastLine = P006B2_A308LastLine[0];
            n308LastLine = P006B2_n308LastLine[0];
            // The row moves down before writing, so the first record lands directly under the
            // header row.
            AV13CellRow = AV13CellRow+1;
            S172 ();
            // If a step set returnInSub, the cursor is closed before leaving, and the flag stays
            // set so executePrivate also stops.
            if ( returnInSub )
            {
               pr_default.close(0);
               returnInSub = true;
               return;
            }
            // The offset resets for each record, so the data cells line up with the header cells
            // that S141 packed the same way.
            AV42VisibleColumnCount = 0;
            // Columns are checked by fixed position 1 to 7. This relies on the selector listing
            // them in the order S151 adds them: Id, UID, From, Sent, Received, Subject and "Tiene
            // adjuntos".
            if ( AV34ColumnsSelector.gxTpr_Columns.Item(1).gxTpr_Isvisible )
            {
               AV10ExcelDocument.get_Cells(AV13CellRow, (int)(AV14FirstColumn+AV42VisibleColumnCount), 1, 1).Number = A296MailId;
               AV42VisibleColumnCount = AV42VisibleColumnCount+1;
            }
            if ( AV34ColumnsSelector.gxTpr_Columns.Item(2).gxTpr_Isvisible )
            {
               new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  A297MailUID, out  GXt_char3) ;
               AV10ExcelDocument.get_Cells(AV13CellRow, (int)(AV14FirstColumn+AV42VisibleColumnCount), 1, 1).Text = GXt_char3;
               AV42VisibleColumnCount = AV42VisibleColumnCount+1;
            }
            if ( AV34ColumnsSelector.gxTpr_Columns.Item(3).gxTpr_Isvisible )
            {
               new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  A298From, out  GXt_char3) ;
               AV10ExcelDocument.get_Cells(AV13CellRow, (int)(AV14FirstColumn+AV42VisibleColumnCount), 1, 1).Text = GXt_char3;
               AV42VisibleColumnCount = AV42VisibleColumnCount+1;
            }
            if ( AV34ColumnsSelector.gxTpr_Columns.Item(4).gxTpr_Isvisible )
            {
               AV10ExcelDocument.SetDateFormat(context, 8, 5, 0, 3, "/", ":", " ");
               AV10ExcelDocument.get_Cells(AV13CellRow, (int)(AV14FirstColumn+AV42VisibleColumnCount), 1, 1).Date = A299DateSent;
               AV42VisibleColumnCount = AV42VisibleColumnCount+1;
            }
            if ( AV34ColumnsSelector.gxTpr_Columns.Item(5).gxTpr_Isvisible )
            {
               AV10ExcelDocument.SetDateFormat(context, 8, 5, 0, 3, "/", ":", " ");
               AV10ExcelDocument.get_Cells(AV13CellRow, (int)(AV14FirstColumn+AV42VisibleColumnCount), 1, 1).Date = A300DateReceived;
               AV42VisibleColumnCount = AV42VisibleColumnCount+1;
            }
            if ( AV34ColumnsSelector.gxTpr_Columns.Item(6).gxTpr_Isvisible )
            {
               new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  A301Subject, out  GXt_char3) ;
               AV10ExcelDocument.get_Cells(AV13CellRow, (int)(AV14FirstColumn+AV42VisibleColumnCount), 1, 1).Text = GXt_char3;
               AV42VisibleColumnCount = AV42VisibleColumnCount+1;
            }
            if ( AV34ColumnsSelector.gxTpr_Columns.Item(7).gxTpr_Isvisible )
            {
               // The attachments column is derived from LastLine: any value above zero prints
               // "Si", and zero or a negative value prints "No".
               if ( A308LastLine > 0 )
               {
                  AV63TieneAdjuntos = "Si";
               }
               else
               {
                  AV63TieneAdjuntos = "No";
               }
               new GeneXus.Programs.wwpbaseobjects.wwp_export_securetext(context ).execute(  AV63TieneAdjuntos, out  GXt_char3) ;
               AV10ExcelDocument.get_Cells(AV13CellRow, (int)(AV14FirstColumn+AV42VisibleColumnCount), 1, 1).Text = GXt_char3;
               AV42VisibleColumnCount = AV42VisibleColumnCount+1;
            }
            S182 ();
            if ( returnInSub )
            {
               pr_default.close(0);
               returnInSub = true;
               return;
            }
            // Advances to the next record; the loop condition then checks for the end status
            // again.
            pr_default.readNext(0);
         }
         // The cursor is closed on the normal path as well as on the early returns above.
         pr_default.close(0);
      }

      /// <summary>
      /// Saves the workbook and checks for an error. If saving failed, S121 has already closed the
      /// document, and the return skips the Close below.
      /// </summary>
      protected void S191( )
      {
         AV10ExcelDocument.Save();
         S121 ();
         if ( returnInSub )
         {
            return;
         }
         AV10ExcelDocument.Close();
      }

      /// <summary>
      /// Shared error check for the spreadsheet. On a nonzero ErrCode it empties the file name,
      /// copies the error description, closes the document and sets returnInSub, so callers must
      /// test the flag right after calling it.
      /// </summary>
      protected void S121( )
      {
         if ( AV10ExcelDocument.ErrCode != 0 )
         {
            AV11Filename = "";
            AV12ErrorMessage = AV10ExcelDocument.ErrDescription;
            AV10ExcelDocument.Close();
            returnInSub = true;
         }
      }

      /// <summary>
      /// Builds the default column layout with all seven columns visible, in the order the record
      /// loop in S161 expects.
      /// </summary>
      protected void S151( )
      {
         AV34ColumnsSelector = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV34ColumnsSelector, "Id", true) ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV34ColumnsSelector, "UID", true) ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV34ColumnsSelector, "From", true) ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV34ColumnsSelector, "Sent", true) ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV34ColumnsSelector, "Received", true) ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV34ColumnsSelector, "Subject", true) ;
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV34ColumnsSelector, "Tiene adjuntos", true) ;
         // A layout the user saved under the same key is merged into the defaults, so its
         // visibility choices apply on top of the fixed column list.
         new GeneXus.Programs.wwpbaseobjects.loadcolumnsselectorstate(context ).execute(  "MailWWColumnsSelector", out  AV38UserCustomValue) ;
         if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV38UserCustomValue)) ) )
         {
            AV35ColumnsSelectorAux.FromXml(AV38UserCustomValue, null, "WWPColumnsSelector", "PortalCorredores");
            new GeneXus.Programs.wwpbaseobjects.wwp_columnselector_updatecolumns(context ).execute( ref  AV35ColumnsSelectorAux, ref  AV34ColumnsSelector) ;
         }
      }

      /// <summary>
      /// Loads the grid state saved for the mail list, from the session or else from stored state,
      /// and copies the sort order and each known filter into this procedure's fields.
      /// </summary>
      protected void S201( )
      {
         if ( StringUtil.StrCmp(AV30Session.Get("MailWWGridState"), "") == 0 )
         {
            AV32GridState.FromXml(new GeneXus.Programs.wwpbaseobjects.loadgridstate(context).executeUdp(  "MailWWGridState"), null, "WWPGridState", "PortalCorredores");
         }
         else
         {
            AV32GridState.FromXml(AV30Session.Get("MailWWGridState"), null, "WWPGridState", "PortalCorredores");
         }
         AV16OrderedBy = AV32GridState.gxTpr_Orderedby;
         AV17OrderedDsc = AV32GridState.gxTpr_Ordereddsc;
         AV84GXV2 = 1;
         // Filters are matched by name; unknown names are ignored, and if a name appears twice the
         // later entry overwrites the earlier one.
         while ( AV84GXV2 <= AV32GridState.gxTpr_Filtervalues.Count )
         {
            AV33GridStateFilterValue = AV32GridState.gxTpr_Filtervalues.Item(AV84GXV2);
            if ( StringUtil.StrCmp(AV33GridStateFilterValue.gxTpr_Name, "LASTLINE") == 0 )
            {
               // Numeric values are parsed with "." as the decimal separator and then truncated to
               // long, e.g. "12.9" becomes 12.
               AV65LastLine = (long)(NumberUtil.Val( AV33GridStateFilterValue.gxTpr_Value, "."));
               // The operator is kept so that S131 can print it and the query can apply it.
               AV64LastLineOperator = AV33GridStateFilterValue.gxTpr_Operator;
            }
            else if ( StringUtil.StrCmp(AV33GridStateFilterValue.gxTpr_Name, "TFMAILID") == 0 )
            {
               AV45TFMailId = (long)(NumberUtil.Val( AV33GridStateFilterValue.gxTpr_Value, "."));
               // A range filter keeps the lower bound in Value and the upper bound in Valueto.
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
               // Date-time strings are converted with the context's local settings; both bounds
               // are always set, so one missing bound is converted from its empty string.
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
            AV84GXV2 = AV84GXV2+1;
         }
      }

      protected void S172( )
      {
      }

      protected void S182( )
      {
      }

      /// <summary>
      /// Closes cursors, closes connections only when this instance owns its context, and then
      /// calls exitApplication; it runs at the end of every path through executePrivate.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// Resets every field to its empty value before a run. Empty strings and DateTime.MinValue
      /// are what the filter checks in S131 treat as no filter.
      /// </summary>
      public override void initialize( )
      {
         AV68Pgmname = "";
         AV9WWPContext = new GeneXus.Programs.wwpbaseobjects.SdtWWPContext(context);
         // A new document object for each run; S111 opens it under the generated name.
         AV10ExcelDocument = new GeneXus.Office.ExcelDocumentI();
         AV48TFMailUID_Sel = "";
         AV47TFMailUID = "";
         AV50TFFrom_Sel = "";
         AV49TFFrom = "";
         AV51TFDateSent = DateTime.MinValue;
         AV52TFDateSent_To = DateTime.MinValue;
         AV53TFDateReceived = DateTime.MinValue;
         AV54TFDateReceived_To = DateTime.MinValue;
         AV56TFSubject_Sel = "";
         AV55TFSubject = "";
         AV30Session = context.GetSession();
         AV37ColumnsSelectorXML = "";
         AV34ColumnsSelector = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
         AV36ColumnsSelector_Column = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column(context);
         AV74Mailwwds_4_tfmailuid = "";
         AV75Mailwwds_5_tfmailuid_sel = "";
         AV76Mailwwds_6_tffrom = "";
         AV77Mailwwds_7_tffrom_sel = "";
         AV78Mailwwds_8_tfdatesent = DateTime.MinValue;
         AV79Mailwwds_9_tfdatesent_to = DateTime.MinValue;
         AV80Mailwwds_10_tfdatereceived = DateTime.MinValue;
         AV81Mailwwds_11_tfdatereceived_to = DateTime.MinValue;
         AV82Mailwwds_12_tfsubject = "";
         AV83Mailwwds_13_tfsubject_sel = "";
         scmdbuf = "";
         lV74Mailwwds_4_tfmailuid = "";
         lV76Mailwwds_6_tffrom = "";
         lV82Mailwwds_12_tfsubject = "";
         A297MailUID = "";
         A298From = "";
         A299DateSent = DateTime.MinValue;
         A300DateReceived = DateTime.MinValue;
         A301Subject = "";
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
         AV63TieneAdjuntos = "";
         AV38UserCustomValue = "";
         GXt_char3 = "";
         AV35ColumnsSelectorAux = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
         AV32GridState = new GeneXus.Programs.wwpbaseobjects.SdtWWPGridState(context);
         AV33GridStateFilterValue = new GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_FilterValue(context);
         // Connects the one-element buffers to the cursor provider in the same order the cursor
         // returns its fields, so each read lands in the matching buffer.
         pr_default = new DataStoreProvider(context, new mailwwexport__default(),
            new Object[][] {
                new Object[] {
               P006B2_A301Subject, P006B2_n301Subject, P006B2_A300DateReceived, P006B2_n300DateReceived, P006B2_A299DateSent, P006B2_n299DateSent, P006B2_A298From, P006B2_n298From, P006B2_A297MailUID, P006B2_n297MailUID,
               P006B2_A296MailId, P006B2_A308LastLine, P006B2_n308LastLine
               }
            }
         );
         // The program name is passed to the not-authorized page by executePrivate.
         AV68Pgmname = "MailWWExport";
         context.Gx_err = 0;
      }

      /// <summary>
      /// Comparison operator of the LastLine filter as stored in the grid state; S131 maps 0, 1 and
      /// 2 to text.
      /// </summary>
      private short AV64LastLineOperator ;
      /// <summary>
      /// Short temporary used to pass the row by ref to the filter writer.
      /// </summary>
      private short GXt_int2 ;
      private short AV16OrderedBy ;
      /// <summary>
      /// Current spreadsheet row, shared by every writing step and advanced only forward.
      /// </summary>
      private int AV13CellRow ;
      /// <summary>
      /// Leftmost column used by every step; all cells are placed as offsets from it.
      /// </summary>
      private int AV14FirstColumn ;
      private int AV15Random ;
      private int AV69GXV1 ;
      private int AV84GXV2 ;
      private long AV65LastLine ;
      private long AV45TFMailId ;
      private long AV46TFMailId_To ;
      /// <summary>
      /// Number of visible columns written so far in the current row, used as the column offset for
      /// the next cell.
      /// </summary>
      private long AV42VisibleColumnCount ;
      private long AV71Mailwwds_1_lastline ;
      private long AV72Mailwwds_2_tfmailid ;
      private long AV73Mailwwds_3_tfmailid_to ;
      private long A308LastLine ;
      private long A296MailId ;
      private string AV68Pgmname ;
      private string scmdbuf ;
      private string GXt_char3 ;
      private DateTime AV51TFDateSent ;
      private DateTime AV52TFDateSent_To ;
      private DateTime AV53TFDateReceived ;
      private DateTime AV54TFDateReceived_To ;
      private DateTime AV78Mailwwds_8_tfdatesent ;
      private DateTime AV79Mailwwds_9_tfdatesent_to ;
      private DateTime AV80Mailwwds_10_tfdatereceived ;
      private DateTime AV81Mailwwds_11_tfdatereceived_to ;
      private DateTime A299DateSent ;
      private DateTime A300DateReceived ;
      /// <summary>
      /// Result of the functionality-key check; false skips every step of the export.
      /// </summary>
      private bool AV8IsAuthorized ;
      /// <summary>
      /// Early-exit flag set by S121. Each caller checks it after a step and stops the run when it
      /// is set.
      /// </summary>
      private bool returnInSub ;
      private bool AV17OrderedDsc ;
      /// <summary>
      /// Nullity flags read from the cursor together with each field value.
      /// </summary>
      private bool n301Subject ;
      private bool n300DateReceived ;
      private bool n299DateSent ;
      private bool n298From ;
      private bool n297MailUID ;
      private bool n308LastLine ;
      private string AV37ColumnsSelectorXML ;
      private string AV38UserCustomValue ;
      private string AV12ErrorMessage ;
      private string AV11Filename ;
      private string AV48TFMailUID_Sel ;
      private string AV47TFMailUID ;
      private string AV50TFFrom_Sel ;
      private string AV49TFFrom ;
      private string AV56TFSubject_Sel ;
      private string AV55TFSubject ;
      private string AV74Mailwwds_4_tfmailuid ;
      private string AV75Mailwwds_5_tfmailuid_sel ;
      private string AV76Mailwwds_6_tffrom ;
      private string AV77Mailwwds_7_tffrom_sel ;
      private string AV82Mailwwds_12_tfsubject ;
      private string AV83Mailwwds_13_tfsubject_sel ;
      private string lV74Mailwwds_4_tfmailuid ;
      private string lV76Mailwwds_6_tffrom ;
      private string lV82Mailwwds_12_tfsubject ;
      private string A297MailUID ;
      private string A298From ;
      private string A301Subject ;
      private string AV63TieneAdjuntos ;
      private IGxSession AV30Session ;
      private IGxDataStore dsSC3 ;
      private IGxDataStore dsSOF ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// One-element buffers filled by the cursor for each record and read in S161.
      /// </summary>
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
      private string aP0_Filename ;
      private string aP1_ErrorMessage ;
      /// <summary>
      /// The workbook being written; S111 opens it, S191 saves and closes it, and S121 closes it on
      /// error.
      /// </summary>
      private GeneXus.Office.ExcelDocumentI AV10ExcelDocument ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPContext AV9WWPContext ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPGridState AV32GridState ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_FilterValue AV33GridStateFilterValue ;
      /// <summary>
      /// Column layout used for both the header and the data rows; its column order must match the
      /// fixed positions read in S161.
      /// </summary>
      private GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector AV34ColumnsSelector ;
      /// <summary>
      /// Temporary holder for the user's saved layout before it is merged into the main selector.
      /// </summary>
      private GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector AV35ColumnsSelectorAux ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column AV36ColumnsSelector_Column ;
   }

}
