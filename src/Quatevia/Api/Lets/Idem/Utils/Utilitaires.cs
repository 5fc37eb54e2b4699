using System;
using System.IO;
using System.Windows;
using System.Text;
using System.Windows.Resources;
using System.Windows.Forms;

namespace Quatevia.Api.Lets.Idem.Utils
{
    class Utilitaires
    {
        /// <summary>Renvoyer la ressource binaire se trouvant dans les ressources de l'application.</summary>
        /// <param name="FichierRessource">Nom du fichier ressource, exemple : "resources/nom_fichier_dans_le_projet"</param>
        /// <returns>Flux de la ressource trouvée.</returns>
        public static Stream GetFluxResource(String FichierRessource)
        {
            Uri Uri = new Uri(FichierRessource, UriKind.RelativeOrAbsolute);
            StreamResourceInfo Info = System.Windows.Application.GetResourceStream(Uri);

            // Si la ressource n'a pas etee trouvee
            if (Info == null || Info.Stream == null)
            {
                throw new ApplicationException("Impossible de trouver la ressource : " + FichierRessource);
            }

            return Info.Stream;
        }

        /// <summary>Tester si l'utilisateur dispose du droit d'ecriture sur le repertoire passe en parametre.</summary>
        /// <param name="repertoire">Chemin du repertoire a tester.</param>
        public static void VerificationDroitsEcriture(String repertoire)
        {
            StreamWriter sw = null;
            String fichier = "VEC.tmp";

            try
            {
                // A missing folder is not an error here: the method returns without testing or
                // throwing.
                if (!Directory.Exists(repertoire))
                {
                    // Si le répertoire n'existe pas on sort, pas besoin de controler
                    return;
                }

                // Essayer de créer un fichier temporaire pour contrôler si l'on a bien les droits d'écriture
                sw = new StreamWriter(repertoire + @"\" + fichier, true, Encoding.Default);
                sw.WriteLine("This is a test from Idem");
            }
            catch (Exception ex)
            {
                // The original exception is not kept as inner exception; only its message survives
                // in the text.
                throw new Exception("Information\nVous ne disposez pas des droits en écriture pour\nle répertoire suivant : " + Environment.NewLine + repertoire + Environment.NewLine +
                    "Exception : " + ex.Message + Environment.NewLine);
            }
            finally
            {
                // The writer is closed before the delete, otherwise the open handle would block
                // File.Delete.
                if (sw != null)
                {
                    sw.Close();
                }
                // The test file is deleted even when the write failed; deleting a file that does
                // not exist raises no error.
                if (Directory.Exists(repertoire))
                {
                    File.Delete(repertoire + @"\" + fichier);
                }
            }
        }
    }
}
