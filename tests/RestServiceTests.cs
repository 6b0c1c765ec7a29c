/*
 * Starts the real WCF host on a free loopback port and posts one JSON request, checking the reply
 * body and status against the test database and against a folder without it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel.Web;
using Xunit;

[Collection("tests.db")]
public class RestServiceTests
{
   static string Post( out HttpStatusCode status )
   {
      // Binding to port 0 makes the system pick a free port, which is released at once so the host
      // can open it.
      TcpListener free = new TcpListener(IPAddress.Loopback, 0);
      free.Start();
      int port = ((IPEndPoint)free.LocalEndpoint).Port;
      free.Stop();
      WebServiceHost host = Program.Open(port);
      try
      {
         HttpWebRequest request = WebRequest.CreateHttp("http://127.0.0.1:" + port + "/rest/SeleccionarCorredorGetFilterData/");
         request.Method = "POST";
         request.ContentType = "application/json";
         using ( StreamWriter body = new StreamWriter(request.GetRequestStream()) )
            body.Write("{\"DDOName\":\"DDO_CORREDORNOMBRECOMPLETO\",\"SearchTxt\":\"Ju\",\"SearchTxtTo\":\"\"}");
         HttpWebResponse response;
         // A 500 makes GetResponse throw a WebException whose Response still carries the status
         // and body.
         try { response = (HttpWebResponse)request.GetResponse(); }
         catch ( WebException e ) { response = (HttpWebResponse)e.Response; }
         status = response.StatusCode;
         using ( StreamReader reader = new StreamReader(response.GetResponseStream()) )
            return reader.ReadToEnd();
      }
      finally
      {
         // Closing in finally frees the listener even when the request fails, so the next test can
         // open a host.
         host.Close();
      }
   }

   [Fact]
   public void PostAnswersTheThreeJsonStrings( )
   {
      HttpStatusCode status;
      // The reply is an object whose members are strings holding JSON arrays, hence the escaped
      // quotes; "Ju" gives the same names and counts as "ju".
      Assert.Equal("{\"OptionsJson\":\"[\\\"Juan\\\",\\\"julia\\\"]\",\"OptionsDescJson\":\"[]\",\"OptionIndexesJson\":\"[\\\"2\\\",\\\"1\\\"]\"}", Post(out status));
      Assert.Equal(HttpStatusCode.OK, status);
   }

   [Fact]
   public void PostAnswers500WhenTheDatabaseLacksItsTables( )
   {
      string here = Environment.CurrentDirectory;
      // The test relies on the service, when run from this new empty folder, opening a database
      // without tables, so the query throws and the status becomes 500.
      Environment.CurrentDirectory = Directory.CreateDirectory(Path.Combine(here, "empty")).FullName;
      try
      {
         HttpStatusCode status;
         Post(out status);
         Assert.Equal(HttpStatusCode.InternalServerError, status);
      }
      finally
      {
         // Restoring the directory lets later tests in the collection find tests.db again.
         Environment.CurrentDirectory = here;
      }
   }
}
