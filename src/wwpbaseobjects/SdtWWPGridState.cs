/*
 * A grid state holds the order column, its direction and a list of named filter values. Each
 * filter value has a value, an upper bound for ranges and an operator; the report's S201 reads it
 * from session or stored XML.
 */
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects
{
   public class SdtWWPGridState : GxUserType
   {
      public SdtWWPGridState( IGxContext context ) : base(context)
      {
         // Creating the list here lets a new state be iterated as having no filters.
         gxTpr_Filtervalues = new GXBaseCollection<SdtWWPGridState_FilterValue>( context, "FilterValue", "");
      }

      public short gxTpr_Orderedby { get; set; }
      public bool gxTpr_Ordereddsc { get; set; }
      public GXBaseCollection<SdtWWPGridState_FilterValue> gxTpr_Filtervalues { get; set; }
   }

   public class SdtWWPGridState_FilterValue : GxUserType
   {
      public SdtWWPGridState_FilterValue( IGxContext context ) : base(context)
      {
      }

      public string gxTpr_Name { get; set; } = "";
      public string gxTpr_Value { get; set; } = "";
      public string gxTpr_Valueto { get; set; } = "";
      public short gxTpr_Operator { get; set; }
   }

}
