/*
 * Loads an embedded resource of per-medication price references, one code and three numbers per
 * line, when an instance is constructed. It then checks a given price against the reference values
 * of the first entry whose code matches.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Quatevia.Api.Lets.Idem.Model;
using System.Linq;
using Quatevia.Api.Lets.Idem.Utils;

namespace Quatevia.Api.Lets.Idem.DataAccess
{
    class MedPrixRef
    {
        private readonly List<RefMedPrix> _refMedPrix;
        
        public MedPrixRef(string FichierRef)
        {
            _refMedPrix = ChargerMedRefPrix(FichierRef);
        }
        private static List<RefMedPrix> ChargerMedRefPrix(string FichierRef)
        {
            List<RefMedPrix> refMedPrixCharges = new List<RefMedPrix>();

            using (Stream ficStream = Utilitaires.GetFluxResource(FichierRef))
            {
                using (StreamReader sr = new StreamReader(ficStream, Encoding.Default))
                {
                    string ligne;
                    while ((ligne = sr.ReadLine()) != null)
                    {
                        string[] parametresLigne = ligne.Split(";".ToCharArray());
                        // double.Parse uses the current culture, so the decimal separator in the
                        // resource must suit the culture the process runs under.
                        refMedPrixCharges.Add(RefMedPrix.CreerRefUcdLib(parametresLigne[0].Trim(),
                                                                        double.Parse(parametresLigne[1].Trim()),
                                                                        double.Parse(parametresLigne[2].Trim()),
                                                                        double.Parse(parametresLigne[3].Trim())));
                    }
                }
            }
            return refMedPrixCharges;
        }
        public bool IsPrixCoherent(string codemed, double prix)
        {
            var medprix = _refMedPrix.Where(o => o.CodeMed7 == codemed);

            if (medprix != null)
            {
                RefMedPrix refMedPrix = medprix.FirstOrDefault();

                if (refMedPrix != null)
                {
                    // Both bounds are strict. With Prix5 = 10 and Prix95 = 40, a price passes only
                    // when it lies strictly between 5 and 80.
                    return prix > (refMedPrix.Prix5 / 2) && prix < (refMedPrix.Prix95 * 2);
                }
            }
            // A code with no reference entry counts as coherent.
            return true;
        }
    }
    
}
