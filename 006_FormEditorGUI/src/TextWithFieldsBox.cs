/*
 * A rich text box that mixes plain text with fields, each field shown as an embedded picture of an
 * icon and the field's textual representation, tagged with a numeric user value. Initialize gives
 * each field a number, and InsertField_internal draws a field's picture and inserts it under that
 * number. GetContentsAsStringWithFields turns the editor back into a StringWithFields: it swaps
 * each embedded-object group in the RTF for a marker string, reads the plain text through a hidden
 * second box, then pairs the markers in order with the collected numbers. Copy, cut and paste are
 * rerouted through keyboard and context-menu handlers, so fields travel on the clipboard as
 * serialized XML under a custom format.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FormObjectClass;
using FormObjectConverter;
using FormEditorGUI.Properties;
using ExtRichTextBox;

namespace FormEditorGUI
{
    [ToolboxItem(true)]
    public class TextWithFieldsBox : MyExtRichTextBox
    {
        /// <summary>
        /// Colour of the text drawn inside a field picture; the build and insert paths use it
        /// unless a selected grid cell asks for the control's ForeColor.
        /// </summary>
        public static readonly Color ActiveFieldTextColor = Color.FromArgb(25, 25, 255);
        public static readonly Color InactiveFieldTextColor = Color.FromArgb(100, 100, 255);
        /// <summary>
        /// Base unit for markers; CreateUniqueFieldMarker repeats it until the result does not
        /// occur in the text being scanned.
        /// </summary>
        private const string uniqueMarkerSegment = "@#";
        /// <summary>
        /// Clipboard format used by PackToClipBoard and UnPackFromClipBoard for the "marker,text"
        /// string.
        /// </summary>
        private string myClipBoardDataFormat = DataFormats.Dif;
        /// <summary>
        /// Matches one RTF group opening with {\object, followed by text and the nested closing
        /// groups, so each embedded field can be cut out of the RTF as one unit; none of the
        /// markers contain braces, so a replaced region never matches again.
        /// </summary>
        private Regex objFinder = new Regex(@"\{\\object\\[^\}]*\}[^\}]*\{[^\}]*\}\{[^\}]*\{[^\}]*\}\}\}", RegexOptions.Compiled | RegexOptions.Singleline);
        /// <summary>
        /// Field sets given to Initialize; they feed the insert dialog and paste deserialization.
        /// </summary>
        private Dictionary<string, FieldSet> fieldSets;
        /// <summary>
        /// Forward and reverse maps between fields and the user values stored on their embedded
        /// objects; they stay null until Initialize gets non-null field sets.
        /// </summary>
        private Dictionary<Field, uint> fieldToDwUser;
        private Dictionary<uint, Field> dwUserToField;
        /// <summary>
        /// Hidden helper box created in Initialize and used only to turn marker-substituted RTF
        /// back into plain text, so Initialize must run before contents holding fields are read.
        /// </summary>
        private TextWithFieldsBox rtbInternal;
        private IContainer components;
        public TextWithFieldsBox()
        {
            InitializeComponent();
        }

        protected override void OnReadOnlyChanged(EventArgs e)
        {
            if (this.ReadOnly)
            {
                BackColor = SystemColors.Control;
            }
            else
            {
                BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Registering with the container lets the container dispose this control along with its
        /// other components.
        /// </summary>
        public TextWithFieldsBox(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// The numbering is positional: fields get consecutive values in the order the dictionary
        /// yields the sets and each set lists its fields. With two sets of three fields, they get 2
        /// to 7. The same Field in two sets makes Dictionary.Add throw. With null field sets, the
        /// maps and context menu are left unset, so inserts do nothing and builds return false.
        /// </summary>
        public void Initialize(Dictionary<string, FieldSet> fieldSets)
        {
            this.rtbInternal = new TextWithFieldsBox();

            if (fieldSets != null)
            {
                this.fieldSets = fieldSets;
                fieldToDwUser = new Dictionary<Field, uint>();
                dwUserToField = new Dictionary<uint, Field>();
                uint i = 2;
                foreach (FieldSet fs in fieldSets.Values)
                    foreach (Field fld in fs.Fields)
                    {
                        fieldToDwUser.Add(fld, i);
                        this.dwUserToField.Add(i, fld);
                        i++;
                    }
                SetupContextMenu(fieldSets);
            }
        }

        /// <summary>
        /// Opens the insert dialog beside the button and inserts the chosen field at the caret.
        /// Nothing happens for a null button, a read-only box, a cancelled dialog or a null result.
        /// </summary>
        public void InsertFieldFromDialog(Button usedButton)
        {
            if (usedButton != null && !ReadOnly)
            {
                InsertFieldDialog ifd = new InsertFieldDialog();
                ifd.SetFieldSets(fieldSets);
                // The dialog's x is the button's Left inside its parent plus the form's Left; its
                // y is the button's top in screen coordinates.
                Rectangle r = usedButton.RectangleToScreen(new Rectangle(0, 0, 0, 0));
                if (ifd.ShowFormAtLocation(new Point(usedButton.Left + usedButton.FindForm().Left, r.Top)) == DialogResult.OK)
                {
                    Field fldForFormatting = ifd.GetResult();
                    if (fldForFormatting != null)
                    {
                        // A field occupies one character position, so the caret is put one past
                        // where it stood before the insert.
                        int i = SelectionStart;
                        InsertField(fldForFormatting);
                        SelectionStart = i + 1;
                        this.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// The background passed for the field picture follows the read-only state and matches the
        /// colours OnReadOnlyChanged sets, so fields blend into the box.
        /// </summary>
        public bool BuildContentsFromStringWithFields(StringWithFields swf)
        {
            if (swf == null) return false;

            if (ReadOnly)
                return BuildContentsFromStringWithFields_internal(swf, ActiveFieldTextColor, SystemColors.Control, false);
            else
                return BuildContentsFromStringWithFields_internal(swf, ActiveFieldTextColor, SystemColors.Window, false);
        }

        /// <summary>
        /// For grid cells, truncation is on. A selected cell draws field text in the control's
        /// ForeColor; otherwise the active field colour is used. Either way the background is the
        /// current BackColor.
        /// </summary>
        public bool BuildContentsFromStringWithFieldsForDataGridView(StringWithFields swf, bool pSelected)
        {
            if (swf == null) return false;

            if (pSelected)
                return BuildContentsFromStringWithFields_internal(swf, ForeColor, BackColor, true);

            else
                return BuildContentsFromStringWithFields_internal(swf, ActiveFieldTextColor, BackColor, true);
        }

        public StringWithFields GetContentsAsStringWithFields()
        {
            return GetContentsAsStringWithFields(false);
        }

        /// <summary>
        /// Collects the user values of embedded objects, either per character position across the
        /// selection or for the whole document. When none of them maps to a known field, the plain
        /// Text of the whole box is returned, even for a selection.
        /// </summary>
        private StringWithFields GetContentsAsStringWithFields(bool pOnlySelectedContent)
        {
            List<Field> resultFields = new List<Field>();
            ExtRichTextBox.RichEditOle reo = new ExtRichTextBox.RichEditOle(this);
            uint[] dwUserValues;

            // Positions are probed one by one, so a selection from 3 to 7 queries positions 3, 4,
            // 5 and 6; a value of 0 means no object there.
            if (pOnlySelectedContent)
            {
                List<uint> selectedDwUserValuesList = new List<uint>();
                for (int i = SelectionStart; i < SelectionStart + SelectionLength; i++)
                {
                    uint dw = reo.GetObjectDwUserAtPosition(i);
                    if (dw != 0)
                    {
                        selectedDwUserValuesList.Add(dw);
                        if (dwUserToField.ContainsKey(dw))
                            resultFields.Add(dwUserToField[dw]);
                    }
                }
                dwUserValues = selectedDwUserValuesList.ToArray();
            }
            else
            {
                dwUserValues = reo.GetDwUserValues();
                foreach (uint dw in dwUserValues)
                    if (dwUserToField.ContainsKey(dw))
                        resultFields.Add(dwUserToField[dw]);
            }

            // No known fields means no object substitution is needed, so the RTF round-trip is
            // skipped.
            if (resultFields.Count == 0)
                return new StringWithFields(Text);

            string rtfHere = pOnlySelectedContent ? SelectedRtf : Rtf;
            // The marker must not occur in the RTF already; otherwise ordinary text would be split
            // as if it held a field.
            string marker = CreateUniqueFieldMarker(rtfHere);
            int matchCountIn = 0;
            Match match;
            // Each pass replaces only the first match, starting at its own index, and the loop
            // ends when no object group is left. The count matchCountIn records how many were
            // replaced.
            while ((match = objFinder.Match(rtfHere)).Success)
            {
                rtfHere = objFinder.Replace(rtfHere, marker, 1, match.Index);
                matchCountIn++;
            }

            // Loading the modified RTF into the hidden box yields plain text in which each former
            // object is the marker string.
            rtbInternal.Clear();
            rtbInternal.Rtf = rtfHere;
            string text = rtbInternal.Text;
            // Without the OLE interface (Mono) each field stands in the plain text as a placeholder.
            if (!reo.Available)
                text = ExtRichTextBox.RichEditOle.ReplacePlaceholders(pOnlySelectedContent ? SelectedText : Text, marker);

            StringWithFields result;

            // Passing the collected values means markers are paired with them by order, so the nth
            // marker becomes the field of the nth value.
            result = GetStringWithFieldsFromMarkerString(text, marker, dwUserValues);

            return result;
        }

        private void InsertField(Field field, Color textColor, Color bgColor)
        {
            InsertField_internal(field, textColor, bgColor);
        }

        private void InsertField(Field field)
        {
            InsertField_internal(field, ActiveFieldTextColor, SystemColors.Window);
        }

        //----------------------------------------------------------------
        // internal helpers

        private void SetSelectedText(string s)
        {
            if (this.SelectedText != s)
                this.SelectedText = s;
        }

        /// <summary>
        /// Rebuilds the box from scratch: strings are appended at the end, and fields known to the
        /// map are drawn and inserted. It returns false if a field is unknown, an element is
        /// neither string nor Field, or the maps were never set up. Processing continues past such
        /// elements.
        /// </summary>
        private bool BuildContentsFromStringWithFields_internal(StringWithFields swf, Color fgColor, Color bgColor, bool allowTruncation)
        {
            object[] result = swf.Elements;
            bool twoLines = false;
            bool success = true;

            SuspendLayout();

            // The previous ReadOnly value is restored at the end. Setting it raises
            // OnReadOnlyChanged, so the back colour switches to the control colour during the
            // build and back afterwards.
            bool myReadOnly = ReadOnly;
            ReadOnly = true;
            Clear();

            if (fieldToDwUser != null)
                foreach (object obj in result)
                {
                    if (obj is Field)
                    {
                        if (fieldToDwUser.ContainsKey(obj as Field))
                        {
                            // With truncation, once the last character sits below the first line
                            // (Y above 1), every later field is skipped. Strings are still
                            // appended.
                            if (allowTruncation)
                            {
                                if (twoLines)
                                    continue;

                                if (GetPositionFromCharIndex(TextLength - 1).Y > 1)
                                    twoLines = true;
                            }
                            InsertField(obj as Field, fgColor, bgColor);
                        }
                        else
                            success = false;
                    }
                    else if (obj is string)
                    {
                        // Moving the caret to the end with an empty selection makes the string an
                        // append, not a replacement.
                        this.Select(Text.Length, 0);
                        SetSelectedText(obj as string);
                    }
                    else success = false;
                }
            else success = false;

            // Clearing the undo buffer stops Undo from taking the box back to the content it had
            // before the rebuild.
            ClearUndo();

            ReadOnly = myReadOnly;

            ResumeLayout();

            return success;
        }

        /// <summary>
        /// Fields missing from the map are ignored silently. Otherwise the picture is built in two
        /// steps: measure the text and size the bitmap, then paint the background, icon and text
        /// into it.
        /// </summary>
        private void InsertField_internal(Field field, Color fgColor, Color bgColor)
        {
            if (fieldToDwUser != null && fieldToDwUser.ContainsKey(field))
            {

                string s = field.TextualRepresentation;
                Bitmap bmpIn = Resources.field;
                Bitmap bmp;
                Size sizeResult;
                int imgWidthResult;
                // This first measurement only sizes the scratch bitmap whose Graphics is used for
                // the exact, unpadded measurement below.
                Size sizeTmp = TextRenderer.MeasureText(s, Font);
                Bitmap bmpTmp = new Bitmap(sizeTmp.Width, sizeTmp.Height);
                int distOut = 2;
                int distIn = 2;
                int distField = 0;
                Brush background = new SolidBrush(bgColor);
                using (Graphics g = Graphics.FromImage(bmpTmp))
                {
                    sizeResult = TextRenderer.MeasureText(g, s, Font, new Size(int.MaxValue, int.MaxValue),
                                    TextFormatFlags.NoPadding);
                    // The icon is scaled to the text height while keeping its aspect ratio. For a
                    // 16×16 icon and text 13 pixels high, the width is (int)(16 × 13 / 16) = 13.
                    // With text 40 pixels wide, the bitmap is 40 + 13 + 2 + 0 + 2 = 57 pixels
                    // wide.
                    imgWidthResult = (int)(bmpIn.Width * ((double)sizeResult.Height / (double)bmpIn.Height));
                    sizeResult.Width += imgWidthResult;
                    bmp = new Bitmap(sizeResult.Width + distOut + distField + distIn, sizeResult.Height);
                }
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
                    g.FillRectangle(background, new Rectangle(0, 0, sizeResult.Width + distOut + distIn + distField, sizeResult.Height));
                    g.DrawImage(bmpIn, new Rectangle(distOut, 0, imgWidthResult, sizeResult.Height));
                    // Text starts right after the icon at x = distOut + distField + icon width,
                    // and the rest of the box's size is allowed as its clipping area.
                    TextRenderer.DrawText(g, s, Font, new Rectangle(distOut + distField + imgWidthResult, 0,
                                        Width, Height), fgColor, bgColor, TextFormatFlags.NoPadding);
                    // The field's map value goes with the image, so GetContentsAsStringWithFields
                    // can later recover which field each picture is.
                    InsertImage(bmp, fieldToDwUser[field]);
                }
                background.Dispose();
                bmp.Dispose();
                bmpIn.Dispose();
                bmpTmp.Dispose();
            }
        }

        /// <summary>
        /// Only a selection whose RTF holds an embedded-object group goes to the clipboard as
        /// serialized StringWithFields. Any other selection is copied as plain selected text.
        /// </summary>
        private void MyCopy()
        {
            if (objFinder.Match(SelectedRtf).Success)
            {
                Clipboard.SetData("StringWithFields", XMLConverter.StringWithFields2XMLByteArray(
                    GetContentsAsStringWithFields(true)));
            }
            else
                Clipboard.SetData(DataFormats.Text, SelectedText);
        }

        /// <summary>
        /// Copying happens even when read-only; only the removal of the selection depends on
        /// ReadOnly.
        /// </summary>
        private void MyCut()
        {
            MyCopy();
            if (!ReadOnly)
                SelectedRtf = "";
        }

        /// <summary>
        /// Does nothing when read-only. Serialized field content takes precedence over plain text,
        /// and it is deserialized against this box's field sets, so fields are resolved through
        /// this box's own sets.
        /// </summary>
        private void MyPaste()
        {
            if (!ReadOnly)
                if (Clipboard.ContainsData("StringWithFields"))
                {
                    byte[] ba = (byte[])Clipboard.GetData("StringWithFields");
                    XMLConverter converter = new XMLConverter();
                    StringWithFields swf = converter.XMLByteArray2StringWithFields(ba, fieldSets);
                    if (swf != null)
                        if (swf.Elements.Length > 0)
                        {
                            // The current selection is cleared first, so pasted elements replace
                            // it and are inserted in order at the caret.
                            SetSelectedText("");
                            foreach (object obj in swf.Elements)
                            {
                                if (obj is string)
                                    SetSelectedText(SelectedText + obj);
                                else if (obj is Field)
                                    InsertField(obj as Field);
                            }
                        }
                }
                else
                {
                    // The plain-text path ignores a missing text entry and replaces the selection
                    // otherwise.
                    string text = (string)Clipboard.GetData(DataFormats.Text);
                    if (text != null)
                        SetSelectedText(text);
                }
        }

        /// <summary>
        /// Copy, cut and paste shortcuts, including the Insert and Delete variants, are routed to
        /// the custom handlers. For these keys base.OnKeyDown is not called, so KeyDown subscribers
        /// never see them.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.Control && (e.KeyCode == Keys.C || e.KeyCode == Keys.Insert))
            {
                SuspendLayout();
                MyCopy();
                ResumeLayout();
                // SuppressKeyPress also marks the event handled, which keeps the control's native
                // clipboard handling from running on top of the custom one.
                e.SuppressKeyPress = true;
            }
            else if ((e.Control && e.KeyCode == Keys.X) || (e.Shift && e.KeyCode == Keys.Delete))
            {
                SuspendLayout();
                MyCut();
                ResumeLayout();
                e.SuppressKeyPress = true;
            }
            else if ((e.Control && e.KeyCode == Keys.V) || (e.Shift && e.KeyCode == Keys.Insert))
            {
                SuspendLayout();
                MyPaste();
                ResumeLayout();
                e.SuppressKeyPress = true;
            }
            else base.OnKeyDown(e);
        }

        /// <summary>
        /// Example: if the text contains "@#" but not "@#@#", the result is "@#@#". The loop always
        /// ends, because some repetition is longer than the text.
        /// </summary>
        private string CreateUniqueFieldMarker(string textToUseItIn)
        {
            string result = uniqueMarkerSegment;
            while (textToUseItIn.Contains(result))
                result += uniqueMarkerSegment;
            return result;
        }

        /// <summary>
        /// Stores the marker, a comma and the text in a single clipboard string.
        /// </summary>
        private void PackToClipBoard(string txt, string marker)
        {
            Clipboard.SetData(myClipBoardDataFormat, marker + "," + txt);
        }

        /// <summary>
        /// Splits a "marker,text" string back apart; "@#@#,abc" gives marker "@#@#" and text "abc".
        /// Without a leading marker and comma, the whole string is returned as text with the base
        /// marker, and the method returns false.
        /// </summary>
        private bool UnPackFromClipBoard(out string txt, out string marker)
        {
            string data = (string)Clipboard.GetData(myClipBoardDataFormat);

            Regex smallRegEx = new Regex("^((@#)+),");
            Match m = smallRegEx.Match(data);
            if (m.Success)
            {
                marker = m.Groups[1].Value;
                txt = smallRegEx.Replace(data, "", 1);
                return true;
            }
            else
            {
                txt = data;
                marker = uniqueMarkerSegment;
                return false;
            }
        }

        /// <summary>
        /// Splits text on the marker into a StringWithFields and drops empty string pieces. With
        /// values [5] and text "Hi @#, bye", the result is "Hi ", field 5, ", bye".
        /// </summary>
        private StringWithFields GetStringWithFieldsFromMarkerString(string textWithFieldMarkers, string uniqueFieldMarker, uint[] dwUserValues)
        {
            MatchCollection mc = null;
            Regex regex = null;
            // Without given values, each marker must carry its number as trailing digits, like
            // "@#7". No such marker, or a number too large for uint, returns null.
            if (dwUserValues == null)
            {
                regex = new Regex(uniqueFieldMarker + @"([0-9]+)", RegexOptions.Singleline);
                mc = regex.Matches(textWithFieldMarkers);
                if (mc != null && mc.Count > 0)
                {
                    dwUserValues = new uint[mc.Count];
                    for (int i = 0; i < mc.Count; i++)
                    {
                        uint value;
                        if (UInt32.TryParse(mc[i].Groups[1].Value, out value))
                            dwUserValues[i] = value;
                        else return null;
                    }
                }
                else return null;
            }
            else
            {
                // The marker is used as a regex pattern; "@" and "#" carry no special meaning
                // there, so it matches literally.
                regex = new Regex(uniqueFieldMarker, RegexOptions.Singleline);
                mc = regex.Matches(textWithFieldMarkers);
            }
            int oldInd = 0;
            int next = 0;
            StringWithFields result = new StringWithFields();

            foreach (Match m in mc)
            {
                string subStrBefore = textWithFieldMarkers.Substring(oldInd, m.Index - oldInd);
                if (!string.IsNullOrEmpty(subStrBefore))
                    result.AddString(subStrBefore);
                // A marker whose value is unknown, or that has no value left, is dropped from the
                // output, but the index still advances, so later markers keep their pairing.
                if (next < dwUserValues.Length && dwUserToField.ContainsKey(dwUserValues[next]))
                    result.AddField(dwUserToField[dwUserValues[next]]);
                next++;
                oldInd = m.Index + m.Length;
            }

            string subStrAfter = textWithFieldMarkers.Substring(oldInd);
            if (!string.IsNullOrEmpty(subStrAfter))
                result.AddString(subStrAfter);

            return result;
        }

        /// <summary>
        /// The order of the items is relied on by OnMouseDown through fixed indexes: 0 Undo, 2 Cut,
        /// 3 Copy, 4 Paste, 5 Delete and 7 Select All, with separators at 1, 6 and 8. Reordering
        /// means updating both places.
        /// </summary>
        private void SetupContextMenu(Dictionary<string, FieldSet> fieldSets)
        {
            List<MenuItem> menu = new List<MenuItem>();
            MenuItem mUndo = new MenuItem("Undo", Menu_Undo_Clicked);
            mUndo.Enabled = false;
            MenuItem mCut = new MenuItem("Cut", Menu_Cut_Clicked);
            mCut.Enabled = false;
            MenuItem mCopy = new MenuItem("Copy", Menu_Copy_Clicked);
            mCopy.Enabled = false;
            MenuItem mPaste = new MenuItem("Paste", Menu_Paste_Clicked);
            mPaste.Enabled = false;
            MenuItem mDelete = new MenuItem("Delete", Menu_Delete_Clicked);
            mDelete.Enabled = false;
            MenuItem mSelectAll = new MenuItem("Select All", Menu_SelectAll_Clicked);
            mSelectAll.Enabled = false;

            menu.Add(mUndo);
            menu.Add(new MenuItem("-"));
            menu.Add(mCut);
            menu.Add(mCopy);
            menu.Add(mPaste);
            menu.Add(mDelete);
            menu.Add(new MenuItem("-"));
            menu.Add(mSelectAll);
            menu.Add(new MenuItem("-"));

            // Every field set adds one submenu, and each of its fields becomes an item carrying
            // the Field in its Tag.
            foreach (FieldSet fs in fieldSets.Values)
            {
                List<MenuItem> submenu = new List<MenuItem>();
                Field[] fields = fs.Fields;
                foreach (Field fld in fields)
                {
                    MenuItem mInsertField = new MenuItem(fld.Name, Menu_InsertField_Clicked);
                    mInsertField.Tag = fld;
                    submenu.Add(mInsertField);
                }
                menu.Add(new MenuItem("Insert field from " + fs.Name, submenu.ToArray()));
            }

            ContextMenu = new ContextMenu(menu.ToArray());
        }

        /// <summary>
        /// Menu items start disabled and are enabled here on each right click from the current
        /// undo, clipboard, selection and text state, before the menu appears.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
                if (ContextMenu != null)
                {
                    // The indexes must match the order built in SetupContextMenu.
                    ContextMenu.MenuItems[0].Enabled = CanUndo;
                    bool canPaste = Clipboard.ContainsData("StringWithFields")
                        || Clipboard.ContainsData(DataFormats.Text);
                    ContextMenu.MenuItems[4].Enabled = canPaste;
                    bool haveSelection = SelectionLength != 0;
                    ContextMenu.MenuItems[2].Enabled = haveSelection;
                    ContextMenu.MenuItems[3].Enabled = haveSelection;
                    ContextMenu.MenuItems[5].Enabled = haveSelection;
                    ContextMenu.MenuItems[7].Enabled = !string.IsNullOrEmpty(Text);
                }
        }

        private void Menu_Undo_Clicked(object sender, EventArgs e)
        {
            Undo();
        }

        private void Menu_Cut_Clicked(object sender, EventArgs e)
        {
            MyCut();
        }

        private void Menu_Copy_Clicked(object sender, EventArgs e)
        {
            MyCopy();
        }

        private void Menu_Paste_Clicked(object sender, EventArgs e)
        {
            MyPaste();
        }

        /// <summary>
        /// Unlike Cut and Paste, Delete sets SelectedText directly rather than going through a
        /// ReadOnly check.
        /// </summary>
        private void Menu_Delete_Clicked(object sender, EventArgs e)
        {
            SelectedText = "";
        }

        private void Menu_SelectAll_Clicked(object sender, EventArgs e)
        {
            SelectAll();
        }

        /// <summary>
        /// Inserts the field stored in the clicked item's Tag at the caret, then moves the caret
        /// past its single character position.
        /// </summary>
        private void Menu_InsertField_Clicked(object sender, EventArgs e)
        {
            int i = SelectionStart;
            InsertField((sender as MenuItem).Tag as Field);
            SelectionStart = i + 1;
            this.Focus();
        }

        #region Component Designer generated code

        /// <summary>
        /// Only components held by this control's own container are disposed here before the base
        /// cleanup runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
