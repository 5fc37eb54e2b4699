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

}
