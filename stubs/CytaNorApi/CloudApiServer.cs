// STAND-IN: the cloud platform's REST API and its identity server (see Program.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace CytaNorApi
{
    public class CloudApiServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _clientId;
        private readonly string _clientSecret;
        private readonly HashSet<string> _tokens = new HashSet<string>();
        private readonly string _prefixPath;

        public CloudApiServer(string prefix, string clientId, string clientSecret, string dataFile)
        {
            prefix = prefix.EndsWith("/") ? prefix : prefix + "/";
            _listener.Prefixes.Add(prefix);
            _prefixPath = new Uri(prefix.Replace("+", "localhost").Replace("*", "localhost")).AbsolutePath;
            _clientId = clientId;
            _clientSecret = clientSecret;
            Data = JObject.Parse(File.ReadAllText(dataFile));
        }

        /// <summary>The nominals by kind: "sales", "purchase" and "stock", each an array of records.</summary>
        public JObject Data { get; }

        public JArray Customers { get; private set; } = new JArray();

        public JArray Suppliers { get; private set; } = new JArray();

        public List<JObject> Exceptions { get; } = new List<JObject>();

        public int TokensIssued => _tokens.Count;

        /// <summary>Each request served, as its method and path.</summary>
        public List<string> Requests { get; } = new List<string>();

        public void Start()
        {
            _listener.Start();
            _listener.BeginGetContext(OnContext, null);
        }

        public void Dispose() => _listener.Close();

        private void OnContext(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = _listener.EndGetContext(result);
                _listener.BeginGetContext(OnContext, null);
            }
            catch (Exception)
            {
                return; // the listener was closed
            }

            string body;
            using (var reader = new StreamReader(context.Request.InputStream))
            {
                body = reader.ReadToEnd();
            }

            var request = context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath;
            int status;
            string answer, note;
            lock (Data)
            {
                Requests.Add(request);
                (status, answer, note) = Handle(context.Request, body);
            }

            Console.WriteLine($"{request} -> {status} {note}");
            var bytes = Encoding.UTF8.GetBytes(answer);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>Gives the status, the JSON answer and the line to print.</summary>
        private (int, string, string) Handle(HttpListenerRequest request, string body)
        {
            var path = request.Url.AbsolutePath.Substring(_prefixPath.Length).Trim('/');
            if (path == "connect/token")
            {
                return IssueToken(request, body);
            }

            var authorization = request.Headers["Authorization"] ?? "";
            // The scheme is matched case-sensitively here, whereas HTTP treats authentication
            // scheme names as case-insensitive, so a header starting "bearer " gets 401 in this
            // stub.
            if (!authorization.StartsWith("Bearer ") || !_tokens.Contains(authorization.Substring(7)))
            {
                return Error(401, "no valid bearer token");
            }

            var kind = path.Split('/').Last();
            switch (request.HttpMethod + " " + path)
            {
                case "GET nominals/sales":
                case "GET nominals/purchase":
                case "GET nominals/stock":
                    var pending = Records(kind).Where(x => (string)x["Status"] != "Success").ToList();
                    return (200, new JArray(pending).ToString(), $"sent {pending.Count} pending {kind} nominals: {string.Join(", ", pending.Select(x => x["RecordNo"]))}");
                case "PUT nominals/sales":
                case "PUT nominals/purchase":
                case "PUT nominals/stock":
                    var update = JObject.Parse(body);
                    var record = Records(kind).FirstOrDefault(x => (long)x["RecordNo"] == (long)update["RecordNo"]);
                    if (record == null)
                    {
                        return Error(404, $"no {kind} record {update["RecordNo"]}");
                    }

                    record["Status"] = update["Status"];
                    record["Notes"] = update["Notes"];
                    return (200, "{}", $"{kind} record {update["RecordNo"]} reported {update["Status"]}: {update["Notes"]}");
                case "PUT accounts/customer":
                    Customers = JArray.Parse(body);
                    return (200, "{}", $"received {Customers.Count} customers: {string.Join(", ", Customers.Select(x => x["CustomerAccountNumber"]))}");
                case "PUT accounts/supplier":
                    Suppliers = JArray.Parse(body);
                    return (200, "{}", $"received {Suppliers.Count} suppliers: {string.Join(", ", Suppliers.Select(x => x["SupplierAccountNumber"]))}");
                case "PUT exceptionLogging":
                    Exceptions.Add(JObject.Parse(body));
                    return (200, "{}", $"exception logged: {Exceptions.Last()["Detail"]}");
                default:
                    return Error(404, "unknown path");
            }
        }

        private static (int, string, string) Error(int status, string message) =>
            (status, new JObject {["error"] = message}.ToString(Formatting.None), message);

        private IEnumerable<JObject> Records(string kind) => ((JArray)Data[kind] ?? new JArray()).Cast<JObject>();

        /// <summary>
        /// OAuth2 client credentials, sent either in the form or as a Basic authorization header.
        /// </summary>
        private (int, string, string) IssueToken(HttpListenerRequest request, string body)
        {
            var form = HttpUtility.ParseQueryString(body);
            string clientId = form["client_id"], secret = form["client_secret"];
            var authorization = request.Headers["Authorization"] ?? "";
            if (authorization.StartsWith("Basic "))
            {
                var pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] {':'}, 2);
                clientId = Uri.UnescapeDataString(pair[0]);
                secret = Uri.UnescapeDataString(pair[1]);
            }

            // A wrong grant type also gives invalid_client with 400 here, where OAuth2 names that
            // error unsupported_grant_type.
            if (form["grant_type"] != "client_credentials" || clientId != _clientId || secret != _clientSecret)
            {
                return Error(400, "invalid_client");
            }

            // Each token stays in _tokens until the process ends and is never checked against the
            // expires_in of 3600 it is sent with. A real expiring token would be refused after
            // that time, but this stub keeps accepting it.
            var token = Guid.NewGuid().ToString("N");
            _tokens.Add(token);
            var answer = new JObject {["access_token"] = token, ["token_type"] = "Bearer", ["expires_in"] = 3600, ["scope"] = form["scope"]};
            return (200, answer.ToString(Formatting.None), $"token issued to {clientId}");
        }
    }
}
