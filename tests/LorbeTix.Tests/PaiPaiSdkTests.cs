/*
 * Tests the PaiPai client end to end against a one-shot local HTTP server, plus checks of the
 * parameters that requests build. Call points the static PaiPaiClient.ServerUrl at a loopback
 * HttpListener and runs Execute. Each test's answer callback checks the posted path and form
 * fields and returns the XML that the client then parses. Because ServerUrl is static and shared,
 * Call restores it afterwards. The parameter test builds requests and reads GetParameters without
 * any network.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using PaiPaiSdk;
using PaiPaiSdk.Request;
using PaiPaiSdk.Response;
using Xunit;

namespace LorbeTix.Tests
{
    public class PaiPaiSdkTests
    {
        // Serves one request on a free 127.0.0.1 port: hands the path and form fields to answer()
        // and sends back what it returns.
        static T Call<T>(ITopRequest<T> request, Func<string, Dictionary<string, string>, string> answer) where T : TopResponse
        {
            // Binding to port 0 makes the OS pick a free port; the probe is stopped at once so
            // HttpListener can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string prefix = "http://127.0.0.1:" + port + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            string shipped = null;
            try
            {
                // The server runs on its own task because Execute blocks until a reply arrives;
                // GetContext serves exactly one request.
                Task server = Task.Run(() =>
                {
                    HttpListenerContext ctx = listener.GetContext();
                    string body = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    Dictionary<string, string> form = new Dictionary<string, string>();
                    // The body is read as a URL-encoded form, so "sellerUin=10001&pageSize=20"
                    // gives form["sellerUin"] = "10001" and form["pageSize"] = "20".
                    foreach (string pair in body.Split('&'))
                    {
                        string[] kv = pair.Split('=');
                        form[Uri.UnescapeDataString(kv[0])] = Uri.UnescapeDataString(kv[1]);
                    }
                    byte[] data = Encoding.UTF8.GetBytes(answer(ctx.Request.Url.AbsolutePath, form));
                    ctx.Response.ContentType = "text/xml; charset=utf-8";
                    ctx.Response.OutputStream.Write(data, 0, data.Length);
                    ctx.Response.Close();
                });
                // The shipped URL is saved before the override, so the finally block restores it
                // even when Execute throws.
                shipped = PaiPaiClient.ServerUrl;
                PaiPaiClient.ServerUrl = prefix;
                // Tests look for these constructor values in the posted form: "appid" as
                // appOAuthID, "token1" as accessToken, and "appkey" as the signing key.
                T response = new PaiPaiClient("appid", "appkey", "10001", "token1").Execute(request);
                // Waiting after Execute rethrows, wrapped in an AggregateException, any exception
                // the answer callback raised on the server task, including failed assertions.
                server.Wait();
                return response;
            }
            finally
            {
                PaiPaiClient.ServerUrl = shipped;
                listener.Close();
            }
        }

        [Fact]
        public void ShopInfoGoesSignedToServerAndIsParsed()
        {
            ShopInfoGetRequest request = new ShopInfoGetRequest { SellerUin = "10001" };
            ShopInfoGetResponse response = Call(request, (path, form) =>
            {
                Assert.Equal("/shop/getShopInfo.xhtml", path);
                Assert.Equal("appid", form["appOAuthID"]);
                Assert.Equal("token1", form["accessToken"]);
                Assert.False(form.ContainsKey("url"));
                Assert.Equal(PaiPaiClient.Sign("POST", path, form, "appkey"), form["sign"]);
                // Signing the same form with another key must give a different sign, so the key
                // really enters the signature.
                Assert.NotEqual(PaiPaiClient.Sign("POST", path, form, "otherkey"), form["sign"]);
                // Echoing sellerUin into the shop name proves the request field reached the server
                // and the parsed value came from this reply.
                return "<?xml version=\"1.0\" encoding=\"utf-8\"?><getShopInfo><errorCode>0</errorCode>"
                    + "<shopName>店" + form["sellerUin"] + "</shopName><goodEval>98</goodEval></getShopInfo>";
            });
            Assert.False(response.IsError);
            Assert.Equal("店10001", response.ShopInfo.ShopName);
            Assert.Equal(98, response.ShopInfo.GoodEval);
        }

        [Fact]
        public void ItemAndAddressRequestsSendWhatIsSet()
        {
            Assert.Equal("true", new GoodDetailGetRequest { ItemCode = "I1", NeedExtendInfo = true }.GetParameters()["needExtendInfo"]);
            // 只改备注：价格、库存不设就不发
            IDictionary<string, string> stock = new ModifyGoodStockGetRequest { ItemCode = "I1", StockAttr = "颜色:红色", StockRemark = "备注" }.GetParameters();
            // Both stock fields must be missing from the parameters when only the remark is
            // changed.
            Assert.False(stock.ContainsKey("stockPrice") || stock.ContainsKey("stockCount"));
            // 3000000000 is above int.MaxValue (2147483647), so this checks that the value is
            // written out without overflow or a sign change.
            Assert.Equal("3000000000", new ReceiverAddressListGetRequest { BuyerUin = 3000000000 }.GetParameters()["buyerUin"]);
        }

        [Fact]
        public void ErrorReplyIsReadAsError()
        {
            DealListGetRequest request = new DealListGetRequest { SellerUin = "10001", PageIndex = 1, PageSize = 20 };
            // The error reply uses a generic Response root; a non-zero errorCode is enough for
            // IsError, and the message echoes the token.
            DealListGetResponse response = Call(request, (path, form) =>
                "<Response><errorCode>1001</errorCode><errorMessage>token " + form["accessToken"] + " expired</errorMessage></Response>");
            Assert.True(response.IsError);
            Assert.Equal("token token1 expired", response.ErrorMessage);
        }
    }
}
