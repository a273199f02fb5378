/*
 * Computes each year's investment row in two forms: present values discounted by (1 +
 * Interest)^year, and undiscounted cash flows. Each public method creates a new Investment and has
 * three private helpers fill its without-aid, with-aid and annual-cost fields. Year 0 holds the
 * initial outlay, inverter replacement years hold the inverter cost, the economic-lifespan year
 * adds residual value minus demolition cost, and years 1 through the lifespan hold operating
 * costs. The year 0 cash flow is copied from the InvestmentPresentValues list of the CashFlow
 * given to the constructor, so that entry must be calculated first. Each method logs a failure and
 * rethrows.
 */
using Solelkalkylen.Business.Extensions;
using Solelkalkylen.Models;
using Solelkalkylen.Models.CashFlows;
using System;

namespace Solelkalkylen.Business.CalculatorManagers.CashFlowManagers
{
    public class InvestmentManager
    {
        /// <summary>
        /// Supplies the user-entered assumptions and the HiddenValues parameters read by the
        /// formulas below.
        /// </summary>
        private readonly CalculatorValues _calculatorValues;
        /// <summary>
        /// Read only by the year 0 branches of the cash flow helpers, which reuse the already
        /// calculated year 0 present value.
        /// </summary>
        private readonly Models.CashFlows.CashFlow _cashFlows;
        private readonly log4net.ILog _logManager = log4net.LogManager.GetLogger(typeof(InvestmentManager));

        /// <summary>
        /// Only the CashFlow value passed at construction is kept; reassigning the caller's
        /// variable afterwards through the ref argument is not seen here.
        /// </summary>
        public InvestmentManager(CalculatorValues calculatorValues, ref Models.CashFlows.CashFlow cashFlows)
        {
            _calculatorValues = calculatorValues;
            _cashFlows = cashFlows;
        }

        /// <summary>
        /// Builds the discounted investment row for one year. Each helper writes a different field
        /// of the same Investment, so their order does not change the result; a field a helper
        /// skips keeps the Investment default.
        /// </summary>
        public Investment CalculateInvestmentPresentValue(int year)
        {
            try
            {
                Investment investmentPresentValue = new Investment();
                // One-off costs beyond the panels, negated so they reduce the result. Example:
                // permits 5000, project management 3000, inspection 1000 and training 1000 give
                // -10000; a tax reduction of 2000 makes it -8000, and no tax reduction leaves it
                // at -10000. Only the year 0 branches use it, undiscounted.
                int extraCost = -(_calculatorValues.UserValues.AdvancedAssumptions.BuildingPermits + _calculatorValues.HiddenValues.ProjectManagementAndProcurement + _calculatorValues.HiddenValues.InspectionAfterCompletion + _calculatorValues.HiddenValues.Training);
                if (_calculatorValues.UserValues.AdvancedAssumptions.TaxReduction.HasValue)
                {
                    extraCost = extraCost + _calculatorValues.UserValues.AdvancedAssumptions.TaxReduction.Value;
                }
                
                CalculateInvestmentPresentValueWithoutAid(year, extraCost, ref investmentPresentValue);
                CalculateInvestmentPresentValueWithInvestmentAid(year, extraCost, ref investmentPresentValue);
                CalculateInvestmentPresentValueAnnualCosts(year, ref investmentPresentValue);

                return investmentPresentValue;
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.InvestmentManager.CalculateInvestmentPresentValue(int year). year = {0}", year), e);
                throw;
            }            
        }

        /// <summary>
        /// Fills InvestmentWithoutAid. Year 0 is the full purchase plus extra costs, e.g. 15000 per
        /// kW × 10 kW = -150000, plus -10000, gives -160000, undiscounted since the year 0 factor
        /// is 1. Later years hold discounted inverter replacements and, in the final lifespan year,
        /// the discounted residual value net of demolition.
        /// </summary>
        private void CalculateInvestmentPresentValueWithoutAid(int year, int extraCost, ref Investment investmentPresentValue)
        {
            try
            {
                double investmentValue;
                if (year == 0)                
                {
                    double investment = -(_calculatorValues.UserValues.Presuppositions.InvestmentCostPerkW * _calculatorValues.HiddenValues.InstalledEffect);
                    investmentPresentValue.InvestmentWithoutAid = (investment + extraCost).ToInt();
                }
                else
                {
                    // Selects inverter replacement years: year divided by InverterLifespan must
                    // not exceed InverterSwaps, the year must be before the economic lifespan and
                    // an exact multiple of the inverter lifespan, and that multiple must be 1, 2
                    // or 3. Example: inverter lifespan 10, 2 swaps and economic lifespan 30 pick
                    // years 10 and 20; year 30 fails the before-lifespan test and year 15 fails
                    // the multiple test. The same test recurs in the other three inverter helpers.
                    if (year / _calculatorValues.HiddenValues.InverterLifespan <= _calculatorValues.HiddenValues.InverterSwaps
                        && year < _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan
                        && year % _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 0
                        && (year / _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 1 || year / _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 2 || year / _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 3) )
                    {
                        // Inverter cost per kW times installed effect, discounted: with 1000 per
                        // kW, 10 kW, interest 0.04 and year 10, -10000 / 1.04^10 ≈ -6756.
                        double investment = (-(_calculatorValues.HiddenValues.InverterCost * _calculatorValues.HiddenValues.InstalledEffect)) / Math.Pow(1 + _calculatorValues.UserValues.Presuppositions.Interest, year);
                        investmentValue = investment.ToInt();
                    }
                    else
                    {
                        investmentValue = 0;
                    }

                    // In the final year the net residual value is added on top; because inverter
                    // years must come before the lifespan, this year never also carries an
                    // inverter cost. Example: residual 20000, demolition 5000, interest 0.04, year
                    // 30: 15000 / 1.04^30 ≈ 4625.
                    if (year == _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                    {
                        double investment = (_calculatorValues.HiddenValues.ResidualValue - _calculatorValues.HiddenValues.DemolitionCost) / Math.Pow(1 + _calculatorValues.UserValues.Presuppositions.Interest, year);
                        investmentValue = investmentValue + investment;
                    }

                    investmentPresentValue.InvestmentWithoutAid = investmentValue.ToInt();
                }                                
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.InvestmentManager.CalculateInvestmentPresentValueWithoutAid(int year, int extraCost, ref Investment investmentPresentValue). year = {0}, extraCost = {1}, investmentPresentValue = {2}", year, extraCost, investmentPresentValue.ToJson()), e);
                throw;
            }
        }

        /// <summary>
        /// Fills InvestmentWithInvestmentAid. Only year 0 differs from the without-aid figure: the
        /// aid is the purchase cost times the InvestmentAid share, capped at InvestmentAidCeiling,
        /// and it reduces the outlay; later years repeat the without-aid logic.
        /// </summary>
        private void CalculateInvestmentPresentValueWithInvestmentAid(int year, int extraCost, ref Investment investmentPresentValue)
        {
            try
            {
                
                double investmentValue;
                if (year == 0)
                {                    
                    // When the aid is at or under the ceiling, the buyer pays the cost times (1 -
                    // aid share); otherwise the buyer pays the full cost minus the ceiling.
                    // Subtracting the negative extraCost inside the negation adds those costs.
                    // Example: cost 150000 and aid share 0.2 give aid 30000; with a ceiling of
                    // 1200000 the result is -(120000 + 10000) = -130000, and with a ceiling of
                    // 20000 it is -(150000 - 20000 + 10000) = -140000.
                    if (_calculatorValues.UserValues.Presuppositions.InvestmentCostPerkW * _calculatorValues.HiddenValues.InstalledEffect * _calculatorValues.HiddenValues.InvestmentAid <= _calculatorValues.HiddenValues.InvestmentAidCeiling)
                    {
                        investmentValue = -(_calculatorValues.UserValues.Presuppositions.InvestmentCostPerkW * _calculatorValues.HiddenValues.InstalledEffect * (1 - _calculatorValues.HiddenValues.InvestmentAid) - extraCost);
                    }
                    else
                    {
                        investmentValue = -(_calculatorValues.UserValues.Presuppositions.InvestmentCostPerkW * _calculatorValues.HiddenValues.InstalledEffect - _calculatorValues.HiddenValues.InvestmentAidCeiling - extraCost);
                    }              
                }
                else
                {
                    if (year / _calculatorValues.HiddenValues.InverterLifespan <= _calculatorValues.HiddenValues.InverterSwaps
                        && year < _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan 
                        && year % _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 0
                        && (year / _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 1 || year / _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 2 || year / _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 3) )
                    {                        
                        double investment = (-(_calculatorValues.HiddenValues.InverterCost * _calculatorValues.HiddenValues.InstalledEffect)) / Math.Pow(1 + _calculatorValues.UserValues.Presuppositions.Interest, year);
                        investmentValue = investment.ToInt();
                    }
                    else
                    {
                        investmentValue = 0;
                    }

                    if (year == _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                    {
                        double investment = (_calculatorValues.HiddenValues.ResidualValue - _calculatorValues.HiddenValues.DemolitionCost) / Math.Pow(1 + _calculatorValues.UserValues.Presuppositions.Interest, year);
                        investmentValue = investmentValue + investment;
                    }
                }

                // Placed after both branches so every year, including year 0, sets the with-aid
                // field.
                investmentPresentValue.InvestmentWithInvestmentAid = investmentValue.ToInt();
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.InvestmentManager.CalculateInvestmentPresentValueWithInvestmentAid(int year, int extraCost, ref Investment investmentPresentValue). year = {0}, extraCost = {1}, investmentPresentValues = {2}", year, extraCost, investmentPresentValue.ToJson()), e);
                throw;
            }
        }

        /// <summary>
        /// Fills AnnualCosts only for years 1 through EconomicLifespan; year 0 and later years keep
        /// the Investment default. Example: fixed 1000 plus variable 500 in year 1 at interest 0.04
        /// gives -1500 / 1.04 ≈ -1442.
        /// </summary>
        private void CalculateInvestmentPresentValueAnnualCosts(int year, ref Investment investmentPresentValue)
        {
            try
            {
                if (year > 0 && year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    double annualCost = -(_calculatorValues.HiddenValues.AnnualFixedOperatingCost + _calculatorValues.HiddenValues.AnnualVariableOperatingCosts) / Math.Pow(1 + _calculatorValues.UserValues.Presuppositions.Interest, year);
                    investmentPresentValue.AnnualCosts = annualCost.ToInt();
                }
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.InvestmentManager.CalculateInvestmentPresentValueAnnualCosts(int year, ref Investment investmentPresentValue). year = {0}, investmentPresentValues = {1}", year, investmentPresentValue.ToJson()), e);
                throw;
            }
        }

        /// <summary>
        /// Builds the undiscounted investment row for one year, selecting years the same way as the
        /// present value path.
        /// </summary>
        public Investment CalculateInvestmentCashFlow(int year)
        {
            try
            {
                Investment investmentCashFlow = new Investment();                
                
                CalculateInvestmentCashFlowWithoutAid(year, ref investmentCashFlow);
                CalculateInvestmentCashFlowWithInvestmentAid(year, ref investmentCashFlow);
                CalculateInvestmentCashFlowAnnualCosts(year, ref investmentCashFlow);

                return investmentCashFlow;
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.InvestmentManager.CalculateInvestmentCashFlow(int year). year = {0}", year), e);
                throw;
            }
        }

        /// <summary>
        /// Fills InvestmentWithoutAid without discounting. For year 0 the discount factor is 1, so
        /// the present value is reused; this reads InvestmentPresentValues.InvestmentValues[0],
        /// which must already be stored.
        /// </summary>
        private void CalculateInvestmentCashFlowWithoutAid(int year, ref Investment investmentCashFlow)
        {
            try
            {

                if (year == 0)
                {
                    investmentCashFlow.InvestmentWithoutAid = _cashFlows.InvestmentPresentValues.InvestmentValues[year].InvestmentWithoutAid;
                }
                else
                {
                    double investment;
                    if (year / _calculatorValues.HiddenValues.InverterLifespan <= _calculatorValues.HiddenValues.InverterSwaps
                        && year < _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan 
                        && year % _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 0
                        && (year / _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 1 || year / _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 2 || year / _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 3))
                    {
                        // Undiscounted inverter cost, e.g. -(1000 × 10) = -10000 in each
                        // replacement year.
                        investment = -(_calculatorValues.HiddenValues.InverterCost * _calculatorValues.HiddenValues.InstalledEffect);
                    }
                    else
                    {
                        investment = 0;
                    }

                    // The final lifespan year adds residual value minus demolition cost at face
                    // value, e.g. 20000 - 5000 = 15000.
                    if (year == _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                    {
                        investment = investment + _calculatorValues.HiddenValues.ResidualValue
                            - _calculatorValues.HiddenValues.DemolitionCost;
                    }

                    investmentCashFlow.InvestmentWithoutAid = investment.ToInt();
                }                
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.InvestmentManager.CalculateInvestmentCashFlowWithoutAid(int year, ref Investment investmentCashFlow). year = {0}, investmentCashFlow = {1}", year, investmentCashFlow), e);
                throw;
            }
        }

        /// <summary>
        /// Fills InvestmentWithInvestmentAid. Year 0 reuses the with-aid present value, where the
        /// aid cap was applied; later years match the without-aid cash flow because aid affects
        /// only year 0.
        /// </summary>
        private void CalculateInvestmentCashFlowWithInvestmentAid(int year, ref Investment investmentCashFlow)
        {
            try
            {
                if (year == 0)
                {
                    investmentCashFlow.InvestmentWithInvestmentAid = _cashFlows.InvestmentPresentValues.InvestmentValues[year].InvestmentWithInvestmentAid;
                }
                else
                {
                    double investment;
                    if (year / _calculatorValues.HiddenValues.InverterLifespan <= _calculatorValues.HiddenValues.InverterSwaps
                        && year < _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan 
                        && year % _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 0
                        && (year / _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 1 || year / _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 2 || year / _calculatorValues.HiddenValues.InverterLifespan.ToInt() == 3))
                    {
                        investment = -(_calculatorValues.HiddenValues.InverterCost * _calculatorValues.HiddenValues.InstalledEffect);
                    }
                    else
                    {
                        investment = 0;
                    }         
                    
                    if (year == _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                    {
                        investment = investment + _calculatorValues.HiddenValues.ResidualValue - _calculatorValues.HiddenValues.DemolitionCost;
                    }

                    investmentCashFlow.InvestmentWithInvestmentAid = investment.ToInt();
                }                
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.InvestmentManager.CalculateInvestmentCashFlowWithInvestmentAid(int year, ref Investment investmentCashFlow). year = {0}, investmentCashFlow = {1}", year, investmentCashFlow), e);
                throw;
            }
        }      

        /// <summary>
        /// Undiscounted operating costs, the same negated fixed plus variable amount (e.g. -1500)
        /// for each year 1 through EconomicLifespan; other years keep the default.
        /// </summary>
        private void CalculateInvestmentCashFlowAnnualCosts(int year, ref Investment investmentCashFlow)
        {
            try
            {
                if (year > 0 && year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    investmentCashFlow.AnnualCosts = (-(_calculatorValues.HiddenValues.AnnualFixedOperatingCost + _calculatorValues.HiddenValues.AnnualVariableOperatingCosts));
                }
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.InvestmentManager.CalculateInvestmentCashFlowAnnualCosts(int year, ref Investment investmentCashFlow). year = {0}, investmentCashFlow = {1}", year, investmentCashFlow), e);
                throw;
            }
        }
    }
}
