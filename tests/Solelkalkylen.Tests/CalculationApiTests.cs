/*
 * Drives the calculation service end to end without a network: each test builds an in-memory
 * server from the same Web API registration the application uses, then sends real HTTP messages
 * through it. One test checks a posted simple case against hand-worked figures. One reads the
 * sample calculation with a browser-style Accept header. One posts a body without HiddenValues and
 * then reads the log file for the error entry. One checks the CORS headers on a preflight and on
 * the POST that follows it.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Threading.Tasks;
using Newtonsoft.Json;
using System.Web.Http;
using Solelkalkylen.Models.Result;
using Xunit;

namespace Solelkalkylen.Tests
{
    /// <summary>
    /// The service's jobs, through the configuration that Application_Start builds with WebApiConfig.Register.
    /// </summary>
    public class CalculationApiTests
    {
        /// <summary>
        /// The host is never contacted, because requests only travel through the in-memory
        /// HttpServer, which routes them by path.
        /// </summary>
        private const string BaseUrl = "http://localhost/api/Calculation/";

        /// <summary>
        /// A fresh configuration on each call keeps tests from sharing handlers or formatters, and
        /// the HttpServer passed as the client's handler is disposed together with the client.
        /// </summary>
        private static HttpClient CreateClient()
        {
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            return new HttpClient(new HttpServer(config));
        }

        private static async Task<CalculationResult> Post(object body)
        {
            using (var client = CreateClient())
            {
                var response = await client.PostAsJsonAsync(BaseUrl + "PostCalculateResult", body);
                // A failed calculation also answers 200 with HasError set, so this check passes
                // for error results too.
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                return await response.Content.ReadAsAsync<CalculationResult>();
            }
        }

        [Fact]
        public async Task PostedCase_AnswersProductionCostPaybackTimeAndRevenue()
        {
            // 1 kW giving 1000 kWh a year for 10 years, all used at 1 kr/kWh, no interest: 10 000 kr revenue
            // against 10 000 kr investment (8 000 kr with 20 % aid).
            var result = await Post(Cases.Simple());

            Assert.False(result.HasError);
            // 10 000 kr spread over 10 × 1 000 kWh gives 1.0 kr/kWh, and with 20 % aid 8 000 kr
            // gives 0.8. Payback is 10 000 / 1 000 kr a year = 10 years, or 8 with aid.
            Assert.Equal(1.0, result.EstimatedProductionCost.EstimatedProductionCostWithoutAid, 6);
            Assert.Equal(0.8, result.EstimatedProductionCost.EstimatedProductionCostWithInvestmentAid, 6);
            Assert.Equal(10, result.PaybackTime.PaybackTimeWithoutAid);
            Assert.Equal(8, result.PaybackTime.PaybackTimeWithInvestmentAid);
            Assert.Equal(10000, result.RevenueInLifespan.OwnElectricityUsedSum);
            Assert.Equal(100, result.RevenueInLifespan.OwnedElectricityPercent);
            Assert.Equal(10000, result.RevenueInLifespan.RevenueTotalSum);
        }

        [Fact]
        public async Task SampleCalculation_AnswersJsonToABrowser()
        {
            using (var client = CreateClient())
            {
                var request = new HttpRequestMessage(HttpMethod.Get, BaseUrl + "CalculateResultTest");
                // The answer keeps the text/html media type that was asked for, yet its body is
                // JSON, so it is parsed with JsonConvert rather than ReadAsAsync.
                request.Headers.Accept.ParseAdd("text/html");
                var response = await client.SendAsync(request);
                Assert.Equal("text/html", response.Content.Headers.ContentType.MediaType);
                var result = JsonConvert.DeserializeObject<CalculationResult>(await response.Content.ReadAsStringAsync());

                // 4 kW at 99.9 % availability, 900 kWh/kW, 0.3 % degradation, 3 % interest over 30 years:
                // half of the discounted energy used at 1.4 kr/kWh, all of it at 0.005 kr/kWh for origin guarantees.
                Assert.False(result.HasError);
                Assert.Equal(47567, result.RevenueInLifespan.OwnElectricityUsedSum);
                Assert.Equal(340, result.RevenueInLifespan.GuaranteeOfOriginSum);
            }
        }

        [Fact]
        public async Task BodyWithoutHiddenValues_AnswersErrorAndLogsThePostedValues()
        {
            var result = await Post(new { UserValues = new { } });

            // The body binds, but the missing HiddenValues make the calculation fail, and the
            // controller answers a fixed message and no figures instead of an error status.
            Assert.True(result.HasError);
            Assert.Equal("Något gick fel, var vänlig försök igen senare eller kontakta ansvarig för hjälp om felet kvarstår.", result.ErrorMessage);
            Assert.Null(result.EstimatedProductionCost);

            var logFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "App_Data", "Logs", "Solelkalkylen.log");
            // FileShare.ReadWrite lets the file open while the logger may still hold it for
            // writing, and Contains over the whole file tolerates entries left by earlier runs.
            using (var reader = new StreamReader(new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                // The logged values are the bound model serialized with its null members, not the
                // raw request body.
                Assert.Contains("ERROR Solelkalkylen.Controllers.CalculationController - Error at http post in CalculationController with these CalculatorValues: {\"UserValues\":{\"Presuppositions\":null,\"AdvancedAssumptions\":null},\"HiddenValues\":null}", reader.ReadToEnd());
            }
        }

        [Fact]
        public async Task CrossOriginPreflightAndPost_GetCorsHeaders()
        {
            using (var client = CreateClient())
            {
                var preflight = new HttpRequestMessage(HttpMethod.Options, BaseUrl + "PostCalculateResult");
                preflight.Headers.Add("Origin", "http://example.test");
                preflight.Headers.Add("Access-Control-Request-Method", "POST");
                preflight.Headers.Add("Access-Control-Request-Headers", "content-type");
                var preflightResponse = await client.SendAsync(preflight);
                Assert.Equal(HttpStatusCode.OK, preflightResponse.StatusCode);
                // The preflight answers 200 with "*" for the origin and echoes back the requested
                // method and headers.
                Assert.Equal(new[] { "*" }, preflightResponse.Headers.GetValues("Access-Control-Allow-Origin"));
                Assert.Equal(new[] { "POST" }, preflightResponse.Headers.GetValues("Access-Control-Allow-Methods"));
                Assert.Equal(new[] { "content-type" }, preflightResponse.Headers.GetValues("Access-Control-Allow-Headers"));

                var post = new HttpRequestMessage(HttpMethod.Post, BaseUrl + "PostCalculateResult") { Content = new ObjectContent<object>(Cases.Simple(), new JsonMediaTypeFormatter()) };
                post.Headers.Add("Origin", "http://example.test");
                var postResponse = await client.SendAsync(post);
                // The real POST carries the same "*" origin header and still returns a computed
                // result.
                Assert.Equal(new[] { "*" }, postResponse.Headers.GetValues("Access-Control-Allow-Origin"));
                Assert.False((await postResponse.Content.ReadAsAsync<CalculationResult>()).HasError);
            }
        }
    }
}
