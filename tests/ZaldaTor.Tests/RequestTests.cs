/*
 * Checks requests on their own, with no client or server. The tests cover Validate naming the
 * empty required value, GetParameters dropping empty values and keeping a named value over an
 * extra one with the same name, and sender and receiver being sent as JSON under their
 * JsonProperty names.
 */
using Newtonsoft.Json.Linq;
using Xunit;
using ZaldaTor.Request;

namespace ZaldaTor.Tests
{
    public class RequestTests
    {
        [Fact]
        public void MissingRequiredValueThrowsNamingIt()
        {
            LogisticsTraceMapGetRequest request = new LogisticsTraceMapGetRequest
            {
                CpCode = "SF", MailNo = "SF1", Origin = "a", Destination = "b", ReceiveAddress = ""
            };

            // ReceiveAddress is the only empty required value here, so the exception must name it
            // by its wire name, receiveAddress.
            Assert.Equal("receiveAddress", Assert.Throws<RayHasNoRequiredParametersException>(request.Validate).ParameterName);
        }

        [Fact]
        public void ParametersLeaveOutEmptyValuesAndKeepNamedOnes()
        {
            LogisticsTraceGetRequest request = new LogisticsTraceGetRequest { CpCode = "", MailNo = "SF1" };
            // The test expects the named mailNo, SF1, to win over this extra one with the same
            // name.
            request.AddOtherParameter("mailNo", "other");
            request.AddOtherParameter("extra", "1");

            var parameters = request.GetParameters();

            // An empty CpCode is left out entirely rather than sent as an empty value.
            Assert.False(parameters.ContainsKey("cpCode"));
            Assert.Equal("SF1", parameters["mailNo"]);
            Assert.Equal("1", parameters["extra"]);
        }

        [Fact]
        public void SenderAndReceiverTravelAsJsonWithPropertyNames()
        {
            LogisticsTraceSubscribeRequest request = new LogisticsTraceSubscribeRequest
            {
                CpCode = "SF",
                MailNo = "SF1",
                Sender = new LogisticsTraceSubscribeRequest.SenderDomain
                {
                    Tel = "138", Address = new LogisticsTraceSubscribeRequest.AddressDomain { Province = "广东省" }
                },
                Receiver = new LogisticsTraceSubscribeRequest.ReceiverDomain { Name = "李四" }
            };

            var parameters = request.GetParameters();

            // Sender and receiver are each a JSON string; the nested address becomes an object
            // under address.
            Assert.Equal("138", (string)JObject.Parse(parameters["sender"])["tel"]);
            Assert.Equal("广东省", (string)JObject.Parse(parameters["sender"])["address"]["province"]);
            Assert.Equal("李四", (string)JObject.Parse(parameters["receiver"])["name"]);
        }
    }
}
