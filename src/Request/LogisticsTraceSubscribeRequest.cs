/*
 * Builds the request that subscribes a waybill to trace push updates. The carrier code and mail
 * number go in as plain strings. The sender and receiver objects are each turned into one JSON
 * string through RayUtils.ObjectToJson, so the parameter dictionary stays string-to-string.
 * Validate checks only cpCode and mailNo, leaving sender and receiver optional. The nested domain
 * types exist to give that JSON its shape.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using ZaldaTor.Response;
using ZaldaTor.Utils;

namespace ZaldaTor.Request
{
    /// <summary>
    /// TOP API: logistics.trace.subscribe request
    /// 物流轨迹订阅推送
    /// </summary>
    public class LogisticsTraceSubscribeRequest : BaseRayRequest<LogisticsTraceSubscribeResponse>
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
        /// <summary>
        /// 寄件人信息
        /// </summary>
        [JsonProperty(PropertyName = "sender")]
        public SenderDomain Sender { get; set; }
        /// <summary>
        /// 收件人信息
        /// </summary>
        [JsonProperty(PropertyName = "receiver")]
        public ReceiverDomain Receiver { get; set; }

        public override string GetMethod()
        {
            return "kdzs.logistics.trace.subscribe";
        }

        public override IDictionary<string, string> GetParameters()
        {
            RayDictionary parameters = new RayDictionary();
            parameters.Add("cpCode", CpCode);
            parameters.Add("mailNo", MailNo);
            // If serialized with Newtonsoft.Json, the JsonProperty names on the nested types set
            // the keys, so a sender looks like
            // {"name":...,"tel":...,"address":{"province":...,"city":...,"district":...,"address":...}}.
            // The key "address" appears twice: once for the object and once inside it for the
            // street detail.
            parameters.Add("sender", RayUtils.ObjectToJson(Sender));
            // Receiver is serialized the same way and shares the same AddressDomain shape as the
            // sender.
            parameters.Add("receiver", RayUtils.ObjectToJson(Receiver));
            if (otherParams != null)
            {
                // Extra parameters from the base class are merged after the four fixed fields.
                parameters.AddAll(otherParams);
            }

            return parameters;
        }

        public override void Validate()
        {
            // Sender and Receiver are not validated, so a request with only cpCode and mailNo
            // passes.
            RequestValidator.ValidateRequired("cpCode", CpCode);
            RequestValidator.ValidateRequired("mailNo", MailNo);
        }

        #region / Nested Type Definitions /
        /// <summary>
        /// 寄件人信息
        /// </summary>
        [Serializable]
        public class SenderDomain
        {
            /// <summary>
            /// 发方名称
            /// </summary>
            [JsonProperty(PropertyName = "name")]
            public string Name { get; set; }
            /// <summary>
            /// 发方手机号
            /// </summary>
            [JsonProperty(PropertyName = "tel")]
            public string Tel { get; set; }
            /// <summary>
            /// 发件地址信息
            /// </summary>
            [JsonProperty(PropertyName = "address")]
            public AddressDomain Address { get; set; }
        }

        /// <summary>
        /// 收件人信息
        /// </summary>
        [Serializable]
        public class ReceiverDomain
        {
            /// <summary>
            /// 收方名称
            /// </summary>
            [JsonProperty(PropertyName = "name")]
            public string Name { get; set; }
            /// <summary>
            /// 收方手机号
            /// </summary>
            [JsonProperty(PropertyName = "tel")]
            public string Tel { get; set; }
            /// <summary>
            /// 收件地址信息
            /// </summary>
            [JsonProperty(PropertyName = "address")]
            public AddressDomain Address { get; set; }
        }

        /// <summary>
        /// 地址信息
        /// </summary>
        [Serializable]
        public class AddressDomain
        {
            /// <summary>
            /// 省
            /// </summary>
            [JsonProperty(PropertyName = "province")]
            public string Province { get; set; }
            /// <summary>
            /// 市
            /// </summary>
            [JsonProperty(PropertyName = "city")]
            public string City { get; set; }
            /// <summary>
            /// 区
            /// </summary>
            [JsonProperty(PropertyName = "district")]
            public string District { get; set; }
            /// <summary>
            /// 详细地址
            /// </summary>
            [JsonProperty(PropertyName = "address")]
            public string Address { get; set; }
        }
        #endregion
    }
}
