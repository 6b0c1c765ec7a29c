/* Serves the REST service seleccionarcorredorgetfilterdata_services in WCF's WebServiceHost under Mono, in place of IIS. */
using System;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Web;
using System.Threading;
using System.Xml.Linq;
using GeneXus.Programs;

public static class Program
{
   /// <summary>
   /// Open builds the host for the service type, adds one WebHttpBinding endpoint on loopback at
   /// the given port under the REST path, attaches JsonBehavior and starts listening. The caller
   /// owns the returned host and must Close it, as the tests do.
   /// </summary>
   public static WebServiceHost Open( int port )
   {
      WebServiceHost host = new WebServiceHost(typeof(seleccionarcorredorgetfilterdata_services));
      // The behavior goes on the endpoint before Open, so its formatters replace the default ones
      // for every operation of this endpoint.
      host.AddServiceEndpoint(typeof(seleccionarcorredorgetfilterdata_services), new WebHttpBinding(),
         "http://127.0.0.1:" + port + "/rest/SeleccionarCorredorGetFilterData/").Behaviors.Add(new JsonBehavior());
      host.Open();
      return host;
   }

   static void Main( string[] args )
   {
      // The first argument is the port, 8080 when none is given; int.Parse throws on text that is
      // not a number.
      WebServiceHost host = Open(args.Length > 0 ? int.Parse(args[0]) : 8080);
      Console.WriteLine(host.Description.Endpoints[0].Address);
      // The host listens on its own threads, so the main thread only has to stay alive.
      Thread.Sleep(Timeout.Infinite);
   }
}

/* Mono's WebHttpBehavior reads no wrapped JSON body of several parameters and writes no out parameters: this does. */
class JsonBehavior : WebHttpBehavior
{
   /// <summary>
   /// Each operation gets its own formatter holding its description, and the same class serves both
   /// the request and the reply.
   /// </summary>
   protected override IDispatchMessageFormatter GetRequestDispatchFormatter( OperationDescription operation, ServiceEndpoint endpoint )
   {
      return new JsonFormatter { operation = operation };
   }

   protected override IDispatchMessageFormatter GetReplyDispatchFormatter( OperationDescription operation, ServiceEndpoint endpoint )
   {
      return new JsonFormatter { operation = operation };
   }
}

class JsonFormatter : IDispatchMessageFormatter
{
   internal OperationDescription operation;

   public void DeserializeRequest( Message message, object[] parameters )
   {
      // The JSON body reaches here in WCF's JSON-to-XML mapping, where each member of the posted
      // object is a child element named after it.
      XElement body = XElement.Load(message.GetReaderAtBodyContents());
      foreach ( MessagePartDescription part in operation.Messages[0].Body.Parts )
         parameters[part.Index] = (string)body.Element(part.Name);
   }

   public Message SerializeReply( MessageVersion version, object[] parameters, object result )
   {
      // The type="object" root and the type="string" children make the JSON encoder write an
      // object whose members are all strings.
      XElement body = new XElement("root", new XAttribute("type", "object"));
      // Messages[1] is the reply, whose body parts are the out parameters; the result argument is
      // not written.
      foreach ( MessagePartDescription part in operation.Messages[1].Body.Parts )
         body.Add(new XElement(part.Name, new XAttribute("type", "string"), parameters[part.Index]));
      Message reply = Message.CreateMessage(version, null, body.CreateReader());
      reply.Properties.Add(WebBodyFormatMessageProperty.Name, new WebBodyFormatMessageProperty(WebContentFormat.Json));
      HttpResponseMessageProperty http = new HttpResponseMessageProperty();
      // The status set on the outgoing response, such as the 500 from GxRestService.WebException,
      // is copied so the client receives it rather than a default.
      http.StatusCode = WebOperationContext.Current.OutgoingResponse.StatusCode;
      http.Headers[HttpResponseHeader.ContentType] = "application/json";
      reply.Properties.Add(HttpResponseMessageProperty.Name, http);
      return reply;
   }
}
