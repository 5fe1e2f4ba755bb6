// Stand-in for the logistics-tracking platform, not the real service: it serves the six calls of
// the ZaldaTor library on a loopback URL, from the data in traces.json beside it.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TraceService
{
    /// <summary>
    /// Stand-in for the logistics-tracking platform: answers signed form posts with JSON.
    /// </summary>
    public class TraceServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string prefix;
        private readonly JObject data;

        /// <summary>
        /// Initializes a new instance that will listen on the given URL prefix.
        /// </summary>
        /// <param name="prefix">Loopback URL prefix, ending with a slash.</param>
        public TraceServer(string prefix)
        {
            this.prefix = prefix;
            listener.Prefixes.Add(prefix);
            data = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "traces.json")));
        }

        /// <summary>
        /// One line for each call served: method, app key, session and the other field names.
        /// </summary>
        public List<string> Served { get; } = new List<string>();

        /// <summary>
        /// Subscriptions kept, by cpCode and mailNo, with the sender and receiver that came with them.
        /// </summary>
        public Dictionary<string, JObject> Subscriptions { get; } = new Dictionary<string, JObject>();

        /// <summary>
        /// Starts listening and serving calls on a background thread.
        /// </summary>
        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (HttpListenerException)
                    {
                        return;
                    }

                    string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    byte[] answer = Encoding.UTF8.GetBytes(Answer(HttpUtility.ParseQueryString(body)).ToString(Formatting.None));
                    context.Response.ContentType = "application/json; charset=utf-8";
                    context.Response.OutputStream.Write(answer, 0, answer.Length);
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Stops listening.
        /// </summary>
        public void Stop()
        {
            listener.Stop();
        }

        private JObject Answer(NameValueCollection form)
        {
            string[] own = { "method", "app_key", "session" };
            string line = string.Format("{0} app_key={1} session={2} fields={3}", form["method"], form["app_key"],
                form["session"], string.Join(",", form.AllKeys.Where(k => !own.Contains(k))));
            Console.WriteLine(line);
            lock (Served)
            {
                Served.Add(line);
            }

            if (form["app_key"] != (string)data["appKey"])
            {
                return Refuse("invalid-app-key", "Unknown app key");
            }
            if (form["sign"] != Sign(form))
            {
                return Refuse("invalid-signature", "Wrong sign");
            }

            string cpCode = form["cpCode"];
            string mailNo = form["mailNo"];
            switch (form["method"])
            {
                case "kdzs.logistics.mail.discern":
                    return new JObject(new JProperty("expressCompanyList", new JArray(data["couriers"]
                        .Where(c => mailNo != null && Regex.IsMatch(mailNo, (string)c["pattern"]))
                        .Select(c => new JObject { ["companyName"] = c["companyName"], ["cpCode"] = c["cpCode"] }))));
                case "kdzs.logistics.trace.subscribe":
                    JObject subscription = new JObject();
                    foreach (string party in new[] { "sender", "receiver" })
                    {
                        try
                        {
                            subscription[party] = form[party] == null ? null : JToken.Parse(form[party]);
                        }
                        catch (JsonReaderException)
                        {
                            return Refuse("invalid-parameter", party + " is not JSON");
                        }
                    }
                    Subscriptions[cpCode + "/" + mailNo] = subscription;
                    return new JObject();
                case "kdzs.logistics.trace.get":
                case "kdzs.logistics.trace.search":
                case "kdzs.logistics.trace.h5.get":
                case "kdzs.logistics.trace.map.get":
                    JObject shipment = data["shipments"].Cast<JObject>()
                        .FirstOrDefault(s => (string)s["cpCode"] == cpCode && (string)s["mailNo"] == mailNo);
                    return shipment == null ? Refuse("no-trace", "No trace for " + cpCode + " " + mailNo)
                        : Trace(form, shipment);
                default:
                    return Refuse("invalid-method", "Unknown method " + form["method"]);
            }
        }

        private JObject Trace(NameValueCollection form, JObject shipment)
        {
            List<JToken> lines = shipment["lines"].OrderBy(l => (string)l["time"], StringComparer.Ordinal).ToList();
            JToken last = lines[lines.Count - 1];
            switch (form["method"])
            {
                case "kdzs.logistics.trace.h5.get":
                    return new JObject { ["traceH5"] = Link("home/page/result.html", form) };
                case "kdzs.logistics.trace.map.get":
                    bool h5 = form["responseModel"] == null ? (string)last["status"] == "SIGN" : form["responseModel"] == "H5";
                    return new JObject { ["traceMapR"] = Link(h5 ? "map/page.html" : "map/image.json", form) };
            }

            string cpCode = (string)shipment["cpCode"];
            return new JObject(new JProperty("logisticsTrace", new JObject
            {
                ["cpCode"] = cpCode,
                ["mailNo"] = shipment["mailNo"],
                ["logisticsStatus"] = last["status"],
                ["logisticsStatusDesc"] = data["statuses"][(string)last["status"]],
                ["logisticsCompanyName"] = data["couriers"].First(c => (string)c["cpCode"] == cpCode)["companyName"],
                ["theLastMessage"] = last["desc"],
                ["theLastTime"] = last["time"],
                ["logisticsTraceDetailList"] = new JArray(lines.Select(l => new JObject
                {
                    ["time"] = DateTimeOffset.ParseExact((string)l["time"] + " +08:00", "yyyy-MM-dd HH:mm:ss zzz",
                        CultureInfo.InvariantCulture).ToUnixTimeMilliseconds(),
                    ["desc"] = l["desc"],
                    ["logisticsStatus"] = l["status"]
                }))
            }));
        }

        private string Link(string page, NameValueCollection form)
        {
            return prefix + page + "?" + string.Join("&", new[] { "cpCode", "mailNo", "origin", "destination", "receiveAddress" }
                .Where(k => form[k] != null).Select(k => k + "=" + Uri.EscapeDataString(form[k])));
        }

                private string Sign(NameValueCollection form)
        {
            string secret = (string)data["appSecret"];
            StringBuilder text = new StringBuilder(secret);
            foreach (string key in form.AllKeys.Where(k => k != "sign").OrderBy(k => k, StringComparer.Ordinal))
            {
                text.Append(key).Append(form[key]);
            }
            text.Append(secret);
            return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(text.ToString())));
        }

        private static JObject Refuse(string code, string msg)
        {
            return new JObject { ["code"] = code, ["msg"] = msg };
        }
    }

    /// <summary>
    /// Starts the stand-in on the URL prefix given as the first argument.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            new TraceServer(args[0]).Start();
            Console.WriteLine("Trace service stand-in listening on " + args[0]);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
