/*
 * Runs a MED text file through IdemControlReport's read, validate and output steps, then checks
 * the counts, error codes, zip entries and report file. Each test gets its own temporary folder,
 * made the process's current directory so that files written under relative names land there. The
 * current directory is shared by the whole process, so test parallelization is switched off for
 * the assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using IdemControlReports;
using Quatevia.Api.Lets.Idem.Model;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Idem.Tests
{
    /// <summary>
    /// Le contrôle d'un fichier MED tel que frmIdem l'enchaîne, dans un dossier temporaire pris
    /// comme dossier courant (les formats de chemin cachés donnent des noms relatifs).
    /// </summary>
    public class ControleMedTests : IDisposable
    {
        /// <summary>
        /// Nine ';' fields in CreerInfoMed's order: site FINESS, code, label, pmp, dpa, then the
        /// achat, retro, deliv and ehpad quantities.
        /// </summary>
        private const string Ligne1 = "750000029;9000001;PARACETAMOL;5;5;10;0;8;0";
        private const string Ligne2 = "750000037;9000004;ANTIBIOTIQUE;15;15;3;0;2;1";
        private readonly string dossierInitial = Environment.CurrentDirectory;
        /// <summary>
        /// The Guid 'N' format gives 32 hex digits without hyphens, so each test instance has a
        /// folder of its own.
        /// </summary>
        private readonly string dossier = Path.Combine(Path.GetTempPath(), "idem-" + Guid.NewGuid().ToString("N"));

        public ControleMedTests()
        {
            Directory.CreateDirectory(dossier);
            // Created first, because setting CurrentDirectory to a missing folder throws.
            Environment.CurrentDirectory = dossier;
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = dossierInitial;
            Directory.Delete(dossier, true);
        }

        /// <summary>
        /// Only writes MED.txt and configures the report for entity 750000011 with ';' as
        /// separator; nothing is read yet.
        /// </summary>
        private IdemControlReport Lire(params string[] lignes)
        {
            string fichier = Path.Combine(dossier, "MED.txt");
            File.WriteAllLines(fichier, lignes, Encoding.Default);
            IdemControlReport rapport = new IdemControlReport();
            rapport.FinessNumber = "750000011";
            rapport.Separator = ";";
            rapport.FilePath = fichier;
            return rapport;
        }

        /// <summary>
        /// No ReadInputFile call: the first test relies on ValidateRecords filling ControlRecords
        /// and Errors from FilePath.
        /// </summary>
        private IdemControlReport Controler(params string[] lignes)
        {
            IdemControlReport rapport = Lire(lignes);
            rapport.ValidateRecords();
            return rapport;
        }

        /// <summary>Nombre de lignes de chaque entrée du zip produit, null sans zip.</summary>
        private List<int> LignesDuZip()
        {
            // The zip's name is not fixed here, so it is found by the ZIP signature 'PK' in its
            // first two bytes; SingleOrDefault throws if two such files exist.
            string zip = Directory.GetFiles(dossier).SingleOrDefault(f => File.ReadAllBytes(f).Take(2).SequenceEqual(new byte[] { 0x50, 0x4B }));
            if (zip == null)
            {
                return null;
            }
            using (ZipArchive archive = ZipFile.OpenRead(zip))
            {
                return archive.Entries.Select(entree =>
                {
                    using (StreamReader lecteur = new StreamReader(entree.Open()))
                    {
                        // Blank lines are dropped, and only Environment.NewLine splits lines.
                        return lecteur.ReadToEnd().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).Length;
                    }
                }).ToList();
            }
        }

        [Fact]
        public void TraitementDuMedEcritLeZipEtLeRapport()
        {
            IdemControlReport rapport = Controler(Ligne1, Ligne2, "750000029;0000000;INCONNU;5;5;1;0;1;0");
            rapport.WriteOutputFiles(dossier);
            List<string> lignes = rapport.BuildSummaryLines().ToList();
            Rapport.SauvegarderRapport(rapport.BuildOutputPath(dossier), lignes);

            IdemError erreur = Assert.Single(rapport.Errors);
            Assert.Equal(ResourceStrings.Resources2.ResourceString02().Substring(0, 3), erreur.ErrorCode);
            Assert.Equal("3", erreur.NoLigne);
            Assert.True(rapport.ControlRecords.All(r => r.Transmis));
            // Une erreur non bloquante n'empêche pas la transmission : 3 lignes de données, 1 groupe d'anomalies.
            Assert.Equal(new List<int> { 3, 1 }, LignesDuZip());
            // The report file has one line per summary line; the three records give 4 formatted
            // lines, one more than the records.
            Assert.Equal(lignes.Count, File.ReadAllLines(rapport.BuildOutputPath(dossier)).Length);
            Assert.Equal(2, rapport.EnumerateSummaryLines().Count());
            Assert.Equal(2, rapport.EnumerateErrorLines().Count());
            Assert.Equal(4, rapport.EnumerateFormattedRecords().Count());
        }

        [Fact]
        public void LectureCompteLesLignesVidesEtMalFormees()
        {
            IdemControlReport rapport = Lire(Ligne1, "", "750000029;9000002;ANTIVIRAL;abc;200;1;0;1", "750000029;9000004;TROP;COURT");
            rapport.ReadInputFile();
            // Une seconde lecture, comme un nouveau contrôle, ne cumule pas les lignes.
            rapport.ReadInputFile();

            // LineNumber counts all 4 lines, blank and malformed included; 'abc' still leaves a
            // record, and only the 4-field line is malformed.
            Assert.Equal(4, rapport.LineNumber);
            Assert.Equal(1, rapport.BlankLines);
            Assert.Equal(1, rapport.MalformedLines);
            Assert.Contains("750000029;9000004;TROP;COURT", Assert.Single(rapport.MalformedLineDetails));
            Assert.Equal(2, rapport.ControlRecords.Count);
            InfoMedControle huitChamps = rapport.ControlRecords[1];
            // NumLigne 3 is the line's place in the file, the blank line counted; 'abc' reads as a
            // null Pmp and the missing ninth field as 0.
            Assert.Equal(3, huitChamps.NumLigne);
            Assert.Null(huitChamps.Pmp);
            Assert.Equal(200, huitChamps.Dpa);
            Assert.Equal(1, huitChamps.QteDeliv);
            Assert.Equal(0, huitChamps.QteDelivEhpad);
            Assert.Equal(3, rapport.EnumerateFormattedRecords().Count());
        }

        [Fact]
        public void DoublonsCode13EtSonCode7SurUnMemeSite()
        {
            IdemControlReport rapport = Controler(Ligne1, "750000029;3400890000011;PARACETAMOL;5;5;1;0;1;0", "750000037;9000001;PARACETAMOL;5;5;1;0;1;0");

            string code = ResourceStrings.Resources2.ResourceString13().Substring(0, 3);
            Assert.Equal(new[] { "1", "2" }, rapport.Errors.Where(e => e.ErrorCode == code).Select(e => e.NoLigne).ToArray());
        }

        [Fact]
        public void ErreurBloquanteRetientLaLigne()
        {
            IdemControlReport rapport = Controler(Ligne1, Ligne2);
            rapport.Errors.Add(IdemError.CreerIdemError("750000029", "9000001", "T01", "PARACETAMOL", "1"));
            rapport.WriteOutputFiles(dossier);

            Assert.False(rapport.ControlRecords[0].Transmis);
            Assert.True(rapport.ControlRecords[1].Transmis);
            Assert.Equal(new List<int> { 1, 1 }, LignesDuZip());

            rapport.Errors.Add(IdemError.CreerIdemError("750000037", "9000004", "T16", "ANTIBIOTIQUE", "2"));
            rapport.WriteOutputFiles(dossier);

            // Plus aucune ligne transmise : ni zip, ni fichiers de l'essai précédent.
            Assert.Null(LignesDuZip());
            Assert.DoesNotContain(rapport.ControlRecords, r => r.Transmis);
        }
    }
}
