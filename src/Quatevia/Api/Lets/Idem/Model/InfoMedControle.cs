using System;
using System.Collections.Generic;
using Quatevia.Api.Lets.Idem.Properties;

namespace Quatevia.Api.Lets.Idem.Model
{
    /// <summary>
    /// One medication line from the file. Its checks use reference tables that are static and
    /// shared by all instances.
    /// </summary>
    public class InfoMedControle
    {
        /// <summary>
        /// The three tables are loaded once, by the first instance constructed, and kept for the
        /// process lifetime.
        /// </summary>
        private static EncodingHost.PmsiFinessRegistry finessRegistry;

        private static MedicationLibrary.MedLibraryTable medLibrary;

        private static MedPriceReference.MedPriceTable medPrices;

        /// <summary>
        /// Champs contrôlés lors de la validation
        /// </summary>
        private static readonly string[] ChampsIdem = new string[] { "CS", "PU", "PA", "SD", "CT", "SU", "RE" };

        /// <summary>
        /// Numéro de ligne à laquelle l'info médicament a été lu dans le fichier Idem
        /// </summary>
        public int NumLigne { get; set; }

        /// <summary>
        /// Finess géographique de la structure remontant Idem
        /// </summary>
        public string FinessGeo { get; set; }

        /// <summary>
        /// Code du médicament
        /// </summary>
        public string CodeMed { get; set; }

        /// <summary>
        /// Libellé extrait du fichier, peut être "" si le code est renseigné
        /// </summary>
        public string LibelleMed { get; set; }

        /// <summary>
        /// Libellé officiel du médicament défini par la base de Codage Doyen
        /// </summary>
        public string LibelleMedOfficiel
        {
            // Relies on medLibrary being set by the constructor, which every instance has run.
            get
            {
                return medLibrary.GetLibelle(CodeMed);
            }
        }

        /// <summary>
        /// Prix moyen pondéré
        /// </summary>
        public Nullable<double> Pmp { get; set; }

        /// <summary>
        /// Prix d'achat
        /// </summary>
        public Nullable<double> Dpa { get; set; }

        /// <summary>
        /// Quantité achetée
        /// </summary>
        public double QteAchetee { get; set; }

        /// <summary>
        /// Quantité rétrocédée
        /// </summary>
        public double QteRetro { get; set; }

        /// <summary>
        /// Quantité délivrée
        /// </summary>
        public double QteDeliv { get; set; }

        /// <summary>
        /// Quantité délivrée hors PUI
        /// </summary>
        public double QteDelivEhpad { get; set; }

        /// <summary>
        /// Usage interne à l'application permet de masquer des info médicaments que l'on ne souhaite pas voir transmis comme le modèle B modifié a savoir, les codes MED non UCD non CIP13
        /// </summary>
        public bool Transmis { get; set; }

        /// <summary>
        /// Crée un InfoMed en fonction des valeurs transmises en paramètre
        /// </summary>
        /// <param name="numligne">Numéro de ligne où a été lue l'info</param>
        /// <param name="finessgeo">Finess géo de la structure</param>
        /// <param name="codemed">Code Med</param>
        /// <param name="libmed">Lbellé méd</param>
        /// <param name="pmp">Prix moyen pondéré</param>
        /// <param name="dpa">Prix d'achat</param>
        /// <param name="qteache">Quantité achetée</param>
        /// <param name="qteretro">Quantité rétrocédée</param>
        /// <param name="qtedeliv">Quantité délivrée</param>
        /// <param name="qtedelivehpad">Quantité délivrée Ehpad</param>
        /// <returns>Une instance d'InfoMed</returns>
        public static InfoMedControle CreerInfoMed(int numligne,
                                            string finessgeo,
                                            string codemed,
                                            string libmed,
                                            Nullable<double> pmp,
                                            Nullable<double> dpa,
                                            double qteachetee,
                                            double qteretro,
                                            double qtedeliv,
                                            double qtedelivehpad)
        {
            InfoMedControle cInfoMed = new InfoMedControle();
            cInfoMed.NumLigne = numligne;
            cInfoMed.FinessGeo = finessgeo;
            cInfoMed.CodeMed = codemed;
            cInfoMed.LibelleMed = libmed;
            cInfoMed.Pmp = pmp;
            cInfoMed.Dpa = dpa;
            cInfoMed.QteAchetee = qteachetee;
            cInfoMed.QteRetro = qteretro;
            cInfoMed.QteDeliv = qtedeliv;
            cInfoMed.QteDelivEhpad = qtedelivehpad;

            return cInfoMed;
        }

        protected InfoMedControle()
        {
            // Lines count as transmitted by default. A caller must clear the flag to hide one.
            Transmis = true;

            if (finessRegistry == null)
            {
                finessRegistry = EncodingHost.PmsiFinessRegistry.GetInstance();
            }

            // The tables are built only while still null. Whichever branch runs first fixes them,
            // and changing CodesCIP later does not reload them.
            if (!Settings.Default.CodesCIP)
            {
                if (medLibrary == null)
                {
                    medLibrary = new MedicationLibrary.MedLibraryTable("Idem.Library.RefMedTec.ressources.REF_UCD_LIB_V1.TXT");
                }
                if (medPrices == null)
                {
                    medPrices = new MedPriceReference.MedPriceTable("Idem.Library.RefMedTec.ressources.REF_UCD_PRIX_V1.TXT");
                }
            }
            else
            {
                if (medLibrary == null)
                {
                    medLibrary = new MedicationLibrary.MedLibraryTable("Idem.Library.RefMedTec.ressources.REF_CIP_LIB_V1.TXT");
                }
                if (medPrices == null)
                {
                    medPrices = new MedPriceReference.MedPriceTable("Idem.Library.RefMedTec.ressources.REF_CIP_PRIX_V1.TXT");
                }
            }
        }

        /// <summary>
        /// Valide l'InfoMed de manière métier et renvoi une liste d'erreurs
        /// </summary>
        /// <returns>une liste d'erreurs</returns>
        public List<IdemError> Validate()
        {
            List<IdemError> cRetour = new List<IdemError>();

            string line = string.Empty;
            // The order of ChampsIdem sets the order of the errors. Each field adds at most one
            // error.
            foreach (string lLine in ChampsIdem)
            {
                line = ValidateLine(lLine);

                if( line != null)
                {
                    // The first three characters of the message become the error code. A message
                    // shorter than three characters makes Substring throw
                    // ArgumentOutOfRangeException.
                    cRetour.Add(IdemError.CreerIdemError(FinessGeo, CodeMed, line.Substring(0, 3), LibelleMed, NumLigne.ToString()) );
                }
            }

            return cRetour;
        }

        /// <summary>
        /// Valide une ligne de l'InfoMéd
        /// </summary>
        /// <param name="fieldId">Id de la ligne, currentement SD, RE, SU, PA, PU, CS, CT</param>
        /// <returns>Une erreur ou bien null si la ligne est Ok</returns>
        private string ValidateLine(string fieldId)
        {
            // An unknown field id yields null and is treated as valid.
            if (Array.IndexOf(ChampsIdem, fieldId) < 0)
            {
                return null;
            }

            string sRetour = null;

            switch (fieldId)
            {
                case "CS":
                    sRetour = ValidateCS();
                    break;
                case "PA":
                    sRetour = ValidatePAField();
                    break;
                case "PU":
                    sRetour = ValidatePUField();
                    break;
                case "SD":
                    sRetour = ValidateSDField();
                    break;
                case "CT":
                    sRetour = ValidateCTField();
                    break;
                case "RE":
                    sRetour = ValidateREField();
                    break;
                case "SU":
                    sRetour = ValidateSUField();
                    break;
            }
            return sRetour;
        }

        private string ValidateSUField()
        {
            // Negative delivered quantities (SU) and negative EHPAD quantities (RE) report the
            // same message.
            if (QteDeliv < 0)
                return ResourceStrings.Resources2.ResourceString07();
            else
                return null;
        }

        private string ValidateREField()
        {
            if (QteDelivEhpad < 0)
                return ResourceStrings.Resources2.ResourceString07();
            else
                return null;
        }

        private string ValidateCTField()
        {
            // A negative quantity is always an error. A positive one is checked against the
            // library only when the code resolves; an unresolved code passes here and is reported
            // by CS.
            if (QteRetro < 0)
                return ResourceStrings.Resources2.ResourceString06();
            else if (QteRetro > 0)
            {
                string ucd7 = medLibrary.FindCodeMed(CodeMed);
                if (!string.IsNullOrEmpty(ucd7))
                {
                    if (!medLibrary.HasRetrocedableEntry(ucd7))
                        return ResourceStrings.Resources2.ResourceString08();
                }
            }

            return null;
        }

        private string ValidateSDField()
        {
            if (QteAchetee < 0)
                return ResourceStrings.Resources2.ResourceString05();
            else
                return null;
        }

        private string ValidatePUField()
        {
            if (Pmp != null)
            {
                // A price on a line whose four quantities are all zero is an error, checked before
                // the sign. For example, Pmp 2.5 with every quantity 0 gives message 11.
                if (QteAchetee == 0 && QteRetro == 0 && QteDeliv == 0 && QteDelivEhpad == 0)
                {
                    return ResourceStrings.Resources2.ResourceString11();
                }
                else if(Pmp < 0 )
                {
                    return ResourceStrings.Resources2.ResourceString03();
                }
                else if ((Pmp == 0) && (QteAchetee > 0))
                { 
                    return ResourceStrings.Resources2.ResourceString09();
                }
                else
                {
                    // The price range is checked only when the code maps to an entry. Otherwise
                    // the line passes here.
                    string ucd7 = medLibrary.FindCodeMed(CodeMed);
                    if (!string.IsNullOrEmpty(ucd7))
                    {
                        if (!medPrices.IsPriceInRange(ucd7, (double)Pmp))
                        {
                            return ResourceStrings.Resources2.ResourceString14();
                        }
                    }
                }
            }
            else
            {
                // A missing price is an error only when something was bought.
                if (QteAchetee > 0)
                {
                    return ResourceStrings.Resources2.ResourceString09();
                }
            }
            return null;
        }

        private string ValidatePAField()
        {
            if (Dpa != null)
            {
                // Same rules as PU, applied to Dpa, with its own messages.
                if (QteAchetee == 0 && QteRetro == 0 && QteDeliv == 0 && QteDelivEhpad == 0)
                {
                    return ResourceStrings.Resources2.ResourceString12();
                }
                else if(Dpa < 0 )
                {
                    return ResourceStrings.Resources2.ResourceString04();
                }
                else if ((Dpa == 0) && (QteAchetee > 0))
                {
                    return ResourceStrings.Resources2.ResourceString10();
                }
                else
                {
                    string ucd7 = medLibrary.FindCodeMed(CodeMed);
                    if (!string.IsNullOrEmpty(ucd7))
                    {
                        if (!medPrices.IsPriceInRange(ucd7, (double)Dpa))
                            return ResourceStrings.Resources2.ResourceString15();
                    }

                }
            }
            else
            {
                if (QteAchetee > 0)
                {
                    return ResourceStrings.Resources2.ResourceString10();
                }
            }
            return null;

        }

        private string ValidateCS()
        {

            //Pour médicaments : vérifier tous les codes médicaments présents dans la base FINESS (base issue du codage DOYEN-Imagine)
            if (!medLibrary.HasEntryForCode(CodeMed))
            {
                return ResourceStrings.Resources2.ResourceString02();
            }

            return null;
            
        }

        public string ValiderFiness(string finessPMSI)
        {
            //Vérifier le finess géographique utilisé dans l’outil : vérifier que le finess géographique utilisé par l’outil soit le même que celui utilisé pour le traitement des fichiers PMSI. 
            //Si finess géographique différents : message d’erreur : « le finess géographique généré par l’outil est différent de celui des fichiers PMSI. Lancer un export des Idem-pharma des sites correspondants et valider à nouveau le fichier »
            if (FinessGeo != finessPMSI)   
            { 
                 if( !finessRegistry.HasFinessAndGeo(finessPMSI, FinessGeo) ) 
                    return ResourceStrings.Resources2.ResourceString13();
            }

            return null;
        }

    }
}
