namespace ZaldaTor.Response
{
    /// <summary>
	/// TOP API: logistics.trace.subscribe response.
	/// 
	/// <para />
	/// 通过运输单号商户主动调用物流实体，实时获取第三方物流运输过程中流转轨迹信息
	/// 
    /// <para />
	/// Result.
	/// </summary>
    public class LogisticsTraceSubscribeResponse : RayResponse
    {
    }
}
