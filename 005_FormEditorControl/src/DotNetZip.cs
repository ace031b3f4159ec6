/*
 * Unpacks a zip archive held in memory into a folder. It first checks that every entry resolves
 * inside that folder, and reports success as a boolean.
 */
using System;
using System.IO;

namespace FormEditorControl
{
    class DotNetZip
    {
        private static bool EntriesStayInside(string targetdir, Ionic.Zip.ZipFile zip)
        {
            string baseDir = Path.GetFullPath(targetdir);
            // The trailing separator keeps the prefix check exact: without it, a base of C:\out
            // would accept a destination of C:\outside\a.txt.
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;
            foreach (Ionic.Zip.ZipEntry entry in zip)
            {
                string dest = Path.GetFullPath(Path.Combine(baseDir, entry.FileName));
                if (!dest.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                    return false;
            }
            return true;
        }
        static public bool ExtractAll(string targetdir, byte[] stream)
        {
            try {
                Ionic.Zip.ZipFile zip = Ionic.Zip.ZipFile.Read(new MemoryStream(stream));
                if (zip != null)
                {
                    // One entry leaving the folder rejects the whole archive before any file is
                    // written.
                    if (!EntriesStayInside(targetdir, zip))
                        return false;
                    zip.ExtractExistingFile = Ionic.Zip.ExtractExistingFileAction.OverwriteSilently;
                    zip.ExtractAll(targetdir);
                    return true;
                }

            }
            catch (System.Exception)
            { }
            // An unreadable archive lands here, because the exception is swallowed.
            return false;
        }
    }
}
