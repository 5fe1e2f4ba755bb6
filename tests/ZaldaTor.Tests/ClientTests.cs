using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using TraceService;
using Xunit;
using ZaldaTor.Request;
using ZaldaTor.Response;

namespace ZaldaTor.Tests
{
    /// <summary>
    /// Starts the trace service stand-in on a free loopback port.
    /// </summary>
    public sealed class ServiceFixture : IDisposable
    {
        public ServiceFixture()
        {
            // Port 0 lets the system pick a free port; the probe is stopped so the TraceServer can
            // bind that same port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            Server = new TraceServer(Url);
            Server.Start();
        }

        public string Url { get; }

        public TraceServer Server { get; }

        public void Dispose()
        {
            Server.Stop();
        }
    }

    public class ClientTests : IClassFixture<ServiceFixture>
    {
        private readonly ServiceFixture service;
        private readonly IRayClient client;

        public ClientTests(ServiceFixture service)
        {
            this.service = service;
            // These credentials must match the appKey and appSecret in traces.json, or every call
            // is refused with invalid-app-key or invalid-signature.
            client = new DefaultRayClient(service.Url, "demo-app-key", "demo-app-secret");
        }

        [Fact]
        public void DiscernGivesEveryMatchingCourier()
        {
            LogisticsMailDiscernResponse response = client.Excecute(new LogisticsMailDiscernRequest { MailNo = "773012345678" });

            // Both couriers' patterns match this number, and the expected order follows their
            // order in the data.
            Assert.Equal(new[] { "ZTO", "STO" }, response.ExpressCompanyList.Select(c => c.CpCode));
            Assert.Equal("中通快递", response.ExpressCompanyList[0].CompanyName);
        }

        [Fact]
        public void TraceGetGivesLinesAndNewestAsLast()
        {
            LogisticsTraceGetResponse response = client.Excecute(new LogisticsTraceGetRequest { CpCode = "ZTO", MailNo = "773012345678" });

            Assert.Equal(3, response.LogisticsTrace.LogisticsTraceDetailList.Count);
            Assert.Equal("快件离开 杭州中转部 已发往 上海中转部", response.LogisticsTrace.TheLastMessage);
            // TheLastTime is the raw time text of the newest line, unlike the detail lines, whose
            // Time is Unix milliseconds.
            Assert.Equal("2026-12-12 07:45:00", response.LogisticsTrace.TheLastTime);
            Assert.Equal("运输中", response.LogisticsTrace.LogisticsStatusDesc);
        }

        [Fact]
        public void TraceSearchGivesCachedTrace()
        {
            LogisticsTraceSearchResponse response = client.Excecute(new LogisticsTraceSearchRequest { CpCode = "SF", MailNo = "SF1234567890123" });

            Assert.Equal("SIGN", response.LogisticsTrace.LogisticsStatus);
            Assert.Equal("顺丰速运", response.LogisticsTrace.LogisticsCompanyName);
            Assert.Equal(4, response.LogisticsTrace.LogisticsTraceDetailList.Count);
        }

        [Fact]
        public void TraceH5GivesPageLink()
        {
            LogisticsTraceH5GetResponse response = client.Excecute(new LogisticsTraceH5GetRequest { CpCode = "SF", MailNo = "SF1234567890123" });

            // Only cpCode and mailNo were sent, so the link holds only those two query fields.
            Assert.EndsWith("?cpCode=SF&mailNo=SF1234567890123", response.TraceH5);
        }

        [Fact]
        public void TraceMapGivesPageOrImageLink()
        {
            LogisticsTraceMapGetRequest request = new LogisticsTraceMapGetRequest
            {
                CpCode = "ZTO", MailNo = "773012345678", Origin = "浙江省,杭州市,西湖区", Destination = "上海市,上海市,浦东新区", ReceiveAddress = "世纪大道1号"
            };

            Assert.Contains("map/image.json?", client.Excecute(request).TraceMapR);
            // The same request object is reused, so the second call differs only by ResponseModel
            // being H5.
            request.ResponseModel = "H5";
            Assert.Contains("map/page.html?", client.Excecute(request).TraceMapR);
        }

        [Fact]
        public void SubscribeIsAcceptedWithSenderAndReceiver()
        {
            LogisticsTraceSubscribeResponse response = client.Excecute(new LogisticsTraceSubscribeRequest
            {
                CpCode = "ZTO",
                MailNo = "773012345678",
                Sender = new LogisticsTraceSubscribeRequest.SenderDomain { Name = "张三" },
                Receiver = new LogisticsTraceSubscribeRequest.ReceiverDomain { Name = "李四" }
            });

            Assert.False(response.IsError);
            // Subscriptions are keyed by cpCode/mailNo, and a later subscribe with the same pair
            // replaces this entry.
            Assert.Equal("张三", (string)service.Server.Subscriptions["ZTO/773012345678"]["sender"]["name"]);
            Assert.Equal("李四", (string)service.Server.Subscriptions["ZTO/773012345678"]["receiver"]["name"]);
        }

        [Fact]
        public void WrongSecretIsRefusedWithAnswerKept()
        {
            IRayClient wrong = new DefaultRayClient(service.Url, "demo-app-key", "wrong-secret");

            LogisticsMailDiscernResponse response = wrong.Excecute(new LogisticsMailDiscernRequest { MailNo = "773012345678" });

            Assert.True(response.IsError);
            Assert.Equal("invalid-signature", response.Code);
            Assert.Contains("invalid-signature", response.Body);
            // The refused answer holds only code and msg, so the list is never filled.
            Assert.Null(response.ExpressCompanyList);
        }

        [Fact]
        public void EmptyMailNoThrowsBeforeSending()
        {
            // The count is read first so the test can show that validation throws before any post
            // reaches the server.
            int served = service.Server.Served.Count;

            Assert.Throws<RayHasNoRequiredParametersException>(
                () => client.Excecute(new LogisticsTraceGetRequest { CpCode = "SF", MailNo = "" }));
            Assert.Equal(served, service.Server.Served.Count);
        }

        [Fact]
        public void SessionAndExtraParametersReachServiceSigned()
        {
            LogisticsTraceGetRequest request = new LogisticsTraceGetRequest { CpCode = "SF", MailNo = "SF1234567890123", Session = "request-session" };
            request.AddOtherParameter("extra", "1");

            // The session argument should win over the request's own Session.
            LogisticsTraceGetResponse response = client.Excecute(request, "call-session");

            Assert.False(response.IsError);
            // fields lists every name except method, app_key and session; the trailing comma shows
            // that more fields, added by the client, follow the extra parameter.
            Assert.Contains("session=call-session fields=cpCode,mailNo,extra,", service.Server.Served.Last());
        }

        [Fact]
        public void AppKeySetOnRequestReplacesClientKey()
        {
            LogisticsMailDiscernRequest request = new LogisticsMailDiscernRequest { MailNo = "773012345678", AppKey = "other-key" };

            Assert.Equal("invalid-app-key", client.Excecute(request).Code);
        }
    }
}
