using System;
using Solelkalkylen.Models.CashFlows;
using Solelkalkylen.Models.Result;
using log4net;

namespace Solelkalkylen.Business.CalculatorManagers
{
    /// <summary>
    /// Performs no calculation of its own: it copies the lifespan sums that the cash flow already
    /// holds into the result model.
    /// </summary>
    public class RevenueInLifespanManager
    {
        private readonly ILog _logManager = LogManager.GetLogger(typeof(RevenueInLifespanManager));
        private readonly CashFlow _cashFlow;
        /// <summary>
        /// Calculates the revenue in lifespan based on the values in the cashFlow sum values.
        /// </summary>
        /// <param name="cashFlow"></param>
        public RevenueInLifespanManager(CashFlow cashFlow)
        {
            _cashFlow = cashFlow;
        }
        /// <summary>
        /// Does the calculation and returns the sum fo each cashflow present value.
        /// </summary>
        /// <returns>The sum fp the cash flow present values.</returns>
        public RevenueInLifespan CalculateRevenueInLifespan()
        {
            try
            {
                // The sums are taken as they are, so they are only correct if the cash flow has
                // been filled first. The result property GuaranteeOfOriginSum is fed from
                // GuaranteesOfOriginSum.
                return new RevenueInLifespan
                {
                    OwnElectricityUsedSum = _cashFlow.RevenuePresentValues.OwnElectricityUsedSum,
                    SoldElectricitySum = _cashFlow.RevenuePresentValues.SoldElectricitySum,
                    CompensationGridOwnerSum = _cashFlow.RevenuePresentValues.CompensationGridOwnerSum,
                    ElectricityCertificateSum = _cashFlow.RevenuePresentValues.ElectricityCertificateSum,
                    GuaranteeOfOriginSum = _cashFlow.RevenuePresentValues.GuaranteesOfOriginSum,
                    TaxReductionSum = _cashFlow.RevenuePresentValues.TaxReductionSum
                };
            }
            catch (Exception ex)
            {
                _logManager.Error("Error in RevenueInLifespanManager.CalculateRevenueInLifespan()", ex);
                throw;
            }
        }
    }
}
