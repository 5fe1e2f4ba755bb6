/*
 * Builds the request that returns an H5 trace page for one waybill. It sends the carrier code and
 * mail number plus any base-class extra parameters, and Validate requires both fields. Only the
 * method name sets it apart from the other two-field trace requests.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZaldaTor.Response;
using ZaldaTor.Utils;

namespace ZaldaTor.Request
{
    /// <summary>
    /// TOP API: logistics.trace.h5.get request
    /// 物流轨迹h5页面跳转，轨迹查询
    /// </summary>
    public class LogisticsTraceH5GetRequest : BaseRayRequest<LogisticsTraceH5GetResponse>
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
            return "kdzs.logistics.trace.h5.get";
        }

        public override IDictionary<string, string> GetParameters()
        {
            RayDictionary parameters = new RayDictionary();
            parameters.Add("cpCode", CpCode);
            parameters.Add("mailNo", MailNo);
            if (otherParams != null)
            {
                // Extra parameters from the base class are merged after the two fixed fields.
                parameters.AddAll(otherParams);
            }

            return parameters;
        }

        public override void Validate()
        {
            // Both cpCode and mailNo are required; per IRayRequest, a missing one makes Validate
            // throw RayHasNoRequiredParametersException.
            RequestValidator.ValidateRequired("cpCode", CpCode);
            RequestValidator.ValidateRequired("mailNo", MailNo);
        }
    }
}
