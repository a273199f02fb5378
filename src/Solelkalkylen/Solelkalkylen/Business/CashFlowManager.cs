/*
 * Builds the year-by-year cash flow for one set of calculator values. FillCashFlows creates a
 * fresh CashFlow and passes it by ref to the investment, revenue and result managers. For each
 * year from 0 to 50 it then appends energy production, three present values and three cash flows
 * to that object's lists. A failure is logged with the failing year, rethrown, and logged again by
 * the outer handler.
 */
using log4net;
using Solelkalkylen.Business.CalculatorManagers.CashFlowManagers;
using Solelkalkylen.Models;
using Solelkalkylen.Models.CashFlows;
using System;

namespace Solelkalkylen.Business
{
    public class CashFlowManager
    {
        private CashFlow _cashFlows;
        private readonly CalculatorValues _calculatorValues;
        private readonly ILog _logManager = LogManager.GetLogger(typeof(CashFlowManager));

        public CashFlowManager(CalculatorValues calculatorValues)
        {
            _calculatorValues = calculatorValues;
        }

        public CashFlow FillCashFlows()
        {
            try
            {
                // The loop bound is inclusive, so every list ends with 51 entries, one for each
                // year from 0 through 50.
                var loopYears = 50;
                _cashFlows = new CashFlow();

                var energyProductionManager = new EnergyProductionManager(_calculatorValues);
                // These three receive the same CashFlow by ref, so they can reach the lists while
                // the loop fills them; keep the per-year append order unless their use of it is
                // checked.
                var investmentManager = new InvestmentManager(_calculatorValues, ref _cashFlows);
                var revenueManager = new RevenueManager(_calculatorValues, ref _cashFlows);
                var resultManager = new ResultManager(_calculatorValues, ref _cashFlows);

                for (var i = 0; i <= loopYears; i++)
                {
                    try
                    {
                        _cashFlows.EnergyProduction.EnergyProductionItems.Add(energyProductionManager.CalculateEnergyProduction(i));

                        _cashFlows.InvestmentPresentValues.InvestmentValues.Add(investmentManager.CalculateInvestmentPresentValue(i));
                        _cashFlows.RevenuePresentValues.RevenueValues.Add(revenueManager.CalculateRevenuePresentValue(i));
                        _cashFlows.ResultPresentValues.ResultValues.Add(resultManager.CalculateResultPresentValue(i));

                        _cashFlows.InvestmentCashFlow.InvestmentValues.Add(investmentManager.CalculateInvestmentCashFlow(i));
                        _cashFlows.RevenueCashFlow.RevenueValues.Add(revenueManager.CalculateRevenueCashFlow(i));
                        _cashFlows.ResultCashFlow.ResultValues.Add(resultManager.CalculateResultCashFlow(i));
                    }
                    catch (Exception e)
                    {
                        _logManager.Error(
                            $"Error in CashFlowManager.FillCashFlows().In the each-loop, year = {i}.", e);
                        // A bare throw keeps the original stack trace.
                        throw;
                    }
                }
                return _cashFlows;
            }
            catch (Exception e)
            {
                _logManager.Error($"Error in CashFlowManager.FillCashFlows().", e);
                throw;
            }
        }
    }
}
