// Stand-in for the form editor's host page (what 004's HostPageCommunication talks to): answers the
// editor's calls from a data folder and writes what it saves there.
using System;
using System.IO;
using FormEditorControl;
using Ionic.Zip;

namespace FormEditorHost
{
    /// <summary>
    /// The data folder holds form.xml, textblocks.xml and textblocks/&lt;id&gt;/ (a text block's
    /// preview.html and the files it uses); Save and Save2 write form.xml and used-lists.txt.
    /// </summary>
    public class DataFolderHost : ControlCallBackClass
    {
        private readonly string _dataFolder;

        /// <summary>
        /// Called when the editor window has closed.
        /// </summary>
        public Action Closed;

        public DataFolderHost(string dataFolder)
        {
            _dataFolder = dataFolder;
        }

        private byte[] ReadIfExists(string relativePath)
        {
            string path = Path.Combine(_dataFolder, relativePath);
            return File.Exists(path) ? File.ReadAllBytes(path) : null;
        }

        /// <summary>
        /// The stored form, or null for a new one.
        /// </summary>
        public byte[] ReadForm()
        {
            return ReadIfExists("form.xml");
        }

        public override void Save(byte[] pXMLByteArray, string usedFieldsList, string usedViewsList, string errorMessage)
        {
            Save2(pXMLByteArray, usedFieldsList, usedViewsList, "", "", errorMessage);
        }

        public override void Save2(byte[] pXMLByteArray, string usedFieldsList, string usedViewsList, string usedTextblocksList, string usedFormsList, string errorMessage)
        {
            File.WriteAllBytes(Path.Combine(_dataFolder, "form.xml"), pXMLByteArray);
            File.WriteAllLines(Path.Combine(_dataFolder, "used-lists.txt"), new[] {
                "fields=" + usedFieldsList,
                "views=" + usedViewsList,
                "textblocks=" + usedTextblocksList,
                "forms=" + usedFormsList,
                "error=" + errorMessage });
            Log("Saved form.xml and used-lists.txt in " + _dataFolder);
        }

        public override byte[] getTextblocksXML()
        {
            return ReadIfExists("textblocks.xml");
        }

        public override byte[] getTextblockContents(uint textblock)
        {
            return ReadIfExists(Path.Combine("textblocks", textblock.ToString(), "preview.html"));
        }

        /// <summary>
        /// The text block's folder as a zip archive with preview.html at its root, as the host
        /// page sends it; null when the folder is missing.
        /// </summary>
        public override byte[] getTextblockPreview(uint textblock)
        {
            string folder = Path.Combine(_dataFolder, "textblocks", textblock.ToString());
            if (!Directory.Exists(folder))
                return null;
            using (var zip = new ZipFile())
            using (var stream = new MemoryStream())
            {
                zip.AddDirectory(folder);
                zip.Save(stream);
                return stream.ToArray();
            }
        }

        public override void Error(int pErrorCode, string pErrorMessage)
        {
            Console.Error.WriteLine("Error " + pErrorCode + ": " + pErrorMessage);
        }

        public override void Log(string message)
        {
            Console.WriteLine(message);
        }

        public override void Close()
        {
            Console.WriteLine("Editor closed.");
            if (Closed != null)
                Closed();
        }
    }
}
