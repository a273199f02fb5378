/*
 * Returns the quota duty average from the hidden values when set, otherwise from the user's
 * advanced assumptions, otherwise 0, so a hidden value overrides the user's input.
 */
using Solelkalkylen.Models;

namespace Solelkalkylen.Business
{
    public static class Utility
    {
        public static double GetQuotaDutyAverage(CalculatorValues calculatorValues)
        {
            return calculatorValues.HiddenValues.QuotaDutyAverage != null 
                ? calculatorValues.HiddenValues.QuotaDutyAverage.Value 
                : calculatorValues.UserValues.AdvancedAssumptions.QuotaDutyAverage != null 
                    ? calculatorValues.UserValues.AdvancedAssumptions.QuotaDutyAverage.Value 
                    : 0;
        }
    }
}
