/*
 * Parses a grid state from XML into a list of name and value filter pairs, kept in document order.
 */
using System;
using System.Xml.Linq;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects {
   public class SdtWWPGridState
   {
      public SdtWWPGridState( IGxContext context )
      {
         this.context = context;
      }

      public bool FromXml( String sXml ,
                           Object Messages ,
                           String sName ,
                           String sNameSpace )
      {
         // The list is reset first, so a blank input, a rejected root or a parse leaves only what
         // this XML holds and nothing from an earlier call.
         gxTpr_Filtervalues = new GxSimpleCollection<SdtWWPGridState_FilterValue>();
         if ( String.IsNullOrEmpty(StringUtil.RTrim( sXml)) )
         {
            return true ;
         }
         XNamespace ns = sNameSpace;
         XElement root = XElement.Parse(sXml);
         if ( root.Name != ns + sName )
         {
            return false ;
         }
         // Only FilterValue elements inside a FilterValues child of the root are read, all in the
         // namespace given by sNameSpace.
         foreach ( XElement item in root.Elements(ns + "FilterValues").Elements(ns + "FilterValue") )
         {
            SdtWWPGridState_FilterValue filterValue = new SdtWWPGridState_FilterValue(context);
            // A missing Name or Value becomes an empty string instead of null, matching the field
            // defaults.
            filterValue.gxTpr_Name = (String)item.Element(ns + "Name") ?? "";
            filterValue.gxTpr_Value = (String)item.Element(ns + "Value") ?? "";
            // Index 0 appends at the end of the collection, which keeps document order.
            gxTpr_Filtervalues.Add(filterValue, 0);
         }
         return true ;
      }

      public GxSimpleCollection<SdtWWPGridState_FilterValue> gxTpr_Filtervalues = new GxSimpleCollection<SdtWWPGridState_FilterValue>();
      private IGxContext context ;
   }

   public class SdtWWPGridState_FilterValue
   {
      public SdtWWPGridState_FilterValue( IGxContext context )
      {
      }

      public String gxTpr_Name = "" ;
      public String gxTpr_Value = "" ;
   }

}
