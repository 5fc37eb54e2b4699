using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Quatevia.Api.Lets.Idem.Model
{
    /// <summary>
    /// Rapport du contrôle d'un fichier MED
    /// </summary>
    public class Rapport
    {
        #region public methods
        /// <summary>
        /// Ecrit les lignes du rapport dans le fichier spécifié
        /// </summary>
        public static void SauvegarderRapport(string chemin, IEnumerable<string> lignes)
        {
            File.WriteAllLines(chemin, lignes, Encoding.Default);
        }
        #endregion
        #region protected methods
        protected Rapport() { }
        #endregion
    }
}
