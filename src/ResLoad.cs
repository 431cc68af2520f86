/*
 * Extracts one entry of a zip archive to a file, overwriting that file if present.
 */
using System;
using System.IO.Compression;
using Library;

namespace Library
{
    /// <summary>Extract resource files packaged in a zip archive (TLB) [Class]</summary>
    public class ResLoad
    {
        public void Extract(string source, string dest)
        {
            int pos;
            ZipArchive zip;
            ZipArchiveEntry entry;

            // The source reads "archive|entry": text before the first '|' is the archive path, the
            // rest is the entry name.
            pos = source.IndexOf('|');
            zip = ZipFile.OpenRead(source.Substring(0, pos));
            using (zip)
            {
                entry = zip.GetEntry(source.Substring(pos + 1));
                if (entry == null) { throw new Exception("ResLoad.Extract - Entry \"" + source + "\" not found."); }
                entry.ExtractToFile(dest, true);
            }
        }
    }
}
