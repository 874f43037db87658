// Stands in for the Places text search web service: an HTTP server on 127.0.0.1 that answers
// GET <any path>?query=<text> from a JSON file of places,
//   [{"name":"Duomo","formatted_address":"Piazza del Duomo, Milano","lat":45.4641,"lng":9.1919}, ...]
// with {"status":"OK","results":[{"name","formatted_address","geometry":{"location":{"lat","lng"}}}]}
// for the places whose name and address hold every word of the query, "ZERO_RESULTS" when none
// does and "INVALID_REQUEST" without a query. Usage: GooglePlaces <port> <places.json>
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace GooglePlaces
{
    public static class PlacesServer
    {
        public static void Main(string[] args)
        {
            Console.WriteLine("Places text search: " + Start(int.Parse(args[0]), args[1]) + "maps/api/place/textsearch/json");
            Task.Delay(-1).Wait();
        }

        /// <summary>
        /// Serves the file on the port (0 picks a free one) until the process ends; returns the base URL.
        /// </summary>
        public static string Start(int port, string placesFile)
        {
            if (port == 0)
            {
                TcpListener libera = new TcpListener(IPAddress.Loopback, 0);
                libera.Start();
                port = ((IPEndPoint)libera.LocalEndpoint).Port;
                libera.Stop();
            }
            string prefisso = "http://127.0.0.1:" + port + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefisso);
            listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    HttpListenerContext ctx = await listener.GetContextAsync();
                    byte[] risposta = Encoding.UTF8.GetBytes(Cerca(placesFile, ctx.Request.QueryString["query"]).ToJsonString());
                    ctx.Response.ContentType = "application/json; charset=utf-8";
                    ctx.Response.OutputStream.Write(risposta, 0, risposta.Length);
                    ctx.Response.Close();
                }
            });
            return prefisso;
        }

        static JsonObject Cerca(string placesFile, string query)
        {
            if (string.IsNullOrWhiteSpace(query))
                return new JsonObject { ["status"] = "INVALID_REQUEST", ["results"] = new JsonArray() };
            string[] parole = query.ToLower(CultureInfo.InvariantCulture).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            JsonArray risultati = new JsonArray(JsonNode.Parse(System.IO.File.ReadAllText(placesFile)).AsArray()
                .Where(p => parole.All(((string)p["name"] + " " + (string)p["formatted_address"]).ToLower(CultureInfo.InvariantCulture).Contains))
                .Select(p => (JsonNode)new JsonObject
                {
                    ["name"] = (string)p["name"],
                    ["formatted_address"] = (string)p["formatted_address"],
                    ["geometry"] = new JsonObject { ["location"] = new JsonObject { ["lat"] = (double)p["lat"], ["lng"] = (double)p["lng"] } }
                }).ToArray());
            return new JsonObject { ["status"] = risultati.Count > 0 ? "OK" : "ZERO_RESULTS", ["results"] = risultati };
        }
    }
}
