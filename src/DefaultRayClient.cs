/*
 * Turns a request into a signed form post and turns the JSON answer into the request's response
 * type. Excecute validates the request, then adds method, app key, timestamp and an optional
 * session to a copy of the request's parameters. Sign hashes all those fields with the app secret,
 * and the hash is sent as the sign field. The post is sent and awaited synchronously on one
 * HttpClient shared by every instance, and the raw answer text is kept on the response's Body.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

namespace ZaldaTor
{
    /// <summary>
    /// Client that signs a request, posts it to the service and parses the answer.
    /// </summary>
    public class DefaultRayClient : IRayClient
    {
        /// <summary>
        /// Static, so every client instance reuses the same HttpClient and its connections.
        /// </summary>
        private static readonly HttpClient httpClient = new HttpClient();

        private readonly string serverUrl;
        private readonly string appKey;
        private readonly string appSecret;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultRayClient"/> class.
        /// </summary>
        /// <param name="serverUrl">URL of the service.</param>
        /// <param name="appKey">The app key.</param>
        /// <param name="appSecret">The app secret.</param>
        public DefaultRayClient(string serverUrl, string appKey, string appSecret)
        {
            this.serverUrl = serverUrl;
            this.appKey = appKey;
            this.appSecret = appSecret;
        }

        public T Excecute<T>(IRayRequest<T> request) where T : RayResponse
        {
            return Excecute(request, null);
        }

        public T Excecute<T>(IRayRequest<T> request, string session) where T : RayResponse
        {
            // Validation runs before anything is built or sent, so a missing required value throws
            // without any network call.
            request.Validate();

            // The parameters are copied into a new dictionary, so the fields added below never
            // change the request's own dictionary; a request parameter named method, app_key,
            // timestamp, session or sign is overwritten by them.
            Dictionary<string, string> fields = new Dictionary<string, string>(request.GetParameters());
            fields["method"] = request.GetMethod();
            // An app key set on the request wins over the client's when it is non-empty.
            fields["app_key"] = string.IsNullOrEmpty(request.GetAppKey()) ? appKey : request.GetAppKey();
            // Local time of this machine, with no zone in the text.
            fields["timestamp"] = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            // The session argument wins over the request's Session; the field is sent only when
            // one of them is non-empty.
            string sessionValue = string.IsNullOrEmpty(session) ? request.GetSession() : session;
            if (!string.IsNullOrEmpty(sessionValue))
            {
                fields["session"] = sessionValue;
            }
            // Sign runs after every other field is set so that all of them are covered; sign
            // itself is not yet in fields and so is not hashed.
            fields["sign"] = Sign(fields);

            HttpRequestMessage message = new HttpRequestMessage(HttpMethod.Post, serverUrl);
            message.Content = new FormUrlEncodedContent(fields);
            message.Content.Headers.ContentType.CharSet = "utf-8";
            foreach (KeyValuePair<string, string> header in request.GetHeaderParameters())
            {
                message.Headers.TryAddWithoutValidation(header.Key, header.Value);
            }

            using (HttpResponseMessage answer = httpClient.SendAsync(message).GetAwaiter().GetResult())
            {
                string body = answer.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                // Accepted and refused answers both parse into T; a refused answer fills only Code
                // and Msg and leaves the other properties at their defaults.
                T response = JsonConvert.DeserializeObject<T>(body);
                response.Body = body;
                return response;
            }
        }

        /// <summary>
        /// Hashes the secret, then each key and value in ordinal key order, then the secret again,
        /// as UTF-8 with MD5, and returns uppercase hex with no dashes. For example, fields {b:2,
        /// a:1} with secret s hash the text "sa1b2s". Ordinal order puts uppercase before
        /// lowercase, so "Z" comes before "a".
        /// </summary>
        private string Sign(IDictionary<string, string> fields)
        {
            StringBuilder text = new StringBuilder(appSecret);
            foreach (KeyValuePair<string, string> field in fields.OrderBy(f => f.Key, StringComparer.Ordinal))
            {
                text.Append(field.Key).Append(field.Value);
            }
            text.Append(appSecret);

            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString()));
                return BitConverter.ToString(hash).Replace("-", string.Empty);
            }
        }
    }
}
