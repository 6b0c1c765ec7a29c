/* Stand-in for the GeneXus .NET runtime (GxClasses), which no registry serves: only the members
   that PortalCorredores calls. Data stores run on SQLite through Mono.Data.Sqlite, not SQL Server. */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Net;
using System.ServiceModel.Web;
using System.Threading;
using System.Web.Script.Serialization;
using Mono.Data.Sqlite;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Utils;

namespace GeneXus.Application
{
   public interface IGxContext
   {
      IGxDataStore GetDataStore( string name );
      IGxSession GetSession( );
      void SetSubmitInitialConfig( IGxContext from );
      void CloseConnections( );
      void SetDefaultTheme( string name );
      LocalUtil localUtil { get; }
      short Gx_err { get; set; }
   }

   public class GxContext : IGxContext
   {
      internal Dictionary<string, IGxDataStore> dataStores = new Dictionary<string, IGxDataStore>();
      IGxSession session = new GxSession();
      public string Theme;
      public LocalUtil localUtil { get; } = new LocalUtil();
      public short Gx_err { get; set; }

      public IGxDataStore GetDataStore( string name )
      {
         IGxDataStore ds;
         dataStores.TryGetValue(name, out ds);
         return ds;
      }

      public IGxSession GetSession( ) { return session; }
      public void SetSubmitInitialConfig( IGxContext from ) { session = from.GetSession(); }
      public void SetDefaultTheme( string name ) { Theme = name; }

      public void CloseConnections( )
      {
         foreach ( IGxDataStore ds in dataStores.Values )
            ds.Close();
      }
   }
}

namespace GeneXus.Data
{
   public interface IGxDataStore
   {
      IDbConnection Connection { get; }
      void Close( );
   }

   /* The Default data store is SQL Server in production; here it hands on to SQLite. */
   public class GxDataStore : IGxDataStore
   {
      string connectionString;
      SqliteConnection connection;

      public GxDataStore( string connectionString ) { this.connectionString = connectionString; }

      public IDbConnection Connection
      {
         get
         {
            if ( connection == null )
            {
               connection = new SqliteConnection(connectionString);
               connection.Open();
            }
            return connection;
         }
      }

      public void Close( )
      {
         if ( connection != null )
            connection.Dispose();
         connection = null;
      }
   }

   public static class GxErrorMask
   {
      public const int GX_NOMASK = 1;
      public const int GX_MASKLOOPLOCK = 2;
   }

   public static class GxCacheFrequency
   {
      public const int OFF = 0;
   }
}

namespace GeneXus.Data.NTier
{
   using GeneXus.Application;
   using GeneXus.Data.NTier.ADO;

   public static class DataStoreUtil
   {
      public static void LoadDataStores( IGxContext context )
      {
         foreach ( string key in ConfigurationManager.AppSettings.AllKeys )
            if ( key.StartsWith("Connection-") )
               ((GxContext)context).dataStores[key.Substring(11)] = new GxDataStore(ConfigurationManager.AppSettings[key]);
      }
   }

   public interface IFieldGetter
   {
      long getLong( int col );
      short getShort( int col );
      string getVarchar( int col );
      bool wasNull( int col );
   }

   public interface IFieldSetter
   {
      void SetParameter( int index, object value );
   }

   public interface ICursor
   {
   }

   public interface IDataStoreHelper
   {
      ICursor[] getCursors( );
      Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints );
      void getResults( int cursor, IFieldGetter rslt, Object[] buf );
      void setParameters( int cursor, IFieldSetter stmt, Object[] parms );
   }

   public class DataStoreHelperBase
   {
      public virtual Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints )
      {
         return null;
      }
   }

   public class CursorDef
   {
      internal Object[] parms;

      public CursorDef( string name, string stmt, bool generateBlobs, int errMask, bool hold, IDataStoreHelper parent,
                        Object[] parms, int fetchSize, int cacheFrequency, bool hasNested, bool blobsInFile )
      {
         this.parms = parms;
      }
   }

   public interface IDataStoreProvider
   {
      void dynParam( int cursor, Object[] dynConstraints );
      void execute( int cursor, Object[] parms );
      int getStatus( int cursor );
      void readNext( int cursor );
      void close( int cursor );
   }

   public class DataStoreProvider : IDataStoreProvider
   {
      IGxContext context;
      IDataStoreHelper helper;
      Object[] buffers;
      Cursor[] cursors;
      Object[][] constraints;

      public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[] buffers )
      {
         this.context = context;
         this.helper = helper;
         this.buffers = buffers;
         cursors = Array.ConvertAll(helper.getCursors(), c => (Cursor)c);
         constraints = new Object[cursors.Length][];
      }

      public void dynParam( int cursor, Object[] dynConstraints )
      {
         constraints[cursor] = (Object[])dynConstraints[0];
      }

      public void execute( int cursor, Object[] parms )
      {
         Cursor c = cursors[cursor];
         Object[] stmt = helper.getDynamicStatement(cursor, context, constraints[cursor]);
         short[] leftOut = (short[])stmt[1];
         c.command = context.GetDataStore("Default").Connection.CreateCommand();
         c.command.CommandText = (string)stmt[0];
         c.names = new List<string>();
         Object[] all = new Object[leftOut.Length + parms.Length];
         for ( int i = 0 ; i < leftOut.Length ; i++ )
         {
            all[i] = leftOut[i];
            if ( leftOut[i] == 0 )
               c.names.Add((string)((Object[])c.def.parms[i])[0]);
         }
         parms.CopyTo(all, leftOut.Length);
         helper.setParameters(cursor, c, all);
         c.reader = c.command.ExecuteReader();
         readNext(cursor);
      }

      public int getStatus( int cursor )
      {
         return cursors[cursor].status;
      }

      public void readNext( int cursor )
      {
         Cursor c = cursors[cursor];
         c.status = c.reader.Read() ? 0 : 101;
         if ( c.status == 0 )
            helper.getResults(cursor, c, (Object[])buffers[cursor]);
      }

      public void close( int cursor )
      {
         Cursor c = cursors[cursor];
         if ( c.reader != null )
            c.reader.Dispose();
         if ( c.command != null )
            c.command.Dispose();
         c.reader = null;
         c.command = null;
      }
   }
}

namespace GeneXus.Data.NTier.ADO
{
   public class Cursor : ICursor, IFieldGetter, IFieldSetter
   {
      internal CursorDef def;
      internal IDbCommand command;
      internal IDataReader reader;
      internal List<string> names;
      internal int status;

      public Cursor( CursorDef def ) { this.def = def; }

      public void SetParameter( int index, object value )
      {
         IDbDataParameter p = command.CreateParameter();
         p.ParameterName = names[index - 1];
         p.Value = value;
         command.Parameters.Add(p);
      }

      public bool wasNull( int col ) { return reader.IsDBNull(col - 1); }
      public long getLong( int col ) { return wasNull(col) ? 0 : Convert.ToInt64(reader[col - 1]); }
      public short getShort( int col ) { return wasNull(col) ? (short)0 : Convert.ToInt16(reader[col - 1]); }
      public string getVarchar( int col ) { return wasNull(col) ? "" : Convert.ToString(reader[col - 1]); }
   }

   public class ForEachCursor : Cursor
   {
      public ForEachCursor( CursorDef def ) : base(def) { }
   }
}

namespace GeneXus.Utils
{
   public class GxSimpleCollection<T>
   {
      List<T> items = new List<T>();

      public int Count { get { return items.Count; } }
      public T Item( int index ) { return items[index - 1]; }

      public void Add( T item, int index )
      {
         items.Insert(index == 0 ? items.Count : index - 1, item);
      }

      public string ToJSonString( bool includeState )
      {
         return new JavaScriptSerializer().Serialize(items);
      }
   }

   public static class StringUtil
   {
      public static int StrCmp( string a, string b ) { return String.CompareOrdinal(RTrim(a), RTrim(b)); }
      public static string Upper( string s ) { return (s ?? "").ToUpperInvariant(); }
      public static string RTrim( string s ) { return (s ?? "").TrimEnd(' '); }
      public static string Trim( string s ) { return (s ?? "").Trim(' '); }
      public static string Concat( string a, string b, string separator ) { return a + separator + b; }
   }

   public class LocalUtil
   {
      /* Picture: Z a digit or a blank, 9 a digit, "," a thousands separator shown when digits stand left of it. */
      public string Format( decimal value, string picture )
      {
         string digits = Math.Truncate(Math.Abs(value)).ToString(System.Globalization.CultureInfo.InvariantCulture);
         char[] text = new char[picture.Length];
         int d = digits.Length - 1;
         for ( int i = picture.Length - 1 ; i >= 0 ; i-- )
         {
            char p = picture[i];
            if ( p == '9' || p == 'Z' )
               text[i] = d >= 0 ? digits[d--] : (p == '9' ? '0' : ' ');
            else
               text[i] = (d >= 0 || picture.LastIndexOf('9', i) >= 0) ? p : ' ';
         }
         return new string(text);
      }
   }

   public static class GXUtil
   {
      public static void SaveToEventLog( string source, Exception e )
      {
         Console.Error.WriteLine(source + ": " + e);
      }
   }
}

namespace GeneXus.Procedure
{
   using GeneXus.Application;

   public abstract class GXProcedure
   {
      public IGxContext context;
      public bool IsMain;

      public virtual void initialize( ) { }
      public virtual void cleanup( ) { }

      /* In GeneXus this ends a main program; a stand-in run inside a host or a test must not. */
      protected void exitApplication( ) { }

      protected void Submit( WaitCallback callback, object state )
      {
         ThreadPool.QueueUserWorkItem(callback, state);
      }
   }
}

namespace GeneXus.Http
{
   using GeneXus.Application;

   public interface IGxSession
   {
      string Get( string key );
   }

   public class GxSession : IGxSession
   {
      Dictionary<string, string> values = new Dictionary<string, string>();

      public void Set( string key, string value ) { values[key] = value; }

      public string Get( string key )
      {
         string value;
         return values.TryGetValue(key, out value) ? value : "";
      }
   }

   public class GxRestService
   {
      protected IGxContext context;
      protected bool RunAsMain = true;

      public GxRestService( )
      {
         context = new GxContext();
         DataStoreUtil.LoadDataStores(context);
      }

      protected bool ProcessHeaders( string name ) { return true; }

      protected void WebException( Exception e )
      {
         OutgoingWebResponseContext response = WebOperationContext.Current.OutgoingResponse;
         response.StatusCode = HttpStatusCode.InternalServerError;
         response.StatusDescription = e.Message;
      }

      protected void Cleanup( )
      {
         context.CloseConnections();
      }
   }
}
