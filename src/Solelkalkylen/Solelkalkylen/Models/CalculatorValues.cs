/*
 * Data classes for calculator input. CalculatorValues, the body posted to the calculation
 * endpoint, holds the user's values and a set of hidden values, with advanced assumptions grouped
 * under the user values.
 */
namespace Solelkalkylen.Models
{
    public class AdvancedAssumptions
    {
        public int EconomicLifespan { get; set; }
        public double PriceBoughtElectricity { get; set; }
        public double PriceSoldElectricity { get; set; }
        public double CompensationFromGridOwner { get; set; }
        public double ElectricityCertificateValue { get; set; }
        public double PercentageOfSolarEnergyThatGivesElectricityCertificate { get; set; }
        public int BuildingPermits { get; set; }
        public double GuaranteesOfOriginValue { get; set; }
        /// <summary>
        /// Nullable, so a request can leave it out and it stays null instead of 0.
        /// </summary>
        public double? QuotaDutyAverage { get; set; }
        /// <summary>
        /// A nullable whole number here, while HiddenValues.TaxReduction is a non-nullable double.
        /// </summary>
        public int? TaxReduction { get; set; }
    }

    /// <summary>
    /// On failure the controller serializes this whole object into the error log.
    /// </summary>
    public class CalculatorValues
    {
        public UserInputValues UserValues { get; set; }
        public HiddenValues HiddenValues { get; set; }
    }

    public class Descriptions
    {
        public PresuppositionDescriptions Presuppositions { get; set; }
        public AdvancedAssumptionDescriptions AdvancedAssumptions { get; set; }
    }

    public class HiddenValues
    {
        public double InstalledEffect { get; set; }
        public double Availability { get; set; }
        public double AnnualDegradation { get; set; }
        public int ProjectManagementAndProcurement { get; set; }
        public int InspectionAfterCompletion { get; set; }
        public int Training { get; set; }
        public double InverterLifespan { get; set; }
        public int InverterSwaps { get; set; }
        public int InverterCost { get; set; }
        public int ResidualValue { get; set; }
        public int DemolitionCost { get; set; }
        public double InvestmentAid { get; set; }
        public int InvestmentAidCeiling { get; set; }
        public int AnnualFixedOperatingCost { get; set; }
        public int AnnualVariableOperatingCosts { get; set; }
        public double TaxReduction { get; set; }
        public int TaxReductionCeiling { get; set; }
        public int ElectricityCertificateYears { get; set; }
        /// <summary>
        /// Same name and nullable type as in AdvancedAssumptions, so either one can be absent.
        /// </summary>
        public double? QuotaDutyAverage { get; set; }
    }
}
