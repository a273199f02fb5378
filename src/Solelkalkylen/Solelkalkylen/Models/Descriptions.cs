/*
 * Text and input models for the user-facing side of the calculator: title and text string pairs
 * that describe each input, and the classes that carry the values the user enters.
 */
namespace Solelkalkylen.Models
{
    /// <summary>
    /// Pairs follow the AdvancedAssumptions fields, with PercentageOfSolarEnergy standing for the
    /// electricity-certificate share. It has an InvestmentAid pair even though that value lives in
    /// HiddenValues, and no pair for QuotaDutyAverage or TaxReduction.
    /// </summary>
    public class AdvancedAssumptionDescriptions
    {
        public string EconomicLifespanTitle { get; set; }
        public string EconomicLifespanText { get; set; }
        public string PriceBoughtElectricityTitle { get; set; }
        public string PriceBoughtElectricityText { get; set; }
        public string PriceSoldElectricityTitle { get; set; }
        public string PriceSoldElectricityText { get; set; }
        public string CompensationFromGridOwnerTitle { get; set; }
        public string CompensationFromGridOwnerText { get; set; }
        public string ElectricityCertificateValueTitle { get; set; }
        public string ElectricityCertificateValueText { get; set; }
        public string PercentageOfSolarEnergyTitle { get; set; }
        public string PercentageOfSolarEnergyText { get; set; }
        public string InvestmentAidTitle { get; set; }
        public string InvestmentAidText { get; set; }
        public string BuildingPermitsTitle { get; set; }
        public string BuildingPermitsText { get; set; }
        public string GuaranteesOfOriginValueTitle { get; set; }
        public string GuaranteesOfOriginValueText { get; set; }
        public string MainTitle { get; set; }
        public string MainText { get; set; }
    }

    /// <summary>
    /// Has one pair for each Presuppositions field plus a main title and text.
    /// </summary>
    public class PresuppositionDescriptions
    {
        public string InvestmentCostPerkWsTitle { get; set; }
        public string InvestmentCostPerkWsText { get; set; }
        public string AnnualProductionTitle { get; set; }
        public string AnnualProductionText { get; set; }
        public string InterestTitle { get; set; }
        public string InterestText { get; set; }
        public string YearsWithTaxReductionTitle { get; set; }
        public string YearsWithTaxReductionText { get; set; }
        public string AmountOwnUseTitle { get; set; }
        public string AmountOwnUseText { get; set; }
        public string MainTitle { get; set; }
        public string MainText { get; set; }
    }

    /// <summary>
    /// InvestmentCostPerkW and YearsWithTaxReduction are whole numbers; the other three fields are
    /// doubles.
    /// </summary>
    public class Presuppositions
    {
        public int InvestmentCostPerkW { get; set; }
        public double AnnualProduction { get; set; }
        public double Interest { get; set; }
        public int YearsWithTaxReduction { get; set; }
        public double AmountOwnUse { get; set; }
    }

    /// <summary>
    /// Reached as CalculatorValues.UserValues; Descriptions groups its text classes the same two
    /// ways.
    /// </summary>
    public class UserInputValues
    {
        public Presuppositions Presuppositions { get; set; }
        public AdvancedAssumptions AdvancedAssumptions { get; set; }
    }
}
