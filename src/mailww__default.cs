/*
 * Builds the grid's paged query and its row count from the statement the base class makes for
 * P006B2, so both follow the same filters. getDynamicStatement rewrites the text, getResults
 * unpacks a page row or the count, and setParameters binds the filters and then the paging values.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
namespace GeneXus.Programs
{
   /// <summary>
   /// The grid's cursors filter and order by the rules of mailwwexport__default's P006B2: H00412 reads
   /// one page of rows, H00413 counts them all.
   /// </summary>
   public class mailww__default : mailwwexport__default, IDataStoreHelper
   {
      public override object[] getDynamicStatement( int cursor ,
                                                    IGxContext context ,
                                                    Object[] dynConstraints )
      {
         // The base is always asked for cursor 0's text, whatever cursor is requested. The same
         // dynConstraints decide which filters and which ORDER BY that text contains.
         Object[] GXv_Object1 = base.getDynamicStatement(0, context, dynConstraints);
         String scmdbuf = (String)GXv_Object1[0];
         // Everything from " FROM [Mail]" on is kept, so the WHERE and ORDER BY survive while the
         // base column list is replaced. The text must contain that phrase, because IndexOf
         // returning -1 makes Substring throw.
         scmdbuf = scmdbuf.Substring(scmdbuf.IndexOf(" FROM [Mail]"));
         if ( cursor == 0 )
         {
            GXv_Object1[0] = "SELECT [LastLine], [Subject], [DateReceived], [DateSent], [From], [MailUID], [MailId]" + scmdbuf + " LIMIT @GXPagingTo2 OFFSET @GXPagingFrom2";
         }
         else
         {
            // The count drops everything from " ORDER BY" on. Split's first piece is the text
            // before the first match, or the whole text when there is none.
            GXv_Object1[0] = "SELECT COUNT(*)" + scmdbuf.Split(new[] {" ORDER BY"}, StringSplitOptions.None)[0];
         }
         return GXv_Object1 ;
      }

      public new ICursor[] getCursors( )
      {
         return new Cursor[] {
          new ForEachCursor(new CursorDef("H00412", "scmdbuf",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,false,this,null,11, GxCacheFrequency.OFF ,true,false )) ,
          new ForEachCursor(new CursorDef("H00413", "scmdbuf",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,false,this,null,1, GxCacheFrequency.OFF ,true,false ))
         };
      }

      public new void getResults( int cursor ,
                                  IFieldGetter rslt ,
                                  Object[] buf )
      {
         switch ( cursor )
         {
               // Each nullable column is followed by its wasNull flag, in the SELECT order of
               // getDynamicStatement. MailId, the last column, has no flag.
               case 0 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  ((bool[]) buf[1])[0] = rslt.wasNull(1);
                  ((string[]) buf[2])[0] = rslt.getVarchar(2);
                  ((bool[]) buf[3])[0] = rslt.wasNull(2);
                  ((DateTime[]) buf[4])[0] = rslt.getGXDateTime(3);
                  ((bool[]) buf[5])[0] = rslt.wasNull(3);
                  ((DateTime[]) buf[6])[0] = rslt.getGXDateTime(4);
                  ((bool[]) buf[7])[0] = rslt.wasNull(4);
                  ((string[]) buf[8])[0] = rslt.getVarchar(5);
                  ((bool[]) buf[9])[0] = rslt.wasNull(5);
                  ((string[]) buf[10])[0] = rslt.getVarchar(6);
                  ((bool[]) buf[11])[0] = rslt.wasNull(6);
                  ((long[]) buf[12])[0] = rslt.getLong(7);
                  return;
               case 1 :
                  ((long[]) buf[0])[0] = rslt.getLong(1);
                  return;
         }
      }

      /// <summary>
      /// The filter values are bound as for P006B2; H00412 then binds the page size and the first
      /// record, after the filters that are in its WHERE text.
      /// </summary>
      public new void setParameters( int cursor ,
                                     IFieldSetter stmt ,
                                     Object[] parms )
      {
         base.setParameters(0, stmt, parms);
         if ( cursor == 0 )
         {
            short gxi = 0;
            // Each of the first 15 parms entries that is 0 counts as a filter already bound, so
            // the paging values go right after them. With 3 such entries, parms[30] is bound at 4
            // and parms[31] at 5. parms must hold shorts at 0 to 14 and longs at 30 and 31, or the
            // casts throw.
            for ( int i = 0 ; i < 15 ; i++ )
            {
               if ( ((short)parms[i]) == 0 )
               {
                  gxi = (short)(gxi + 1);
               }
            }
            stmt.SetParameter(gxi+1, (long)parms[30]);
            stmt.SetParameter(gxi+2, (long)parms[31]);
         }
      }

   }

}
