// Stand-in for the browser page behind 001's HostPageCommunication: the RepClientCB.Interface the
// product-definition editor calls back, answered from the files of one data folder.
//   info.txt                     key=value lines; getInfo(key) and the start arguments
//   productdefinition.xml        the definition (rewritten by Save/Save2)
//   textblocks.xml, qforms.xml, views.xml, fields.xml   the selection lists
//   datastructure.xml            getDataStructureXML (name: info key dataStructureName)
//   datastructure.<project>.xml  getDataStructureXMLForSharedProj
//   viewfilters.txt              getAvailableViewFilters (comma separated)
//   previews/<id>.*              getTextblockPreview (XML, HTML or a zip holding preview.html)
//   used.txt                     written by Save/Save2: the used lists and the error message
//   log.txt                      Log and Error calls
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RepClientCB;

namespace ContentWizardHost
{
    public class DataFolderHost : Interface
    {
        private readonly string myFolder;
        private readonly Dictionary<string, string> myInfo = new Dictionary<string, string>();

        /// <summary>Raised when the editor calls Close.</summary>
        public event Action Closed;

        public DataFolderHost(string folder)
        {
            myFolder = folder;
            string infoFile = Path.Combine(folder, "info.txt");
            if (File.Exists(infoFile))
            {
                foreach (string line in File.ReadAllLines(infoFile))
                {
                    int eq = line.IndexOf('=');
                    if (eq > 0 && !line.StartsWith("#"))
                        myInfo[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
                }
            }
        }

        public string Folder
        {
            get { return myFolder; }
        }

        /// <summary>A file of the data folder, or no bytes when it is missing.</summary>
        public byte[] ReadFile(string name)
        {
            string file = Path.Combine(myFolder, name);
            return File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
        }

        public override void Save(byte[] pXMLByteArray, string usedFieldsList, string usedViewsList, string errorMessage)
        {
            Save2(pXMLByteArray, usedFieldsList, usedViewsList, null, null, errorMessage);
        }

        public override void Save2(byte[] pXMLByteArray, string usedFieldsList, string usedViewsList,
                                   string usedTextBlocksList, string usedFormsList, string errorMessage)
        {
            File.WriteAllBytes(Path.Combine(myFolder, "productdefinition.xml"), pXMLByteArray);
            File.WriteAllLines(Path.Combine(myFolder, "used.txt"), new[]
            {
                "fields=" + usedFieldsList, "views=" + usedViewsList, "textblocks=" + usedTextBlocksList,
                "forms=" + usedFormsList, "error=" + errorMessage
            });
            Log("Saved " + pXMLByteArray.Length + " bytes");
        }

        public override byte[] getTextblocksXML()
        {
            return ReadFile("textblocks.xml");
        }

        public override byte[] getQFormsXML()
        {
            return ReadFile("qforms.xml");
        }

        public override byte[] getViewsXML()
        {
            return ReadFile("views.xml");
        }

        public override byte[] getFieldsXML()
        {
            return ReadFile("fields.xml");
        }

        public override byte[] getTextblockPreview(uint textblock)
        {
            string dir = Path.Combine(myFolder, "previews");
            string file = Directory.Exists(dir)
                ? Directory.GetFiles(dir, textblock + ".*").FirstOrDefault()
                : null;
            return file != null ? File.ReadAllBytes(file) : new byte[0];
        }

        public override string getInfo(string key)
        {
            string value;
            return myInfo.TryGetValue(key, out value) ? value : string.Empty;
        }

        public override void Error(int pErrorCode, string pErrorMessage)
        {
            Log("Error " + pErrorCode + ": " + pErrorMessage);
        }

        public override byte[] getDataStructureXML(out string dataStructureName)
        {
            dataStructureName = getInfo("dataStructureName");
            return ReadFile("datastructure.xml");
        }

        public override byte[] getDataStructureXMLForSharedProj(string projectName)
        {
            return ReadFile("datastructure." + projectName + ".xml");
        }

        public override string getAvailableViewFilters()
        {
            return System.Text.Encoding.UTF8.GetString(ReadFile("viewfilters.txt")).Trim();
        }

        public override void Log(string message)
        {
            Console.WriteLine(message);
            File.AppendAllText(Path.Combine(myFolder, "log.txt"), DateTime.Now.ToString("s") + " " + message + Environment.NewLine);
        }

        public override void Close()
        {
            Log("Close");
            if (Closed != null)
                Closed();
        }
    }
}
