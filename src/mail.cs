/*
 * Serves one Mail record as a web form. Start checks that the user may use the WWMail
 * functionality, reads the mode and MailId from the query string and, except in INS mode, loads
 * the record through cursor 0 of mail__default into the A fields. Render then draws those fields,
 * editable only in INS and UPD. A posted ENTER runs E11012, which checks both dates, writes
 * through cursor 1, 2 or 3 by the mode and then calls E12012. CANCEL also runs E12012, which
 * leaves for the caller's URL kept in the session's TrnContext.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Utils;
namespace GeneXus.Programs
{
   /// <summary>
   /// The Mail transaction: inserts (INS), updates (UPD), deletes (DLT) or shows (DSP) the mail that the
   /// query string's Mode and MailId name, then returns to the caller that TrnContext names.
   /// </summary>
   public class mail : GXDataArea, System.Web.SessionState.IRequiresSessionState
   {
      public mail( )
      {
         context = new GxContext(  );
         DataStoreUtil.LoadDataStores( context);
         IsMain = true;
      }

      /// <summary>
      /// Declares E11012 as the ENTER handler and E12012 as the CANCEL handler. ENTER takes the
      /// mode, the id and the six mail fields as inputs and returns nothing; CANCEL takes no
      /// parameters. Each event's text is set in two calls, first its inputs and then its outputs.
      /// </summary>
      public override void InitializeDynEvents( )
      {
         setEventMetadata("ENTER","{handler:'E11012',iparms:[{av:'Gx_mode',fld:'vMODE',pic:'@!',hsh:true},{av:'A296MailId',fld:'MAILID',pic:'ZZZZZZZZZZZZZZZZZ9',hsh:true},{av:'A297MailUID',fld:'MAILUID',pic:''},{av:'A298From',fld:'FROM',pic:''},{av:'A299DateSent',fld:'DATESENT',pic:'99/99/99 99:99'},{av:'A300DateReceived',fld:'DATERECEIVED',pic:'99/99/99 99:99'},{av:'A301Subject',fld:'SUBJECT',pic:''},{av:'A308LastLine',fld:'LASTLINE',pic:'ZZZZZZZZZZZZZZZZZ9'}]");
         setEventMetadata("ENTER",",oparms:[]}");
         setEventMetadata("CANCEL","{handler:'E12012',iparms:[]");
         setEventMetadata("CANCEL",",oparms:[]}");
      }

      protected override void Start( )
      {
         // Authorization comes first. When it fails, the request is sent to the not-authorized
         // page, the form is disabled and nothing is read.
         new GeneXus.Programs.wwpbaseobjects.secisauthbyfunctionalitykey(context ).execute(  "WWMail", out  AV5IsAuthorized) ;
         if ( ! AV5IsAuthorized )
         {
            CallWebObject("wwpbaseobjects.notauthorized.aspx?" + GXUtil.UrlEncode("Mail"));
            context.wjLocDisableFrm = 1;
            return;
         }
         Gx_mode = GetPar("Mode");
         A296MailId = (long)(NumberUtil.Val( GetPar("MailId"), "."));
         AV8TrnContext.FromXml(context.GetSession().Get("TrnContext"), null, "WWPTransactionContext", "PortalCorredores");
         if ( StringUtil.StrCmp(Gx_mode, "INS") != 0 )
         {
            /* Using cursor T00012 */
            pr_default.execute(0, new Object[] {A296MailId});
            // When the read by MailId reports status 101, the message is queued and the mode falls
            // back to DSP, so Render shows empty read-only fields with no Confirm button.
            // Otherwise the row's six columns are copied out of the one-element buffers that
            // getResults filled.
            if ( pr_default.getStatus(0) == 101 )
            {
               GX_msglist.addItem("No existe el mail");
               Gx_mode = "DSP";
            }
            else
            {
               A297MailUID = T00012_A297MailUID[0];
               A298From = T00012_A298From[0];
               A299DateSent = T00012_A299DateSent[0];
               A300DateReceived = T00012_A300DateReceived[0];
               A301Subject = T00012_A301Subject[0];
               A308LastLine = T00012_A308LastLine[0];
            }
            pr_default.close(0);
         }
      }

      /// <summary>
      /// Confirm: writes the mail as the mode says, unless a date is not valid or the mail to update or
      /// delete is not there.
      /// </summary>
      protected void E11012( )
      {
         // The non-short-circuit | runs both checks, so a message is queued for each bad date
         // before the handler returns without writing.
         if ( ! gxValidDate( "DATESENT") | ! gxValidDate( "DATERECEIVED") )
         {
            return;
         }
         // Outside INS mode, a record that the earlier read did not find stops the write, so UPD
         // and DLT are not run for a MailId that read returned nothing for.
         if ( ( StringUtil.StrCmp(Gx_mode, "INS") != 0 ) && ( pr_default.getStatus(0) == 101 ) )
         {
            return;
         }
         // INS binds the six values, and MailId is not part of the insert. UPD binds the same six
         // plus MailId last for its WHERE, and DLT binds only MailId. Any other mode, such as DSP,
         // writes nothing but still returns to the caller.
         if ( StringUtil.StrCmp(Gx_mode, "INS") == 0 )
         {
            /* Using cursor T00013 */
            pr_default.execute(1, new Object[] {A297MailUID, A298From, A299DateSent, A300DateReceived, A301Subject, A308LastLine});
         }
         else if ( StringUtil.StrCmp(Gx_mode, "UPD") == 0 )
         {
            /* Using cursor T00014 */
            pr_default.execute(2, new Object[] {A297MailUID, A298From, A299DateSent, A300DateReceived, A301Subject, A308LastLine, A296MailId});
         }
         else if ( StringUtil.StrCmp(Gx_mode, "DLT") == 0 )
         {
            /* Using cursor T00015 */
            pr_default.execute(3, new Object[] {A296MailId});
         }
         E12012 ();
      }

      protected void E12012( )
      {
         // An empty CallerUrl in the transaction context sends the user to mailww.aspx instead.
         CallWebObject(( StringUtil.StrCmp(AV8TrnContext.gxTpr_Callerurl, "") == 0 ) ? "mailww.aspx" : AV8TrnContext.gxTpr_Callerurl);
         context.wjLocDisableFrm = 1;
      }

      protected bool gxValidDate( string sCtrlName )
      {
         // A blank or whitespace-only field counts as valid. Only non-blank text that CToT turns
         // into DateTime.MinValue fails, and the message names the control, for example
         // "DATESENT".
         if ( ! String.IsNullOrEmpty(StringUtil.Trim( cgiGet( sCtrlName))) && ( DateTime.MinValue == context.localUtil.CToT( cgiGet( sCtrlName), 2) ) )
         {
            GX_msglist.addItem("La fecha de "+sCtrlName+" no es válida");
            return false ;
         }
         return true ;
      }

      protected override void Render( )
      {
         // DSP and DLT both get the readonly attribute, but only DSP loses the Confirm button, so
         // a delete is confirmed from a read-only view.
         sReadOnly = (( StringUtil.StrCmp(Gx_mode, "INS") == 0 ) || ( StringUtil.StrCmp(Gx_mode, "UPD") == 0 ) ? "" : " readonly");
         WriteHeader("Mail");
         WriteHtml("<form method=\"post\">"+HiddenFields("ENTER", "MAILUID", "FROM", "DATESENT", "DATERECEIVED", "SUBJECT", "LASTLINE"));
         // The dates and LastLine are written through FieldText, while the text fields come
         // straight from their A fields.
         WriteHtml("<p>UID "+Input("text", "MAILUID", A297MailUID, sReadOnly)+"</p><p>From "+Input("text", "FROM", A298From, sReadOnly)+"</p><p>Sent "+Input("text", "DATESENT", FieldText("A299DateSent"), sReadOnly)+"</p><p>Received "+Input("text", "DATERECEIVED", FieldText("A300DateReceived"), sReadOnly)+"</p><p>Subject "+Input("text", "SUBJECT", A301Subject, sReadOnly)+"</p><p>LastLine "+Input("text", "LASTLINE", FieldText("A308LastLine"), sReadOnly)+"</p>");
         WriteHtml((( StringUtil.StrCmp(Gx_mode, "DSP") == 0 ) ? "" : "<button type=\"submit\" name=\"_EventName\" value=\"ENTER\">Confirmar</button>")+"<button type=\"submit\" name=\"_EventName\" value=\"CANCEL\">Cancelar</button></form></body></html>");
      }

      public override void initialize( )
      {
         Gx_mode = "";
         sReadOnly = "";
         A297MailUID = "";
         A298From = "";
         A299DateSent = DateTime.MinValue;
         A300DateReceived = DateTime.MinValue;
         A301Subject = "";
         // Each T00012 array has one element because cursor 0 reads at most one row by MailId. The
         // provider's first buffer list pairs these arrays with getResults' buf[0] to buf[5] in
         // that order, and the three write cursors get empty lists since they return no rows.
         AV8TrnContext = new GeneXus.Programs.wwpbaseobjects.SdtWWPTransactionContext(context);
         T00012_A297MailUID = new string[] {""} ;
         T00012_A298From = new string[] {""} ;
         T00012_A299DateSent = new DateTime[] {DateTime.MinValue} ;
         T00012_A300DateReceived = new DateTime[] {DateTime.MinValue} ;
         T00012_A301Subject = new string[] {""} ;
         T00012_A308LastLine = new long[1] ;
         pr_default = new DataStoreProvider(context, new GeneXus.Programs.mail__default(), new Object[][] {
         new Object[] {
         T00012_A297MailUID, T00012_A298From, T00012_A299DateSent, T00012_A300DateReceived, T00012_A301Subject, T00012_A308LastLine
         }
         , new Object[] {}, new Object[] {}, new Object[] {}
         }
         );
      }

      private bool AV5IsAuthorized ;
      private long A296MailId ;
      private long A308LastLine ;
      private string Gx_mode ;
      private string sReadOnly ;
      private string A297MailUID ;
      private string A298From ;
      private string A301Subject ;
      private DateTime A299DateSent ;
      private DateTime A300DateReceived ;
      private IDataStoreProvider pr_default ;
      private string[] T00012_A297MailUID ;
      private string[] T00012_A298From ;
      private DateTime[] T00012_A299DateSent ;
      private DateTime[] T00012_A300DateReceived ;
      private string[] T00012_A301Subject ;
      private long[] T00012_A308LastLine ;
      private GeneXus.Programs.wwpbaseobjects.SdtWWPTransactionContext AV8TrnContext ;
   }

}
