/*
 * Reads a delimited input file into InfoMedControle records, validates them, and turns the results
 * into text summaries and output files. The usual order is to set FilePath, Separator and
 * FinessNumber, call ValidateRecords (which re-reads the file and rebuilds the error list), and
 * then build the report lines or call WriteOutputFiles. The records list, the errors list and the
 * line counters are shared by every method. WriteOutputFiles clears Transmis on records it
 * excludes, so counts built from Transmis depend on whether it has already run.
 * LoadErrorCodeSummary is static and works from a file on disk rather than from this state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using QUATEVIA.API.PP.Commun.Utils;
using Quatevia.Api.Lets.Idem.Model;
using Global = ResourceStrings2.StringTable;

namespace IdemControlReports
{
    /// <summary>
    /// Holds the state of one input file: the parsed records, the validation errors and the
    /// counters gathered while reading. Errors are matched back to records by FinessGeo and code,
    /// not by line.
    /// </summary>
    internal class IdemControlReport
    {
        /// <summary>
        /// Holds one entry per accepted line, in file order; blank and malformed lines never reach
        /// this list.
        /// </summary>
        private List<InfoMedControle> records;
        /// <summary>
        /// Rebuilt from scratch by ValidateRecords, so errors from an earlier run do not
        /// accumulate.
        /// </summary>
        private List<IdemError> errors;
        /// <summary>
        /// Counts every physical line, blank and malformed included; its value at read time becomes
        /// each record's NumLigne.
        /// </summary>
        private int lineNumber;
        private int blankLines;
        private int malformedLines;
        private string filePath;
        private string separator;
        private string finessNumber;
        /// <summary>
        /// Holds one entry per rejected line, built from a prefix, the line number and the raw
        /// text; only the first five are shown in the summary.
        /// </summary>
        private List<string> malformedLineDetails;
        private string finessKey;

        public List<InfoMedControle> ControlRecords { get { return records; } }

        public List<IdemError> Errors { get { return errors; } }

        public int LineNumber { get { return lineNumber; } set { lineNumber = value; } }

        public int BlankLines { get { return blankLines; } set { blankLines = value; } }

        public int MalformedLines { get { return malformedLines; } set { malformedLines = value; } }

        public string FilePath { get { return filePath; } set { filePath = value; } }

        public string Separator
        {
            get { return separator; }
            // The stored value is later split per character, so each of its characters acts as a
            // separate delimiter. A null value throws here.
            set { separator = value.Replace(Global.e7kLx7Bp2U(0), Global.e7kLx7Bp2U(8)); }
        }

        public string FinessNumber
        {
            get { return finessNumber; }
            set
            {
                finessNumber = value;
                // Each assignment recomputes FinessKey from the registry, so the key always
                // follows the last number set unless FinessKey is assigned afterwards. The key
                // names the output files.
                FinessKey = EncodingHost.PmsiFinessRegistry.GetInstance().GetIpe(finessNumber);
            }
        }

        public List<string> MalformedLineDetails { get { return malformedLineDetails; } set { malformedLineDetails = value; } }

        public string FinessKey { get { return finessKey; } set { finessKey = value; } }

        /// <summary>
        /// The lists start empty rather than null, and the counters start at zero, so the report
        /// methods can run before any file is read.
        /// </summary>
        public IdemControlReport()
        {
            finessNumber = string.Empty;
            finessKey = string.Empty;
            LineNumber = BlankLines = MalformedLines = 0;
            records = new List<InfoMedControle>();
            errors = new List<IdemError>();
            malformedLineDetails = new List<string>();
        }

        /// <summary>
        /// Re-reads the file, then rebuilds errors in three passes: each record's own Validate
        /// results, a per-record check against FinessNumber, and duplicate detection across
        /// records.
        /// </summary>
        public void ValidateRecords()
        {
            try
            {
                ReadInputFile();
                errors.Clear();
                string finessError = string.Empty;
                foreach (InfoMedControle record in records)
                {
                    errors.AddRange(record.Validate());
                    // ValiderFiness returns null when there is nothing to report. Otherwise the
                    // first three characters of the returned text become the error code, so that
                    // text must have at least three characters.
                    finessError = record.ValiderFiness(FinessNumber);
                    if (finessError != null)
                    {
                        errors.Add(Quatevia.Api.Lets.Idem.Model.IdemError.CreerIdemError(record.FinessGeo, record.CodeMed, finessError.Substring(0, 3), record.LibelleMed, record.NumLigne.ToString()));
                    }
                }
                // Codes of length 13 are reduced to the 7 characters starting at index 5, so
                // "ABCDE1234567X" becomes "1234567" and collides with a plain "1234567" under the
                // same FinessGeo. Codes of any other length are compared as they are. Only groups
                // with two or more members are kept, ordered by FinessGeo and then by the reduced
                // code.
                var duplicateGroups = records.Select(item => new
                {
                    info = item,
                    codeMedSur7 = item.CodeMed.Length == 13 ? item.CodeMed.Substring(5, 7) : item.CodeMed
                }).GroupBy(item => new
                {
                    item.info.FinessGeo,
                    item.codeMedSur7
                }, item => item.info).Where(group => group.Count() >= 2).OrderBy(group => group.Key.FinessGeo).ThenBy(group => group.Key.codeMedSur7);
                foreach (var group in duplicateGroups)
                {
                    // Every member of a duplicate group gets its own error, so three matching
                    // lines yield three errors, not two.
                    foreach (var duplicate in group)
                    {
                        errors.Add(Quatevia.Api.Lets.Idem.Model.IdemError.CreerIdemError(group.Key.FinessGeo, duplicate.CodeMed, ResourceStrings.Resources2.ResourceString13().Substring(0, 3), duplicate.LibelleMed, duplicate.NumLigne.ToString()));
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds the human-readable report from the counters, the records and the errors. Transmis
        /// is read as it is at call time, so results differ before and after WriteOutputFiles.
        /// </summary>
        public IEnumerable<string> BuildSummaryLines()
        {
            var lines = new List<string>();
            int shownCount = 0;
            var transmittedCount = 0;
            if (ControlRecords != null)
            {
                transmittedCount = ControlRecords.Where(record => record.Transmis).Count();
            }
            lines.Add(string.Format(Global.e7kLx7Bp2U(14), transmittedCount, LineNumber));
            var plural = BlankLines > 1 ? Global.e7kLx7Bp2U(122) : "";
            // The not-transmitted figure is LineNumber minus transmitted records. For example, 10
            // lines with 7 transmitted gives 3. The blank-line clause is appended only when
            // BlankLines > 0, with the plural suffix inserted when there are more than one.
            lines.Add(string.Format(Global.e7kLx7Bp2U(128), LineNumber - transmittedCount, BlankLines > 0 ? Global.e7kLx7Bp2U(238) + BlankLines + Global.e7kLx7Bp2U(254) + plural + Global.e7kLx7Bp2U(270) + plural + Global.e7kLx7Bp2U(284) : ""));
            lines.Add(string.Format(Global.e7kLx7Bp2U(290), MalformedLines));
            lines.Add(string.Format(Global.e7kLx7Bp2U(356)));
            if (MalformedLines > 0)
            {
                // This extra line is added only when every non-blank line was malformed and there
                // are more than five of them.
                if (MalformedLines == LineNumber - BlankLines && MalformedLines > 5)
                {
                    lines.Add(string.Format(Global.e7kLx7Bp2U(610)));
                }
                // With 3 malformed lines all three details are listed. With 8, the other heading
                // is used, built around the number 5, and only the first five details follow.
                if (MalformedLines <= 5)
                {
                    lines.Add(string.Format(Global.e7kLx7Bp2U(1018)));
                    shownCount = MalformedLines;
                }
                else
                {
                    lines.Add(string.Format(Global.e7kLx7Bp2U(1084) + 5 + Global.e7kLx7Bp2U(1116)));
                    shownCount = 5;
                }
                foreach (string detail in malformedLineDetails.Take(shownCount))
                {
                    lines.Add(detail);
                }
                lines.Add(Environment.NewLine);
            }
            if (ControlRecords != null)
            {
                // Count() minus transmittedCount gives the records whose Transmis is not set.
                lines.Add(string.Format(Global.e7kLx7Bp2U(1176), ControlRecords.Count() - transmittedCount));
                lines.Add(string.Format(Global.e7kLx7Bp2U(1272)));
                // A transmitted record is counted when any error, blocking or not, matches its
                // FinessGeo and CodeMed. After WriteOutputFiles this leaves only records sent
                // despite non-blocking errors.
                var transmittedWithErrors = records.Where(record => record.Transmis).Where(record => errors.Any(error => error.FinessGeo == record.FinessGeo && error.Code == record.CodeMed)).Count();
                lines.Add(string.Format(Global.e7kLx7Bp2U(1530), transmittedWithErrors));
                lines.Add(string.Format(Global.e7kLx7Bp2U(1634)));
                lines.Add(string.Format(Global.e7kLx7Bp2U(1888)));
            }
            if (errors.Count > 0)
            {
                lines.Add(Global.e7kLx7Bp2U(2252));
                lines.Add(string.Format(Global.e7kLx7Bp2U(2398), Global.e7kLx7Bp2U(2424), Global.e7kLx7Bp2U(2436), Global.e7kLx7Bp2U(2456)));
                // Groups errors by ErrorCode, most frequent first, padded into columns. The
                // description comes from a resource looked up by prefix plus code with its first
                // four characters dropped, so each code needs a resource entry of at least four
                // characters.
                var codeLines = errors.GroupBy(error => error.ErrorCode).OrderByDescending(group => group.Count()).Select(group => string.Format(group.Key.PadRight(4) + Global.e7kLx7Bp2U(8) + group.Count().ToString().PadRight(8) + Global.e7kLx7Bp2U(8) + ResourceStrings.Resources2.ResourceManager.GetString(Global.e7kLx7Bp2U(3002) + group.Key).Substring(4).PadRight(14)));
                foreach (string codeLine in codeLines)
                {
                    lines.Add(codeLine);
                }
            }
            else
            {
                // The closing line is written only when there are no errors, no blank lines and no
                // malformed lines.
                if (BlankLines == 0 && MalformedLines == 0)
                {
                    lines.Add(Global.e7kLx7Bp2U(2488));
                }
            }
            return lines;
        }

        /// <summary>
        /// Uses the same grouping as BuildSummaryLines, but joins fields with a separator and no
        /// padding. As an iterator, it reads errors only when enumerated, not when called.
        /// </summary>
        public IEnumerable<string> EnumerateSummaryLines()
        {
            if (errors != null)
            {
                string header = string.Format(Global.e7kLx7Bp2U(2576), Global.e7kLx7Bp2U(2602), Global.e7kLx7Bp2U(2436), Global.e7kLx7Bp2U(2456));
                yield return header;
                var summaryLines = errors.GroupBy(error => error.ErrorCode).OrderByDescending(group => group.Count()).Select(group => string.Format(group.Key + Global.e7kLx7Bp2U(3036) + group.Count() + Global.e7kLx7Bp2U(3036) + ResourceStrings.Resources2.ResourceManager.GetString(Global.e7kLx7Bp2U(3002) + group.Key).Substring(4)));
                foreach (var summaryLine in summaryLines)
                {
                    yield return summaryLine;
                }
            }
        }

        /// <summary>
        /// Returns null, not an empty sequence, when the file is missing. The file name combines
        /// the folder, the key for the given number, and the same suffix WriteOutputFiles gives its
        /// renamed error file.
        /// </summary>
        public static IEnumerable<string> LoadErrorCodeSummary(string folder, string finess)
        {
            string ipe = EncodingHost.PmsiFinessRegistry.GetInstance().GetIpe(finess);
            string path = folder + Global.e7kLx7Bp2U(2536) + ipe + Global.e7kLx7Bp2U(2542);
            if (!File.Exists(path))
            {
                return null;
            }
            var codes = new List<string>();
            using (StreamReader reader = new StreamReader(path, Encoding.Default))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Each line is split on tab or pipe. Every field after the first two is
                    // counted as one error code occurrence.
                    string[] parts = line.Split('\t', '|');
                    foreach (string code in parts.Skip(2))
                    {
                        codes.Add(code);
                    }
                }
            }
            var summaryLines = codes.GroupBy(code => code).OrderByDescending(group => group.Count()).Select(group => string.Format(group.Key + Global.e7kLx7Bp2U(3036) + group.Count() + Global.e7kLx7Bp2U(3036) + ResourceStrings.Resources2.ResourceManager.GetString(Global.e7kLx7Bp2U(3002) + group.Key).Substring(4))).ToList();
            // The header is inserted after sorting, so it stays first whatever the counts are.
            summaryLines.Insert(0, string.Format(Global.e7kLx7Bp2U(2576), Global.e7kLx7Bp2U(2602), Global.e7kLx7Bp2U(2436), Global.e7kLx7Bp2U(2456)));
            return summaryLines;
        }

        /// <summary>
        /// Yields a header and then one line per error in list order, each with its resource
        /// description.
        /// </summary>
        public IEnumerable<string> EnumerateErrorLines()
        {
            if (errors != null)
            {
                string header = string.Format(Global.e7kLx7Bp2U(3042), Global.e7kLx7Bp2U(17480), Global.e7kLx7Bp2U(17502), Global.e7kLx7Bp2U(17536), Global.e7kLx7Bp2U(2602), Global.e7kLx7Bp2U(17576), Global.e7kLx7Bp2U(2456));
                yield return header;
                var errorLines = errors.Select(error => string.Format(Global.e7kLx7Bp2U(3042), error.FinessGeo, error.Code, error.Libelle, error.ErrorCode, error.NoLigne, ResourceStrings.Resources2.ResourceManager.GetString(Global.e7kLx7Bp2U(3002) + error.ErrorCode).Substring(4)));
                foreach (var errorLine in errorLines)
                {
                    yield return errorLine;
                }
            }
        }

        /// <summary>
        /// Only formats a path from folder and FinessKey and touches no file, so FinessNumber or
        /// FinessKey must be set first.
        /// </summary>
        public string BuildOutputPath(string folder)
        {
            string path = string.Format(Global.e7kLx7Bp2U(2628), folder, FinessKey, Global.e7kLx7Bp2U(2658), Global.e7kLx7Bp2U(2672));
            return path;
        }

        /// <summary>
        /// Clears the previous final files and the archive, writes the accepted records and the
        /// grouped errors under working names, and then, if any record was written, zips both files
        /// and renames them to their final names. When nothing is written, no archive is made and
        /// the working files keep their names.
        /// </summary>
        public void WriteOutputFiles(string folder)
        {
            string basePath = string.Format(Global.e7kLx7Bp2U(2716), folder, FinessKey, Global.e7kLx7Bp2U(2658));
            bool hasTransmitted = false;
            File.Delete(basePath + Global.e7kLx7Bp2U(2740));
            File.Delete(basePath + Global.e7kLx7Bp2U(2542));
            File.Delete(basePath + Global.e7kLx7Bp2U(2774));
            using (StreamWriter recordWriter = new StreamWriter(basePath + Global.e7kLx7Bp2U(2822), false, Encoding.Default))
            {
                using (StreamWriter errorWriter = new StreamWriter(basePath + Global.e7kLx7Bp2U(2848), false, Encoding.Default))
                {
                    foreach (var record in records)
                    {
                        // Exclusion matches on FinessGeo and code only. Two records sharing both
                        // therefore share their fate, so both members of a duplicate pair are
                        // dropped if that error is blocking.
                        if (!Errors.Any(error => error.FinessGeo == record.FinessGeo && error.Code == record.CodeMed && error.Bloquante))
                        {
                            recordWriter.WriteLine(Global.e7kLx7Bp2U(2874), record.FinessGeo, record.CodeMed, record.LibelleMed, record.Pmp, record.Dpa, record.QteAchetee, record.QteRetro, record.QteDeliv, record.QteDelivEhpad);
                            hasTransmitted = true;
                        }
                        else
                        {
                            // This flag is what BuildSummaryLines later counts as not transmitted.
                            record.Transmis = false;
                        }
                    }
                    foreach (var group in errors.GroupBy(error => new
                    {
                        error.FinessGeo,
                        code = error.Code
                    }))
                    {
                        // Writes one line per FinessGeo and code pair, with its error codes sorted
                        // and joined. Codes X2 and X1 on the same pair produce a single line
                        // listing X1 then X2.
                        errorWriter.WriteLine(Global.e7kLx7Bp2U(2398), group.Key.FinessGeo, group.Key.code, string.Join(Global.e7kLx7Bp2U(2948), group.Select(error => error.ErrorCode).OrderBy(code => code).ToArray()));
                    }
                }
            }
            if (hasTransmitted)
            {
                QuateviaZipNetLib zip = new QuateviaZipNetLib();
                zip.ZipFileName = basePath + Global.e7kLx7Bp2U(2774);
                zip.AddFileToZip(basePath + Global.e7kLx7Bp2U(2822));
                zip.AddFileToZip(basePath + Global.e7kLx7Bp2U(2848));
                zip.Zip();
                // File.Move throws if the destination exists; the deletes at the top remove those
                // names first.
                File.Move(basePath + Global.e7kLx7Bp2U(2822), basePath + Global.e7kLx7Bp2U(2740));
                File.Move(basePath + Global.e7kLx7Bp2U(2848), basePath + Global.e7kLx7Bp2U(2542));
            }
        }

        /// <summary>
        /// Yields a header always, then one formatted line per record in list order.
        /// </summary>
        public IEnumerable<string> EnumerateFormattedRecords()
        {
            string header = string.Format(Global.e7kLx7Bp2U(17632), Global.e7kLx7Bp2U(17724), Global.e7kLx7Bp2U(17480), Global.e7kLx7Bp2U(17502), Global.e7kLx7Bp2U(17758), Global.e7kLx7Bp2U(17776), Global.e7kLx7Bp2U(17812), Global.e7kLx7Bp2U(17822), Global.e7kLx7Bp2U(17832), Global.e7kLx7Bp2U(17858), Global.e7kLx7Bp2U(17880), Global.e7kLx7Bp2U(17902));
            yield return header;
            if (ControlRecords.Count == 0)
            {
                yield break;
            }
            // The format suffix is the digit count of the record count; it is 3 for 250 records,
            // so every line number gets the same width.
            string specifier = Global.e7kLx7Bp2U(17934) + ControlRecords.Count.ToString().Length;
            var formattedLines = ControlRecords.Select(record => string.Format(Global.e7kLx7Bp2U(17632), record.NumLigne.ToString(specifier), record.FinessGeo, record.CodeMed, record.LibelleMed, record.LibelleMedOfficiel, record.Pmp, record.Dpa, record.QteAchetee, record.QteRetro, record.QteDeliv, record.QteDelivEhpad));
            foreach (var formattedLine in formattedLines)
            {
                yield return formattedLine;
            }
        }

        public void ReadInputFile()
        {
            // Counters, records and malformedLineDetails are reset on each read, so reading again
            // reports the file once.
            LineNumber = BlankLines = MalformedLines = 0;
            records.Clear();
            malformedLineDetails.Clear();
            using (StreamReader reader = new System.IO.StreamReader(FilePath, System.Text.Encoding.Default))
            {
                string line = string.Empty;
                double? pmp = null;
                double pmpValue = 0;
                double? dpa = null;
                double dpaValue = 0;
                int purchased = 0;
                int retroceded = 0;
                int delivered = 0;
                int deliveredEhpad = 0;
                int fieldCount = 0;
                bool missingLastField = false;
                // Formatting 2.5 under the current culture and taking index 1 yields that
                // culture's decimal separator: "." from "2.5", "," from "2,5".
                string decimalSeparator = 2.5.ToString().Substring(1, 1);
                while ((line = reader.ReadLine()) != null)
                {
                    LineNumber = LineNumber + 1;
                    missingLastField = false;
                    if (line.Trim().Length == 0)
                    {
                        BlankLines = BlankLines + 1;
                    }
                    else
                    {
                        string[] fields = line.Split(Separator.ToCharArray());
                        fieldCount = fields.Length;
                        // Nine fields is the normal case. Eight is accepted with the last quantity
                        // set to 0. Any other count is logged as malformed and skipped, though the
                        // line still counts in LineNumber.
                        if (fieldCount != 9)
                        {
                            if (fieldCount == 8)
                            {
                                missingLastField = true;
                            }
                            else
                            {
                                MalformedLines = MalformedLines + 1;
                                malformedLineDetails.Add(Global.e7kLx7Bp2U(2954) + LineNumber + Global.e7kLx7Bp2U(2982) + line);
                                continue;
                            }
                        }
                        // Both resource strings are replaced by the culture separator before
                        // parsing. A price that does not parse is stored as null rather than 0.
                        if (double.TryParse(fields[3].Replace(Global.e7kLx7Bp2U(2990), decimalSeparator).Replace(Global.e7kLx7Bp2U(2996), decimalSeparator), out pmpValue))
                        {
                            pmp = pmpValue;
                        }
                        else
                        {
                            pmp = null;
                        }
                        if (double.TryParse(fields[4].Replace(Global.e7kLx7Bp2U(2990), decimalSeparator).Replace(Global.e7kLx7Bp2U(2996), decimalSeparator), out dpaValue))
                        {
                            dpa = dpaValue;
                        }
                        else
                        {
                            dpa = null;
                        }
                        // int.TryParse sets its output to 0 on failure, so an unreadable quantity
                        // silently becomes 0.
                        int.TryParse(fields[5], out purchased);
                        int.TryParse(fields[6], out retroceded);
                        int.TryParse(fields[7], out delivered);
                        if (missingLastField)
                        {
                            deliveredEhpad = 0;
                        }
                        else
                        {
                            int.TryParse(fields[8], out deliveredEhpad);
                        }
                        // Only the first three text fields are trimmed. The record's line number
                        // is the physical line, counting the blank and malformed lines before it.
                        records.Add(InfoMedControle.CreerInfoMed(LineNumber, fields[0].Trim(), fields[1].Trim(), fields[2].Trim(), pmp, dpa, purchased, retroceded, delivered, deliveredEhpad));
                    }
                }
            }
        }
    }
}
