/*
 * Exposes the calculation over HTTP with CORS open to any origin. The GET action runs fixed test
 * values through the same handler as POST. That handler builds a CalculationManager for the posted
 * values and returns its result.
 */
using System;
using System.Web.Http;
using System.Web.Script.Serialization;
using Solelkalkylen.Business;
using Solelkalkylen.Models;
using Solelkalkylen.Models.Result;
using log4net;
using System.Web.Http.Cors;

namespace Solelkalkylen.Controllers
{
    public class CalculationController : ApiController
    {
        private readonly ILog _logManager = LogManager.GetLogger(typeof(CalculationController));

        [HttpGet]
        [EnableCors(origins: "*", headers: "*", methods: "*")]
        public CalculationResult CalculateResultTest()
        {
            var testObject = TestObjectFactory.GetTestCalculatorValues();
            return PostCalculateResult(testObject);
        }

        [HttpPost]
        [EnableCors(origins: "*", headers: "*", methods: "*")]
        public CalculationResult PostCalculateResult(CalculatorValues calculatorValues)
        {
            try
            {
                var calculationManager = new CalculationManager(calculatorValues);
                var calculationResult = calculationManager.DoCalculate();
                return calculationResult;
            }
            catch (Exception e)
            {
                // Any failure becomes a normal response. The input is serialized to JSON for the
                // log, and the client gets HasError with a fixed Swedish message while the result
                // objects stay null.
                var jss = new JavaScriptSerializer();
                var preparedCalculatorValues = jss.Serialize(calculatorValues);
                _logManager.Error($"Error at http post in CalculationController with these CalculatorValues: {preparedCalculatorValues}", e);

                var result = new CalculationResult
                {
                    HasError = true,
                    ErrorMessage = "Något gick fel, var vänlig försök igen senare eller kontakta ansvarig för hjälp om felet kvarstår."
                };

                return result;
            }
        }
    }
}
