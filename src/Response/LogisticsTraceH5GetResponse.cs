using Newtonsoft.Json;

namespace ZaldaTor.Response
{
    /// <summary>
	/// TOP API: logistics.trace.h5.get response.
	/// 
	/// <para />
	/// 根据快递公司code和物流单号，返回轨迹跳转的H5页面, 轨迹查询
	/// 
    /// <para />
	/// Result.
	/// </summary>
    public class LogisticsTraceH5GetResponse : RayResponse
    {
        /// <summary>
        /// GET参数：/?cpCode=JD&amp;mailNo=123123-我们的网页域名/home/page/result.html
        /// 必须跳转指定的域名的网页，需报备才能使用
        /// </summary>
        [JsonProperty(PropertyName = "traceH5")]
        public string TraceH5 { get; set; }
    }
}
