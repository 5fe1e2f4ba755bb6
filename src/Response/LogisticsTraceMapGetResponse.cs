using Newtonsoft.Json;

namespace ZaldaTor.Response
{
    /// <summary>
	/// TOP API: logistics.trace.map.get response.
	/// 
	/// <para />
	/// 物流轨迹地图化展示
	/// 
    /// <para />
	/// Result.
	/// </summary>
    public class LogisticsTraceMapGetResponse : RayResponse
    {
        /// <summary>
        /// 已签收是H5，未签收是json的图片链
        /// </summary>
        [JsonProperty(PropertyName = "traceMapR")]
        public string TraceMapR { get; set; }
    }
}
