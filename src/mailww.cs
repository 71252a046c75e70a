/*
 * Serves a paged, sortable and filterable list of mail records as plain HTML forms, where each
 * submitted form names the event whose handler runs. Start checks permission and restores the
 * column layout, the order and the filters. Refresh, the REFRESH handler, clamps the page to the
 * data, saves the state back and fills the display strings that Render writes. The filters live in
 * AV fields that S122 reads from a grid state and S152 writes to it, in the session and per user,
 * so a filter name has to match in both. subGrid_Parameters binds the same filters to the count
 * cursor and the row cursor, and GRID_nFirstRecordOnPage picks which page of rows Render reads.
 */
using System;
using System.Web;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http.Server;
using GeneXus;
using GeneXus.Http;
using GeneXus.Utils;
using GeneXus.WebControls;
namespace GeneXus.Programs {
public partial class mailww : GeneXus.Http.GXDataArea, System.Web.SessionState.IRequiresSessionState
{
   /// <summary>
   /// Called without a context, this builds its own, loads the SC3, SOF and Default data stores
   /// into it, marks itself the main object and sets the theme.
   /// </summary>
   public mailww( )
   {
      context = new GxContext(  );
      DataStoreUtil.LoadDataStores( context);
      dsSC3 = context.GetDataStore("SC3");
      dsSOF = context.GetDataStore("SOF");
      dsDefault = context.GetDataStore("Default");
      IsMain = true;
      context.SetDefaultTheme("WorkWithPlusTheme");
   }

   /// <summary>
   /// Shares the caller's context instead of creating one, so IsMain is false and no theme is set
   /// here; the same three data stores are taken from that context.
   /// </summary>
   public mailww( IGxContext context )
   {
      this.context = context;
      IsMain = false;
      dsSC3 = context.GetDataStore("SC3");
      dsSOF = context.GetDataStore("SOF");
      dsDefault = context.GetDataStore("Default");
   }

   /// <summary>
   /// Runs on each request, before a posted event's inputs are bound: the permission check, then the
   /// default order, the columns and the grid state of the session (else the stored one).
   /// </summary>
   protected override void Start( )
   {
      // secisauthbyfunctionalitykey answers for the key WWMail; nothing after the check runs for a
      // user it refuses.
      new GeneXus.Programs.wwpbaseobjects.secisauthbyfunctionalitykey(context ).execute(  "WWMail", out  AV5IsAuthorized) ;
      if ( ! AV5IsAuthorized )
      {
         // The page name is passed URL-encoded in the query string of the not-authorized page.
         CallWebObject("wwpbaseobjects.notauthorized.aspx?" + GXUtil.UrlEncode(StringUtil.RTrim(AV83Pgmname)));
         context.wjLocDisableFrm = 1;
         return;
      }
      new GeneXus.Programs.wwpbaseobjects.loadwwpcontext(context ).execute( out  AV6WWPContext) ;
      // Defaults are set first: 10 rows per page and ascending order on position 1 of
      // GridOrderColumns, which is MailUID. S122 replaces the order when a grid state is found.
      subGrid_Rows = 10;
      AV13OrderedBy = 1;
      AV14OrderedDsc = false;
      // The order matters: columns first, then the grid state, then S132, so the sorted status
      // reflects any order S122 loaded.
      S112 ();
      S122 ();
      S132 ();
   }

   /// <summary>
   /// The REFRESH handler applies column visibility and clamps the page to the data. It then saves
   /// the state, fills the display strings and loads the saved-filter options that Render uses.
   /// </summary>
   protected void Refresh( )
   {
      /* A changed LastLine value or operator starts the grid from the first page */
      if ( ( NumberUtil.Val( cgiGet( "GXH_vLASTLINEOPERATOR", FieldText("AV66LastLineOperator")), ".") != AV66LastLineOperator ) || ( NumberUtil.Val( cgiGet( "GXH_vLASTLINE", FieldText("AV67LastLine")), ".") != AV67LastLine ) )
      {
         // GXH_vLASTLINEOPERATOR and GXH_vLASTLINE are the hidden copies that Render writes of the
         // values shown, so they differ from the posted inputs only after the user edits them.
         GRID_nFirstRecordOnPage = 0;
      }
      S142 ();
      // Each call of subGrid_fnc_Pagecount runs the count cursor with the current filters. For
      // example, 25 rows at 10 per page give 3 pages.
      AV62GridPageCount = subGrid_fnc_Pagecount( );
      // Keeps the offset inside the data. With 3 pages of 10, an offset of 40 becomes 20, the
      // start of page 3. With no rows the page count is 1 and the offset becomes 0.
      GRID_nFirstRecordOnPage = Math.Min(GRID_nFirstRecordOnPage, (AV62GridPageCount-1)*subGrid_fnc_Recordsperpage( ));
      // One-based page number: an offset of 20 at 10 per page gives page 3.
      AV61GridCurrentPage = GRID_nFirstRecordOnPage/subGrid_fnc_Recordsperpage( )+1;
      // Saving comes after the clamps and after any event handler has changed the order or
      // filters, so the stored state matches what the grid shows.
      S152 ();
      S192 ();
      S202 ();
   }

   /// <summary>
   /// The grid's first, previous, next or last page, or the page of the number chosen.
   /// </summary>
   protected void E14412( )
   {
      if ( StringUtil.StrCmp(Gridpaginationbar_Selectedpage, "Previous") == 0 )
      {
         // Never below 0: from an offset of 5 at 10 per page, Previous goes to 0.
         GRID_nFirstRecordOnPage = Math.Max(0, GRID_nFirstRecordOnPage-subGrid_fnc_Recordsperpage( ));
      }
      else if ( StringUtil.StrCmp(Gridpaginationbar_Selectedpage, "Next") == 0 )
      {
         // Capped at the start of the last page: with 3 pages of 10, Next from 20 stays at 20.
         GRID_nFirstRecordOnPage = Math.Min(GRID_nFirstRecordOnPage+subGrid_fnc_Recordsperpage( ), (subGrid_fnc_Pagecount( )-1)*subGrid_fnc_Recordsperpage( ));
      }
      else if ( StringUtil.StrCmp(Gridpaginationbar_Selectedpage, "First") == 0 )
      {
         GRID_nFirstRecordOnPage = 0;
      }
      else if ( StringUtil.StrCmp(Gridpaginationbar_Selectedpage, "Last") == 0 )
      {
         // Start of the last page: 3 pages of 10 give 20; with no rows the page count is 1, which
         // gives 0.
         GRID_nFirstRecordOnPage = (subGrid_fnc_Pagecount( )-1)*subGrid_fnc_Recordsperpage( );
      }
      else
      {
         // Any other value is read as a page number.
         AV60PageToGo = (int)(NumberUtil.Val( Gridpaginationbar_Selectedpage, "."));
         // The page number is clamped to 1 through the page count, then turned into an offset.
         // Page 7 of 3 becomes page 3, offset 20 at 10 per page, and 0 or less becomes page 1,
         // offset 0.
         GRID_nFirstRecordOnPage = (Math.Min(Math.Max(AV60PageToGo, 1), subGrid_fnc_Pagecount( ))-1)*subGrid_fnc_Recordsperpage( );
      }
   }

   /// <summary>
   /// A rows-per-page change takes effect at once and the list restarts at offset 0, so the offset
   /// stays a multiple of the new size. A value of 0 or less makes subGrid_fnc_Recordsperpage use
   /// 10.
   /// </summary>
   protected void E15412( )
   {
      subGrid_Rows = Gridpaginationbar_Rowsperpageselectedvalue;
      GRID_nFirstRecordOnPage = 0;
   }

   /// <summary>
   /// Sorts by the chosen column, or sets its filter: the typed text and the selected value, or the
   /// range's from and to.
   /// </summary>
   protected void E16412( )
   {
      if ( ( StringUtil.StrCmp(Ddo_grid_Activeeventkey, "<#OrderASC#>") == 0 ) || ( StringUtil.StrCmp(Ddo_grid_Activeeventkey, "<#OrderDSC#>") == 0 ) )
      {
         // The order number is the column's one-based position in GridOrderColumns: MailUID gives
         // 1, MailId 2 and Subject 6. S132 and Render's arrows use the same numbering.
         AV13OrderedBy = (short)(Array.IndexOf(GridOrderColumns, Ddo_grid_Selectedcolumn)+1);
         // Descending only for the OrderDSC key; ascending otherwise.
         AV14OrderedDsc = (StringUtil.StrCmp(Ddo_grid_Activeeventkey, "<#OrderDSC#>")==0);
         // Recomputes the sorted status right away so the response shows the new order.
         S132 ();
      }
      else if ( StringUtil.StrCmp(Ddo_grid_Activeeventkey, "<#Filter#>") == 0 )
      {
         if ( StringUtil.StrCmp(Ddo_grid_Selectedcolumn, "MailId") == 0 )
         {
            // Range column: the from and to texts become numbers, and 0 in either bound means that
            // bound is unset, which is how S152 and S192 treat it.
            AV39TFMailId = (long)(NumberUtil.Val( Ddo_grid_Filteredtext_get, "."));
            AV40TFMailId_To = (long)(NumberUtil.Val( Ddo_grid_Filteredtextto_get, "."));
         }
         else if ( StringUtil.StrCmp(Ddo_grid_Selectedcolumn, "MailUID") == 0 )
         {
            // Text columns keep both the typed text, which subGrid_Parameters turns into a prefix
            // pattern, and the selected value, which is bound as given.
            AV41TFMailUID = Ddo_grid_Filteredtext_get;
            AV42TFMailUID_Sel = Ddo_grid_Selectedvalue_get;
         }
         else if ( StringUtil.StrCmp(Ddo_grid_Selectedcolumn, "From") == 0 )
         {
            AV43TFFrom = Ddo_grid_Filteredtext_get;
            AV44TFFrom_Sel = Ddo_grid_Selectedvalue_get;
         }
         else if ( StringUtil.StrCmp(Ddo_grid_Selectedcolumn, "DateSent") == 0 )
         {
            // Date ranges are parsed with CToT and format code 2, the same code that gxValidDate
            // and S122 use for dates.
            AV45TFDateSent = context.localUtil.CToT( Ddo_grid_Filteredtext_get, 2);
            AV46TFDateSent_To = context.localUtil.CToT( Ddo_grid_Filteredtextto_get, 2);
         }
         else if ( StringUtil.StrCmp(Ddo_grid_Selectedcolumn, "DateReceived") == 0 )
         {
            AV49TFDateReceived = context.localUtil.CToT( Ddo_grid_Filteredtext_get, 2);
            AV50TFDateReceived_To = context.localUtil.CToT( Ddo_grid_Filteredtextto_get, 2);
         }
         else if ( StringUtil.StrCmp(Ddo_grid_Selectedcolumn, "Subject") == 0 )
         {
            AV53TFSubject = Ddo_grid_Filteredtext_get;
            AV54TFSubject_Sel = Ddo_grid_Selectedvalue_get;
         }
         // Keeps the date helper fields in step with the date filters just read.
         S162 ();
      }
      // Any option, sorting included, returns to the first page.
      GRID_nFirstRecordOnPage = 0;
   }

   /// <summary>
   /// The posted values list the names of the visible columns, separated by commas.
   /// </summary>
   protected void E17412( )
   {
      foreach ( GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column AV58Column in AV33ColumnsSelector.gxTpr_Columns )
      {
         // Wrapping both sides in commas matches whole names only. For the values Id,Subject, the
         // text ,Id,Subject, contains ,Id, but would not match a column named Sub. A column
         // missing from the list becomes hidden, so an empty list hides every column.
         AV58Column.gxTpr_Isvisible = ("," + Ddo_gridcolumnsselector_Columnsselectorvalues + ",").Contains("," + AV58Column.gxTpr_Columnname + ",");
      }
      // Serialized once and used twice, under the same key MailWWColumnsSelector: a session copy
      // and a stored copy.
      AV31ColumnsSelectorXML = AV33ColumnsSelector.ToXml(false, true, "WWPColumnsSelector", "PortalCorredores");
      AV35Session.Set("MailWWColumnsSelector", AV31ColumnsSelectorXML);
      // The stored copy is the one that S112 reads back through loadcolumnsselectorstate when the
      // page starts.
      new GeneXus.Programs.wwpbaseobjects.savecolumnsselectorstate(context ).execute(  "MailWWColumnsSelector", AV31ColumnsSelectorXML) ;
   }

   protected void E19412( )
   {
      // mailwwexport returns either a file name to open or an error message.
      new mailwwexport(context ).execute( out  AV29ExcelFilename, out  AV30ErrorMessage) ;
      if ( StringUtil.StrCmp(AV29ExcelFilename, "") != 0 )
      {
         // A non-empty file name means the export worked, and the browser is sent to the file.
         CallWebObject(AV29ExcelFilename);
         context.wjLocDisableFrm = 1;
      }
      else if ( String.IsNullOrEmpty(context.wjLoc) )
      {
         // The message is added only when context.wjLoc holds no redirect.
         GX_msglist.addItem(AV30ErrorMessage);
      }
   }

   /// <summary>
   /// The report opens in a new window: the Export report button posts to one, which then goes to the
   /// target.
   /// </summary>
   protected void E20412( )
   {
      // Target, height and width are output parameters of this event, so the window that posted
      // receives them.
      Innewwindow1_Target = "mailwwexportreport.aspx";
      Innewwindow1_Height = "600";
      Innewwindow1_Width = "800";
      // The redirect happens in the window that got the post, which Render opens through the
      // button's formtarget _blank.
      CallWebObject(Innewwindow1_Target);
      context.wjLocDisableFrm = 1;
   }

   protected void Validv_Ddo_datesentauxdate( )
   {
      // Each of the four validators reads its posted date helper through gxValidDate, and an
      // out-of-range value leaves the helper at DateTime.MinValue.
      AV47DDO_DateSentAuxDate = gxValidDate( "vDDO_DATESENTAUXDATE");
   }

   protected void Validv_Ddo_datesentauxdateto( )
   {
      // The same check for the upper bound of the sent date.
      AV48DDO_DateSentAuxDateTo = gxValidDate( "vDDO_DATESENTAUXDATETO");
   }

   protected void Validv_Ddo_datereceivedauxdate( )
   {
      // The same check for the lower bound of the received date.
      AV51DDO_DateReceivedAuxDate = gxValidDate( "vDDO_DATERECEIVEDAUXDATE");
   }

   protected void Validv_Ddo_datereceivedauxdateto( )
   {
      // The same check for the upper bound of the received date.
      AV52DDO_DateReceivedAuxDateTo = gxValidDate( "vDDO_DATERECEIVEDAUXDATETO");
   }

   /// <summary>
   /// A posted date helper that is not a date from 1753 on gets a message and is left empty.
   /// </summary>
   protected DateTime gxValidDate( string sCtrlName )
   {
      // Converted with format code 2; DateTime.MinValue means the text gave no date.
      GXt_dtime7 = context.localUtil.CToT( cgiGet( sCtrlName), 2);
      // There are two failures: non-blank text that still yields MinValue, so it did not parse, or
      // a parsed date before year 1753. Blank text gives MinValue with no message, which is the
      // empty date. A year of 1700 fails, and a blank field passes.
      if ( ( ! String.IsNullOrEmpty(StringUtil.Trim( cgiGet( sCtrlName))) && ( DateTime.MinValue == GXt_dtime7 ) ) || ( ( DateTime.MinValue != GXt_dtime7 ) && ( GXt_dtime7.Year < 1753 ) ) )
      {
         // The message names the control, such as vDDO_DATESENTAUXDATE.
         GX_msglist.addItem("La fecha de "+sCtrlName+" está fuera de rango");
         // Returning MinValue leaves the helper empty instead of holding the rejected date.
         GXt_dtime7 = DateTime.MinValue;
      }
      return GXt_dtime7 ;
   }

   /// <summary>
   /// GRID.LOAD: runs for each row of the page.
   /// </summary>
   protected void E23412( )
   {
      // A LastLine above 0 shows Si, and 0 or a negative value shows No.
      if ( A308LastLine > 0 )
      {
         AV65TieneAdjuntos = "Si";
      }
      else
      {
         AV65TieneAdjuntos = "No";
      }
      // Each row's UID links to the mail transaction in display mode. The id is formatted as 18
      // digits with no decimals and then trimmed, so 42 gives MailId=42.
      edtMailUID_Link = "mail.aspx?Mode=DSP&MailId=" + StringUtil.Trim( StringUtil.Str( A296MailId, 18, 0));
   }

   /// <summary>
   /// INITIALIZECOLUMNS: every column, then the user's stored layout applied.
   /// </summary>
   protected void S112( )
   {
      // Built fresh on each call, with every entry of GridColumnTitles added visible, in that
      // order.
      AV33ColumnsSelector = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
      foreach ( string AV57ColumnName in GridColumnTitles )
      {
         new GeneXus.Programs.wwpbaseobjects.wwp_columnsselector_add(context ).execute( ref  AV33ColumnsSelector, AV57ColumnName, true) ;
      }
      // The user's stored layout, if any, as XML.
      new GeneXus.Programs.wwpbaseobjects.loadcolumnsselectorstate(context ).execute(  "MailWWColumnsSelector", out  AV32UserCustomValue) ;
      // A blank stored value keeps every column visible.
      if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV32UserCustomValue)) ) )
      {
         // Parsed into the aux selector. wwp_columnselector_updatecolumns takes both by ref and
         // leaves its result in AV33ColumnsSelector, which S142 and Render read.
         AV34ColumnsSelectorAux.FromXml(AV32UserCustomValue, null, "WWPColumnsSelector", "PortalCorredores");
         new GeneXus.Programs.wwpbaseobjects.wwp_columnselector_updatecolumns(context ).execute( ref  AV34ColumnsSelectorAux, ref  AV33ColumnsSelector) ;
      }
   }

   /// <summary>
   /// LOADGRIDSTATE: the session's grid state, else the stored one, gives the order and the filters.
   /// </summary>
   protected void S122( )
   {
      // The session copy comes first; S152 sets it on each refresh and E13412 sets it when loading
      // a saved filter.
      GXt_char5 = AV35Session.Get(AV83Pgmname+"GridState");
      if ( StringUtil.StrCmp(GXt_char5, "") == 0 )
      {
         // If there is none, it falls back to the copy stored for the user under the same key.
         GXt_char5 = new GeneXus.Programs.wwpbaseobjects.loadgridstate(context).executeUdp(  AV83Pgmname+"GridState");
      }
      if ( StringUtil.StrCmp(GXt_char5, "") == 0 )
      {
         // With no state at all, the defaults set in Start stay.
         return;
      }
      AV10GridState.FromXml(GXt_char5, null, "WWPGridState", "PortalCorredores");
      AV13OrderedBy = AV10GridState.gxTpr_Orderedby;
      AV14OrderedDsc = AV10GridState.gxTpr_Ordereddsc;
      foreach ( GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_FilterValue AV11GridStateFilterValue in AV10GridState.gxTpr_Filtervalues )
      {
         // The names match what S152 writes, and an unknown name is ignored. LASTLINE also
         // restores its operator.
         if ( StringUtil.StrCmp(AV11GridStateFilterValue.gxTpr_Name, "LASTLINE") == 0 )
         {
            AV67LastLine = (long)(NumberUtil.Val( AV11GridStateFilterValue.gxTpr_Value, "."));
            AV66LastLineOperator = AV11GridStateFilterValue.gxTpr_Operator;
         }
         else if ( StringUtil.StrCmp(AV11GridStateFilterValue.gxTpr_Name, "TFMAILID") == 0 )
         {
            // Range filters carry both bounds, in Value and ValueTo.
            AV39TFMailId = (long)(NumberUtil.Val( AV11GridStateFilterValue.gxTpr_Value, "."));
            AV40TFMailId_To = (long)(NumberUtil.Val( AV11GridStateFilterValue.gxTpr_Valueto, "."));
         }
         else if ( StringUtil.StrCmp(AV11GridStateFilterValue.gxTpr_Name, "TFMAILUID") == 0 )
         {
            AV41TFMailUID = AV11GridStateFilterValue.gxTpr_Value;
         }
         else if ( StringUtil.StrCmp(AV11GridStateFilterValue.gxTpr_Name, "TFMAILUID_SEL") == 0 )
         {
            AV42TFMailUID_Sel = AV11GridStateFilterValue.gxTpr_Value;
         }
         else if ( StringUtil.StrCmp(AV11GridStateFilterValue.gxTpr_Name, "TFFROM") == 0 )
         {
            AV43TFFrom = AV11GridStateFilterValue.gxTpr_Value;
         }
         else if ( StringUtil.StrCmp(AV11GridStateFilterValue.gxTpr_Name, "TFFROM_SEL") == 0 )
         {
            AV44TFFrom_Sel = AV11GridStateFilterValue.gxTpr_Value;
         }
         else if ( StringUtil.StrCmp(AV11GridStateFilterValue.gxTpr_Name, "TFDATESENT") == 0 )
         {
            // Parsed back with CToT format 2 from the text that S152 wrote with TToC.
            AV45TFDateSent = context.localUtil.CToT( AV11GridStateFilterValue.gxTpr_Value, 2);
            AV46TFDateSent_To = context.localUtil.CToT( AV11GridStateFilterValue.gxTpr_Valueto, 2);
         }
         else if ( StringUtil.StrCmp(AV11GridStateFilterValue.gxTpr_Name, "TFDATERECEIVED") == 0 )
         {
            AV49TFDateReceived = context.localUtil.CToT( AV11GridStateFilterValue.gxTpr_Value, 2);
            AV50TFDateReceived_To = context.localUtil.CToT( AV11GridStateFilterValue.gxTpr_Valueto, 2);
         }
         else if ( StringUtil.StrCmp(AV11GridStateFilterValue.gxTpr_Name, "TFSUBJECT") == 0 )
         {
            AV53TFSubject = AV11GridStateFilterValue.gxTpr_Value;
         }
         else if ( StringUtil.StrCmp(AV11GridStateFilterValue.gxTpr_Name, "TFSUBJECT_SEL") == 0 )
         {
            AV54TFSubject_Sel = AV11GridStateFilterValue.gxTpr_Value;
         }
      }
      // The date helpers follow the restored dates. The sorted status is not recomputed here, so
      // callers run S132 afterwards, as Start and E13412 do.
      S162 ();
   }

   /// <summary>
   /// SETDDOSORTEDSTATUS: the order number and direction, as "2:DSC".
   /// </summary>
   protected void S132( )
   {
      // The order number is formatted to 4 digits and trimmed, then ASC or DSC is added: order 2
      // descending gives 2:DSC. Render compares this string to place the ▲ and ▼ marks.
      Ddo_grid_Sortedstatus = StringUtil.Trim( StringUtil.Str( AV13OrderedBy, 4, 0))+":"+(AV14OrderedDsc ? "DSC" : "ASC");
   }

   /// <summary>
   /// The DDO's display values: for each column its text (or range start), range end and selected
   /// value, joined by "|".
   /// </summary>
   protected void S192( )
   {
      // Six slots in GridColumnTitles order: Id, UID, From, Sent, Received, Subject. A MailId of 0
      // shows as blank rather than 0.
      Ddo_grid_Filteredtext_set = ((0==AV39TFMailId) ? "" : FieldText("AV39TFMailId"))+"|"+AV41TFMailUID+"|"+AV43TFFrom+"|"+FieldText("AV45TFDateSent")+"|"+FieldText("AV49TFDateReceived")+"|"+AV53TFSubject;
      // Only Id, Sent and Received have an upper bound. The empty slots keep the other positions
      // aligned, so Render's Split('|') still gives six entries.
      Ddo_grid_Filteredtextto_set = ((0==AV40TFMailId_To) ? "" : FieldText("AV40TFMailId_To"))+"|||"+FieldText("AV46TFDateSent_To")+"|"+FieldText("AV50TFDateReceived_To")+"|";
      // Only UID, From and Subject have a selected value; the Id, Sent and Received slots stay
      // empty.
      Ddo_grid_Selectedvalue_set = "|"+AV42TFMailUID_Sel+"|"+AV44TFFrom_Sel+"|||"+AV54TFSubject_Sel;
      // Recomputes the sorted status from the final order.
      S132 ();
   }

   /// <summary>
   /// LOADSAVEDFILTERS: the options of the manage filters control.
   /// </summary>
   protected void S202( )
   {
      // The saved filter sets of this page, under Pgmname plus Filters, the same key E13412 loads
      // from. Render writes one button per item with its event key.
      new GeneXus.Programs.wwpbaseobjects.loadsavedfilters(context ).execute(  AV83Pgmname+"Filters", out  AV36ManageFiltersData) ;
   }

   /// <summary>
   /// Insert records this list as the caller, then opens the transaction in INS mode with MailId 0.
   /// </summary>
   protected void E18412( )
   {
      S222 ();
      CallWebObject("mail.aspx?Mode=INS&MailId=0");
      context.wjLocDisableFrm = 1;
   }

   /// <summary>
   /// Update and delete share S232 and differ only in the mode passed, UPD or DLT.
   /// </summary>
   protected void E11411( )
   {
      S232( "UPD");
   }

   protected void E12411( )
   {
      S232( "DLT");
   }

   /// <summary>
   /// Goes to the transaction in the mode given for the selected row; with no row selected, a message.
   /// </summary>
   protected void S232( string sMode )
   {
      // A296MailId comes from the posted MAILID radio button that Render writes on each row, with
      // its hash in MAILID_hsh. A value of 0 means no row is chosen.
      if ( 0 == A296MailId )
      {
         GX_msglist.addItem("Seleccione un mail");
         return;
      }
      // The caller context is put in the session before leaving the page.
      S222 ();
      // For example, mode UPD with id 42 opens mail.aspx?Mode=UPD&MailId=42.
      CallWebObject("mail.aspx?Mode="+sMode+"&MailId="+StringUtil.Trim( StringUtil.Str( A296MailId, 18, 0)));
      context.wjLocDisableFrm = 1;
   }

   /// <summary>
   /// The transaction context names this list as the caller to return to.
   /// </summary>
   protected void S222( )
   {
      // A new context each time, so no field of an earlier one carries over.
      AV8TrnContext = new GeneXus.Programs.wwpbaseobjects.SdtWWPTransactionContext(context);
      AV8TrnContext.gxTpr_Callerobject = AV83Pgmname;
      AV8TrnContext.gxTpr_Callerurl = "mailww.aspx";
      // Stored as XML under the fixed key TrnContext, replacing any earlier one.
      AV35Session.Set("TrnContext", AV8TrnContext.ToXml(false, true, "WWPTransactionContext", "PortalCorredores"));
   }

   /// <summary>
   /// Cleans, saves or loads a filter set. Save stores the grid state that Refresh saved, under the
   /// name given on wwpbaseobjects.savefilteras; load applies the chosen set's grid state.
   /// </summary>
   protected void E13412( )
   {
      // Save leaves at once, so the first-page reset at the end does not run.
      if ( StringUtil.StrCmp(Ddo_managefilters_Activeeventkey, "<#Save#>") == 0 )
      {
         // The page name is passed URL-encoded.
         CallWebObject("wwpbaseobjects.savefilteras.aspx?" + GXUtil.UrlEncode(StringUtil.RTrim(AV83Pgmname)));
         context.wjLocDisableFrm = 1;
         return;
      }
      // A load key is <#Load#> followed by a saved set's title, which is compared below with each
      // item.
      if ( Ddo_managefilters_Activeeventkey.StartsWith("<#Load#>") )
      {
         // Reads every saved set of this page as one grid state collection in XML.
         AV37ManageFiltersXml = new GeneXus.Programs.wwpbaseobjects.loadgridstate(context).executeUdp(  AV83Pgmname+"Filters");
         AV12GridStateCollection.FromXml(AV37ManageFiltersXml, null, "WWPGridStateCollection", "PortalCorredores");
         foreach ( GeneXus.Programs.wwpbaseobjects.SdtWWPGridStateCollection_Item AV15GridStateCollectionItem in AV12GridStateCollection.gxTpr_Items )
         {
            // Each item whose title matches is applied; if two items share a title, the later one
            // wins.
            if ( StringUtil.StrCmp("<#Load#>"+AV15GridStateCollectionItem.gxTpr_Title, Ddo_managefilters_Activeeventkey) == 0 )
            {
               // Clearing first stops filters that the loaded state lacks from surviving.
               S212 ();
               // The chosen state goes into the session, where S122 looks first, so the stored
               // per-user state is not consulted.
               AV35Session.Set(AV83Pgmname+"GridState", AV15GridStateCollectionItem.gxTpr_Gridstate);
               S122 ();
               // S122 does not set the sorted status, so S132 follows it.
               S132 ();
            }
         }
      }
      else if ( StringUtil.StrCmp(Ddo_managefilters_Activeeventkey, "<#Clean#>") == 0 )
      {
         S212 ();
      }
      // Clean, Load and any other key except Save return to the first page.
      GRID_nFirstRecordOnPage = 0;
   }

   /// <summary>
   /// CLEANFILTERS: every filter and its date helpers back to their empty values.
   /// </summary>
   protected void S212( )
   {
      // Zero and empty text are the unset values: S152 skips a LastLine or MailId range of 0, and
      // gxAddFilterValue skips blank text.
      AV66LastLineOperator = 0;
      AV67LastLine = 0;
      AV39TFMailId = 0;
      AV40TFMailId_To = 0;
      AV41TFMailUID = "";
      AV42TFMailUID_Sel = "";
      AV43TFFrom = "";
      AV44TFFrom_Sel = "";
      AV45TFDateSent = DateTime.MinValue;
      AV46TFDateSent_To = DateTime.MinValue;
      AV49TFDateReceived = DateTime.MinValue;
      AV50TFDateReceived_To = DateTime.MinValue;
      AV53TFSubject = "";
      AV54TFSubject_Sel = "";
      // The date helpers become DateTime.MinValue as well.
      S162 ();
   }

   protected void S142( )
   {
      // Reads the selector by position, items 1 to 7, in GridColumnTitles order, and turns each
      // visibility flag into 1 or 0 for Render. Reordering GridColumnTitles or the selector's
      // columns changes which control each item drives.
      edtMailId_Visible = (AV33ColumnsSelector.gxTpr_Columns.Item(1).gxTpr_Isvisible ? 1 : 0);
      edtMailUID_Visible = (AV33ColumnsSelector.gxTpr_Columns.Item(2).gxTpr_Isvisible ? 1 : 0);
      edtFrom_Visible = (AV33ColumnsSelector.gxTpr_Columns.Item(3).gxTpr_Isvisible ? 1 : 0);
      edtDateSent_Visible = (AV33ColumnsSelector.gxTpr_Columns.Item(4).gxTpr_Isvisible ? 1 : 0);
      edtDateReceived_Visible = (AV33ColumnsSelector.gxTpr_Columns.Item(5).gxTpr_Isvisible ? 1 : 0);
      edtSubject_Visible = (AV33ColumnsSelector.gxTpr_Columns.Item(6).gxTpr_Isvisible ? 1 : 0);
      edtavTieneadjuntos_Visible = (AV33ColumnsSelector.gxTpr_Columns.Item(7).gxTpr_Isvisible ? 1 : 0);
   }

   /// <summary>
   /// SAVEGRIDSTATE: the order and every active filter, under the names that mailwwexport reads, in
   /// the session and stored for the user.
   /// </summary>
   protected void S152( )
   {
      // The order is saved every time, whether or not any filter is set.
      AV10GridState.gxTpr_Orderedby = AV13OrderedBy;
      AV10GridState.gxTpr_Ordereddsc = AV14OrderedDsc;
      // Cleared so that each save rewrites the full list, and a filter removed since the last save
      // disappears.
      AV10GridState.gxTpr_Filtervalues.Clear();
      // LastLine is saved only when it is not 0, together with its operator.
      if ( ! (0==AV67LastLine) )
      {
         gxAddFilterValue( "LASTLINE", StringUtil.Trim( StringUtil.Str( AV67LastLine, 18, 0)), "", AV66LastLineOperator);
      }
      // The MailId range is saved when either bound is not 0. Otherwise gxAddFilterValue would
      // store the text 0, which is not blank.
      if ( ! ( (0==AV39TFMailId) && (0==AV40TFMailId_To) ) )
      {
         gxAddFilterValue( "TFMAILID", StringUtil.Trim( StringUtil.Str( AV39TFMailId, 18, 0)), StringUtil.Trim( StringUtil.Str( AV40TFMailId_To, 18, 0)), 0);
      }
      // Text filters pass straight through; gxAddFilterValue drops the blank ones.
      gxAddFilterValue( "TFMAILUID", AV41TFMailUID, "", 0);
      gxAddFilterValue( "TFMAILUID_SEL", AV42TFMailUID_Sel, "", 0);
      gxAddFilterValue( "TFFROM", AV43TFFrom, "", 0);
      gxAddFilterValue( "TFFROM_SEL", AV44TFFrom_Sel, "", 0);
      // Dates are written as text with TToC, and S122 reads them back with CToT format 2.
      gxAddFilterValue( "TFDATESENT", context.localUtil.TToC( AV45TFDateSent, 8, 5, 0, 3, "/", ":", " "), context.localUtil.TToC( AV46TFDateSent_To, 8, 5, 0, 3, "/", ":", " "), 0);
      gxAddFilterValue( "TFDATERECEIVED", context.localUtil.TToC( AV49TFDateReceived, 8, 5, 0, 3, "/", ":", " "), context.localUtil.TToC( AV50TFDateReceived_To, 8, 5, 0, 3, "/", ":", " "), 0);
      gxAddFilterValue( "TFSUBJECT", AV53TFSubject, "", 0);
      gxAddFilterValue( "TFSUBJECT_SEL", AV54TFSubject_Sel, "", 0);
      // One XML string goes to both the session and the per-user store under Pgmname plus
      // GridState, the key that S122 reads.
      GXt_char6 = AV10GridState.ToXml(false, true, "WWPGridState", "PortalCorredores");
      AV35Session.Set(AV83Pgmname+"GridState", GXt_char6);
      new GeneXus.Programs.wwpbaseobjects.savegridstate(context ).execute(  AV83Pgmname+"GridState", GXt_char6) ;
   }

   /// <summary>
   /// Adds a filter to the grid state when its value (or its "to" value) is not empty.
   /// </summary>
   protected void gxAddFilterValue( string sName ,
                                    string sValue ,
                                    string sValueTo ,
                                    short nOperator )
   {
      // RTrim makes a value of only spaces count as blank. TFFROM with the value abc is added;
      // with a value of three spaces and no to value it is not.
      if ( String.IsNullOrEmpty(StringUtil.RTrim( sValue)) && String.IsNullOrEmpty(StringUtil.RTrim( sValueTo)) )
      {
         return;
      }
      // A new object is made for each filter, since each one is added to the collection.
      AV11GridStateFilterValue = new GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_FilterValue(context);
      AV11GridStateFilterValue.gxTpr_Name = sName;
      AV11GridStateFilterValue.gxTpr_Value = sValue;
      AV11GridStateFilterValue.gxTpr_Valueto = sValueTo;
      AV11GridStateFilterValue.gxTpr_Operator = nOperator;
      AV10GridState.gxTpr_Filtervalues.Add(AV11GridStateFilterValue);
   }

   /// <summary>
   /// The date helpers hold the date part of each date filter.
   /// </summary>
   protected void S162( )
   {
      // .Date drops the time, so a value at 10:30 becomes the same day at 00:00. An unset filter
      // stays MinValue.
      AV47DDO_DateSentAuxDate = AV45TFDateSent.Date;
      AV48DDO_DateSentAuxDateTo = AV46TFDateSent_To.Date;
      AV51DDO_DateReceivedAuxDate = AV49TFDateReceived.Date;
      AV52DDO_DateReceivedAuxDateTo = AV50TFDateReceived_To.Date;
   }

   protected int subGrid_fnc_Recordsperpage( )
   {
      // The page size is subGrid_Rows when positive, else 10.
      return ((subGrid_Rows > 0) ? subGrid_Rows : 10) ;
   }

   protected int subGrid_fnc_Pagecount( )
   {
      // Runs the count cursor and keeps the total in GRID_nRecordCount.
      GRID_nRecordCount = subGrid_fnc_Recordcount( );
      // Rounds up: 0 rows give 1 page, 10 rows at 10 per page give 1, and 11 give 2. The result is
      // never below 1, so (pages-1)*size is never negative.
      return (int)(Math.Max(1, (GRID_nRecordCount+subGrid_fnc_Recordsperpage( )-1)/subGrid_fnc_Recordsperpage( ))) ;
   }

   /// <summary>
   /// Binds the filters to the cursors' variables; the "like" texts become prefixes.
   /// </summary>
   protected Object[] subGrid_Parameters( )
   {
      // Copies each filter into the AV70 to AV82 variables that both cursors use.
      AV70Mailwwds_1_lastline = AV67LastLine;
      AV71Mailwwds_2_tfmailid = AV39TFMailId;
      AV72Mailwwds_3_tfmailid_to = AV40TFMailId_To;
      AV73Mailwwds_4_tfmailuid = AV41TFMailUID;
      AV74Mailwwds_5_tfmailuid_sel = AV42TFMailUID_Sel;
      AV75Mailwwds_6_tffrom = AV43TFFrom;
      AV76Mailwwds_7_tffrom_sel = AV44TFFrom_Sel;
      AV77Mailwwds_8_tfdatesent = AV45TFDateSent;
      AV78Mailwwds_9_tfdatesent_to = AV46TFDateSent_To;
      AV79Mailwwds_10_tfdatereceived = AV49TFDateReceived;
      AV80Mailwwds_11_tfdatereceived_to = AV50TFDateReceived_To;
      AV81Mailwwds_12_tfsubject = AV53TFSubject;
      AV82Mailwwds_13_tfsubject_sel = AV54TFSubject_Sel;
      // The first inner array holds the LastLine operator, the filters, the current row's
      // attribute values and the order, all passed to dynParam.
      GXv_Object8 = new Object[]{ new Object[]{
                                           AV66LastLineOperator ,
                                           AV70Mailwwds_1_lastline ,
                                           AV71Mailwwds_2_tfmailid ,
                                           AV72Mailwwds_3_tfmailid_to ,
                                           AV74Mailwwds_5_tfmailuid_sel ,
                                           AV73Mailwwds_4_tfmailuid ,
                                           AV76Mailwwds_7_tffrom_sel ,
                                           AV75Mailwwds_6_tffrom ,
                                           AV77Mailwwds_8_tfdatesent ,
                                           AV78Mailwwds_9_tfdatesent_to ,
                                           AV79Mailwwds_10_tfdatereceived ,
                                           AV80Mailwwds_11_tfdatereceived_to ,
                                           AV82Mailwwds_13_tfsubject_sel ,
                                           AV81Mailwwds_12_tfsubject ,
                                           A308LastLine ,
                                           A296MailId ,
                                           A297MailUID ,
                                           A298From ,
                                           A299DateSent ,
                                           A300DateReceived ,
                                           A301Subject ,
                                           AV13OrderedBy ,
                                           AV14OrderedDsc } ,
                                           new int[]{
                                           }
      };
      // Both cursors get the same dynamic parameters: cursor 0 reads a page of rows and cursor 1
      // counts them, so the page count matches the rows shown.
      pr_default.dynParam(0, GXv_Object8);
      pr_default.dynParam(1, GXv_Object8);
      // The text filters become prefix patterns: abc followed by spaces gives abc%, and empty text
      // gives %.
      lV73Mailwwds_4_tfmailuid = StringUtil.Concat( StringUtil.RTrim( AV73Mailwwds_4_tfmailuid), "%", "");
      lV75Mailwwds_6_tffrom = StringUtil.Concat( StringUtil.RTrim( AV75Mailwwds_6_tffrom), "%", "");
      lV81Mailwwds_12_tfsubject = StringUtil.Concat( StringUtil.RTrim( AV81Mailwwds_12_tfsubject), "%", "");
      // Positional values, so their order must match the cursor's parameters. LastLine appears
      // three times, then come the filters, and last the page size and the zero-based offset of
      // the first row.
      return new Object[] {AV70Mailwwds_1_lastline, AV70Mailwwds_1_lastline, AV70Mailwwds_1_lastline, AV71Mailwwds_2_tfmailid, AV72Mailwwds_3_tfmailid_to, lV73Mailwwds_4_tfmailuid, AV74Mailwwds_5_tfmailuid_sel, lV75Mailwwds_6_tffrom, AV76Mailwwds_7_tffrom_sel, AV77Mailwwds_8_tfdatesent, AV78Mailwwds_9_tfdatesent_to, AV79Mailwwds_10_tfdatereceived, AV80Mailwwds_11_tfdatereceived_to, lV81Mailwwds_12_tfsubject, AV82Mailwwds_13_tfsubject_sel, (long)(subGrid_fnc_Recordsperpage( )), GRID_nFirstRecordOnPage} ;
   }

   /// <summary>
   /// Runs cursor 1, takes the count from the first element of its result buffer and closes the
   /// cursor before returning.
   /// </summary>
   protected long subGrid_fnc_Recordcount( )
   {
      /* Using cursor H00413 */
      pr_default.execute(1, subGrid_Parameters( ));
      GRID_nRecordCount = H00413_AGRID_nRecordCount[0];
      pr_default.close(1);
      return GRID_nRecordCount ;
   }

   public override void InitializeDynEvents( )
   {
      // Each event is registered in two calls: first the handler and the inputs (iparms) posted to
      // it, then the outputs (oparms) sent back. The av names match the fields and the fld or ctrl
      // names the posted controls. hsh:true marks a value that travels with a hash, as MAILID does
      // with MAILID_hsh.
      this.setEventMetadata("REFRESH","{handler:'Refresh',iparms:[{av:'GRID_nFirstRecordOnPage'},{av:'GRID_nEOF'},{av:'AV38ManageFiltersExecutionStep',fld:'vMANAGEFILTERSEXECUTIONSTEP',pic:'9'},{av:'AV33ColumnsSelector',fld:'vCOLUMNSSELECTOR',pic:''},{av:'subGrid_Rows',ctrl:'GRID',prop:'Rows'},{av:'cmbavLastlineoperator'},{av:'AV66LastLineOperator',fld:'vLASTLINEOPERATOR',pic:'ZZZ9'},{av:'AV67LastLine',fld:'vLASTLINE',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV39TFMailId',fld:'vTFMAILID',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV40TFMailId_To',fld:'vTFMAILID_TO',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV41TFMailUID',fld:'vTFMAILUID',pic:''},{av:'AV42TFMailUID_Sel',fld:'vTFMAILUID_SEL',pic:''},{av:'AV43TFFrom',fld:'vTFFROM',pic:''},{av:'AV44TFFrom_Sel',fld:'vTFFROM_SEL',pic:''},{av:'AV45TFDateSent',fld:'vTFDATESENT',pic:'99/99/99 99:99'},{av:'AV46TFDateSent_To',fld:'vTFDATESENT_TO',pic:'99/99/99 99:99'},{av:'AV49TFDateReceived',fld:'vTFDATERECEIVED',pic:'99/99/99 99:99'},{av:'AV50TFDateReceived_To',fld:'vTFDATERECEIVED_TO',pic:'99/99/99 99:99'},{av:'AV53TFSubject',fld:'vTFSUBJECT',pic:''},{av:'AV54TFSubject_Sel',fld:'vTFSUBJECT_SEL',pic:''},{av:'AV83Pgmname',fld:'vPGMNAME',pic:'',hsh:true},{av:'AV13OrderedBy',fld:'vORDEREDBY',pic:'ZZZ9'},{av:'AV14OrderedDsc',fld:'vORDEREDDSC',pic:''}]");
      // REFRESH returns visibility, the page numbers, the saved-filter options and the grid state.
      setEventMetadata("REFRESH",",oparms:[{av:'AV38ManageFiltersExecutionStep',fld:'vMANAGEFILTERSEXECUTIONSTEP',pic:'9'},{av:'AV33ColumnsSelector',fld:'vCOLUMNSSELECTOR',pic:''},{av:'edtMailId_Visible',ctrl:'MAILID',prop:'Visible'},{av:'edtMailUID_Visible',ctrl:'MAILUID',prop:'Visible'},{av:'edtFrom_Visible',ctrl:'FROM',prop:'Visible'},{av:'edtDateSent_Visible',ctrl:'DATESENT',prop:'Visible'},{av:'edtDateReceived_Visible',ctrl:'DATERECEIVED',prop:'Visible'},{av:'edtSubject_Visible',ctrl:'SUBJECT',prop:'Visible'},{av:'edtavTieneadjuntos_Visible',ctrl:'vTIENEADJUNTOS',prop:'Visible'},{av:'AV61GridCurrentPage',fld:'vGRIDCURRENTPAGE',pic:'ZZZZZZZZZ9'},{av:'AV62GridPageCount',fld:'vGRIDPAGECOUNT',pic:'ZZZZZZZZZ9'},{ctrl:'BTNINSERT',prop:'Visible'},{ctrl:'BTNUPDATE',prop:'Visible'},{ctrl:'BTNDELETE',prop:'Visible'},{av:'AV36ManageFiltersData',fld:'vMANAGEFILTERSDATA',pic:''},{av:'AV10GridState',fld:'vGRIDSTATE',pic:''}]}");
      // A page change adds only the selected page to the common inputs and declares no outputs.
      setEventMetadata("GRIDPAGINATIONBAR.CHANGEPAGE","{handler:'E14412',iparms:[{av:'GRID_nFirstRecordOnPage'},{av:'GRID_nEOF'},{av:'subGrid_Rows',ctrl:'GRID',prop:'Rows'},{av:'cmbavLastlineoperator'},{av:'AV66LastLineOperator',fld:'vLASTLINEOPERATOR',pic:'ZZZ9'},{av:'AV67LastLine',fld:'vLASTLINE',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV38ManageFiltersExecutionStep',fld:'vMANAGEFILTERSEXECUTIONSTEP',pic:'9'},{av:'AV33ColumnsSelector',fld:'vCOLUMNSSELECTOR',pic:''},{av:'AV39TFMailId',fld:'vTFMAILID',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV40TFMailId_To',fld:'vTFMAILID_TO',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV41TFMailUID',fld:'vTFMAILUID',pic:''},{av:'AV42TFMailUID_Sel',fld:'vTFMAILUID_SEL',pic:''},{av:'AV43TFFrom',fld:'vTFFROM',pic:''},{av:'AV44TFFrom_Sel',fld:'vTFFROM_SEL',pic:''},{av:'AV45TFDateSent',fld:'vTFDATESENT',pic:'99/99/99 99:99'},{av:'AV46TFDateSent_To',fld:'vTFDATESENT_TO',pic:'99/99/99 99:99'},{av:'AV49TFDateReceived',fld:'vTFDATERECEIVED',pic:'99/99/99 99:99'},{av:'AV50TFDateReceived_To',fld:'vTFDATERECEIVED_TO',pic:'99/99/99 99:99'},{av:'AV53TFSubject',fld:'vTFSUBJECT',pic:''},{av:'AV54TFSubject_Sel',fld:'vTFSUBJECT_SEL',pic:''},{av:'AV83Pgmname',fld:'vPGMNAME',pic:'',hsh:true},{av:'AV13OrderedBy',fld:'vORDEREDBY',pic:'ZZZ9'},{av:'AV14OrderedDsc',fld:'vORDEREDDSC',pic:''},{av:'Gridpaginationbar_Selectedpage',ctrl:'GRIDPAGINATIONBAR',prop:'SelectedPage'}]");
      setEventMetadata("GRIDPAGINATIONBAR.CHANGEPAGE",",oparms:[]}");
      // A rows-per-page change returns only the new row count.
      setEventMetadata("GRIDPAGINATIONBAR.CHANGEROWSPERPAGE","{handler:'E15412',iparms:[{av:'GRID_nFirstRecordOnPage'},{av:'GRID_nEOF'},{av:'subGrid_Rows',ctrl:'GRID',prop:'Rows'},{av:'cmbavLastlineoperator'},{av:'AV66LastLineOperator',fld:'vLASTLINEOPERATOR',pic:'ZZZ9'},{av:'AV67LastLine',fld:'vLASTLINE',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV38ManageFiltersExecutionStep',fld:'vMANAGEFILTERSEXECUTIONSTEP',pic:'9'},{av:'AV33ColumnsSelector',fld:'vCOLUMNSSELECTOR',pic:''},{av:'AV39TFMailId',fld:'vTFMAILID',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV40TFMailId_To',fld:'vTFMAILID_TO',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV41TFMailUID',fld:'vTFMAILUID',pic:''},{av:'AV42TFMailUID_Sel',fld:'vTFMAILUID_SEL',pic:''},{av:'AV43TFFrom',fld:'vTFFROM',pic:''},{av:'AV44TFFrom_Sel',fld:'vTFFROM_SEL',pic:''},{av:'AV45TFDateSent',fld:'vTFDATESENT',pic:'99/99/99 99:99'},{av:'AV46TFDateSent_To',fld:'vTFDATESENT_TO',pic:'99/99/99 99:99'},{av:'AV49TFDateReceived',fld:'vTFDATERECEIVED',pic:'99/99/99 99:99'},{av:'AV50TFDateReceived_To',fld:'vTFDATERECEIVED_TO',pic:'99/99/99 99:99'},{av:'AV53TFSubject',fld:'vTFSUBJECT',pic:''},{av:'AV54TFSubject_Sel',fld:'vTFSUBJECT_SEL',pic:''},{av:'AV83Pgmname',fld:'vPGMNAME',pic:'',hsh:true},{av:'AV13OrderedBy',fld:'vORDEREDBY',pic:'ZZZ9'},{av:'AV14OrderedDsc',fld:'vORDEREDDSC',pic:''},{av:'Gridpaginationbar_Rowsperpageselectedvalue',ctrl:'GRIDPAGINATIONBAR',prop:'RowsPerPageSelectedValue'}]");
      setEventMetadata("GRIDPAGINATIONBAR.CHANGEROWSPERPAGE",",oparms:[{av:'subGrid_Rows',ctrl:'GRID',prop:'Rows'}]}");
      // The grid option handler also takes the option key, the column and the three typed values,
      // and returns the order, each filter and the sorted status.
      setEventMetadata("DDO_GRID.ONOPTIONCLICKED","{handler:'E16412',iparms:[{av:'GRID_nFirstRecordOnPage'},{av:'GRID_nEOF'},{av:'subGrid_Rows',ctrl:'GRID',prop:'Rows'},{av:'cmbavLastlineoperator'},{av:'AV66LastLineOperator',fld:'vLASTLINEOPERATOR',pic:'ZZZ9'},{av:'AV67LastLine',fld:'vLASTLINE',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV38ManageFiltersExecutionStep',fld:'vMANAGEFILTERSEXECUTIONSTEP',pic:'9'},{av:'AV33ColumnsSelector',fld:'vCOLUMNSSELECTOR',pic:''},{av:'AV39TFMailId',fld:'vTFMAILID',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV40TFMailId_To',fld:'vTFMAILID_TO',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV41TFMailUID',fld:'vTFMAILUID',pic:''},{av:'AV42TFMailUID_Sel',fld:'vTFMAILUID_SEL',pic:''},{av:'AV43TFFrom',fld:'vTFFROM',pic:''},{av:'AV44TFFrom_Sel',fld:'vTFFROM_SEL',pic:''},{av:'AV45TFDateSent',fld:'vTFDATESENT',pic:'99/99/99 99:99'},{av:'AV46TFDateSent_To',fld:'vTFDATESENT_TO',pic:'99/99/99 99:99'},{av:'AV49TFDateReceived',fld:'vTFDATERECEIVED',pic:'99/99/99 99:99'},{av:'AV50TFDateReceived_To',fld:'vTFDATERECEIVED_TO',pic:'99/99/99 99:99'},{av:'AV53TFSubject',fld:'vTFSUBJECT',pic:''},{av:'AV54TFSubject_Sel',fld:'vTFSUBJECT_SEL',pic:''},{av:'AV83Pgmname',fld:'vPGMNAME',pic:'',hsh:true},{av:'AV13OrderedBy',fld:'vORDEREDBY',pic:'ZZZ9'},{av:'AV14OrderedDsc',fld:'vORDEREDDSC',pic:''},{av:'Ddo_grid_Activeeventkey',ctrl:'DDO_GRID',prop:'ActiveEventKey'},{av:'Ddo_grid_Selectedvalue_get',ctrl:'DDO_GRID',prop:'SelectedValue_get'},{av:'Ddo_grid_Filteredtextto_get',ctrl:'DDO_GRID',prop:'FilteredTextTo_get'},{av:'Ddo_grid_Filteredtext_get',ctrl:'DDO_GRID',prop:'FilteredText_get'},{av:'Ddo_grid_Selectedcolumn',ctrl:'DDO_GRID',prop:'SelectedColumn'}]");
      setEventMetadata("DDO_GRID.ONOPTIONCLICKED",",oparms:[{av:'AV13OrderedBy',fld:'vORDEREDBY',pic:'ZZZ9'},{av:'AV14OrderedDsc',fld:'vORDEREDDSC',pic:''},{av:'AV53TFSubject',fld:'vTFSUBJECT',pic:''},{av:'AV54TFSubject_Sel',fld:'vTFSUBJECT_SEL',pic:''},{av:'AV49TFDateReceived',fld:'vTFDATERECEIVED',pic:'99/99/99 99:99'},{av:'AV50TFDateReceived_To',fld:'vTFDATERECEIVED_TO',pic:'99/99/99 99:99'},{av:'AV45TFDateSent',fld:'vTFDATESENT',pic:'99/99/99 99:99'},{av:'AV46TFDateSent_To',fld:'vTFDATESENT_TO',pic:'99/99/99 99:99'},{av:'AV43TFFrom',fld:'vTFFROM',pic:''},{av:'AV44TFFrom_Sel',fld:'vTFFROM_SEL',pic:''},{av:'AV41TFMailUID',fld:'vTFMAILUID',pic:''},{av:'AV42TFMailUID_Sel',fld:'vTFMAILUID_SEL',pic:''},{av:'AV39TFMailId',fld:'vTFMAILID',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV40TFMailId_To',fld:'vTFMAILID_TO',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'Ddo_grid_Sortedstatus',ctrl:'DDO_GRID',prop:'SortedStatus'}]}");
      // Row load needs only the row's MailId and LastLine.
      setEventMetadata("GRID.LOAD","{handler:'E23412',iparms:[{av:'A296MailId',fld:'MAILID',pic:'ZZZZZZZZZZZZZZZZZ9',hsh:true},{av:'A308LastLine',fld:'LASTLINE',pic:'ZZZZZZZZZZZZZZZZZ9'}]");
      setEventMetadata("GRID.LOAD",",oparms:[{av:'edtMailUID_Link',ctrl:'MAILUID',prop:'Link'},{av:'AV65TieneAdjuntos',fld:'vTIENEADJUNTOS',pic:''}]}");
      // A column change takes the posted list of names and returns the same outputs as REFRESH.
      setEventMetadata("DDO_GRIDCOLUMNSSELECTOR.ONCOLUMNSCHANGED","{handler:'E17412',iparms:[{av:'GRID_nFirstRecordOnPage'},{av:'GRID_nEOF'},{av:'subGrid_Rows',ctrl:'GRID',prop:'Rows'},{av:'cmbavLastlineoperator'},{av:'AV66LastLineOperator',fld:'vLASTLINEOPERATOR',pic:'ZZZ9'},{av:'AV67LastLine',fld:'vLASTLINE',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV38ManageFiltersExecutionStep',fld:'vMANAGEFILTERSEXECUTIONSTEP',pic:'9'},{av:'AV33ColumnsSelector',fld:'vCOLUMNSSELECTOR',pic:''},{av:'AV39TFMailId',fld:'vTFMAILID',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV40TFMailId_To',fld:'vTFMAILID_TO',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV41TFMailUID',fld:'vTFMAILUID',pic:''},{av:'AV42TFMailUID_Sel',fld:'vTFMAILUID_SEL',pic:''},{av:'AV43TFFrom',fld:'vTFFROM',pic:''},{av:'AV44TFFrom_Sel',fld:'vTFFROM_SEL',pic:''},{av:'AV45TFDateSent',fld:'vTFDATESENT',pic:'99/99/99 99:99'},{av:'AV46TFDateSent_To',fld:'vTFDATESENT_TO',pic:'99/99/99 99:99'},{av:'AV49TFDateReceived',fld:'vTFDATERECEIVED',pic:'99/99/99 99:99'},{av:'AV50TFDateReceived_To',fld:'vTFDATERECEIVED_TO',pic:'99/99/99 99:99'},{av:'AV53TFSubject',fld:'vTFSUBJECT',pic:''},{av:'AV54TFSubject_Sel',fld:'vTFSUBJECT_SEL',pic:''},{av:'AV83Pgmname',fld:'vPGMNAME',pic:'',hsh:true},{av:'AV13OrderedBy',fld:'vORDEREDBY',pic:'ZZZ9'},{av:'AV14OrderedDsc',fld:'vORDEREDDSC',pic:''},{av:'Ddo_gridcolumnsselector_Columnsselectorvalues',ctrl:'DDO_GRIDCOLUMNSSELECTOR',prop:'ColumnsSelectorValues'}]");
      setEventMetadata("DDO_GRIDCOLUMNSSELECTOR.ONCOLUMNSCHANGED",",oparms:[{av:'AV33ColumnsSelector',fld:'vCOLUMNSSELECTOR',pic:''},{av:'AV38ManageFiltersExecutionStep',fld:'vMANAGEFILTERSEXECUTIONSTEP',pic:'9'},{av:'edtMailId_Visible',ctrl:'MAILID',prop:'Visible'},{av:'edtMailUID_Visible',ctrl:'MAILUID',prop:'Visible'},{av:'edtFrom_Visible',ctrl:'FROM',prop:'Visible'},{av:'edtDateSent_Visible',ctrl:'DATESENT',prop:'Visible'},{av:'edtDateReceived_Visible',ctrl:'DATERECEIVED',prop:'Visible'},{av:'edtSubject_Visible',ctrl:'SUBJECT',prop:'Visible'},{av:'edtavTieneadjuntos_Visible',ctrl:'vTIENEADJUNTOS',prop:'Visible'},{av:'AV61GridCurrentPage',fld:'vGRIDCURRENTPAGE',pic:'ZZZZZZZZZ9'},{av:'AV62GridPageCount',fld:'vGRIDPAGECOUNT',pic:'ZZZZZZZZZ9'},{ctrl:'BTNINSERT',prop:'Visible'},{ctrl:'BTNUPDATE',prop:'Visible'},{ctrl:'BTNDELETE',prop:'Visible'},{av:'AV36ManageFiltersData',fld:'vMANAGEFILTERSDATA',pic:''},{av:'AV10GridState',fld:'vGRIDSTATE',pic:''}]}");
      // The manage-filters handler returns every filter, the display strings and the sorted
      // status, since a load can change all of them.
      setEventMetadata("DDO_MANAGEFILTERS.ONOPTIONCLICKED","{handler:'E13412',iparms:[{av:'GRID_nFirstRecordOnPage'},{av:'GRID_nEOF'},{av:'subGrid_Rows',ctrl:'GRID',prop:'Rows'},{av:'cmbavLastlineoperator'},{av:'AV66LastLineOperator',fld:'vLASTLINEOPERATOR',pic:'ZZZ9'},{av:'AV67LastLine',fld:'vLASTLINE',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV38ManageFiltersExecutionStep',fld:'vMANAGEFILTERSEXECUTIONSTEP',pic:'9'},{av:'AV33ColumnsSelector',fld:'vCOLUMNSSELECTOR',pic:''},{av:'AV39TFMailId',fld:'vTFMAILID',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV40TFMailId_To',fld:'vTFMAILID_TO',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV41TFMailUID',fld:'vTFMAILUID',pic:''},{av:'AV42TFMailUID_Sel',fld:'vTFMAILUID_SEL',pic:''},{av:'AV43TFFrom',fld:'vTFFROM',pic:''},{av:'AV44TFFrom_Sel',fld:'vTFFROM_SEL',pic:''},{av:'AV45TFDateSent',fld:'vTFDATESENT',pic:'99/99/99 99:99'},{av:'AV46TFDateSent_To',fld:'vTFDATESENT_TO',pic:'99/99/99 99:99'},{av:'AV49TFDateReceived',fld:'vTFDATERECEIVED',pic:'99/99/99 99:99'},{av:'AV50TFDateReceived_To',fld:'vTFDATERECEIVED_TO',pic:'99/99/99 99:99'},{av:'AV53TFSubject',fld:'vTFSUBJECT',pic:''},{av:'AV54TFSubject_Sel',fld:'vTFSUBJECT_SEL',pic:''},{av:'AV83Pgmname',fld:'vPGMNAME',pic:'',hsh:true},{av:'AV13OrderedBy',fld:'vORDEREDBY',pic:'ZZZ9'},{av:'AV14OrderedDsc',fld:'vORDEREDDSC',pic:''},{av:'Ddo_managefilters_Activeeventkey',ctrl:'DDO_MANAGEFILTERS',prop:'ActiveEventKey'},{av:'AV10GridState',fld:'vGRIDSTATE',pic:''},{av:'AV47DDO_DateSentAuxDate',fld:'vDDO_DATESENTAUXDATE',pic:''},{av:'AV51DDO_DateReceivedAuxDate',fld:'vDDO_DATERECEIVEDAUXDATE',pic:''},{av:'AV48DDO_DateSentAuxDateTo',fld:'vDDO_DATESENTAUXDATETO',pic:''},{av:'AV52DDO_DateReceivedAuxDateTo',fld:'vDDO_DATERECEIVEDAUXDATETO',pic:''}]");
      setEventMetadata("DDO_MANAGEFILTERS.ONOPTIONCLICKED",",oparms:[{av:'AV38ManageFiltersExecutionStep',fld:'vMANAGEFILTERSEXECUTIONSTEP',pic:'9'},{av:'AV10GridState',fld:'vGRIDSTATE',pic:''},{av:'AV13OrderedBy',fld:'vORDEREDBY',pic:'ZZZ9'},{av:'AV14OrderedDsc',fld:'vORDEREDDSC',pic:''},{av:'cmbavLastlineoperator'},{av:'AV66LastLineOperator',fld:'vLASTLINEOPERATOR',pic:'ZZZ9'},{av:'AV67LastLine',fld:'vLASTLINE',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV39TFMailId',fld:'vTFMAILID',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV40TFMailId_To',fld:'vTFMAILID_TO',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV41TFMailUID',fld:'vTFMAILUID',pic:''},{av:'AV42TFMailUID_Sel',fld:'vTFMAILUID_SEL',pic:''},{av:'AV43TFFrom',fld:'vTFFROM',pic:''},{av:'AV44TFFrom_Sel',fld:'vTFFROM_SEL',pic:''},{av:'AV45TFDateSent',fld:'vTFDATESENT',pic:'99/99/99 99:99'},{av:'AV46TFDateSent_To',fld:'vTFDATESENT_TO',pic:'99/99/99 99:99'},{av:'AV49TFDateReceived',fld:'vTFDATERECEIVED',pic:'99/99/99 99:99'},{av:'AV50TFDateReceived_To',fld:'vTFDATERECEIVED_TO',pic:'99/99/99 99:99'},{av:'AV53TFSubject',fld:'vTFSUBJECT',pic:''},{av:'AV54TFSubject_Sel',fld:'vTFSUBJECT_SEL',pic:''},{av:'Ddo_grid_Selectedvalue_set',ctrl:'DDO_GRID',prop:'SelectedValue_set'},{av:'Ddo_grid_Filteredtext_set',ctrl:'DDO_GRID',prop:'FilteredText_set'},{av:'Ddo_grid_Filteredtextto_set',ctrl:'DDO_GRID',prop:'FilteredTextTo_set'},{av:'Ddo_grid_Sortedstatus',ctrl:'DDO_GRID',prop:'SortedStatus'},{av:'AV51DDO_DateReceivedAuxDate',fld:'vDDO_DATERECEIVEDAUXDATE',pic:''},{av:'AV52DDO_DateReceivedAuxDateTo',fld:'vDDO_DATERECEIVEDAUXDATETO',pic:''},{av:'AV47DDO_DateSentAuxDate',fld:'vDDO_DATESENTAUXDATE',pic:''},{av:'AV48DDO_DateSentAuxDateTo',fld:'vDDO_DATESENTAUXDATETO',pic:''},{av:'AV33ColumnsSelector',fld:'vCOLUMNSSELECTOR',pic:''},{av:'edtMailId_Visible',ctrl:'MAILID',prop:'Visible'},{av:'edtMailUID_Visible',ctrl:'MAILUID',prop:'Visible'},{av:'edtFrom_Visible',ctrl:'FROM',prop:'Visible'},{av:'edtDateSent_Visible',ctrl:'DATESENT',prop:'Visible'},{av:'edtDateReceived_Visible',ctrl:'DATERECEIVED',prop:'Visible'},{av:'edtSubject_Visible',ctrl:'SUBJECT',prop:'Visible'},{av:'edtavTieneadjuntos_Visible',ctrl:'vTIENEADJUNTOS',prop:'Visible'},{av:'AV61GridCurrentPage',fld:'vGRIDCURRENTPAGE',pic:'ZZZZZZZZZ9'},{av:'AV62GridPageCount',fld:'vGRIDPAGECOUNT',pic:'ZZZZZZZZZ9'},{ctrl:'BTNINSERT',prop:'Visible'},{ctrl:'BTNUPDATE',prop:'Visible'},{ctrl:'BTNDELETE',prop:'Visible'},{av:'AV36ManageFiltersData',fld:'vMANAGEFILTERSDATA',pic:''}]}");
      // Insert, update and delete take only the selected MailId.
      setEventMetadata("'DOINSERT'","{handler:'E18412',iparms:[{av:'A296MailId',fld:'MAILID',pic:'ZZZZZZZZZZZZZZZZZ9',hsh:true}]");
      setEventMetadata("'DOINSERT'",",oparms:[]}");
      setEventMetadata("'DOUPDATE'","{handler:'E11411',iparms:[{av:'A296MailId',fld:'MAILID',pic:'ZZZZZZZZZZZZZZZZZ9',hsh:true}]");
      setEventMetadata("'DOUPDATE'",",oparms:[]}");
      setEventMetadata("'DODELETE'","{handler:'E12411',iparms:[{av:'A296MailId',fld:'MAILID',pic:'ZZZZZZZZZZZZZZZZZ9',hsh:true}]");
      setEventMetadata("'DODELETE'",",oparms:[]}");
      // Both exports take the order, the grid state and every filter with its date helpers.
      setEventMetadata("'DOEXPORT'","{handler:'E19412',iparms:[{av:'AV83Pgmname',fld:'vPGMNAME',pic:'',hsh:true},{av:'AV13OrderedBy',fld:'vORDEREDBY',pic:'ZZZ9'},{av:'AV14OrderedDsc',fld:'vORDEREDDSC',pic:''},{av:'AV10GridState',fld:'vGRIDSTATE',pic:''},{av:'AV42TFMailUID_Sel',fld:'vTFMAILUID_SEL',pic:''},{av:'AV44TFFrom_Sel',fld:'vTFFROM_SEL',pic:''},{av:'AV54TFSubject_Sel',fld:'vTFSUBJECT_SEL',pic:''},{av:'AV39TFMailId',fld:'vTFMAILID',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV41TFMailUID',fld:'vTFMAILUID',pic:''},{av:'AV43TFFrom',fld:'vTFFROM',pic:''},{av:'AV45TFDateSent',fld:'vTFDATESENT',pic:'99/99/99 99:99'},{av:'AV47DDO_DateSentAuxDate',fld:'vDDO_DATESENTAUXDATE',pic:''},{av:'AV49TFDateReceived',fld:'vTFDATERECEIVED',pic:'99/99/99 99:99'},{av:'AV51DDO_DateReceivedAuxDate',fld:'vDDO_DATERECEIVEDAUXDATE',pic:''},{av:'AV53TFSubject',fld:'vTFSUBJECT',pic:''},{av:'AV40TFMailId_To',fld:'vTFMAILID_TO',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV46TFDateSent_To',fld:'vTFDATESENT_TO',pic:'99/99/99 99:99'},{av:'AV48DDO_DateSentAuxDateTo',fld:'vDDO_DATESENTAUXDATETO',pic:''},{av:'AV50TFDateReceived_To',fld:'vTFDATERECEIVED_TO',pic:'99/99/99 99:99'},{av:'AV52DDO_DateReceivedAuxDateTo',fld:'vDDO_DATERECEIVEDAUXDATETO',pic:''}]");
      setEventMetadata("'DOEXPORT'",",oparms:[{av:'AV10GridState',fld:'vGRIDSTATE',pic:''},{av:'AV13OrderedBy',fld:'vORDEREDBY',pic:'ZZZ9'},{av:'AV14OrderedDsc',fld:'vORDEREDDSC',pic:''},{av:'subGrid_Rows',ctrl:'GRID',prop:'Rows'},{av:'GRID_nFirstRecordOnPage'},{av:'GRID_nEOF'},{av:'cmbavLastlineoperator'},{av:'AV66LastLineOperator',fld:'vLASTLINEOPERATOR',pic:'ZZZ9'},{av:'AV67LastLine',fld:'vLASTLINE',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV38ManageFiltersExecutionStep',fld:'vMANAGEFILTERSEXECUTIONSTEP',pic:'9'},{av:'AV33ColumnsSelector',fld:'vCOLUMNSSELECTOR',pic:''},{av:'AV39TFMailId',fld:'vTFMAILID',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV40TFMailId_To',fld:'vTFMAILID_TO',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV41TFMailUID',fld:'vTFMAILUID',pic:''},{av:'AV42TFMailUID_Sel',fld:'vTFMAILUID_SEL',pic:''},{av:'AV43TFFrom',fld:'vTFFROM',pic:''},{av:'AV44TFFrom_Sel',fld:'vTFFROM_SEL',pic:''},{av:'AV45TFDateSent',fld:'vTFDATESENT',pic:'99/99/99 99:99'},{av:'AV46TFDateSent_To',fld:'vTFDATESENT_TO',pic:'99/99/99 99:99'},{av:'AV49TFDateReceived',fld:'vTFDATERECEIVED',pic:'99/99/99 99:99'},{av:'AV50TFDateReceived_To',fld:'vTFDATERECEIVED_TO',pic:'99/99/99 99:99'},{av:'AV53TFSubject',fld:'vTFSUBJECT',pic:''},{av:'AV54TFSubject_Sel',fld:'vTFSUBJECT_SEL',pic:''},{av:'AV83Pgmname',fld:'vPGMNAME',pic:'',hsh:true},{av:'Ddo_grid_Sortedstatus',ctrl:'DDO_GRID',prop:'SortedStatus'},{av:'AV51DDO_DateReceivedAuxDate',fld:'vDDO_DATERECEIVEDAUXDATE',pic:''},{av:'AV52DDO_DateReceivedAuxDateTo',fld:'vDDO_DATERECEIVEDAUXDATETO',pic:''},{av:'AV47DDO_DateSentAuxDate',fld:'vDDO_DATESENTAUXDATE',pic:''},{av:'AV48DDO_DateSentAuxDateTo',fld:'vDDO_DATESENTAUXDATETO',pic:''},{av:'Ddo_grid_Selectedvalue_set',ctrl:'DDO_GRID',prop:'SelectedValue_set'},{av:'Ddo_grid_Filteredtext_set',ctrl:'DDO_GRID',prop:'FilteredText_set'},{av:'Ddo_grid_Filteredtextto_set',ctrl:'DDO_GRID',prop:'FilteredTextTo_set'}]}");
      setEventMetadata("'DOEXPORTREPORT'","{handler:'E20412',iparms:[{av:'AV83Pgmname',fld:'vPGMNAME',pic:'',hsh:true},{av:'AV13OrderedBy',fld:'vORDEREDBY',pic:'ZZZ9'},{av:'AV14OrderedDsc',fld:'vORDEREDDSC',pic:''},{av:'AV10GridState',fld:'vGRIDSTATE',pic:''},{av:'AV42TFMailUID_Sel',fld:'vTFMAILUID_SEL',pic:''},{av:'AV44TFFrom_Sel',fld:'vTFFROM_SEL',pic:''},{av:'AV54TFSubject_Sel',fld:'vTFSUBJECT_SEL',pic:''},{av:'AV39TFMailId',fld:'vTFMAILID',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV41TFMailUID',fld:'vTFMAILUID',pic:''},{av:'AV43TFFrom',fld:'vTFFROM',pic:''},{av:'AV45TFDateSent',fld:'vTFDATESENT',pic:'99/99/99 99:99'},{av:'AV47DDO_DateSentAuxDate',fld:'vDDO_DATESENTAUXDATE',pic:''},{av:'AV49TFDateReceived',fld:'vTFDATERECEIVED',pic:'99/99/99 99:99'},{av:'AV51DDO_DateReceivedAuxDate',fld:'vDDO_DATERECEIVEDAUXDATE',pic:''},{av:'AV53TFSubject',fld:'vTFSUBJECT',pic:''},{av:'AV40TFMailId_To',fld:'vTFMAILID_TO',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV46TFDateSent_To',fld:'vTFDATESENT_TO',pic:'99/99/99 99:99'},{av:'AV48DDO_DateSentAuxDateTo',fld:'vDDO_DATESENTAUXDATETO',pic:''},{av:'AV50TFDateReceived_To',fld:'vTFDATERECEIVED_TO',pic:'99/99/99 99:99'},{av:'AV52DDO_DateReceivedAuxDateTo',fld:'vDDO_DATERECEIVEDAUXDATETO',pic:''}]");
      setEventMetadata("'DOEXPORTREPORT'",",oparms:[{av:'Innewwindow1_Target',ctrl:'INNEWWINDOW1',prop:'Target'},{av:'Innewwindow1_Height',ctrl:'INNEWWINDOW1',prop:'Height'},{av:'Innewwindow1_Width',ctrl:'INNEWWINDOW1',prop:'Width'},{av:'AV10GridState',fld:'vGRIDSTATE',pic:''},{av:'AV13OrderedBy',fld:'vORDEREDBY',pic:'ZZZ9'},{av:'AV14OrderedDsc',fld:'vORDEREDDSC',pic:''},{av:'subGrid_Rows',ctrl:'GRID',prop:'Rows'},{av:'GRID_nFirstRecordOnPage'},{av:'GRID_nEOF'},{av:'cmbavLastlineoperator'},{av:'AV66LastLineOperator',fld:'vLASTLINEOPERATOR',pic:'ZZZ9'},{av:'AV67LastLine',fld:'vLASTLINE',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV38ManageFiltersExecutionStep',fld:'vMANAGEFILTERSEXECUTIONSTEP',pic:'9'},{av:'AV33ColumnsSelector',fld:'vCOLUMNSSELECTOR',pic:''},{av:'AV39TFMailId',fld:'vTFMAILID',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV40TFMailId_To',fld:'vTFMAILID_TO',pic:'ZZZZZZZZZZZZZZZZZ9'},{av:'AV41TFMailUID',fld:'vTFMAILUID',pic:''},{av:'AV42TFMailUID_Sel',fld:'vTFMAILUID_SEL',pic:''},{av:'AV43TFFrom',fld:'vTFFROM',pic:''},{av:'AV44TFFrom_Sel',fld:'vTFFROM_SEL',pic:''},{av:'AV45TFDateSent',fld:'vTFDATESENT',pic:'99/99/99 99:99'},{av:'AV46TFDateSent_To',fld:'vTFDATESENT_TO',pic:'99/99/99 99:99'},{av:'AV49TFDateReceived',fld:'vTFDATERECEIVED',pic:'99/99/99 99:99'},{av:'AV50TFDateReceived_To',fld:'vTFDATERECEIVED_TO',pic:'99/99/99 99:99'},{av:'AV53TFSubject',fld:'vTFSUBJECT',pic:''},{av:'AV54TFSubject_Sel',fld:'vTFSUBJECT_SEL',pic:''},{av:'AV83Pgmname',fld:'vPGMNAME',pic:'',hsh:true},{av:'Ddo_grid_Sortedstatus',ctrl:'DDO_GRID',prop:'SortedStatus'},{av:'AV51DDO_DateReceivedAuxDate',fld:'vDDO_DATERECEIVEDAUXDATE',pic:''},{av:'AV52DDO_DateReceivedAuxDateTo',fld:'vDDO_DATERECEIVEDAUXDATETO',pic:''},{av:'AV47DDO_DateSentAuxDate',fld:'vDDO_DATESENTAUXDATE',pic:''},{av:'AV48DDO_DateSentAuxDateTo',fld:'vDDO_DATESENTAUXDATETO',pic:''},{av:'Ddo_grid_Selectedvalue_set',ctrl:'DDO_GRID',prop:'SelectedValue_set'},{av:'Ddo_grid_Filteredtext_set',ctrl:'DDO_GRID',prop:'FilteredText_set'},{av:'Ddo_grid_Filteredtextto_set',ctrl:'DDO_GRID',prop:'FilteredTextTo_set'}]}");
      // The date helper validators declare no inputs or outputs; gxValidDate reads the posted
      // value itself.
      setEventMetadata("VALIDV_DDO_DATESENTAUXDATE","{handler:'Validv_Ddo_datesentauxdate',iparms:[]");
      setEventMetadata("VALIDV_DDO_DATESENTAUXDATE",",oparms:[]}");
      setEventMetadata("VALIDV_DDO_DATESENTAUXDATETO","{handler:'Validv_Ddo_datesentauxdateto',iparms:[]");
      setEventMetadata("VALIDV_DDO_DATESENTAUXDATETO",",oparms:[]}");
      setEventMetadata("VALIDV_DDO_DATERECEIVEDAUXDATE","{handler:'Validv_Ddo_datereceivedauxdate',iparms:[]");
      setEventMetadata("VALIDV_DDO_DATERECEIVEDAUXDATE",",oparms:[]}");
      setEventMetadata("VALIDV_DDO_DATERECEIVEDAUXDATETO","{handler:'Validv_Ddo_datereceivedauxdateto',iparms:[]");
      setEventMetadata("VALIDV_DDO_DATERECEIVEDAUXDATETO",",oparms:[]}");
      setEventMetadata("NULL","{handler:'Validv_Tieneadjuntos',iparms:[]");
      setEventMetadata("NULL",",oparms:[]}");
   }

   /// <summary>
   /// The page as a plain HTML form: each control posts its event key and the inputs it lists.
   /// </summary>
   protected override void Render( )
   {
      WriteHeader("Mail");
      // Hidden copies of the LastLine operator and value as now shown; Refresh compares them on
      // the next post to tell whether the user changed them.
      string sOldLastLine = Input("hidden", "GXH_vLASTLINEOPERATOR", FieldText("AV66LastLineOperator"))+Input("hidden", "GXH_vLASTLINE", FieldText("AV67LastLine"));
      // Reused by every form except the LastLine one, so each post carries the inputs that REFRESH
      // lists.
      string sHiddenState = HiddenFields("REFRESH")+sOldLastLine;
      WriteHtml("<form method=\"post\">"+sHiddenState+Input("hidden", "_EventName", "DDO_MANAGEFILTERS.ONOPTIONCLICKED")+"Filtros ");
      foreach ( GeneXus.Programs.wwpbaseobjects.SdtDVB_SDTDropDownOptionsData_Item AV16ManageFiltersItem in AV36ManageFiltersData )
      {
         // One submit button per saved-filter option; its event key posts as
         // DDO_MANAGEFILTERS_ActiveEventKey.
         WriteHtml(Button("DDO_MANAGEFILTERS_ActiveEventKey", AV16ManageFiltersItem.gxTpr_Eventkey, AV16ManageFiltersItem.gxTpr_Title, ""));
      }
      WriteHtml("</form>");
      for ( int i = 0 ; i < GridOrderColumns.Length ; i++ )
      {
         // One empty form per orderable column, with an id that the header inputs point to through
         // their form attribute. That way each column's inputs post on their own, even though they
         // sit inside the table.
         WriteHtml("<form id=\"DDO_"+GridOrderColumns[i]+"\" method=\"post\">"+sHiddenState+Input("hidden", "_EventName", "DDO_GRID.ONOPTIONCLICKED")+Input("hidden", "DDO_GRID_SelectedColumn", GridOrderColumns[i])+"</form>");
      }
      // This form leaves the two LastLine fields out of the hidden state, since the visible select
      // and input post them. It stays open around the table, so the row radio buttons post with
      // its buttons.
      WriteHtml("<form method=\"post\">"+HiddenFields("REFRESH", "vLASTLINEOPERATOR", "vLASTLINE")+sOldLastLine+"Tiene adjuntos <select name=\"vLASTLINEOPERATOR\">");
      for ( int i = 0 ; i < 3 ; i++ )
      {
         // Operator codes: 0 is >, 1 is < and 2 is =; the current one is preselected.
         WriteHtml("<option value=\""+i+"\""+((AV66LastLineOperator==i) ? " selected" : "")+">"+new string[] {">", "<", "="}[i]+"</option>");
      }
      // A LastLine of 0 shows as blank. The report button posts into a new window through
      // formtarget.
      WriteHtml("</select>"+Input("text", "vLASTLINE", ((0==AV67LastLine) ? "" : FieldText("AV67LastLine")))+Button("_EventName", "REFRESH", "Filtrar", "")+Button("_EventName", "'DOINSERT'", "Insertar", "")+Button("_EventName", "'DOUPDATE'", "Modificar", "")+Button("_EventName", "'DODELETE'", "Eliminar", "")+Button("_EventName", "'DOEXPORT'", "Exportar", "")+Button("_EventName", "'DOEXPORTREPORT'", "Exportar reporte", " formtarget=\"_blank\""));
      WriteHtml("<table border=\"1\" data-sortedstatus=\""+Ddo_grid_Sortedstatus+"\"><tr><th></th>");
      string[] sFrom = Ddo_grid_Filteredtext_set.Split('|');
      string[] sTo = Ddo_grid_Filteredtextto_set.Split('|');
      string[] sSel = Ddo_grid_Selectedvalue_set.Split('|');
      int[] nVisible = new int[] {edtMailId_Visible, edtMailUID_Visible, edtFrom_Visible, edtDateSent_Visible, edtDateReceived_Visible, edtSubject_Visible, edtavTieneadjuntos_Visible};
      // Maps a title's position to its position in GridOrderColumns: title 0 (Id) is order column
      // 1 (MailId), title 1 (UID) is 0 (MailUID), and the rest keep their position.
      int[] nColumn = new int[] {1, 0, 2, 3, 4, 5};
      for ( int i = 0 ; i < GridColumnTitles.Length ; i++ )
      {
         // Hidden columns get no header, and further down no cell.
         if ( nVisible[i] == 0 )
         {
            continue;
         }
         WriteHtml("<th>"+HttpUtility.HtmlEncode(GridColumnTitles[i]));
         // Only the first six columns have sort and filter controls; Tiene adjuntos has none.
         if ( i < GridOrderColumns.Length )
         {
            string sForm = " form=\"DDO_"+GridOrderColumns[nColumn[i]]+"\"";
            // The arrow shows when the sorted status names this column: Id, with order number 2,
            // shows ▼ for 2:DSC. Id, Sent and Received get a Hasta input for the upper bound, and
            // the others get a Valor input for the selected value.
            WriteHtml(((StringUtil.StrCmp(Ddo_grid_Sortedstatus, (nColumn[i]+1)+":ASC") == 0) ? " ▲" : ((StringUtil.StrCmp(Ddo_grid_Sortedstatus, (nColumn[i]+1)+":DSC") == 0) ? " ▼" : ""))+"<br>"+Input("text", "DDO_GRID_FilteredText_get", sFrom[i], sForm)+(((i == 0) || (i == 3) || (i == 4)) ? " Hasta "+Input("text", "DDO_GRID_FilteredTextTo_get", sTo[i], sForm) : " Valor "+Input("text", "DDO_GRID_SelectedValue_get", sSel[i], sForm)));
            // Three buttons post the filter, ascending or descending key to the column's own form.
            WriteHtml(Button("DDO_GRID_ActiveEventKey", "<#Filter#>", "Filtrar", sForm)+Button("DDO_GRID_ActiveEventKey", "<#OrderASC#>", "▲", sForm)+Button("DDO_GRID_ActiveEventKey", "<#OrderDSC#>", "▼", sForm));
         }
         WriteHtml("</th>");
      }
      WriteHtml("</tr>");
      /* Using cursor H00412 */
      pr_default.execute(0, subGrid_Parameters( ));
      while ( (pr_default.getStatus(0) != 101) )
      {
         // Each row's values are taken from element 0 of the cursor buffers, then E23412 sets the
         // row's link and its Si or No text.
         A308LastLine = H00412_A308LastLine[0];
         A301Subject = H00412_A301Subject[0];
         A300DateReceived = H00412_A300DateReceived[0];
         A299DateSent = H00412_A299DateSent[0];
         A298From = H00412_A298From[0];
         A297MailUID = H00412_A297MailUID[0];
         A296MailId = H00412_A296MailId[0];
         E23412 ();
         // The cells follow GridColumnTitles order. Text values are HTML-encoded, and numbers and
         // dates go through FieldText.
         string[] sCell = new string[] {FieldText("A296MailId"), "<a href=\""+edtMailUID_Link+"\">"+HttpUtility.HtmlEncode(A297MailUID)+"</a>", HttpUtility.HtmlEncode(A298From), FieldText("A299DateSent"), FieldText("A300DateReceived"), HttpUtility.HtmlEncode(A301Subject), AV65TieneAdjuntos};
         // The radio's value picks the row for update and delete, and the hash beside it goes with
         // the hsh:true input of those events.
         WriteHtml("<tr><td>"+Input("radio", "MAILID", FieldText("A296MailId"))+Input("hidden", "MAILID_hsh", Hash("MAILID", FieldText("A296MailId")))+"</td>");
         for ( int i = 0 ; i < GridColumnTitles.Length ; i++ )
         {
            WriteHtml(((nVisible[i] != 0) ? "<td>"+sCell[i]+"</td>" : ""));
         }
         WriteHtml("</tr>");
         // Moves to the next row before the status is checked again.
         pr_default.readNext(0);
      }
      pr_default.close(0);
      // Closes the table and the LastLine form, then opens the page bar with the current page and
      // the page count.
      WriteHtml("</table></form><form method=\"post\">"+sHiddenState+Input("hidden", "_EventName", "GRIDPAGINATIONBAR.CHANGEPAGE")+"Página "+AV61GridCurrentPage+" de "+AV62GridPageCount+" "+Button("GRIDPAGINATIONBAR_SelectedPage", "First", "«", "")+Button("GRIDPAGINATIONBAR_SelectedPage", "Previous", "‹", ""));
      // One button per page, from 1 to the page count.
      for ( long i = 1 ; i <= AV62GridPageCount ; i++ )
      {
         WriteHtml(Button("GRIDPAGINATIONBAR_SelectedPage", i.ToString(), i.ToString(), ""));
      }
      // The Aplicar buttons have no name, so only the hidden _EventName tells which event runs.
      WriteHtml(Button("GRIDPAGINATIONBAR_SelectedPage", "Next", "›", "")+Button("GRIDPAGINATIONBAR_SelectedPage", "Last", "»", "")+"</form><form method=\"post\">"+sHiddenState+Input("hidden", "_EventName", "GRIDPAGINATIONBAR.CHANGEROWSPERPAGE")+"Filas por página "+Input("number", "GRIDPAGINATIONBAR_RowsPerPageSelectedValue", subGrid_fnc_Recordsperpage( ).ToString())+Button("", "", "Aplicar", "")+"</form>");
      WriteHtml("<details><summary>Editar columnas</summary><form method=\"post\">"+sHiddenState+Input("hidden", "_EventName", "DDO_GRIDCOLUMNSSELECTOR.ONCOLUMNSCHANGED"));
      foreach ( GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector_Column AV58Column in AV33ColumnsSelector.gxTpr_Columns )
      {
         // Every checked box posts its column name under the same field name, and E17412 reads
         // those names as a comma list.
         WriteHtml("<label>"+Input("checkbox", "DDO_GRIDCOLUMNSSELECTOR_ColumnsSelectorValues", AV58Column.gxTpr_Columnname, (AV58Column.gxTpr_Isvisible ? " checked" : ""))+HttpUtility.HtmlEncode(AV58Column.gxTpr_Columnname)+"</label> ");
      }
      WriteHtml(Button("", "", "Aplicar", "")+"</form></details></body></html>");
   }

   protected static string Button( string sName ,
                                   string sValue ,
                                   string sCaption ,
                                   string sAttributes )
   {
      // With an empty name the button posts no name or value, which leaves the event to the hidden
      // fields. The value is attribute-encoded and the caption HTML-encoded. sAttributes is added
      // as given, for a form or formtarget attribute.
      return "<button type=\"submit\""+((sName.Length > 0) ? " name=\""+sName+"\" value=\""+HttpUtility.HtmlAttributeEncode(sValue)+"\"" : "")+sAttributes+">"+HttpUtility.HtmlEncode(sCaption)+"</button>";
   }

   /// <summary>
   /// The orderable columns, each at its sort number minus 1. These names are also the ids of
   /// Render's per-column forms and the names that E16412 compares.
   /// </summary>
   private static readonly string[] GridOrderColumns = new string[] {"MailUID", "MailId", "From", "DateSent", "DateReceived", "Subject"};
   /// <summary>
   /// The seven column names that the selector holds and the headers show, in the order that S142,
   /// S192 and Render index.
   /// </summary>
   private static readonly string[] GridColumnTitles = new string[] {"Id", "UID", "From", "Sent", "Received", "Subject", "Tiene adjuntos"};
   private short GRID_nEOF ;
   private short AV38ManageFiltersExecutionStep ;
   /// <summary>
   /// 0, 1 or 2 for &gt;, &lt; or = in the LastLine filter.
   /// </summary>
   private short AV66LastLineOperator ;
   /// <summary>
   /// One-based position in GridOrderColumns.
   /// </summary>
   private short AV13OrderedBy ;
   private int subGrid_Rows ;
   private int Gridpaginationbar_Rowsperpageselectedvalue ;
   private int AV60PageToGo ;
   private int edtMailId_Visible ;
   private int edtMailUID_Visible ;
   private int edtFrom_Visible ;
   private int edtDateSent_Visible ;
   private int edtDateReceived_Visible ;
   private int edtSubject_Visible ;
   private int edtavTieneadjuntos_Visible ;
   private int edtavTieneadjuntos_Enabled ;
   /// <summary>
   /// Zero-based index of the first row on the page; it is set by E14412, Refresh and the filter
   /// handlers.
   /// </summary>
   private long GRID_nFirstRecordOnPage ;
   private long GRID_nRecordCount ;
   private long AV61GridCurrentPage ;
   private long AV62GridPageCount ;
   /// <summary>
   /// LastLine filter value, where 0 means unset.
   /// </summary>
   private long AV67LastLine ;
   /// <summary>
   /// MailId range bounds, where 0 means that bound is unset.
   /// </summary>
   private long AV39TFMailId ;
   private long AV40TFMailId_To ;
   private long AV70Mailwwds_1_lastline ;
   private long AV71Mailwwds_2_tfmailid ;
   private long AV72Mailwwds_3_tfmailid_to ;
   private long A308LastLine ;
   private long A296MailId ;
   private bool AV5IsAuthorized ;
   private bool AV14OrderedDsc ;
   private string cmbavLastlineoperator ;
   private string Gridpaginationbar_Selectedpage ;
   private string Ddo_grid_Activeeventkey ;
   private string Ddo_grid_Selectedvalue_get ;
   private string Ddo_grid_Filteredtextto_get ;
   private string Ddo_grid_Filteredtext_get ;
   private string Ddo_grid_Selectedcolumn ;
   private string Ddo_gridcolumnsselector_Columnsselectorvalues ;
   private string Ddo_managefilters_Activeeventkey ;
   private string Ddo_managefilters_Caption ;
   private string Ddo_grid_Caption ;
   /// <summary>
   /// Display strings of six |-separated slots that S192 builds and Render splits.
   /// </summary>
   private string Ddo_grid_Filteredtext_set ;
   private string Ddo_grid_Filteredtextto_set ;
   private string Ddo_grid_Selectedvalue_set ;
   /// <summary>
   /// The order number, a colon, then ASC or DSC.
   /// </summary>
   private string Ddo_grid_Sortedstatus ;
   private string Innewwindow1_Target ;
   private string Innewwindow1_Height ;
   private string Innewwindow1_Width ;
   private string gxfirstwebparm ;
   private string gxfirstwebparm_bkp ;
   private string AV41TFMailUID ;
   private string AV42TFMailUID_Sel ;
   private string AV43TFFrom ;
   private string AV44TFFrom_Sel ;
   private string AV53TFSubject ;
   private string AV54TFSubject_Sel ;
   /// <summary>
   /// Prefix of the GridState and Filters keys, and the caller name in the transaction context.
   /// </summary>
   private string AV83Pgmname ;
   private string sDynURL ;
   private string FormProcess ;
   private string bodyStyle ;
   private string GXKey ;
   private string GX_FocusControl ;
   private string sPrefix ;
   private string TempTags ;
   private string ClassString ;
   private string StyleString ;
   private string ROClassString ;
   private string bttBtninsert_Jsonclick ;
   private string bttBtnupdate_Jsonclick ;
   private string bttBtndelete_Jsonclick ;
   private string bttBtnexport_Jsonclick ;
   private string bttBtnexportreport_Jsonclick ;
   private string bttBtneditcolumns_Jsonclick ;
   private string lblFiltertextlastline_Jsonclick ;
   private string sStyleString ;
   private string subGrid_Linesclass ;
   private string edtMailUID_Link ;
   private string A297MailUID ;
   private string A298From ;
   private string A301Subject ;
   private string AV65TieneAdjuntos ;
   private string EvtGridId ;
   private string EvtRowId ;
   private string sEvtType ;
   private string scmdbuf ;
   /// <summary>
   /// Prefix patterns that subGrid_Parameters builds from the text filters.
   /// </summary>
   private string lV73Mailwwds_4_tfmailuid ;
   private string lV75Mailwwds_6_tffrom ;
   private string lV81Mailwwds_12_tfsubject ;
   private string AV73Mailwwds_4_tfmailuid ;
   private string AV74Mailwwds_5_tfmailuid_sel ;
   private string AV75Mailwwds_6_tffrom ;
   private string AV76Mailwwds_7_tffrom_sel ;
   private string AV81Mailwwds_12_tfsubject ;
   private string AV82Mailwwds_13_tfsubject_sel ;
   private string AV31ColumnsSelectorXML ;
   private string AV37ManageFiltersXml ;
   private string AV29ExcelFilename ;
   private string AV30ErrorMessage ;
   private string AV32UserCustomValue ;
   private string GXt_char5 ;
   private string GXt_char6 ;
   private DateTime AV45TFDateSent ;
   private DateTime AV46TFDateSent_To ;
   private DateTime AV49TFDateReceived ;
   private DateTime AV50TFDateReceived_To ;
   private DateTime AV47DDO_DateSentAuxDate ;
   private DateTime AV48DDO_DateSentAuxDateTo ;
   private DateTime AV51DDO_DateReceivedAuxDate ;
   private DateTime AV52DDO_DateReceivedAuxDateTo ;
   private DateTime A299DateSent ;
   private DateTime A300DateReceived ;
   private DateTime AV77Mailwwds_8_tfdatesent ;
   private DateTime AV78Mailwwds_9_tfdatesent_to ;
   private DateTime AV79Mailwwds_10_tfdatereceived ;
   private DateTime AV80Mailwwds_11_tfdatereceived_to ;
   private DateTime GXt_dtime7 ;
   private Object[] GXv_Object8 ;
   private GXWebForm Form ;
   private GXWebGrid GridContainer ;
   private GXWebColumn GridColumn ;
   private GXWebRow GridRow ;
   private GXUserControl ucDvpanel_tableheader ;
   private GXUserControl ucGridpaginationbar ;
   private GXUserControl ucDdo_grid ;
   private GXUserControl ucInnewwindow1 ;
   private GXUserControl ucDdo_gridcolumnsselector ;
   private GXUserControl ucDdo_managefilters ;
   private GxHttpRequest AV7HTTPRequest ;
   private IGxSession AV35Session ;
   private IGxDataStore dsSC3 ;
   private IGxDataStore dsSOF ;
   private IGxDataStore dsDefault ;
   private IDataStoreProvider pr_default ;
   /// <summary>
   /// Buffers of cursor 0; Render reads element 0 after each fetch.
   /// </summary>
   private long[] H00412_A308LastLine ;
   private bool[] H00412_n308LastLine ;
   private string[] H00412_A301Subject ;
   private bool[] H00412_n301Subject ;
   private DateTime[] H00412_A300DateReceived ;
   private bool[] H00412_n300DateReceived ;
   private DateTime[] H00412_A299DateSent ;
   private bool[] H00412_n299DateSent ;
   private string[] H00412_A298From ;
   private bool[] H00412_n298From ;
   private string[] H00412_A297MailUID ;
   private bool[] H00412_n297MailUID ;
   private long[] H00412_A296MailId ;
   /// <summary>
   /// Buffer of cursor 1, holding the row count.
   /// </summary>
   private long[] H00413_AGRID_nRecordCount ;
   private msglist BackMsgLst ;
   private msglist LclMsgLst ;
   private GXBaseCollection<GeneXus.Programs.wwpbaseobjects.SdtDVB_SDTDropDownOptionsData_Item> AV36ManageFiltersData ;
   private GeneXus.Programs.wwpbaseobjects.SdtDVB_SDTDropDownOptionsTitleSettingsIcons AV59DDO_TitleSettingsIcons ;
   private GeneXus.Programs.wwpbaseobjects.SdtDVB_SDTDropDownOptionsTitleSettingsIcons GXt_SdtDVB_SDTDropDownOptionsTitleSettingsIcons1 ;
   private GeneXus.Programs.wwpbaseobjects.SdtWWPContext AV6WWPContext ;
   /// <summary>
   /// The grid state that S152 writes and S122 reads.
   /// </summary>
   private GeneXus.Programs.wwpbaseobjects.SdtWWPGridState AV10GridState ;
   private GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_FilterValue AV11GridStateFilterValue ;
   private GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector AV33ColumnsSelector ;
   private GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector AV34ColumnsSelectorAux ;
   private GeneXus.Programs.wwpbaseobjects.SdtWWPTransactionContext AV8TrnContext ;
   private GeneXus.Programs.wwpbaseobjects.SdtWWPGridStateCollection AV12GridStateCollection ;

}
}
