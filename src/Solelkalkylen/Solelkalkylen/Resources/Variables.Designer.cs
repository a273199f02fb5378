namespace Solelkalkylen.Resources {
    /// <summary>
    ///   En strikt typad resursklass för sökningsstränglokalisering osv.
    /// </summary>
    // Den här klassen har genererats automatiskt av StronglyTypedResourceBuilder
    // -klassen via ett verktyg som Resgen eller Visual Studio.
    // För att lägga till eller ta bort ett medlem, redigera .ResX-filen och kör sedan Resgen
    // med /str-alternativet, eller skapa om VS-projektet.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Variables {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Variables() {
        }
        
        /// <summary>
        ///   Returnerar den cachade ResourceManager-instansen som används av den här klassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Solelkalkylen.Resources.Variables", typeof(Variables).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Åsidosätter den aktuella trådens CurrentUICulture-egenskap för alla
        ///   sökningar av resurser med hjälp av den här starkt typade resursklassen.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AmountOwnUse {
            get {
                return ResourceManager.GetString("AmountOwnUse", resourceCulture);
            }
        }
        
        internal static string annualDegradation {
            get {
                return ResourceManager.GetString("annualDegradation", resourceCulture);
            }
        }
        
        internal static string annualFixedOperatingCost {
            get {
                return ResourceManager.GetString("annualFixedOperatingCost", resourceCulture);
            }
        }
        
        internal static string AnnualProduction {
            get {
                return ResourceManager.GetString("AnnualProduction", resourceCulture);
            }
        }
        
        internal static string annualVariableOperatingCosts {
            get {
                return ResourceManager.GetString("annualVariableOperatingCosts", resourceCulture);
            }
        }
        
        internal static string availability {
            get {
                return ResourceManager.GetString("availability", resourceCulture);
            }
        }
        
        internal static string buildingPermits {
            get {
                return ResourceManager.GetString("buildingPermits", resourceCulture);
            }
        }
        
        internal static string compensationFromGridOwner {
            get {
                return ResourceManager.GetString("compensationFromGridOwner", resourceCulture);
            }
        }
        
        internal static string demolitionCost {
            get {
                return ResourceManager.GetString("demolitionCost", resourceCulture);
            }
        }
        
        internal static string economicLifespan {
            get {
                return ResourceManager.GetString("economicLifespan", resourceCulture);
            }
        }
        
        internal static string electricityCertificateAmount {
            get {
                return ResourceManager.GetString("electricityCertificateAmount", resourceCulture);
            }
        }
        
        internal static string ElectricityCertificateYears {
            get {
                return ResourceManager.GetString("ElectricityCertificateYears", resourceCulture);
            }
        }
        
        internal static string energyExchangeFirstYear {
            get {
                return ResourceManager.GetString("energyExchangeFirstYear", resourceCulture);
            }
        }
        
        internal static string guaranteeOfOrigin {
            get {
                return ResourceManager.GetString("guaranteeOfOrigin", resourceCulture);
            }
        }
        
        internal static string guaranteeOfOriginValue {
            get {
                return ResourceManager.GetString("guaranteeOfOriginValue", resourceCulture);
            }
        }
        
        internal static string inspectionAfterCompletion {
            get {
                return ResourceManager.GetString("inspectionAfterCompletion", resourceCulture);
            }
        }
        
        internal static string installedEffect {
            get {
                return ResourceManager.GetString("installedEffect", resourceCulture);
            }
        }
        
        internal static string interest {
            get {
                return ResourceManager.GetString("interest", resourceCulture);
            }
        }
        
        internal static string inverterCost {
            get {
                return ResourceManager.GetString("inverterCost", resourceCulture);
            }
        }
        
        internal static string inverterLifespan {
            get {
                return ResourceManager.GetString("inverterLifespan", resourceCulture);
            }
        }
        
        internal static string inverterSwaps {
            get {
                return ResourceManager.GetString("inverterSwaps", resourceCulture);
            }
        }
        
        internal static string investmentAid {
            get {
                return ResourceManager.GetString("investmentAid", resourceCulture);
            }
        }
        
        internal static string investmentAidCeiling {
            get {
                return ResourceManager.GetString("investmentAidCeiling", resourceCulture);
            }
        }
        
        internal static string investmentCost {
            get {
                return ResourceManager.GetString("investmentCost", resourceCulture);
            }
        }
        
        internal static string InvestmentCostPerkW {
            get {
                return ResourceManager.GetString("InvestmentCostPerkW", resourceCulture);
            }
        }
        
        internal static string priceBoughtElectricity {
            get {
                return ResourceManager.GetString("priceBoughtElectricity", resourceCulture);
            }
        }
        
        internal static string priceSoldElectricity {
            get {
                return ResourceManager.GetString("priceSoldElectricity", resourceCulture);
            }
        }
        
        internal static string projectManagementAndProcurement {
            get {
                return ResourceManager.GetString("projectManagementAndProcurement", resourceCulture);
            }
        }
        
        internal static string quotaDutyAverage {
            get {
                return ResourceManager.GetString("quotaDutyAverage", resourceCulture);
            }
        }
        
        internal static string residualValue {
            get {
                return ResourceManager.GetString("residualValue", resourceCulture);
            }
        }
        
        internal static string shareOfSolarEnergyElectricityCertificate {
            get {
                return ResourceManager.GetString("shareOfSolarEnergyElectricityCertificate", resourceCulture);
            }
        }
        
        internal static string shareOwnedElectricyUsed {
            get {
                return ResourceManager.GetString("shareOwnedElectricyUsed", resourceCulture);
            }
        }
        
        internal static string taxReduction {
            get {
                return ResourceManager.GetString("taxReduction", resourceCulture);
            }
        }
        
        internal static string taxReductionCeiling {
            get {
                return ResourceManager.GetString("taxReductionCeiling", resourceCulture);
            }
        }
        
        internal static string training {
            get {
                return ResourceManager.GetString("training", resourceCulture);
            }
        }
        
        internal static string yearsWithTaxReduktion {
            get {
                return ResourceManager.GetString("yearsWithTaxReduktion", resourceCulture);
            }
        }
    }
}
