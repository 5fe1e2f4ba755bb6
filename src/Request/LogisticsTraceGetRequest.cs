/*
 * Builds the trace lookup request for one waybill, keyed by carrier code and mail number.
 * GetParameters flattens both fields plus any base-class extra parameters into a string
 * dictionary. Validate rejects the request when either field is unset.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZaldaTor.Response;
using ZaldaTor.Utils;

namespace ZaldaTor.Request
{
    /// <summary>
    /// TOP API: logistics.trace.get request
    /// 物流轨迹获取
    /// </summary>
    public class LogisticsTraceGetRequest : BaseRayRequest<LogisticsTraceGetResponse>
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
            // The generic base type, not this name, fixes LogisticsTraceGetResponse as the parsed
            // reply type.
            return "kdzs.logistics.trace.get";
        }

        public override IDictionary<string, string> GetParameters()
        {
            RayDictionary parameters = new RayDictionary();
            parameters.Add("cpCode", CpCode);
            parameters.Add("mailNo", MailNo);
            if (otherParams != null)
            {
                // Extra parameters are merged after cpCode and mailNo.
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
