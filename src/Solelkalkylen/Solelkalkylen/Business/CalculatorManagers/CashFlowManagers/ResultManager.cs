/*
 * Turns each year's investment and revenue rows into a net annual sum and a running total, once
 * from the discounted lists and once from the undiscounted ones, each with and without investment
 * aid. The two methods returning Result create a new one and fill it through the matching pair of
 * helpers. The helpers index the CashFlow lists by year, so that year's investment and revenue
 * rows must already exist. For years above 0 the previous year's Result must already be stored, so
 * callers compute years in ascending order. Failures are logged and rethrown.
 */
using Solelkalkylen.Business.Extensions;
using Solelkalkylen.Models;
using Solelkalkylen.Models.CashFlows;
using System;

namespace Solelkalkylen.Business.CalculatorManagers.CashFlowManagers
{
    public class ResultManager
    {
        /// <summary>
        /// Source of every input row and also of the previous year's result, which is read back to
        /// extend the running totals.
        /// </summary>
        private readonly Models.CashFlows.CashFlow _cashFlows;
        private readonly CalculatorValues _calculatorValues;
        private readonly log4net.ILog _logManager = log4net.LogManager.GetLogger(typeof(ResultManager));

        public ResultManager(CalculatorValues calculatorValues, ref Models.CashFlows.CashFlow cashFlows)
        {
            _calculatorValues = calculatorValues;
            _cashFlows = cashFlows;
        }

        /// <summary>
        /// Builds the discounted result for one year; the without-aid and with-aid helpers write
        /// separate fields and keep separate running totals.
        /// </summary>
        public Result CalculateResultPresentValue(int year)
        {
            try
            {
                Result resultPresentValue = new Result();
                CalculateResultPresentValueWithoutAid(year, ref resultPresentValue);
                CalculateResultPresentValueWithInvestmentAid(year, ref resultPresentValue);

                return resultPresentValue;
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.ResultManager.CalculateResultPresentValue(int year). year = {0}", year), e);
                throw;
            }            
        }

        /// <summary>
        /// The annual sum adds the without-aid investment, the annual costs and all six revenue
        /// items for the year. Example: year 0 with investment -160000 and an empty revenue row
        /// gives -160000; year 1 with costs -1442 and revenue 9000 gives 7558.
        /// </summary>
        public void CalculateResultPresentValueWithoutAid(int year, ref Result resultPresentValue)
        {
            try
            {
                double annualSum = _cashFlows.InvestmentPresentValues.InvestmentValues[year].InvestmentWithoutAid
                                + _cashFlows.InvestmentPresentValues.InvestmentValues[year].AnnualCosts
                                + _cashFlows.RevenuePresentValues.RevenueValues[year].OwnElectricityUsed
                                + _cashFlows.RevenuePresentValues.RevenueValues[year].SoldElectricity
                                + _cashFlows.RevenuePresentValues.RevenueValues[year].CompensationGridOwner
                                + _cashFlows.RevenuePresentValues.RevenueValues[year].ElectricityCertificate
                                + _cashFlows.RevenuePresentValues.RevenueValues[year].GuaranteesOfOrigin
                                + _cashFlows.RevenuePresentValues.RevenueValues[year].TaxReduction;

                resultPresentValue.AnnualSumWithoutAid = annualSum.ToInt();

                // Years past EconomicLifespan get an accumulated value of 0 instead of carrying
                // the total forward.
                double accumulated = 0;
                if (year == 0)
                {
                    accumulated = annualSum;
                }
                else if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    // Adds to the stored, already rounded total of the previous year, so rounding
                    // happens once per year: -160000 + 7558 = -152442.
                    // ResultPresentValues.ResultValues[year - 1] must exist.
                    accumulated = _cashFlows.ResultPresentValues.ResultValues[year - 1].AccumulatedWithoutAid + annualSum;
                }

                resultPresentValue.AccumulatedWithoutAid = accumulated.ToInt();
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.ResultManager.CalculateResultPresentValueWithoutAid(int year, ref Result resultPresentValue). year = {0}, resultPresentValue = {1}", year, resultPresentValue.ToJson()), e);
                throw;
            }            
        }

        /// <summary>
        /// Same as the without-aid helper, but it starts from InvestmentWithInvestmentAid and
        /// chains through AccumulatedWithInvestmentAid, so the two totals never mix.
        /// </summary>
        public void CalculateResultPresentValueWithInvestmentAid(int year, ref Result resultPresentValue)
        {
            try
            {
                double annualSum = _cashFlows.InvestmentPresentValues.InvestmentValues[year].InvestmentWithInvestmentAid
                                + _cashFlows.InvestmentPresentValues.InvestmentValues[year].AnnualCosts
                                + _cashFlows.RevenuePresentValues.RevenueValues[year].OwnElectricityUsed
                                + _cashFlows.RevenuePresentValues.RevenueValues[year].SoldElectricity
                                + _cashFlows.RevenuePresentValues.RevenueValues[year].CompensationGridOwner
                                + _cashFlows.RevenuePresentValues.RevenueValues[year].ElectricityCertificate
                                + _cashFlows.RevenuePresentValues.RevenueValues[year].GuaranteesOfOrigin
                                + _cashFlows.RevenuePresentValues.RevenueValues[year].TaxReduction;

                resultPresentValue.AnnualSumWithInvestmentAid = annualSum.ToInt();

                double accumulated = 0;
                if (year == 0)
                {
                    accumulated = annualSum;
                }
                else if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    // Extends the with-aid total, e.g. -130000 + 7558 = -122442 in year 1.
                    accumulated = _cashFlows.ResultPresentValues.ResultValues[year - 1].AccumulatedWithInvestmentAid + annualSum;
                }

                resultPresentValue.AccumulatedWithInvestmentAid = accumulated.ToInt();
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.ResultManager.CalculateResultPresentValueWithInvestmentAid(int year, ref Result resultPresentValue). year = {0}, resultPresentValue = {1}", year, resultPresentValue.ToJson()), e);
                throw;
            }            
        }

        /// <summary>
        /// Builds the undiscounted result for one year from InvestmentCashFlow and RevenueCashFlow,
        /// chaining totals through ResultCashFlow.
        /// </summary>
        public Result CalculateResultCashFlow(int year)
        {
            try
            {
                Result resultCashFlow = new Result();
                CalculateResultCashflowWithoutAid(year, ref resultCashFlow);
                CalculateResultCashflowWithInvestmentAid(year, ref resultCashFlow);

                return resultCashFlow;
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.ResultManager.CalculateResultCashFlow(int year). year = {0}", year), e);
                throw;
            }         
        }
                
        public void CalculateResultCashflowWithoutAid(int year, ref Result resultCashFlow)
        {
            try
            {
                // Same sum as the discounted version but over undiscounted rows, e.g. -160000 in
                // year 0 and -1500 + 9200 = 7700 in year 1.
                double annualSum = _cashFlows.InvestmentCashFlow.InvestmentValues[year].InvestmentWithoutAid
                                + _cashFlows.InvestmentCashFlow.InvestmentValues[year].AnnualCosts
                                + _cashFlows.RevenueCashFlow.RevenueValues[year].OwnElectricityUsed
                                + _cashFlows.RevenueCashFlow.RevenueValues[year].SoldElectricity
                                + _cashFlows.RevenueCashFlow.RevenueValues[year].CompensationGridOwner
                                + _cashFlows.RevenueCashFlow.RevenueValues[year].ElectricityCertificate
                                + _cashFlows.RevenueCashFlow.RevenueValues[year].GuaranteesOfOrigin
                                + _cashFlows.RevenueCashFlow.RevenueValues[year].TaxReduction;

                resultCashFlow.AnnualSumWithoutAid = annualSum.ToInt();

                // As in the discounted path, years past the lifespan get 0, and later years need
                // ResultCashFlow.ResultValues[year - 1] stored first.
                Double accumulated = 0;
                if (year == 0)
                {
                    accumulated = annualSum;
                }
                else if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    accumulated = _cashFlows.ResultCashFlow.ResultValues[year - 1].AccumulatedWithoutAid + annualSum;
                }

                resultCashFlow.AccumulatedWithoutAid = accumulated.ToInt();
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.ResultManager. CalculateResultCashflowWithoutAid(int year, ref Result resultCashFlow). year = {0}, resultCashFlow = {1}", year, resultCashFlow.ToJson()), e);
                throw;
            }            
        }

        public void CalculateResultCashflowWithInvestmentAid(int year, ref Result resultCashFlow)
        {
            try
            {
                // Uses the with-aid undiscounted investment, so year 0 carries the aid-reduced
                // outlay, e.g. -130000 instead of -160000.
                double annualSum = _cashFlows.InvestmentCashFlow.InvestmentValues[year].InvestmentWithInvestmentAid
                                + _cashFlows.InvestmentCashFlow.InvestmentValues[year].AnnualCosts
                                + _cashFlows.RevenueCashFlow.RevenueValues[year].OwnElectricityUsed
                                + _cashFlows.RevenueCashFlow.RevenueValues[year].SoldElectricity
                                + _cashFlows.RevenueCashFlow.RevenueValues[year].CompensationGridOwner
                                + _cashFlows.RevenueCashFlow.RevenueValues[year].ElectricityCertificate
                                + _cashFlows.RevenueCashFlow.RevenueValues[year].GuaranteesOfOrigin
                                + _cashFlows.RevenueCashFlow.RevenueValues[year].TaxReduction;

                resultCashFlow.AnnualSumWithInvestmentAid = annualSum.ToInt();
                
                Double accumulated = 0;
                if (year == 0)
                {
                    accumulated = annualSum;
                }
                else if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    // Extends the with-aid undiscounted total, e.g. -130000 + 7700 = -122300 in
                    // year 1.
                    accumulated = _cashFlows.ResultCashFlow.ResultValues[year - 1].AccumulatedWithInvestmentAid + annualSum;
                }

                resultCashFlow.AccumulatedWithInvestmentAid = accumulated.ToInt();
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.ResultManager. CalculateResultCashflowWithInvestmentAid(int year, ref Result resultCashFlow). year = {0}, resultCashFlow = {1}", year, resultCashFlow.ToJson()), e);
                throw;
            }            
        }
    }
}
