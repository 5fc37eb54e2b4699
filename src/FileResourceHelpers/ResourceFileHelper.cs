/*
 * Opens a packaged application resource as a stream and tests whether a folder accepts writes by
 * appending a line to a temporary file and then deleting it. The two static methods share no
 * state.
 */
namespace FileResourceHelpers
{
    using System;
    using System.Windows;
    using System.IO;
    using System.Text;
    
    class ResourceFileHelper
    {

        /// <summary>
        /// Retourne le flux de la ressource souhaité, une exception est retournée si la ressource n'existe pas.
        /// </summary>
        /// <param name="sUri"></param>
        public static Stream LoadResourceStream(string sUri)
        {
            #region Préconditions
            // Both relative and absolute URIs are accepted, and a malformed string makes the Uri
            // constructor throw before any lookup.
            Uri cUri = new Uri(sUri, UriKind.RelativeOrAbsolute);
            #endregion

            System.Windows.Resources.StreamResourceInfo cInfo =
                        Application.GetResourceStream(cUri);

            // A missing info object or a null stream becomes one ApplicationException that names
            // the requested URI.
            if (cInfo == null || cInfo.Stream == null)
                throw new ApplicationException("Impossible d'ouvrir le flux sur la Resource : " + sUri);

            return cInfo.Stream;
        }

        /// <summary>
        /// Contrôle si le dossier existe, si dossier existant création fichier S65 en écriture.
        /// </summary>
        /// <param name="cheminForder">le chemin du dossier</param>s
        /// <returns>aucun retour</returns>
        public static void CheckDirectoryWritable(string cheminForder)
        {
            StreamWriter sw = null;
            string nomFic = ("S65XYTUNE.TMP");

            try
            { 
                // A missing folder is not an error: the method returns, and the finally block
                // skips the delete because the same check fails.
                if(Directory.Exists(cheminForder) == false)
                { 
                    return;
                }

                // The file is opened in append mode with the system default encoding, and opening
                // fails when the folder refuses writes.
                sw = new StreamWriter(cheminForder + @"\" + nomFic, true, Encoding.Default);
                sw.WriteLine ("Test ecriture RetourCPAM !");
            }

            catch (Exception e)
            {
                string errMessage;

                errMessage = "Erreur dans la génération du fichier S65. ";
                errMessage = errMessage + "Le répertoire " + cheminForder + " ne semble pas accessible en écriture ! Vous ne pouvez pas satisfaire les demandes de l'Assurance Maladie.";
                errMessage = errMessage + " " + e.Message + " ";
                errMessage = errMessage + ". Merci de prévenir votre service informatique pour résoudre le problème.";

                // Any failure while opening or writing is rethrown as a plain Exception whose
                // message holds the folder path and the first error's text.
                throw new Exception(errMessage);
            }

            finally
            {
                // The writer is closed before the delete so that this process no longer holds the
                // file open.
                if (sw != null)
                    sw.Close();

                if (Directory.Exists(cheminForder))
                    File.Delete(cheminForder + @"\" + nomFic);
            }
        }
    } 
}
