/*
 * Builds the request for a map view of a waybill's trace. Five waybill and address fields are
 * always put into the parameter dictionary, responseModel only when it is set, and base-class
 * extra parameters go in last. Validate checks the same five fields, so responseModel is the only
 * optional input.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using ZaldaTor.Response;
using ZaldaTor.Utils;

namespace ZaldaTor.Request
{
    /// <summary>
    /// TOP API: logistics.trace.map.get request
    /// 物流轨迹地图化展示
    /// </summary>
    public class LogisticsTraceMapGetRequest : BaseRayRequest<LogisticsTraceMapGetResponse>
    {
        /// <summary>
        /// 物流公司code
        /// </summary>
        [JsonProperty(PropertyName = "cpCode")]
        public string CpCode { get; set; }
        /// <summary>
        /// 物流单号
        /// </summary>
        [JsonProperty(PropertyName = "mailNo")]
        public string MailNo { get; set; }
        /// <summary>
        /// 发货地省市区地址信息（省，市，区），如：广东省,深圳市,南山区
        /// </summary>
        [JsonProperty(PropertyName = "origin")]
        public string Origin { get; set; }
        /// <summary>
        /// 收件地省市区地址信息（省，市，区），如：广东省,广州市,天河区
        /// </summary>
        [JsonProperty(PropertyName = "destination")]
        public string Destination { get; set; }
        /// <summary>
        /// 收件地详细地址（不含省市区），如：广州市天河区天河路385号太古汇L112
        /// </summary>
        [JsonProperty(PropertyName = "receiveAddress")]
        public string ReceiveAddress { get; set; }
        /// <summary>
        /// 返回的数据格式：H5：H5页面、JSON：json格式图片
        /// </summary>
        [JsonProperty(PropertyName = "responseModel")]
        public string ResponseModel { get; set; }

        public override string GetMethod()
        {
            return "kdzs.logistics.trace.map.get";
        }

        public override IDictionary<string, string> GetParameters()
        {
            RayDictionary parameters = new RayDictionary();
            parameters.Add("cpCode", CpCode);
            parameters.Add("mailNo", MailNo);
            // Origin and Destination are each one string of province, city and district separated
            // by commas, such as "Province,City,District". ReceiveAddress holds only the
            // street-level detail.
            parameters.Add("origin", Origin);
            parameters.Add("destination", Destination);
            parameters.Add("receiveAddress", ReceiveAddress);
            // A null or empty ResponseModel leaves the key out entirely rather than sending an
            // empty value. The property docs list H5 and JSON as its values.
            if (!string.IsNullOrEmpty(ResponseModel)) parameters.Add("responseModel", ResponseModel);
            if (otherParams != null)
            {
                // Extra parameters are merged after all fixed fields, including the optional
                // responseModel.
                parameters.AddAll(otherParams);
            }

            return parameters;
        }

        public override void Validate()
        {
            // All five always-sent fields are required; ResponseModel is not checked here.
            RequestValidator.ValidateRequired("cpCode", CpCode);
            RequestValidator.ValidateRequired("mailNo", MailNo);
            RequestValidator.ValidateRequired("origin", Origin);
            RequestValidator.ValidateRequired("destination", Destination);
            RequestValidator.ValidateRequired("receiveAddress", ReceiveAddress);
        }
    }
}
