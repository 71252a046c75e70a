/*
 * Reads one stored value for the signed-in user and a key. execute seeds the result as empty and
 * builds the cursor provider in initialize. executePrivate then runs one select on UserCustomValue
 * by user name and key, and copies the value out only when a row came back. executeUdp returns the
 * same value directly for callers that need an expression.
 */
using System;
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Procedure;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class loadgridstate : GXProcedure
   {
      public loadgridstate( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( string aP0_Key ,
                           out string aP1_Value )
      {
         this.AV8Key = aP0_Key;
         // The reset makes a missing row give an empty string rather than a value left over from
         // an earlier call on the same instance.
         this.AV9Value = "" ;
         initialize();
         executePrivate();
         aP1_Value=this.AV9Value;
      }

      public string executeUdp( string aP0_Key )
      {
         execute(aP0_Key, out aP1_Value);
         return AV9Value ;
      }

      void executePrivate( )
      {
         new loadwwpcontext(context ).execute( out  AV10WWPContext) ;
         /* Using cursor P00LG2 */
         pr_default.execute(0, new Object[] {AV10WWPContext.gxTpr_Username, AV8Key});
         // Status 101 means no row matched, so the value stays empty. When several rows match,
         // only the first row read is used.
         if ( pr_default.getStatus(0) != 101 )
         {
            AV9Value = P00LG2_A3CustomValue[0];
         }
         pr_default.close(0);
      }

      public override void initialize( )
      {
         AV10WWPContext = new SdtWWPContext(context);
         P00LG2_A3CustomValue = new string[] {""} ;
         // The buffer passed here is the same array that getResults fills, which is how a read row
         // reaches P00LG2_A3CustomValue.
         pr_default = new DataStoreProvider(context, new loadgridstate__default(), new Object[][] {
            new Object[] {P00LG2_A3CustomValue}
         });
      }

      private string AV8Key ;
      private string AV9Value ;
      private string aP1_Value ;
      private string[] P00LG2_A3CustomValue ;
      private IDataStoreProvider pr_default ;
      private SdtWWPContext AV10WWPContext ;
   }

   public class loadgridstate__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         Object[] prmP00LG2 = new Object[] {
         new Object[] {"@UserName",SqlDbType.VarChar,100,0} ,
         new Object[] {"@CustomKey",SqlDbType.VarChar,100,0}
         };
         return new Cursor[] {
          new ForEachCursor(new CursorDef("P00LG2", "SELECT [CustomValue] FROM [UserCustomValue] WHERE [UserName] = @UserName and [CustomKey] = @CustomKey",false, GxErrorMask.GX_NOMASK,false,this,prmP00LG2,1, GxCacheFrequency.OFF ,false,true ))
         };
      }

      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         ((string[]) buf[0])[0] = rslt.getVarchar(1);
      }

      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         // Positions follow the order of the object array built in executePrivate: the user name
         // first, then the key.
         stmt.SetParameter(1, (string)parms[0]);
         stmt.SetParameter(2, (string)parms[1]);
      }
   }

}
