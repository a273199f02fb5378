/*
 * Computes one year's revenue items: value of own use, sold electricity, grid owner compensation,
 * electricity certificates, guarantees of origin and tax reduction. CalculateRevenuePresentValue
 * bases them on the year's EnergyPresentValue and CalculateRevenueCashFlow on
 * EnergyAfterDegredation; apart from that, the formulas match except for how the tax reduction
 * ceiling is applied. Year 0 returns a new Revenue with nothing set, while later years read
 * EnergyProductionItems[year] from the CashFlow, which must already hold that year. Items other
 * than certificates become 0 after EconomicLifespan, while certificates follow
 * ElectricityCertificateYears. Failures are logged and rethrown.
 */
using Solelkalkylen.Business.Extensions;
using Solelkalkylen.Models;
using Solelkalkylen.Models.CashFlows;
using System;

namespace Solelkalkylen.Business.CalculatorManagers.CashFlowManagers
{
    public class RevenueManager
    {
        /// <summary>
        /// Provides the energy production rows; it is only read.
        /// </summary>
        private readonly Models.CashFlows.CashFlow _cashFlows;
        private readonly CalculatorValues _calculatorValues;
        private readonly log4net.ILog _logManager = log4net.LogManager.GetLogger(typeof(RevenueManager));

        public RevenueManager(CalculatorValues calculatorValues, ref Models.CashFlows.CashFlow cashFlows)
        {
            _calculatorValues = calculatorValues;
            _cashFlows = cashFlows;
        }

        public Revenue CalculateRevenuePresentValue(int year)
        {
            try
            {
                Revenue revenuePresentValue = new Revenue();
                // Year 0 has no production, so it returns before touching the energy list.
                if(year == 0)
                {
                    return revenuePresentValue;
                }

                // Indexing by year needs an entry at that position; a shorter list throws, and the
                // exception is logged and rethrown.
                Models.CashFlows.EnergyProduction energyProduction = _cashFlows.EnergyProduction.EnergyProductionItems[year];
                Double ownElectricityUsed = 0;
                // Own use is valued at the bought-electricity price. Example: 8000 kWh, own use
                // share 0.3 and price 1.2 give 8000 × 0.3 × 1.2 = 2880.
                if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    ownElectricityUsed = energyProduction.EnergyPresentValue
                                        * _calculatorValues.UserValues.Presuppositions.AmountOwnUse
                                        * _calculatorValues.UserValues.AdvancedAssumptions.PriceBoughtElectricity;
                }
                revenuePresentValue.OwnElectricityUsed = ownElectricityUsed;

                Double soldElectricity = 0;
                // The remaining share is sold: with a sale price of 0.5, 8000 × 0.7 × 0.5 = 2800.
                if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    soldElectricity = energyProduction.EnergyPresentValue
                                        * (1 - _calculatorValues.UserValues.Presuppositions.AmountOwnUse)
                                        * _calculatorValues.UserValues.AdvancedAssumptions.PriceSoldElectricity;
                }
                revenuePresentValue.SoldElectricity = soldElectricity;

                Double compensationGridOwner = 0;
                // Grid owner compensation also applies only to the sold share: 8000 × 0.05 × 0.7 =
                // 280.
                if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    compensationGridOwner = energyProduction.EnergyPresentValue
                                            * _calculatorValues.UserValues.AdvancedAssumptions.CompensationFromGridOwner
                                            * (1 - _calculatorValues.UserValues.Presuppositions.AmountOwnUse);
                }
                revenuePresentValue.CompensationGridOwner = compensationGridOwner;


                Double electricityCertificate = 0;
                // Certificates are limited by ElectricityCertificateYears rather than by the
                // economic lifespan.
                if (year <= _calculatorValues.HiddenValues.ElectricityCertificateYears)
                {
                    // The quota duty average is divided by 100 below, so it is used as a
                    // percentage: 20 gives a factor of 0.8. Example: 8000 × 0.9 eligible share ×
                    // 0.8 × 0.15 value = 864.
                    Double electricityCertificateQuotaDuty = Utility.GetQuotaDutyAverage(_calculatorValues);
                    electricityCertificate = energyProduction.EnergyPresentValue
                                            * _calculatorValues.UserValues.AdvancedAssumptions.PercentageOfSolarEnergyThatGivesElectricityCertificate
                                            * (1 - (electricityCertificateQuotaDuty / 100))
                                            * _calculatorValues.UserValues.AdvancedAssumptions.ElectricityCertificateValue;
                }
                revenuePresentValue.ElectricityCertificate = electricityCertificate;

                Double guaranteesOfOrigin = 0;
                // Guarantees of origin count all produced energy, own use included: 8000 × 0.01 =
                // 80.
                if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    guaranteesOfOrigin = energyProduction.EnergyPresentValue
                                        * _calculatorValues.UserValues.AdvancedAssumptions.GuaranteesOfOriginValue;
                }
                revenuePresentValue.GuaranteesOfOrigin = guaranteesOfOrigin;

                Double taxReduction = 0;
                // Tax reduction needs the year to be within both the economic lifespan and
                // YearsWithTaxReduction.
                if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan
                    && year <= _calculatorValues.UserValues.Presuppositions.YearsWithTaxReduction)
                {
                    // It is computed on the sold share and replaced by the ceiling when it exceeds
                    // it; here the ceiling is discounted by (1 + Interest)^year before use.
                    // Example: 8000 × 0.7 × 0.6 = 3360 stays 3360 under a ceiling of 18000.
                    if (energyProduction.EnergyPresentValue
                        * (1 - _calculatorValues.UserValues.Presuppositions.AmountOwnUse)
                        * _calculatorValues.HiddenValues.TaxReduction > _calculatorValues.HiddenValues.TaxReductionCeiling)
                    {
                        taxReduction = _calculatorValues.HiddenValues.TaxReductionCeiling / Math.Pow(1 + _calculatorValues.UserValues.Presuppositions.Interest, year);
                    }
                    else
                    {
                        taxReduction = energyProduction.EnergyPresentValue * (1 - _calculatorValues.UserValues.Presuppositions.AmountOwnUse) * _calculatorValues.HiddenValues.TaxReduction;
                    }
                }
                revenuePresentValue.TaxReduction = taxReduction;

                return revenuePresentValue;
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.RevenueManager.CalculateRevenuePresentValue(int year). year = {0}", year), e);
                throw;
            }            
        }

        /// <summary>
        /// Same items for the undiscounted cash flow, based on EnergyAfterDegredation instead of
        /// the present value energy.
        /// </summary>
        public Revenue CalculateRevenueCashFlow(int year)
        {
            try
            {
                Revenue revenueCashFlow = new Revenue();
                if (year == 0)
                {
                    return revenueCashFlow;
                }

                Models.CashFlows.EnergyProduction energyProduction = _cashFlows.EnergyProduction.EnergyProductionItems[year];
                Double ownElectricityUsed = 0;
                if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    // Own use valued on degraded energy, e.g. 7800 × 0.3 × 1.2 = 2808.
                    ownElectricityUsed = energyProduction.EnergyAfterDegredation
                                        * _calculatorValues.UserValues.Presuppositions.AmountOwnUse
                                        * _calculatorValues.UserValues.AdvancedAssumptions.PriceBoughtElectricity;
                }
                revenueCashFlow.OwnElectricityUsed = ownElectricityUsed;

                Double soldElectricity = 0;
                if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    soldElectricity = energyProduction.EnergyAfterDegredation
                                        * (1 - _calculatorValues.UserValues.Presuppositions.AmountOwnUse)
                                        * _calculatorValues.UserValues.AdvancedAssumptions.PriceSoldElectricity;
                }
                revenueCashFlow.SoldElectricity = soldElectricity;

                Double compensationGridOwner = 0;
                if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    compensationGridOwner = energyProduction.EnergyAfterDegredation
                                            * _calculatorValues.UserValues.AdvancedAssumptions.CompensationFromGridOwner
                                            * (1 - _calculatorValues.UserValues.Presuppositions.AmountOwnUse);
                }
                revenueCashFlow.CompensationGridOwner = compensationGridOwner;


                Double electricityCertificate = 0;
                if (year <= _calculatorValues.HiddenValues.ElectricityCertificateYears)
                {
                    // Same percentage treatment of the quota duty as in the present value path.
                    Double electricityCertificateQuotaDuty = Utility.GetQuotaDutyAverage(_calculatorValues);
                    electricityCertificate = energyProduction.EnergyAfterDegredation
                                            * _calculatorValues.UserValues.AdvancedAssumptions.PercentageOfSolarEnergyThatGivesElectricityCertificate
                                            * (1 - (electricityCertificateQuotaDuty / 100))
                                            * _calculatorValues.UserValues.AdvancedAssumptions.ElectricityCertificateValue;
                }
                revenueCashFlow.ElectricityCertificate = electricityCertificate;

                Double guaranteesOfOrigin = 0;
                if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    guaranteesOfOrigin = energyProduction.EnergyAfterDegredation
                                        * _calculatorValues.UserValues.AdvancedAssumptions.GuaranteesOfOriginValue;
                }
                revenueCashFlow.GuaranteesOfOrigin = guaranteesOfOrigin;

                Double taxReduction = 0;
                if (year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan 
                    && year <= _calculatorValues.UserValues.Presuppositions.YearsWithTaxReduction)
                {
                    if (energyProduction.EnergyAfterDegredation
                        * (1 - _calculatorValues.UserValues.Presuppositions.AmountOwnUse)
                        * _calculatorValues.HiddenValues.TaxReduction > _calculatorValues.HiddenValues.TaxReductionCeiling)
                    {
                        // Here the ceiling is used at face value, not discounted.
                        taxReduction = _calculatorValues.HiddenValues.TaxReductionCeiling;
                    }
                    else
                    {
                        taxReduction = energyProduction.EnergyAfterDegredation
                        * (1 - _calculatorValues.UserValues.Presuppositions.AmountOwnUse)
                        * _calculatorValues.HiddenValues.TaxReduction;
                    }
                }                
                revenueCashFlow.TaxReduction = taxReduction;

                return revenueCashFlow;
            }
            catch (Exception e)
            {
                _logManager.Error(string.Format("Error in CashFlowManagers.RevenueManager.CalculateRevenueCashFlow(int year). year = {0}", year), e);
                throw;
            }            
        }
    }
}
