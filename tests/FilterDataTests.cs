/*
 * Builds one shared SQLite database from the schema script plus fixed rows, then checks the three
 * JSON outputs of the filter-data procedure: option names, descriptions, and, per name, the count
 * of its rows.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Programs;
using Xunit;

/// <summary>
/// xUnit builds this fixture once for the collection named tests.db, and the test classes in that
/// collection run one after another, not in parallel.
/// </summary>
[CollectionDefinition("tests.db")]
public class TestDatabase : ICollectionFixture<TestDatabase>
{
   public TestDatabase( )
   {
      File.Delete("tests.db");
      using ( SqliteConnection db = new SqliteConnection("Data Source=tests.db") )
      {
         db.Open();
         SqliteCommand cmd = db.CreateCommand();
         // Users 0 and 7 own different rows: 'Juana' belongs only to user 7, 'Juan' appears twice,
         // and 'julia' is lower case.
         cmd.CommandText = File.ReadAllText("PortalCorredores.sql")
            + "INSERT INTO PCCorredor VALUES (1,'Juan'),(2,'Juan'),(3,'julia'),(4,'Jorge'),(5,NULL),(6,'Juana');"
            + "INSERT INTO SecUserCorredor VALUES (0,1),(0,2),(0,3),(0,4),(0,5),(7,6);";
         // Sixty more rows for user 0, named x10 to x69, push the full list past fifty.
         for ( int i = 0 ; i < 60 ; i++ )
            cmd.CommandText += String.Format("INSERT INTO PCCorredor VALUES ({0},'x{0}');INSERT INTO SecUserCorredor VALUES (0,{0});", 10 + i);
         cmd.ExecuteNonQuery();
      }
   }
}

[Collection("tests.db")]
public class FilterDataTests
{
   static string[] Run( string ddoName, string searchTxt, GxContext context = null )
   {
      string options, optionsDesc, indexes;
      (context == null ? new seleccionarcorredorgetfilterdata() : new seleccionarcorredorgetfilterdata(context)).execute(ddoName, searchTxt, "", out options, out optionsDesc, out indexes);
      return new[] { options, optionsDesc, indexes };
   }

   [Fact]
   public void ListsNamesStartingWithSearchTextAndCountsTheirRows( )
   {
      // With no WWPContext in the session UserId is 0, so "ju" finds Juan twice and julia once,
      // and not Juana.
      Assert.Equal(new[] { "[\"Juan\",\"julia\"]", "[]", "[\"2\",\"1\"]" }, Run("ddo_CorredorNombreCompleto", "ju"));
      GxContext context = new GxContext();
      DataStoreUtil.LoadDataStores(context);
      ((GxSession)context.GetSession()).Set("WWPContext", "<WWPContext xmlns=\"PortalCorredores\"><UserId>7</UserId></WWPContext>");
      Assert.Equal("[\"Juana\"]", Run("DDO_CORREDORNOMBRECOMPLETO", "ju", context)[0]);
   }

   [Fact]
   public void EmptySearchListsEveryNameUnknownDdoNothingAndAtMostFifty( )
   {
      string[] all = Run("DDO_CORREDORNOMBRECOMPLETO", "");
      Assert.StartsWith("[\"Jorge\",\"Juan\",\"julia\",\"x10\",", all[0]);
      // Fifty entries is Jorge, Juan and julia plus x10 through x56, which is 3 + 47.
      Assert.Equal(50, all[2].Split(',').Length);
      Assert.EndsWith("\"x56\"]", all[0]);
      Assert.Equal(new[] { "[]", "[]", "[]" }, Run("DDO_OTHER", "ju"));
   }
}
