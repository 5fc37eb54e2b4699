namespace Quatevia.Api.Lets.Idem.Model
{
    /// <summary>
    /// Anomalie relevée sur une ligne du fichier MED
    /// </summary>
    public class IdemError
    {
        /// <summary>
        /// Codes des erreurs bloquantes : la ligne n'est pas intégrée dans le zip
        /// </summary>
        private static readonly string[] CodesBloquants = new string[] { "T01", "T16" };

        #region public methods
        /// <summary>
        /// Retourne une idemerror identifiée par les arguments spécifiés en paramètres
        /// </summary>
        /// <returns></returns>
        public static IdemError CreerIdemError(string finessgeo, string code, string errorcode, string libelle, string noligne)
        {
            return new IdemError { FinessGeo = finessgeo, Code = code, ErrorCode = errorcode, Libelle = libelle, NoLigne = noligne };
        }
        #endregion
        #region protected methods
        protected IdemError() { }
        #endregion
        #region public attributes
        public string FinessGeo { get; set; }
        public string Code { get; set; }
        public string ErrorCode { get; set; }
        public string Libelle { get; set; }
        public string NoLigne { get; set; }
        public bool Bloquante
        {
            get { return System.Array.IndexOf(CodesBloquants, ErrorCode) >= 0; }
        }
        #endregion
    }
}
