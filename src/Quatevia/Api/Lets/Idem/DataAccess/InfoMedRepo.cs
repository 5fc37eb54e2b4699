/*
 * Loads a delimited medication file line by line into InfoMed records, checks them, writes an
 * export and builds text reports from the resulting errors. ControlInfoMedRepo runs the load, the
 * per-record validation and the duplicate detection, and fills _infomeds, _idemerrors and the line
 * counters. Every instance report and ExportInfoMedRepo read that shared state, so
 * ControlInfoMedRepo must run first. Records and errors are linked only by their FinessGeo and UCD
 * pair. ExportInfoMedRepo writes the accepted rows and an error log named after FinessIPE, and the
 * two static CSV methods later read that log back from disk without needing an instance.
 */
namespace Quatevia.Api.Lets.Idem.DataAccess
{
    using QUATEVIA.API.PP.Commun.Utils;
    using Quatevia.Api.Lets.Idem.Model;
    using Quatevia.Api.Lets.Idem.Properties;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;

    internal class InfoMedRepo
    {
        /// <summary>
        /// Counters filled by ChargerInfoMed: every line read, the blank ones, and the non-blank
        /// ones rejected for not having exactly eight fields.
        /// </summary>
        private int _nblig;
        private int _nbvide;
        private int _nbignoree;
        private string _file2process;
        private string _separator;
        /// <summary>
        /// Records parsed by the last load; ControlInfoMedRepo replaces the whole list.
        /// </summary>
        private List<InfoMed> _infomeds;
        /// <summary>
        /// Errors from the last control pass; ExportInfoMedRepo treats a record as blocked when any
        /// error with its FinessGeo and UCD has Bloquante set.
        /// </summary>
        private List<IdemError> _idemerrors;
        /// <summary>
        /// Ignored lines, each prefixed with its line number, as listed in the formatted report.
        /// </summary>
        private List<String> _listeEnregistrementsIgnores;

        #region Members
        public List<InfoMed> Infomeds
        {
            get { return _infomeds; }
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

        public int NbIgnoree
        {
            get { return _nbignoree; }
            set { _nbignoree = value; }
        }

        public string File2process
        {
            get { return _file2process; }
            set { _file2process = value; }
        }

        public string Separator
        {
            get { return _separator; }
            // A literal backslash followed by t, as typed in a text box, becomes a real tab; each
            // character of the result then acts as a separate delimiter in ChargerInfoMed.
            set { _separator = value.Replace("\\t", "\t"); }
        }

        private string _finessPMSI = String.Empty;
        public string FinessPMSI
        {
            get { return _finessPMSI; }
            set
            {
                _finessPMSI = value;
                // Setting the PMSI identifier also looks up FinessIPE, which names every output
                // file, so it must be set before export or GetNomRapportText.
                FinessIPE = FinessPmsiRepo.RefFinessPmsiRep.GetFinessIPE(_finessPMSI);
            }
        }

        public List<string> ListeEnregistrementsIgnores
        {
            get { return _listeEnregistrementsIgnores; }
            set { _listeEnregistrementsIgnores = value; }
        }

        private string _finessIPE = String.Empty;
        public string FinessIPE
        {
            get { return _finessIPE; }
            set { _finessIPE = value; }
        }
        #endregion

        public InfoMedRepo()
        {
            NbLig = NbVide = NbIgnoree = 0;
            _infomeds = new List<InfoMed>();
            _idemerrors = new List<IdemError>();
            _listeEnregistrementsIgnores = new List<string>();
        }

        public void ControlInfoMedRepo()
        {
            try
            {
                // Reloads from File2process, so File2process and Separator must be set beforehand;
                // errors from any earlier pass are dropped.
                _infomeds = ChargerInfoMed();
                _idemerrors.Clear();

                String validFiness = string.Empty;
                foreach (InfoMed om in _infomeds)
                {
                    _idemerrors.AddRange(om.Validate());
                    // A non-null result is a resource message whose first three characters are the
                    // error code, the same layout the reports rely on when they keep the label
                    // with Substring(4).
                    validFiness = om.ValiderFiness(FinessPMSI);
                    if (validFiness != null)
                    {
                        _idemerrors.Add(IdemError.CreerIdemError(om.FinessGeo, om.CodeUcd, validFiness.Substring(0, 3)));
                    }
                }

                // Duplicate check: a 13-character UCD is reduced to its characters at positions 5
                // to 11, so it groups with the same 7-character UCD. For example, under one
                // FinessGeo, a 13-character code whose middle seven characters are 1234567 and a
                // plain 1234567 form a group of two. Codes of any other length are compared as
                // given.
                var regroupementsSelonFinessEtUcdSur7 = (from u in _infomeds
                                                         let codeUcdSur7 = u.CodeUcd.Length == 13 ? u.CodeUcd.Substring(5, 7) : u.CodeUcd
                                                         select new { u, codeUcdSur7 })
                                                        .GroupBy(e => new { e.u.FinessGeo, e.codeUcdSur7 }, e => e.u)
                                                        .Where(groupe => groupe.Count() >= 2)
                                                        .OrderBy(groupe => groupe.Key.FinessGeo)
                                                        .ThenBy(groupe => groupe.Key.codeUcdSur7);

                foreach (var groupe in regroupementsSelonFinessEtUcdSur7)
                {
                    // Each member of a duplicate group gets its own T16, including the first
                    // occurrence, so no copy is kept in preference to another.
                    foreach (InfoMed om in groupe)
                    {

                        //
                        // ajouter l'erreur T16 car 1 ucd est présent plusieurs fois dans le fichier 
                        //
                        _idemerrors.Add(IdemError.CreerIdemError(groupe.Key.FinessGeo, om.CodeUcd, Strings.InfoMed_Erreur_T16.Substring(0, 3)));
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Lazy iterator: the header and one semicolon line per error code, most frequent first,
        /// are built only when enumerated, from _idemerrors as it stands at that time.
        /// </summary>
        public IEnumerable<string> CreateReportInfoMedRepo()
        {
            //
            // Affichage des lignes en erreur
            //
            if (_idemerrors != null)
            {
                yield return string.Format("{0};{1};{2}", "Code erreur", "Effectif", "Libellé erreur");
                // Example: three T01 errors and one T16 give "T01;3;label" followed by
                // "T16;1;label".
                foreach (var ge in _idemerrors.GroupBy(o => o.ErrorCode)
                                              .OrderByDescending(o => o.Count())
                                              .Select(o => string.Format(o.Key + ";" + o.Count() + ";" + Strings.ResourceManager.GetString("InfoMed_Erreur_" + o.Key).Substring(4))))
                {
                    yield return ge;
                }
            }
        }

        public IEnumerable<string> CreateReportInfoMedRepoFormate()
        {
            List<String> report = new List<string>();
            //
            // Comptage des lignes
            //
            int nbMax = 0;
            int totalTransmissions = 0;
            if (Infomeds != null)
            {
                // Transmis is cleared by ExportInfoMedRepo for blocked records, so these counts
                // match the export only when it has already run.
                totalTransmissions = Infomeds.Where(m => m.Transmis).Count();
            }
            report.Add(string.Format("Nombre de lignes intégrées dans le zip : {0} sur {1}", totalTransmissions, NbLig));
            String s = NbVide > 1 ? "s" : "";
            // The non-integrated count covers blank, ignored and blocked lines alike. Example: a
            // file of 10 lines has 1 blank line, 2 ignored lines and 7 parsed records, 2 of them
            // blocked. The report then gives 5 of 10 integrated and 5 not integrated, with "(dont
            // 1 ligne vide)".
            report.Add(string.Format("Nombre de lignes non intégrées dans le zip : {0} {1}\n", NbLig - totalTransmissions, NbVide > 0 ? "(dont " + NbVide + " ligne" + s + " vide" + s + ")" : ""));

            report.Add(string.Format("Nombre de lignes ignorées : {0}", NbIgnoree));
            report.Add(string.Format("-->Il s'agit du nombre de lignes du fichier non intégrées dans le zip à cause du nombre de champs (ou de colonnes) incorrect."));

            if (NbIgnoree > 0)
            {
                // The separator warning needs both conditions: every non-blank line was ignored,
                // and there are more than five of them.
                if (NbIgnoree == (NbLig - NbVide))
                {
                    if(NbIgnoree > 5)
                    {
                    report.Add(string.Format("-->Attention, toutes les lignes du fichier à traiter ont été ignorées. Vérifier que le séparateur de champs du fichier correspond bien à celui saisi dans la zone 'séparateur de champs' de cette fenêtre."));
                }
                }

                // At most five ignored lines are listed, in file order.
                if (NbIgnoree <= 5)
                {
                    report.Add(string.Format("--> Voici les lignes ignorées :"));
                    nbMax = NbIgnoree;
                }
                else
                {
                    report.Add(string.Format("--> Voici les " + 5 + " premières lignes ignorées :"));
                    nbMax = 5;
                }
                foreach (string e in _listeEnregistrementsIgnores.Take(nbMax))
                {
                    report.Add(e);
                }
                report.Add(Environment.NewLine);
            }

            if (Infomeds != null)
            {
                report.Add(string.Format("Nombre de lignes avec erreurs bloquantes : {0}", Infomeds.Count() - totalTransmissions));
                report.Add(string.Format("-->Il s'agit du nombre de lignes du fichier non intégrées dans le zip à cause de la présence d'une erreur bloquante T01 ou T16."));

                var DispoTransmis = Infomeds.Where(i => i.Transmis);
                // A transmitted record counts here if any error shares its FinessGeo and UCD;
                // since it was exported, none of those errors is blocking.
                int nbNonbloquantesPresentes = DispoTransmis.Where(i => _idemerrors.Any(e => e.FinessGeo == i.FinessGeo && e.Ucd == i.CodeUcd)).Count();
                report.Add(string.Format("Nombre de lignes avec erreurs non bloquantes : {0}", nbNonbloquantesPresentes));
                report.Add(string.Format("-->Il s'agit du nombre de lignes du fichier avec présence d'erreur(s) non bloquante(s) mais néanmoins intégrées dans le zip.\n"));

                report.Add(string.Format("-->Pour visualiser les lignes avec des erreurs bloquantes ou non bloquantes, veuillez cliquer sur l'option 'Détail des erreurs' dans le menu 'Visualiser' en haut de cette fenêtre.\n"));
            }

            //
            // Affichage des erreurs
            //
            if (_idemerrors.Count > 0)
            {
                report.Add("Liste des erreurs détectées de la plus fréquente à la moins fréquente :");
                report.Add(string.Format("{0}\t{1}\t{2}", "Code", "Effectif", "Libellé erreur"));
                // Same grouping and order as the semicolon report, padded into tab-separated
                // columns.
                var repSynthErreurs = _idemerrors.GroupBy(o => o.ErrorCode)
                                                 .OrderByDescending(o => o.Count())
                                                 .Select(o => string.Format(o.Key.PadRight(4) + "\t" + o.Count().ToString().PadRight(8) + "\t" + Strings.ResourceManager.GetString("InfoMed_Erreur_" + o.Key).Substring(4).PadRight(14)));
                foreach (var e in repSynthErreurs)
                {
                    report.Add(e);
                }
            }
            else if (NbVide == 0 && NbIgnoree == 0)
            {
                report.Add("Aucune erreur détectée");
            }

            return report;
        }

        /// <summary>
        /// Reads back the log that ExportInfoMedRepo writes and renames to .txt; returns null
        /// rather than an empty list when that file is absent.
        /// </summary>
        public static IEnumerable<string> CreateReportInfoMedRepoCsv(string repSor, string finessPMSI)
        {
            string FinessIPE = FinessPmsiRepo.RefFinessPmsiRep.GetFinessIPE(finessPMSI);
            string filepath = repSor + "\\" + FinessIPE + ".enqmed_log.txt";
            if (!File.Exists(filepath))
                return null;

            List<String> liste = new List<string>();

            using (StreamReader sr = new StreamReader(filepath, Encoding.Default))
            {
                String line;
                char[] charSeparators = new char[] { '\t', '|' };
                String[] parts;
                while ((line = sr.ReadLine()) != null)
                {
                    // Each log line is FinessGeo, tab, UCD, tab, then codes joined by '|'.
                    // Splitting on both characters leaves the codes from the third part on, so
                    // "G\tU\tT01|T16" yields T01 and T16.
                    parts = line.Split(charSeparators);
                    foreach (var e in parts.Skip(2))
                    {
                        liste.Add(e);
                    }
                }
            }
            //
            // Affichage des lignes en erreur
            //
            List<String> finalList = liste.GroupBy(o => o)
                                          .OrderByDescending(o => o.Count())
                                          .Select(o => string.Format(o.Key + ";" + o.Count() + ";" + Strings.ResourceManager.GetString("InfoMed_Erreur_" + o.Key).Substring(4)))
                                          .ToList();

            finalList.Insert(0, string.Format("{0};{1};{2}", "Code erreur", "Effectif", "Libellé erreur"));
            return finalList;
        }

        /// <summary>
        /// Lazy iterator giving one row per error in list order, with no grouping or sorting.
        /// </summary>
        public IEnumerable<string> CreateReportDetailleInfoMedRepo()
        {
            //
            // Affichage des lignes en erreur
            //
            if (_idemerrors != null)
            {
                yield return string.Format("{0};{1};{2};{3}", "FinessGeo", "Code Ucd", "Code erreur", "Libellé erreur");
                foreach (var ge in _idemerrors.Select(o => string.Format("{0};{1};{2};{3}", o.FinessGeo, o.Ucd, o.ErrorCode, Strings.ResourceManager.GetString("InfoMed_Erreur_" + o.ErrorCode).Substring(4))))
                {
                    yield return ge;
                }
            }
        }

        /// <summary>
        /// Reads the same log file as CreateReportInfoMedRepoCsv but outputs one row per FinessGeo,
        /// UCD and code instead of totals; returns null when the file is absent.
        /// </summary>
        public static IEnumerable<string> CreateReportDetailleInfoMedRepoCsv(string repSor, string finessPMSI)
        {
            string FinessIPE = FinessPmsiRepo.RefFinessPmsiRep.GetFinessIPE(finessPMSI);
            string filepath = repSor + "\\" + FinessIPE + ".enqmed_log.txt";
            if (!File.Exists(filepath))
                return null;

            List<String> liste = new List<string>();
            liste.Add(string.Format("{0};{1};{2};{3}", "FinessGeo", "Code Ucd", "Code erreur", "Libellé erreur"));

            using (StreamReader sr = new StreamReader(filepath, Encoding.Default))
            {
                String line;
                StringBuilder sb = new StringBuilder();
                char[] charSeparators = new char[] { '\t', '|' };
                String[] parts;
                while ((line = sr.ReadLine()) != null)
                {
                    parts = line.Split(charSeparators);
                    foreach (var e in parts.Skip(2))
                    {
                        sb.Append(parts[0]).Append(";").Append(parts[1]).Append(";").Append(e).Append(";").Append(Strings.ResourceManager.GetString("InfoMed_Erreur_" + e).Substring(4));
                        liste.Add(sb.ToString());
                        // The builder is emptied after each row so the next row starts blank.
                        sb.Remove(0, sb.Length);
                    }
                }
            }
            return liste;
        }

        public string GetNomRapportText(string repsor)
        {
            // Built from FinessIPE, so FinessPMSI must be set first.
            return string.Format(@"{0}\{1}{2}", repsor, FinessIPE, ".enqmed_logsynth.txt");
        }

        public void ExportInfoMedRepo(string repsor)
        {
            String fileout = string.Format(@"{0}\{1}", repsor, FinessIPE);
            bool exportOk = false;
            // Outputs of an earlier run are removed first. File.Delete does nothing for a missing
            // file, and the later File.Move would throw if its target already existed.
            File.Delete(fileout + ".enqmed_dat.txt");
            File.Delete(fileout + ".enqmed_log.txt");
            File.Delete(fileout + ".a_teletransmettre.zip");

            // Both files are written without the .txt suffix, overwriting any earlier copy, and
            // get the suffix only after zipping.
            using (StreamWriter wr = new StreamWriter(fileout + ".enqmed_dat", false, Encoding.Default),
                                wr2 = new StreamWriter(fileout + ".enqmed_log", false, Encoding.Default))
            {
                foreach (InfoMed o in _infomeds)
                {
                    // A record is exported unless some error with its FinessGeo and UCD is
                    // blocking; otherwise Transmis is cleared, which the formatted report relies
                    // on.
                    if (!Idemerrors.Any(e => e.FinessGeo == o.FinessGeo && e.Ucd == o.CodeUcd && e.Bloquante))
                    {
                        wr.WriteLine("{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}", o.FinessGeo, o.CodeUcd, o.LibelleUcd, o.Pmp, o.Dpa, o.QteAchetee, o.QteRetro, o.QteDeliv);
                        exportOk = true;
                    }
                    else
                        o.Transmis = false;
                }

                foreach (var gr in _idemerrors.GroupBy(o => new { o.FinessGeo, o.Ucd }))
                {
                    // One log line per FinessGeo and UCD pair, with its codes sorted and joined by
                    // '|'; this is the format the static CSV readers split.
                    wr2.WriteLine("{0}\t{1}\t{2}", gr.Key.FinessGeo, gr.Key.Ucd, string.Join("|", gr.Select(o => o.ErrorCode).OrderBy(o => o).ToArray()));
                }
            }

            //
            // zipper
            //
            if (exportOk)
            {
                // Zipping and renaming happen only if at least one row was written; otherwise no
                // zip exists and both files keep their names without .txt.
                QuateviaZipNetLib atihzip = new QuateviaZipNetLib();
                atihzip.ZipFileName = fileout + ".a_teletransmettre.zip";
                atihzip.AddFileToZip(fileout + ".enqmed_dat");
                atihzip.AddFileToZip(fileout + ".enqmed_log");
                atihzip.Zip();

                File.Move(fileout + ".enqmed_dat", fileout + ".enqmed_dat.txt");
                File.Move(fileout + ".enqmed_log", fileout + ".enqmed_log.txt");
            }
        }

        private List<InfoMed> ChargerInfoMed()
        {
            // Parses File2process into records and, as a side effect, fills the counters and the
            // ignored-line list.
            List<InfoMed> adl = new List<InfoMed>();
            
            // The counters and the ignored lines are reset on each load, so calling
            // ControlInfoMedRepo again recounts instead of adding up.
            NbLig = NbVide = NbIgnoree = 0;
            _listeEnregistrementsIgnores.Clear();
            using (StreamReader rd = new StreamReader(File2process, Encoding.Default))
            {
                string line = string.Empty;
                string[] elements;
                double? qteA = null, qteD = null; double qD, qA; int retro = 0, cout = 0, pmp = 0;
                // Decimal separator of the current culture, taken as the second character of 2.5
                // formatted; for example "," under a culture that writes "2,5".
                string c = (2.5).ToString().Substring(1, 1);
                while ((line = rd.ReadLine()) != null)
                {
                    // NbLig counts every line, blank or not, so it is the 1-based file line number
                    // used in the ignored-line message.
                    NbLig += 1;
                    if (line.Trim().Length == 0)
                    {
                        NbVide += 1;
                    }
                    else
                    {
                        // The separator is split into characters, so a multi-character separator
                        // splits on any one of them.
                        elements = line.Split(Separator.ToCharArray());
                        // Lines that do not split into exactly eight fields are kept aside as text
                        // and not parsed.
                        if (elements.Length != 8)
                        {
                            NbIgnoree += 1;
                            _listeEnregistrementsIgnores.Add("Ligne numéro" + NbLig + ": " + line);
                        }
                        else
                        {
                            // Both "," and "." become the culture's separator, so either form
                            // parses. An unparsable quantity becomes null rather than zero.
                            if (double.TryParse(elements[3].Replace(",", c).Replace(".", c), out qA))
                                qteA = qA;
                            else
                                qteA = null;

                            if (double.TryParse(elements[4].Replace(",", c).Replace(".", c), out qD))
                                qteD = qD;
                            else
                                qteD = null;

                            // int.TryParse sets its output to 0 on failure, so a bad integer field
                            // silently becomes 0 here.
                            int.TryParse(elements[5], out retro);
                            int.TryParse(elements[6], out pmp);
                            int.TryParse(elements[7], out cout);

                            // Only the first three fields are trimmed before being stored.
                            adl.Add(InfoMed.CreerInfoMed(elements[0].Trim(), elements[1].Trim(), elements[2].Trim(), qteA, qteD, retro, pmp, cout));
                        }
                    }

                }

            }
            return adl;
        }
    }
}
