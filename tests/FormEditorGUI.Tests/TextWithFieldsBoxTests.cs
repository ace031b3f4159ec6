/*
 * Checks that a TextWithFieldsBox, hosted in a shown form on an STA thread, inserts the field
 * chosen from its context menu at the caret.
 */
using System.Windows.Forms;
using Xunit;

namespace FormEditorGUI.Tests
{
    public class TextWithFieldsBoxTests
    {
        /// <summary>The box's context menu inserts a field of its field sets at the caret.</summary>
        [Fact]
        public void ContextMenu_InsertsField()
        {
            Ui.Run(() =>
            {
                Fixture fx = new Fixture();
                Form host = new Form();
                TextWithFieldsBox box = new TextWithFieldsBox();
                host.Controls.Add(box);
                // The box gets the fixture's field sets, so its last context-menu item should be
                // the submenu for the only set, Customer.
                box.Initialize(fx.Fo.FieldSets);
                host.Show();
                box.Text = "from ";
                // The caret goes to the end, so City lands after "from " and the text reads "from
                // [City]".
                box.SelectionStart = box.TextLength;
                MenuItem insertFrom = box.ContextMenu.MenuItems[box.ContextMenu.MenuItems.Count - 1];
                Assert.Equal("Insert field from Customer", insertFrom.Text);
                foreach (MenuItem item in insertFrom.MenuItems)
                    if (item.Tag == fx.City) item.PerformClick();
                Assert.Equal(new[] { fx.City }, box.GetContentsAsStringWithFields().Fields);
                Assert.Equal("from [City]", box.GetContentsAsStringWithFields().ToString());
                host.Close();
            });
        }
    }
}
