/*
 * Checks the calculation's rules one at a time on small variations of Cases.Simple, reading the
 * yearly rows that CashFlowManager fills or the summaries from CalculationManager. Each case
 * changes one or two inputs so that the expected figures can be worked by hand. Interest is a
 * fraction (0.1 is 10 %), while degradation and availability are percentages.
 */
using Solelkalkylen.Business;
using Solelkalkylen.Models;
using Xunit;

namespace Solelkalkylen.Tests
{
    /// <summary>
    /// The rules that the calculation rests on, through the cash flows that CashFlowManager fills.
    /// </summary>
    public class CalculationRulesTests
    {
        /// <summary>
        /// A negative annual cost comes back positive. At 0 % it is 10 × 100 = 1 000. At 5 % over 2
        /// years it is 100/1.05 + 100/1.1025 = 95.238095 + 90.702948 = 185.941043.
        /// </summary>
        [Theory]
        [InlineData(0.0, 10, -100, 1000.0)]
        [InlineData(0.05, 2, -100, 185.941043)]
        public void PV_DiscountsAnAnnualCost(double interest, double lifespan, double annualCost, double expected)
        {
            Assert.Equal(expected, new FormulaManager().PV(interest, lifespan, annualCost), 6);
        }

        [Fact]
        public void EnergyAfterDegradation_StartsInYearOneAndEndsWithTheLifespan()
        {
            var values = Cases.Simple();
            values.HiddenValues.AnnualDegradation = 10;
            values.UserValues.Presuppositions.Interest = 0.1;

            var energy = new CashFlowManager(values).FillCashFlows().EnergyProduction.EnergyProductionItems;

            // Rows run from year 0 to year 50 whatever the lifespan, so years past the lifespan
            // hold zero.
            Assert.Equal(51, energy.Count);
            Assert.Equal(0, energy[0].EnergyAfterDegredation);
            // Year 1 has full production. Degradation of 10 % starts in year 2 (1 000 × 0.9 =
            // 900), which is then discounted two years at 10 %, that is by 1.1².
            Assert.Equal(1000, energy[1].EnergyAfterDegredation, 6);
            Assert.Equal(900, energy[2].EnergyAfterDegredation, 6);
            Assert.Equal(900 / 1.21, energy[2].EnergyPresentValue, 6);
            Assert.Equal(0, energy[11].EnergyAfterDegredation);
        }

        [Fact]
        public void Investment_SwapsTheInverterAndCapsTheAid()
        {
            var values = Cases.Simple();
            values.UserValues.AdvancedAssumptions.EconomicLifespan = 30;
            values.HiddenValues.InverterSwaps = 2;
            values.HiddenValues.InverterCost = 3000;
            values.HiddenValues.InvestmentAidCeiling = 1500;
            values.HiddenValues.AnnualFixedOperatingCost = 100;

            var cashFlows = new CashFlowManager(values).FillCashFlows();
            var investments = cashFlows.InvestmentPresentValues.InvestmentValues;

            Assert.Equal(-10000, investments[0].InvestmentWithoutAid);
            // 20 % of 10 000 kr would be 2 000 kr of aid, but the 1 500 kr ceiling caps it,
            // leaving 8 500 kr.
            Assert.Equal(-8500, investments[0].InvestmentWithInvestmentAid);
            Assert.Equal(0, investments[14].InvestmentWithoutAid);
            // The inverter is replaced at the end of its 15-year lifespan at full cost, with no
            // aid. With 2 swaps over 30 years, year 30 still shows no swap.
            Assert.Equal(-3000, investments[15].InvestmentWithoutAid);
            Assert.Equal(-3000, investments[15].InvestmentWithInvestmentAid);
            Assert.Equal(0, investments[16].InvestmentWithoutAid);
            Assert.Equal(0, investments[16].InvestmentWithInvestmentAid);
            Assert.Equal(0, investments[30].InvestmentWithoutAid);

            // The nominal cash flow swaps in the same years, and has operating costs from year one.
            var investmentCashFlow = cashFlows.InvestmentCashFlow.InvestmentValues;
            Assert.Equal(-3000, investmentCashFlow[15].InvestmentWithoutAid);
            Assert.Equal(0, investmentCashFlow[16].InvestmentWithoutAid);
            Assert.Equal(0, investmentCashFlow[16].InvestmentWithInvestmentAid);
            Assert.Equal(0, investmentCashFlow[0].AnnualCosts);
            Assert.Equal(-100, investmentCashFlow[1].AnnualCosts);
        }

        [Fact]
        public void ProductionCost_SubtractsTheScrapValueDiscountedOnce()
        {
            // One year at 25 % interest: 800 kWh and 2 000 kr residual value (1 600 kr) in present value.
            var values = Cases.Simple();
            values.UserValues.Presuppositions.Interest = 0.25;
            values.UserValues.AdvancedAssumptions.EconomicLifespan = 1;
            values.HiddenValues.ResidualValue = 2000;

            var productionCost = new CalculationManager(values).DoCalculate().EstimatedProductionCost;

            // Energy is 1 000/1.25 = 800 kWh and the residual value is 2 000/1.25 = 1 600 kr. That
            // gives (10 000 − 3 200)/800 = 8.5 kr/kWh, and (8 000 − 3 200)/800 = 6.0 kr/kWh with
            // aid.
            Assert.Equal((10000 - 1600 - 1600) / 800.0, productionCost.EstimatedProductionCostWithoutAid, 6);
            Assert.Equal((8000 - 1600 - 1600) / 800.0, productionCost.EstimatedProductionCostWithInvestmentAid, 6);
        }

        [Fact]
        public void TaxReduction_IsCappedAtTheCeilingAndEndsAfterItsYears()
        {
            var values = Cases.Simple();
            // With no own use, all 1 000 kWh earn tax reduction: 0.6 × 1 000 = 600 kr, capped at
            // 500 and paid only in years 1 to 5. Interest of 0 makes the present value and the
            // nominal flow equal.
            values.UserValues.Presuppositions.AmountOwnUse = 0;
            values.UserValues.Presuppositions.YearsWithTaxReduction = 5;
            values.HiddenValues.TaxReduction = 0.6;
            values.HiddenValues.TaxReductionCeiling = 500;

            var cashFlows = new CashFlowManager(values).FillCashFlows();
            var revenues = cashFlows.RevenuePresentValues.RevenueValues;
            Assert.Equal(500, revenues[1].TaxReduction);
            Assert.Equal(0, revenues[6].TaxReduction);
            Assert.Equal(500, cashFlows.RevenueCashFlow.RevenueValues[1].TaxReduction);

            // Raising the ceiling above 600 kr lets the full 600 through.
            values.HiddenValues.TaxReductionCeiling = 18000;
            revenues = new CashFlowManager(values).FillCashFlows().RevenuePresentValues.RevenueValues;
            Assert.Equal(600, revenues[1].TaxReduction, 6);
        }

        [Fact]
        public void QuotaDutyAverage_IsTakenFromHiddenValuesBeforeAdvancedAssumptions()
        {
            var values = Cases.Simple();
            // A zero hidden value counts as unset, so the advanced assumption is used, while any
            // nonzero hidden value takes precedence.
            Assert.Equal(0, Utility.GetQuotaDutyAverage(values));

            values.UserValues.AdvancedAssumptions.QuotaDutyAverage = 20;
            Assert.Equal(20, Utility.GetQuotaDutyAverage(values));

            values.HiddenValues.QuotaDutyAverage = 10;
            Assert.Equal(10, Utility.GetQuotaDutyAverage(values));
        }

        [Fact]
        public void CaseWithoutRevenue_NeverPaysBackAndHasNoShares()
        {
            var values = Cases.Simple();
            values.UserValues.AdvancedAssumptions.PriceBoughtElectricity = 0;

            var result = new CalculationManager(values).DoCalculate();

            // With no price there is no revenue, and a case that never pays back reports 11 years,
            // one past its 10-year lifespan.
            Assert.Equal(11, result.PaybackTime.PaybackTimeWithoutAid);
            Assert.Equal(11, result.PaybackTime.PaybackTimeWithInvestmentAid);
            Assert.Equal(0, result.RevenueInLifespan.RevenueTotalSum);
            Assert.Equal(0, result.RevenueInLifespan.OwnedElectricityPercent);
        }
    }
}
