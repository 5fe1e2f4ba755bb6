using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ZaldaTor.Response
{
    /// <summary>
	/// TOP API: logistics.trace.search response.
	/// 
	/// <para />
	/// 返回指定物流单号的物流轨迹信息，走的缓存
	/// 
    /// <para />
	/// Result.
	/// </summary>
    public class LogisticsTraceSearchResponse : RayResponse
    {
        /// <summary>
        /// 物流轨迹
        /// </summary>
        [JsonProperty(PropertyName = "logisticsTrace")]
        public LogisticsTraceDomain LogisticsTrace { get; set; }

        #region / Nested Type Definitions /
        /// <summary>
        /// 登录查询的物流缓存轨迹数据
        /// </summary>
        [Serializable]
        public class LogisticsTraceDomain
        {
            /// <summary>
            /// 物流公司代码
            /// </summary>
            [JsonProperty(PropertyName = "cpCode")]
            public string CpCode { get; set; }
            /// <summary>
            /// 物流单号
            /// </summary>
            [JsonProperty(PropertyName = "mailNo")]
            public string MailNo { get; set; }
            /// <summary>
            /// 物流轨迹是否签收状态
            /// </summary>
            [JsonProperty(PropertyName = "logisticsStatus")]
            public string LogisticsStatus { get; set; }
            /// <summary>
            /// 物流轨迹中文描述
            /// </summary>
            [JsonProperty(PropertyName = "logisticsStatusDesc")]
            public string LogisticsStatusDesc { get; set; }
            /// <summary>
            /// 物流公司名称
            /// </summary>
            [JsonProperty(PropertyName = "logisticsCompanyName")]
            public string LogisticsCompanyName { get; set; }
            /// <summary>
            /// 轨迹最后一条描述
            /// </summary>
            [JsonProperty(PropertyName = "theLastMessage")]
            public string TheLastMessage { get; set; }
            /// <summary>
            /// 轨迹最后更新时间
            /// </summary>
            [JsonProperty(PropertyName = "theLastTime")]
            public string TheLastTime { get; set; }
            /// <summary>
            /// 详情列表
            /// </summary>
            public List<LogisticsTraceDetailDomain> LogisticsTraceDetailList { get; set; }

            /// <summary>
            /// 物流详情
            /// </summary>
            [Serializable]
            public class LogisticsTraceDetailDomain
            {
                /// <summary>
                /// 轨迹时间
                /// </summary>
                [JsonProperty(PropertyName = "time")]
                public long Time { get; set; }
                /// <summary>
                /// 轨迹描述
                /// </summary>
                [JsonProperty(PropertyName = "desc")]
                public string Desc { get; set; }
            }
        }
        #endregion
    }
}
