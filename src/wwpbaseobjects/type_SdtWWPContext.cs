using GeneXus.Application;
namespace GeneXus.Programs.wwpbaseobjects {
   public class SdtWWPContext
   {
      public SdtWWPContext( IGxContext context )
      {
      }

   }

}
