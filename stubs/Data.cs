// Stand-in for the GeneXus data layer (not rebuilt here): runs each helper's SQL unchanged on SQLite.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Resources;

namespace GeneXus.Data
{
   public interface IGxDataStore
   {
      SqliteConnection Connection { get; }
      void Close( );
   }

   public class GxDataStore : IGxDataStore
   {
      SqliteConnection connection;
      /// <summary>
      /// The name is ignored: every data store in this stub opens the same SQLite file named by the
      /// DatabaseFile setting. The GeneXus runtime connects each data store to its own configured
      /// database.
      /// </summary>
      public GxDataStore( string name ) { }
      public SqliteConnection Connection
      {
         get {
            if ( connection == null )
            {
               connection = new SqliteConnection("Data Source=" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Config.GetValue("DatabaseFile")));
               connection.Open();
            }
            return connection;
         }
      }
      public void Close( )
      {
         connection?.Dispose();
         connection = null;
      }
   }

   public static class DataStoreUtil
   {
      public static void LoadDataStores( IGxContext context ) => context.GetDataStore("Default");
   }

   [Flags]
   public enum GxErrorMask { GX_NOMASK = 0, GX_MASKLOOPLOCK = 1 }

   public static class GxCacheFrequency
   {
      public const int OFF = 0;
   }
}

namespace GeneXus.Data.NTier
{
   public interface IFieldGetter
   {
      string getVarchar( int column );
      long getLong( int column );
      DateTime getGXDateTime( int column );
      bool wasNull( int column );
   }

   public interface IFieldSetter
   {
      void SetParameter( int position, long value );
      void SetParameter( int position, string value );
      void SetParameterDatetime( int position, DateTime value );
   }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints );
      void getResults( int cursor, IFieldGetter rslt, Object[] buf );
      void setParameters( int cursor, IFieldSetter stmt, Object[] parms );
   }

   public abstract class DataStoreHelperBase
   {
      public virtual object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints ) => null;
   }

   public class CursorDef
   {
      public string Name, Statement;
      public GxErrorMask ErrorMask;
      /// <summary>
      /// Only the name, statement and error mask are kept. This stub ignores the hold flag,
      /// parameter definitions, block size, cache frequency and the update and first-row flags that
      /// the GeneXus runtime uses.
      /// </summary>
      public CursorDef( string name, string statement, bool hold, GxErrorMask errorMask, bool hasNested, IDataStoreHelper helper, Object[] parms, int blockSize, int cacheFrequency, bool forUpdate, bool forFirst )
      {
         Name = name;
         Statement = statement;
         ErrorMask = errorMask;
      }
   }

   public interface ICursor
   {
      CursorDef Def { get; }
   }

   public class Cursor : ICursor
   {
      public CursorDef Def { get; }
      public Cursor( CursorDef def ) { Def = def; }
   }

   public class ForEachCursor : Cursor
   {
      public ForEachCursor( CursorDef def ) : base(def) { }
   }

   public class UpdateCursor : Cursor
   {
      public UpdateCursor( CursorDef def ) : base(def) { }
   }

   public interface IDataStoreProvider
   {
      void dynParam( int cursor, Object[] parms );
      void execute( int cursor, Object[] parms );
      void readNext( int cursor );
      int getStatus( int cursor );
      void close( int cursor );
   }

   public class DataStoreProvider : IDataStoreProvider
   {
      IGxContext context;
      IDataStoreHelper helper;
      Object[][] buffers;
      ICursor[] cursors;
      Object[][] constraints;
      SqliteDataReader[] readers;
      int[] status;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         cursors = helper.getCursors();
         constraints = new Object[cursors.Length][];
         readers = new SqliteDataReader[cursors.Length];
         status = new int[cursors.Length];
      }

      public void dynParam( int cursor, Object[] parms ) => constraints[cursor] = (Object[])parms[0];

      public void execute( int cursor, Object[] parms )
      {
         close(cursor);
         string sql = cursors[cursor].Def.Statement;
         if ( sql == "scmdbuf" )
         {
            Object[] dynamic = helper.getDynamicStatement(cursor, context, constraints[cursor]);
            sql = (string)dynamic[0];
            parms = ((short[])dynamic[1]).Cast<Object>().Concat(parms).ToArray();
         }
         // Every cursor runs on the Default data store here, whatever data store its helper
         // belongs to.
         SqliteCommand command = new SqliteCommand(sql, context.GetDataStore("Default").Connection);
         helper.setParameters(cursor, new FieldSetter(command), parms);
         if ( cursors[cursor] is UpdateCursor )
         {
            status[cursor] = command.ExecuteNonQuery() > 0 ? 0 : 101;
            return;
         }
         readers[cursor] = command.ExecuteReader();
         readNext(cursor);
      }

      public void readNext( int cursor )
      {
         if ( readers[cursor] != null && readers[cursor].Read() )
         {
            helper.getResults(cursor, new FieldGetter(readers[cursor]), buffers[cursor]);
            status[cursor] = 0;
         }
         else
         {
            status[cursor] = 101;
         }
      }

      public int getStatus( int cursor ) => status[cursor];

      public void close( int cursor )
      {
         readers[cursor]?.Dispose();
         readers[cursor] = null;
      }
   }
}

namespace GeneXus.Data.NTier.ADO
{
   public class FieldGetter : IFieldGetter
   {
      SqliteDataReader reader;
      public FieldGetter( SqliteDataReader reader ) { this.reader = reader; }
      public bool wasNull( int column ) => reader.IsDBNull(column - 1);
      public string getVarchar( int column ) => wasNull(column) ? "" : Convert.ToString(reader.GetValue(column - 1), CultureInfo.InvariantCulture);
      public long getLong( int column ) => wasNull(column) ? 0 : Convert.ToInt64(reader.GetValue(column - 1), CultureInfo.InvariantCulture);
      public DateTime getGXDateTime( int column )
      {
         if ( wasNull(column) ) return DateTime.MinValue;
         object v = reader.GetValue(column - 1);
         return v is DateTime d ? d : DateTime.Parse(Convert.ToString(v, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
      }
   }

   public class FieldSetter : IFieldSetter
   {
      SqliteCommand command;
      List<string> names;
      public FieldSetter( SqliteCommand command )
      {
         this.command = command;
         names = Regex.Matches(command.CommandText, @"@\w+").Cast<Match>().Select(m => m.Value).ToList();
      }
      void Set( int position, object value ) => command.Parameters.AddWithValue(names[position - 1], value);
      public void SetParameter( int position, long value ) => Set(position, value);
      public void SetParameter( int position, string value ) => Set(position, value);
      public void SetParameterDatetime( int position, DateTime value ) => Set(position, value == DateTime.MinValue ? (object)DBNull.Value : value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
   }
}
