/*
 * Loads a delimited file of drug records for one establishment, checks them, and builds reports
 * and export files from the result. ChargerInfoMed reads the file named by File2process into
 * InfoMedControle records and counts total, empty and ignored lines. ControlInfoMedRepo reloads
 * the file, then fills the shared error list from per-record validation, a FINESS check and a
 * duplicate check. ExportInfoMedEtab writes the accepted records and the grouped errors to CSV
 * files, zips them, and marks blocked records as not transmitted. The report methods read the
 * records, counters and error list, so they reflect whichever load, control and export ran last.
 */
using Quatevia.Outils.ZipLib;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Quatevia.Api.Lets.Idem.Model;
using Quatevia.Api.Lets.Idem.Properties;

namespace Quatevia.Api.Lets.Idem.DataAccess
{
    class InfoMedEtab
    {
        #region attributes

        /// <summary>
        /// Records built by ChargerInfoMed, in file order; the list object is kept and cleared on
        /// each reload rather than replaced.
        /// </summary>
        private List<InfoMedControle> _infomedsetab;
        /// <summary>
        /// Errors from ControlInfoMedRepo; reports and export match them to records by FinessGeo
        /// and code.
        /// </summary>
        private List<IdemError> _idemerrors;

        /// <summary>
        /// Counts every line read, empty and ignored ones included, so while loading it is also the
        /// 1-based number of the current line.
        /// </summary>
        private int _nblig;
        private int _nbvide;
        /// <summary>
        /// Non-empty lines whose field count is neither 9 nor 8.
        /// </summary>
        private int _nbignorees;
        private string _file2process;
        private string _separator;
        private string _finessPMSI; 
        /// <summary>
        /// Text of each ignored line, prefixed with its line number; the text report shows at most
        /// the first five.
        /// </summary>
        private List<string> _listeEnregistrementsIgnores; 
        private string _finessIPE; 

        #endregion

        public List<InfoMedControle> InfomedsEtab
        {
            get
            {
                return _infomedsetab;
            }
        }

        public List<IdemError> Idemerrors
        {
            get { return _idemerrors; }
        }

        public int NbLig
        {
            get { return _nblig; }
            set { _nblig = value; }
        }

        public int NbVide
        {
            get { return _nbvide; }
            set { _nbvide = value; }
        }

        public int NbIgnorees
        {
            get { return _nbignorees; }
            set { _nbignorees = value; }
        }

        public string File2process
        {
            get { return _file2process; }
            set { _file2process = value; }
        }

        public string Separator
        {
            get { return _separator; }
            // The literal token "{tab}" becomes a tab character. ChargerInfoMed splits on each
            // character of the result, so ";|" would split on both characters.
            set { _separator = value.Replace("{tab}", "\t"); }
        }

        public string FinessPMSI
        {
            get { return _finessPMSI; }
            set
            {
                _finessPMSI = value;
                // Setting the PMSI code also looks up the IPE code, which names the output folder
                // and files; assigning FinessIPE directly skips this lookup.
                FinessIPE = FinessPmsiRef.RefFinessPmsiRep.GetFinessIPE(_finessPMSI);
            }
        }

        public List<string> ListeEnregistrementsIgnores
        {
            get { return _listeEnregistrementsIgnores; }
            set { _listeEnregistrementsIgnores = value; }
        }

        public string FinessIPE
        {
            get { return _finessIPE; }
            set { _finessIPE = value; }
        }

        /// <summary>
        /// Fields are set directly, so FinessIPE stays empty until FinessPMSI is assigned through
        /// its property; File2process and Separator must be set before loading.
        /// </summary>
        public InfoMedEtab()
        {
            _finessPMSI = string.Empty;
            _finessIPE = string.Empty;
            NbLig = NbVide = NbIgnorees = 0;
            _infomedsetab = new List<InfoMedControle>();
            _idemerrors = new List<IdemError>();
            _listeEnregistrementsIgnores = new List<string>();

        }

        public void ControlInfoMedRepo()
        {
            try
            {
                // The file is always reloaded first, so the records and counters match the errors
                // computed here.
                ChargerInfoMed();

                _idemerrors.Clear();

                var postalCodeEtab = string.Empty;

                foreach (InfoMedControle infomed in _infomedsetab)
                {
                    _idemerrors.AddRange(infomed.Validate());

                    // A non-null result means the FINESS check failed; its first three characters
                    // become the error code, so it must be at least three characters long.
                    postalCodeEtab = infomed.ValiderFiness(FinessPMSI);
                    if (postalCodeEtab != null)
                    {
                        _idemerrors.Add(IdemError.CreerIdemError(infomed.FinessGeo, infomed.CodeMed,
                                                                 postalCodeEtab.Substring(0, 3), infomed.LibelleMed,
                                                                 infomed.NumLigne.ToString()));
                    }
                }

                // Duplicates are grouped by FinessGeo and a 7-character code. A 13-character code
                // is cut to its characters at positions 5 to 11, so "3400930012345" becomes
                // "3001234" and collides with a record coded "3001234" under the same FinessGeo.
                // Every member of such a group gets an error, the first one included.
                foreach (var groupe in from m in _infomedsetab
                                       let codeMedSur7 = m.CodeMed.Length==13? m.CodeMed.Substring(5, 7) : m.CodeMed
                                       group m by new { m.FinessGeo, codeMedSur7 }
                                       into groupe
                                       where groupe.Count() >= 2
                                       orderby groupe.Key.FinessGeo, groupe.Key.codeMedSur7
                                       select groupe)
                {
                    foreach (var item in groupe)
                    {
                        _idemerrors.Add(IdemError.CreerIdemError(groupe.Key.FinessGeo, item.CodeMed,
                                                                 Strings.InfoMed_Erreur_T16.Substring(0, 3),
                                                                 item.LibelleMed,
                                                                 item.NumLigne.ToString()));
                    }
                }
            }
            catch
            {
                throw;
            }

        }
        #region methodes
        /// <summary>
        /// Builds the text report as a list of lines: totals, sample ignored lines, detail counts,
        /// then either an error-count table by code or an OK line.
        /// </summary>
        public IEnumerable<String> CreateReportInfoMedEtabFormate()
        {
            var lstRetour = new List<string>();

            var nbInfomedValides = 0;

            if (InfomedsEtab != null)
                nbInfomedValides = InfomedsEtab.Where(m => m.Transmis == true).Count();

            lstRetour.Add(string.Format(Strings.InfoMedEtab_Repo_EnregIntegres, nbInfomedValides,
                                        NbLig));
            // Rejected lines are NbLig minus transmitted records. For example, NbLig 10, 7
            // transmitted and NbVide 2 give 3 rejected, "dont 2 lignes écartées".
            var s = NbVide > 1 ? "s" : "";
            lstRetour.Add(string.Format(Strings.InfoMedEtab_Repo_EnregRejetes, NbLig - nbInfomedValides,
                                        NbVide > 0 ? "dont " + NbVide + " ligne" + s + " écartée" + s : ""));
            lstRetour.Add(string.Format(Strings.InfoMedEtab_Repo_EnregIgnores, NbIgnorees));

            lstRetour.Add(string.Format(Strings.InfoMed_Repo_Param2, new string[] { }));

            if (NbIgnorees > 0)
            {
                // Shown only when every non-empty line was ignored and there are more than five,
                // e.g. NbLig 12, NbVide 2 and NbIgnorees 10.
                if ((NbIgnorees == NbLig - NbVide) && NbIgnorees > 5)
                    lstRetour.Add(string.Format(Strings.InfoMed_Repo_Ignores, new string[] { }));

                int nbafiche = 0;
                // At most five ignored lines are listed, in file order.
                if (NbIgnorees <= 5)
                {
                    lstRetour.Add(string.Format(Strings.InfoMed_Repo_Ignores2, new string[] { }));
                    nbafiche = NbIgnorees;
                }
                else
                {
                    lstRetour.Add(string.Format(Strings.InfoMed_Repo_Ignores1 + 5 + Strings.InfoMed_Repo_Ignores3, new string[] { }));
                    nbafiche = 5;
                }

                foreach (var item in _listeEnregistrementsIgnores.Take(nbafiche))
                {
                    lstRetour.Add(item);
                }
                lstRetour.Add(Environment.NewLine);
            }


            if (InfomedsEtab != null)
            {
                lstRetour.Add(string.Format(
                    Strings.InfoMedEtab_Repo_EnregIntegresDetail,
                    InfomedsEtab.Count() - nbInfomedValides));
                lstRetour.Add(string.Format(Strings.InfoMed_Repo_IntegresDetail2, new string[] { }));
                // Counts transmitted records that have at least one error with the same FinessGeo
                // and code.
                var inf = from i in _infomedsetab
                          where i.Transmis == true && (from e in Idemerrors
                                                       where e.FinessGeo == i.FinessGeo && e.Code == i.CodeMed
                                                       select e).Any()
                          select i;
                int infcount = 0;
                if (inf != null)
                {
                    infcount = inf.Count();
                }
                lstRetour.Add(string.Format(Strings.InfoMed_Repo_IntegresSansErreur, infcount));
                lstRetour.Add(string.Format(Strings.InfoMed_Repo_IntegresAvecErreur1, new string[] { }));
                lstRetour.Add(string.Format(Strings.InfoMed_Repo_IntegresAvecErreur2, new string[] { }));

            }

            if (_idemerrors.Count > 0)
            {
                lstRetour.Add(Strings.InfoMed_Repo_Separateur);

                //format anomalies
                lstRetour.Add(string.Format(Strings.InfoMed_Repo_TabError, "\t", "|", Strings.InfoMedEtab_Repo_Finess));
                // One line per error code, most frequent first. Each line holds the code padded to
                // 4, the count padded to 8, and the "IdemError_" resource for that code without
                // its first four characters, padded to 14. Each such resource must exist and be at
                // least four characters long.
                foreach (string currentError in from e in _idemerrors
                                                group e by e.ErrorCode into erreurs
                                                orderby (from t in erreurs
                                                         select t).Count() descending
                                                select string.Format("{0}\t{1}\t{2}", erreurs.Key.PadRight(4),
                                                                     (from t in erreurs
                                                                      select t).Count().ToString()
                                                                               .PadRight(8),
                                                                     Strings.ResourceManager.GetString("IdemError_" + erreurs.Key)
                                                                            .Substring(4)
                                                                     .PadRight(14)))
                {
                    lstRetour.Add(currentError);
                }
            }
            else if (NbVide == 0 && NbIgnorees == 0)
            {
                // Reached only when there are no errors, no empty lines and no ignored lines.
                lstRetour.Add(Strings.InfoMed_Repo_TabOk);
            }
            return lstRetour;
        }

        /// <summary>
        /// Yields a pipe-separated header, then one "code|count|label" line per error code, most
        /// frequent first. As an iterator it reads _idemerrors only when enumerated, so errors
        /// added before enumeration still appear.
        /// </summary>
        public IEnumerable<String> CreateReportInfoMedEtab()
        {
            if (_idemerrors != null)
            {
                yield return string.Format(Strings.InfoMed_Repo_TabError_HeadCsv, "|", "|",
                                           Strings.InfoMedEtab_Repo_Finess);

                foreach (string currentError in from e in _idemerrors
                                                group e by e.ErrorCode into erreurs
                                                orderby (from t in erreurs
                                                         select t).Count() descending
                                                select string.Format(erreurs.Key + "|" + (from t in erreurs
                                                                                             select t).Count() + "|" + Strings.ResourceManager.GetString("IdemError_" + erreurs.Key).Substring(4),
                                                                     new string[] { }))
                {
                    yield return currentError;
                }
            }
        }

        public static IEnumerable<String> CreateReportInfoMedEtabCsv(string repSor, string finessPMSI)
        {
            // Static, so the IPE code is looked up here from the given PMSI code instead of using
            // an instance's FinessIPE.
            var finessIPE = FinessPmsiRef.RefFinessPmsiRep.GetFinessIPE(finessPMSI);
            var fileInput = repSor + @"\Ref18\" + finessIPE + @"Anomalies.csv";

            if (File.Exists(fileInput))
            {
                var distinctItems = new List<string>();
                using (var sr = new StreamReader(fileInput, Encoding.Default))
                {
                    string line;

                    while ((line = sr.ReadLine()) != null)
                    {
                        // Every field from the third on, split on tabs or pipes, counts as one
                        // item; the line "F|C|E1" adds E1.
                        foreach (string l in line.Split(new char[] { '\t', '|' }).Skip(2))
                        {
                            distinctItems.Add(l);
                        }
                    }
                }

                // Identical items are counted and listed as "item|count|label", most frequent
                // first, using the same resource lookup as the other summaries.
                var anomalies = distinctItems.GroupBy(o => o)
                                      .OrderByDescending(o => o.Count())
                                      .Select(o => string.Format(o.Key + "|" + o.Count() + "|" + Strings.ResourceManager.GetString("IdemError_" + o.Key).Substring(4),
                                                                 new string[] { })).ToList();

                anomalies.Insert(0, string.Format(Strings.InfoMed_Repo_TabError_HeadCsv, "|", "|", Strings.InfoMedEtab_Repo_Finess));

                return anomalies;
            }
            // Returns null, not an empty sequence, when the file is absent, so callers must check
            // for it.
            return null;
        }

        /// <summary>
        /// Yields a header, then one line per error in list order: validation and FINESS errors
        /// record by record, followed by duplicate errors sorted by FinessGeo and code.
        /// </summary>
        public IEnumerable<String> CreateReportDetailleInfoMedEtab()
        {
            if (_idemerrors != null)
            {
                yield return string.Format(Strings.InfoMed_Repo_Error, Strings.InfoMedEtab_Col_Finess,
                                           Strings.InfoMedEtab_Col_Code, Strings.InfoMedEtab_Col_Libelle, "|",
                                           Strings.InfoMedEtab_Col_Ligne, Strings.InfoMedEtab_Repo_Finess);
                foreach (string currentError in from e in _idemerrors
                                                select string.Format(Strings.InfoMed_Repo_Error, e.FinessGeo, e.Code,
                                                                     e.Libelle, e.ErrorCode, e.NoLigne,
                                                                     Strings.ResourceManager.GetString("IdemError_" + e.ErrorCode)
                                                                            .Substring(4)))
                {
                    yield return currentError;
                }
            }
        }

        public string GetNomRapportText(string repsor)
        {
            // For repsor "out" and FinessIPE "123" this gives "out\123\123Rep.txt".
            return string.Format(@"{0}\{1}\{1}Rep.txt", repsor, FinessIPE);
        }

        public void ExportInfoMedEtab(string repsor)
        {
            // Builds a folder-and-prefix path such as "out\123\123"; every output name below adds
            // a suffix to it.
            var fileoutput = string.Format(@"{0}\{1}\{1}", repsor, FinessIPE, FinessIPE);
            var isZipcreated = false;



            // Earlier outputs are removed first because File.Move at the end fails when its
            // destination exists; File.Delete does nothing when a file is absent.
            File.Delete(fileoutput + @"rep.zip");
            File.Delete(fileoutput + @"Anomalies.csv");
            File.Delete(fileoutput + @"Test.csv");


            // Writing under temp names keeps the final names absent until the zip has been built.
            using (var streamWriter1 = new StreamWriter(fileoutput + @"Test.temp.csv", false, Encoding.Default))
            using (var streamWriter2 = new StreamWriter(fileoutput + @"Anomalies.temp.csv", false, Encoding.Default))
            {
                foreach (InfoMedControle infomed in _infomedsetab)
                {
                    // A record is exported unless some blocking error has its FinessGeo and code;
                    // otherwise Transmis is cleared, which the text report's counts depend on.
                    if (!Idemerrors.Any(e => e.FinessGeo == infomed.FinessGeo && e.Code == infomed.CodeMed && e.Bloquante))
                    {
                        // The two empty fields follow Pmp, and the quantities are written in the
                        // order bought, retro, delivered, delivered to EHPAD, which differs from
                        // the input column order.
                        streamWriter1.WriteLine("{0}|{1}|{2}|{3}|||{4}|{5}|{6}|{7}|{8}", infomed.FinessGeo, infomed.CodeMed, infomed.LibelleMed, infomed.Pmp, infomed.Dpa, infomed.QteAchetee, infomed.QteRetro, infomed.QteDeliv, infomed.QteDelivEhpad);
                        isZipcreated = true;
                    }
                    else
                    {
                        infomed.Transmis = false;
                    }
                }
                foreach (var m in _idemerrors.GroupBy(o => new { o.FinessGeo, o.Code }))
                {
                    // One line per FinessGeo and code, with the error codes sorted and joined by
                    // "#": errors E2 and E1 on the same pair give "F|C|E1#E2".
                    streamWriter2.WriteLine("{0}|{1}|{2}", m.Key.FinessGeo, m.Key.Code, string.Join("#", m.Select(o => o.ErrorCode).OrderBy(o => o).ToArray()));
                }
            }

            // When no record was exported there is no zip, the temp files keep their temp names,
            // and the final names stay deleted.
            if (isZipcreated)
            {
                var csas = new QuateviaZipNetLib { ZipFileName = fileoutput + @"rep.zip" };
                csas.AddFileToZip(fileoutput + @"Test.temp.csv");
                csas.AddFileToZip(fileoutput + @"Anomalies.temp.csv");
                csas.Zip();

                File.Move(fileoutput + @"Test.temp.csv", fileoutput + @"Test.csv");
                File.Move(fileoutput + @"Anomalies.temp.csv", fileoutput + @"Anomalies.csv");
            }
        }

        public IEnumerable<string> GetListeMedicamentStringFormatted()
        {
            string head = string.Format(Strings.InfoMedEtab_Etab_Formate,
               Strings.InfoMedEtab_Col_NumLigne,
               Strings.InfoMedEtab_Col_Finess,
               Strings.InfoMedEtab_Col_Code,
               Strings.InfoMedEtab_Col_LibelleMed,
               Strings.InfoMedEtab_Col_LibelleOfficiel,
               Strings.InfoMedEtab_Col_Pmp,
               Strings.InfoMedEtab_Col_Dpa,
               Strings.InfoMedEtab_Col_QteAchetee,
               Strings.InfoMedEtab_Col_QteRetro,
               Strings.InfoMedEtab_Col_QteDeliv,
               Strings.InfoMedEtab_Col_QteDelivEhpad);

            yield return head;
            if (InfomedsEtab.Count == 0)
                yield break;
            var count = InfomedsEtab.Count().ToString().Length;
            var listefinal = from o in InfomedsEtab
                             select string.Format(Strings.InfoMedEtab_Etab_Formate,
                                      o.NumLigne.ToString("D" + count),
                                      o.FinessGeo,
                                      o.CodeMed,
                                      o.LibelleMed,
                                      o.LibelleMedOfficiel,
                                      o.Pmp,
                                      o.Dpa,
                                      o.QteAchetee,
                                      o.QteRetro,
                                      o.QteDeliv,
                                      o.QteDelivEhpad)
                ;
            foreach (var l in listefinal)
            {
                yield return l;
            }
        }
        #endregion

        #region methodes Controle

        /// <summary>
        /// Reads File2process line by line, sorting each line into empty, ignored, or a new record
        /// whose number is its physical line number.
        /// </summary>
        public void ChargerInfoMed()
        {

            // Counters, lines and ignored lines restart on each load so the report matches the
            // file just read.
            NbLig = NbVide = NbIgnorees = 0;
            _infomedsetab.Clear();
            _listeEnregistrementsIgnores.Clear();

            using (var sr = new StreamReader(File2process,Encoding.Default))
            {
                string line;
                string[] parts;
                double? prix;
                double? dpa;
                double prixDouble = 0;
                double dpaDouble = 0;
                int retro, qtedeliv, qteach, qteDelivEhpad;
                var howmuchseparator = 0;
                var avecdeliveehpad = false;

                // Formats 2.5 in the current culture and takes its second character, which is the
                // culture's decimal separator ("," under a French culture).
                string sep = (2.5.ToString()).Substring(1, 1);

                while ((line = sr.ReadLine()) != null)
                {
                    NbLig += 1;
                    avecdeliveehpad = false;

                    if (line.Trim().Length == 0)
                    {
                        NbVide += 1;
                        continue;
                    }
                    // A line with 9 fields carries a delivered-to-EHPAD quantity; one with 8
                    // fields does not and gets 0.
                    parts = line.Split(Separator.ToCharArray());

                    howmuchseparator = parts.Length;
                    if (howmuchseparator != 9)
                    {
                        if (howmuchseparator == 8)
                        {
                            // c'est la version 2017
                            avecdeliveehpad = true;
                        }
                        else
                        {
                            NbIgnorees++;
                            _listeEnregistrementsIgnores.Add(Strings.InfoMed_Repo_LigneAnnule + NbLig + " : " + line);
                            continue;
                        }
                    }
                        

                    // Both "." and "," are turned into the culture separator before parsing, so
                    // "12.30" and "12,30" both parse; unparsable text gives null rather than 0.
                    if (double.TryParse(parts[3].Replace(".", sep).Replace(",", sep), out prixDouble))
                        prix = prixDouble;
                    else prix = null;
                    if (double.TryParse(parts[4].Replace(".", sep).Replace(",", sep), out dpaDouble))
                        dpa = dpaDouble;
                    else dpa = null;

                    // Quantities are cut to whole numbers. Empty becomes "0", spaces are removed,
                    // and text after the last "." and then after the last "," is dropped: "1
                    // 200,50" becomes "1200".
                    for (var i = 5; i < 8; i++)
                    {
                        parts[i] = string.IsNullOrEmpty(parts[i]) ? "0" : parts[i].Replace(" ", "");

                        if (parts[i].LastIndexOf(".") > 0)
                            parts[i] = parts[i].Substring(0, parts[i].LastIndexOf("."));

                        if (parts[i].LastIndexOf(",") > 0)
                            parts[i] = parts[i].Substring(0, parts[i].LastIndexOf(","));
                    }

                    // A failed int.TryParse leaves its output at 0, so bad quantities load as zero
                    // without an error.
                    int.TryParse(parts[5], out retro);
                    int.TryParse(parts[6], out qteach);
                    int.TryParse(parts[7], out qtedeliv);

                    if (avecdeliveehpad)
                        qteDelivEhpad = 0;
                    else
                    {
                        parts[8] = string.IsNullOrEmpty(parts[8]) ? "0" : parts[8].Replace(" ", "");

                        if (parts[8].LastIndexOf(".") > 0)
                            parts[8] = parts[8].Substring(0, parts[8].LastIndexOf("."));

                        if (parts[8].LastIndexOf(",") > 0)
                            parts[8] = parts[8].Substring(0, parts[8].LastIndexOf(","));

                        int.TryParse(parts[8], out qteDelivEhpad);
                    }
                    // NbLig is passed as the record's line number, so empty and ignored lines
                    // still advance the numbering.
                    InfomedsEtab.Add(InfoMedControle.CreerInfoMed(NbLig, parts[0].Trim(), parts[1].Trim(),
                                                                    parts[2].Trim(), prix, dpa, retro, qteach, qtedeliv, qteDelivEhpad));
                }
            }
        }


        #endregion
    }
}
