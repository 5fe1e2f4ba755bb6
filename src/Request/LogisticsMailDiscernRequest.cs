/*
 * Builds the request that asks the service to identify a waybill number. It sends only mailNo plus
 * any extra parameters held by the base class, and Validate checks mailNo before the parameters
 * are used.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZaldaTor.Response;
using ZaldaTor.Utils;

namespace ZaldaTor.Request
{
    /// <summary>
    /// TOP API: logistics.mail.discern request
    /// 物流运单号识别
    /// </summary>
    public class LogisticsMailDiscernRequest : BaseRayRequest<LogisticsMailDiscernResponse>
    {
        /// <summary>
        /// 物流单号
        /// </summary>
        [JsonProperty(PropertyName = "mailNo")]
        public string MailNo { get; set; }

        public override string GetMethod()
        {
            return "kdzs.logistics.mail.discern";
        }

        public override IDictionary<string, string> GetParameters()
        {
            RayDictionary parameters = new RayDictionary();
            parameters.Add("mailNo", MailNo);
            if (otherParams != null)
            {
                // Extra parameters from the base class are merged last, after mailNo has been
                // added.
                parameters.AddAll(otherParams);
            }

            return parameters;
        }

        public override void Validate()
        {
            // mailNo is the only field this method requires.
            RequestValidator.ValidateRequired("mailNo", MailNo);
        }
    }
}
