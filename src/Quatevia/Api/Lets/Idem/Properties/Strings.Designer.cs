namespace Quatevia.Api.Lets.Idem.Properties {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder.
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager incluse dans cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Quatevia.Api.Lets.Idem.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        
        internal static string InfoMed_Erreur_T01 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T01", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T02 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T02", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T04 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T04", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T05 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T05", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T06 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T06", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T07 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T07", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T08 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T08", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T10 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T10", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T11 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T11", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T12 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T12", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T13 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T13", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T16 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T16", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T17 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T17", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T18 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T18", resourceCulture);
            }
        }
        
        internal static string InfoMed_Erreur_T19 {
            get {
                return ResourceManager.GetString("InfoMed_Erreur_T19", resourceCulture);
            }
        }
        
        internal static string MainWindowViewModel_Titre {
            get {
                return ResourceManager.GetString("MainWindowViewModel_Titre", resourceCulture);
            }
        }
    }
}
