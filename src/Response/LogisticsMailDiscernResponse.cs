using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZaldaTor.Response
{
    /// <summary>
	/// TOP API: logistics.mail.discern response.
	/// 
	/// <para />
	/// 根据物流运单号识别返回物流公司代码
	/// 
    /// <para />
	/// Result.
	/// </summary>
    public class LogisticsMailDiscernResponse : RayResponse
    {
        /// <summary>
        /// 物流公司列表
        /// </summary>
        [JsonProperty(PropertyName = "expressCompanyList")]
        public List<ExpressCompanyDomain> ExpressCompanyList { get; set; }

        #region / Nested Type Definitions /
        /// <summary>
        /// 物流公司数据
        /// </summary>
        [Serializable]
        public class ExpressCompanyDomain
        {
            /// <summary>
            /// 物流公司简称
            /// </summary>
            [JsonProperty(PropertyName = "companyName")]
            public string CompanyName { get; set; }
            /// <summary>
            /// 物流公司code
            /// </summary>
            [JsonProperty(PropertyName = "cpCode")]
            public string CpCode { get; set; }
        }
        #endregion
    }
}
