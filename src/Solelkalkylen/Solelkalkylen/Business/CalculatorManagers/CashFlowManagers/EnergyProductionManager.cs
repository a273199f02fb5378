using System;
using Solelkalkylen.Models;
using Solelkalkylen.Models.CashFlows;
using log4net;

namespace Solelkalkylen.Business.CalculatorManagers.CashFlowManagers
{
    /// <summary>
    /// Energy per year is zero outside years 1 to EconomicLifespan, and year 0 is never discounted.
    /// </summary>
    public class EnergyProductionManager
    {
        private readonly ILog _logManager = LogManager.GetLogger(typeof(EnergyProductionManager));

        private readonly CalculatorValues _calculatorValues;
        /// <summary>
        /// Calculates production of energy for each year individually..
        /// </summary>
        /// <param name="calculatorValues"></param>
        public EnergyProductionManager(CalculatorValues calculatorValues)
        {
            _calculatorValues = calculatorValues;
        }
        /// <summary>
        /// Does the calculation for a specific year. Returns a CashFlow energy production model.
        /// </summary>
        /// <param name="year"></param>
        /// <returns>Returns an EnergyProduction with information about energy produced, the present value of that energy and the year.</returns>
        public EnergyProduction CalculateEnergyProduction(int year)
        {
            try
            {
                var energyProduction = new EnergyProduction
                {
                    Year = year
                };
                // Year 0 and every year after EconomicLifespan give 0 energy, which also makes
                // their present value 0.
                var energyAfterDegradation = CalculateEnergyAfterDegradation(year);
                energyProduction.EnergyAfterDegredation = energyAfterDegradation;

                var energyPresentValue = 0.0;

                // Year 0 keeps a present value of 0. Other years are discounted by (1 +
                // Interest)^year, with Interest as a fraction, e.g. 1000 kWh in year 2 at 0.03
                // gives 1000 / 1.0609 ≈ 942.6.
                if (year > 0)
                {
                    energyPresentValue = energyAfterDegradation / Math.Pow(1 + _calculatorValues.UserValues.Presuppositions.Interest, year);
                }

                energyProduction.EnergyPresentValue = energyPresentValue;

                return energyProduction;
            }
            catch (Exception ex)
            {
                // The exception is logged with the year and rethrown with its stack trace intact,
                // so callers still see the failure.
                _logManager.Error($"Error in CashFlowManagers.EnergyProductionManager.CalculateEnergyProduction(int year). year = {year}", ex);
                throw;
            }
        }
        /// <summary>
        /// Calculates the energy production with degradation taken into account.
        /// </summary>
        /// <param name="year"></param>
        /// <returns>Returns the energy production with the degradation taken into account.</returns>
        private double CalculateEnergyAfterDegradation(int year)
        {
            try
            {
                double result;
                // Availability and AnnualDegradation are percentages, hence the division by 100.
                // The exponent year - 1 gives year 1 no degradation. With the test values, year 1
                // is 4 × 0.999 × 900 = 3596.4 kWh and year 2 is 3596.4 × 0.997 ≈ 3585.6 kWh.
                if (year > 0 && year <= _calculatorValues.UserValues.AdvancedAssumptions.EconomicLifespan)
                {
                    result = _calculatorValues.HiddenValues.InstalledEffect *
                             (_calculatorValues.HiddenValues.Availability / 100) *
                             _calculatorValues.UserValues.Presuppositions.AnnualProduction *
                             Math.Pow(1.0 - _calculatorValues.HiddenValues.AnnualDegradation / 100,
                                 year - 1);
                }
                else
                {
                    result = 0.0;
                }
                return result;
            }
            catch (Exception ex)
            {
                _logManager.Error(
                    $"Error in CashFlowManagers.EnergyProductionManager.CalculateEnergyAfterDegradation(int year). year = {year}",
                    ex);
                throw;
            }
        }
    }
}
