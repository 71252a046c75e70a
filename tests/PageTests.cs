/*
 * Exercises the running site over HTTP. The constructor resets the site's SQLite database to 25
 * mails and loads mailww.aspx. page always holds the last response body. Post and PostTo resend
 * the first form's hidden and text inputs with some overrides, so each step carries the previous
 * page's state, signed values included, as a browser would. The client's cookie container keeps
 * the session; a test that replaces client starts a new session. Rows, Ids and Messages scrape the
 * HTML with regular expressions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading;
using ClosedXML.Excel;
using Mono.Data.Sqlite;
using Xunit;

// Runs against the copy of the web root that test.sh serves (WEB_ROOT, PORT).
public class PageTests
{
   /// <summary>
   /// Must be set. Without it the database path cannot be built.
   /// </summary>
   static readonly string WebRoot = Environment.GetEnvironmentVariable("WEB_ROOT");
   /// <summary>
   /// PORT defaults to 8080.
   /// </summary>
   static readonly string Url = "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("PORT") ?? "8080") + "/";
   HttpClient client = NewClient();
   string page;

   /// <summary>
   /// Redirects are not followed, so tests see the 302 (Found) and its Location themselves. Each
   /// client has its own cookies and therefore its own session.
   /// </summary>
   static HttpClient NewClient( ) => new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { BaseAddress = new Uri(Url), Timeout = TimeSpan.FromSeconds(10) };

   // 25 mails: the UIDs sort in the Ids' reverse order, the Received dates from Id 13 on.
   public PageTests( )
   {
      // Also clears UserCustomValue so nothing a previous test saved for the user carries over.
      // Clearing sqlite_sequence restarts the Ids at 1.
      string sql = "DELETE FROM [UserCustomValue]; DELETE FROM [Mail]; DELETE FROM sqlite_sequence;";
      for ( int i = 1; i <= 25; i++ )
         sql += string.Format("INSERT INTO [Mail] ([MailUID], [From], [DateSent], [DateReceived], [Subject], [LastLine]) VALUES ('uid{3:00}', 'user{1}@x.com', '2026-01-{0:00} 10:00:00', '2026-02-{4:00} 11:00:00', 'Asunto {0}', {2});", i, i % 4, i % 3, 26 - i, (i + 12) % 25 + 1);
      Exec(sql);
      Get();
   }

   static void Exec( string sql )
   {
      using ( var c = new SqliteConnection("Data Source=" + Path.Combine(WebRoot, "App_Data/mail.db")) )
      {
         c.Open();
         new SqliteCommand(sql, c).ExecuteNonQuery();
      }
   }

   HttpResponseMessage Get( )
   {
      // Blocks on the async call. Every request replaces page.
      var response = client.GetAsync("mailww.aspx").Result;
      page = response.Content.ReadAsStringAsync().Result;
      return response;
   }

   HttpResponseMessage Post( string eventKey, params string[] fields ) => PostTo("mailww.aspx", eventKey, fields);

   // Posts an event with the values of the page's first form (its hidden and text fields) and the given fields.
   HttpResponseMessage PostTo( string url, string eventKey, params string[] fields )
   {
      // Only the first form is read. The pattern expects type, name and value in that attribute
      // order, as the page's Input helper writes them.
      string form = Regex.Match(page, "<form.*?</form>", RegexOptions.Singleline).Value;
      var values = Regex.Matches(form, "<input type=\"(?:hidden|text)\" name=\"([^\"]*)\" value=\"([^\"]*)\"").Cast<Match>()
         .Where(m => m.Groups[1].Value != "_EventName" && m.Groups[1].Value != "DDO_GRID_SelectedColumn")
         .Select(m => new KeyValuePair<string, string>(m.Groups[1].Value, WebUtility.HtmlDecode(m.Groups[2].Value))).ToList();
      values.Add(new KeyValuePair<string, string>("_EventName", eventKey));
      // fields holds name/value pairs; each one replaces any inherited field of the same name.
      for ( int i = 0; i < fields.Length; i += 2 )
      {
         values.RemoveAll(v => v.Key == fields[i]);
         values.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
      }
      var response = client.PostAsync(url, new FormUrlEncodedContent(values)).Result;
      page = response.Content.ReadAsStringAsync().Result;
      return response;
   }

   HttpResponseMessage Sort( string column, string key ) => Post("DDO_GRID.ONOPTIONCLICKED", "DDO_GRID_SelectedColumn", column, "DDO_GRID_ActiveEventKey", key);

   /// <summary>
   /// Dates and MailId take the second value as the range's upper end; other columns take it as the
   /// selected value.
   /// </summary>
   HttpResponseMessage Filter( string column, string text, string toOrSelected )
      => Post("DDO_GRID.ONOPTIONCLICKED", "DDO_GRID_SelectedColumn", column, "DDO_GRID_ActiveEventKey", "<#Filter#>", "DDO_GRID_FilteredText_get", text,
              column.StartsWith("Date") || column == "MailId" ? "DDO_GRID_FilteredTextTo_get" : "DDO_GRID_SelectedValue_get", toOrSelected);

   /// <summary>
   /// Only rows that begin with a td match, so header rows are skipped. Each row's first cell is
   /// dropped, so r[0] is the Id. Tags are stripped from the cells.
   /// </summary>
   string[][] Rows( ) => Regex.Matches(page, "<tr>(<td>.*?)</tr>").Cast<Match>()
      .Select(m => Regex.Matches(m.Groups[1].Value, "<td>(.*?)</td>").Cast<Match>().Skip(1).Select(c => WebUtility.HtmlDecode(Regex.Replace(c.Groups[1].Value, "<.*?>", ""))).ToArray()).ToArray();

   string Ids( ) => string.Join(",", Rows().Select(r => r[0]));

   string Messages( ) => WebUtility.HtmlDecode(string.Join(" ", Regex.Matches(page, "<p class=\"message\">(.*?)</p>").Cast<Match>().Select(m => m.Groups[1].Value)));

   [Fact]
   public void ListsTheFirstPageAndPages( )
   {
      // Default order is Id descending, 10 rows a page, so 25 mails make 3 pages.
      Assert.Equal("25,24,23,22,21,20,19,18,17,16", Ids());
      // Id 25 has LastLine 1, shown as "Si". Dates show as dd/MM/yy HH:mm.
      Assert.Equal(new[] { "25", "uid01", "user1@x.com", "25/01/26 10:00", "13/02/26 11:00", "Asunto 25", "Si" }, Rows()[0]);
      Assert.Contains("Página 1 de 3", page);
      Post("GRIDPAGINATIONBAR.CHANGEPAGE", "GRIDPAGINATIONBAR_SelectedPage", "Next");
      Assert.Equal("15,14,13,12,11,10,9,8,7,6", Ids());
      Post("GRIDPAGINATIONBAR.CHANGEPAGE", "GRIDPAGINATIONBAR_SelectedPage", "Last");
      Assert.Equal("5,4,3,2,1", Ids());
      Post("GRIDPAGINATIONBAR.CHANGEPAGE", "GRIDPAGINATIONBAR_SelectedPage", "Previous");
      Assert.Equal("15,14,13,12,11,10,9,8,7,6", Ids());
      Post("GRIDPAGINATIONBAR.CHANGEPAGE", "GRIDPAGINATIONBAR_SelectedPage", "3");
      Assert.Contains("Página 3 de 3", page);
      // 20 mails are left, so page 3 no longer exists and the refresh lands on page 2 of 2.
      Exec("DELETE FROM [Mail] WHERE [MailId] <= 5");
      Post("REFRESH");
      Assert.Contains("Página 2 de 2", page);
      Assert.Equal("15,14,13,12,11,10,9,8,7,6", Ids());
      // 12 rows a page over 20 mails gives 2 pages and starts again at page 1.
      Post("GRIDPAGINATIONBAR.CHANGEROWSPERPAGE", "GRIDPAGINATIONBAR_RowsPerPageSelectedValue", "12");
      Assert.Equal(12, Rows().Length);
      Assert.Contains("Página 1 de 2", page);
   }

   [Fact]
   public void SortsByTheChosenColumn( )
   {
      Sort("MailId", "<#OrderASC#>");
      Assert.Equal("1,2,3,4,5,6,7,8,9,10", Ids());
      Assert.Contains("data-sortedstatus=\"2:ASC\"", page);
      Sort("From", "<#OrderASC#>");
      // user0 is i % 4 = 0, that is Ids 4, 8 ... 24: six mails, which fill the first six rows.
      Assert.Equal(new[] { "user0@x.com" }, Rows().Select(r => r[2]).Take(6).Distinct());
   }

   [Fact]
   public void FiltersByTextSelectedValueRangeAndLastLine( )
   {
      Post("GRIDPAGINATIONBAR.CHANGEPAGE", "GRIDPAGINATIONBAR_SelectedPage", "Next");
      // Only Ids with LastLine (i % 3) under 2 remain, and the list starts again at 25, so the
      // filter change drops the Next page. Operator 1 is "<", as the export's "(<)" label shows.
      Post("REFRESH", "vLASTLINEOPERATOR", "1", "vLASTLINE", "2");
      Assert.Equal("25,24,22,21,19,18,16,15,13,12", Ids());
      // With value 0 the later user1 list includes LastLine 0 mails (21, 9), so 0 turns this
      // filter off.
      Post("REFRESH", "vLASTLINE", "0");
      Filter("From", "user1", "");
      Assert.Equal("25,21,17,13,9,5,1", Ids());
      // "Asunto 1" typed and "Asunto 5" selected give only Id 5: the selected value wins here too.
      Filter("Subject", "Asunto 1", "Asunto 5");
      Assert.Equal("5", Ids());
      Filter("Subject", "", "");
      // Sent from Jan 5 drops Id 1 from the user1 mails.
      Filter("DateSent", "05/01/26 00:00", "");
      Assert.Equal("25,21,17,13,9,5", Ids());
      // An upper end alone: user1 Ids up to 12 that are still inside the Jan 5 range leave 9 and
      // 5.
      Filter("MailId", "", "12");
      Assert.Equal("9,5", Ids());
      Filter("MailId", "", "");
      // Among user1 Ids 25, 21, 17, 13, 9, 5 the LastLines are 1, 0, 2, 1, 0, 2. Operator 2 with 1
      // keeps 25 and 13, so 2 is "=". Operator 1 keeps 21 and 9 ("<"), and operator 0 keeps 17 and
      // 5 (">").
      Post("REFRESH", "vLASTLINEOPERATOR", "2", "vLASTLINE", "1");
      Assert.Equal("25,13", Ids());
      Post("REFRESH", "vLASTLINEOPERATOR", "1", "vLASTLINE", "1");
      Assert.Equal("21,9", Ids());
      Post("REFRESH", "vLASTLINEOPERATOR", "0", "vLASTLINE", "1");
      Assert.Equal("17,5", Ids());
      Filter("From", "nadie", "");
      Assert.Empty(Rows());
      // An empty result still counts as one page.
      Assert.Contains("Página 1 de 1", page);
   }

   [Fact]
   public void HidesAColumnAndKeepsItForTheUser( )
   {
      Post("DDO_GRIDCOLUMNSSELECTOR.ONCOLUMNSCHANGED", "DDO_GRIDCOLUMNSSELECTOR_ColumnsSelectorValues", "Id,UID,Sent,Received,Subject,Tiene adjuntos");
      Assert.Equal(new[] { "25", "uid01", "25/01/26 10:00", "13/02/26 11:00", "Asunto 25", "Si" }, Rows()[0]);
      // A new client means a new session. The column choice still applies, so it is kept for the
      // user beyond the session.
      client = NewClient();
      Get();
      Assert.Equal(6, Rows()[0].Length);
      Assert.DoesNotContain("<th>From", page);
   }

   [Fact]
   public void ExportDownloadsWhatTheGridShows( )
   {
      // user2 is i % 4 = 2, that is Ids 2, 6 ... 22. Sorted descending these are 22 down to 2.
      Filter("From", "user2", "");
      Sort("MailId", "<#OrderDSC#>");
      Post("DDO_GRIDCOLUMNSSELECTOR.ONCOLUMNSCHANGED", "DDO_GRIDCOLUMNSSELECTOR_ColumnsSelectorValues", "Id,From");
      var response = Post("'DOEXPORT'");
      // The export answers with a redirect to the file rather than the file itself.
      Assert.Equal(HttpStatusCode.Found, response.StatusCode);
      var file = client.GetAsync(response.Headers.Location).Result;
      using ( var book = new XLWorkbook(file.Content.ReadAsStreamAsync().Result) )
      {
         var sheet = book.Worksheet(1);
         Assert.Equal("From", sheet.Cell(1, 1).GetString());
         Assert.Equal("user2", sheet.Cell(1, 2).GetString());
         // Row 1 holds the From filter, row 3 the header of just the chosen columns, and rows 4 to
         // 9 the six mails.
         Assert.Equal(new[] { "Id", "From", "" }, new[] { sheet.Cell(3, 1).GetString(), sheet.Cell(3, 2).GetString(), sheet.Cell(3, 3).GetString() });
         Assert.Equal("22,18,14,10,6,2", string.Join(",", Enumerable.Range(4, 6).Select(r => sheet.Cell(r, 1).GetString())));
      }
   }

   [Fact]
   public void SavedFilterSetComesBackAfterCleanAndInANewSession( )
   {
      Filter("From", "user2", "");
      var response = Post("DDO_MANAGEFILTERS.ONOPTIONCLICKED", "DDO_MANAGEFILTERS_ActiveEventKey", "<#Save#>");
      string saveAs = response.Headers.Location.ToString();
      Assert.EndsWith("wwpbaseobjects.savefilteras.aspx?MailWW", saveAs);
      var form = new Dictionary<string, string> { { "_EventName", "ENTER" }, { "vFILTERNAME", " " } };
      // A blank name is refused with a message and no redirect.
      Assert.Contains("Ingrese el nombre", client.PostAsync(saveAs, new FormUrlEncodedContent(form)).Result.Content.ReadAsStringAsync().Result);
      form["vFILTERNAME"] = "Mios";
      Assert.EndsWith("mailww.aspx", client.PostAsync(saveAs, new FormUrlEncodedContent(form)).Result.Headers.Location.ToString());
      Get();
      Filter("From", "user1", "");
      Sort("MailId", "<#OrderASC#>");
      // Saving again under "Mios", now with user1 and ascending order, replaces the first set:
      // only one Load option remains, and it loads the user1 rows.
      Post("DDO_MANAGEFILTERS.ONOPTIONCLICKED", "DDO_MANAGEFILTERS_ActiveEventKey", "<#Save#>");
      client.PostAsync(saveAs, new FormUrlEncodedContent(form)).Wait();
      Get();
      Post("DDO_MANAGEFILTERS.ONOPTIONCLICKED", "DDO_MANAGEFILTERS_ActiveEventKey", "<#Clean#>");
      // Clean removes the user1 filter but the ascending order stays.
      Assert.Equal("1,2,3,4,5,6,7,8,9,10", Ids());
      client = NewClient();
      Get();
      // The option value is attribute-encoded, which turns "<" into "&lt;" and leaves ">" as it
      // is.
      Assert.Equal(1, Regex.Matches(page, "value=\"&lt;#Load#>Mios\"").Count);
      Post("DDO_MANAGEFILTERS.ONOPTIONCLICKED", "DDO_MANAGEFILTERS_ActiveEventKey", "<#Load#>Mios");
      Assert.Equal("1,5,9,13,17,21,25", Ids());
      Assert.Contains("value=\"user1\" form=\"DDO_From\"", page);
   }

   string Open( HttpResponseMessage redirect )
   {
      string url = redirect.Headers.Location.ToString();
      // Follows a redirect by hand with a GET, making the target the current page.
      page = client.GetStringAsync(url).Result;
      return url;
   }

   /// <summary>
   /// Reads the hidden MAILID for this id and the signature that follows it in the page. Both must
   /// be posted, or the signed value is refused.
   /// </summary>
   string[] Selected( string id ) => new[] { "MAILID", id, "MAILID_hsh", Regex.Match(page, "value=\"" + id + "\"><input type=\"hidden\" name=\"MAILID_hsh\" value=\"(\\w+)\"").Groups[1].Value };

   [Fact]
   public void InsertsUpdatesAndDeletesAMail( )
   {
      string url = Open(Post("'DOINSERT'"));
      Assert.EndsWith("mail.aspx?Mode=INS&MailId=0", url);
      // Month 13 makes the date invalid; the form comes back with a message instead of a redirect.
      PostTo(url, "ENTER", "MAILUID", "nuevo", "FROM", "nuevo@x.com", "DATESENT", "31/13/26 10:00", "LASTLINE", "4");
      Assert.Contains("no es válida", Messages());
      Assert.EndsWith("mailww.aspx", PostTo(url, "ENTER", "MAILUID", "nuevo", "FROM", "nuevo@x.com", "DATESENT", "01/01/35 10:00", "LASTLINE", "4").Headers.Location.ToString());
      Get();
      Filter("From", "nuevo", "");
      // The new mail gets Id 26, after the 25 seeded ones. Received and Subject are empty, and
      // LastLine 4 shows "Si".
      Assert.Equal(new[] { "26", "nuevo", "nuevo@x.com", "01/01/35 10:00", "", "", "Si" }, Rows().Single());
      Post("'DOUPDATE'");
      // Without a selected MAILID the update is refused with a message.
      Assert.Contains("Seleccione un mail", Messages());
      url = Open(Post("'DOUPDATE'", Selected("26")));
      Assert.EndsWith("mail.aspx?Mode=UPD&MailId=26", url);
      PostTo(url, "ENTER", "SUBJECT", "Cambiado");
      Get();
      Assert.Equal("Cambiado", Rows().Single()[5]);
      // The 01/01/35 mail is not on or before 31/12/99, so 99 is read as a year before 2035.
      Filter("DateSent", "", "31/12/99 00:00");
      Assert.Empty(Rows());
      Filter("DateSent", "", "");
      // Keeps the update form's HTML so it can be posted after the mail is gone.
      string update = Open(Post("'DOUPDATE'", Selected("26"))), updateForm = page;
      Get();
      url = Open(Post("'DODELETE'", Selected("26")));
      PostTo(url, "ENTER");
      Get();
      Assert.Empty(Rows());
      page = updateForm;
      // Posting the stale form still answers 200, with a message that the mail no longer exists.
      Assert.Equal(HttpStatusCode.OK, PostTo(update, "ENTER", "SUBJECT", "Tarde").StatusCode);
      Assert.Contains("No existe el mail", Messages());
   }

   [Fact]
   public void ExportReportIsThePdfOfWhatTheGridShows( )
   {
      Filter("From", "user2", "");
      Sort("MailId", "<#OrderDSC#>");
      Post("DDO_GRIDCOLUMNSSELECTOR.ONCOLUMNSCHANGED", "DDO_GRIDCOLUMNSSELECTOR_ColumnsSelectorValues", "Id,From,Subject");
      var response = Post("'DOEXPORTREPORT'");
      Assert.EndsWith("mailwwexportreport.aspx", response.Headers.Location.ToString());
      string file = Path.GetTempFileName();
      File.WriteAllBytes(file, client.GetByteArrayAsync(response.Headers.Location).Result);
      // Needs pdftotext on the PATH; -layout keeps the row order, and whitespace is collapsed
      // before the comparison.
      var pdftotext = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "-layout " + file + " -") { RedirectStandardOutput = true, UseShellExecute = false });
      string text = Regex.Replace(pdftotext.StandardOutput.ReadToEnd(), "\\s+", " ");
      File.Delete(file);
      Assert.Contains("Mail From user2 Id From Subject 22 user2@x.com Asunto 22 18 user2@x.com Asunto 18 14 user2@x.com Asunto 14 10 user2@x.com Asunto 10 6 user2@x.com Asunto 6 2 user2@x.com Asunto 2", text);
   }

   [Fact]
   public void DateOutOfRangeGetsAMessage( )
   {
      // 2026 is not a leap year, so 31/02/26 is rejected and 28/02/26 passes.
      Post("VALIDV_DDO_DATESENTAUXDATE", "vDDO_DATESENTAUXDATE", "31/02/26");
      Assert.Contains("fuera de rango", Messages());
      Post("VALIDV_DDO_DATESENTAUXDATE", "vDDO_DATESENTAUXDATE", "28/02/26");
      Assert.Equal("", Messages());
   }

   [Fact]
   public void ChangedSignedValueIsRefused( )
   {
      // vPGMNAME is sent changed but with its old signature. The page refuses the posted inputs,
      // so the sort is not applied and the Id-descending order stays.
      Post("DDO_GRID.ONOPTIONCLICKED", "vPGMNAME", "Otro", "DDO_GRID_SelectedColumn", "MailId", "DDO_GRID_ActiveEventKey", "<#OrderASC#>");
      Assert.Contains("modificado", Messages());
      Assert.Equal("25,24,23,22,21,20,19,18,17,16", Ids());
   }

   // The application restarts when web.config changes; a request caught in the restart may not be answered.
   HttpResponseMessage TryGet( )
   {
      // Gives null when the request fails during the restart, so callers keep polling.
      try { return Get(); }
      catch ( AggregateException ) { return null; }
   }

   [Fact]
   public void RefusedPermissionGoesToTheNotAuthorizedPage( )
   {
      string config = Path.Combine(WebRoot, "web.config");
      string text = File.ReadAllText(config);
      try
      {
         // Swaps the granted key for one the page does not need, then polls for up to 30 tries,
         // 500 ms apart, until the restarted site redirects.
         File.WriteAllText(config, text.Replace("value=\"WWMail\"", "value=\"WWOther\""));
         HttpResponseMessage response = null;
         for ( int i = 0; i < 30 && (response = TryGet())?.StatusCode != HttpStatusCode.Found; i++ ) Thread.Sleep(500);
         Assert.EndsWith("wwpbaseobjects.notauthorized.aspx?MailWW", response.Headers.Location.ToString());
         Assert.Contains("No autorizado", client.GetStringAsync(response.Headers.Location).Result);
         // The report page refuses the same user with a redirect too.
         Assert.Equal(HttpStatusCode.Found, client.GetAsync("mailwwexportreport.aspx").Result.StatusCode);
      }
      finally
      {
         // Restores web.config and waits until the page answers 200 again.
         File.WriteAllText(config, text);
         for ( int i = 0; i < 30 && TryGet()?.StatusCode != HttpStatusCode.OK; i++ ) Thread.Sleep(500);
      }
   }
}
