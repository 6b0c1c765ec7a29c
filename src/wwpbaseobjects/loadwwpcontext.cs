/*
 * Rebuilds the WWPContext from the XML the session keeps under "WWPContext"; when nothing is
 * stored the string is empty and the context keeps UserId 0.
 */
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs.wwpbaseobjects {
   public class loadwwpcontext : GXProcedure
   {
      public loadwwpcontext( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public void execute( out SdtWWPContext aP0_WWPContext )
      {
         aP0_WWPContext = new SdtWWPContext(context);
         aP0_WWPContext.FromXml(context.GetSession().Get("WWPContext"), null, "WWPContext", "PortalCorredores");
      }

   }

}
