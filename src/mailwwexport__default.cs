/*
 * Builds and runs a filtered, sorted SELECT over the Mail table, reading seven columns per row.
 * getDynamicStatement sends cursor 0 to conditional_P006B2. That method assembles the SQL from
 * whichever filters are active and returns it with a 15-slot array marking the filters it left
 * out. setParameters then binds values in that same slot order, skipping marked slots so each
 * bound value lands on the right placeholder. getResults copies each fetched row into typed
 * buffers, and the static cursor definition is built once and shared by all instances.
 */
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;
using GeneXus.Resources;
using GeneXus.Utils;
using System;
using System.Data;

namespace GeneXus.Programs
{
    /// <summary>
    /// Data-store helper for a single dynamic cursor, index 0. Its methods share one fixed slot
    /// order for the 15 possible filters: the WHERE clauses, the GXv_int3 markers, prmP006B2 and
    /// the parms positions in setParameters all follow it.
    /// </summary>
    public class mailwwexport__default : DataStoreHelperBase, IDataStoreHelper
	{
		 /// <summary>
		 /// dynConstraints is unpacked by position, so the caller must supply all 23 entries in
		 /// exactly the order and types cast below. Any mismatch throws an InvalidCastException.
		 /// </summary>
		 public override object[] getDynamicStatement( int cursor ,
                                             IGxContext context ,
                                             Object[] dynConstraints )
		 {
			 switch ( cursor )
			 {
				 case 0 :
                     // Entries 0 to 13 are filter inputs and 14 to 20 are row-field values.
                     // Entries 21 and 22 choose the sort column and direction.
                     return conditional_P006B2(context, (short)dynConstraints[0] , (long)dynConstraints[1] , (long)dynConstraints[2] , (long)dynConstraints[3] , (string)dynConstraints[4] , (string)dynConstraints[5] , (string)dynConstraints[6] , (string)dynConstraints[7] , (DateTime)dynConstraints[8] , (DateTime)dynConstraints[9] , (DateTime)dynConstraints[10] , (DateTime)dynConstraints[11] , (string)dynConstraints[12] , (string)dynConstraints[13] , (long)dynConstraints[14] , (long)dynConstraints[15] , (string)dynConstraints[16] , (string)dynConstraints[17] , (DateTime)dynConstraints[18] , (DateTime)dynConstraints[19] , (string)dynConstraints[20] , (short)dynConstraints[21] , (bool)dynConstraints[22] );
             }
             // Any cursor number other than 0 is left to the base helper.
             return base.getDynamicStatement(cursor, context, dynConstraints);
         }

         /// <summary>
         /// Returns a two-element array: the SQL text, then a short[15] with 1 in each slot whose
         /// filter was not emitted. A long of 0, a DateTime.MinValue or a blank string means "no
         /// filter" for that field, so MailId 0 can never be searched for. With no filters at all,
         /// the query returns the whole table.
         /// </summary>
         protected Object[] conditional_P006B2(IGxContext context, short AV64LastLineOperator, long AV71Mailwwds_1_lastline, long AV72Mailwwds_2_tfmailid, long AV73Mailwwds_3_tfmailid_to, string AV75Mailwwds_5_tfmailuid_sel, string AV74Mailwwds_4_tfmailuid, string AV77Mailwwds_7_tffrom_sel, string AV76Mailwwds_6_tffrom, DateTime AV78Mailwwds_8_tfdatesent, DateTime AV79Mailwwds_9_tfdatesent_to, DateTime AV80Mailwwds_10_tfdatereceived, DateTime AV81Mailwwds_11_tfdatereceived_to, string AV83Mailwwds_13_tfsubject_sel, string AV82Mailwwds_12_tfsubject, long A308LastLine, long A296MailId, string A297MailUID, string A298From, DateTime A299DateSent, DateTime A300DateReceived, string A301Subject, short AV16OrderedBy, bool AV17OrderedDsc )
         {
            // Kept empty until the first filter is added. Each append tests it so that only the
            // first condition goes without the " and " joiner.
            String sWhereString = "";
            String scmdbuf;
            // Fifteen slots, one per possible placeholder, in the same order as prmP006B2. A slot
            // left at 0 means its placeholder appears in the SQL.
            short[] GXv_int3 = new short[15];
            Object[] GXv_Object4 = new Object[2];
            // Column order here fixes the ordinals 1 to 7 read back in getResults.
            scmdbuf = "SELECT [Subject], [DateReceived], [DateSent], [From], [MailUID], [MailId], [LastLine] FROM" + " [Mail]";
            // The three LastLine checks are mutually exclusive: operator 0 gives ">", 1 gives "<"
            // and 2 gives "=". For example, operator 1 with lastline 500 emits only "[LastLine] <
            // @AV71..." and marks slots 0 and 2. If lastline is 0, or the operator is outside 0 to
            // 2, all three slots are marked.
            if ( ( AV64LastLineOperator == 0 ) && ( ! (0==AV71Mailwwds_1_lastline) ) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([LastLine] > @AV71Mailwwds_1_lastline)";
               }
               else
               {
                  sWhereString = sWhereString + " ([LastLine] > @AV71Mailwwds_1_lastline)";
               }
            }
            else
            {
               // Marking the slot tells setParameters not to bind this value, which keeps later
               // parameters aligned with their placeholders.
               GXv_int3[0] = 1;
            }
            // Reuses the same placeholder name as the ">" case. At most one of the three LastLine
            // forms can be present in the SQL.
            if ( ( AV64LastLineOperator == 1 ) && ( ! (0==AV71Mailwwds_1_lastline) ) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([LastLine] < @AV71Mailwwds_1_lastline)";
               }
               else
               {
                  sWhereString = sWhereString + " ([LastLine] < @AV71Mailwwds_1_lastline)";
               }
            }
            else
            {
               GXv_int3[1] = 1;
            }
            if ( ( AV64LastLineOperator == 2 ) && ( ! (0==AV71Mailwwds_1_lastline) ) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([LastLine] = @AV71Mailwwds_1_lastline)";
               }
               else
               {
                  sWhereString = sWhereString + " ([LastLine] = @AV71Mailwwds_1_lastline)";
               }
            }
            else
            {
               GXv_int3[2] = 1;
            }
            // MailId bounds are independent, so a lower bound, an upper bound, both or neither may
            // be emitted. For example, 10 and 20 give " ([MailId] >= @AV72...) and ([MailId] <=
            // @AV73...)".
            if ( ! (0==AV72Mailwwds_2_tfmailid) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([MailId] >= @AV72Mailwwds_2_tfmailid)";
               }
               else
               {
                  sWhereString = sWhereString + " ([MailId] >= @AV72Mailwwds_2_tfmailid)";
               }
            }
            else
            {
               GXv_int3[3] = 1;
            }
            if ( ! (0==AV73Mailwwds_3_tfmailid_to) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([MailId] <= @AV73Mailwwds_3_tfmailid_to)";
               }
               else
               {
                  sWhereString = sWhereString + " ([MailId] <= @AV73Mailwwds_3_tfmailid_to)";
               }
            }
            else
            {
               GXv_int3[4] = 1;
            }
            // The LIKE pattern is used only when no exact selection is given. Strings are
            // right-trimmed first, so a value of spaces alone counts as empty. If both the pattern
            // and the selection are blank, slots 5 and 6 are both marked.
            if ( String.IsNullOrEmpty(StringUtil.RTrim( AV75Mailwwds_5_tfmailuid_sel)) && ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV74Mailwwds_4_tfmailuid)) ) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([MailUID] like @lV74Mailwwds_4_tfmailuid)";
               }
               else
               {
                  sWhereString = sWhereString + " ([MailUID] like @lV74Mailwwds_4_tfmailuid)";
               }
            }
            else
            {
               GXv_int3[5] = 1;
            }
            // A non-blank exact selection takes precedence and replaces the LIKE filter with an
            // equality test.
            if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV75Mailwwds_5_tfmailuid_sel)) ) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([MailUID] = @AV75Mailwwds_5_tfmailuid_sel)";
               }
               else
               {
                  sWhereString = sWhereString + " ([MailUID] = @AV75Mailwwds_5_tfmailuid_sel)";
               }
            }
            else
            {
               GXv_int3[6] = 1;
            }
            // Same rule as MailUID: an exact From selection overrides the LIKE pattern.
            if ( String.IsNullOrEmpty(StringUtil.RTrim( AV77Mailwwds_7_tffrom_sel)) && ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV76Mailwwds_6_tffrom)) ) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([From] like @lV76Mailwwds_6_tffrom)";
               }
               else
               {
                  sWhereString = sWhereString + " ([From] like @lV76Mailwwds_6_tffrom)";
               }
            }
            else
            {
               GXv_int3[7] = 1;
            }
            if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV77Mailwwds_7_tffrom_sel)) ) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([From] = @AV77Mailwwds_7_tffrom_sel)";
               }
               else
               {
                  sWhereString = sWhereString + " ([From] = @AV77Mailwwds_7_tffrom_sel)";
               }
            }
            else
            {
               GXv_int3[8] = 1;
            }
            // DateTime.MinValue means an open bound, so either end of the DateSent range can be
            // omitted on its own.
            if ( ! (DateTime.MinValue==AV78Mailwwds_8_tfdatesent) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([DateSent] >= @AV78Mailwwds_8_tfdatesent)";
               }
               else
               {
                  sWhereString = sWhereString + " ([DateSent] >= @AV78Mailwwds_8_tfdatesent)";
               }
            }
            else
            {
               GXv_int3[9] = 1;
            }
            if ( ! (DateTime.MinValue==AV79Mailwwds_9_tfdatesent_to) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([DateSent] <= @AV79Mailwwds_9_tfdatesent_to)";
               }
               else
               {
                  sWhereString = sWhereString + " ([DateSent] <= @AV79Mailwwds_9_tfdatesent_to)";
               }
            }
            else
            {
               GXv_int3[10] = 1;
            }
            // DateReceived bounds follow the same open-bound rule as DateSent.
            if ( ! (DateTime.MinValue==AV80Mailwwds_10_tfdatereceived) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([DateReceived] >= @AV80Mailwwds_10_tfdatereceived)";
               }
               else
               {
                  sWhereString = sWhereString + " ([DateReceived] >= @AV80Mailwwds_10_tfdatereceived)";
               }
            }
            else
            {
               GXv_int3[11] = 1;
            }
            if ( ! (DateTime.MinValue==AV81Mailwwds_11_tfdatereceived_to) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([DateReceived] <= @AV81Mailwwds_11_tfdatereceived_to)";
               }
               else
               {
                  sWhereString = sWhereString + " ([DateReceived] <= @AV81Mailwwds_11_tfdatereceived_to)";
               }
            }
            else
            {
               GXv_int3[12] = 1;
            }
            // Subject uses the same LIKE-versus-exact precedence as MailUID and From.
            if ( String.IsNullOrEmpty(StringUtil.RTrim( AV83Mailwwds_13_tfsubject_sel)) && ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV82Mailwwds_12_tfsubject)) ) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([Subject] like @lV82Mailwwds_12_tfsubject)";
               }
               else
               {
                  sWhereString = sWhereString + " ([Subject] like @lV82Mailwwds_12_tfsubject)";
               }
            }
            else
            {
               GXv_int3[13] = 1;
            }
            if ( ! ( String.IsNullOrEmpty(StringUtil.RTrim( AV83Mailwwds_13_tfsubject_sel)) ) )
            {
               if ( StringUtil.StrCmp("", sWhereString) != 0 )
               {
                  sWhereString = sWhereString + " and ([Subject] = @AV83Mailwwds_13_tfsubject_sel)";
               }
               else
               {
                  sWhereString = sWhereString + " ([Subject] = @AV83Mailwwds_13_tfsubject_sel)";
               }
            }
            else
            {
               GXv_int3[14] = 1;
            }
            // WHERE is added only if at least one filter was emitted. sWhereString already starts
            // with a space, so " WHERE" needs no trailing one.
            if ( StringUtil.StrCmp("", sWhereString) != 0 )
            {
               scmdbuf = scmdbuf + " WHERE" + sWhereString;
            }
            // OrderedBy 1 to 6 map to MailUID, MailId, From, DateSent, DateReceived and Subject,
            // with AV17OrderedDsc adding DESC. Any other value, such as 0, leaves the result with
            // no ORDER BY.
            if ( ( AV16OrderedBy == 1 ) && ! AV17OrderedDsc )
            {
               scmdbuf += " ORDER BY [MailUID]";
            }
            else if ( ( AV16OrderedBy == 1 ) && ( AV17OrderedDsc ) )
            {
               scmdbuf += " ORDER BY [MailUID] DESC";
            }
            else if ( ( AV16OrderedBy == 2 ) && ! AV17OrderedDsc )
            {
               scmdbuf += " ORDER BY [MailId]";
            }
            else if ( ( AV16OrderedBy == 2 ) && ( AV17OrderedDsc ) )
            {
               scmdbuf += " ORDER BY [MailId] DESC";
            }
            else if ( ( AV16OrderedBy == 3 ) && ! AV17OrderedDsc )
            {
               scmdbuf += " ORDER BY [From]";
            }
            else if ( ( AV16OrderedBy == 3 ) && ( AV17OrderedDsc ) )
            {
               scmdbuf += " ORDER BY [From] DESC";
            }
            else if ( ( AV16OrderedBy == 4 ) && ! AV17OrderedDsc )
            {
               scmdbuf += " ORDER BY [DateSent]";
            }
            else if ( ( AV16OrderedBy == 4 ) && ( AV17OrderedDsc ) )
            {
               scmdbuf += " ORDER BY [DateSent] DESC";
            }
            else if ( ( AV16OrderedBy == 5 ) && ! AV17OrderedDsc )
            {
               scmdbuf += " ORDER BY [DateReceived]";
            }
            else if ( ( AV16OrderedBy == 5 ) && ( AV17OrderedDsc ) )
            {
               scmdbuf += " ORDER BY [DateReceived] DESC";
            }
            else if ( ( AV16OrderedBy == 6 ) && ! AV17OrderedDsc )
            {
               scmdbuf += " ORDER BY [Subject]";
            }
            else if ( ( AV16OrderedBy == 6 ) && ( AV17OrderedDsc ) )
            {
               scmdbuf += " ORDER BY [Subject] DESC";
            }
            // Slot 0 holds the command text and slot 1 holds the skip markers, the two things the
            // parameter binding depends on.
            GXv_Object4[0] = scmdbuf;
            GXv_Object4[1] = GXv_int3;
            return GXv_Object4 ;
         }

         /// <summary>
         /// cursorDefinitions must run before def[0] is read. It fills the static array on first
         /// use.
         /// </summary>
         public ICursor[] getCursors( )
         {
            cursorDefinitions();
            return new Cursor[] {
             new ForEachCursor(def[0])
            };
         }

         /// <summary>
         /// Static, so it is shared across every instance and built only once per process.
         /// </summary>
         private static CursorDef[] def;
         private void cursorDefinitions( )
         {
            // After the first build, later calls return here and leave the existing definitions in
            // place.
            if ( def != null )
            {
               return  ;
            }
            Object[] prmP006B2;
            // Fifteen parameter descriptions in the same slot order as GXv_int3. The LastLine name
            // appears three times because each of its three possible comparisons has its own slot.
            // Long filters are described as Decimal with precision 18 and scale 0, and strings as
            // VarChar of 400.
            prmP006B2 = new Object[] {
            new Object[] {"@AV71Mailwwds_1_lastline",SqlDbType.Decimal,18,0} ,
            new Object[] {"@AV71Mailwwds_1_lastline",SqlDbType.Decimal,18,0} ,
            new Object[] {"@AV71Mailwwds_1_lastline",SqlDbType.Decimal,18,0} ,
            new Object[] {"@AV72Mailwwds_2_tfmailid",SqlDbType.Decimal,18,0} ,
            new Object[] {"@AV73Mailwwds_3_tfmailid_to",SqlDbType.Decimal,18,0} ,
            new Object[] {"@lV74Mailwwds_4_tfmailuid",SqlDbType.VarChar,400,0} ,
            new Object[] {"@AV75Mailwwds_5_tfmailuid_sel",SqlDbType.VarChar,400,0} ,
            new Object[] {"@lV76Mailwwds_6_tffrom",SqlDbType.VarChar,400,0} ,
            new Object[] {"@AV77Mailwwds_7_tffrom_sel",SqlDbType.VarChar,400,0} ,
            new Object[] {"@AV78Mailwwds_8_tfdatesent",SqlDbType.DateTime,8,5} ,
            new Object[] {"@AV79Mailwwds_9_tfdatesent_to",SqlDbType.DateTime,8,5} ,
            new Object[] {"@AV80Mailwwds_10_tfdatereceived",SqlDbType.DateTime,8,5} ,
            new Object[] {"@AV81Mailwwds_11_tfdatereceived_to",SqlDbType.DateTime,8,5} ,
            new Object[] {"@lV82Mailwwds_12_tfsubject",SqlDbType.VarChar,400,0} ,
            new Object[] {"@AV83Mailwwds_13_tfsubject_sel",SqlDbType.VarChar,400,0}
            };
            // The command text given is the literal "scmdbuf" rather than SQL. The actual SELECT
            // for this cursor is assembled by conditional_P006B2 from the current filters.
            def = new CursorDef[] {
                new CursorDef("P006B2", "scmdbuf",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK,false,this,prmP006B2,100, GxCacheFrequency.OFF ,true,false )
            };
         }

         /// <summary>
         /// Copies one fetched row into buf. Each value goes into element 0 of its own typed array.
         /// </summary>
         public void getResults( int cursor ,
                                IFieldGetter rslt ,
                                Object[] buf )
         {
            switch ( cursor )
            {
               // Ordinals 1 to 7 follow the SELECT list: Subject, DateReceived, DateSent, From,
               // MailUID, MailId, LastLine. Each value is followed by its wasNull flag, except
               // MailId, so buf[10] is MailId and buf[11] and buf[12] are LastLine and its null
               // flag.
               case 0 :
                  ((string[]) buf[0])[0] = rslt.getVarchar(1);
                  ((bool[]) buf[1])[0] = rslt.wasNull(1);
                  ((DateTime[]) buf[2])[0] = rslt.getGXDateTime(2);
                  ((bool[]) buf[3])[0] = rslt.wasNull(2);
                  ((DateTime[]) buf[4])[0] = rslt.getGXDateTime(3);
                  ((bool[]) buf[5])[0] = rslt.wasNull(3);
                  ((string[]) buf[6])[0] = rslt.getVarchar(4);
                  ((bool[]) buf[7])[0] = rslt.wasNull(4);
                  ((string[]) buf[8])[0] = rslt.getVarchar(5);
                  ((bool[]) buf[9])[0] = rslt.wasNull(5);
                  ((long[]) buf[10])[0] = rslt.getLong(6);
                  ((long[]) buf[11])[0] = rslt.getLong(7);
                  ((bool[]) buf[12])[0] = rslt.wasNull(7);
                  // Other cursor numbers leave buf untouched.
                  return;
            }
         }

         /// <summary>
         /// Binds by position, not by name, so the order of these checks must match the order in
         /// which conditional_P006B2 appends placeholders.
         /// </summary>
         public void setParameters( int cursor ,
                                   IFieldSetter stmt ,
                                   Object[] parms )
         {
            // One-based index of the next placeholder. It advances only when a value is actually
            // bound.
            short gxi = 0;
            switch ( cursor )
            {
                  case 0 :
                     // parms[0] to parms[14] are read as skip markers in GXv_int3 slot order, and
                     // parms[i + 15] holds the value for slot i. For example, with only the MailId
                     // range active, slots 3 and 4 are zero, so parms[18] binds to index 1 and
                     // parms[19] to index 2.
                     if ( ((short)parms[0]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        // The three LastLine slots map to parms[15] to parms[17]. Only the one
                        // whose marker is 0 consumes an index.
                        stmt.SetParameter(gxi, (long)parms[15]);
                     }
                     if ( ((short)parms[1]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        stmt.SetParameter(gxi, (long)parms[16]);
                     }
                     if ( ((short)parms[2]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        stmt.SetParameter(gxi, (long)parms[17]);
                     }
                     if ( ((short)parms[3]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        stmt.SetParameter(gxi, (long)parms[18]);
                     }
                     if ( ((short)parms[4]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        stmt.SetParameter(gxi, (long)parms[19]);
                     }
                     if ( ((short)parms[5]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        // String slots 5 to 8 and 13 to 14 pass the LIKE pattern or the exact
                        // selection as given. Only one of each pair is bound, because the SQL
                        // holds at most one of them.
                        stmt.SetParameter(gxi, (string)parms[20]);
                     }
                     if ( ((short)parms[6]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        stmt.SetParameter(gxi, (string)parms[21]);
                     }
                     if ( ((short)parms[7]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        stmt.SetParameter(gxi, (string)parms[22]);
                     }
                     if ( ((short)parms[8]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        stmt.SetParameter(gxi, (string)parms[23]);
                     }
                     if ( ((short)parms[9]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        // Date bounds use the DateTime-specific setter, matching the DateTime
                        // entries declared in prmP006B2.
                        stmt.SetParameterDatetime(gxi, (DateTime)parms[24]);
                     }
                     if ( ((short)parms[10]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        stmt.SetParameterDatetime(gxi, (DateTime)parms[25]);
                     }
                     if ( ((short)parms[11]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        stmt.SetParameterDatetime(gxi, (DateTime)parms[26]);
                     }
                     if ( ((short)parms[12]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        stmt.SetParameterDatetime(gxi, (DateTime)parms[27]);
                     }
                     if ( ((short)parms[13]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        stmt.SetParameter(gxi, (string)parms[28]);
                     }
                     if ( ((short)parms[14]) == 0 )
                     {
                        gxi = (short)(gxi + 1);
                        stmt.SetParameter(gxi, (string)parms[29]);
                     }
                     // Other cursor numbers bind nothing.
                     return;
            }
         }

      }

}
