using System.Collections.Generic;
using ZaldaTor.Utils;

namespace ZaldaTor
{
    /// <summary>
    /// Base class of every API request: holds extra and header parameters, and an optional app
    /// key and session for this request alone.
    /// </summary>
    /// <typeparam name="T">Type of the response object.</typeparam>
    public abstract class BaseRayRequest<T> : IRayRequest<T> where T : RayResponse
    {
        /// <summary>
        /// Extra parameters, added after the request's named ones.
        /// </summary>
        protected RayDictionary otherParams;

        private readonly RayDictionary headerParams = new RayDictionary();

        /// <summary>
        /// Gets or sets the app key used for this request instead of the client's.
        /// </summary>
        public string AppKey { get; set; }

        /// <summary>
        /// Gets or sets the session used for this request when none is given to the client.
        /// </summary>
        public string Session { get; set; }

        /// <summary>
        /// Adds an extra parameter.
        /// </summary>
        /// <param name="key">The parameter name.</param>
        /// <param name="value">The parameter value.</param>
        public void AddOtherParameter(string key, string value)
        {
            if (otherParams == null)
            {
                otherParams = new RayDictionary();
            }

            otherParams.Add(key, value);
        }

        /// <summary>
        /// Adds an HTTP header parameter.
        /// </summary>
        /// <param name="key">The header name.</param>
        /// <param name="value">The header value.</param>
        public void AddHeaderParameter(string key, string value)
        {
            headerParams.Add(key, value);
        }

        public abstract string GetMethod();

        public string GetAppKey()
        {
            return AppKey;
        }

        public string GetSession()
        {
            return Session;
        }

        public abstract IDictionary<string, string> GetParameters();

        public IDictionary<string, string> GetHeaderParameters()
        {
            return headerParams;
        }

        public abstract void Validate();
    }
}
