/*
 * Builds a new SQLite database file for a test from the web root's schema and points Config at it.
 * It also sets the signed-in user and the granted functionality keys that the code under test
 * reads from Config. Tests call Create with rows built by Mail.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using GeneXus.Resources;

public static class Db
{
   /// <summary>
   /// Two folders above the test binaries, where web/App_Data/schema.sql is read from.
   /// </summary>
   static readonly string Root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../.."));

   // A new database from the schema, holding the given mails: UID, From, Sent, Received, Subject, LastLine.
   public static void Create( params object[][] mails )
   {
      // A GUID in the name gives every call its own file. ExportTests finds it again through
      // Config to delete it.
      string file = Path.Combine(Path.GetTempPath(), "mail-test-" + Guid.NewGuid() + ".db");
      Config.Values["DatabaseFile"] = file;
      Config.Values["SignedInUser"] = "ana";
      Config.Values["GrantedFunctionalityKeys"] = "WWMail";
      using ( var c = new SqliteConnection("Data Source=" + file) )
      {
         c.Open();
         Exec(c, File.ReadAllText(Path.Combine(Root, "web/App_Data/schema.sql")));
         foreach ( object[] m in mails )
            Exec(c, "INSERT INTO [Mail] ([MailUID], [From], [DateSent], [DateReceived], [Subject], [LastLine]) VALUES (@a, @b, @c, @d, @e, @f)", m);
      }
   }

   static void Exec( SqliteConnection c, string sql, params object[] values )
   {
      using ( var cmd = new SqliteCommand(sql, c) )
      {
         // Values bind to @a, @b, @c in order, so they must follow the column order of the INSERT.
         for ( int i = 0; i < values.Length; i++ ) cmd.Parameters.AddWithValue("@" + (char)('a' + i), values[i]);
         cmd.ExecuteNonQuery();
      }
   }

   public static object[] Mail( string uid, string from, string sent, string received, string subject, long lastLine )
      => new object[] { uid, from, sent, received, subject, lastLine };
}
