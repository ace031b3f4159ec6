/*
 * Integration tests for the XML converter: saving and reloading a definition tree, converting or
 * refusing old file versions, reading selection XML into Windows Forms tree nodes, validating a
 * tree against those selections, and rendering a text block to HTML. Each test builds one
 * converter whose callback collects every log line, and several asserts check that a given
 * resource message reached that log. Calls that show a dialog run inside ClosingMessageBoxes,
 * which closes the dialogs and returns their captions, so these tests also check how many dialogs
 * appeared. Some later calls rely on selections read earlier in the same test, such as field ids
 * that are resolved after ReadFieldSelection.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using ProductDefinitionObjectClass;
using ProductDefinitionObjectConverter;
using Xunit;

namespace ProductDefinitionObjectConverter.Tests
{
    public class ConverterJobsTests
    {
        /// <summary>
        /// Caption that each of the converter's dialogs is expected to carry.
        /// </summary>
        private const string Caption = "Content Wizard Editor";
        /// <summary>
        /// Filled by the converter's logging callback. xUnit creates a new instance of the class
        /// for each test, so each test starts with an empty log.
        /// </summary>
        private readonly List<string> log = new List<string>();
        private readonly XMLConverter converter;

        public ConverterJobsTests()
        {
            // Every log line the converter emits is appended to log through this callback.
            converter = new XMLConverter("en", line => log.Add(line), null);
        }

        private static byte[] Bytes(string xml) { return Encoding.UTF8.GetBytes(xml); }

        private static string Text(string key)
        {
            // Looks up the expected message in the converter assembly's own resources, so the log
            // checks follow the resource text. The non-empty check keeps a missing key from making
            // those checks meaningless.
            string text = new ResourceManager("ProductDefinitionObjectConverter.Properties.Resources", typeof(XMLConverter).Assembly).GetString(key);
            Assert.False(string.IsNullOrEmpty(text));
            return text;
        }

        /// <summary>Runs the action and closes every message box it opens; returns their captions.</summary>
        private static List<string> ClosingMessageBoxes(Action action)
        {
            var captions = new List<string>();
            // A Windows Forms timer raises Tick through the message loop, which a modal dialog
            // keeps running, so the handler can run while the action is blocked on a dialog.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // OpenForms is copied to an array first, because closing a form removes it
                    // from that collection while the loop is still running.
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        captions.Add(form.Text);
                        form.Close();
                    }
                };
                timer.Start();
                action();
            }
            return captions;
        }

        private static SelectionObject Field(string name, string id, string path)
        {
            // Field selection with an empty second argument, followed by id, name and path, the
            // same values the field selection XML below uses for its objects.
            return new SelectionObject(SelectionObject.SelectionTypes.FIELD, "", id, name, path);
        }

        private static Condition FieldCondition(SelectionObject field, string text)
        {
            // Text condition on a field: type 0 with TextValue set, unlike the numeric condition
            // built below with type 1 and NumberValue.
            return new Condition { ConditionType = 0, ValueField = 0, TextValue = text, Operand1 = field };
        }

        [Fact]
        public void SaveAndLoad_KeepSectionsGroupsReferencesViewsRepeatingGroupsAndConditions()
        {
            var root = new ElementProductDefinition(0, "pd") { QForm = "Intake", QFormPath = "Forms", DisplayName = "Letter" };
            var section = new ElementSection("Intro") { QForm = "F1", QFormId = "q1", QFormPath = "Forms", AnswerField = "Person.Name" };
            var view = new ElementView("Summary") { ViewId = "v1", ViewPath = "Views", Filter = "active" };
            view.UseCondition = true;
            view.ShowHide = 1;
            view.ConditionAnd = false;
            view.ConditionList.Add(FieldCondition(Field("Name", "f1", "Person"), "Smith"));
            view.ConditionList.Add(new Condition { ConditionType = 1, NumberValue = 12.5m, Operand1 = Field("Age", "f2", "Person"),
                GroupToggleOperator = new GroupToggleOperator(GroupToggleOperatorTypes.GREATER_EQUAL, ">=") });
            // ONELESS and NOLIMIT come back as 1 and -1 after the round trip, as the asserts below
            // check.
            var group = new ElementGroup("Choices") { grpType = ElementGroup.GroupType.TEXTBLOCKS, Mandatory = false,
                MinItems = (int)ElementGroup.SelectionLess.ONELESS, MaxItems = (int)ElementGroup.SelectionMax.NOLIMIT };
            group.appendChild(new ElementTBReference("Plain") { TextblockReferenceId = "t1", TextblockReferencePath = "TB", Mandatory = false, DefaultSelect = true });
            group.appendChild(new ElementTBReference("Rich") { TextblockReferenceId = "t2", Rich = true, Editable = true });
            group.appendChild(view);
            section.appendChild(group);
            // Repeating group over the Items member under the path Contract., typed as an array of
            // records.
            var list = new ElementRepeatingGrp("Items", "Contract.", "r1", ElementRepeatingGrp.ditype.ARRAY_RECORD);
            list.appendChild(new ElementTBReference("Line"));
            root.appendChild(section);
            root.appendChild(list);

            // Data input XML is handed in although none was read: the elements must still be written.
            byte[] xml = converter.ProductDefinitionObject2XMLByteArray(root, new byte[] { 0 });
            // Reading back the bytes just written must give an unchanged tree, so AmChanged is
            // expected to be false.
            ElementProductDefinition back = converter.XMLByteArray2ProductDefinitionObject(xml, "pd", false);

            Assert.NotNull(back);
            Assert.False(back.AmChanged);
            Assert.Equal(new[] { "Intake", "Forms", "Letter" }, new[] { back.QForm, back.QFormPath, back.DisplayName });
            Assert.Equal(2, back.Children.Length);
            var s = Assert.IsType<ElementSection>(back.Children[0]);
            // SectionID is compared with the original's, so the id must be written and read back
            // rather than created anew.
            Assert.Equal(new[] { "Intro", "F1", "q1", "Person.Name", section.SectionID },
                new[] { s.SectionTitle, s.QForm, s.QFormId, s.AnswerField, s.SectionID });
            var g = Assert.IsType<ElementGroup>(s.Children[0]);
            // The view is the group's third child, after the two text block references.
            var v = Assert.IsType<ElementView>(g.Children[2]);
            Assert.Equal(new[] { "Summary", "v1", "Views", "active" }, new[] { v.ViewTitle, v.ViewId, v.ViewPath, v.Filter });
            Assert.True(v.UseCondition);
            Assert.Equal(1, v.ShowHide);
            Assert.False(v.ConditionAnd);
            Assert.Equal(2, v.ConditionList.Count);
            Assert.Equal("Smith", v.ConditionList[0].TextValue);
            Assert.Equal("f1", v.ConditionList[0].Operand1.Id);
            Assert.Equal(12.5m, v.ConditionList[1].NumberValue);
            Assert.Equal(GroupToggleOperatorTypes.GREATER_EQUAL, v.ConditionList[1].GroupToggleOperator.OpType);
            Assert.Equal(ElementGroup.GroupType.TEXTBLOCKS, g.grpType);
            Assert.Equal(1, g.MinItems);
            Assert.Equal(-1, g.MaxItems);
            Assert.False(g.Mandatory);
            var plain = Assert.IsType<ElementTBReference>(g.Children[0]);
            var rich = Assert.IsType<ElementTBReference>(g.Children[1]);
            Assert.Equal(new object[] { "Plain", "t1", "TB", true, false }, new object[] { plain.TextblockReference, plain.TextblockReferenceId, plain.TextblockReferencePath, plain.DefaultSelect, plain.Rich });
            Assert.True(rich.Rich);
            Assert.True(rich.Editable);
            var l = Assert.IsType<ElementRepeatingGrp>(back.Children[1]);
            Assert.Equal(ElementRepeatingGrp.ditype.ARRAY_RECORD, l.DataInputMemberType);
            Assert.Equal(new[] { "Items", "Contract.", "r1" }, new[] { l.DataInputName, l.DataInputPath, l.DataInputMemberId });
            Assert.Equal("Line", ((ElementTBReference)l.Children[0]).TextblockReference);
        }

        [Fact]
        public void Load_ConvertsVersion10_AndRefusesUnknownVersion()
        {
            // A version 1.0 file with one mandatory section, two optional sections (one selected
            // by default) and an optional text block; its properties carry a qformid.
            string old = "<ContentWizard version='1.0'><properties qform='F' qformid='x' qformpath='P'/>"
                + "<element name='Intro' elementtype='section'><properties criterium='Mandatory'/></element>"
                + "<element name='A' elementtype='section'><properties criterium='Optional'/></element>"
                + "<element name='B' elementtype='section'><properties criterium='DefaultSelect'/></element>"
                + "<element name='T' elementtype='textblock'><properties criterium='Optional' path='tb'/></element>"
                + "</ContentWizard>";
            ElementProductDefinition converted = null;
            // Conversion shows exactly one dialog and logs the conversion message.
            Assert.Equal(new[] { Caption }, ClosingMessageBoxes(() => converted = converter.XMLByteArray2ProductDefinitionObject(Bytes(old), "old", false)));
            Assert.Contains(Text("MSG_CONVERT_CONTENTWIZARD"), log);
            // The converted tree is marked as changed, and the old qformid is dropped.
            Assert.True(converted.AmChanged);
            Assert.Equal("", converted.QFormId);
            // The mandatory section stays at the top level. The optional sections are gathered
            // into a sections group named Selection1, and the optional text block into a text
            // block group named Selection2.
            Assert.Equal(new[] { "Intro", "Selection1", "Selection2" }, converted.Children.Select(c => c.Name));
            var sections = (ElementGroup)converted.Children[1];
            Assert.Equal(ElementGroup.GroupType.SECTIONS, sections.grpType);
            Assert.Equal(new[] { "A", "B" }, sections.Children.Select(c => c.Name));
            Assert.True(((ElementSection)sections.Children[1]).DefaultSelect);
            Assert.Equal(ElementGroup.GroupType.TEXTBLOCKS, ((ElementGroup)converted.Children[2]).grpType);

            // Starting from a non-null value lets the null check prove that the refusing call
            // returned null.
            ElementProductDefinition refused = converted;
            Assert.Equal(new[] { Caption }, ClosingMessageBoxes(() => refused = converter.XMLByteArray2ProductDefinitionObject(Bytes("<ContentWizard version='9.9'/>"), "new", false)));
            Assert.Null(refused);
            Assert.Contains(Text("MSG_UNSUPPORTED_VERSION"), log);
        }

        /// <summary>
        /// Field selection: a folder Main holding fieldset Person with fields f1 and f2, plus a
        /// top-level fieldset Case holding f9.
        /// </summary>
        private const string Fields = "<fields><folder name='Main'><fieldset name='Person'>"
            + "<object name='Name' id='f1' path='Person'/><object name='Age' id='f2' path='Person'/></fieldset></folder>"
            + "<fieldset name='Case'><object name='Code' id='f9' path='Case'/></fieldset></fields>";

        /// <summary>
        /// Data input backbone whose root structure s1 has one member of each kind: fieldset,
        /// record, array of records and array of fieldsets. Address (s2) is the record structure.
        /// </summary>
        private const string DataInput = "<ds:backbone xmlns:ds='urn:RecordInterface' version='1.1'>"
            + "<ds:structure name='Contract' id='s1'>"
            + "<ds:member name='Person' type='FIELDSET' fieldset-type='Person'/>"
            + "<ds:member name='Address' type='RECORD' record-id='s2'/>"
            + "<ds:member name='Items' type='ARRAY'><ds:element type='RECORD' record-id='s2'/></ds:member>"
            + "<ds:member name='Lines' type='ARRAY'><ds:element type='FIELDSET' fieldset-type='Person'/></ds:member>"
            + "</ds:structure><ds:structure name='Address' id='s2'/><ds:root-node structure-id='s1'/></ds:backbone>";

        [Fact]
        public void Selections_FieldsAndDataInput_AreReadIntoTrees()
        {
            TreeNodeCollection tbs = converter.ReadTextblockSelection(Bytes(
                "<textblocks><folder name='Letters'><object name='Intro' id='t1' path='Letters'/><object name='Logo' id='t2' rich='true'/></folder></textblocks>"));
            TreeNode folder = tbs[0];
            Assert.Equal(SelectionObject.SelectionTypes.NOSELECTIONTYPE, ((SelectionObject)folder.Tag).SelectionType);
            // A folder node has no selection type in its tag, but it uses the folder image.
            Assert.Equal((int)SelectionObject.SelectionTypes.SECTIONTB_FOLDER, folder.ImageIndex);
            Assert.Equal(SelectionObject.SelectionTypes.TEXTBLOCK, ((SelectionObject)folder.Nodes[0].Tag).SelectionType);
            // rich='true' turns a text block into TEXTBLOCK_RICH.
            Assert.Equal(SelectionObject.SelectionTypes.TEXTBLOCK_RICH, ((SelectionObject)folder.Nodes[1].Tag).SelectionType);

            TreeNodeCollection qforms = converter.ReadQFormSelection(Bytes("<qforms><object name='F1' id='q1'/></qforms>"));
            // The q-form list starts with a (None) entry, whose text ends in a space, before the
            // forms read from the XML. That entry is a QFORM entry too.
            Assert.Equal(new[] { "(None) ", "F1" }, qforms.Cast<TreeNode>().Select(n => n.Text));
            Assert.All(qforms.Cast<TreeNode>(), n => Assert.Equal(SelectionObject.SelectionTypes.QFORM, ((SelectionObject)n.Tag).SelectionType));
            TreeNodeCollection views = converter.ReadViewSelection(Bytes("<views><folder name='V'><object name='Summary' id='v1'/></folder></views>"));
            Assert.Equal(SelectionObject.SelectionTypes.VIEW, ((SelectionObject)views[0].Nodes[0].Tag).SelectionType);

            // Fields in a top-level fieldset are fields like those in folders.
            TreeNodeCollection fields = converter.ReadFieldSelection(Bytes(Fields));
            // fields[1] is the top-level Case fieldset. fields[0].Nodes[0] is the Person fieldset
            // inside Main, and its second node is Age.
            TreeNode code = fields[1].Nodes[0];
            Assert.Equal(SelectionObject.SelectionTypes.FIELD, ((SelectionObject)code.Tag).SelectionType);
            Assert.Equal((int)SelectionObject.SelectionTypes.FIELD, code.ImageIndex);
            Assert.Equal(SelectionObject.SelectionTypes.FIELD, ((SelectionObject)fields[0].Nodes[0].Nodes[1].Tag).SelectionType);

            string rootId;
            // Both string arguments are empty here; the root structure id comes back through
            // rootId.
            TreeNodeCollection data = converter.ReadDataInput(Bytes(DataInput), "", "", out rootId);
            Assert.Equal("s1", rootId);
            // The fieldset member Person gives no node. Only the record member and the two array
            // members do, each tagged with a repeating group of the matching type.
            Assert.Equal(new[] { "Address", "Items", "Lines" }, data.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { ElementRepeatingGrp.ditype.RECORD, ElementRepeatingGrp.ditype.ARRAY_RECORD, ElementRepeatingGrp.ditype.ARRAY_FIELDSET },
                data.Cast<TreeNode>().Select(n => ((ElementRepeatingGrp)n.Tag).DataInputMemberType).ToArray());
            // The lookup takes a fieldset.field path and resolves it against the fields read by
            // ReadFieldSelection above.
            Assert.Equal("f2", converter.getFieldId("Person.Age"));

            // A group's answer field gets its id when read, as sections and text block references do.
            ElementProductDefinition pd = converter.XMLByteArray2ProductDefinitionObject(Bytes(
                "<ContentWizard version='1.8' valid='true'><properties itemid='cw'/>"
                + "<element name='G' elementtype='group'><properties itemid='g' answerfield='Person.Name'/><select grouptype='sections'/></element>"
                + "</ContentWizard>"), "pd", true);
            // The id comes from the field selection read earlier in this test.
            Assert.Equal("f1", pd.Children[0].AnswerFieldId);

            // Malformed selection XML is reported and gives no tree.
            TreeNodeCollection broken = tbs;
            Assert.Equal(new[] { Caption }, ClosingMessageBoxes(() => broken = converter.ReadViewSelection(Bytes("<views>"))));
            // broken starts as a real collection, so the null check proves that the failed read
            // returned null.
            Assert.Null(broken);
            // The log line is the resource message followed by ': ' and further text.
            Assert.Contains(log, l => l.StartsWith(Text("MSG_UNEXPECTED_ERROR_LOADING") + ": "));
        }

        [Fact]
        public void Validate_FlagsMissingComponents_RepairsChangedOnes_AndCountsEveryCondition()
        {
            TreeNodeCollection qforms = converter.ReadQFormSelection(Bytes("<qforms><object name='F1' id='q-new' path='Forms'/></qforms>"));
            TreeNodeCollection tbs = converter.ReadTextblockSelection(Bytes("<textblocks><object name='Intro' id='t1' path='TB'/></textblocks>"));
            TreeNodeCollection views = converter.ReadViewSelection(Bytes("<views><object name='Summary' id='v1' path='Views'/></views>"));
            TreeNodeCollection fields = converter.ReadFieldSelection(Bytes(Fields));

            // The root starts invalid, so the test can see validation keep that flag and later
            // clear it.
            var root = new ElementProductDefinition(0, "pd") { InValid = true };
            // The stored q-form id differs from the id that the selection lists for F1 under the
            // same path.
            var section = new ElementSection("S") { QForm = "F1", QFormId = "q-old", QFormPath = "Forms" };
            var missingView = new ElementView("Gone") { ViewPath = "Views" };
            var tb = new ElementTBReference("Intro") { TextblockReferenceId = "t1", TextblockReferencePath = "TB", UseCondition = true };
            // The first condition names a field that is absent from the selection; the second
            // matches Case.Code (f9).
            tb.ConditionList.Add(FieldCondition(Field("Nope", "x", "Nowhere"), "a"));
            tb.ConditionList.Add(FieldCondition(Field("Code", "f9", "Case"), "b"));
            root.appendChild(section);
            section.appendChild(missingView);
            section.appendChild(tb);

            // This failing call is not wrapped in ClosingMessageBoxes, so it is expected to open
            // no dialog.
            Assert.False(converter.ValidateProductDefinition(root, qforms, tbs, views, fields, false));
            Assert.Equal("q-new", section.QFormId);          // same name and path: repaired
            Assert.Equal(ElementBase.ErrorStates.OK, section.ErrorState);
            Assert.True(root.AmChanged);
            Assert.Equal(7, missingView.ErrorState);            // nothing matches
            // The unknown field is reported as a condition error on the reference.
            Assert.True(tb.HasConditionErrors());
            bool changed = false;
            // Validating the reference on its own must not give the error state that the missing
            // view got.
            Assert.NotEqual(7, converter.ValidateElement(tb, qforms, tbs, views, fields, false, ref changed));
            Assert.True(root.InValid);

            // With the mistakes gone the definition is valid again, and the user is told.
            section.removeChild(missingView);
            tb.ConditionList.RemoveAt(0);
            bool valid = false;
            // With no errors left, validation passes, shows one dialog and clears InValid.
            Assert.Equal(new[] { Caption }, ClosingMessageBoxes(() => valid = converter.ValidateProductDefinition(root, qforms, tbs, views, fields, false)));
            Assert.True(valid);
            Assert.False(root.InValid);
        }

        [Fact]
        public void TransformXMLtoHTML_RendersTextBlockWithPicturesFromResources()
        {
            var html = new MemoryStream();
            // Picture sources are resolved against the resource folder given as the second
            // argument.
            converter.TransformXMLtoHTML(Bytes("<tbk name='Intro'><p>Dear customer</p><picture src='logo.png'/></tbk>"), @"C:\res", html);
            string text = Encoding.UTF8.GetString(html.ToArray());
            Assert.Contains("<title>Intro</title>", text);
            Assert.Contains("Dear customer", text);
            // The backslashes of the resource folder become forward slashes in the src attribute.
            Assert.Contains("src=\"C:/res/logo.png\"", text);
        }
    }
}
