/*
 * Loads a semicolon-delimited embedded resource into an in-memory list of records when an instance
 * is constructed, then answers lookups keyed on the PMSI code of each record. A shared instance is
 * built lazily from a fixed resource name the first time the static property is read, and reused
 * after that. Every query is a linear scan of the loaded list. The list is filled once and never
 * changed afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Quatevia.Api.Lets.Idem.Model;
using System.Linq;
using Quatevia.Api.Lets.Idem.Utils;

namespace Quatevia.Api.Lets.Idem.DataAccess
{
    class FinessPmsiRef
    {
        /// <summary>
        /// Stays null until the static property is first read.
        /// </summary>
        private static FinessPmsiRef _refFinessPmsiRep;
        public static FinessPmsiRef RefFinessPmsiRep
        {
            get
            {
                // Reading the resource happens here, on the first access only; later reads return
                // the same instance without touching the resource again.
                if (_refFinessPmsiRep == null) _refFinessPmsiRep = new FinessPmsiRef("Quatevia.Api.Lets.Idem.DataRef.RefFiness.txt");
                return _refFinessPmsiRep;
            }
        }
        private readonly List<RefFinessPmsi> _finesspmsirefs;
        public FinessPmsiRef(string FichierRef)
        {
            _finesspmsirefs = ChargerFinessPmsiRef(FichierRef);
        }
        /// <summary>
        /// Reads the resource line by line with the system default encoding. Each line becomes one
        /// record built from its first four fields, trimmed.
        /// </summary>
        private static List<RefFinessPmsi> ChargerFinessPmsiRef(string FichierRef)
        {
            List<RefFinessPmsi> charEmptyFinessPmsi = new List<RefFinessPmsi>();

            using (Stream ficStream = Utilitaires.GetFluxResource(FichierRef))
            {
                using (StreamReader sr = new StreamReader(ficStream, Encoding.Default))
                {
                    string ligne;
                    while ((ligne = sr.ReadLine()) != null)
                    {
                        // Each line needs at least four fields. A line with fewer makes the
                        // indexing below throw, and the whole load fails.
                        string[] parametresLigne = ligne.Split(";".ToCharArray());
                        charEmptyFinessPmsi.Add(RefFinessPmsi.CreerRefFinessPmsi(parametresLigne[0].Trim(),
                                                                      parametresLigne[1].Trim(),
                                                                      parametresLigne[2].Trim(),
                                                                      parametresLigne[3].Trim()));
                    }
                }
            }
            return charEmptyFinessPmsi;
        }
        
        public bool ContientFinessPmsi(string finesspmsi)
        {
            // Null and empty codes are rejected here, so they never reach the scan.
            if (string.IsNullOrEmpty(finesspmsi))
            {
                return false;
            }
            return _finesspmsirefs.Where(o => o.FinessPmsi == finesspmsi).Count() > 0;
        }
        
        public bool ContientFinessPmsiGeo(string finesspmsi, string finessgeo)
        {
            // Only null is rejected; an empty string still goes through the comparison.
            if (finesspmsi == null || finessgeo == null)
            {
                return false;
            }
            return _finesspmsirefs.Any(o => o.FinessPmsi == finesspmsi && o.FinessGeo == finessgeo);
        }
        /// <summary>
        /// Returns one line per matching record, in list order, or an empty string when nothing
        /// matches.
        /// </summary>
        public string GetRaisonSoc(string finesspmsi)
        {
            StringBuilder sb = new StringBuilder();
            var finPmsiTrouves = _finesspmsirefs.Where(o => o.FinessPmsi == finesspmsi);

            if (finPmsiTrouves != null)
            {
                foreach (RefFinessPmsi finpms in finPmsiTrouves)
                {
                    // Two records sharing the code give "(G1) Name1" and "(G2) Name2", each
                    // followed by a newline.
                    sb.AppendFormat("({0}) {1}{2}", finpms.FinessGeo, finpms.RaisonSociale, Environment.NewLine);
                }
            }
            return sb.ToString();
        }

        public string GetFinessIPE(string finessPMSI)
        {
            if (_finesspmsirefs != null)
            {
                // First throws InvalidOperationException when no record has this code, so the
                // caller must know the code exists. Otherwise the value comes from the earliest
                // match.
                var _finesspmsiref = _finesspmsirefs.First(f => f.FinessPmsi == finessPMSI);
                return _finesspmsiref.Ipe;
            }

            return null;
        }

    }
    
}
