/*
 * Builds the trace search request for one waybill. It sends the carrier code and mail number plus
 * any base-class extra parameters, and Validate requires both fields. Its parameters match the
 * trace get request; only the method name and the parsed response type differ.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZaldaTor.Response;
using ZaldaTor.Utils;

namespace ZaldaTor.Request
{
    /// <summary>
    /// TOP API: logistics.trace.search request
    /// 物流轨迹查询（从缓存中获取）
    /// </summary>
    public class LogisticsTraceSearchRequest : BaseRayRequest<LogisticsTraceSearchResponse>
    {
        /// <summary>
        /// 指定的物流公司代码
        /// </summary>
        [JsonProperty(PropertyName = "cpCode")]
        public string CpCode { get; set; }
        /// <summary>
        /// 物流单号
        /// </summary>
        [JsonProperty(PropertyName = "mailNo")]
        public string MailNo { get; set; }

        public override string GetMethod()
        {
            return "kdzs.logistics.trace.search";
        }

        public override IDictionary<string, string> GetParameters()
        {
            RayDictionary parameters = new RayDictionary();
            parameters.Add("cpCode", CpCode);
            parameters.Add("mailNo", MailNo);
            if (otherParams != null)
            {
                // Extra parameters from the base class are merged after cpCode and mailNo.
                parameters.AddAll(otherParams);
            }

            return parameters;
        }

        public override void Validate()
        {
            // Both fields are required; per IRayRequest, a missing one makes Validate throw
            // RayHasNoRequiredParametersException.
            RequestValidator.ValidateRequired("cpCode", CpCode);
            RequestValidator.ValidateRequired("mailNo", MailNo);
        }
    }
}
