/*
 * For each mail number after the first three arguments, this asks the service which couriers the
 * number matches. It then uses the first courier's cpCode for the trace, search, H5 link, map link
 * and subscription calls, and prints each result. All calls go through one client. Refused prints
 * the code and message of a refused call so that call's output is skipped. A number that is
 * refused at discernment, or that matches no courier, skips all later calls. The origin,
 * destination, names, phones and addresses sent are fixed in the code, not taken from the
 * arguments.
 */
using System;
using System.Linq;
using ZaldaTor;
using ZaldaTor.Request;
using ZaldaTor.Response;

namespace Example
{
    /// <summary>
    /// Runs every call of the library for each mail number given:
    /// Example SERVICE_URL APP_KEY APP_SECRET MAIL_NO [MAIL_NO ...]
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The first three arguments are the service URL, app key and app secret; with fewer
            // than three arguments this line throws IndexOutOfRangeException before any call is
            // made.
            IRayClient client = new DefaultRayClient(args[0], args[1], args[2]);
            foreach (string mailNo in args.Skip(3))
            {
                Console.WriteLine("== " + mailNo);
                LogisticsMailDiscernResponse discern = client.Excecute(new LogisticsMailDiscernRequest { MailNo = mailNo });
                // The || stops before Count when the call is refused, since a refused answer
                // carries only code and msg and its list can be null.
                if (Refused("discern", discern) || discern.ExpressCompanyList.Count == 0)
                {
                    continue;
                }
                foreach (LogisticsMailDiscernResponse.ExpressCompanyDomain company in discern.ExpressCompanyList)
                {
                    Console.WriteLine("discern: " + company.CpCode + " " + company.CompanyName);
                }

                // Only the first matched courier is used for the later calls: a number that
                // matches ZTO and then STO is traced and subscribed as ZTO only.
                string cpCode = discern.ExpressCompanyList[0].CpCode;
                LogisticsTraceGetResponse trace = client.Excecute(new LogisticsTraceGetRequest { CpCode = cpCode, MailNo = mailNo });
                if (!Refused("trace.get", trace))
                {
                    LogisticsTraceGetResponse.LogisticsTraceDomain t = trace.LogisticsTrace;
                    Console.WriteLine("trace.get: " + t.LogisticsCompanyName + " " + t.LogisticsStatus + " " + t.LogisticsStatusDesc
                        + ", last " + t.TheLastTime + " " + t.TheLastMessage);
                    foreach (LogisticsTraceGetResponse.LogisticsTraceDomain.LogisticsTraceDetailDomain line in t.LogisticsTraceDetailList)
                    {
                        // Time is Unix milliseconds and is shifted to UTC+8 before formatting, so
                        // a Time of 0 prints as 1970-01-01 08:00.
                        Console.WriteLine("  " + DateTimeOffset.FromUnixTimeMilliseconds(line.Time).ToOffset(TimeSpan.FromHours(8)).ToString("yyyy-MM-dd HH:mm")
                            + " " + line.LogisticsStatus + " " + line.Desc);
                    }
                }

                // Search prints only a summary: the status text, the count of detail lines and the
                // newest message.
                LogisticsTraceSearchResponse search = client.Excecute(new LogisticsTraceSearchRequest { CpCode = cpCode, MailNo = mailNo });
                if (!Refused("trace.search", search))
                {
                    Console.WriteLine("trace.search: " + search.LogisticsTrace.LogisticsStatusDesc + ", "
                        + search.LogisticsTrace.LogisticsTraceDetailList.Count + " lines, last " + search.LogisticsTrace.TheLastMessage);
                }

                LogisticsTraceH5GetResponse h5 = client.Excecute(new LogisticsTraceH5GetRequest { CpCode = cpCode, MailNo = mailNo });
                if (!Refused("trace.h5.get", h5))
                {
                    Console.WriteLine("trace.h5.get: " + h5.TraceH5);
                }

                LogisticsTraceMapGetResponse map = client.Excecute(new LogisticsTraceMapGetRequest
                {
                    CpCode = cpCode,
                    MailNo = mailNo,
                    Origin = "广东省,深圳市,南山区",
                    Destination = "广东省,广州市,天河区",
                    ReceiveAddress = "天河路385号"
                });
                if (!Refused("trace.map.get", map))
                {
                    Console.WriteLine("trace.map.get: " + map.TraceMapR);
                }

                LogisticsTraceSubscribeRequest.AddressDomain from = new LogisticsTraceSubscribeRequest.AddressDomain
                {
                    Province = "广东省", City = "深圳市", District = "南山区", Address = "科技园南路1号"
                };
                LogisticsTraceSubscribeRequest.AddressDomain to = new LogisticsTraceSubscribeRequest.AddressDomain
                {
                    Province = "广东省", City = "广州市", District = "天河区", Address = "天河路385号"
                };
                // The sender and receiver carry the two fixed addresses built above.
                LogisticsTraceSubscribeResponse subscribe = client.Excecute(new LogisticsTraceSubscribeRequest
                {
                    CpCode = cpCode,
                    MailNo = mailNo,
                    Sender = new LogisticsTraceSubscribeRequest.SenderDomain { Name = "张三", Tel = "13800000000", Address = from },
                    Receiver = new LogisticsTraceSubscribeRequest.ReceiverDomain { Name = "李四", Tel = "13900000000", Address = to }
                });
                if (!Refused("trace.subscribe", subscribe))
                {
                    Console.WriteLine("trace.subscribe: accepted");
                }
            }
        }

        /// <summary>
        /// Prints only when the call was refused, and returns IsError, which is true when the
        /// answer's Code is non-empty; a null response throws NullReferenceException here.
        /// </summary>
        private static bool Refused(string call, RayResponse response)
        {
            if (response.IsError)
            {
                Console.WriteLine(call + ": refused " + response.Code + " " + response.Msg);
            }
            return response.IsError;
        }
    }
}
