/*
 * Code-behind for the mailww grid page over mail rows: cleanup flushes output and releases cursors
 * and connections, and initialize resets every field before the page runs. In initialize, strings
 * become empty, dates become DateTime.MinValue, and structured objects are rebuilt on the current
 * context. The one-element H00412 and H00413 arrays are handed to a DataStoreProvider, which fills
 * them as its two query result sets are read.
 */
using System;
using System.Web.UI;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Http.Client;
using GeneXus.Http.Server;
using GeneXus.Procedure;
using GeneXus.Utils;
using GeneXus.WebControls;
using GeneXus.XML;
using GXWebAction;

namespace GeneXus.Programs
{
	public partial class mailww : GXDataArea, System.Web.SessionState.IRequiresSessionState
	{

		public override void cleanup( )
		{
			// Output is flushed before cursors and connections are closed.
			flushBuffer();
			CloseOpenCursors();
			// Connections are closed only when this page is the main program, so a caller that
			// embeds it keeps its own connections open.
			if ( IsMain )
			{
				context.CloseConnections();
			}
		}

		/// <summary>
		/// This has no statements, so the call from cleanup does nothing here.
		/// </summary>
		protected void CloseOpenCursors( )
		{
		}

		/// <summary>
		/// Only resets values and builds objects; it reads no request data and runs no query.
		/// </summary>
		public override void initialize( )
		{
			Gridpaginationbar_Selectedpage = "";
			Ddo_grid_Activeeventkey = "";
			Ddo_grid_Selectedvalue_get = "";
			Ddo_grid_Filteredtextto_get = "";
			Ddo_grid_Filteredtext_get = "";
			Ddo_grid_Selectedcolumn = "";
			Ddo_gridcolumnsselector_Columnsselectorvalues = "";
			Ddo_managefilters_Activeeventkey = "";
			gxfirstwebparm = "";
			gxfirstwebparm_bkp = "";
			// This and AV34ColumnsSelectorAux are two separate instances, so changing one does not
			// change the other.
			AV33ColumnsSelector = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
			AV41TFMailUID = "";
			AV42TFMailUID_Sel = "";
			AV43TFFrom = "";
			AV44TFFrom_Sel = "";
			// Each date filter is a from/to pair, and both ends start at DateTime.MinValue.
			AV45TFDateSent = DateTime.MinValue;
			AV46TFDateSent_To = DateTime.MinValue;
			AV49TFDateReceived = DateTime.MinValue;
			AV50TFDateReceived_To = DateTime.MinValue;
			AV53TFSubject = "";
			AV54TFSubject_Sel = "";
			// Cleared here and set to "MailWW" near the end of this method.
			AV83Pgmname = "";
			sDynURL = "";
			FormProcess = "";
			bodyStyle = "";
			GXKey = "";
			AV36ManageFiltersData = new GXBaseCollection<GeneXus.Programs.wwpbaseobjects.SdtDVB_SDTDropDownOptionsData_Item>( context, "Item", "");
			AV59DDO_TitleSettingsIcons = new GeneXus.Programs.wwpbaseobjects.SdtDVB_SDTDropDownOptionsTitleSettingsIcons(context);
			AV10GridState = new GeneXus.Programs.wwpbaseobjects.SdtWWPGridState(context);
			Ddo_grid_Caption = "";
			Ddo_grid_Filteredtext_set = "";
			Ddo_grid_Filteredtextto_set = "";
			Ddo_grid_Selectedvalue_set = "";
			Ddo_grid_Sortedstatus = "";
			GX_FocusControl = "";
			Form = new GXWebForm();
			sPrefix = "";
			ucDvpanel_tableheader = new GXUserControl();
			TempTags = "";
			ClassString = "";
			StyleString = "";
			bttBtninsert_Jsonclick = "";
			bttBtnupdate_Jsonclick = "";
			bttBtndelete_Jsonclick = "";
			bttBtnexport_Jsonclick = "";
			bttBtnexportreport_Jsonclick = "";
			bttBtneditcolumns_Jsonclick = "";
			GridContainer = new GXWebGrid( context);
			sStyleString = "";
			subGrid_Linesclass = "";
			GridColumn = new GXWebColumn();
			A297MailUID = "";
			A298From = "";
			A299DateSent = DateTime.MinValue;
			A300DateReceived = DateTime.MinValue;
			A301Subject = "";
			AV65TieneAdjuntos = "";
			ucGridpaginationbar = new GXUserControl();
			ucDdo_grid = new GXUserControl();
			ucInnewwindow1 = new GXUserControl();
			ucDdo_gridcolumnsselector = new GXUserControl();
			AV47DDO_DateSentAuxDate = DateTime.MinValue;
			AV48DDO_DateSentAuxDateTo = DateTime.MinValue;
			AV51DDO_DateReceivedAuxDate = DateTime.MinValue;
			AV52DDO_DateReceivedAuxDateTo = DateTime.MinValue;
			sEvt = "";
			EvtGridId = "";
			EvtRowId = "";
			sEvtType = "";
			scmdbuf = "";
			// The lV copies of the MailUID, From and Subject filters are reset apart from their AV
			// counterparts.
			lV73Mailwwds_4_tfmailuid = "";
			lV75Mailwwds_6_tffrom = "";
			lV81Mailwwds_12_tfsubject = "";
			AV74Mailwwds_5_tfmailuid_sel = "";
			AV73Mailwwds_4_tfmailuid = "";
			AV76Mailwwds_7_tffrom_sel = "";
			AV75Mailwwds_6_tffrom = "";
			AV77Mailwwds_8_tfdatesent = DateTime.MinValue;
			AV78Mailwwds_9_tfdatesent_to = DateTime.MinValue;
			AV79Mailwwds_10_tfdatereceived = DateTime.MinValue;
			AV80Mailwwds_11_tfdatereceived_to = DateTime.MinValue;
			AV82Mailwwds_13_tfsubject_sel = "";
			AV81Mailwwds_12_tfsubject = "";
			// Each column of the first query has a one-element value array and, except MailId, a
			// matching n-prefixed bool array for its null flag.
			H00412_A308LastLine = new long[1] ;
			H00412_n308LastLine = new bool[] {false} ;
			H00412_A301Subject = new string[] {""} ;
			H00412_n301Subject = new bool[] {false} ;
			H00412_A300DateReceived = new DateTime[] {DateTime.MinValue} ;
			H00412_n300DateReceived = new bool[] {false} ;
			H00412_A299DateSent = new DateTime[] {DateTime.MinValue} ;
			H00412_n299DateSent = new bool[] {false} ;
			H00412_A298From = new string[] {""} ;
			H00412_n298From = new bool[] {false} ;
			H00412_A297MailUID = new string[] {""} ;
			H00412_n297MailUID = new bool[] {false} ;
			H00412_A296MailId = new long[1] ;
			// Holds the single count value returned by the second query.
			H00413_AGRID_nRecordCount = new long[1] ;
			AV7HTTPRequest = new GxHttpRequest( context);
			GXt_SdtDVB_SDTDropDownOptionsTitleSettingsIcons1 = new GeneXus.Programs.wwpbaseobjects.SdtDVB_SDTDropDownOptionsTitleSettingsIcons(context);
			AV6WWPContext = new GeneXus.Programs.wwpbaseobjects.SdtWWPContext(context);
			// The session is taken once here and kept in the field for later use.
			AV35Session = context.GetSession();
			AV31ColumnsSelectorXML = "";
			GridRow = new GXWebRow();
			AV37ManageFiltersXml = "";
			AV29ExcelFilename = "";
			AV30ErrorMessage = "";
			AV32UserCustomValue = "";
			AV34ColumnsSelectorAux = new GeneXus.Programs.wwpbaseobjects.SdtWWPColumnsSelector(context);
			AV11GridStateFilterValue = new GeneXus.Programs.wwpbaseobjects.SdtWWPGridState_FilterValue(context);
			GXt_char6 = "";
			GXt_char5 = "";
			AV8TrnContext = new GeneXus.Programs.wwpbaseobjects.SdtWWPTransactionContext(context);
			AV12GridStateCollection = new GeneXus.Programs.wwpbaseobjects.SdtWWPGridStateCollection(context);
			cmbavLastlineoperator = "";
			edtMailUID_Link = "";
			Innewwindow1_Target = "";
			Innewwindow1_Height = "";
			Innewwindow1_Width = "";
			ucDdo_managefilters = new GXUserControl();
			Ddo_managefilters_Caption = "";
			lblFiltertextlastline_Jsonclick = "";
			BackMsgLst = new GeneXus.Application.msglist();
			LclMsgLst = new GeneXus.Application.msglist();
			ROClassString = "";
			// Buffers are grouped per query: the first group holds thirteen arrays (LastLine
			// through MailId, each value followed by its flag), and the second group holds only
			// the count array.
			pr_default = new DataStoreProvider(context, new GeneXus.Programs.mailww__default(), new Object[][] {
			new Object[] {
			H00412_A308LastLine, H00412_n308LastLine, H00412_A301Subject, H00412_n301Subject, H00412_A300DateReceived, H00412_n300DateReceived, H00412_A299DateSent, H00412_n299DateSent, H00412_A298From, H00412_n298From,
			H00412_A297MailUID, H00412_n297MailUID, H00412_A296MailId
			}
			, new Object[] {
			H00413_AGRID_nRecordCount
			}
			}
			);
			/* GeneXus formulas. */
			AV83Pgmname = "MailWW";
			// The error code is cleared so that a leftover value does not carry into this run.
			context.Gx_err = 0;
			// The TieneAdjuntos edit field starts disabled, and its value AV65TieneAdjuntos starts
			// empty.
			edtavTieneadjuntos_Enabled = 0;
		}

	}

}
