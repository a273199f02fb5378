using Solelkalkylen.Business.CalculatorManagers;
using Solelkalkylen.Models;
using Solelkalkylen.Models.Result;

namespace Solelkalkylen.Business
{
    /// <summary>
    /// Builds the cash flow once from the given values and hands the same cash flow to all three
    /// result managers, so their results always describe one consistent calculation.
    /// </summary>
    public class CalculationManager
    {
        private readonly ProductionCostManager _productionCostManager;
        private readonly PaybackTimeManager _paybackTimeManager;
        private readonly RevenueInLifespanManager _revenueInLifespanManager;

        /// <summary>
        /// All the calculations that needs to be done are initialized here.
        /// </summary>
        /// <param name="calculatorValues"></param>
        public CalculationManager(CalculatorValues calculatorValues)
        {
            // The cash flow must be filled before any manager is created, because each manager
            // only reads from it.
            var cashFlowManager = new CashFlowManager(calculatorValues);
            var cashFlow = cashFlowManager.FillCashFlows();

            _productionCostManager = new ProductionCostManager(calculatorValues, cashFlow);
            _paybackTimeManager = new PaybackTimeManager(calculatorValues, cashFlow);
            _revenueInLifespanManager = new RevenueInLifespanManager(cashFlow);
        }
        /// <summary>
        /// This method starts the calculation process and returns the result.
        /// </summary>
        /// <returns>The the result from the calculation.</returns>
        public CalculationResult DoCalculate()
        {
            // Nothing is recomputed here, so calling this repeatedly gives results from the cash
            // flow built in the constructor.
            return new CalculationResult
            {
                EstimatedProductionCost = _productionCostManager.CalculateProductionCost(),
                PaybackTime = _paybackTimeManager.CalculatePaybackTime(),
                RevenueInLifespan = _revenueInLifespanManager.CalculateRevenueInLifespan()
            };
        }
    }
}
