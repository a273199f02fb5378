/*
 * Computes a present value in the style of the spreadsheet PV function: the discounted value of a
 * fixed annual amount plus an optional future value, negated.
 */
using log4net;
using System;

namespace Solelkalkylen.Business
{
    /// <summary>
    /// Anpassad version av PV (Present Value) i Excel.
    /// </summary>
    public class FormulaManager
    {
        private readonly ILog _logManager = LogManager.GetLogger(typeof(CashFlowManager));

        public double PV(double interest , double economicLifespan , double annualCost , double fv = 0)
        {
            try
            {
                // Exactly zero interest would divide by zero below, so the amounts are summed
                // undiscounted: 2 years at 100 a year gives -200.
                if (interest.Equals(0))
                {
                    return -fv - annualCost * economicLifespan;
                }

                else
                {
                    double powTerm = 1 + interest;
                    double pow = Math.Pow(powTerm, economicLifespan);
                    // Example: interest 0.1, 2 years, 100 a year, fv 0 gives pow 1.21, annuity
                    // factor 2.1, and -210/1.21 ≈ -173.55.
                    return -(fv + annualCost * ((pow - 1) / interest)) / pow;
                }
            }
            catch (Exception e)
            {
                _logManager.Error($"Error in FormulaManager.PV(double interest, double economicLifespan, double annualCost, double fv = 0). interest = {interest}, economicLifespan = {economicLifespan}, annualCost = {annualCost}, fv = {fv}", e);
                throw;
            }
        }
    }
}
