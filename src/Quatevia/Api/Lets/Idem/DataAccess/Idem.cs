using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace Quatevia.Api.Lets.Idem.DataAccess
{
    /// <summary>
    /// repository associé à la table des prix des ucd
    /// </summary>
    internal class UcdPrixRefRepo
    {
        #region Atributs

        private readonly List<Quatevia.Api.Lets.Idem.Model.RefUcdPrix> _ucdrefs;

        #endregion

        #region constructor

        /// <summary>
        /// Refprix constructor
        /// </summary>
        /// <param name="FichierRef"></param>
        public UcdPrixRefRepo(string FichierRef)
        {
            _ucdrefs = ChargerUcdRefPrix(FichierRef);
        }
        #endregion

        #region public methods
        /// <summary>
        /// permet de savoir si l'ucd est cohérente par rapport au prix saisi
        /// </summary>
        /// <param name="codeucd"></param>
        /// <param name="prix"></param>
        /// <returns></returns>
        public bool IsPrixCoherent(string codeucd, double prix)
        {
            // Where() never returns null, so this check always passes; an unknown code yields an
            // empty sequence and falls through to the default of true.
            var cs = _ucdrefs.Where(o => o.CodeUcd7 == codeucd);
            if (cs != null)
            {
                var c = cs.FirstOrDefault();
                // Only the first matching row is used, and only when it rests on at least 5
                // observations; rows with a smaller Effectif give no basis for judging the price.
                if (c != null && c.Effectif >= 5)
                {
                    // Both bounds are strict, so a price exactly at Pma/3 or Pma*3 fails. With Pma
                    // = 30, only prices above 10 and below 90 pass.
                    return prix > c.Pma / 3 && prix < c.Pma * 3;
                }
            }
            // An unknown code, or one with too few observations, is treated as coherent rather
            // than flagged.
            return true;
        }

        /// <summary>
        /// permet de savoir si le codeucd7 est rétrocedable
        /// </summary>
        /// <param name="codeucd"></param>
        /// <returns></returns>
        public bool IsUcdRetrocedable(string codeucd)
        {
            var cs = _ucdrefs.Where(o => o.CodeUcd7 == codeucd);
            if (cs != null)
            {
                // A code with no rows yields false here, so the true below is never reached. Any
                // one row marked retrocedable is enough for true.
                return cs.Where(o => o.EstRetrocedable).Count() > 0;
            }
            return true;
        }
   
        #endregion
        #region technical methods

        /// <summary>
        /// Each line must hold at least four tab-separated fields: code, an "R" flag, an integer
        /// count and a double. A short line throws IndexOutOfRange, and a bad number throws
        /// FormatException, which aborts the whole load.
        /// </summary>
        private static List<Quatevia.Api.Lets.Idem.Model.RefUcdPrix> ChargerUcdRefPrix(string FichierRef)
        {
            //on commence par charger le fichier correspondant à la table de reference des ucd
            List<Quatevia.Api.Lets.Idem.Model.RefUcdPrix> ucdrefs = new List<Quatevia.Api.Lets.Idem.Model.RefUcdPrix>();
            using (System.IO.Stream stream = Quatevia.Api.Lets.Idem.Utils.Utilitaires.GetFluxResource(FichierRef))
            using (StreamReader sr = new StreamReader(stream, System.Text.Encoding.Default))
            {
                string srcline;
                // Blank lines are not skipped, so a trailing empty line splits into a single field
                // and fails on parts[1].
                while ((srcline = sr.ReadLine()) != null)
                {
                    string[] parts = srcline.Split("\t".ToCharArray());
                    // The "R" test is case-sensitive; any other value, including "r", reads as not
                    // retrocedable. double.Parse uses the current culture, so the decimal
                    // separator in the file must match the machine's settings.
                    ucdrefs.Add(Quatevia.Api.Lets.Idem.Model.RefUcdPrix.CreerRefUcdLib(parts[0].Trim(), (parts[1].Trim() == "R") ? true : false, int.Parse(parts[2].Trim()), double.Parse(parts[3].Trim())));
                }
            }
            return ucdrefs;
        }

        #endregion


    }

    /// <summary>
    /// repository associé à la table des ucd de libellé
    /// </summary>
    internal class UcdLibRefRepo
    {
        #region Atributs

        private readonly List<Quatevia.Api.Lets.Idem.Model.RefUcdLib> _ucdrefs;

        #endregion

        #region constructor
    
        /// <summary>
        /// Refucdlib constructor
        /// </summary>
        /// <param name="FichierRef"></param>
        public UcdLibRefRepo(string FichierRef)
        {
            _ucdrefs = ChargerUcdRefLib(FichierRef);
        }       
        #endregion

        #region public methods
        /// <summary>
        /// permet de savoir si la table de ref contient l'ucd7 car celà garantit que le libellé devrat contenir
        /// des mots associé à l'ucd sachant qu'attendre que des mots soit déterminés par la table de sous chaine
        /// mene à des lacunes.
        /// </summary>
        /// <param name="codeucd"></param>
        /// <returns></returns>
        public bool ContientCodeUcd(string codeucd)
        {
            if (codeucd == null) return false;
            // A match on either the 7- or the 13-character code counts.
            return _ucdrefs.Where(o => o.CodeUcd7 == codeucd || o.CodeUcd13 == codeucd).Count() > 0 ? true : false;
        }



        /// <summary>
        /// renvoie le code ucd7 associé au code ucd (7 ou 13) spécifié
        /// </summary>
        /// <param name="codeucd"></param>
        /// <returns></returns>
        public string GetCodeUcd(string codeucd)
        {
            if (codeucd == null) return string.Empty;
            var c = _ucdrefs.Where(o => o.CodeUcd7 == codeucd || o.CodeUcd13 == codeucd);
            // Always true; with no match, FirstOrDefault returns null, not string.Empty.
            if (c != null)
            {
                return c.Select(o => o.CodeUcd7).FirstOrDefault();
            }
            return string.Empty;
        }


   
        /// <summary>
        /// permet de déterminer si le libellé correspond bien au codeucd spéfifié
        /// </summary>
        /// <param name="codeucd"></param>
        /// <param name="libelleucd"></param>
        /// <returns></returns>
        public bool ContientLibelleUcd(string codeucd, string libelleucd)
        {
            if (codeucd == null) return false;
            if (libelleucd == null) return false;
            
            var cs = _ucdrefs.Where(o => o.CodeUcd7 == codeucd || o.CodeUcd13 == codeucd);
            if (cs != null)
            { 
                // A label matches when it begins with any keyword recorded for the code, compared
                // without regard to case under the invariant culture. An empty keyword matches
                // every label.
                return cs.Where(o => libelleucd.StartsWith(o.MotCle, true, System.Globalization.CultureInfo.InvariantCulture)).Count() > 0;
            }
            return false;
        }
        #endregion
        #region technical methods

        /// <summary>
        /// Expects four tab-separated fields per line, in the order ucd7, ucd13, keyword, label; a
        /// shorter line throws and stops the load.
        /// </summary>
        private static List<Quatevia.Api.Lets.Idem.Model.RefUcdLib> ChargerUcdRefLib(string FichierUcdLibRef)
        {
            //on commence par charger le fichier correspondant à la table de reference des ucd
            List<Quatevia.Api.Lets.Idem.Model.RefUcdLib> ucdrefs = new List<Quatevia.Api.Lets.Idem.Model.RefUcdLib>();
            using (System.IO.Stream stream = Quatevia.Api.Lets.Idem.Utils.Utilitaires.GetFluxResource(FichierUcdLibRef))
            using (StreamReader sr = new StreamReader(stream, System.Text.Encoding.Default))
            {
                string srcline;
                while ((srcline = sr.ReadLine()) != null)
                {
                    string[] parts = srcline.Split("\t".ToCharArray());
                    ucdrefs.Add(Quatevia.Api.Lets.Idem.Model.RefUcdLib.CreerRefUcdLib(parts[0].Trim(), parts[1].Trim(), parts[2].Trim(), parts[3].Trim()));
                }
            }
            return ucdrefs;
        }

        #endregion


    }

    /// <summary>
    /// repository associé à la table des finess
    /// </summary>
    internal class FinessPmsiRepo
    {
        #region private attributes

        private static FinessPmsiRepo _refFinessPmsiRep;
        private readonly List<Quatevia.Api.Lets.Idem.Model.RefFinessPmsi> _finesspmsirefs;
        #endregion

        #region properties

        public static FinessPmsiRepo RefFinessPmsiRep
        {
            get
            {
                // The lazy load is not guarded by a lock, so two threads reaching it at the same
                // time can each read the file.
                if (_refFinessPmsiRep == null)
                {
                    // The path is fixed, so this shared instance always reads the same resource;
                    // other instances can still be built through the public constructor.
                    _refFinessPmsiRep = new FinessPmsiRepo("Data/finesspmsi.ref");
                }
                return _refFinessPmsiRep;
            }
        }
        #endregion

       #region constructor
        /// <summary>
        /// FinessPmsi constructor
        /// </summary>
        /// <param name="FichierRef"></param>
        public FinessPmsiRepo(string FichierRef)
        {
            _finesspmsirefs = ChargerFinessPmsiRef(FichierRef);
        }
       #endregion

        #region public method
        /// <summary>
        /// permet de savoir si le codefiness est valide
        /// </summary>
        /// <param name="finesspmsi"></param>
        /// <returns></returns>
        public bool ContientFinessPmsi(string finesspmsi)
        {
            // Unlike the other lookups here, an empty string is also rejected.
            if (string.IsNullOrEmpty(finesspmsi)) return false;
            return _finesspmsirefs.Where(o => o.FinessPmsi == finesspmsi).Count() > 0;
        }

        /// <summary>
        /// permet de savoir si le couple Finesspmsi-Finessgeo est valide
        /// </summary>
        /// <param name="finesspmsi"></param>
        /// <param name="finessgeo"></param>
        /// <returns></returns>
        public bool ContientFinessPmsiGeo(string finesspmsi, string finessgeo)
        {
            if (finesspmsi == null) return false;
            if (finessgeo == null) return false;
            return _finesspmsirefs.Any(o => o.FinessPmsi == finesspmsi && o.FinessGeo == finessgeo);
        }

        /// <summary>
        /// renvoi la raison soc associée au codeiness pmsi spécifié
        /// </summary>
        /// <param name="finesspmsi"></param>
        /// <returns></returns>
        public string GetRaisonSoc(string finesspmsi)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // A PMSI code can map to several geographic codes, and each one adds a line. An
            // unknown code gives an empty string.
            var c = _finesspmsirefs.Where(o => o.FinessPmsi == finesspmsi);
            if (c != null)
            {
                foreach (var item in c)
                {
                    sb.AppendFormat("{0}\t{1}{2}", item.FinessGeo, item.RaisonSociale, Environment.NewLine);
                }

            }
            return sb.ToString();
        }
 
        /// <summary>
        /// Permet de retrouver le finess IPE depuis le finess PMSI
        /// </summary>
        /// <param name="finessPMSI"></param>
        /// <returns></returns>
        public string GetFinessIPE(string finessPMSI)
        {
            if (_finesspmsirefs != null)
            {
                // Only the first row for a PMSI code is used, even when several rows share it.
                var finess = _finesspmsirefs.FirstOrDefault(f => f.FinessPmsi == finessPMSI);
                return finess != null ? finess.Ipe : null;
            }
            return null;
        }
        #endregion
        #region technical methods

        private static List<Quatevia.Api.Lets.Idem.Model.RefFinessPmsi> ChargerFinessPmsiRef(string FichierRef)
        {
            //on commence par charger le fichier correspondant à la table de reference des finess
            List<Quatevia.Api.Lets.Idem.Model.RefFinessPmsi> finesspmsirefs = new List<Quatevia.Api.Lets.Idem.Model.RefFinessPmsi>();
            // Expects four tab-separated fields in the order taken by CreerRefFinessPmsi; a
            // shorter line throws and stops the load.
            using (System.IO.Stream stream = Quatevia.Api.Lets.Idem.Utils.Utilitaires.GetFluxResource(FichierRef))
            using (StreamReader sr = new StreamReader(stream, System.Text.Encoding.Default))
            {
                string srcline;
                while ((srcline = sr.ReadLine()) != null)
                {
                    string[] parts = srcline.Split("\t".ToCharArray());
                    finesspmsirefs.Add(Quatevia.Api.Lets.Idem.Model.RefFinessPmsi.CreerRefFinessPmsi(parts[0].Trim(), parts[1].Trim(), parts[2].Trim(), parts[3].Trim()));
                }
            }
            return finesspmsirefs;
        }
        #endregion
    }
}
