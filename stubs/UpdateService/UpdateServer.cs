// Stand-in for the maker's web service (the client API that ServiceManager talks to), which can't
// be had here. It serves only the calls ServiceManager makes, works from what it is sent with
// Common's and Shared's own types and rules, and records one line per request on standard output.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Web;
using System.Xml.Serialization;
using Valtara.ElsaVia.Common;
using Valtara.ElsaVia.Common.Enums;
using Valtara.ElsaVia.Common.Models.DTOs;
using Valtara.ElsaVia.Common.Models.Views;
using Valtara.ElsaVia.Shared.Shared.Models.Views;

namespace UpdateService
{
    /// <summary>
    /// Listens on one loopback prefix, such as http://127.0.0.1:5080/clientapi/, and answers the
    /// paths below it from its catalogue file and the images beside that file.
    /// </summary>
    public class UpdateServer : IDisposable
    {
        private const string RequestError = "There was an error processing your request";
        private static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

        private readonly HttpListener listener = new HttpListener();
        private readonly string basePath;
        private readonly string catalogueFolder;
        private readonly VersionDataViewModel catalogue;
        private readonly int minimumAppVersion;
        private readonly ConcurrentDictionary<string, bool> sessionGuids = new ConcurrentDictionary<string, bool>();

        /// <summary>
        /// Every request's line, as written to standard output.
        /// </summary>
        public ConcurrentQueue<string> Recorded { get; } = new ConcurrentQueue<string>();

        public UpdateServer(string prefix, string cataloguePath, int minimumAppVersion)
        {
            if (!prefix.EndsWith("/"))
                prefix += "/";
            listener.Prefixes.Add(prefix);
            basePath = new Uri(prefix).AbsolutePath.TrimEnd('/');
            catalogueFolder = Path.GetDirectoryName(Path.GetFullPath(cataloguePath));
            using (var reader = File.OpenText(cataloguePath))
                catalogue = (VersionDataViewModel)new XmlSerializer(typeof(VersionDataViewModel), "xml.elsavia.com").Deserialize(reader);
            this.minimumAppVersion = minimumAppVersion;
        }

        public void Start()
        {
            listener.Start();
            Task.Run(Listen);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private async Task Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return; // the listener was closed
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Reply(context, 500, "text/plain", ex.Message);
                }
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            if (path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                path = path.Substring(basePath.Length);
            if (path == "")
                path = "/";
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();

            if (context.Request.HttpMethod == "GET")
            {
                Record(path, "answered", body);
                Reply(context, 200, "text/plain", "UpdateService");
                return;
            }

            switch (path.ToLowerInvariant())
            {
                case "/verify/verify":
                    Verify(context, path, body);
                    break;
                case "/data/getlatestversiondata":
                    var known = sessionGuids.ContainsKey(Form(body)["Guid"] ?? "");
                    Record(path, known ? "answered" : "unknown Guid", body);
                    ReplyJson(context, known ? catalogue : new VersionDataViewModel { DataVersionID = 0 });
                    break;
                case "/data/getresourcefile":
                    GetResourceFile(context, path, body);
                    break;
                case "/data/logproductview":
                case "/data/logsearchresult":
                    Record(path, "recorded", body);
                    Reply(context, 200, "text/plain", "");
                    break;
                case "/data/processskuemaillist":
                case "/data/processburlabelformrequest":
                case "/data/processburorderformrequest":
                    var skuEmail = JsonSerializer.Deserialize<SKUEmailDTO>(body, jsonOptions);
                    Process(context, path, body, skuEmail.Guid, skuEmail.Validate());
                    break;
                case "/data/processrepvisitrequest":
                    var repVisit = JsonSerializer.Deserialize<RepVisitRequestDTO>(body, jsonOptions);
                    Process(context, path, body, repVisit.Guid, repVisit.Validate());
                    break;
                case "/data/processsamplerequest":
                    var sample = JsonSerializer.Deserialize<SampleRequestDTO>(body, jsonOptions);
                    Process(context, path, body, sample.Guid, sample.Validate());
                    break;
                default:
                    Record(path, "unknown path", body);
                    Reply(context, 404, "text/plain", "Not found");
                    break;
            }
        }

        /// <summary>
        /// Checks the client's credentials and versions; a client that may go on gets a new
        /// session Guid.
        /// </summary>
        private void Verify(HttpListenerContext context, string path, string body)
        {
            var form = Form(body);
            var response = new ClientVerifyViewModel();
            int appVersion, dataVersionID;
            if (Manager.GetApplicationIdentity(new ClientVerifyDTO { Username = form["Username"], Password = form["Password"] }) == null)
                response.ResponseCode = (int)ResponseCodes.AuthenticationFailure;
            else if (!int.TryParse(form["AppVersion"], out appVersion) || !int.TryParse(form["DataVersionID"], out dataVersionID))
                response.ResponseCode = (int)ResponseCodes.InvalidApplicationData;
            else if (appVersion < minimumAppVersion)
                response.ResponseCode = (int)ResponseCodes.ApplicationOutOfDate;
            else
            {
                response.Guid = Guid.NewGuid().ToString();
                sessionGuids[response.Guid] = true;
                response.ResponseCode = (int)(dataVersionID >= catalogue.DataVersionID ? ResponseCodes.NoUpdatesRequired : ResponseCodes.UpdatesAvailable);
            }
            Record(path, ((ResponseCodes)response.ResponseCode).ToString(), body);
            ReplyJson(context, response);
        }

        private void GetResourceFile(HttpListenerContext context, string path, string body)
        {
            int resourceFileID;
            int.TryParse(Form(body)["ResourceFileID"], out resourceFileID);
            var resourceFile = catalogue.ResourceFiles.FirstOrDefault(r => r.ResourceFileID == resourceFileID);
            if (resourceFile == null)
            {
                Record(path, "unknown file", body);
                Reply(context, 404, "text/plain", "Not found");
                return;
            }
            var bytes = File.ReadAllBytes(Path.Combine(catalogueFolder, resourceFile.Name));
            Record(path, "answered " + resourceFile.Name, body);
            ReplyJson(context, new ResourceFileViewModel { ImageAsBase64String = Convert.ToBase64String(bytes), Size = bytes.Length });
        }

        /// <summary>
        /// Takes a request from a known session whose DTO passes its own validation; anything else
        /// gets the error text ServiceManager looks for.
        /// </summary>
        private void Process(HttpListenerContext context, string path, string body, string guid, List<string> validationMessages)
        {
            if (guid == null || !sessionGuids.ContainsKey(guid))
                validationMessages.Insert(0, "Unknown session Guid");
            if (validationMessages.Count > 0)
            {
                Record(path, "refused (" + string.Join("; ", validationMessages) + ")", body);
                Reply(context, 400, "text/plain", RequestError);
                return;
            }
            Record(path, "accepted", body);
            Reply(context, 200, "text/plain", "");
        }

        private void Record(string path, string outcome, string body)
        {
            var line = path + " " + outcome + " " + body;
            Recorded.Enqueue(line);
            Console.WriteLine(line);
        }

        private static NameValueCollection Form(string body)
        {
            return HttpUtility.ParseQueryString(body);
        }

        private static void ReplyJson(HttpListenerContext context, object value)
        {
            Reply(context, 200, "application/json", JsonSerializer.Serialize(value, value.GetType()));
        }

        private static void Reply(HttpListenerContext context, int statusCode, string contentType, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = statusCode;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}
