/*
 * Holds the SQL for the Mail form. The index of each cursor in getCursors is the number passed to
 * pr_default.execute: 0 reads a row by MailId, 1 inserts, 2 updates and 3 deletes. getResults
 * copies a read row into the caller's buffers, and setParameters binds the caller's values in the
 * order of each statement's @ parameters.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
namespace GeneXus.Programs
{
   public class mail__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         return new Cursor[] {
          new ForEachCursor(new CursorDef("T00012", "SELECT [MailUID], [From], [DateSent], [DateReceived], [Subject], [LastLine] FROM [Mail] WHERE [MailId] = @MailId",false, GxErrorMask.GX_NOMASK,false,this,null,1, GxCacheFrequency.OFF ,true,false )) ,
          new UpdateCursor(new CursorDef("T00013", "INSERT INTO [Mail]([MailUID], [From], [DateSent], [DateReceived], [Subject], [LastLine]) VALUES(@MailUID, @From, @DateSent, @DateReceived, @Subject, @LastLine)",false, GxErrorMask.GX_NOMASK,false,this,null,0, GxCacheFrequency.OFF ,false,false )) ,
          new UpdateCursor(new CursorDef("T00014", "UPDATE [Mail] SET [MailUID]=@MailUID, [From]=@From, [DateSent]=@DateSent, [DateReceived]=@DateReceived, [Subject]=@Subject, [LastLine]=@LastLine  WHERE [MailId] = @MailId",false, GxErrorMask.GX_NOMASK,false,this,null,0, GxCacheFrequency.OFF ,false,false )) ,
          new UpdateCursor(new CursorDef("T00015", "DELETE FROM [Mail]  WHERE [MailId] = @MailId",false, GxErrorMask.GX_NOMASK,false,this,null,0, GxCacheFrequency.OFF ,false,false ))
         };
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         ((string[]) buf[0])[0] = rslt.getVarchar(1);
         ((string[]) buf[1])[0] = rslt.getVarchar(2);
         ((DateTime[]) buf[2])[0] = rslt.getGXDateTime(3);
         ((DateTime[]) buf[3])[0] = rslt.getGXDateTime(4);
         ((string[]) buf[4])[0] = rslt.getVarchar(5);
         ((long[]) buf[5])[0] = rslt.getLong(6);
      }

      /// <summary>
      /// T00012 and T00015 take the MailId; T00013 the mail's values, and T00014 the values and then
      /// the MailId.
      /// </summary>
      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         if ( ( cursor == 1 ) || ( cursor == 2 ) )
         {
            stmt.SetParameter(1, (string)parms[0]);
            stmt.SetParameter(2, (string)parms[1]);
            stmt.SetParameterDatetime(3, (DateTime)parms[2]);
            stmt.SetParameterDatetime(4, (DateTime)parms[3]);
            stmt.SetParameter(5, (string)parms[4]);
            stmt.SetParameter(6, (long)parms[5]);
         }
         // Every cursor except the insert binds the last element of parms as MailId. For the
         // update, parms has seven entries and parms[6] goes to position 7; for the read and the
         // delete, parms is just {MailId} and goes to position 1.
         if ( cursor != 1 )
         {
            stmt.SetParameter(( cursor == 2 ) ? 7 : 1, (long)parms[parms.Length-1]);
         }
      }
   }

}
