/*
 * Unit tests for the form object model with no UI. They cover operator names, the element tree
 * (insert, move, copy, positions), question ID uniqueness, text with fields, and counting fields
 * used as answers. Each test builds a small tree of ElementForm, ElementGroup and ElementQuestion
 * and checks the parent links, child lists and counts the model keeps.
 */
using System.Collections.Generic;
using System.Linq;
using FormObjectClass;
using Xunit;

public class FormObjectClassTests
{
    /// <summary>
    /// The question's text and its QuestionID are both id.
    /// </summary>
    static ElementQuestion Question(string id) => new ElementQuestion(new StringWithFields(id)) { QuestionID = id };

    [Fact]
    public void GroupToggleOperatorsHaveTheirXmlNames()
    {
        var names = new[] { "<>", "=", "<", ">", "<=", ">=", "IN", "CONTAINS" };
        // Enum values 0 to 7 must map both ways to these XML names, in this order.
        for (int i = 0; i < names.Length; i++)
        {
            Assert.Equal(names[i], new GroupToggleOperator((GroupToggleOperatorTypes)i, "").XmlRepresentation);
            Assert.Equal((GroupToggleOperatorTypes)i, new GroupToggleOperator(names[i]).OpType);
        }
        // Parsing is case-sensitive: lowercase "in" is not recognised and yields MAX, and MAX is
        // written as an empty name.
        Assert.Equal(GroupToggleOperatorTypes.MAX, new GroupToggleOperator("in").OpType);
        Assert.Equal("", new GroupToggleOperator(GroupToggleOperatorTypes.MAX, "").XmlRepresentation);
    }

    [Fact]
    public void InsertAndMoveKeepParentLinksAndPositions()
    {
        var form = new ElementForm(0, new StringWithFields("f"));
        var group = new ElementGroup(new StringWithFields("g"));
        ElementQuestion a = Question("a"), b = Question("b");
        form.appendChild(group);
        // Out-of-range indexes are clamped. Index 7 appends after the group, and -2 puts b first,
        // giving b, group, a.
        form.insertChild(a, 7);
        form.insertChild(b, -2);

        Assert.Equal(new ElementBase[] { b, group, a }, form.Children);
        ElementBase.moveElement(a, group, 0);

        Assert.Same(group, a.Parent);
        Assert.Equal(new ElementBase[] { b, group }, form.Children);
        // Position lists the indexes down from the root: a is child 0 of the group, which is child
        // 1 of the form after the move. Level 2 means two steps below the form.
        Assert.Equal("0.1.0", a.Position);
        Assert.Equal(2, a.Level);
        Assert.True(ElementBase.IsPositionedBefore(b, a));
        // Moving b to index 1 of its own parent puts it after the group.
        ElementBase.moveElement(b, form, 1);
        Assert.Equal(new ElementBase[] { group, b }, form.Children);
    }

    [Fact]
    public void CopyElementInsertsADeepCopyWithUniqueIds()
    {
        var form = new ElementForm(0, new StringWithFields("f"));
        var group = new ElementGroup(new StringWithFields("g"));
        var question = Question("q");
        form.appendChild(question);
        form.appendChild(group);
        group.appendChild(Question("inner"));
        group.ToggleConditions.Add(new Condition { QuestionValue = question, TextValue = EditorConstants.TRUE });

        // The copy goes to index 0 of the form. Its children are new objects whose questions get
        // generated IDs, while the original keeps "inner".
        var copy = (ElementGroup)ElementBase.copyElement(group, form, 0);

        Assert.Same(copy, form.Children[0]);
        Assert.Same(form, copy.Parent);
        Assert.NotSame(group.Children[0], copy.Children[0]);
        Assert.Same(copy, copy.Children[0].Parent);
        Assert.NotEqual("inner", copy.Children[0].ID);
        Assert.True(((ElementQuestion)copy.Children[0]).GeneratedID);
        Assert.Equal("inner", group.Children[0].ID);
        Assert.Single(copy.ToggleConditions);
    }

    [Fact]
    public void RestoreIdUniquenessRenamesQuestionsAndRecordsTheOldIds()
    {
        var form = new ElementForm(0, new StringWithFields("f"));
        var twin = Question("same");
        form.appendChild(Question("same"));
        form.appendChild(twin);
        var changed = new Dictionary<string, ElementQuestion>();

        // The second "same" is renamed, and the dictionary maps the old ID to the renamed
        // question, so two distinct IDs are then found.
        twin.RestoreIDUniqueness(changed);

        Assert.NotEqual("same", twin.QuestionID);
        Assert.Same(twin, changed["same"]);
        var ids = new Dictionary<string, ElementQuestion>();
        form.RetrieveNamedQuestions(ref ids, null);
        Assert.Equal(2, ids.Count);
    }

    [Fact]
    public void StringWithFieldsShowsFieldsInBracketsAndSkipsBlankParts()
    {
        var set = new FieldSet(1, "Client", "", "P");
        set.addField(1, "Name", "", false);
        var text = new StringWithFields("Dear ");
        text.AddField(set.getField("Name"));
        // A whitespace-only part is kept by ToString and Strings, but NonEmptyElements counts only
        // "Dear " and the field.
        text.AddString("  ");

        Assert.Equal("Dear [Name]  ", text.ToString());
        Assert.True(text.ContainsFields());
        Assert.Equal(2, text.NonEmptyElements.Length);
        Assert.Equal(new[] { "Dear ", "  " }, text.Strings);
        Assert.False(new StringWithFields("x").ContainsFields());
    }

    [Fact]
    public void FormObjectCountsFieldsUsedAsAnswers()
    {
        var set = new FieldSet(1, "Client", "", "P");
        set.addField(1, "Name", "", false);
        var name = set.getField("Name");
        var fo = new FormObject(1, "f", "", "1") { formObject = new ElementForm(0, new StringWithFields("f")) };
        fo.formObject.appendChild(new ElementQuestion(new StringWithFields("First")) { Answer = name });
        var group = new ElementGroup(new StringWithFields("g"));
        group.appendChild(new ElementQuestion(new StringWithFields("Second")) { Answer = name });
        fo.formObject.appendChild(group);

        // Name answers two questions, one of them inside a group. It therefore counts as used
        // twice, and the report gives the field and both question texts joined by "; ".
        fo.fillUsedFields();
        string field = null, questions = null;

        Assert.True(fo.hasDoubleUsedFields(ref field, ref questions));
        Assert.Equal(new[] { "Name", "First; Second" }, new[] { field, questions });
        fo.removeUsedField(name);
        // Removing twice brings the count from 2 to 0.
        fo.removeUsedField(name);
        Assert.Equal(0u, fo.findNumberUsedField(name));
    }
}
