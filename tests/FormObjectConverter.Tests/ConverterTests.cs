/*
 * Tests XMLConverter and the classes around it. It covers writing a form tree to XML bytes and
 * reading it back, version numbers, and the smart-form mode that drops unsupported parts. It also
 * covers clipboard text with fields, the dialogs that ask for a replacement field or view,
 * textblock selection trees and the XSLT transforms to HTML. All tests share the field set Client
 * (Name, Age) and the view Letters with two textblocks, looked up case-insensitively, and most
 * start from SampleForm. When the converter opens a modal dialog, Answer uses a thread-pool timer
 * to find that form and act on it, so the blocked call can return.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using FormObjectClass;
using FormObjectConverter;
using Xunit;

public class ConverterTests
{
    readonly FieldSet client = new FieldSet(1, "Client", "client", "P");
    readonly Dictionary<string, FieldSet> fieldSets = new Dictionary<string, FieldSet>(StringComparer.OrdinalIgnoreCase);
    readonly Dictionary<string, FormObjectClass.View> views = new Dictionary<string, FormObjectClass.View>(StringComparer.OrdinalIgnoreCase);
    /// <summary>
    /// Created with "en" and no log callback; UnsupportedVersionIsReportedAndNothingLoaded builds
    /// its own converter with one.
    /// </summary>
    readonly XMLConverter converter = new XMLConverter("en", null);

    public ConverterTests()
    {
        client.addField(1, "Name", "name", false);
        client.addField(2, "Age", "age", false);
        fieldSets.Add("Client", client);
        var letters = new FormObjectClass.View(1, "Letters", "letters", "P");
        letters.addTextblock(new Textblock(1, "Intro", "Introduction", "P"));
        letters.addTextblock(new Textblock(2, "Outro", "Closing", "P"));
        views.Add("Letters", letters);
    }

    /// <summary>
    /// Each question is labelled "Label &lt;id&gt;", and its QuestionID is how the tests find it
    /// after reading.
    /// </summary>
    static ElementQuestion Question(string id, ElementQuestion.QuestionTypes type) =>
        new ElementQuestion(new StringWithFields("Label " + id)) { QuestionID = id, QuestionType = type };

    /// <summary>A form with a question of each type, a group with a hide and a toggle condition, and a text.</summary>
    ElementForm SampleForm()
    {
        var form = new ElementForm(0, new StringWithFields("My form"));
        var label = new StringWithFields("Hello ");
        label.AddField(client.getField("Name"));
        // The first question's text holds a field and its answer is the Name field, so reading
        // back must resolve both to the shared Field object.
        var text = Question("text", ElementQuestion.QuestionTypes.RmOpen);
        text.QuestionText = label;
        text.Answer = client.getField("Name");
        text.ValidationType = ElementQuestion.AnswerValidationTypes.REQUIRED;
        var yesNo = Question("yesno", ElementQuestion.QuestionTypes.YesNoQuestion);
        var choice = Question("choice", ElementQuestion.QuestionTypes.MULTIPLECHOICE);
        choice.Answers = new[] { new StringWithFields("red"), new StringWithFields("blue") };
        choice.Radiobuttons = true;
        var number = Question("number", ElementQuestion.QuestionTypes.Number);
        number.IntegralDigits = 3;
        var date = Question("date", ElementQuestion.QuestionTypes.Date);
        date.Date = true;
        date.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.External;
        date.DefaultAnswerExternal = "today";
        var time = Question("time", ElementQuestion.QuestionTypes.Time);
        time.Time = true;
        time.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Time;
        time.DefaultAnswerTime = new DateTime(2000, 1, 1, 14, 5, 0);
        var view = Question("view", ElementQuestion.QuestionTypes.View);
        view.View = views["Letters"];
        var block = Question("block", ElementQuestion.QuestionTypes.TextBlock);
        block.Text_Block = true;
        block.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.TB;
        block.SelObj = new SelectionObject(SelectionObject.SelectionTypes.FolderTBObjectNormal, "7", "Block", "Folder");
        foreach (var q in new[] { text, yesNo, choice, number, date, time, view, block }) form.appendChild(q);

        var group = new ElementGroup(new StringWithFields("Details"));
        group.GroupShowConditional = true;
        // Show condition: Age >= 18, using the r_geq operator.
        group.ShowConditions.Add(new Condition { ConditionType = "number", NumberValue = 18, Operand1 = client.getField("Age"),
            GroupToggleOperator = new GroupToggleOperator(GroupToggleOperatorTypes.r_geq, ">=") });
        group.GroupDynamicShow = true;
        // The toggle refers to the yes/no question by object, and after reading it must point at
        // the same object as the read question.
        var toggle = new Condition { QuestionValue = yesNo, TextValue = EditorConstants.TRUE, ToggleId = "yesno" };
        toggle.setGroup(ref group);
        toggle.addQuestionReference();
        group.ToggleConditions.Add(toggle);
        group.appendChild(new ElementText(new StringWithFields("Some text")));
        form.appendChild(group);
        return form;
    }

    /// <summary>Answers the first open form that matches, on its own thread, as a user would.</summary>
    static System.Threading.Timer Answer(Func<Form, bool> match, Action<Form> act)
    {
        // done is set once through Interlocked.Exchange, so only the first match is acted on even
        // if timer callbacks overlap. Later ticks keep scanning but do nothing.
        int done = 0;
        System.Threading.Timer timer = null;
        // Fires after 200 ms and then every 200 ms; callers dispose the returned timer with using,
        // which stops it once the converter call returns.
        timer = new System.Threading.Timer(_ =>
        {
            // OpenForms is copied to an array because forms may open or close while this pool
            // thread walks it.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
                if (f.IsHandleCreated && f.Visible && match(f) && Interlocked.Exchange(ref done, 1) == 0)
                    f.BeginInvoke(new Action(() => act(f)));
        }, null, 200, 200);
        return timer;
    }

    static void Choose(Form dialog, string item)
    {
        // Expects exactly one combo box. It selects the first item whose text contains item
        // (FindIndex gives -1 when none does) and then presses the dialog's only OK button.
        var combo = dialog.Controls.OfType<ComboBox>().Single();
        combo.SelectedIndex = combo.Items.Cast<object>().Select(o => o.ToString()).ToList().FindIndex(s => s.Contains(item));
        dialog.Controls.OfType<Button>().Single(b => b.DialogResult == DialogResult.OK).PerformClick();
    }

    [Fact]
    public void FormRoundTripKeepsEveryQuestionTypeGroupConditionsAndText()
    {
        // Written with both flags false and read with the shared sets and views. The final
        // assertion writes the result again and requires the same bytes, so nothing is lost or
        // reordered.
        byte[] xml = XMLConverter.FormObject2XMLByteArray(SampleForm(), false, false);
        ElementForm read = converter.XMLByteArray2FormObject(xml, fieldSets, views, false);

        Assert.NotNull(read);
        // Keyed by QuestionID, so a duplicate ID after reading would throw here.
        var questions = read.Children.OfType<ElementQuestion>().ToDictionary(q => q.QuestionID);
        Assert.Equal("Hello [Name]", questions["text"].QuestionText.ToString());
        Assert.Same(client.getField("Name"), questions["text"].Answer);
        Assert.Equal(ElementQuestion.AnswerValidationTypes.REQUIRED, questions["text"].ValidationType);
        Assert.Equal(ElementQuestion.QuestionTypes.YesNoQuestion, questions["yesno"].QuestionType);
        Assert.Equal(new[] { "red", "blue" }, questions["choice"].Answers.Select(a => a.ToString()));
        Assert.Equal(ElementQuestion.QuestionTypes.Number, questions["number"].QuestionType);
        Assert.Equal("today", questions["date"].DefaultAnswerExternal);
        Assert.Equal(14, questions["time"].DefaultAnswerTime.Hour);
        Assert.Same(views["Letters"], questions["view"].View);
        Assert.Equal("7", questions["block"].SelObj.Id);
        var group = read.Children.OfType<ElementGroup>().Single();
        Assert.Equal(GroupToggleOperatorTypes.r_geq, group.ShowConditions.Single().GroupToggleOperator.OpType);
        Assert.Same(questions["yesno"], group.ToggleConditions.Single().QuestionValue);
        Assert.Equal("Some text", ((ElementText)group.Children.Single()).Text.ToString());
        Assert.Equal(xml, XMLConverter.FormObject2XMLByteArray(read, false, false));
    }

    [Fact]
    public void VersionFollowsTheNewestFeatureAndTimeIsWrittenInvariant()
    {
        var form = new ElementForm(0, new StringWithFields("f"));
        var time = Question("t", ElementQuestion.QuestionTypes.Time);
        time.Time = true;
        time.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Time;
        time.DefaultAnswerTime = new DateTime(2000, 1, 1, 9, 30, 0);
        form.appendChild(time);
        var culture = Thread.CurrentThread.CurrentCulture;
        // A non-invariant culture exposes any culture-dependent time formatting: the XML must
        // still hold 09:30 and read back 30 minutes. The finally block restores the culture for
        // later tests.
        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fi-FI");
        try
        {
            string xml = Encoding.UTF8.GetString(XMLConverter.FormObject2XMLByteArray(form, false, false));
            // A default answer time gives version 1.6.
            Assert.Equal("1.6", XMLConverter.determineVersionNumber(form, false));
            Assert.Contains(">09:30<", xml);
            var read = converter.XMLByteArray2FormObject(Encoding.UTF8.GetBytes(xml), fieldSets, views, false);
            Assert.Equal(30, ((ElementQuestion)read.Children[0]).DefaultAnswerTime.Minute);
        }
        finally { Thread.CurrentThread.CurrentCulture = culture; }
    }

    [Fact]
    public void SmartFormIsWrittenWithItsOwnVersionAndLoadsWithoutReadOnlyAndConditions()
    {
        var form = SampleForm();
        ((ElementQuestion)form.Children[1]).ReadOnly = true;
        var plain = new ElementForm(0, new StringWithFields("f"));
        plain.appendChild(Question("q", ElementQuestion.QuestionTypes.RmOpen));
        // A plain form gives 1.3, or 1.8 when treated as a smart form.
        Assert.Equal(new[] { "1.3", "1.8" }, new[] { XMLConverter.determineVersionNumber(plain, false), XMLConverter.determineVersionNumber(plain, true) });

        // Written and read with the smart-form flag set, so ReadOnly, dynamic show and show
        // conditions come back cleared.
        ElementForm read = converter.XMLByteArray2FormObject(XMLConverter.FormObject2XMLByteArray(form, false, true), fieldSets, views, true);

        Assert.False(((ElementQuestion)read.Children[1]).ReadOnly);
        var group = read.Children.OfType<ElementGroup>().Single();
        Assert.False(group.GroupDynamicShow);
        Assert.Empty(group.ShowConditions);
    }

    [Fact]
    public void PasteIntoASmartFormDropsViewQuestionsAndKeepsGroupsWithoutConditions()
    {
        var doc = new XmlDocument();
        doc.LoadXml(Encoding.UTF8.GetString(XMLConverter.FormObject2XMLByteArray(SampleForm(), false, false)));
        // Cuts one element's XML out of the written form so it can be read on its own, as a paste.
        Func<string, byte[]> element = xpath => Encoding.UTF8.GetBytes(doc.SelectSingleNode(xpath).OuterXml);
        var invalid = new Dictionary<ElementBase, ErrorData>();

        // The view question is dropped, leaving an empty list, while the group is kept without its
        // conditions. Each removal is recorded in invalid, in this order.
        var view = converter.XMLByteArray2Object(element("/form/element[attribute[@type='view']]"), fieldSets, views, true, null, invalid);
        var group = converter.XMLByteArray2Object(element("/form/element[@type='group']"), fieldSets, views, true, null, invalid);

        Assert.Empty(view);
        Assert.False(((ElementGroup)group.Single()).GroupDynamicShow);
        Assert.Equal(new[] { ErrorData.ErrorCodeType.UnsupportedQFormData, ErrorData.ErrorCodeType.RemovedCondition }, invalid.Values.Select(e => e.ErrorCode).ToArray());
    }

    [Fact]
    public void TextWithFieldsGoesToTheClipboardAndBack()
    {
        var swf = new StringWithFields("Dear ");
        swf.AddField(client.getField("Name"));
        byte[] clip = XMLConverter.StringWithFields2XMLByteArray(swf);
        // The bytes pass through the system clipboard under a custom format name and come back as
        // a byte array.
        Clipboard.SetData("StringWithFields", clip);

        var back = converter.XMLByteArray2StringWithFields((byte[])Clipboard.GetData("StringWithFields"), fieldSets);

        Assert.Equal("Dear [Name]", back.ToString());
        Assert.Same(client.getField("Name"), back.Fields.Single());
    }

    [Fact]
    public void MissingFieldIsReplacedByTheOneTheUserChooses()
    {
        var swf = new StringWithFields();
        // The field Gone belongs to a separate FieldSet object that the shared Client set does not
        // match, so reading it brings up the choose-a-field dialog.
        swf.AddField(new Field(9, "Gone", new FieldSet(2, "Client", "", "P"), "", false));
        byte[] clip = XMLConverter.StringWithFields2XMLByteArray(swf);

        StringWithFields back;
        // The dialog is found as the open form holding a combo box, and Age is picked, so the read
        // text holds the shared Age field.
        using (Answer(f => f.Controls.OfType<ComboBox>().Any(), f => Choose(f, "Age")))
            back = converter.XMLByteArray2StringWithFields(clip, fieldSets);

        Assert.Same(client.getField("Age"), back.Fields.Single());
    }

    [Fact]
    public void MissingViewIsReplacedByTheOneTheUserChooses()
    {
        var form = new ElementForm(0, new StringWithFields("f"));
        var q = Question("v", ElementQuestion.QuestionTypes.View);
        q.View = new FormObjectClass.View(5, "Old", "", "P");
        form.appendChild(q);
        byte[] xml = XMLConverter.FormObject2XMLByteArray(form, false, false);

        ElementForm read;
        string question = null;
        // Also keeps the last label's text, which holds the dialog's question about the missing
        // view.
        using (Answer(f => f.Controls.OfType<ComboBox>().Any(), f => { question = f.Controls.OfType<Label>().Last().Text; Choose(f, "Letters"); }))
            read = converter.XMLByteArray2FormObject(xml, fieldSets, views, false);

        Assert.Equal("The view 'Old' was not found.", question);
        Assert.Same(views["Letters"], ((ElementQuestion)read.Children[0]).View);
        // Replacing the view marks the read form as changed.
        Assert.True(read.AmChanged);
    }

    [Fact]
    public void UnsupportedVersionIsReportedAndNothingLoaded()
    {
        var log = new List<string>();
        string title = null;
        ElementForm read;
        // Any open form is taken to be the converter's message box: its title is kept and it is
        // closed.
        using (Answer(f => true, f => { title = f.Text; f.Close(); }))
            read = new XMLConverter("en", log.Add).XMLByteArray2FormObject(Encoding.UTF8.GetBytes("<form version=\"9.0\"/>"), fieldSets, views, false);

        Assert.Null(read);
        Assert.Equal("Conversion", title);
        Assert.Contains(log, l => l.Contains("version is not supported"));
    }

    [Fact]
    public void TextblockSelectionTreeUsesTypesAsImageIndexes()
    {
        string tb = "<textblocks><folder name=\"F\" id=\"1\"><object name=\"Plain\" id=\"2\"/><object name=\"Rich\" id=\"3\" rich=\"true\"/></folder></textblocks>";

        TreeNodeCollection nodes = converter.ReadTextblockSelection(Encoding.UTF8.GetBytes(tb));

        TreeNode folder = nodes[0], plain = folder.Nodes[0], rich = folder.Nodes[1];
        // The folder's tag type is NotHandled, but its image index is FolderTBTextOnly. Image
        // indexes are SelectionTypes values cast to int, and a rich object uses 3 when normal and
        // 4 when selected.
        Assert.Equal(SelectionObject.SelectionTypes.NotHandled, ((SelectionObject)folder.Tag).SelectionType);
        Assert.Equal((int)SelectionObject.SelectionTypes.FolderTBTextOnly, folder.ImageIndex);
        Assert.Equal(SelectionObject.SelectionTypes.FolderTBObjectNormal, ((SelectionObject)plain.Tag).SelectionType);
        Assert.Equal(SelectionObject.SelectionTypes.RichText, ((SelectionObject)rich.Tag).SelectionType);
        Assert.Equal(new[] { 3, 4 }, new[] { rich.ImageIndex, rich.SelectedImageIndex });
        Assert.Equal("3", ((SelectionObject)rich.Tag).Id);
    }

    [Fact]
    public void TextblockXmlBecomesHtml()
    {
        var html = new MemoryStream();

        // Backslashes in the resource path become forward slashes in the image src, and the tbk
        // name becomes the page title.
        converter.TransformXMLtoHTML(Encoding.UTF8.GetBytes("<tbk name=\"Intro\"><paragraph>Dear client,</paragraph><image src=\"logo.png\"/></tbk>"), @"C:\res\formeditor", html);

        string page = Encoding.UTF8.GetString(html.ToArray());
        Assert.Contains("<title>Intro</title>", page);
        Assert.Contains("<div class=\"paragraph\">Dear client,</div>", page);
        Assert.Contains("src=\"C:/res/formeditor/logo.png\"", page);
    }

    [Fact]
    public void FormPreviewShowsQuestionsParagraphsAndToggles()
    {
        var fo = new FormObject(1, "f", "", "1");
        fo.setFieldSets(fieldSets);
        fo.setViews(views);
        // The Resources/formeditor folder under the base directory, with a trailing slash; the
        // stylesheet link and the script file are expected there.
        string res = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "formeditor") + "/";
        var html = new MemoryStream();

        // The meta info carries the form object's field sets and views, and the output shows the
        // field as [Client.Name] and the textblock as an option.
        bool ok = new XSLTTransformerClass(res, MetaInfoCreator.createMetainfo(fo))
            .TransformXML2HTML(new MemoryStream(XMLConverter.FormObject2XMLByteArray(SampleForm(), false, false)), html);

        string page = Encoding.UTF8.GetString(html.ToArray());
        Assert.True(ok);
        Assert.Contains(">Hello [Client.Name]</label>", page);
        Assert.Contains("type=\"radio\" name=\"q2\" value=\"red\"", page);
        // The date question's External default "today" is rendered as today's date in yyyy-MM-dd
        // form.
        Assert.Contains("value=\"" + DateTime.Today.ToString("yyyy-MM-dd") + "\"", page);
        Assert.Contains("<option value=\"@SW50cm8=\">Introduction</option>", page);
        // In the output the yes/no question is q1 and the choice is q2; the group's toggle becomes
        // a data-relevant test on q1.
        Assert.Contains("data-relevant=\"(../q1 = 'true')\"", page);
        Assert.Contains("<th>Available paragraphs</th>", page);
        Assert.Contains(res + "css/questions.css", page);
        Assert.True(File.Exists(res + "support/javascript/common.js"));
    }

    [Fact]
    public void PreviewUsesTheOverrideStylesheetInTheResourcesFolder()
    {
        string res = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/";
        Directory.CreateDirectory(res + "xslt");
        // A stylesheet at xslt/interact.xsl in the resources folder replaces the built-in one, and
        // this one only writes "custom".
        File.WriteAllText(res + "xslt/interact.xsl", "<xsl:stylesheet version=\"1.0\" xmlns:xsl=\"http://www.w3.org/1999/XSL/Transform\"><xsl:output method=\"text\"/><xsl:template match=\"/\">custom</xsl:template></xsl:stylesheet>");
        var html = new MemoryStream();

        new XSLTTransformerClass(res, null).TransformXML2HTML(new MemoryStream(XMLConverter.FormObject2XMLByteArray(SampleForm(), false, false)), html);

        // TrimStart drops a UTF-8 byte order mark that the output may begin with.
        Assert.Equal("custom", Encoding.UTF8.GetString(html.ToArray()).TrimStart('\uFEFF'));
        Directory.Delete(res, true);
    }

    [Fact]
    public void AnalyserListsUsedFieldsAndViews()
    {
        var fo = new FormObject(1, "f", "", "1");
        fo.setFieldSets(fieldSets);
        fo.setViews(views);
        string fields = "", usedViews = "";

        // Field ids come back joined by ";" with one entry per use, Name (1) and Age (2), and the
        // view list holds the Letters view's id 1.
        bool ok = FormObjectAnalyser.GetFieldsListFromFormObject(XMLConverter.FormObject2XMLByteArray(SampleForm(), false, false), fo, ref fields, ref usedViews);

        Assert.True(ok);
        Assert.Equal("1;1;2", fields);
        Assert.Equal("1", usedViews);
    }
}
