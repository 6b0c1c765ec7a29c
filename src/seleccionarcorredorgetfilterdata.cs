/*
 * Builds the suggestion list for a grid column's filter dropdown, offering the distinct broker
 * full names linked to the current security user. Each name comes with the number of link rows
 * that carry it. execute copies the inputs into fields, initialize allocates the collections and
 * the data store provider, and executePrivate runs the two steps. S111 restores the saved grid
 * filter state, and S121 queries and groups the names. The three collections are serialized to
 * JSON for the caller. The nested __default helper builds the SQL with optional clauses and binds
 * only the parameters those clauses use. A REST service class wraps the procedure for POST calls.
 */
using System.Data;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;
using GeneXus.Procedure;
using GeneXus.Http;
using System;
using GeneXus.Programs.wwpbaseobjects;
namespace GeneXus.Programs {
   public class seleccionarcorredorgetfilterdata : GXProcedure
   {
      /// <summary>
      /// Standalone entry: opens its own context and loads the data stores. IsMain set to true
      /// makes cleanup close the connections this instance opened.
      /// </summary>
      public seleccionarcorredorgetfilterdata( )
      {
         context = new GxContext( ) ;
         DataStoreUtil.LoadDataStores( context);
         dsSC3 = context.GetDataStore("SC3");
         dsSOF = context.GetDataStore("SOF");
         dsDefault = context.GetDataStore("Default");
         IsMain = true;
         context.SetDefaultTheme("WorkWithPlusTheme");
      }

      /// <summary>
      /// Reuses the caller's context and its open connections. IsMain stays false, so cleanup
      /// leaves those connections to the caller.
      /// </summary>
      public seleccionarcorredorgetfilterdata( IGxContext context )
      {
         this.context = context;
         IsMain = false;
         dsSC3 = context.GetDataStore("SC3");
         dsSOF = context.GetDataStore("SOF");
         dsDefault = context.GetDataStore("Default");
      }

      public void release( )
      {
      }

      /// <summary>
      /// initialize must run before executePrivate because it creates pr_default and the
      /// collections that S121 fills. The outputs are copied back only after the work finishes.
      /// </summary>
      public void execute( string aP0_DDOName ,
                           string aP1_SearchTxt ,
                           string aP2_SearchTxtTo ,
                           out string aP3_OptionsJson ,
                           out string aP4_OptionsDescJson ,
                           out string aP5_OptionIndexesJson )
      {
         this.AV15DDOName = aP0_DDOName;
         this.AV13SearchTxt = aP1_SearchTxt;
         this.AV14SearchTxtTo = aP2_SearchTxtTo;
         this.AV19OptionsJson = "" ;
         this.AV22OptionsDescJson = "" ;
         this.AV24OptionIndexesJson = "" ;
         initialize();
         executePrivate();
         aP3_OptionsJson=this.AV19OptionsJson;
         aP4_OptionsDescJson=this.AV22OptionsDescJson;
         aP5_OptionIndexesJson=this.AV24OptionIndexesJson;
      }

      /// <summary>
      /// Same work as execute, but the option-index JSON is handed back as the return value instead
      /// of a sixth out parameter.
      /// </summary>
      public string executeUdp( string aP0_DDOName ,
                                string aP1_SearchTxt ,
                                string aP2_SearchTxtTo ,
                                out string aP3_OptionsJson ,
                                out string aP4_OptionsDescJson )
      {
         execute(aP0_DDOName, aP1_SearchTxt, aP2_SearchTxtTo, out aP3_OptionsJson, out aP4_OptionsDescJson, out aP5_OptionIndexesJson);
         return AV24OptionIndexesJson ;
      }

      /// <summary>
      /// Runs the work on a fresh instance through Submit, with its context configured from this
      /// one. The inputs are set on that instance, not on this one.
      /// </summary>
      public void executeSubmit( string aP0_DDOName ,
                                 string aP1_SearchTxt ,
                                 string aP2_SearchTxtTo ,
                                 out string aP3_OptionsJson ,
                                 out string aP4_OptionsDescJson ,
                                 out string aP5_OptionIndexesJson )
      {
         seleccionarcorredorgetfilterdata objseleccionarcorredorgetfilterdata;
         objseleccionarcorredorgetfilterdata = new seleccionarcorredorgetfilterdata();
         objseleccionarcorredorgetfilterdata.AV15DDOName = aP0_DDOName;
         objseleccionarcorredorgetfilterdata.AV13SearchTxt = aP1_SearchTxt;
         objseleccionarcorredorgetfilterdata.AV14SearchTxtTo = aP2_SearchTxtTo;
         objseleccionarcorredorgetfilterdata.AV19OptionsJson = "" ;
         objseleccionarcorredorgetfilterdata.AV22OptionsDescJson = "" ;
         objseleccionarcorredorgetfilterdata.AV24OptionIndexesJson = "" ;
         objseleccionarcorredorgetfilterdata.context.SetSubmitInitialConfig(context);
         objseleccionarcorredorgetfilterdata.initialize();
         Submit( executePrivateCatch,objseleccionarcorredorgetfilterdata);
         aP3_OptionsJson=this.AV19OptionsJson;
         aP4_OptionsDescJson=this.AV22OptionsDescJson;
         aP5_OptionIndexesJson=this.AV24OptionIndexesJson;
      }

      /// <summary>
      /// Logs any exception from the worker under a fixed event-log label and rethrows it, so the
      /// failure still reaches Submit.
      /// </summary>
      private void executePrivateCatch( object stateInfo )
      {
         try
         {
            ((seleccionarcorredorgetfilterdata)stateInfo).executePrivate();
         }
         catch ( Exception e )
         {
            GXUtil.SaveToEventLog("Upgrades for Test", e);
            throw;
         }
      }

      /// <summary>
      /// The current user's id is read from the WWP context before either step. The query in S121
      /// is limited to brokers linked to that id.
      /// </summary>
      void executePrivate( )
      {
         AV18Options = new GxSimpleCollection<string>();
         AV21OptionsDesc = new GxSimpleCollection<string>();
         AV23OptionIndexes = new GxSimpleCollection<string>();
         new wwpbaseobjects.loadwwpcontext(context ).execute( out  AV9WWPContext) ;
         AV32SecUserId = AV9WWPContext.gxTpr_Userid;
         S111 ();
         if ( returnInSub )
         {
            cleanup();
            return;
         }
         // The compare upper-cases only the incoming name, so "ddo_CorredorNombreCompleto" matches
         // too. Any other DDO name skips the query and yields three empty JSON arrays.
         if ( StringUtil.StrCmp(StringUtil.Upper( AV15DDOName), "DDO_CORREDORNOMBRECOMPLETO") == 0 )
         {
            S121 ();
            if ( returnInSub )
            {
               cleanup();
               return;
            }
         }
         AV19OptionsJson = AV18Options.ToJSonString(false);
         AV22OptionsDescJson = AV21OptionsDesc.ToJSonString(false);
         AV24OptionIndexesJson = AV23OptionIndexes.ToJSonString(false);
         cleanup();
      }

      /// <summary>
      /// Prefers the grid state cached in the session. When the session value is the empty string,
      /// it asks loadgridstate for the stored copy instead.
      /// </summary>
      protected void S111( )
      {
         if ( StringUtil.StrCmp(AV26Session.Get("SeleccionarCorredorGridState"), "") == 0 )
         {
            AV28GridState.FromXml(new wwpbaseobjects.loadgridstate(context).executeUdp( "SeleccionarCorredorGridState"), null, "WWPGridState", "PortalCorredores");
         }
         else
         {
            AV28GridState.FromXml(AV26Session.Get("SeleccionarCorredorGridState"), null, "WWPGridState", "PortalCorredores");
         }
         // The filter-value collection is walked with a 1-based index. When a filter name appears
         // more than once, the later entry wins.
         AV35GXV1 = 1;
         while ( AV35GXV1 <= AV28GridState.gxTpr_Filtervalues.Count )
         {
            AV29GridStateFilterValue = AV28GridState.gxTpr_Filtervalues.Item(AV35GXV1);
            if ( StringUtil.StrCmp(AV29GridStateFilterValue.gxTpr_Name, "TFCORREDORNOMBRECOMPLETO") == 0 )
            {
               AV11TFCorredorNombreCompleto = AV29GridStateFilterValue.gxTpr_Value;
            }
            else if ( StringUtil.StrCmp(AV29GridStateFilterValue.gxTpr_Name, "TFCORREDORNOMBRECOMPLETO_SEL") == 0 )
            {
               AV12TFCorredorNombreCompleto_Sel = AV29GridStateFilterValue.gxTpr_Value;
            }
            AV35GXV1 = AV35GXV1+1;
         }
      }

      /// <summary>
      /// Overwrites the values S111 read: the search text becomes the partial-match filter, and the
      /// exact-selection filter is cleared. For this column, the suggestions therefore depend only
      /// on what the user typed.
      /// </summary>
      protected void S121( )
      {
         AV11TFCorredorNombreCompleto = AV13SearchTxt;
         AV12TFCorredorNombreCompleto_Sel = "";
         AV37Seleccionarcorredords_1_tfcorredornombrecompleto = AV11TFCorredorNombreCompleto;
         AV38Seleccionarcorredords_2_tfcorredornombrecompleto_sel = AV12TFCorredorNombreCompleto_Sel;
         // Hands the filter values to the helper so conditional_P003C2 can decide which WHERE
         // clauses to include before the cursor is opened.
         pr_default.dynParam(0, new Object[]{ new Object[]{
                                              AV38Seleccionarcorredords_2_tfcorredornombrecompleto_sel ,
                                              AV37Seleccionarcorredords_1_tfcorredornombrecompleto ,
                                              A26CorredorNombreCompleto ,
                                              A141SecUserId ,
                                              AV32SecUserId } ,
                                              new int[]{
                                              7, 7, 7, 10, 2, 2
                                              }
         });
         // Turns the typed text into a prefix pattern. For example, "Gar  " is right-trimmed to
         // "Gar" and becomes "Gar%", which matches every name starting with Gar.
         lV37Seleccionarcorredords_1_tfcorredornombrecompleto = StringUtil.Concat( StringUtil.RTrim( AV37Seleccionarcorredords_1_tfcorredornombrecompleto), "%", "");
         /* Using cursor P003C2 */
         pr_default.execute(0, new Object[] {AV32SecUserId, lV37Seleccionarcorredords_1_tfcorredornombrecompleto, AV38Seleccionarcorredords_2_tfcorredornombrecompleto_sel});
         // Rows arrive ordered by name. Each pass of the outer loop handles one run of equal
         // names, and looping stops when the cursor status becomes 101.
         while ( (pr_default.getStatus(0) != 101) )
         {
            BRK3C2 = false;
            A31PCCorredorId = P003C2_A31PCCorredorId[0];
            A141SecUserId = P003C2_A141SecUserId[0];
            A26CorredorNombreCompleto = P003C2_A26CorredorNombreCompleto[0];
            n26CorredorNombreCompleto = P003C2_n26CorredorNombreCompleto[0];
            AV25count = 0;
            // Consumes every consecutive row with the current name and counts them. With rows
            // "Ana", "Ana", "Luis", the first pass counts 2 and leaves the cursor on "Luis".
            while ( (pr_default.getStatus(0) != 101) && ( StringUtil.StrCmp(P003C2_A26CorredorNombreCompleto[0], A26CorredorNombreCompleto) == 0 ) )
            {
               BRK3C2 = false;
               A31PCCorredorId = P003C2_A31PCCorredorId[0];
               A141SecUserId = P003C2_A141SecUserId[0];
               AV25count = AV25count+1;
               BRK3C2 = true;
               pr_default.readNext(0);
            }
            // Blank or null names are counted but not offered as options, and no index entry is
            // added for them.
            if ( ! (String.IsNullOrEmpty(StringUtil.RTrim( A26CorredorNombreCompleto))) )
            {
               AV17Option = A26CorredorNombreCompleto;
               AV18Options.Add(AV17Option, 0);
               // The count is formatted with thousand grouping, then trimmed of its leading
               // padding. For example, 1234 becomes "1,234" when the thousands separator is a
               // comma.
               AV23OptionIndexes.Add(StringUtil.Trim( context.localUtil.Format( AV25count, "Z,ZZZ,ZZZ,ZZ9")), 0);
            }
            // Caps the list at 50 distinct non-blank names. The check runs after every group, so
            // the remaining rows are never read.
            if ( AV18Options.Count == 50 )
            {
               /* Exit For each command. Update data (if necessary), close cursors & exit. */
               break;
            }
            // The inner loop has already advanced past the group whenever it ran, so BRK3C2 stops
            // a second readNext that would skip a row.
            if ( ! BRK3C2 )
            {
               BRK3C2 = true;
               pr_default.readNext(0);
            }
         }
         pr_default.close(0);
      }

      /// <summary>
      /// Connections are closed only when this instance owns its context, as the standalone
      /// constructor sets up.
      /// </summary>
      public override void cleanup( )
      {
         CloseOpenCursors();
         if ( IsMain )
         {
            context.CloseConnections();
         }
         exitApplication();
      }

      protected void CloseOpenCursors( )
      {
      }

      /// <summary>
      /// The P003C2 arrays are one-element buffers that the provider refills for each fetched row.
      /// They must exist before pr_default is built around them.
      /// </summary>
      public override void initialize( )
      {
         AV18Options = new GxSimpleCollection<string>();
         AV21OptionsDesc = new GxSimpleCollection<string>();
         AV23OptionIndexes = new GxSimpleCollection<string>();
         AV9WWPContext = new wwpbaseobjects.SdtWWPContext(context);
         AV26Session = context.GetSession();
         AV28GridState = new wwpbaseobjects.SdtWWPGridState(context);
         AV29GridStateFilterValue = new wwpbaseobjects.SdtWWPGridState_FilterValue(context);
         AV11TFCorredorNombreCompleto = "";
         AV12TFCorredorNombreCompleto_Sel = "";
         AV37Seleccionarcorredords_1_tfcorredornombrecompleto = "";
         AV38Seleccionarcorredords_2_tfcorredornombrecompleto_sel = "";
         lV37Seleccionarcorredords_1_tfcorredornombrecompleto = "";
         A26CorredorNombreCompleto = "";
         P003C2_A31PCCorredorId = new long[1] ;
         P003C2_A141SecUserId = new short[1] ;
         P003C2_A26CorredorNombreCompleto = new string[] {""} ;
         P003C2_n26CorredorNombreCompleto = new bool[] {false} ;
         AV17Option = "";
         pr_default = new DataStoreProvider(context, new seleccionarcorredorgetfilterdata__default(),
            new Object[][] {
                new Object[] {
               P003C2_A31PCCorredorId, P003C2_A141SecUserId, P003C2_A26CorredorNombreCompleto, P003C2_n26CorredorNombreCompleto
               }
            }
         );
         context.Gx_err = 0;
      }

      /// <summary>
      /// A-prefixed fields hold the current row's columns, and AV-prefixed fields hold working
      /// variables and parameters.
      /// </summary>
      private short A141SecUserId ;
      private short AV32SecUserId ;
      /// <summary>
      /// 1-based position used by S111 while walking the grid state's filter values.
      /// </summary>
      private int AV35GXV1 ;
      private long A31PCCorredorId ;
      /// <summary>
      /// Number of rows in the current group of equal names; reset for each group.
      /// </summary>
      private long AV25count ;
      private bool returnInSub ;
      /// <summary>
      /// True once the cursor has been advanced for the current group, so the outer loop must not
      /// read again.
      /// </summary>
      private bool BRK3C2 ;
      /// <summary>
      /// Null flag for the broker name in the current row, copied from the wasNull result.
      /// </summary>
      private bool n26CorredorNombreCompleto ;
      private String AV24OptionIndexesJson ;
      private String AV19OptionsJson ;
      private String AV22OptionsDescJson ;
      private String AV15DDOName ;
      private String AV13SearchTxt ;
      private String AV14SearchTxtTo ;
      private String AV11TFCorredorNombreCompleto ;
      private String AV12TFCorredorNombreCompleto_Sel ;
      private String AV37Seleccionarcorredords_1_tfcorredornombrecompleto ;
      private String AV38Seleccionarcorredords_2_tfcorredornombrecompleto_sel ;
      private String lV37Seleccionarcorredords_1_tfcorredornombrecompleto ;
      private String A26CorredorNombreCompleto ;
      private String AV17Option ;
      private IGxSession AV26Session ;
      private IGxDataStore dsSC3 ;
      private IGxDataStore dsSOF ;
      private IGxDataStore dsDefault ;
      private IDataStoreProvider pr_default ;
      /// <summary>
      /// Fetch buffers registered with the DataStoreProvider in initialize and written by
      /// getResults for each row.
      /// </summary>
      private long[] P003C2_A31PCCorredorId ;
      private short[] P003C2_A141SecUserId ;
      private String[] P003C2_A26CorredorNombreCompleto ;
      private bool[] P003C2_n26CorredorNombreCompleto ;
      private String aP5_OptionIndexesJson ;
      private GxSimpleCollection<string> AV18Options ;
      private GxSimpleCollection<string> AV21OptionsDesc ;
      private GxSimpleCollection<string> AV23OptionIndexes ;
      private wwpbaseobjects.SdtWWPContext AV9WWPContext ;
      private wwpbaseobjects.SdtWWPGridState AV28GridState ;
      private wwpbaseobjects.SdtWWPGridState_FilterValue AV29GridStateFilterValue ;
   }

   /// <summary>
   /// Describes the single cursor P003C2 to the data layer: how its SQL text is built, how
   /// parameters are bound, and how result columns are read.
   /// </summary>
   public class seleccionarcorredorgetfilterdata__default : DataStoreHelperBase, IDataStoreHelper
   {
      public ICursor[] getCursors( )
      {
         cursorDefinitions();
         return new Cursor[] {
          new ForEachCursor(def[0])
         };
      }

      /// <summary>
      /// Builds the SELECT that joins user-broker links to brokers for one user id, plus one
      /// optional name filter. The returned flags mark which parameters were left out. The partial
      /// match is added only when no exact selection is given and the pattern text is non-blank. A
      /// non-blank selection adds the equality test instead. When both values are blank, every
      /// broker of the user is returned.
      /// </summary>
      protected Object[] conditional_P003C2( IGxContext context ,
                                             String AV38Seleccionarcorredords_2_tfcorredornombrecompleto_sel ,
                                             String AV37Seleccionarcorredords_1_tfcorredornombrecompleto ,
                                             String A26CorredorNombreCompleto ,
                                             short A141SecUserId ,
                                             short AV32SecUserId )
      {
         String sWhereString = "";
         String scmdbuf;
         // Slot 0 belongs to the user id, which is never skipped; slots 1 and 2 are set to 1 when
         // their clause is omitted.
         short[] GXv_int2 = new short[3];
         Object[] GXv_Object3 = new Object[2];
         scmdbuf = "SELECT T1.[PCCorredorId], T1.[SecUserId], T2.[CorredorNombreCompleto] FROM ([SecUserCorredor] T1 INNER JOIN [PCCorredor] T2 ON T2.[PCCorredorId] = T1.[PCCorredorId])";
         scmdbuf += " WHERE (T1.[SecUserId] = @AV32SecUserId)";
         if ( (String.IsNullOrEmpty(StringUtil.RTrim( AV38Seleccionarcorredords_2_tfcorredornombrecompleto_sel))) && ! (String.IsNullOrEmpty(StringUtil.RTrim( AV37Seleccionarcorredords_1_tfcorredornombrecompleto))) )
         {
            sWhereString = sWhereString + " and (T2.[CorredorNombreCompleto] like @lV37Seleccionarcorredords_1_tfcorredornombrecompleto)";
         }
         else
         {
            GXv_int2[1] = 1;
         }
         if ( ! (String.IsNullOrEmpty(StringUtil.RTrim( AV38Seleccionarcorredords_2_tfcorredornombrecompleto_sel))) )
         {
            sWhereString = sWhereString + " and (T2.[CorredorNombreCompleto] = @AV38Seleccionarcorredords_2_tfcorredornombrecompleto_sel)";
         }
         else
         {
            GXv_int2[2] = 1;
         }
         scmdbuf = scmdbuf + sWhereString;
         // The ordering by name is required by the grouping loop in S121, which counts only
         // adjacent equal names.
         scmdbuf += " ORDER BY T2.[CorredorNombreCompleto]";
         GXv_Object3[0] = scmdbuf;
         GXv_Object3[1] = GXv_int2;
         return GXv_Object3 ;
      }

      public override Object[] getDynamicStatement( int cursor ,
                                                    IGxContext context ,
                                                    Object[] dynConstraints )
      {
         switch ( cursor )
         {
               case 0 :
                     // Unpacks the five values passed to dynParam in the same order they were
                     // supplied.
                     return conditional_P003C2(context, (String)dynConstraints[0] , (String)dynConstraints[1] , (String)dynConstraints[2] , (short)dynConstraints[3] , (short)dynConstraints[4] );
         }
         return base.getDynamicStatement(cursor, context, dynConstraints);
      }

      /// <summary>
      /// Copies columns 1 to 3 into the registered buffers. The null test runs on column 3 after
      /// reading it, so a null name is still flagged.
      /// </summary>
      public void getResults( int cursor ,
                              IFieldGetter rslt ,
                              Object[] buf )
      {
         switch ( cursor )
         {
               case 0 :
                     ((long[]) buf[0])[0] = rslt.getLong(1);
                     ((short[]) buf[1])[0] = rslt.getShort(2);
                     ((String[]) buf[2])[0] = rslt.getVarchar(3);
                     ((bool[]) buf[3])[0] = rslt.wasNull(3);
                     return;
         }
      }

      /// <summary>
      /// The first three entries act as skip flags matching GXv_int2, followed by the three values
      /// given to pr_default.execute. Positions advance only for bound values, so they stay
      /// consecutive when a clause is skipped.
      /// </summary>
      public void setParameters( int cursor ,
                                 IFieldSetter stmt ,
                                 Object[] parms )
      {
         short sIdx;
         switch ( cursor )
         {
               case 0 :
                     sIdx = 0;
                     if ( (short)parms[0] == 0 )
                     {
                        sIdx = (short)(sIdx+1);
                        stmt.SetParameter(sIdx, (short)parms[3]);
                     }
                     if ( (short)parms[1] == 0 )
                     {
                        sIdx = (short)(sIdx+1);
                        stmt.SetParameter(sIdx, (String)parms[4]);
                     }
                     if ( (short)parms[2] == 0 )
                     {
                        sIdx = (short)(sIdx+1);
                        stmt.SetParameter(sIdx, (String)parms[5]);
                     }
                     return;
         }
      }

      public seleccionarcorredorgetfilterdata__default()
        : base()
      {
      }

      /// <summary>
      /// Built once and shared by all instances through the static field; the null check keeps
      /// later calls from rebuilding it.
      /// </summary>
      private static CursorDef[] def;
      private void cursorDefinitions( )
      {
         if ( def == null )
         {
            Object[] prmP003C2;
            // Parameter order here matches the order the WHERE clauses can appear in: user id,
            // then pattern, then exact name.
            prmP003C2 = new Object[] {
            new Object[] {"@AV32SecUserId",SqlDbType.SmallInt,4,0} ,
            new Object[] {"@lV37Seleccionarcorredords_1_tfcorredornombrecompleto",SqlDbType.VarChar,200,0} ,
            new Object[] {"@AV38Seleccionarcorredords_2_tfcorredornombrecompleto_sel",SqlDbType.VarChar,200,0}
            } ;
            def= new CursorDef[] {
                new CursorDef("P003C2", "scmdbuf", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmP003C2, 100,GxCacheFrequency.OFF ,true,false )
             };
         }
      }

   }

   /// <summary>
   /// Exposes the procedure as a JSON POST endpoint. The request body wraps the three inputs, and
   /// the response wraps the three outputs.
   /// </summary>
   [System.ServiceModel.ServiceContract(Namespace = "GeneXus.Programs.seleccionarcorredorgetfilterdata_services")]
   [System.ServiceModel.Activation.AspNetCompatibilityRequirements(RequirementsMode = System.ServiceModel.Activation.AspNetCompatibilityRequirementsMode.Allowed)]
   [System.ServiceModel.ServiceBehavior(ConcurrencyMode = System.ServiceModel.ConcurrencyMode.Multiple)]
   public class seleccionarcorredorgetfilterdata_services : GxRestService
   {
      [System.ServiceModel.OperationContract]
      [System.ServiceModel.Web.WebInvoke(Method="POST" ,BodyStyle = System.ServiceModel.Web.WebMessageBodyStyle.Wrapped ,ResponseFormat = System.ServiceModel.Web.WebMessageFormat.Json ,UriTemplate = "/")]
      public void execute( string DDOName ,
                           string SearchTxt ,
                           string SearchTxtTo ,
                           out string OptionsJson ,
                           out string OptionsDescJson ,
                           out string OptionIndexesJson )
      {
         // The outputs start empty, so a rejected header check or an exception still returns empty
         // strings.
         OptionsJson = "" ;
         OptionsDescJson = "" ;
         OptionIndexesJson = "" ;
         try
         {
            if ( ! ProcessHeaders("seleccionarcorredorgetfilterdata") )
            {
               return  ;
            }
            // The worker shares the service's context, and IsMain follows RunAsMain, which decides
            // whether the worker's cleanup closes the connections.
            seleccionarcorredorgetfilterdata worker = new seleccionarcorredorgetfilterdata(context);
            worker.IsMain = RunAsMain;
            worker.execute(DDOName, SearchTxt, SearchTxtTo, out OptionsJson, out OptionsDescJson, out OptionIndexesJson );
            worker.cleanup();
         }
         catch ( Exception e )
         {
            // Any failure during the run is turned into a web error response by WebException, and
            // the finally block still runs the service's Cleanup.
            WebException(e);
         }
         finally
         {
            Cleanup();
         }
      }

   }

}
