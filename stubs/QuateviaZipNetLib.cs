// Stand-in for the maker's zip library, which can't be had: it collects the files to add and
// writes them into ZipFileName through System.IO.Compression, each entry named by its file name.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace QUATEVIA.API.PP.Commun.Utils
{
    public class QuateviaZipNetLib
    {
        private readonly List<string> fichiers = new List<string>();

        public string ZipFileName { get; set; }

        public void AddFileToZip(string path)
        {
            fichiers.Add(path);
        }

        public void Zip()
        {
            File.Delete(ZipFileName);
            using (ZipArchive archive = ZipFile.Open(ZipFileName, ZipArchiveMode.Create))
            {
                foreach (string fichier in fichiers)
                {
                    archive.CreateEntryFromFile(fichier, Path.GetFileName(fichier));
                }
            }
        }
    }
}
