/*
 * Returns the string the session holds under the given key, which is empty for a key never set in
 * this runtime's session.
 */
using GeneXus.Application;
using GeneXus.Procedure;
namespace GeneXus.Programs.wwpbaseobjects {
   public class loadgridstate : GXProcedure
   {
      public loadgridstate( IGxContext context )
      {
         this.context = context;
         IsMain = false;
      }

      public string executeUdp( string aP0_GridStateKey )
      {
         return context.GetSession().Get(aP0_GridStateKey) ;
      }

   }

}
