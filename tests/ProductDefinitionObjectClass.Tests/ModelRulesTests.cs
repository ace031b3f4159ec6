/*
 * Tests for the model classes: how a group limits default selections, how tree edits keep parent,
 * level and position values, how a toggle operator converts to and from its XML text, and how
 * broken condition operands are repaired. Each test builds its own small element tree in memory,
 * so no state is shared between tests.
 */
using ProductDefinitionObjectClass;
using Xunit;

namespace ProductDefinitionObjectClass.Tests
{
    public class ModelRulesTests
    {
        /// <summary>
        /// Builds a non-mandatory section with a preset default selection, so a test can see which
        /// optional children a reset keeps or clears.
        /// </summary>
        private static ElementSection Optional(string title, bool selected)
        {
            return new ElementSection(title) { Mandatory = false, DefaultSelect = selected };
        }

        [Fact]
        public void ResetChildrensDefaultSelection_KeepsFirstOptionalSelections_AndFillsUpWhenTooFew()
        {
            var group = new ElementGroup("g");
            var mandatory = new ElementSection("m") { DefaultSelect = true };
            var a = Optional("a", true);
            var tb = new ElementTBReference("tb") { Mandatory = false, DefaultSelect = true };
            var b = Optional("b", true);
            group.appendChild(mandatory);
            group.appendChild(a);
            group.appendChild(tb);
            group.appendChild(b);

            // With a limit of one, the first optional child that is still selected (a) keeps its
            // selection, and later ones are cleared, the text block reference among them. The
            // mandatory child stays selected, yet the count is still 1, so it is not counted.
            Assert.True(group.ResetChildrensDefaultSelection(1));
            Assert.True(mandatory.DefaultSelect);
            Assert.True(a.DefaultSelect);
            Assert.False(tb.DefaultSelect);
            Assert.False(b.DefaultSelect);
            Assert.Equal(1, group.getNrDefaultSelectedChildren());

            var empty = new ElementGroup("e");
            var c = Optional("c", false);
            var d = Optional("d", false);
            empty.appendChild(c);
            empty.appendChild(d);
            // When fewer optional children are selected than the limit allows, the reset selects
            // from the front: c is turned on and d stays off.
            Assert.True(empty.ResetChildrensDefaultSelection(1));
            Assert.True(c.DefaultSelect);
            Assert.False(d.DefaultSelect);
            // Only two optional children exist, so a limit of 3 cannot be met and the reset
            // reports false.
            Assert.False(empty.ResetChildrensDefaultSelection(3));
        }

        [Fact]
        public void TreeOperations_KeepParentLinksOrderAndPositions()
        {
            var root = new ElementProductDefinition(1, "root");
            var s1 = new ElementSection("s1");
            var s2 = new ElementSection("s2");
            var group = new ElementGroup("g") { grpType = ElementGroup.GroupType.SECTIONS };
            root.appendChild(s1);
            root.appendChild(s2);
            root.insertChild(group, 99);            // index past the end is clamped
            Assert.Equal(new ElementBase[] { s1, s2, group }, root.Children);

            ElementBase.moveElement(s2, root, 0);    // within the same parent
            Assert.Equal(new ElementBase[] { s2, s1, group }, root.Children);

            ElementBase.moveElement(s1, group, 0);   // to another parent
            Assert.Same(group, s1.Parent);
            // Level 2 and position 0.1.0 follow from s1 being child 0 of the group, the group
            // being child 1 of the root, and the root having position 0.
            Assert.Equal(2, s1.Level);
            Assert.Equal("0.1.0", s1.Position);
            // s2 at 0.0 comes before s1 at 0.1.0 in document order, and the check is not
            // symmetric.
            Assert.True(ElementBase.IsPositionedBefore(s2, s1));
            Assert.False(ElementBase.IsPositionedBefore(s1, s2));
            Assert.Equal(new ElementBase[] { s2, group }, root.Children);
            s2.appendChild(new ElementGroup("i") { grpType = ElementGroup.GroupType.SECTIONS });
            Assert.Equal(2, root.SectionDepth);      // a section-type group in a section counts a level
            var textSection = new ElementSection("t");
            textSection.appendChild(new ElementTBReference("tb"));
            Assert.Equal(1, textSection.SectionDepth); // a section of text blocks counts its own level

            root.remove();                           // removing the root changes nothing
            Assert.Equal(-1, root.Index);
            s1.remove();
            Assert.Null(s1.Parent);
            // Once the group's last child is removed, its children are null rather than an empty
            // array.
            Assert.Null(group.Children);
        }

        [Fact]
        public void GroupToggleOperator_XmlNamesRoundTrip_AndUnknownTextIsMax()
        {
            // Every operator type before the MAX sentinel must be written to its XML text and
            // parsed back to the same type.
            for (var t = GroupToggleOperatorTypes.NOT_EQUAL; t < GroupToggleOperatorTypes.MAX; t++)
            {
                var written = new GroupToggleOperator(t, "x");
                Assert.Equal(t, new GroupToggleOperator(written.XmlRepresentation).OpType);
            }
            // The XML text depends only on the operator type; the string passed as the second
            // argument does not change it.
            Assert.Equal("<=", new GroupToggleOperator(GroupToggleOperatorTypes.LESS_EQUAL, "").XmlRepresentation);
            Assert.Equal("CONTAINS", new GroupToggleOperator(GroupToggleOperatorTypes.CONTAINS, "").XmlRepresentation);
            // Text that matches no operator parses to MAX.
            Assert.Equal(GroupToggleOperatorTypes.MAX, new GroupToggleOperator("in").OpType);
        }

        [Fact]
        public void RepairConditions_RepairsEitherOperand_AndFailsWithoutASuggestion()
        {
            var oldField = new SelectionObject(SelectionObject.SelectionTypes.FIELD, "", "f1", "Code", "Case");
            var newField = new SelectionObject(SelectionObject.SelectionTypes.FIELD, "", "f2", "Code", "Case");
            // Only the second operand is flagged, and it has a suggestion, so the first repair can
            // replace it.
            var condition = new Condition { Operand1 = oldField, Operand2 = oldField, ErrorField2 = true, RepairSuggestion2 = newField };
            var section = new ElementSection("s");
            section.ConditionList.Add(condition);
            string log = "";
            // The log format is passed as it stands; the test checks only the result and the
            // replaced operand.
            Assert.True(section.RepairConditions(ref log, "$1 -> $3"));
            Assert.Same(newField, condition.Operand2);
            Assert.False(condition.ErrorField2);

            condition.ErrorField1 = true;            // wrong, and nothing to replace it with
            Assert.False(section.RepairConditions(ref log, "$1 -> $3"));
        }
    }
}
