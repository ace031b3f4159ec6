/*
 * Tests that start the product-definition editor the way its two hosts do, each over a fresh copy
 * of the sample data folder. The constructor copies the sample files and removes the last element
 * of productdefinition.xml, and Dispose deletes the copy. One test checks the browser
 * application's built resources. One opens the form through Program.CreateForm and saves it
 * through the menu. One drives StartPlugin, previews text blocks and checks that closing the
 * editor writes the window rectangle back to the folder.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using ProductDefinitionEditorControl;
using ProductDefinitionEditorGui;
using Xunit;

namespace ContentWizardHost.Tests
{
    /// <summary>
    /// The editor as its hosts start it, over a copy of the stand-in's sample data folder.
    /// </summary>
    public class EditorHostTests : IDisposable
    {
        /// <summary>
        /// A unique temp folder for each test instance, so repeated runs never share files.
        /// </summary>
        private readonly string myFolder = Path.Combine(Path.GetTempPath(), "cwhost-" + Guid.NewGuid().ToString("N"));

        public EditorHostTests()
        {
            // The sample path is relative to the test's output directory, five levels up.
            string sample = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/ContentWizardHost/data");
            foreach (string file in Directory.GetFiles(sample, "*", SearchOption.AllDirectories))
            {
                // Adding one to sample.Length strips the separator after the sample folder, so the
                // subfolder layout is kept in the copy.
                string target = Path.Combine(myFolder, file.Substring(sample.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            // The sample's last reference is broken on purpose; without it the load shows no warning box.
            var doc = new XmlDocument();
            doc.Load(Path.Combine(myFolder, "productdefinition.xml"));
            // Only the last element child of the root is removed.
            doc.DocumentElement.RemoveChild(doc.DocumentElement.SelectNodes("element").Cast<XmlNode>().Last());
            doc.Save(Path.Combine(myFolder, "productdefinition.xml"));
        }

        public void Dispose()
        {
            Directory.Delete(myFolder, true);
        }

        /// <summary>App.xaml starts at "MainPage.xaml": the built resources hold the page at their root.</summary>
        [Fact]
        public void StartPageIsAtTheResourcesRoot()
        {
            Assembly app = typeof(ContentWizardEditorXBAP.EditorFormFactory).Assembly;
            var keys = new System.Collections.Generic.List<string>();
            using (var reader = new System.Resources.ResourceReader(app.GetManifestResourceStream("ContentWizardEditorXBAP.g.resources")))
            {
                var entries = reader.GetEnumerator();
                while (entries.MoveNext()) keys.Add((string)entries.Key);
            }
            Assert.Contains("mainpage.baml", keys);
        }

        [Fact]
        public void CreateForm_ShowsTheDefinition_AndSaveWritesTheDataFolder()
        {
            var host = new DataFolderHost(myFolder);
            using (MainProductDefinitionEditorForm form = Program.CreateForm(host, null))
            {
                var tree = (TreeView)form.Controls.Find("treeView1", true)[0];
                Assert.Equal(new[] { "Introduction", "Options", "Contract details" },
                             tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));

                // Deleting the file first proves that the content asserted below comes from the
                // save and not from the copied sample.
                File.Delete(Path.Combine(myFolder, "productdefinition.xml"));
                ((MenuStrip)form.Controls.Find("mainMenuStrip", true)[0]).Items.OfType<ToolStripMenuItem>()
                    .SelectMany(menu => menu.DropDownItems.Cast<ToolStripItem>()).First(i => i.Name == "mainMenuItemSave").PerformClick();
                Assert.Contains("Greeting", File.ReadAllText(Path.Combine(myFolder, "productdefinition.xml")));
                // The line must match exactly, including the ids and their order.
                Assert.Contains("textblocks=101;103;104;105;102", File.ReadAllLines(Path.Combine(myFolder, "used.txt")));
            }
        }

        [Fact]
        public void Plugin_PreviewsTextBlocks_AndKeepsTheWindowRectangle()
        {
            var host = new DataFolderHost(myFolder);
            EditorControl editor = Program.StartPlugin(host);
            // The form is reached through a private field by reflection, so renaming
            // myProductDefinitionEditor breaks this test.
            var form = (MainProductDefinitionEditorForm)typeof(EditorControl)
                .GetField("myProductDefinitionEditor", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(editor);

            string dir = Path.Combine(myFolder, "html");
            string zipped = Path.Combine(myFolder, "tb.html");
            // The ref path is rewritten. For 103 it must become preview.html inside dir. For 101
            // the given file must hold the transformed text.
            form.showTBPreview(103, ref zipped, dir);
            Assert.Equal(Path.Combine(dir, "preview.html"), zipped);
            Assert.True(File.Exists(zipped));
            string transformed = Path.Combine(myFolder, "tb.html");
            form.showTBPreview(101, ref transformed, dir);
            Assert.Contains("Dear customer,", File.ReadAllText(transformed));

            form.Bounds = new Rectangle(10, 20, 700, 500);
            Assert.True(editor.closeEditor());
            // The file comes from the Closed handler that StartPlugin registers, which reads the
            // rectangle before the window goes.
            Assert.Equal("10,20,700,500", File.ReadAllText(Path.Combine(myFolder, "editorrects.txt")));
        }
    }
}
