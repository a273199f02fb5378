/*
 * Holds the yearly series from the cash-flow calculation and the totals read from them. CashFlow
 * groups seven lists: energy production; investment, revenue and result present values; and
 * investment, revenue and result cash flows. Each list class wraps a List and exposes sums that
 * are recomputed on every read. FillCashFlows appends one item per year from 0 to 50, so each list
 * holds 51 entries.
 */
using System.Collections.Generic;
using System.Linq;
using Solelkalkylen.Business.Extensions;
// ReSharper disable IdentifierTypo // Custom collection needs to use this naming

namespace Solelkalkylen.Models.CashFlows
{
    public class CashFlow
    {
        /// <summary>
        /// Every list is created up front so callers can Add without null checks; present values
        /// and cash flows share list types but use separate instances.
        /// </summary>
        public CashFlow()
        {
            EnergyProduction = new EnergyProductionList();
            InvestmentPresentValues = new InvestmentList();
            RevenuePresentValues = new RevenueList();
            ResultPresentValues = new ResultList();
            InvestmentCashFlow = new InvestmentList();
            RevenueCashFlow = new RevenueList();
            ResultCashFlow = new ResultList();

        }
        public EnergyProductionList EnergyProduction { get; set; }
        public InvestmentList InvestmentPresentValues { get; set; }
        public RevenueList RevenuePresentValues { get; set; }
        public ResultList ResultPresentValues { get; set; }
        public InvestmentList InvestmentCashFlow { get; set; }
        public RevenueList RevenueCashFlow { get; set; }
        public ResultList ResultCashFlow { get; set; }
    }

    /// <summary>
    /// One year of results with and without investment aid; the annual sums are doubles while the
    /// accumulated figures are whole numbers.
    /// </summary>
    public class Result
    {
        public double AnnualSumWithoutAid { get; set; }
        public int AccumulatedWithoutAid { get; set; }
        public double AnnualSumWithInvestmentAid { get; set; }
        public int AccumulatedWithInvestmentAid { get; set; }
    }

    public class Revenue
    {
        public double OwnElectricityUsed { get; set; }
        public double SoldElectricity { get; set; }
        public double CompensationGridOwner { get; set; }
        public double ElectricityCertificate { get; set; }
        public double GuaranteesOfOrigin { get; set; }
        public double TaxReduction { get; set; }
    }

    /// <summary>
    /// Investment amounts are whole numbers, unlike the double revenue and result figures, so their
    /// totals need no conversion.
    /// </summary>
    public class Investment
    {
        public int InvestmentWithoutAid { get; set; }
        public int InvestmentWithInvestmentAid { get; set; }
        public int AnnualCosts { get; set; }
    }

    public class EnergyProduction
    {
        public int Year { get; set; }
        public double EnergyAfterDegredation { get; set; }
        public double EnergyPresentValue { get; set; }
    }

    public class ResultList
    {
        public ResultList()
        {
            ResultValues = new List<Result>();
        }

        /// <summary>
        /// Must not be set to null, since every sum calls Any on it first.
        /// </summary>
        public List<Result> ResultValues { get; set; }

        public int SumPerYearWithoutAidSum
        {
            get
            {
                // The doubles are added first and ToInt is applied once to the total, so rounding
                // is not repeated per year; an empty list gives 0.
                return ResultValues.Any() ? ResultValues.Sum(x => x.AnnualSumWithoutAid).ToInt() : 0;
            }
        }

        public int SumPerYearWithInvestmentAidSum
        {
            get
            {
                return ResultValues.Any() ? ResultValues.Sum(x => x.AnnualSumWithInvestmentAid).ToInt() : 0;
            }
        }
    }

    public class RevenueList
    {
        public RevenueList()
        {
            RevenueValues = new List<Revenue>();
        }

        public List<Revenue> RevenueValues { get; set; }

        public int OwnElectricityUsedSum
        {
            get
            {
                // Same pattern as the result sums: the doubles are totalled and converted once,
                // and an empty list gives 0.
                return RevenueValues.Any() ? RevenueValues.Sum(x => x.OwnElectricityUsed).ToInt() : 0;
            }
        }

        public int SoldElectricitySum
        {
            get
            {
                return RevenueValues.Any() ? RevenueValues.Sum(x => x.SoldElectricity).ToInt() : 0;
            }
        }

        public int CompensationGridOwnerSum
        {
            get
            {
                return RevenueValues.Any() ? RevenueValues.Sum(x => x.CompensationGridOwner).ToInt() : 0;
            }
        }

        public int ElectricityCertificateSum
        {
            get
            {
                return RevenueValues.Any() ? RevenueValues.Sum(x => x.ElectricityCertificate).ToInt() : 0;
            }
        }

        public int GuaranteesOfOriginSum
        {
            get
            {
                return RevenueValues.Any() ? RevenueValues.Sum(x => x.GuaranteesOfOrigin).ToInt() : 0;
            }
        }

        public int TaxReductionSum
        {
            get
            {
                return RevenueValues.Any() ? RevenueValues.Sum(x => x.TaxReduction).ToInt() : 0;
            }
        }
    }

    public class InvestmentList
    {
        public InvestmentList()
        {
            InvestmentValues = new List<Investment>();
        }

        public List<Investment> InvestmentValues { get; set; }

        public int InvestmentWithoutAidSum
        {
            get
            {
                // These values are already ints, so they are summed directly; LINQ's int Sum is
                // checked and throws OverflowException if the total exceeds the int range.
                return InvestmentValues.Any() ? InvestmentValues.Sum(x => x.InvestmentWithoutAid) : 0;
            }
        }

        public int InvestmentWithInvestmentAidSum
        {
            get
            {
                return InvestmentValues.Any() ? InvestmentValues.Sum(x => x.InvestmentWithInvestmentAid) : 0;
            }
        }

        public int YearlyCostsSum
        {
            get
            {
                return InvestmentValues.Any() ? InvestmentValues.Sum(x => x.AnnualCosts) : 0;
            }
        }
    }

    public class EnergyProductionList
    {
        public EnergyProductionList()
        {
            EnergyProductionItems = new List<EnergyProduction>();
        }

        public List<EnergyProduction> EnergyProductionItems { get; set; }

        public int EnergyAfterDegredationSum
        {
            get
            {
                // The degraded energy for every year is totalled and then converted once with
                // ToInt.
                return EnergyProductionItems.Any() ? EnergyProductionItems.Sum(x => x.EnergyAfterDegredation).ToInt() : 0;
            }
        }

        public int EnergyPresentValueSum
        {
            get
            {
                return EnergyProductionItems.Any() ? EnergyProductionItems.Sum(x => x.EnergyPresentValue).ToInt() : 0;
            }
        }
    }
}
