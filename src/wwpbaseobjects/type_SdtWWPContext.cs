/*
 * Reads a WWPContext element in the given namespace from XML and keeps only its UserId.
 */
using System;
using System.Xml.Linq;
using GeneXus.Application;
using GeneXus.Utils;
namespace GeneXus.Programs.wwpbaseobjects {
   public class SdtWWPContext
   {
      public SdtWWPContext( IGxContext context )
      {
      }

      public bool FromXml( String sXml ,
                           Object Messages ,
                           String sName ,
                           String sNameSpace )
      {
         // Blank input counts as success and changes nothing.
         if ( String.IsNullOrEmpty(StringUtil.RTrim( sXml)) )
         {
            return true ;
         }
         XNamespace ns = sNameSpace;
         XElement root = XElement.Parse(sXml);
         // A root with another name or namespace is rejected without changing UserId.
         if ( root.Name != ns + sName )
         {
            return false ;
         }
         // A missing UserId gives 0, and a text that is not an integer throws from the int? cast.
         gxTpr_Userid = (short)((int?)root.Element(ns + "UserId") ?? 0);
         return true ;
      }

      public short gxTpr_Userid ;
   }

}
