namespace Quatevia.Api.Lets.Idem.Model
{
    /// <summary>
    /// entity of reference - Ucdprix
    /// </summary>
    public class RefUcdPrix
    {
        #region public methods
        /// <summary>
        /// Retourne une nouvelle refucdlib
        /// </summary>
        /// <returns></returns>
        public static RefUcdPrix CreerNouvRefUcdPrix()
        {
            // The constructor is protected, so instances come only from these factories or from
            // subclasses.
            return new RefUcdPrix();
        }

        /// <summary>
        /// Retourne une refucdlib idendifié par les arguments spécifiés en p[aramètres
        /// </summary>
        /// <returns></returns>
        public static RefUcdPrix CreerRefUcdLib(string codeucd7, bool estretrocedable, int effectif, double pma)
        {
            // The row is stored exactly as given, with no checks; Effectif and Pma are used later
            // for the price bounds.
            return new RefUcdPrix { CodeUcd7 = codeucd7, EstRetrocedable = estretrocedable, Effectif = effectif, Pma = pma };
        }       
        #endregion
        #region protected methods
        /// <summary>
        /// Protected so that callers outside the class go through the factory methods.
        /// </summary>
        protected RefUcdPrix() { }
        #endregion
        #region public attributes
        public string CodeUcd7 { get; set; }
        public bool EstRetrocedable { get; set; }
        public int Effectif { get; set; }
        /// <summary>
        /// Reference price; a price counts as coherent only when it lies strictly between a third
        /// of this value and three times it.
        /// </summary>
        public double Pma { get; set; }
        #endregion
    }
    /// <summary>
    /// Entity of reference - UcdLib
    /// </summary>
    public class RefUcdLib
    {

        #region public methods
        /// <summary>
        /// Retourne une nouvelle refucdlib
        /// </summary>
        /// <returns></returns>
        public static RefUcdLib CreerNouvRefUcdLib()
        {
            return new RefUcdLib();
        }

        /// <summary>
        /// Retourne une refucdlib idendifié par les arguments spécifiés en p[aramètres
        /// </summary>
        /// <returns></returns>
        public static RefUcdLib CreerRefUcdLib(string codeucd7, string codeucd13, string mot_cle, string libelle)
        {
            // The two codes are alternate keys for the same drug, and MotCle is the prefix a label
            // must start with to match.
            return new RefUcdLib {CodeUcd7 = codeucd7, CodeUcd13 = codeucd13, MotCle = mot_cle, Libelle = libelle };
        }
        #endregion
        #region protected methods
        protected RefUcdLib() { }
        #endregion
        #region public attributes   
        public string CodeUcd7 { get; set; }
        public string CodeUcd13 { get; set; }
        /// <summary>
        /// Compared as a prefix of the label, without regard to case.
        /// </summary>
        public string MotCle { get; set; }
        public string Libelle { get; set; }
     
        #endregion
    }

    /// <summary>
    /// Entity of reference - FinessPmsi : un site géographique d'un établissement PMSI
    /// </summary>
    public class RefFinessPmsi
    {
        #region public methods
        /// <summary>
        /// Retourne une reffinesspmsi identifiée par les arguments spécifiés en paramètres
        /// </summary>
        /// <returns></returns>
        public static RefFinessPmsi CreerRefFinessPmsi(string finesspmsi, string raisonsociale, string finessgeo, string ipe)
        {
            return new RefFinessPmsi { FinessPmsi = finesspmsi, RaisonSociale = raisonsociale, FinessGeo = finessgeo, Ipe = ipe };
        }
        #endregion
        #region protected methods
        protected RefFinessPmsi() { }
        #endregion
        #region public attributes
        public string FinessPmsi { get; set; }
        public string RaisonSociale { get; set; }
        public string FinessGeo { get; set; }
        /// <summary>
        /// Code IPE qui nomme les fichiers produits pour l'établissement.
        /// </summary>
        public string Ipe { get; set; }
        #endregion
    }

    /// <summary>
    /// Entity of reference - MedLib
    /// </summary>
    public class RefMedLib
    {
        #region public methods
        /// <summary>
        /// Retourne une refmedlib identifiée par les arguments spécifiés en paramètres
        /// </summary>
        /// <returns></returns>
        public static RefMedLib CreerRefMedLib(string codemed7, string codemed13, string libelle, bool estretrocedable)
        {
            return new RefMedLib { CodeMed7 = codemed7, CodeMed13 = codemed13, Libelle = libelle, EstRetrocedable = estretrocedable };
        }
        #endregion
        #region protected methods
        protected RefMedLib() { }
        #endregion
        #region public attributes
        public string CodeMed7 { get; set; }
        public string CodeMed13 { get; set; }
        public string Libelle { get; set; }
        public bool EstRetrocedable { get; set; }
        #endregion
    }

    /// <summary>
    /// Entity of reference - MedPrix
    /// </summary>
    public class RefMedPrix
    {
        #region public methods
        /// <summary>
        /// Retourne une refmedprix identifiée par les arguments spécifiés en paramètres
        /// </summary>
        /// <returns></returns>
        public static RefMedPrix CreerRefUcdLib(string codemed7, double prix5, double prix95, double prix50)
        {
            return new RefMedPrix { CodeMed7 = codemed7, Prix5 = prix5, Prix95 = prix95, Prix50 = prix50 };
        }
        #endregion
        #region protected methods
        protected RefMedPrix() { }
        #endregion
        #region public attributes
        public string CodeMed7 { get; set; }
        public double Prix5 { get; set; }
        public double Prix95 { get; set; }
        public double Prix50 { get; set; }
        #endregion
    }

}
