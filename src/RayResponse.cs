using Newtonsoft.Json;

namespace ZaldaTor
{
    /// <summary>
    /// Base of every API response: the original answer and, when the service refuses a call,
    /// its error code and message.
    /// </summary>
    public abstract class RayResponse
    {
        /// <summary>
        /// Error code given by the service when it refuses a call.
        /// </summary>
        [JsonProperty(PropertyName = "code")]
        public string Code { get; set; }

        /// <summary>
        /// Error message given by the service when it refuses a call.
        /// </summary>
        [JsonProperty(PropertyName = "msg")]
        public string Msg { get; set; }

        /// <summary>
        /// Original answer text.
        /// </summary>
        [JsonIgnore]
        public string Body { get; set; }

        /// <summary>
        /// Gets whether the service refused the call.
        /// </summary>
        [JsonIgnore]
        public bool IsError
        {
            get { return !string.IsNullOrEmpty(Code); }
        }
    }
}
