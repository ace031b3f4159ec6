// Stand-in for the form editor's host: the browser page with 004's MainPage, or a host program
// driving 005's EditorControl. Neither runs under Mono, so this program does what they do over a
// data folder: host.json (what the page hands MainPage as fe.initArgs), form.xml and the files
// DataFolderHost serves.
//   FormEditorHost.exe <data folder>            MainPage's way: EditorFormFactory.CreateForm
//   FormEditorHost.exe --plugin <data folder>   a host program's way: EditorControl
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using FormEditor;
using FormEditorControl;
using View = FormEditor.View;

namespace FormEditorHost
{
    /// <summary>
    /// host.json: the form's id, name and revision, the user's language, the open mode, and the
    /// field sets and views in 004's records.
    /// </summary>
    public class HostData
    {
        public uint Id { get; set; }
        public string Name { get; set; }
        public string Revision { get; set; }
        public string Language { get; set; }
        public bool ReadOnly { get; set; }
        public bool IsQForm { get; set; }
        public FieldSet[] FieldSets { get; set; }
        public View[] Views { get; set; }

        public static HostData Read(string dataFolder)
        {
            var data = new JavaScriptSerializer().Deserialize<HostData>(File.ReadAllText(Path.Combine(dataFolder, "host.json")));
            data.FieldSets = data.FieldSets ?? new FieldSet[0];
            data.Views = data.Views ?? new View[0];
            return data;
        }
    }

    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            bool plugin = args.Contains("--plugin");
            string dataFolder = args.FirstOrDefault(a => a != "--plugin");
            if (dataFolder == null)
            {
                Console.Error.WriteLine("Usage: FormEditorHost.exe [--plugin] <data folder>");
                return 2;
            }
            Application.EnableVisualStyles();
            var data = HostData.Read(dataFolder);
            var host = new DataFolderHost(dataFolder);
            if (plugin)
                return RunEditorControl(host, data, dataFolder) ? 0 : 1;
            var form = CreateForm(host, data);
            if (form == null)
            {
                Console.Error.WriteLine("The form editor could not be opened.");
                return 1;
            }
            Application.Run(form);
            return 0;
        }

        /// <summary>
        /// What MainPage does after its WPF lines.
        /// </summary>
        public static Form CreateForm(DataFolderHost host, HostData data)
        {
            var info = new FormInfo(data.Id, host.ReadForm(), data.Name, data.Revision);
            return new EditorFormFactory().CreateForm(host, info, data.Language, data.ReadOnly, data.IsQForm, data.FieldSets, data.Views);
        }

        /// <summary>
        /// What a host program does: load, start, activate, and keep the window's place in
        /// editor-rects.txt for the next start.
        /// </summary>
        private static bool RunEditorControl(DataFolderHost host, HostData data, string dataFolder)
        {
            string type = data.IsQForm ? "smart" : "";
            string rectsFile = Path.Combine(dataFolder, "editor-rects.txt");
            string baseDir = AppDomain.CurrentDomain.BaseDirectory;
            var editor = new EditorControl(host);
            host.Closed = () =>
            {
                Rectangle? rect = editor.GetWindowRect();
                if (rect.HasValue)
                    File.WriteAllText(rectsFile, string.Join(",", rect.Value.X, rect.Value.Y, rect.Value.Width, rect.Value.Height));
                Application.ExitThread();
            };
            if (!editor.loadForm(data.Id, data.Name, data.Revision, string.Empty, host.ReadForm(), ToFieldSets(data.FieldSets),
                    ToViews(data.Views), data.Language, type, host.getTextblocksXML()))
                return false;
            if (!editor.startEditor(data.Id, Path.Combine(baseDir, "Resources", "formeditor") + "/", data.Language, data.ReadOnly,
                    Path.Combine(baseDir, "Help"), type, ReadRects(rectsFile)))
                return false;
            editor.activateEditor();
            Application.Run();
            return true;
        }

        private static Rectangle[] ReadRects(string rectsFile)
        {
            if (!File.Exists(rectsFile))
                return new Rectangle[0];
            return File.ReadAllLines(rectsFile).Where(l => l.Trim().Length > 0).Select(l =>
            {
                int[] v = l.Split(',').Select(int.Parse).ToArray();
                return new Rectangle(v[0], v[1], v[2], v[3]);
            }).ToArray();
        }

        /// <summary>
        /// The editor's field sets, keyed by name; fields show qualified when there are several sets.
        /// </summary>
        public static Dictionary<string, FormObjectClass.FieldSet> ToFieldSets(FieldSet[] records)
        {
            var result = new Dictionary<string, FormObjectClass.FieldSet>(StringComparer.OrdinalIgnoreCase);
            foreach (var record in records)
            {
                var set = new FormObjectClass.FieldSet(record.Id, record.Name, record.Description, record.Project);
                foreach (var field in record.Fields ?? new Field[0])
                    set.addField(field.Id, field.Name, field.Description, records.Length > 1);
                result[set.AsKey] = set;
            }
            return result;
        }

        /// <summary>
        /// The editor's views, keyed "path\name" (or the name alone) with their text blocks.
        /// </summary>
        public static Dictionary<string, FormObjectClass.View> ToViews(View[] records)
        {
            var result = new Dictionary<string, FormObjectClass.View>(StringComparer.OrdinalIgnoreCase);
            foreach (var record in records)
            {
                string name = string.IsNullOrEmpty(record.Path) ? record.Name : record.Path + "\\" + record.Name;
                var view = new FormObjectClass.View(record.Id, name, record.Description, record.Project);
                foreach (var tb in record.TextBlocks ?? new TextBlock[0])
                    view.addTextblock(new FormObjectClass.Textblock(tb.Id, tb.Name, tb.Description, tb.Project));
                result[view.AsKey] = view;
            }
            return result;
        }
    }
}
