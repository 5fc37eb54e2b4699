/*
 * Holds one medication line (a site code, a UCD code and label, two optional prices and three
 * quantities) and checks it against three reference repositories read from files under Data/. The
 * repositories sit in static fields that the first constructor call fills and every later instance
 * reuses. All per-property checks go through GetErreurValidation, which picks one Valider method
 * by property name; both the IDataErrorInfo indexer and Validate call it. ValiderFiness is not
 * part of that path, so callers must run it separately with the PMSI site code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Quatevia.Api.Lets.Idem.DataAccess;
using Quatevia.Api.Lets.Idem.Properties;

namespace Quatevia.Api.Lets.Idem.Model
{
    public class InfoMed : IDataErrorInfo
    {
        /// <summary>
        /// Static and shared by all instances; each of the three fields stays null until the first
        /// InfoMed is constructed.
        /// </summary>
        private static FinessPmsiRepo _refFinessPmsiRep;
        private static UcdLibRefRepo _refUcdLibRep;
        private static UcdPrixRefRepo _refUcdPrixRep;

        /// <summary>
        /// Only the constructor's defaults apply here: null strings and prices, zero quantities,
        /// and Transmis set to true.
        /// </summary>
        public static InfoMed CreerNouvInfoMed()
        {
            return new InfoMed();
        }

        public static InfoMed CreerInfoMed(string finessgeo, string codeucd, string libucd,
            double? pmp, double? dpa, int qteachetee, int qteretro, int qtedeliv)
        {
            return new InfoMed
            {
                FinessGeo = finessgeo,
                CodeUcd = codeucd,
                LibelleUcd = libucd,
                Pmp = pmp,
                Dpa = dpa,
                QteAchetee = qteachetee,
                QteRetro = qteretro,
                QteDeliv = qtedeliv
            };
        }

        /// <summary>
        /// Protected, so callers go through the factory methods or a subclass. Each repository is
        /// created only while its field is still null, so the reference files are read by the first
        /// construction and later instances share the same objects.
        /// </summary>
        protected InfoMed()
        {
            if (_refFinessPmsiRep == null)
            {
                _refFinessPmsiRep = new FinessPmsiRepo("Data/finesspmsi.ref");
            }
            if (_refUcdLibRep == null)
            {
                _refUcdLibRep = new UcdLibRefRepo("Data/ucd_lib.ref");
            }
            if (_refUcdPrixRep == null)
            {
                _refUcdPrixRep = new UcdPrixRefRepo("Data/ucd_prix.ref");
            }
        }

        public string FinessGeo { get; set; }

        public string CodeUcd { get; set; }

        public string LibelleUcd { get; set; }

        public double? Pmp { get; set; }

        public double? Dpa { get; set; }

        public int QteAchetee { get; set; }

        public int QteRetro { get; set; }

        public int QteDeliv { get; set; }

        /// <summary>
        /// Starts as true; this class only stores the value and never reads it during validation.
        /// </summary>
        private bool _transmis = true;
        public bool Transmis
        {
            get { return _transmis; }
            set { _transmis = value; }
        }

        /// <summary>
        /// Always null, so no object-level error is ever reported; errors come only per property
        /// through the indexer below.
        /// </summary>
        string IDataErrorInfo.Error
        {
            get { return null; }
        }

        /// <summary>
        /// Renvoie l'erreur de validation de la propriété passée en paramètre.
        /// </summary>
        /// <param name="propertyName">La propriété à valider.</param>
        /// <returns>L'erreur de validation de la propriété.</returns>
        string IDataErrorInfo.this[string propertyName]
        {
            get { return GetErreurValidation(propertyName); }
        }       

        /// <summary>
        /// Permet de valider tous les champs
        /// </summary>
        public List<IdemError> Validate()
        {
            var listErrors = new List<IdemError>();
            string errormsg = string.Empty;
            // Runs the checks in the order of ProprietesValidees, and each property adds at most
            // one error, the first failing rule of its Valider method.
            foreach (var typeerr in ProprietesValidees)
            {
                errormsg = GetErreurValidation(typeerr);
                if (errormsg != null)
                {
                    // Only the first three characters of each message are kept as the code given
                    // to IdemError, so every message string must be at least three characters long
                    // or Substring throws.
                    listErrors.Add(IdemError.CreerIdemError(FinessGeo, CodeUcd, errormsg.Substring(0, 3)));
                }
            }
            return listErrors;
        }

        /// <summary>
        /// Validation d'une propriété
        /// </summary>
        private string GetErreurValidation(string propertyName)
        {
            // Names outside the list, such as FinessGeo or Transmis, return null, so those
            // properties never show an error through the indexer.
            var index = Array.IndexOf(ProprietesValidees, propertyName);
            if (index < 0)
            {
                return null;
            }
            string errormsg = null;
            switch (propertyName)
            {
                case "CodeUcd":
                    errormsg = ValiderCodeUcd();
                    break;
                case "LibelleUcd":
                    errormsg = ValiderLibelleUcd();
                    break;
                case "Pmp":
                    errormsg = ValiderPmp();
                    break;
                case "Dpa":
                    errormsg = ValiderDpa();
                    break;
                case "QteAchetee":
                    errormsg = ValiderQteAchetee();
                    break;
                case "QteRetro":
                    errormsg = ValiderQteRetro();
                    break;
                case "QteDeliv":
                    errormsg = ValiderQteDeliv();
                    break;
            }
            return errormsg;
        }

        private string ValiderQteDeliv()
        {
            if (QteDeliv < 0)
            {
                return Strings.InfoMed_Erreur_T08;
            }
            return null;
        }

        /// <summary>
        /// Zero passes with no lookup. A positive quantity is checked for retrocession only when
        /// the label repository maps CodeUcd to a non-empty code; when it does not, the quantity is
        /// accepted.
        /// </summary>
        private string ValiderQteRetro()
        {
            if (QteRetro < 0)
            {
                return Strings.InfoMed_Erreur_T07;
            }

            if (QteRetro > 0)
            {
                var ucdRetro = _refUcdLibRep.GetCodeUcd(CodeUcd);
                if (!string.IsNullOrEmpty(ucdRetro))
                {
                    if (!(_refUcdPrixRep.IsUcdRetrocedable(ucdRetro)))
                    {
                        return Strings.InfoMed_Erreur_T09;
                    }
                }
            }
            return null;
        }

        private string ValiderQteAchetee()
        {
            if (QteAchetee < 0)
            {
                return Strings.InfoMed_Erreur_T06;
            }
            return null;
        }

        /// <summary>
        /// Rules stop at the first failure. Example: Dpa 5, QteAchetee 0, QteRetro 2 gives T15, not
        /// T13, because one quantity is nonzero. With QteAchetee 3, both a null Dpa and a Dpa of 0
        /// give T11.
        /// </summary>
        private string ValiderDpa()
        {
            if (Dpa != null)
            {
                if (QteAchetee == 0 && QteRetro == 0 && QteDeliv == 0)
                {
                    return Strings.InfoMed_Erreur_T13;
                }

                if (QteAchetee == 0)
                {
                    return Strings.InfoMed_Erreur_T15;
                }

                if (Dpa < 0 && Dpa != null)
                {
                    return Strings.InfoMed_Erreur_T05;
                }

                if (Dpa == 0 && Dpa != null && QteAchetee > 0)
                {
                    return Strings.InfoMed_Erreur_T11;
                }

                // The price coherence check needs a code resolved by the label repository; an
                // unresolved code skips it and the price is accepted.
                var ucdCorr = _refUcdLibRep.GetCodeUcd(CodeUcd);
                if (!string.IsNullOrEmpty(ucdCorr))
                {
                    if (!(_refUcdPrixRep.IsPrixCoherent(ucdCorr, Dpa.Value)))
                    {
                        return Strings.InfoMed_Erreur_T18;
                    }
                }
            }
            else
            {
                if (QteAchetee > 0)
                {
                    return Strings.InfoMed_Erreur_T11;
                }
            }
            return null;
        }

        /// <summary>
        /// Same sequence as ValiderDpa applied to Pmp, with its own messages: T12, T14, T04, T10
        /// for a missing or zero price, then T17 for an incoherent price.
        /// </summary>
        private string ValiderPmp()
        {
            if (Pmp != null)
            {
                if (QteAchetee == 0 && QteRetro == 0 && QteDeliv == 0)
                {
                    return Strings.InfoMed_Erreur_T12;
                }

                if (QteAchetee == 0)
                {
                    return Strings.InfoMed_Erreur_T14;
                }

                if (Pmp < 0 && Pmp != null)
                {
                    return Strings.InfoMed_Erreur_T04;
                }

                if (Pmp == 0 && Pmp != null && QteAchetee > 0)
                {
                    return Strings.InfoMed_Erreur_T10;
                }

                var ucdCorr = _refUcdLibRep.GetCodeUcd(CodeUcd);
                if (!string.IsNullOrEmpty(ucdCorr))
                {
                    if (!(_refUcdPrixRep.IsPrixCoherent(ucdCorr, Pmp.Value)))
                    {
                        return Strings.InfoMed_Erreur_T17;
                    }
                }
            }
            else
            {
                if (QteAchetee > 0)
                {
                    return Strings.InfoMed_Erreur_T10;
                }
            }
            return null;
        }

        private string ValiderLibelleUcd()
        {
            // Looks up the code and label as a pair, so a label that exists only under another
            // code still fails.
            if (!_refUcdLibRep.ContientLibelleUcd(CodeUcd, LibelleUcd))
            {
                return Strings.InfoMed_Erreur_T03;
            }
            return null;
        }

        /// <summary>
        /// A null or unknown CodeUcd returns T02. The other lookups fall back silently when the
        /// code cannot be resolved.
        /// </summary>
        private string ValiderCodeUcd()
        {
            if (!_refUcdLibRep.ContientCodeUcd(CodeUcd))
            {
                return Strings.InfoMed_Erreur_T02;
            }
            return null;
        }

        /// <summary>
        /// When FinessGeo equals finessPMSI the method returns null without consulting the
        /// repository. Otherwise the pair of the PMSI code and this site code must be present in
        /// the reference, or T01 is returned.
        /// </summary>
        public string ValiderFiness(string finessPMSI)
        {
            if (FinessGeo != finessPMSI)
            {
                if (!(_refFinessPmsiRep.ContientFinessPmsiGeo(finessPMSI, FinessGeo) ))
                {
                    return Strings.InfoMed_Erreur_T01;
                }    
            }
            return null;
        }
        // Valeurs des propriétés à valider
        private readonly static string[] ProprietesValidees =
                {
                    "CodeUcd",
                    "LibelleUcd",
                    "Pmp",
                    "Dpa",
                    "QteAchetee",
                    "QteRetro",
                    "QteDeliv"
                };
    }
}
