using System;
using System.Linq;
using Solelkalkylen.Models;
using Solelkalkylen.Models.CashFlows;
using Solelkalkylen.Models.Result;
using log4net;

namespace Solelkalkylen.Business.CalculatorManagers
{
    /// <summary>
    /// Payback time is derived from how many years the accumulated present-value result stays
    /// negative, and it is capped at EconomicLifespan + 1.
    /// </summary>
    public class PaybackTimeManager
    {
        private readonly ILog _logManager = LogManager.GetLogger(typeof(PaybackTimeManager));

        private readonly CalculatorValues _calculatorValues;
        private readonly CashFlow _cashFlow;
        /// <summary>
        /// Calculates the payback time with and without investment aid.
        /// </summary>
        /// <param name="calculatorValues"></param>
        /// <param name="cashFlow"></param>
        public PaybackTimeManager(CalculatorValues calculatorValues, CashFlow cashFlow)
        {
            _calculatorValues = calculatorValues;
            _cashFlow = cashFlow;
        }
        /// <summary>
        /// Does the calculation both with and without investment aid and returns the result.
        /// </summary>
        /// <returns>The payback time with and without investment aid.</returns>
        public PaybackTime CalculatePaybackTime()
        {
            try
            {
                // Both variants read the same cash flow. An inner failure is logged there and
                // logged again here before it is rethrown.
                return new PaybackTime
                {
                    PaybackTimeWithoutAid = CalculatePaybackTimeWithoutAid(),
                    PaybackTimeWithInvestmentAid = CalculatePaybackTimeWithInvestmentAid()
                };
            }
            catch (Exception ex)
            {
                _logManager.Error("Error in PaybackTimeManager.CalculatePaybackTime()", ex);
                throw;
            }
            
        }
        /// <summary>
        /// Calculates the payback time based on the value on the payback time without calculating investment aid..
        /// </summary>
        /// <returns>Payback time in years.</returns>
        private int CalculatePaybackTimeWithoutAid()
        {
            try
            {
                // Skip(1) leaves out the first result entry, year 0, which is not counted as a
                // payback year. This counts every later negative year rather than finding the
                // first crossing, so a year that falls back below zero is counted too.
                var accumulatedResultBelowZeroCount = _cashFlow.ResultPresentValues.ResultValues
                .Skip(1)
                .Count(x => x.AccumulatedWithoutAid < 0);

                return CalculateGeneralPaybackTime(accumulatedResultBelowZeroCount);
            }
            catch (Exception ex)
            {
                _logManager.Error("Error in PaybackTimeManager.CalculatePaybackTimeWithoutAid()", ex);
                throw;
            }
        }
        /// <summary>
        /// Calculates the payback time based on the value on the payback time including calculating investment aid..
        /// </summary>
        /// <returns>Payback time in years.</returns>
        private int CalculatePaybackTimeWithInvestmentAid()
        {
            try
            {
                // Same counting as without aid, but on the accumulated result that includes the
                // investment aid.
                var accumulatedResultBelowZeroCount = _cashFlow.ResultPresentValues.ResultValues
                .Skip(1)
                .Count(x => x.AccumulatedWithInvestmentAid < 0);

                return CalculateGeneralPaybackTime(accumulatedResultBelowZeroCount);
            }
            catch (Exception ex)
            {
                _logManager.Error("Error in PaybackTimeManager.CalculatePaybackTimeWithInvestmentAid()", ex);
                throw;
            }
        }
        /// <summary>
        /// General method for calculating the payback time.
        /// </summary>
        /// <param name="accumulatedResultBelowZeroCount"></param>
        /// <returns>Payback time in years.</returns>
        private int CalculateGeneralPaybackTime(int accumulatedResultBelowZeroCount)
        {
            int paybackTime;
            // One year is added to the count of negative years, e.g. 11 negative years give a
            // payback time of 12. When the count reaches EconomicLifespan the result becomes
            // EconomicLifespan + 1, e.g. 31 for a 30 year lifespan, which is beyond the lifespan
            // and marks that there is no payback within it.
            if (accumulatedResultBelowZeroCount < _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
            {
                paybackTime = accumulatedResultBelowZeroCount + 1;
            }
            else
            {
                paybackTime = _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan + 1;
            }
            return paybackTime;
        }
    }
}
