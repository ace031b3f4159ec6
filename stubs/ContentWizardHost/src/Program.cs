// Stand-in for the browser page and the WPF MainPage of 001 ContentWizardEditorXBAP, which cannot
// run here (WPF, and a host page reached through BrowserInteropHelper). It does what MainPage does
// after its WPF lines, with a DataFolderHost in place of HostPageCommunication:
//   ContentWizardHost.exe <data folder>            EditorFormFactory.CreateForm, then Application.Run
//   ContentWizardHost.exe <data folder> --plugin   drives 009's EditorControl as a host program does;
//                                                  the window rectangle goes to editorrects.txt on close
//                                                  and comes back as editorRects at the next start.
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ContentWizardEditorXBAP;
using ProductDefinitionEditorControl;
using ProductDefinitionEditorGui;
using ProductDefinitionObjectConverter;

namespace ContentWizardHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string folder = args.FirstOrDefault(a => a != "--plugin");
            if (folder == null || !Directory.Exists(folder))
            {
                Console.Error.WriteLine("usage: ContentWizardHost.exe <data folder> [--plugin]");
                return 2;
            }
            var host = new DataFolderHost(Path.GetFullPath(folder));
            if (args.Contains("--plugin"))
            {
                EditorControl editor = StartPlugin(host);
                if (editor == null)
                    return 1;
                host.Closed += () => Application.ExitThread();
                Application.Run();
                return 0;
            }

            string language = host.getInfo("language");
            using (XMLConverter converter = new XMLConverter(language, host.Log, host))
            {
                MainProductDefinitionEditorForm form = CreateForm(host, converter);
                if (form == null)
                    return 1;
                Application.Run(form);
            }
            return 0;
        }

        /// <summary>
        /// MainPage.CreateForm with the page's init arguments read from the data folder.
        /// </summary>
        public static MainProductDefinitionEditorForm CreateForm(DataFolderHost host, XMLConverter converter)
        {
            var info = new ProductDefinitionInfo(Convert.ToUInt32(host.getInfo("id")), host.getInfo("name"),
                                                 host.getInfo("revision"), host.ReadFile("productdefinition.xml"));
            return new EditorFormFactory().CreateForm(host, converter, info, host.getInfo("cmpvers"),
                                                      host.getInfo("language"), Flag(host, "readonly"));
        }

        /// <summary>
        /// The calls a host program makes on EditorControl: data structure, load, start, activate.
        /// Returns null when the editor did not open.
        /// </summary>
        public static EditorControl StartPlugin(DataFolderHost host)
        {
            string language = host.getInfo("language");
            bool hasDBB = Flag(host, "hasDBB");
            var editor = new EditorControl(host);
            string dataInputName, dataInputId;
            byte[] dataInputXml = null;
            TreeNodeCollection fields = null;
            TreeNodeCollection dataInput = editor.CollectDataStructure(out dataInputName, ref dataInputXml, out dataInputId,
                                                                      language, hasDBB, ref fields, host.getFieldsXML());
            byte[] xml = host.ReadFile("productdefinition.xml");
            if (!editor.loadProductDefinitions(Convert.ToUInt32(host.getInfo("id")), host.getInfo("name"),
                                               host.getInfo("revision"), string.Empty, xml.Length > 0 ? xml : null, language,
                                               host.getTextblocksXML(), host.getQFormsXML(), host.getViewsXML(),
                                               ref fields, Flag(host, "isDBBProj"), hasDBB))
                return null;

            string rectFile = Path.Combine(host.Folder, "editorrects.txt");
            Rectangle[] rects = File.Exists(rectFile)
                ? File.ReadAllLines(rectFile).Where(l => l.Trim() != "")
                      .Select(l => l.Split(',').Select(int.Parse).ToArray())
                      .Select(v => new Rectangle(v[0], v[1], v[2], v[3])).ToArray()
                : new Rectangle[0];
            // The rectangle is taken while the closing window still exists.
            host.Closed += () =>
            {
                Rectangle? r = editor.GetWindowRect();
                if (r.HasValue)
                    File.WriteAllText(rectFile, r.Value.X + "," + r.Value.Y + "," + r.Value.Width + "," + r.Value.Height);
            };

            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            if (!editor.startEditor(Convert.ToUInt32(host.getInfo("id")), Path.Combine(baseDir, "Resources"), language,
                                    Flag(host, "readonly"), Path.Combine(baseDir, "Help"), host.getInfo("cmpvers"), rects,
                                    Flag(host, "newcw"), Flag(host, "isNewProj"), hasDBB, ref dataInputXml,
                                    dataInputName, dataInputId, ref dataInput))
                return null;
            editor.activateEditor();
            return editor;
        }

        private static bool Flag(DataFolderHost host, string key)
        {
            return string.Equals(host.getInfo(key), "true", StringComparison.OrdinalIgnoreCase);
        }
    }
}
