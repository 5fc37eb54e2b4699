/*
 * Loads a semicolon-delimited embedded resource of medication entries into a list at construction.
 * Lookups accept either of two code forms held in each entry. Given a code, it can check that the
 * code is present, map it to the first form, or fetch a label. Every lookup scans the whole list
 * and takes the first match in file order.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Quatevia.Api.Lets.Idem.Model;
using System.Linq;
using Quatevia.Api.Lets.Idem.Utils;

namespace Quatevia.Api.Lets.Idem.DataAccess
{
    class MedLibRef
    {
        private readonly List<RefMedLib> _refMedLib;
        public MedLibRef(string FichierRef)
        {
            _refMedLib = ChargerMedRefLib(FichierRef);
        }
        private static List<RefMedLib> ChargerMedRefLib(string FichierMedLibRef)
        {
            List<RefMedLib> refMedLibCharges = new List<RefMedLib>();

            using (Stream ficMedLibStream = Utilitaires.GetFluxResource(FichierMedLibRef))
            {
                using (StreamReader sr = new StreamReader(ficMedLibStream, Encoding.Default))
                {
                    string ligne;
                    while ((ligne = sr.ReadLine()) != null)
                    {
                        string[] parametresLigne = ligne.Split(";".ToCharArray());
                        // The fourth field becomes true only when its trimmed text is exactly "1";
                        // any other text gives false.
                        refMedLibCharges.Add(RefMedLib.CreerRefMedLib(parametresLigne[0].Trim(),
                                                                      parametresLigne[1].Trim(),
                                                                      parametresLigne[2].Trim(),
                                                                      parametresLigne[3].Trim() == "1"));
                    }
                }
            }
            return refMedLibCharges;
        }
        public bool ContientCodeMed(string codemed)
        {
            if (codemed == null)
            {
                return false;
            }
            // A code matches when it equals either of the two code forms of an entry.
            return _refMedLib.Where(o => o.CodeMed7 == codemed || o.CodeMed13 == codemed).Count() > 0;
        }
        /// <summary>
        /// Null input gives an empty string. An unknown code gives null, since FirstOrDefault on
        /// strings yields null, so callers see two different "not found" values.
        /// </summary>
        public string GetCodeMed(string codemed)
        {
            if (codemed == null)
            {
                return string.Empty;
            }
            var medlibe = _refMedLib.Where(o => o.CodeMed7 == codemed || o.CodeMed13 == codemed);
            if (medlibe != null)
            {
                // If the caller passed the second code form, the first form of the matching entry
                // is returned.
                return medlibe.Select(o => o.CodeMed7).FirstOrDefault();
            }
            return string.Empty;
        }
        public string GetLibelleMed(string codemed)
        {
            var libellemed = string.Empty;
            if (!string.IsNullOrEmpty(codemed))
            {
                var medlibe = _refMedLib.Where(o => o.CodeMed7 == codemed || o.CodeMed13 == codemed);
                // First throws when nothing matches. The catch turns that into the fixed
                // unknown-medication label, while null or empty input returns an empty string
                // instead.
                try
                {
                    libellemed = medlibe.First().Libelle;
                }
                catch
                {
                    libellemed = "Médicament inconnu";
                }
            }
            else
            {
                return string.Empty;
            }
            return libellemed;
        }
    }
}
