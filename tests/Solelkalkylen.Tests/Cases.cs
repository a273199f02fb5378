using Solelkalkylen.Models;

namespace Solelkalkylen.Tests
{
    public static class Cases
    {
        /// <summary>
        /// 1 kW, 1000 kWh a year for 10 years, no interest or degradation, all used at 1 kr/kWh;
        /// 10 000 kr investment with 20 % aid; no other revenue or cost.
        /// </summary>
        public static CalculatorValues Simple()
        {
            // Each call builds a new object, so tests can change it freely. The inverter's 15
            // years outlast the 10-year lifespan, so no swap falls inside it.
            return new CalculatorValues
            {
                UserValues = new UserInputValues
                {
                    Presuppositions = new Presuppositions { InvestmentCostPerkW = 10000, AnnualProduction = 1000, AmountOwnUse = 1 },
                    AdvancedAssumptions = new AdvancedAssumptions { EconomicLifespan = 10, PriceBoughtElectricity = 1 }
                },
                HiddenValues = new HiddenValues
                {
                    InstalledEffect = 1,
                    Availability = 100,
                    InverterLifespan = 15,
                    InvestmentAid = 0.2,
                    InvestmentAidCeiling = 100000
                }
            };
        }
    }
}
