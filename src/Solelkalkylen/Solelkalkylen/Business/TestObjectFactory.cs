/*
 * Builds fixed sample inputs and Swedish help texts for running the calculator without user input.
 * GetTestCalculatorValues returns a complete CalculatorValues with presuppositions, advanced
 * assumptions and hidden values. That is enough for CalculationManager to fill the cash flow and
 * produce production cost, payback time and lifetime revenue. GetTestDescriptions returns a title
 * and explanatory text for each described input, grouped the same way as the user values. Each
 * call builds new objects, so callers can change the result without affecting later calls.
 */
using Solelkalkylen.Models;

namespace Solelkalkylen.Business
{
    /// <summary>
    /// With these values CalculateGeneralPaybackTime returns between 1 and 31: it adds one to the
    /// count of negative accumulated years after year 0 and caps the result at EconomicLifespan +
    /// 1. Utility.GetQuotaDutyAverage returns the user's 5 here unless HiddenValues supplies its
    /// own QuotaDutyAverage.
    /// </summary>
    public static class TestObjectFactory
    {
        /// <summary>
        /// Percentages are written on two scales. Interest 0.03, AmountOwnUse 0.5, InvestmentAid
        /// 0.15 and TaxReduction 0.60 are fractions, while Availability 99.9 and AnnualDegradation
        /// 0.3 are whole percentages that EnergyProductionManager divides by 100. Keep each value
        /// on its scale when editing, or results shift by a factor of 100.
        /// </summary>
        public static CalculatorValues GetTestCalculatorValues()
        {
            // First-year energy is 4 × 99.9/100 × 900 × 0.997^0 = 3596.4, discounted to 3596.4 /
            // 1.03 ≈ 3491.7. Year 30 gives about 3596.4 × 0.997^29 ≈ 3296, while year 0 and every
            // year past the 30-year lifespan give 0. Operating costs, residual value and
            // demolition cost are all 0, so the production cost reduces to the investment per kW
            // over the discounted energy per kW.
            return new CalculatorValues
            {
                UserValues = new UserInputValues
                {
                    Presuppositions = new Presuppositions
                    {
                        InvestmentCostPerkW = 18000,
                        AnnualProduction = 900,
                        Interest = 0.03,
                        YearsWithTaxReduction = 15,
                        AmountOwnUse = 0.5
                    },
                    AdvancedAssumptions = new AdvancedAssumptions
                    {
                        EconomicLifespan = 30,
                        PriceBoughtElectricity = 1.4,
                        PriceSoldElectricity = 0.5,
                        CompensationFromGridOwner = 0.05,
                        ElectricityCertificateValue = 0.13,
                        PercentageOfSolarEnergyThatGivesElectricityCertificate = 0.5,
                        BuildingPermits = 2000,
                        GuaranteesOfOriginValue = 0.005,
                        QuotaDutyAverage = 5
                    }
                },
                HiddenValues = new HiddenValues
                {
                    InstalledEffect = 4,
                    Availability = 99.9,
                    AnnualDegradation = 0.3,
                    ProjectManagementAndProcurement = 0,
                    InspectionAfterCompletion = 0,
                    Training = 0,
                    InverterLifespan = 15,
                    InverterSwaps = 1,
                    InverterCost = 3750,
                    ResidualValue = 0,
                    DemolitionCost = 0,
                    InvestmentAidCeiling = 50000,
                    InvestmentAid = 0.15,
                    AnnualFixedOperatingCost = 0,
                    AnnualVariableOperatingCosts = 0,
                    TaxReduction = 0.60,
                    TaxReductionCeiling = 18000,
                    ElectricityCertificateYears = 15
                }
            };
        }

        /// <summary>
        /// Each entry is a Title and Text pair for one input field. QuotaDutyAverage has no entry,
        /// and InvestmentAid is described among the advanced assumptions although its test value
        /// sits in the hidden values.
        /// </summary>
        public static Descriptions GetTestDescriptions()
        {
            // Five pairs, one for each presupposition value above. The strings contain \r\n line
            // breaks followed by source indentation, so a view that shows them literally keeps
            // that leading whitespace unless it trims it.
            var presuppositionDescriptions = new PresuppositionDescriptions
            {
                InvestmentCostPerkWsTitle = "Investeringskostnad",
                InvestmentCostPerkWsText = "Priset är inklusive material och arbete. Privatpersoner ska ange alla kostnader\r\n                med moms. Medelpriset för nyckelfärdiga anläggningar 2017 var 18 000 kr/kW\r\n                inklusive moms. (för system upp till 20 kW för småhus).",
                AnnualProductionTitle = "Årsproduktion",
                AnnualProductionText = "800-1 100 kWh/kW, år är normalt i Sverige för ett fast system utan skuggning\r\n                och under år med normal solinstrålning. Utbytet beror bland annat på var man\r\n                bor i Sverige, mot vilket väderstreck solcellsmoduler är vända, vilken lutning\r\n                modulerna har och om man tidvis har skuggning av solcellsmodulerna.",
                InterestTitle = "Kalkylränta",
                InterestText = "Alla framtida intäkter (och kostnader) ska diskonteras med en kalkylränta.\r\n                Kalkylräntan väger in att pengar nu är värda mer än pengar sen, risk och\r\n                alternativkostnad. En lämplig real kalkylränta för en privatperson kan vara 2-3 %.\r\n                Kalkylräntan påverkar lönsamheten relativt mycket.",
                YearsWithTaxReductionTitle = "Antal år med skattereduktion",
                YearsWithTaxReductionText = "Skattereduktionen är 60 öre per kWh av den el som säljs ut på nätet (upp till\r\n                18 000 kr och förutsatt att man konsumerat lika mycket själv). Det finns ingen\r\n                tidsgräns för skattereduktionen det är därför osäkert hur länge den ska antas\r\n                finnas. Hur många år man kan erhålla skattereduktion påverkar kalkylen relativt\r\n                mycket.",
                AmountOwnUseTitle = "Andel egenanvändning",
                AmountOwnUseText = "Egenanvänd el sparar köpt el. Det är därför (för ett småhus) lönsammare att\r\n                använda mer el själv. För småhus kan det variera mycket, ca 20-80%. 50 % kan\r\n                vara ett bra utgångsvärde."
            };

            // Nine pairs: lifespan, bought and sold electricity price, grid compensation,
            // certificate value and share, investment aid, building permits and guarantees of
            // origin. The certificate share pair is named PercentageOfSolarEnergyTitle/Text,
            // shorter than the value property
            // PercentageOfSolarEnergyThatGivesElectricityCertificate.
            var advancedAssumptionDescriptions = new AdvancedAssumptionDescriptions
            {
                EconomicLifespanTitle = "Ekonomisk livslängd",
                EconomicLifespanText = "Solcellsmodulerna har vanligen en effektgaranti på 25 år",
                PriceBoughtElectricityTitle = "Pris köpt el",
                PriceBoughtElectricityText = "Genomsnitt av det rörliga värdet av egenanvänd el under livslängden, inklusive\r\n                elhandel, energiskatt, elcertifikatavgift och elöverföring, exklusive fasta avgifter.\r\n                Exklusive elcertifikat och ursprungsgarantier, som anges i separata poster nedan.\r\n                Viktigt att eget värde anges då det har stor betydelse för lönsamheten. Dock\r\n                svårt att förutsäga prisutvecklingen under livslängden. Privatpersoner ska ange\r\n                värde inklusive moms, alla andra ska ange värde exklusive moms. Från 1 juli\r\n                2016 ska juridiska personer som har över 255 kW solceller betala energiskatt\r\n                på den egenanvända elen. Tillhör man denna kategori får man alltså ta bort\r\n                energiskatten från den rörliga andelen av priset på köpt el. Energiskattens\r\n                storlek beror på var i Sverige man bor. Industriella processer, jordbruk,\r\n                skogsbruk eller vattenbruk (exempelvis fiskodling, kräftodling, musselodling,\r\n                vattenväxtodling) får tillbaka den energiskatt som man har betalat förutom\r\n                0,5 öre/kWh, därför blir värdet av den egenanvända solelen lägre för dem.\r\n                Enligt den energiöverenskommelse som regeringen gjort med övriga partier\r\n                och som presenterades i ”Ramöverenskommelse mellan Socialdemokraterna,\r\n                Moderaterna, Miljöpartiet de gröna, Centerpartiet och Kristdemokraterna” 10 juni\r\n                2016 kommer energiskatten att höjas: ”Finansiering av den slopade skatten på\r\n                termisk effekt och sänkningen av fastighetsskatt på vattenkraft ska ske genom\r\n                en höjning av energiskatten. Elintensiv industri ska undantas.” Detta kommer att\r\n                höja det framtida värdet av egenanvänd el.",
                PriceSoldElectricityTitle = "Pris såld el",
                PriceSoldElectricityText = "Viktigt att eget värde anges då det har stor betydelse för lönsamheten. Exklusive\r\n                elcertifikat, ursprungsgarantier och skattereduktion, som anges i separata poster\r\n                nedan. Nord Pool spotpris var i medel ovanligt låga ca 20 öre/kWh under 2015,\r\n                ca 29 öre/kWh under 2014 och ca 34 öre/kWh under 2013. Vissa elbolag betalar\r\n                ett högre pris än spotpriset till så kallade mikroproducenter. Ska anges exklusive\r\n                moms även för privatpersoner, eftersom den moms som betalas ut av elbolaget\r\n                ska momsredovisas och betalas in till Skatteverket. Ingångsvärdet baseras på en\r\n                modellerad prognos över elprisets utveckling enligt Energimyndighetens rapport\r\n                ”Kontrollstation 2017 för elcertifikatsystemet - En delredovisning ER 2016:09”.",
                CompensationFromGridOwnerTitle = "Ersättning från nätägare",
                CompensationFromGridOwnerText = "För ”nätnytta”. Ersättningen beroende på nätbolag. Ska anges exklusive moms\r\n                även för privatpersoner, eftersom den moms som betalas ut av elbolaget ska\r\n                momsredovisas och betalas in till Skatteverket.",
                ElectricityCertificateValueTitle = "Elcertifikatvärde",
                ElectricityCertificateValueText = "Medel senaste året 15,994 öre/kWh (20160913) enligt Energimyndighetens\r\n                statistik. Framtida marknadspriser för 2017-2021 var i mitten av september 2016\r\n                ca 13-15 öre/kWh enligt Svensk Kraftmäkling. Priserna därefter är osäkra.",
                PercentageOfSolarEnergyTitle = "Andel solel som ger elcertifikat",
                PercentageOfSolarEnergyText = "För småhusägare vanligen endast elcertifikat för överskott inmatat till nätet,\r\n                då det oftast inte är lönsamt att betala för elcertifikatmätning av hela sin\r\n                solelproduktion. För övriga vanligen 100%, då man har elcertifikatmätning direkt\r\n                efter växelriktaren",
                InvestmentAidTitle = "Investeringsstöd",
                InvestmentAidText = "Investeringsstödet ligger idag på 30 %. Investeringsstödet kan inte kombineras\r\n                med ROT-avdrag.",
                BuildingPermitsTitle = "Bygglov",
                BuildingPermitsText = "För småhus ingen bygglovskostnad i vissa kommuner. I andra kommuner kan\r\n                kostnaden för bygglov till småhus vara ca 1 500 - 4 000 kr, man får kontakta sin\r\n                kommun och fråga. För större anläggningar får man fråga kommunen.",
                GuaranteesOfOriginValueTitle = "Ursprungsgarantier värde",
                GuaranteesOfOriginValueText = "Generellt sett har ursprungsgarantier nära noll värde. Få länder i Europa är\r\n                intresserade av ursprungsgarantier."
            };

            // Only the two groups are assigned; any other member of Descriptions keeps its
            // default.
            return new Descriptions
            {
                AdvancedAssumptions = advancedAssumptionDescriptions,
                Presuppositions = presuppositionDescriptions
            };
        }
    }
}
