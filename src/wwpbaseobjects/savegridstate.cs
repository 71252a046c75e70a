/*
 * Writes one value for the signed-in user and a key into UserCustomValue. execute builds the
 * provider first and takes the user name from loadwwpcontext. It then runs the single update
 * cursor with user, key and value in that order, and reads back no result or status.
 */
using System;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class savegridstate : GXProcedure
   {
      public savegridstate( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      /// <summary>
      /// Stores the value for the current user under the key, replacing the one stored before.
      /// </summary>
      public void execute( string aP0_Key ,
                           string aP1_Value )
      {
         initialize();
         new loadwwpcontext(context ).execute( out  AV8WWPContext) ;
         /* Using cursor P00SG2 */
         pr_default.execute(0, new Object[] {AV8WWPContext.gxTpr_Username, aP0_Key, aP1_Value});
      }

      public override void initialize( )
      {
         pr_default = new DataStoreProvider(context, new savegridstate__default(), new Object[][] {
            new Object[] {}
         });
      }

      private IDataStoreProvider pr_default ;
      private SdtWWPContext AV8WWPContext ;
   }

   public class savegridstate__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         return new Cursor[] {
          new UpdateCursor(new CursorDef("P00SG2", "INSERT OR REPLACE INTO [UserCustomValue]([UserName], [CustomKey], [CustomValue]) VALUES(@UserName, @CustomKey, @CustomValue)",false, GxErrorMask.GX_NOMASK,false,this,null,0, GxCacheFrequency.OFF ,false,false ))
         };
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
      }

      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         // Position n binds parms[n-1], which matches the user, key, value order of the array
         // built in execute.
         stmt.SetParameter(1, (string)parms[0]);
         stmt.SetParameter(2, (string)parms[1]);
         stmt.SetParameter(3, (string)parms[2]);
      }
   }

}
