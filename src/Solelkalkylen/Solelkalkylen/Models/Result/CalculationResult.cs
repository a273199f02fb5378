/*
 * Response model for a calculation: production cost, payback time and a lifetime revenue
 * breakdown, plus an error flag and message that the controller sets in their place when the
 * calculation fails. RevenueInLifespan derives each revenue source's percentage from stored
 * integer sums.
 */
using Solelkalkylen.Business.Extensions;

namespace Solelkalkylen.Models.Result
{
    public class CalculationResult
    {
        public EstimatedProductionCost EstimatedProductionCost { get; set; }
        public PaybackTime PaybackTime { get; set; }
        public RevenueInLifespan RevenueInLifespan { get; set; }

        /// <summary>
        /// When true, the controller has left the three result objects null.
        /// </summary>
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
    }

    public class EstimatedProductionCost
    {
        public double EstimatedProductionCostWithoutAid { get; set; }
        public double EstimatedProductionCostWithInvestmentAid { get; set; }
    }

    public class PaybackTime
    {
        public int PaybackTimeWithoutAid { get; set; }
        public int PaybackTimeWithInvestmentAid { get; set; }
    }

    public class RevenueInLifespan
    {
        public int OwnElectricityUsedSum { get; set; }

        /// <summary>
        /// The share of the total is cast to double so that 300 of 1000 gives 0.3 rather than
        /// integer 0 before ToPercentInt; a zero total returns 0 and avoids dividing by zero.
        /// </summary>
        public int OwnedElectricityPercent
        {
            get
            {
                return RevenueTotalSum == 0 ? 0 : ((double)OwnElectricityUsedSum/RevenueTotalSum).ToPercentInt();
            }
        }

        public int ElectricityCertificateSum { get; set; }

        public int ElectricityCertificatePercent
        {
            get
            {
                // Each percentage is converted on its own from the shared total, so the six values
                // are not adjusted to match one another.
                return RevenueTotalSum == 0 ? 0 : ((double)ElectricityCertificateSum/RevenueTotalSum).ToPercentInt();
            }
        }

        public int SoldElectricitySum { get; set; }

        public int SoldElectricityPercent
        {
            get
            {
                return RevenueTotalSum == 0 ? 0 : ((double)SoldElectricitySum/RevenueTotalSum).ToPercentInt();
            }
        }

        public int GuaranteeOfOriginSum { get; set; }

        public int GuaranteeOfOriginPercent
        {
            get
            {
                return RevenueTotalSum == 0 ? 0 : ((double)GuaranteeOfOriginSum/RevenueTotalSum).ToPercentInt();
            }
        }

        public int CompensationGridOwnerSum { get; set; }

        public int CompensationGridOwnerPercent
        {
            get
            {
                return RevenueTotalSum == 0 ? 0 : ((double)CompensationGridOwnerSum/RevenueTotalSum).ToPercentInt();
            }
        }

        public int TaxReductionSum { get; set; }

        public int TaxReductionPercent
        {
            get
            {
                return RevenueTotalSum == 0 ? 0 : ((double)TaxReductionSum/RevenueTotalSum).ToPercentInt();
            }
        }

        public int RevenueTotalSum
        {
            get
            {
                // Recomputed from the six stored sums on every read, which happens twice in each
                // percentage getter when the total is non-zero.
                return OwnElectricityUsedSum + ElectricityCertificateSum + SoldElectricitySum + GuaranteeOfOriginSum + CompensationGridOwnerSum + TaxReductionSum;
            }
        }
    }
}
