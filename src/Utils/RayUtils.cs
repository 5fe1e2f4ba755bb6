using Newtonsoft.Json;

namespace ZaldaTor.Utils
{
    /// <summary>
    /// Helpers for building request parameters.
    /// </summary>
    public static class RayUtils
    {
        /// <summary>
        /// Gets the JSON text of an object, keyed by its JsonProperty names.
        /// </summary>
        /// <param name="value">The object.</param>
        /// <returns>JSON text.</returns>
        public static string ObjectToJson(object value)
        {
            return JsonConvert.SerializeObject(value);
        }
    }
}
