/*
 * Turns the shared cash flow into an estimated production cost per unit of energy, once from the
 * investment sum without aid and once from the sum with investment aid. Each variant divides its
 * investment sum by installed effect to get a cost per kW. The shared CalculateProductionCost then
 * adds the discounted operation and maintenance annuity, subtracts the discounted scrap value, and
 * divides by the discounted energy per kW. The cash flow must already be filled, as
 * CalculationManager does before building this class. The fields are only read, so the two
 * variants do not depend on each other's order.
 */
using System;
using Solelkalkylen.Models;
using Solelkalkylen.Models.CashFlows;
using Solelkalkylen.Models.Result;
using log4net;

namespace Solelkalkylen.Business.CalculatorManagers
{
    public class ProductionCostManager
    {
        private readonly ILog _logManager = LogManager.GetLogger(typeof(CalculationManager));

        private readonly FormulaManager _formulaManager;
        private readonly CalculatorValues _calculatorValues;
        private readonly CashFlow _cashFlow;
        /// <summary>
        /// ProductionCostManager for calculating the production cost and setting necessary variables.
        /// </summary>
        /// <param name="calculatorValues">The calculator values.</param>
        /// <param name="cashFlow">The cashflow to use in the calculation.</param>
        public ProductionCostManager(CalculatorValues calculatorValues, CashFlow cashFlow)
        {
            // Created per instance; its PV method supplies the annuity present value used by
            // CalculateProductionCost.
            _formulaManager = new FormulaManager();
            _calculatorValues = calculatorValues;
            _cashFlow = cashFlow;
        }

        /// <summary>
        /// Calculates the production cost.
        /// </summary>
        /// <returns>The production cost.</returns>
        public EstimatedProductionCost CalculateProductionCost()
        {
            try
            {
                // Both variants share the same annuity, scrap and energy terms and differ only in
                // the investment sum they pass in.
                return new EstimatedProductionCost
                {
                    EstimatedProductionCostWithoutAid = CalculateProductionCostWithoutAid(),
                    EstimatedProductionCostWithInvestmentAid = CalculateProductionCostWithInvestmentAid()
                };
            }
            catch (Exception ex)
            {
                _logManager.Error("Error in ProductionCostManager.CalculateProductionCost()", ex);
                // A bare throw rethrows the same exception with its original stack trace after
                // logging.
                throw;
            }
        }
        /// <summary>
        /// Calculates the production cost without investment aid.
        /// </summary>
        /// <returns></returns>
        private double CalculateProductionCostWithoutAid()
        {
            try
            {
                // Negated so that an investment sum held as a negative cash flow becomes a
                // positive cost per kW. With InstalledEffect 0 this double division yields
                // infinity or NaN instead of throwing.
                var operatingCost = -(_cashFlow.InvestmentPresentValues.InvestmentWithoutAidSum/_calculatorValues.HiddenValues.InstalledEffect);

                return CalculateProductionCost(operatingCost);
            }
            catch (Exception ex)
            {
                _logManager.Error("Error in ProductionCostManager.CalculateProductionCostWithoutAid()", ex);
                throw;
            }
            
        }
        /// <summary>
        /// Calculates the production cost with investment aid.
        /// </summary>
        /// <returns>The production cost.</returns>
        private double CalculateProductionCostWithInvestmentAid()
        {
            try
            {
                // Same as the variant without aid, but it reads the investment sum that includes
                // investment aid.
                var operatingCost = -(_cashFlow.InvestmentPresentValues.InvestmentWithInvestmentAidSum/_calculatorValues.HiddenValues.InstalledEffect);

                return CalculateProductionCost(operatingCost);
            }
            catch (Exception ex)
            {
                _logManager.Error("Error in ProductionCostManager.CalculateProductionCostWithInvestmentAid()", ex);
                throw;
            }
        }
        /// <summary>
        /// Calculates the production cost
        /// </summary>
        /// <param name="operatingCost">Estimated operating cost.</param>
        /// <returns>The production cost.</returns>
        private double CalculateProductionCost(double operatingCost)
        {
            try
            {
                // Yearly fixed plus variable operating cost per kW. When both are 0, as in the
                // test values, this and the annuity below add nothing.
                var operationAndMaintenanceCost = (_calculatorValues.HiddenValues.AnnualFixedOperatingCost + _calculatorValues.HiddenValues.AnnualVariableOperatingCosts) / _calculatorValues.HiddenValues.InstalledEffect;
                // Present value of paying that per-kW cost every year of the economic lifespan at
                // the interest rate, with no future value. The cost is passed negated as the
                // payment.
                var presentValueMaintenanceCostAnnuity = _formulaManager.PV(_calculatorValues.UserValues.Presuppositions.Interest, _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan, -operationAndMaintenanceCost, 0);

                // Growth factor over the whole lifespan, e.g. 1.03^30 ≈ 2.427 for 3 % over 30
                // years. Dividing by it discounts the end-of-life value back to today.
                var discountFromPresentValue = Math.Pow(1 + _calculatorValues.UserValues.Presuppositions.Interest, _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan);
                // Residual value minus demolition cost, discounted and per kW. A demolition cost
                // above the residual value makes this negative, so subtracting it raises the
                // production cost.
                var presentValueScrapValue = ((_calculatorValues.HiddenValues.ResidualValue - _calculatorValues.HiddenValues.DemolitionCost) / discountFromPresentValue) / _calculatorValues.HiddenValues.InstalledEffect;

                // Discounted costs per kW over discounted energy per kW, so InstalledEffect
                // cancels. For example, investment 72000 with no other costs and energy present
                // value sum 100000 gives (72000/4) / (100000/4) = 0.72 per unit of energy. Year 0
                // adds no energy, since its present value is 0.
                var productionCost = (operatingCost + presentValueMaintenanceCostAnnuity - presentValueScrapValue)
                            / (_cashFlow.EnergyProduction.EnergyPresentValueSum / _calculatorValues.HiddenValues.InstalledEffect);
                return productionCost;
            }
            catch (Exception ex)
            {
                _logManager.Error($"Error in ProductionCostManager.CalculateProductionCost(double operatingCost). Using operatingCost: {operatingCost}", ex);
                throw;
            }
        }
    }
}
