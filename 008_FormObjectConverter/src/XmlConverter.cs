/*
 * Converts questionnaire forms between XML bytes and a tree of form, group, question and text
 * elements. It also renders a form to HTML through an embedded XSLT and turns a text-block
 * catalogue into tree nodes. Loading parses the bytes with external resolution off and checks the
 * version. It then descends through readQuestionNode, readGroupNode and readTextBlockNode, which
 * decode each attribute/expression pair with the readExpressionAs helpers. Field sets and views
 * sit in instance fields for one public call and are cleared in its finally block, and an unknown
 * reference opens a selection dialog. Saving is static: writeChild dispatches by element type, and
 * counters number questions and groups.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Xml;
using System.Diagnostics;
using System.Reflection;
using System.Globalization;
using System.IO;
using FormObjectClass;
using View = FormObjectClass.View;
using System.Threading;
using System.Xml.Xsl;

namespace FormObjectConverter
{
    /// <summary>
    /// Instances hold state for one load at a time: the view and field-set dictionaries, the file
    /// version and a changed flag. Each public load clears these fields in its finally block, so
    /// loads on one instance must not overlap. All writing members are static and need no instance.
    /// The version limits below are static as well, and every constructor rewrites the shared major
    /// number for all instances.
    /// </summary>
    public class XMLConverter : IDisposable
    {
        /// <summary>
        /// Caption for every message box this class shows. It is a public static field, so changing
        /// it affects all instances and the static write methods alike.
        /// </summary>
        public static string MessageBoxTitle = Properties.Resources.MessageBoxTitle;

        #region attributes of QuestionnaireForm's xml file

        /// <summary>
        /// Highest form version this code writes and accepts. The constructors parse its major
        /// part, and validateVersion accepts it as its last case. writeElementVersion and
        /// determineVersionNumber take the major digit from it. Raising it therefore also means
        /// extending the validateVersion list and the per-type minor limits further down.
        /// </summary>
        private const string VERSION_NUMBER = "1.11";

        // 1.11  Affects all elements:  For an explanation of element versioning, see comment at writeElementVersion below.
        // 1.11  ElementGroup: GroupDynamicToggleAnd, and container of Logical Operator (only for Smartform, not for QForm).
        // 1.10  ElementGroup: GroupExpandable, GroupExpanded.
        // 1.9   ElementQuestion: GeneratedID.
        // 1.8   ElementQuestion: Order.
        // 1.7   ElementQuestion: LowerBound & UpperBound, minimal textlength.
        // 1.6   ElementQuestion: Autoinsert, Select_All.
        // 1.5   All: Label & Help Text with fields; ElementQuestion: View; ElementText: Text.
        // 1.1   Q-Form specific fields.

        private const string ANSWER_TYPE = "answertype";
        /// <summary>
        /// Values of the answertype XML attribute on question nodes. writeQuestion picks exactly
        /// one per question, and getAnswerType falls back to text when a node has none.
        /// </summary>
        private const string ANSWER_TYPE_BOOLEAN = "bool";
        private const string ANSWER_TYPE_DATE = "date";
        private const string ANSWER_TYPE_NUMBER = "number";
        private const string ANSWER_TYPE_TEXT = "text";
        private const string ANSWER_TYPE_TIME = "time";

        /// <summary>
        /// Element name of a property node, written as an attribute node with a type value and at
        /// most one expression child. getAttributeExpression finds such a node by its type value
        /// and returns the expression. hasAttribute only checks that the node exists.
        /// </summary>
        private const string ATTRIBUTE = "attribute";

        /// <summary>
        /// The same type name serves both attribute nodes and expression nodes. This is why the
        /// readers look up an expression's kind through ATTRIBUTE_TYPE rather than EXPRESSION_TYPE;
        /// both constants hold the same string.
        /// </summary>
        private const string ATTRIBUTE_TYPE = "type";
        private const string ATTRIBUTE_TYPE_ANSWER = "answer";
        private const string ATTRIBUTE_TYPE_AUTOINSERT = "autoinsert";
        private const string ATTRIBUTE_TYPE_DECIMALDIGITS = "decimaldigits"; //4 only valid in number questions
        private const string ATTRIBUTE_TYPE_DEFAULT = "default";
        private const string ATTRIBUTE_TYPE_ERRORMESSAGE = "errormessage";
        private const string ATTRIBUTE_TYPE_EXPANDABLE = "expandable"; //10
        private const string ATTRIBUTE_TYPE_EXPANDED = "expanded"; //10
        private const string ATTRIBUTE_TYPE_FEEDBACK = "feedback";
        private const string ATTRIBUTE_TYPE_GENERATEDID = "generatedid"; //9
        private const string ATTRIBUTE_TYPE_HELPTEXT = "helptext"; //5
        private const string ATTRIBUTE_TYPE_HIDE = "hide";
        private const string ATTRIBUTE_TYPE_HIDENOT = "hidenot";
        private const string ATTRIBUTE_TYPE_ID = "id"; //9
        private const string ATTRIBUTE_TYPE_INTEGRALDIGITS = "integraldigits"; //4
        private const string ATTRIBUTE_TYPE_LABEL = "label";
        /// <summary>
        /// If any of the four bound attributes is present, readQuestionNode switches the question
        /// to ValueRangeValidation, even when a required flag was read before.
        /// </summary>
        private const string ATTRIBUTE_TYPE_LOWERBOUND_INCLUSIVE = "lowerboundinclusive";
        private const string ATTRIBUTE_TYPE_LOWERBOUND_OPERAND = "lowerboundoperand";
        private const string ATTRIBUTE_TYPE_MAXLENGTH = "maxlength"; //4 only valid in text questions
        private const string ATTRIBUTE_TYPE_MULTISELECT = "multiselect";
        private const string ATTRIBUTE_TYPE_ORDER = "order"; //9
        /// <summary>
        /// Written and read only together with values or valuesfromfield, so a question without a
        /// choice list never carries this flag.
        /// </summary>
        private const string ATTRIBUTE_TYPE_RADIOBUTTONS = "radiobuttons";

        private const string ATTRIBUTE_TYPE_READONLY = "readonly";
        private const string ATTRIBUTE_TYPE_REQUIRED = "required";
        private const string ATTRIBUTE_TYPE_SELECTALL = "selectall";
        private const string ATTRIBUTE_TYPE_SHOW = "show"; //10
        private const string ATTRIBUTE_TYPE_SHOWNOT = "shownot"; //10
        /// <summary>
        /// Written as a flag with no expression. In readQuestionNode it marks a question as a text
        /// block when no earlier answer type applies. It holds the same string as
        /// EXPRESSION_TYPE_TB, which names an expression kind instead.
        /// </summary>
        private const string ATTRIBUTE_TYPE_TEXT_BLOCK = "text_block";
        /// <summary>
        /// Attribute on field expressions, written only when usePostProcessing is false.
        /// </summary>
        private const string ATTRIBUTE_TYPE_TEXTUALREPRESENTATION = "textualrepresentation";
        private const string ATTRIBUTE_TYPE_TOGGLE = "toggle"; //10
        private const string ATTRIBUTE_TYPE_UPPERBOUND_INCLUSIVE = "upperboundinclusive"; //3
        private const string ATTRIBUTE_TYPE_UPPERBOUND_OPERAND = "upperboundoperand"; //3
        private const string ATTRIBUTE_TYPE_VALUES = "values";
        private const string ATTRIBUTE_TYPE_VALUES_FIELD = "valuesfromfield";
        private const string ATTRIBUTE_TYPE_VIEW = "view"; //1

        /// <summary>
        /// Attribute holding the UTF-16 bytes of a text, base64-encoded, next to the plain text
        /// content. The readers in this class use only the plain inner text.
        /// </summary>
        private const string BASE64VALUE = "base64value";
        /// <summary>
        /// Clipboard format for a StringWithFields. A textwithfields root carries a version
        /// attribute and has literal and field children. A field child carries fieldset and field
        /// attributes, so the name field is used both for the element and for one of its
        /// attributes.
        /// </summary>
        private const string CLIPBOARDFORMAT_SWF_FIELD = "field";
        private const string CLIPBOARDFORMAT_SWF_FIELDSET = "fieldset";
        private const string CLIPBOARDFORMAT_SWF_LITERAL = "literal";
        private const string CLIPBOARDFORMAT_SWF_VERSION = "version";

        /// <summary>
        /// Every form child is written as an element node whose type attribute is question, group
        /// or textblock. readElementNode dispatches on that value and skips any other value.
        /// </summary>
        private const string ELEMENT = "element";
        /// <summary>
        /// The numeric id XML attribute on element nodes comes from the write counters. It is
        /// separate from the id written inside an attribute expression, which holds the element's
        /// own ID.
        /// </summary>
        private const string ELEMENT_ID_GROUP = "id";
        private const string ELEMENT_ID_QUESTION = "id";
        private const string ELEMENT_LEVEL_GROUP = "level";
        private const string ELEMENT_TYPE = "type";
        private const string ELEMENT_TYPE_GROUP = "group";
        private const string ELEMENT_TYPE_QUESTION = "question";
        private const string ELEMENT_TYPE_TEXTBLOCK = "textblock";

        private const string EXPRESSION = "expression";
        private const string EXPRESSION_CONDITIONTYPE = "conditiontype"; //5
        private const string EXPRESSION_FIELD_NAME = "name";
        private const string EXPRESSION_FIELD_PROJECT = "project";
        private const string EXPRESSION_FIELD_SET = "set";
        /// <summary>
        /// Values of an operand node's type attribute. readExpressionAsOperation matches them with
        /// literal XPath strings, so changing the constants alone would not change what is read.
        /// </summary>
        private const string EXPRESSION_OPERATOR_LHS = "lhs";
        private const string EXPRESSION_OPERATOR_OPERAND = "operand";//10
        private const string EXPRESSION_OPERATOR_RHS = "rhs";
        private const string EXPRESSION_OPERATOR_TYPE = "type";
        private const string EXPRESSION_TB_ID = "id"; //2
        private const string EXPRESSION_TB_NAME = "name"; //2
        private const string EXPRESSION_TB_PATH = "path"; //2
        private const string EXPRESSION_TYPE = "type";
        private const string EXPRESSION_TYPE_BOOL = "bool";
        private const string EXPRESSION_TYPE_DATE = "date";
        private const string EXPRESSION_TYPE_EXTERNAL = "external";
        private const string EXPRESSION_TYPE_FIELD = "field";
        private const string EXPRESSION_TYPE_LIST = "list";
        private const string EXPRESSION_TYPE_LOGICAL = "logical"; //10
        /// <summary>
        /// Value of a logical expression. The readers treat any value other than AND as OR.
        /// </summary>
        private const string EXPRESSION_TYPE_LOGICAL_AND = "AND"; //10
        private const string EXPRESSION_TYPE_LOGICAL_OR = "OR"; //10
        private const string EXPRESSION_TYPE_NUMBER = "number";
        private const string EXPRESSION_TYPE_OPERATION = "operation"; //10
        private const string EXPRESSION_TYPE_REFERENCE = "reference"; //10
        /// <summary>
        /// Same string as ATTRIBUTE_TYPE_TEXT_BLOCK, but used as an expression kind: a selected
        /// text block described by name, path and id.
        /// </summary>
        private const string EXPRESSION_TYPE_TB = "text_block"; //2
        private const string EXPRESSION_TYPE_TEXT = "text";
        private const string EXPRESSION_TYPE_TEXTWITHFIELDS = "textwithfields"; //5
        private const string EXPRESSION_TYPE_TIME = "time";
        private const string EXPRESSION_VALUE = "value";

        /// <summary>
        /// Root element of a form file. It carries the version, valid and groupstate attributes;
        /// the label and the id follow as attribute nodes.
        /// </summary>
        private const string FORM = "form";
        private const string FORM_GROUPSTATE = "groupstate"; //9
        private const string FORM_VALID = "valid";
        private const string FORM_VERSION = "version";

        private const string ITEM = "item"; //5
        private const string OPERATION_EQUAL = "=";//10
        /// <summary>
        /// XMLByteArray2StringWithFields rejects clipboard data whose version attribute differs
        /// from this string, compared exactly.
        /// </summary>
        private const string STRINGWITHFIELDSVERSION = "1.0"; //5
        private const string TBLIST_ID = "id"; //2
        private const string TBLIST_NAME = "name"; //2
        private const string TBLIST_PATH = "path"; //2
        /// <summary>
        /// Object attribute read by readObjectNode. Only the exact lowercase value true turns a
        /// normal object into a rich text one.
        /// </summary>
        private const string TBLIST_RICH = "rich"; //2
        private const string TBLIST_TEXTBLOCK = "textblock"; //2
        private const string TBLIST_TEXTBLOCKS = "textblocks"; //2


        #endregion
        /// <summary>
        /// Dates and times are written and parsed with these exact patterns under the invariant
        /// culture, so a file reads the same whatever the UI culture. For example, a quarter past
        /// two in the afternoon is written 14:15, and a morning hour keeps its leading zero.
        /// </summary>
        private const string C_DATE_FORMAT = "yyyy-MM-dd";
        private const string C_TIME_FORMAT = "HH:mm";
        private const string C_FORM_EDITOR = "Form Editor";

        /// <summary>
        /// Starting minor for every computed version, so nothing this class writes is older than
        /// 1.3, even for a form with no content that needs more.
        /// </summary>
        private static int lowestVersionMinor = 3;
        /// <summary>
        /// Major version that the reader accepts. Each constructor sets it from VERSION_NUMBER; it
        /// is static and stays 0 until a constructor has run.
        /// </summary>
        private static int currentSupportedEditorVersionMajor = 0;
        /// <summary>
        /// For each element type, the highest minor that isElementVersionSupported accepts when the
        /// major matches. For example, a group marked 1.11 fails because 11 is above 10, while a
        /// question marked 1.11 passes.
        /// </summary>
        private static int currentSupportedEditorVersionMinor_ElementText = 5; //highest minor number that the installed FormEditor version is able to read for Elementtype ElementText (Group 5, 200901: Included Fields in Text Block)
        private static int currentSupportedEditorVersionMinor_ElementQuestion = 11; //highest minor number that the installed FormEditor version is able to read for Elementtype ElementQuestion (Group 6 may optionally use Lower/Upper-Bounds, 200902)
        private static int currentSupportedEditorVersionMinor_ElementGroup = 10; //highest minor number that the installed FormEditor version is able to read for Elementtype ElementGroup (Group 10 allows toggling with defined answers)

        /// <summary>
        /// Counters for one save. FormObject2XMLByteArray creates a fresh instance, so numbering
        /// restarts at 0 for each file. Questions and groups are counted separately in write order,
        /// parents before their children.
        /// </summary>
        private class conversionInfo
        {
            // just a simple couter
            public int questionCounter;
            public int groupCounter;
        }

        #region private varibales
        
        /// <summary>
        /// Views and field sets for the current load, keyed by name. The public load methods set
        /// them and clear them in their finally blocks, so the read helpers that use them only work
        /// inside such a call.
        /// </summary>
        private Dictionary<string, View> myViews = null;   // identifier: view.FullName
        private Dictionary<string, FieldSet> myFieldSets = null;
        /// <summary>
        /// Trimmed version of the form being loaded, set by validateVersion. readQuestionNode and
        /// readExpressionAsViewObject use it for their older-file handling. XMLByteArray2Object
        /// never sets it, so those version branches do not apply to element lists.
        /// </summary>
        private string myCurrentXMLVersion = null;
        /// <summary>
        /// Set when the user picks a replacement field or view during a load.
        /// XMLByteArray2FormObject then sets AmChanged on the resulting form.
        /// </summary>
        private bool changedDuringLoad = false;
        #endregion

        /// <summary>
        /// Optional sink for log lines. The parameterless constructor leaves it null, and Log then
        /// does nothing.
        /// </summary>
        private LoggerDelegate myLogger;
        public delegate void LoggerDelegate(string line);
        private void Log(string line)
        {
            if (myLogger != null)
            {
                myLogger(line);
            }
        }

        /// <summary>
        /// Constructor to ignoring logging.
        /// </summary>
        public XMLConverter()
        {
            // Parses the major part of VERSION_NUMBER, for example 1 from 1.11, and falls back to
            // 1 if parsing fails. The field is static, so the result applies to every instance.
            try
            {
                string[] versionNumPerDot = VERSION_NUMBER.Split('.');
                currentSupportedEditorVersionMajor = Convert.ToInt32(versionNumPerDot[0]);
            }
            catch (System.Exception)
            {
                currentSupportedEditorVersionMajor = 1;
            }
        }

        /// <summary>
        /// Constructor to allow logging.
        /// </summary>
        /// <param name="logger"></param>
        public XMLConverter(string language, LoggerDelegate logger)
        {
            myLogger = logger;
            // Sets the UI culture of the calling thread. That culture decides the language of the
            // Properties.Resources messages used by this class, so it is set before anything can
            // be logged or shown.
            SetLanguage(language);
            try
            {
                string[] versionNumPerDot = VERSION_NUMBER.Split('.');
                currentSupportedEditorVersionMajor = Convert.ToInt32(versionNumPerDot[0]);
            }
            catch (System.Exception)
            {
                currentSupportedEditorVersionMajor = 1;
            }
        }

        /// <summary>
        /// SetLanguage of the Editor GUI
        /// </summary>
        /// <param name="pLanguageId"></param>
        private static void SetLanguage(string pLanguageId)
        {
            // An unknown or null culture name throws here, and the thread then falls back to
            // English.
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(pLanguageId);
            }
            catch
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }
        }

        #region global public transformationfunctions
        /// <summary>
        /// Loads an xml form and transforms it to html.
        /// </summary>
        /// <param name="pByteArray"></param>
        /// <param name="pResourcesFolder"></param>
        /// <param name="pOutput"></param>
        public void TransformXMLtoHTML(byte[] pByteArray, string pResourcesFolder, Stream pOutput)
        {

            XmlDocument myXmlDocument = null;

            try
            {
                // The byte array must not be null. MemoryStream throws on null, and the outer
                // catch then ends the call without writing output.
                MemoryStream myXmlStream = new MemoryStream(pByteArray);
                myXmlStream.Position = 0;

                try
                {
                    // read stream to xmldocument
                    myXmlDocument = new XmlDocument();
                    // With the resolver disabled, the load does not fetch external DTDs or
                    // entities that the input refers to. The other load methods set this up the
                    // same way.
                    myXmlDocument.XmlResolver = null;
                    myXmlDocument.Load(myXmlStream);
                }
                catch (XmlException e)
                {
                    myXmlStream.Close();
                    string message = Properties.Resources.MSG_UNEXPECTED_ERROR_LOADING + ": " + e.Message;
                    Log(message);
                    // A parse error is only logged; no message box is shown. The transform below
                    // then receives a null document, and its failure ends in the outer catch.
                    myXmlDocument = null;    // cancel loading
                }
                myXmlStream.Close();

                MemoryStream mso = null;

                #region Loadresource
                // The XSLT stylesheet is embedded in the assembly resources as bytes.
                mso = new MemoryStream(Properties.Resources.XMLtoHTML);
                #endregion


                // transform:
                XslCompiledTransform xsl = new XslCompiledTransform();
                XsltArgumentList xslarg = new XsltArgumentList();
                // Both parameters use the empty namespace. The resources folder arrives with
                // forward slashes, for example C:\res\img becomes C:/res/img. A null folder throws
                // here and ends in the outer catch.
                xslarg.AddParam("readonly", "", "y");

                xslarg.AddParam("resources", "", pResourcesFolder.Replace("\\", "/"));

                XmlReader xslreader = XmlReader.Create(mso);

                // Null settings mean the default XsltSettings. The URL resolver lets the
                // stylesheet resolve its own imports and includes.
                xsl.Load(xslreader, null, new XmlUrlResolver());
                // Output goes straight into the caller's stream, which this method neither rewinds
                // nor closes.
                xsl.Transform(myXmlDocument, xslarg, pOutput);
            }
            catch (Exception)
            {
                // error: do nothing
            }
            finally
            {
                myXmlDocument = null;
            }
        }
        /// <summary>
        /// Builds a tree from a textblocks root with folder and object children. The result is the
        /// Nodes collection of a detached root node, so the caller gets only the children. The
        /// method returns null for null input, a parse error, a missing root or any exception.
        /// </summary>
        public TreeNodeCollection ReadTextblockSelection(byte[] pByteArray)
        {
            XmlDocument myXmlDocument = null;

            try
            {

                if (pByteArray == null) return null;

                MemoryStream myXmlStream = new MemoryStream(pByteArray);
                myXmlStream.Position = 0;

                try
                {
                    // read stream to xmldocument
                    myXmlDocument = new XmlDocument();
                    myXmlDocument.XmlResolver = null;
                    myXmlDocument.Load(myXmlStream);
                }
                catch (XmlException e)
                {
                    myXmlStream.Close();
                    string message = Properties.Resources.MSG_UNEXPECTED_ERROR_LOADING + ": " + e.Message;
                    Log(message);
                    MessageBox.Show(message, MessageBoxTitle);
                    return null;    // cancel loading
                }
                myXmlStream.Close();

                TreeNode tn = new TreeNode(TBLIST_TEXTBLOCKS);
                TreeNodeCollection folderscollection = tn.Nodes;


                // add edit area to tree
                XmlNode xmlroot = myXmlDocument.SelectSingleNode(TBLIST_TEXTBLOCKS);
                // The document element must be named textblocks, or the method returns null
                // without a message.
                if (xmlroot == null) return null;

                XmlNodeList folders = xmlroot.SelectNodes("folder");
                if (folders != null)
                {
                    foreach (XmlNode xnfolder in folders)
                    {
                        // Top-level folders use the text-only folder image and carry a NotHandled
                        // tag. readFolderNode gives nested folders the image value as their tag as
                        // well.
                        readFolderNode(xnfolder, folderscollection, SelectionObject.SelectionTypes.FolderTBTextOnly, SelectionObject.SelectionTypes.NotHandled);
                    }
                }

                XmlNodeList objects = xmlroot.SelectNodes("object");
                if (objects != null)
                {
                    foreach (XmlNode xnobject in objects)
                    {
                        // Top-level objects use the normal object type for both image and tag,
                        // which lets readObjectNode apply the rich flag to them.
                        readObjectNode(xnobject, folderscollection, SelectionObject.SelectionTypes.FolderTBObjectNormal, SelectionObject.SelectionTypes.FolderTBObjectNormal);
                    }
                }

                return folderscollection;
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                myCurrentXMLVersion = null;
                myXmlDocument = null;
            }
        }

        #endregion

        #region read from xml to object
        /// <summary>
        /// Translates the Xmlbytearray and all its xml elements to a form object.
        /// </summary>
        /// <param name="pByteArray"></param>
        /// <param name="pFieldSets"></param>
        /// <param name="pViews"></param>
        public ElementForm XMLByteArray2FormObject(byte[] pByteArray, Dictionary<string, FieldSet> pFieldSets, Dictionary<string, View> pViews, bool isQForm)
        {
            XmlDocument myXmlDocument = null;

            try
            {
                // Null dictionaries are stored as null. A field reference then cannot be resolved,
                // and getField ends in its catch with a parsing message. A view reference fails in
                // the same way through readQuestionNode's catch.
                if (pViews != null)
                {
                    myViews = pViews;
                }
                else
                {
                    myViews = null;
                }
                if (pFieldSets != null)
                {
                    myFieldSets = pFieldSets;
                }
                else
                {
                    myFieldSets = null;
                }

                MemoryStream myXmlStream = new MemoryStream(pByteArray);
                myXmlStream.Position = 0;

                try
                {
                    // read stream to xmldocument
                    myXmlDocument = new XmlDocument();
                    myXmlDocument.XmlResolver = null;
                    myXmlDocument.Load(myXmlStream);
                }
                catch (XmlException e)
                {
                    myXmlStream.Close();
                    string message = Properties.Resources.MSG_UNEXPECTED_ERROR_LOADING + ": " + e.Message;
                    Log(message);
                    MessageBox.Show(message, MessageBoxTitle);
                    return null;    // cancel loading
                }
                myXmlStream.Close();

                // create form / root element
                ElementForm result = new ElementForm(0, new StringWithFields());

                // read first node
                XmlNode myXmlFormNode = myXmlDocument.SelectSingleNode(FORM);
                // The document element must be named form. Otherwise the load returns null without
                // a message.
                if (myXmlFormNode == null) return null;

                // check version:
                XmlAttribute versionAttribute = myXmlFormNode.Attributes[FORM_VERSION];
                // A missing or unlisted version is refused before any element is read. As a side
                // effect, validateVersion stores an accepted version for the version-specific
                // branches used later.
                if (versionAttribute == null || !validateVersion(versionAttribute.Value))
                {
                    string message = Properties.Resources.MSG_UNSUPPORTED_VERSION;
                    Log(message);
                    MessageBox.Show(message, MessageBoxTitle);
                    return null;
                }
                // readFormNode fails as soon as one child fails, and the whole load then returns
                // null.
                if (readFormNode(myXmlFormNode, result, isQForm))
                {
                    //resolve Groupreferences to question list
                    Dictionary<string, ElementQuestion> questionslist = new Dictionary<string, ElementQuestion>();
                    // Collects the form's questions into a dictionary. resolveReferences looks up
                    // the toggle ids read from groups among its keys.
                    result.RetrieveNamedQuestions(ref questionslist, null);
                    if (!resolveReferences(result, ref questionslist))
                        return null;
                    if (changedDuringLoad) result.AmChanged = true;
                    return result;
                }
                return null;
            }
            catch (System.Exception)
            {
                // Any exception gives null with no message. Messages appear only from the inner
                // steps that catch their own errors.
                return null;
            }
            finally
            {
                myFieldSets = null;
                myViews = null;
                myCurrentXMLVersion = null;
                myXmlDocument = null;
            }
        }

        /// <summary>
        /// Translates the elements of the Xmlbytearray to a list of element objects.
        /// Elements with severe errors are left out.
        /// </summary>
        /// <param name="pByteArray"></param>
        /// <param name="pFieldSets"></param>
        /// <param name="pViews"></param>
        public List<ElementBase> XMLByteArray2Object(byte[] pByteArray, Dictionary<string, FieldSet> pFieldSets, Dictionary<string, View> pViews, bool isQForm, ElementBase mainElement, Dictionary<ElementBase, ErrorData> invalidElements)
        {
            XmlDocument myXmlDocument = null;

            try
            {
                if (pViews != null)
                {
                    myViews = pViews;
                }
                else
                {
                    myViews = null;
                }
                if (pFieldSets != null)
                {
                    myFieldSets = pFieldSets;
                }
                else
                {
                    myFieldSets = null;
                }

                MemoryStream myXmlStream = new MemoryStream(pByteArray);
                myXmlStream.Position = 0;

                try
                {
                    // read stream to xmldocument
                    myXmlDocument = new XmlDocument();
                    myXmlDocument.XmlResolver = null;
                    myXmlDocument.Load(myXmlStream);
                }
                catch (XmlException e)
                {
                    myXmlStream.Close();
                    string message = Properties.Resources.MSG_UNEXPECTED_ERROR_LOADING + ": " + e.Message;
                    Log(message);
                    MessageBox.Show(message, MessageBoxTitle);
                    return null;    // cancel loading
                }
                myXmlStream.Close();

                // The selection starts at the document node, so it finds the document element only
                // when that element is named element. The list therefore holds at most one node.
                XmlNodeList elements = myXmlDocument.SelectNodes(ELEMENT);
                List<ElementBase> result = new List<ElementBase>();
                foreach (XmlNode item in elements)
                {
                    // Uses the overload that returns the element without attaching it.
                    // invalidElements must not be null here, because ContainsKey is called on it,
                    // and the outer catch would turn the resulting exception into a null result.
                    ElementBase element = readElementNode(item, isQForm, invalidElements);
                    if (element != null)
                    {
                        bool addElement = true;
                        if (invalidElements.ContainsKey(element))
                        {
                            // An element with a recorded error stays in the result unless its
                            // ErrorData reports the error as severe.
                            addElement = !invalidElements[element].isSevereError();
                        }
                        if (addElement)
                        {
                            result.Add(element);
                        }
                    }
                }
                return result;
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                myFieldSets = null;
                myViews = null;
                myCurrentXMLVersion = null;
                myXmlDocument = null;
            }
        }

        #region Private method for the version check
        /// <summary>
        /// Requires an exact match after trimming; ToUpper changes no digits. For example, " 1.5 "
        /// is accepted and stored as 1.5, while 1.1, 1.12 or 2.0 are refused. Only an accepted
        /// version is stored in myCurrentXMLVersion.
        /// </summary>
        private bool validateVersion(string pVersion)
        {
            bool result = false;
            string version = pVersion.Trim().ToUpper();
            switch (version)
            {
                case "1.2":
                case "1.3":
                case "1.4":
                case "1.5":
                case "1.6":
                case "1.7":
                case "1.8":
                case "1.9":
                case "1.10":
                case VERSION_NUMBER:
                    result = true;
                    break;
                default:
                    result = false;
                    break;
            }
            if (result)
            {
                myCurrentXMLVersion = version;
            }
            return result;
        }

        /// <summary>
        /// Returns the larger of the two minors, for example (8, 5) gives 8 and (3, 10) gives 10,
        /// so a running version can only rise.
        /// </summary>
        private static int setmaxhvnumber(int hvnumber, int new_hvnumber)
        {
            if (hvnumber > new_hvnumber)
            {
                new_hvnumber = hvnumber;
            }
            return new_hvnumber;
        }

        /// <summary>
        /// Splits major.minor; a missing minor counts as 0, and a non-numeric part refuses the
        /// element. With the same major, the element passes when its minor is within the limit for
        /// its type, which is 0 for other types. A lower major passes and a higher one fails. With
        /// major 1 set: group 1.10 passes, text 1.7 fails since 7 &gt; 5, and 0.99 passes.
        /// </summary>
        private static bool isElementVersionSupported(ElementBase element, string elementVersionNumber)
        {
            // No version attribute means an element from before versioning, and such an element is
            // accepted.
            if (elementVersionNumber == null)
            {
                return true;
            }

            int allowedMinor = 0;
            int majorVersionNumber;
            int minorVersionNumber = 0;
            string[] majorMinorVersions = elementVersionNumber.Split('.');
            try
            {
                if (majorMinorVersions.Length > 0)
                {
                    majorVersionNumber = Convert.ToInt32(majorMinorVersions[0]);
                }
                else
                {
                    majorVersionNumber = Convert.ToInt32(elementVersionNumber);
                }
            }
            catch (Exception)
            {
                return false;
            }

            if (majorMinorVersions.Length > 1)
            {
                try
                {
                    minorVersionNumber = Convert.ToInt32(majorMinorVersions[1]);
                }
                catch (Exception)
                {
                    return false;
                }
            }

            if (element is ElementGroup)
            {
                allowedMinor = XMLConverter.currentSupportedEditorVersionMinor_ElementGroup;
            }
            if (element is ElementText)
            {
                allowedMinor = XMLConverter.currentSupportedEditorVersionMinor_ElementText;
            }
            if (element is ElementQuestion)
            {
                allowedMinor = XMLConverter.currentSupportedEditorVersionMinor_ElementQuestion;
            }

            if (currentSupportedEditorVersionMajor == majorVersionNumber)
            {
                return (allowedMinor >= minorVersionNumber);
            }
            else
            {
                return (currentSupportedEditorVersionMajor > majorVersionNumber);
            }
        }

        /// <summary>
        /// That functions will be called by checkElementVersion each time an element is read and is used to determine the version of the file.
        /// Important: The older versions must not be overwritten by online update! (Otherwise old FormEditor could not read the file version)
        /// </summary>
        /// <param name="element"></param>
        /// <param name="lastvnumber"></param>
        /// <returns></returns>
        private static int determineElementVersionNumber(ElementBase element, int lastvnumber, bool isSmartForm)
        {
            // For questions, only the first matching branch of the else-if chain counts. For
            // example, in a smart form a text-block question without validation gets 8 from the
            // second branch, not 7 or 11. Errors are shown in a message box, and the value reached
            // so far is returned.
            int vnumber = lastvnumber;
            try
            {
                //1.10
                if (element is ElementGroup)
                {
                    ElementGroup group = (ElementGroup)element;
                    // A group needs 10 when it has show conditions or more than one toggle
                    // condition. A single toggle alone keeps the lower value.
                    if ((group.ShowConditions.Count > 0) || (group.ToggleConditions.Count > 1))
                    {
                        vnumber = setmaxhvnumber(vnumber, 10);
                    }
                }

                //1.5
                else if (element is ElementText)
                {
                    // A text block needs 5 only when its text contains fields.
                    if (((ElementText)element).Text.ContainsFields())
                    {
                        vnumber = setmaxhvnumber(vnumber, 5);
                    }
                }

                else if (element is ElementQuestion)
                {
                    ElementQuestion question = element as ElementQuestion;

                    //1.8
                    if (question.AnswersField != null)
                    {
                        // Choices taken from a field need 8.
                        vnumber = setmaxhvnumber(vnumber, 8);
                    }
                    //Q-Form uses elements of version 1.11 but ignores them (-> hide properties).
                    //That means that the Online Updater should not call any case out in case of incomplete QForm objects.
                    else if (isSmartForm && question.ValidationType == ElementQuestion.AnswerValidationTypes.NoValidation)
                    {
                        vnumber = setmaxhvnumber(vnumber, 8);
                    }

                    //1.7
                    else if (question.QuestionType == ElementQuestion.QuestionTypes.TextBlock)
                    {
                        vnumber = setmaxhvnumber(vnumber, 7);

                        // A text-block question needs 7, and 11 when its selection is rich text.
                        if (question.SelObj != null && question.SelObj.SelectionType == SelectionObject.SelectionTypes.RichText)
                        {
                            vnumber = setmaxhvnumber(vnumber, 11);
                        }
                    }

                    //1.6
                    else if (question.QuestionType == ElementQuestion.QuestionTypes.Time)
                    {
                        // A time question needs 6.
                        vnumber = setmaxhvnumber(vnumber, 6);
                    }

                    //1.5
                    else if (question.QuestionText.ContainsFields() ||
                        (question.Helptext != null && question.Helptext.ContainsFields()) ||
                        question.QuestionType == ElementQuestion.QuestionTypes.Number)
                    {
                        vnumber = setmaxhvnumber(vnumber, 5);
                    }
                        //Q-Form uses elements of version 1.11 but ignores them (-> hide properties).
                        //That means that the Online Updater should not call any case out in case of incomplete QForm objects.
                    else if (question.ValidationType != ElementQuestion.AnswerValidationTypes.NoValidation
                    && !(isSmartForm && question.ValidationType == ElementQuestion.AnswerValidationTypes.REQUIRED && (question.ErrorMessage == null || string.IsNullOrEmpty(question.ErrorMessage.ToString().Trim()))))
                    {
                        vnumber = setmaxhvnumber(vnumber, 5);
                    }
                    else if (question.QuestionType == ElementQuestion.QuestionTypes.MULTIPLECHOICE)
                    {
                        // Multiple choice needs 4 with multiselect, and 5 as soon as one answer
                        // contains fields; the loop stops at the first such answer.
                        if (question.Multiselect)
                        {
                            vnumber = setmaxhvnumber(vnumber, 4);
                        }
                        foreach (StringWithFields strwf in question.Answers)
                        {
                            if (strwf.ContainsFields())
                            {
                                vnumber = setmaxhvnumber(vnumber, 5);
                                break;
                            }
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, XMLConverter.MessageBoxTitle);
            }
            return vnumber;
        }



        /// <summary>
        /// Determines version number for the group's children.
        /// This method is called for the group object only, but iterates through all children (and children of its children, etc).
        /// </summary>
        /// <param name="element"></param>
        /// <param name="lastvnumber"></param>
        /// <param name="isSmartForm"></param>
        /// <returns></returns>
        private static int determineChildrenVersionNumber(ElementBase element, int lastvnumber, bool isSmartForm)
        {
            // Walks all descendants depth first: first each child's own need, then the child's
            // children. The running maximum is carried through the recursion, and exceptions are
            // shown and end the walk at the value reached so far.
            int vnumber = lastvnumber;

            try
            {
                if (element.Children != null)
                {
                    foreach (ElementBase ebase in element.Children)
                    {
                        vnumber = determineElementVersionNumber(ebase, vnumber, isSmartForm);
                        vnumber = determineChildrenVersionNumber(ebase, vnumber, isSmartForm);
                    }
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, XMLConverter.MessageBoxTitle);
            }
            return vnumber;
        }

        /// <summary>
        /// The form version is major.max-minor. It starts at 3, rises with every descendant, then
        /// goes to 5 if the title has fields and to 9 if GroupState is set. For example, a
        /// non-smart form whose only child is a time question without a choice field, with
        /// GroupState set, gives max(6, 9), so 1.9. Any exception gives 1.3. Unlike the element
        /// versions, this covers all descendants.
        /// </summary>
        public static string determineVersionNumber(ElementForm element, bool isSmartForm)
        {
            string versionString;
            try
            {
                string[] versionNumberPerDot = VERSION_NUMBER.Split('.');
                int vnumber = lowestVersionMinor;
                //determine the version number of the following children sequence
                vnumber = determineChildrenVersionNumber(element, vnumber, isSmartForm);

                //determine the versionnumber by the form data
                if (element.FormTitle.ContainsFields() && vnumber < 5)
                {
                    vnumber = 5;
                }

                if (element.GroupState && vnumber < 9)
                {
                    vnumber = 9;
                }
                if (versionNumberPerDot.Length == 2)
                {
                    // With 1.11 as VERSION_NUMBER the split gives two parts, so the major comes
                    // from the constant and the minor from the computation.
                    versionString = versionNumberPerDot[0] + "." + vnumber.ToString();
                }
                else
                {
                    versionString = "1." + vnumber.ToString();
                }
            }
            catch (System.Exception)
            {
                versionString = "1.3";
            }
            return versionString;
        }

        #endregion

        /// <summary>
        /// A named folder becomes a tree node tagged with a SelectionObject. A folder without a
        /// name adds nothing itself, and its children go into the parent collection. Nested folders
        /// reuse folderindex for both image and tag, and their objects get the next enum value. The
        /// result is false only if a child returns false.
        /// </summary>
        private bool readFolderNode(XmlNode pNode, TreeNodeCollection tbcollection, SelectionObject.SelectionTypes folderindex, SelectionObject.SelectionTypes foldertag)
        {
            XmlAttribute name = pNode.Attributes["name"];
            XmlAttribute id = pNode.Attributes["id"];
            XmlAttribute path = pNode.Attributes["path"];
            TreeNodeCollection newfolderscollection = tbcollection; // start for further search

            if (name != null)
            {
                string questionnaireid = "";
                string pathtextblock = "";
                if (id != null)
                {
                    questionnaireid = id.Value;
                }
                if (path != null)
                {
                    pathtextblock = path.Value;
                }
                // Image and selected image both use the numeric value of the folder type.
                TreeNode titreenode = new TreeNode(name.Value, (int)folderindex, (int)folderindex);

                XmlAttribute tooltip = pNode.Attributes["desc"];
                if (tooltip != null)
                {
                    titreenode.ToolTipText = tooltip.Value;
                }


                // A missing id or path becomes an empty string in the tag.
                SelectionObject ss = new SelectionObject(foldertag, questionnaireid, name.Value, pathtextblock);
                titreenode.Tag = ss;
                tbcollection.Add(titreenode);
                newfolderscollection = titreenode.Nodes; // on this folder we search in
            }

            XmlNodeList folders = pNode.SelectNodes("folder");
            if (folders != null)
            {
                foreach (XmlNode xnfolder in folders)
                {
                    if (!readFolderNode(xnfolder, newfolderscollection, folderindex, folderindex)) return false;
                }
            }

            XmlNodeList objects = pNode.SelectNodes("object");
            if (objects != null)
            {
                foreach (XmlNode xnobject in objects)
                {
                    // This is enum arithmetic: objects use the member whose value is one above
                    // folderindex, for both image and tag.
                    if (!readObjectNode(xnobject, newfolderscollection, folderindex + 1, folderindex + 1)) return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Objects without a name are skipped, and the method always returns true.
        /// </summary>
        private bool readObjectNode(XmlNode pNode, TreeNodeCollection tbcollection, SelectionObject.SelectionTypes objectindex, SelectionObject.SelectionTypes objecttag)
        {
            XmlAttribute name = pNode.Attributes["name"];
            XmlAttribute id = pNode.Attributes["id"];
            XmlAttribute path = pNode.Attributes["path"];
            XmlAttribute rich = pNode.Attributes[TBLIST_RICH];
            if (name != null)
            {
                string questionnaireid = "";
                string pathtextblock = "";
                string richtext = "";
                if (id != null)
                {
                    questionnaireid = id.Value;
                }
                if (path != null)
                {
                    pathtextblock = path.Value;
                }
                // The rich flag counts only for normal objects and only as the exact lowercase
                // value true. It switches both the image and the tag to RichText.
                if (objecttag == SelectionObject.SelectionTypes.FolderTBObjectNormal && rich != null)
                {
                    richtext = rich.Value;
                    if (richtext.Equals("true"))
                    {
                        objectindex = SelectionObject.SelectionTypes.RichText;
                        objecttag = SelectionObject.SelectionTypes.RichText;
                    }
                }
                // The selected image is the index after the normal one.
                TreeNode titreenode = new TreeNode(name.Value, (int)objectindex, (int)objectindex + 1);

                XmlAttribute tooltip = pNode.Attributes["desc"];
                if (tooltip != null)
                {
                    titreenode.ToolTipText = tooltip.Value;
                }

                SelectionObject ss = new SelectionObject(objecttag, questionnaireid, name.Value, pathtextblock);
                titreenode.Tag = ss;
                tbcollection.Add(titreenode);
            }
            return true;
        }


        /// <summary>
        /// Creates the element without attaching it to a parent. It returns null for a missing or
        /// unknown type, or when reading fails. A question with an unsupported version is still
        /// returned, recorded in invalidElements, and the caller filters it.
        /// </summary>
        public ElementBase readElementNode(XmlNode pNode, bool isQForm, Dictionary<ElementBase, ErrorData> invalidElements)
        {
            if (pNode != null)
            {
                XmlAttribute elementtype = pNode.Attributes[ELEMENT_TYPE];
                if (elementtype == null) return null;

                string element = elementtype.Value;
                if (element == ELEMENT_TYPE_QUESTION)
                {

                    ElementQuestion result = new ElementQuestion(new StringWithFields());
                    if (!readQuestionNode(pNode, result, isQForm, invalidElements))
                        return null;
                    return result;
                }
                else if (element == ELEMENT_TYPE_GROUP)
                {
                    ElementGroup result = new ElementGroup(new StringWithFields());
                    if (!readGroupNode(pNode, result, isQForm, invalidElements))
                        return null;
                    return result;
                }
                else if (element == ELEMENT_TYPE_TEXTBLOCK)
                {
                    ElementText result = new ElementText(new StringWithFields());
                    if (!readTextBlockNode(pNode, result, invalidElements))
                        return null;
                    return result;
                }
            }
            return null;
        }

        /// <summary>
        /// Reads one child and attaches it to pElement. Questions are attached after reading and
        /// only if they have no severe error. Groups and text blocks are attached first, so they
        /// stay in the parent even if reading them fails, although the false result still aborts
        /// the caller. An unknown type returns true and is skipped.
        /// </summary>
        private bool readElementNode(XmlNode pNode, ElementBase pElement, bool isQForm, Dictionary<ElementBase, ErrorData> invalidElements)
        {
            if (pNode != null)
            {
                XmlAttribute elementtype = pNode.Attributes[ELEMENT_TYPE];
                if (elementtype == null) return false;

                string element = elementtype.Value;
                if (element == ELEMENT_TYPE_QUESTION)
                {
                    ElementQuestion result = new ElementQuestion(new StringWithFields());
                    if (!readQuestionNode(pNode, result, isQForm, invalidElements))
                        return false;

                    // Form loads pass no dictionary, so every question read without failure is
                    // attached, including one with an unsupported version that holds only its
                    // label.
                    if (invalidElements == null || !invalidElements.ContainsKey(result) || !invalidElements[result].isSevereError())
                    {
                        pElement.appendChild(result);
                    }
                    return true;
                }
                else if (element == ELEMENT_TYPE_GROUP)
                {
                    ElementGroup result = new ElementGroup(new StringWithFields());
                    pElement.appendChild(result);
                    if (!readGroupNode(pNode, result, isQForm, invalidElements))
                        return false;
                    return true;
                }
                else if (element == ELEMENT_TYPE_TEXTBLOCK)
                {
                    ElementText result = new ElementText(new StringWithFields());
                    pElement.appendChild(result);
                    if (!readTextBlockNode(pNode, result, invalidElements))
                        return false;
                    return true;
                }
                return true; //Unknown type (Version to new) - silently ignoring this information.
            }
            return false;
        }

        /// <summary>
        /// Reads the clipboard format written by StringWithFields2XMLByteArray. Fields are resolved
        /// through getField in paste mode, so an unknown field opens the selection dialog, and a
        /// cancelled choice drops only that field. The method returns null for a wrong version, a
        /// missing root or attribute, or any exception.
        /// </summary>
        public StringWithFields XMLByteArray2StringWithFields(byte[] pByteArray, Dictionary<string, FieldSet> pFieldSets)
        {

            myFieldSets = pFieldSets;
            StringWithFields result;
            XmlDocument myXmlDocument;

            try
            {
                MemoryStream myXmlStream = new MemoryStream(pByteArray);
                myXmlStream.Position = 0;
                try
                {
                    // read stream to xmldocument
                    myXmlDocument = new XmlDocument();
                    myXmlDocument.XmlResolver = null;
                    myXmlDocument.Load(myXmlStream);
                    XmlNode myXmlFormNode = myXmlDocument.SelectSingleNode(EXPRESSION_TYPE_TEXTWITHFIELDS);
                    // A missing root or version attribute throws here, and the outer catch returns
                    // null.
                    string version = myXmlFormNode.Attributes.GetNamedItem("version").Value;

                    if (version != STRINGWITHFIELDSVERSION)
                        return null;

                    result = new StringWithFields();

                    foreach (XmlNode element in myXmlFormNode.ChildNodes)
                    {
                        // Names are compared exactly and case-sensitively. Other child nodes, such
                        // as whitespace, match neither name and are skipped.
                        if (String.Compare(element.Name, CLIPBOARDFORMAT_SWF_FIELD) == 0)
                        {
                            string fieldSetName = element.Attributes.GetNamedItem(CLIPBOARDFORMAT_SWF_FIELDSET).Value;
                            string fieldName = element.Attributes.GetNamedItem(CLIPBOARDFORMAT_SWF_FIELD).Value;
                            Field field = null;
                            if (getField(fieldName, fieldSetName, out field, false, true))
                            {
                                result.AddField(field);
                            }
                        }
                        else if (String.Compare(element.Name, CLIPBOARDFORMAT_SWF_LITERAL) == 0)
                        {
                            // The literal's content is its first child, which the save writes as a
                            // CDATA section.
                            string literalContent = element.FirstChild.Value;
                            if (literalContent != null)
                            {
                                result.AddString(literalContent);
                            }
                        }
                    }
                }
                catch (XmlException)
                {
                    return null;
                }

                myXmlStream.Close();

                return result;
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                myXmlDocument = null;
            }
        }

        /// <summary>
        /// Links every toggle condition in a group to the question named by its ToggleId, and
        /// recurses into nested groups; questions and text blocks are passed over. An empty id is
        /// ignored. An id missing from the dictionary returns false, as does any exception.
        /// </summary>
        private static bool resolveReferences(ElementBase pElement, ref Dictionary<string, ElementQuestion> pQuestionsList)
        {
            try
            {
                if (pElement.Children == null)
                {
                    return true;
                }

                foreach (ElementBase child in pElement.Children)
                {
                    if (child is ElementGroup)
                    {
                        ElementGroup actgroup = child as ElementGroup;

                        if (actgroup != null && actgroup.ToggleConditions.Count > 0)
                        {
                            foreach (Condition cond in actgroup.ToggleConditions)
                            {
                                if (cond.ToggleId != null && cond.ToggleId != String.Empty)
                                {
                                    if (pQuestionsList.ContainsKey(cond.ToggleId))
                                    {
                                        // QuestionValue is the object whose ID writeToggleCondtion
                                        // writes back as the lhs reference on the next save.
                                        cond.QuestionValue = pQuestionsList[cond.ToggleId];
                                        cond.addQuestionReference();
                                    }
                                    else
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                        resolveReferences(actgroup, ref pQuestionsList);
                    }
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        #endregion
        #region write from object to xml
        /// <summary>
        /// Translates all form and question objects into xml and returns the XmlByteArray.
        /// </summary>
        /// <param name="pFormElement"></param>
        public static byte[] FormObject2XMLByteArray(ElementBase pFormElement, bool usePostProcessing, bool isSmartForm)
        {
            try
            {
                // A null element returns null without a message.
                if (pFormElement == null) { return null; }

                // The output is indented with one attribute per line. With UTF-8 chosen here, the
                // writer starts the stream with a byte order mark, which is cut off below.
                XmlWriterSettings wsettings = new XmlWriterSettings();
                wsettings.Indent = true;
                wsettings.NewLineOnAttributes = true;
                wsettings.Encoding = Encoding.UTF8;

                MemoryStream msResult = new MemoryStream();

                // Disposing the writer flushes it. CloseOutput stays at its default of false, so
                // the memory stream can still be read afterwards.
                using (XmlWriter writer = XmlWriter.Create(msResult, wsettings))
                {
                    // The counters start at 0 for each saved file.
                    conversionInfo info = new conversionInfo();

                    writer.WriteStartDocument();

                    Assembly ass = Assembly.GetExecutingAssembly();
                    FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(ass.Location);
                    // The comment holds the file version of the running assembly.
                    writer.WriteComment(" Created by Form Editor version " + fvi.FileVersion + " ");

                    // The element passed in is written according to its type; a form writes its
                    // own root element and all its descendants.
                    writeChild(pFormElement, writer, info, usePostProcessing, isSmartForm);
                }

                // Drops the three-byte UTF-8 byte order mark, so the array starts at the XML
                // declaration. For example, a 500-byte stream yields 497 bytes.
                byte[] result = new byte[msResult.Length - 3];
                msResult.Position = 3;
                msResult.Read(result, 0, (int)msResult.Length - 3);
                msResult.Close();

                return result;
            }
            catch (System.Exception e)
            {
                // A failure while writing any element is shown once, here, and nothing is
                // returned.
                MessageBox.Show(e.Message, MessageBoxTitle);
                return null;
            }
        }

        /// <summary>
        /// Writes the clipboard format that XMLByteArray2StringWithFields reads: literals as CDATA
        /// with an answertype text attribute, and fields by set and name. Items that are neither a
        /// string nor a Field are skipped. Any exception returns null without a message.
        /// </summary>
        public static byte[] StringWithFields2XMLByteArray(StringWithFields pSwf)
        {
            try
            {
                if (pSwf == null) { return null; }

                XmlWriterSettings wsettings = new XmlWriterSettings();
                wsettings.Indent = true;
                wsettings.NewLineOnAttributes = true;
                wsettings.Encoding = System.Text.Encoding.UTF8;

                MemoryStream msResult = new MemoryStream();

                using (XmlWriter writer = XmlWriter.Create(msResult, wsettings))
                {
                    conversionInfo info = new conversionInfo();

                    writer.WriteStartDocument();

                    // The root carries only the format version, which the paste reader checks
                    // exactly.
                    writer.WriteStartElement(EXPRESSION_TYPE_TEXTWITHFIELDS);
                    writer.WriteAttributeString(CLIPBOARDFORMAT_SWF_VERSION, STRINGWITHFIELDSVERSION);

                    foreach (object element in pSwf.Elements)
                    {
                        string literalContent = element as string;
                        if (literalContent != null)
                        {
                            writer.WriteStartElement(CLIPBOARDFORMAT_SWF_LITERAL);
                            writer.WriteAttributeString(ANSWER_TYPE, EXPRESSION_TYPE_TEXT);
                            // CDATA keeps the literal's characters as they are, and the paste
                            // reader takes the section back as the literal's first child.
                            writer.WriteCData(literalContent);
                            writer.WriteEndElement();
                        }
                        else
                        {
                            Field field = element as Field;
                            if (field != null)
                            {
                                writer.WriteStartElement(CLIPBOARDFORMAT_SWF_FIELD);
                                writer.WriteAttributeString(CLIPBOARDFORMAT_SWF_FIELDSET, field.SetName);
                                writer.WriteAttributeString(CLIPBOARDFORMAT_SWF_FIELD, field.Name);
                                writer.WriteEndElement();
                            }
                        }
                    }
                }

                // Removes the byte order mark in the same way as FormObject2XMLByteArray.
                byte[] result = new byte[msResult.Length - 3];
                msResult.Position = 3;
                msResult.Read(result, 0, (int)msResult.Length - 3);
                msResult.Close();

                return result;
            }
            catch (System.Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// A null array writes nothing.
        /// </summary>
        private static void writeChildren(ElementBase[] pChilderen, XmlWriter pWriter, conversionInfo pInfo, bool usePostProcessing, bool isSmartForm)
        {
            if (pChilderen != null)
            {
                foreach (ElementBase child in pChilderen)
                {
                    writeChild(child, pWriter, pInfo, usePostProcessing, isSmartForm);
                }
            }
        }

        /// <summary>
        /// Dispatches on the runtime type, and a type matching none of the four writes nothing. The
        /// catch rethrows unchanged, so any failure reaches FormObject2XMLByteArray, which shows it
        /// once.
        /// </summary>
        private static void writeChild(ElementBase pChild, XmlWriter pWriter, conversionInfo pInfo, bool usePostProcessing, bool isSmartForm)
        {
            if (pChild != null)
            {
                try
                {
                    if (pChild is ElementForm)
                    {
                        writeForm(pChild as ElementForm, pWriter, pInfo, usePostProcessing, isSmartForm);
                    }
                    else if (pChild is ElementQuestion)
                    {
                        writeQuestion(pChild as ElementQuestion, pWriter, pInfo, usePostProcessing, isSmartForm);
                    }
                    else if (pChild is ElementText)
                    {
                        writeTextBlock(pChild as ElementText, pWriter, pInfo, usePostProcessing);
                    }
                    else if (pChild is ElementGroup)
                    {
                        writeGroup(pChild as ElementGroup, pWriter, pInfo, usePostProcessing, isSmartForm);
                    }
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Writes a flag attribute with no expression; the readers test only for its presence.
        /// </summary>
        private static void writeAttribute(XmlWriter pWriter, string pAttributeType)
        {
            pWriter.WriteStartElement(ATTRIBUTE);
            pWriter.WriteAttributeString(ATTRIBUTE_TYPE, pAttributeType);
            pWriter.WriteEndElement();
        }

        /// <summary>
        /// This helper and the writeAttributeWith helpers after it each wrap exactly one expression
        /// in an attribute node, which is the shape getAttributeExpression expects on read.
        /// </summary>
        private static void writeAttributeWithBoolExpression(XmlWriter pWriter, string pAttributeType, bool pBool)
        {
            pWriter.WriteStartElement(ATTRIBUTE);
            pWriter.WriteAttributeString(ATTRIBUTE_TYPE, pAttributeType);
            writeExpressionBool(pWriter, pBool);
            pWriter.WriteEndElement();
        }

        private static void writeAttributeWithTextExpression(XmlWriter pWriter, string pAttributeType, string pText)
        {
            pWriter.WriteStartElement(ATTRIBUTE);
            pWriter.WriteAttributeString(ATTRIBUTE_TYPE, pAttributeType);
            writeExpressionText(pWriter, pText);
            pWriter.WriteEndElement();
        }

        private static void writeAttributeWithTextExpressionAndBase64(XmlWriter pWriter, string pAttributeType, string pText)
        {
            pWriter.WriteStartElement(ATTRIBUTE);
            pWriter.WriteAttributeString(ATTRIBUTE_TYPE, pAttributeType);
            writeExpressionTextWithBase64(pWriter, pText);
            pWriter.WriteEndElement();
        }

        private static void writeAttributeWithExternalExpression(XmlWriter pWriter, string pAttributeType, string pText)
        {
            pWriter.WriteStartElement(ATTRIBUTE);
            pWriter.WriteAttributeString(ATTRIBUTE_TYPE, pAttributeType);
            writeExpressionExternal(pWriter, pText);
            pWriter.WriteEndElement();
        }

        private static void writeAttributeWithDateExpression(XmlWriter pWriter, string pAttributeType, System.DateTime pDate)
        {
            pWriter.WriteStartElement(ATTRIBUTE);
            pWriter.WriteAttributeString(ATTRIBUTE_TYPE, pAttributeType);
            writeExpressionDate(pWriter, pDate);
            pWriter.WriteEndElement();
        }

        private static void writeAttributeWithTimeExpression(XmlWriter pWriter, string pAttributeType, System.DateTime time)
        {
            pWriter.WriteStartElement(ATTRIBUTE);
            pWriter.WriteAttributeString(ATTRIBUTE_TYPE, pAttributeType);
            writeExpressionTime(pWriter, time);
            pWriter.WriteEndElement();
        }

        private static void writeAttributeWithNumberExpression(XmlWriter pWriter, string pAttributeType, decimal pDecimal)
        {
            pWriter.WriteStartElement(ATTRIBUTE);
            pWriter.WriteAttributeString(ATTRIBUTE_TYPE, pAttributeType);
            writeExpressionNumber(pWriter, pDecimal);
            pWriter.WriteEndElement();
        }

        private static void writeAttributeWithFieldExpression(XmlWriter pWriter, string pAttributeType, Field pField, bool usePostProcessing)
        {
            pWriter.WriteStartElement(ATTRIBUTE);
            pWriter.WriteAttributeString(ATTRIBUTE_TYPE, pAttributeType);
            writeExpressionField(pWriter, pField.Name, pField.SetName, pField.Project, pField.TextualRepresentation, usePostProcessing);
            pWriter.WriteEndElement();
        }

        private static void writeAttributeWithTBExpression(XmlWriter pWriter, string pAttributeType, SelectionObject pSelObj, bool usePostProcessing)
        {
            pWriter.WriteStartElement(ATTRIBUTE);
            pWriter.WriteAttributeString(ATTRIBUTE_TYPE, pAttributeType);
            writeExpressionTB(pWriter, pSelObj.Name, pSelObj.Path, pSelObj.Id);
            pWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes one item per value. With post-processing, a value containing fields becomes a
        /// textwithfields expression. Otherwise each value is flattened to its string form and
        /// written with its base64 copy. readExpressionAsValuesList reads both kinds.
        /// </summary>
        private static void writeAttributeWithExpressionsList(XmlWriter pWriter, string pAttributeType, StringWithFields[] pValues, bool usePostProcessing)
        {
            pWriter.WriteStartElement(ATTRIBUTE);
            pWriter.WriteAttributeString(ATTRIBUTE_TYPE, pAttributeType);
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_LIST);
            foreach (StringWithFields answer in pValues)
            {
                pWriter.WriteStartElement(ITEM);
                if (usePostProcessing && answer.ContainsFields())
                {
                    writeExpressionStringWithFields(pWriter, answer, usePostProcessing);
                }
                else
                {
                    writeExpressionTextWithBase64(pWriter, answer.ToString());
                }
                pWriter.WriteEndElement();
            }
            pWriter.WriteEndElement();
            pWriter.WriteEndElement();
        }

        /// <summary>
        /// Keeps the order of the string's parts, one item each. Fields get an empty project, and
        /// their textual representation is written only without post-processing.
        /// </summary>
        private static void writeExpressionStringWithFields(XmlWriter pWriter, StringWithFields pStrWF, bool usePostProcessing)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_TEXTWITHFIELDS);
            foreach (object or in pStrWF.Elements)
            {
                pWriter.WriteStartElement(ITEM);
                if (or is Field)
                {
                    Field f = or as Field;
                    if (f != null)
                    {
                        writeExpressionField(pWriter, f.Name, f.SetName, "", f.TextualRepresentation, usePostProcessing);
                    }
                }
                else if (or is string)
                {
                    string txt = or as string;
                    if (txt != null)
                    {
                        writeExpressionText(pWriter, (string)or);
                    }
                }
                pWriter.WriteEndElement();
            }
            pWriter.WriteEndElement();
        }

        private static void writeAttributeWithStringWithFieldsExpression(XmlWriter pWriter, string pAttributeType, StringWithFields pStrWF, bool usePostProcessing)
        {
            pWriter.WriteStartElement(ATTRIBUTE);
            pWriter.WriteAttributeString(ATTRIBUTE_TYPE, pAttributeType);
            writeExpressionStringWithFields(pWriter, pStrWF, usePostProcessing);
            pWriter.WriteEndElement();
        }


        /// <summary>
        /// CDATA keeps markup characters in the text literal, and readExpressionAsText gets the
        /// text back through InnerText.
        /// </summary>
        private static void writeExpressionText(XmlWriter pWriter, string pText)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_TEXT);
            pWriter.WriteCData(pText);
            pWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes the text twice: its UTF-16 little-endian bytes in base64 as an attribute, and the
        /// escaped text as content. For example, Ab is the bytes 41 00 62 00, stored as QQBiAA==.
        /// The readers in this class use only the content.
        /// </summary>
        private static void writeExpressionTextWithBase64(XmlWriter pWriter, string pText)
        {
            UnicodeEncoding bytestreamtext = new UnicodeEncoding();
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_TEXT);
            pWriter.WriteStartAttribute(BASE64VALUE);
            pWriter.WriteBase64(bytestreamtext.GetBytes(pText), 0, bytestreamtext.GetBytes(pText).Length);
            pWriter.WriteEndAttribute();
            pWriter.WriteValue(pText);
            pWriter.WriteEndElement();
        }

        private static void writeExpressionExternal(XmlWriter pWriter, string pText)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_EXTERNAL);
            // External defaults are plain text content, which readExpressionAsExternal returns
            // unchanged.
            pWriter.WriteValue(pText);
            pWriter.WriteEndElement();
        }

        private static void writeExpressionDate(XmlWriter pWriter, System.DateTime pDate)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_DATE);
            // The invariant culture fixes the calendar and the digits, so readExpressionAsDate can
            // parse the result with the same pattern.
            pWriter.WriteValue(pDate.ToString(C_DATE_FORMAT, CultureInfo.InvariantCulture));
            pWriter.WriteEndElement();
        }

        private static void writeExpressionTime(XmlWriter pWriter, System.DateTime time)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_TIME);
            // Only hours and minutes are kept, so seconds and the date part are lost on save.
            pWriter.WriteValue(time.ToString(C_TIME_FORMAT, CultureInfo.InvariantCulture));
            pWriter.WriteEndElement();
        }

        private static void writeExpressionNumber(XmlWriter pWriter, decimal pDecimal)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_NUMBER);
            pWriter.WriteStartAttribute(EXPRESSION_VALUE);
            // The writer formats a decimal invariantly with a dot, for example 1234.5 and -3. The
            // en-GB parse in readExpressionAsNumber accepts exactly this form.
            pWriter.WriteValue(pDecimal);
            pWriter.WriteEndAttribute();
            pWriter.WriteEndElement();
        }

        private static void writeExpressionBool(XmlWriter pWriter, bool pBool)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_BOOL);
            pWriter.WriteStartAttribute(EXPRESSION_VALUE);
            // Written as lowercase true or false, which Boolean.Parse reads back.
            pWriter.WriteValue(pBool);
            pWriter.WriteEndAttribute();
            pWriter.WriteEndElement();
        }

        /// <summary>
        /// Name and set always identify the field; its textual representation is added only without
        /// post-processing.
        /// </summary>
        private static void writeExpressionField(XmlWriter pWriter, string pFieldName, string pSetName, string pProjectName, string pTextualRepresentation, bool usePostProcessing)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_FIELD);
            pWriter.WriteAttributeString(EXPRESSION_FIELD_NAME, pFieldName);
            pWriter.WriteAttributeString(EXPRESSION_FIELD_SET, pSetName);
            if (!usePostProcessing)
            {
                pWriter.WriteAttributeString(ATTRIBUTE_TYPE_TEXTUALREPRESENTATION, pTextualRepresentation);
            }
            pWriter.WriteEndElement();
        }

        /// <summary>
        /// Stores the selection's name, path and id. readExpressionAsTB requires name and path and
        /// treats id as optional.
        /// </summary>
        private static void writeExpressionTB(XmlWriter pWriter, string pTBName, string pTBPath, string pTBID)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_TB);
            pWriter.WriteAttributeString(EXPRESSION_TB_NAME, pTBName);
            pWriter.WriteAttributeString(EXPRESSION_TB_PATH, pTBPath);
            pWriter.WriteAttributeString(EXPRESSION_TB_ID, pTBID);
            pWriter.WriteEndElement();
        }

        /// <summary>
        /// The value is a question ID, which readToggleCondition reads back into
        /// Condition.ToggleId.
        /// </summary>
        private static void writeExpressionReference(XmlWriter pWriter, string pReferenceId)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_REFERENCE);
            pWriter.WriteStartAttribute(EXPRESSION_VALUE);
            pWriter.WriteValue(pReferenceId);
            pWriter.WriteEndAttribute();
            pWriter.WriteEndElement();
        }


        /// <summary>
        /// This function determines the element's version and writes it as attribute "version".
        /// The major number is taken from VERSION_NUMBER, the minor number is the highest version
        /// the element's content requires, starting from the lowest supported minor version (1.3).
        /// </summary>
        /// <param name="element"></param>
        /// <param name="pWriter"></param>
        private static void writeElementVersion(ElementBase element, XmlWriter pWriter, bool isSmartForm)
        {
            // The minor comes only from the element's own content, not its children. For example,
            // a group with show conditions gets 1.10, while a group holding only a rich-text
            // question gets 1.3.
            string[] versionNumberPerDot = VERSION_NUMBER.Split('.');
            string vnr;
            if (versionNumberPerDot.Length > 1)
            {
                vnr = versionNumberPerDot[0] + ".";
            }
            else
            {
                vnr = "1.";
            }

            int vnumber = lowestVersionMinor; // lowest Minor-Version supported == 1.3

            vnr = vnr + determineElementVersionNumber(element, vnumber, isSmartForm);
            // The attribute is started but not ended here. The writer closes it when the caller
            // writes the next attribute or element, which every caller does straight away.
            pWriter.WriteStartAttribute("version");
            pWriter.WriteValue(vnr);
        }


        /// <summary>
        /// Writes the form root: version, validity and group state as XML attributes, then label
        /// and id as attribute nodes, then all children. An empty FormID is generated and stored on
        /// the form, so saving changes the object.
        /// </summary>
        private static void writeForm(ElementForm form, XmlWriter pWriter, conversionInfo pInfo, bool usePostProcessing, bool isSmartForm)
        {
            pWriter.WriteStartElement(FORM);

            // version
            pWriter.WriteStartAttribute(FORM_VERSION);
            // The form version covers every descendant, while each element's own version covers
            // only that element.
            pWriter.WriteValue(determineVersionNumber(form, isSmartForm));
            pWriter.WriteEndAttribute();

            // valid
            pWriter.WriteStartAttribute(FORM_VALID);
            // The value is stored negated: valid is true when InValid is false.
            pWriter.WriteValue(!form.InValid);
            pWriter.WriteEndAttribute();

            // groupstate
            pWriter.WriteStartAttribute(FORM_GROUPSTATE);
            pWriter.WriteValue(form.GroupState);
            pWriter.WriteEndAttribute();

            // done writing form options

            // label
            if (form.FormTitle.ContainsFields())
            {
                // A title with fields keeps them as a textwithfields expression; a plain title is
                // written as text.
                writeAttributeWithStringWithFieldsExpression(pWriter, ATTRIBUTE_TYPE_LABEL, form.FormTitle, usePostProcessing);
            }
            else
            {
                writeAttributeWithTextExpression(pWriter, ATTRIBUTE_TYPE_LABEL, form.FormTitle.ToString());
            }

            // formid
            if (form.FormID == null || form.FormID == string.Empty)
            {
                form.FormID = form.generateNewID();
            }
            writeAttributeWithTextExpression(pWriter, ATTRIBUTE_TYPE_ID, form.FormID);

            // done writing attributes
            // write children (expressions and elements)

            writeChildren(form.Children, pWriter, pInfo, usePostProcessing, isSmartForm);

            // Closes the form root after all descendants have been written inside it.
            pWriter.WriteEndElement();
        }


        /// <summary>
        /// Writes one question node, and saving can change the question. An empty QuestionID is
        /// generated and stored, and a yes/no question without a default gets false as its default.
        /// </summary>
        private static void writeQuestion(ElementQuestion question, XmlWriter pWriter, conversionInfo pInfo, bool usePostProcessing, bool isSmartForm)
        {
            pWriter.WriteStartElement(ELEMENT);

            pWriter.WriteAttributeString(ELEMENT_TYPE, ELEMENT_TYPE_QUESTION);

            // version
            writeElementVersion(question, pWriter, isSmartForm);

            // id, questiontype
            pWriter.WriteAttributeString(ELEMENT_ID_QUESTION, pInfo.questionCounter.ToString());

            // Answer type priority is date, time, text block, yes/no, number, and otherwise text.
            // A text block writes text plus the text_block flag.
            if (question.Date)
            {
                pWriter.WriteAttributeString(ANSWER_TYPE, ANSWER_TYPE_DATE);
            }
            else if (question.Time)
            {
                pWriter.WriteAttributeString(ANSWER_TYPE, ANSWER_TYPE_TIME);
            }
            else if (question.Text_Block)
            {
                pWriter.WriteAttributeString(ANSWER_TYPE, ANSWER_TYPE_TEXT);
                writeAttribute(pWriter, ATTRIBUTE_TYPE_TEXT_BLOCK);
            }
            else if (question.QuestionType == ElementQuestion.QuestionTypes.YesNoQuestion)
            {
                pWriter.WriteAttributeString(ANSWER_TYPE, ANSWER_TYPE_BOOLEAN);
            }
            else if (question.QuestionType == ElementQuestion.QuestionTypes.Number)
            {
                pWriter.WriteAttributeString(ANSWER_TYPE, ANSWER_TYPE_NUMBER);
            }
            else
            {
                pWriter.WriteAttributeString(ANSWER_TYPE, ANSWER_TYPE_TEXT);
            }

            // The counter is increased after the id is written, so the ids run 0, 1, 2 in write
            // order across the whole form.
            pInfo.questionCounter++;

            // label
            if (question.QuestionText.ContainsFields())
            {
                writeAttributeWithStringWithFieldsExpression(pWriter, ATTRIBUTE_TYPE_LABEL, question.QuestionText, usePostProcessing);
            }
            else
            {
                writeAttributeWithTextExpression(pWriter, ATTRIBUTE_TYPE_LABEL, question.QuestionText.ToString());
            }

            // helptext
            if (question.Helptext != null && question.Helptext.ToString() != String.Empty)
            {
                // Help text is written only when it is not empty.
                if (question.Helptext.ContainsFields())
                {
                    writeAttributeWithStringWithFieldsExpression(pWriter, ATTRIBUTE_TYPE_HELPTEXT, question.Helptext, usePostProcessing);
                }
                else
                {
                    writeAttributeWithTextExpression(pWriter, ATTRIBUTE_TYPE_HELPTEXT, question.Helptext.ToString());
                }
            }

            // Required writes a flag. Other validation writes only the bounds marked present, each
            // as an inclusive flag plus an operand. Operand types other than date, time, field and
            // number write no operand.
            if (question.ValidationType != ElementQuestion.AnswerValidationTypes.NoValidation)
            {
                if (question.ValidationType == ElementQuestion.AnswerValidationTypes.REQUIRED)
                {
                    writeAttribute(pWriter, ATTRIBUTE_TYPE_REQUIRED);
                }
                else
                {
                    if (question.LowerBoundPresent)
                    {
                        writeAttributeWithBoolExpression(pWriter, ATTRIBUTE_TYPE_LOWERBOUND_INCLUSIVE, question.LowerBoundInclusive);
                        switch (question.LowerBoundOperandType)
                        {
                            case ElementQuestion.DefaultAnswerTypes.Date:
                                writeAttributeWithDateExpression(pWriter, ATTRIBUTE_TYPE_LOWERBOUND_OPERAND, question.LowerBoundOperandDate);
                                break;
                            case ElementQuestion.DefaultAnswerTypes.Time:
                                writeAttributeWithTimeExpression(pWriter, ATTRIBUTE_TYPE_LOWERBOUND_OPERAND, question.LowerBoundOperandTime);
                                break;
                            case ElementQuestion.DefaultAnswerTypes.Field:
                                writeAttributeWithFieldExpression(pWriter, ATTRIBUTE_TYPE_LOWERBOUND_OPERAND, question.LowerBoundOperandField, usePostProcessing);
                                break;
                            case ElementQuestion.DefaultAnswerTypes.Number:
                                writeAttributeWithNumberExpression(pWriter, ATTRIBUTE_TYPE_LOWERBOUND_OPERAND, question.LowerBoundOperandNumber);
                                break;
                        }
                    }
                    if (question.UpperBoundPresent)
                    {
                        writeAttributeWithBoolExpression(pWriter, ATTRIBUTE_TYPE_UPPERBOUND_INCLUSIVE, question.UpperBoundInclusive);
                        switch (question.UpperBoundOperandType)
                        {
                            case ElementQuestion.DefaultAnswerTypes.Date:
                                writeAttributeWithDateExpression(pWriter, ATTRIBUTE_TYPE_UPPERBOUND_OPERAND, question.UpperBoundOperandDate);
                                break;
                            case ElementQuestion.DefaultAnswerTypes.Time:
                                writeAttributeWithTimeExpression(pWriter, ATTRIBUTE_TYPE_UPPERBOUND_OPERAND, question.UpperBoundOperandTime);
                                break;
                            case ElementQuestion.DefaultAnswerTypes.Field:
                                writeAttributeWithFieldExpression(pWriter, ATTRIBUTE_TYPE_UPPERBOUND_OPERAND, question.UpperBoundOperandField, usePostProcessing);
                                break;
                            case ElementQuestion.DefaultAnswerTypes.Number:
                                writeAttributeWithNumberExpression(pWriter, ATTRIBUTE_TYPE_UPPERBOUND_OPERAND, question.UpperBoundOperandNumber);
                                break;
                        }
                    }
                }

                // error message
                if (question.ErrorMessage != null
                    && !string.IsNullOrEmpty(question.ErrorMessage.ToString().Trim()))
                {
                    // An error message is written for any validation type, as long as it is not
                    // blank after trimming.
                    if (question.ErrorMessage.ContainsFields())
                    {
                        writeAttributeWithStringWithFieldsExpression(pWriter, ATTRIBUTE_TYPE_ERRORMESSAGE, question.ErrorMessage, usePostProcessing);
                    }
                    else
                    {
                        writeAttributeWithTextExpression(pWriter, ATTRIBUTE_TYPE_ERRORMESSAGE, question.ErrorMessage.ToString());
                    }
                }

            }

            if (question.ReadOnly)
            {
                // Read-only is written only when true, as a bool expression.
                writeAttributeWithBoolExpression(pWriter, ATTRIBUTE_TYPE_READONLY, true);
            }

            // View questions write the view, answer field, flags and id, but no default or
            // choices; readQuestionNode reads the same split.
            if (question.QuestionType == ElementQuestion.QuestionTypes.View)
            {
                if (question.View != null)
                {
                    // The view is stored by Name, which readExpressionAsViewObject looks up in the
                    // views dictionary.
                    writeAttributeWithTextExpression(pWriter, ATTRIBUTE_TYPE_VIEW, question.View.Name);
                }

                if (question.Answer != null)
                {
                    writeAttributeWithFieldExpression(pWriter, ATTRIBUTE_TYPE_ANSWER, question.Answer, usePostProcessing);
                }

                // autoinsert is optional
                if (question.Autoinsert)
                {
                    writeAttribute(pWriter, ATTRIBUTE_TYPE_AUTOINSERT);
                }

                // id
                if (question.QuestionID == null || question.QuestionID == String.Empty)
                {
                    // The generated id is stored on the question, so a second save writes the same
                    // id.
                    question.QuestionID = question.generateNewID();
                }
                writeAttributeWithTextExpression(pWriter, ATTRIBUTE_TYPE_ID, question.QuestionID);

                // generatedid is optional
                if (question.GeneratedID)
                {
                    writeAttribute(pWriter, ATTRIBUTE_TYPE_GENERATEDID);
                }
                // multiselect is optional
                if (question.Multiselect)
                {
                    writeAttribute(pWriter, ATTRIBUTE_TYPE_MULTISELECT);
                }
                // order is optional
                if (question.Order)
                {
                    writeAttribute(pWriter, ATTRIBUTE_TYPE_ORDER);
                }

                // selectall is optional
                if (question.SelectAll)
                {
                    writeAttribute(pWriter, ATTRIBUTE_TYPE_SELECTALL);
                }
            }
            else
            {
                if (question.Answer != null)
                {
                    writeAttributeWithFieldExpression(pWriter, ATTRIBUTE_TYPE_ANSWER, question.Answer, usePostProcessing);
                    // Feedback is written only together with an answer field.
                    if (question.HasError)
                    {
                        writeAttributeWithTextExpression(pWriter, ATTRIBUTE_TYPE_FEEDBACK, question.HasErrorMessage);
                    }
                }

                // id
                if (question.QuestionID == null || question.QuestionID == String.Empty)
                {
                    question.QuestionID = question.generateNewID();
                }
                writeAttributeWithTextExpression(pWriter, ATTRIBUTE_TYPE_ID, question.QuestionID);

                // generatedid is optional
                if (question.GeneratedID)
                {
                    writeAttribute(pWriter, ATTRIBUTE_TYPE_GENERATEDID);
                }
                // Number questions always write both digit counts. Other questions write maxlength
                // only when it is not zero.
                if (question.QuestionType == ElementQuestion.QuestionTypes.Number)
                {
                    writeAttributeWithNumberExpression(pWriter, ATTRIBUTE_TYPE_INTEGRALDIGITS, question.IntegralDigits);
                    writeAttributeWithNumberExpression(pWriter, ATTRIBUTE_TYPE_DECIMALDIGITS, question.DecimalDigits);
                }
                else if (question.MaxTextLength != 0)
                {
                    writeAttributeWithNumberExpression(pWriter, ATTRIBUTE_TYPE_MAXLENGTH, question.MaxTextLength);
                }

                // a YesNoQuestion without default gets the default answer "false"
                if (question.QuestionType == ElementQuestion.QuestionTypes.YesNoQuestion)
                {
                    if (question.DefaultAnswerType == ElementQuestion.DefaultAnswerTypes.None)
                    {
                        // Sets the default on the question object itself, so after saving the
                        // question keeps a Boolean false default.
                        question.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Boolean;
                        question.DefaultAnswerBoolean = false;
                    }
                }

                // default
                if (question.DefaultAnswerType != ElementQuestion.DefaultAnswerTypes.None)
                {
                    if (question.DefaultAnswerType == ElementQuestion.DefaultAnswerTypes.Text)
                    {
                        StringWithFields defaulttext = question.DefaultAnswerText;
                        // Without post-processing, or without fields, the default is flattened to
                        // text and written with its base64 copy.
                        if (usePostProcessing && defaulttext.ContainsFields())
                        {
                            writeAttributeWithStringWithFieldsExpression(pWriter, ATTRIBUTE_TYPE_DEFAULT, defaulttext, usePostProcessing);
                        }
                        else
                        {
                            writeAttributeWithTextExpressionAndBase64(pWriter, ATTRIBUTE_TYPE_DEFAULT, defaulttext.ToString());
                        }
                    }
                    else if (question.DefaultAnswerType == ElementQuestion.DefaultAnswerTypes.Field && question.DefaultAnswerField != null)
                    {
                        // A Field default with no field set writes nothing, because the condition
                        // above skips it.
                        writeAttributeWithFieldExpression(pWriter, ATTRIBUTE_TYPE_DEFAULT, question.DefaultAnswerField, usePostProcessing);
                    }
                    else if (question.DefaultAnswerType == ElementQuestion.DefaultAnswerTypes.External)
                    {
                        writeAttributeWithExternalExpression(pWriter, ATTRIBUTE_TYPE_DEFAULT, question.DefaultAnswerExternal);
                    }
                    else if (question.DefaultAnswerType == ElementQuestion.DefaultAnswerTypes.Date)
                    {
                        writeAttributeWithDateExpression(pWriter, ATTRIBUTE_TYPE_DEFAULT, question.DefaultAnswerDate);
                    }
                    else if (question.DefaultAnswerType == ElementQuestion.DefaultAnswerTypes.Time)
                    {
                        writeAttributeWithTimeExpression(pWriter, ATTRIBUTE_TYPE_DEFAULT, question.DefaultAnswerTime);
                    }
                    else if (question.DefaultAnswerType == ElementQuestion.DefaultAnswerTypes.Boolean)
                    {
                        writeAttributeWithBoolExpression(pWriter, ATTRIBUTE_TYPE_DEFAULT, question.DefaultAnswerBoolean);
                    }
                    else if (question.DefaultAnswerType == ElementQuestion.DefaultAnswerTypes.Number)
                    {
                        writeAttributeWithNumberExpression(pWriter, ATTRIBUTE_TYPE_DEFAULT, question.DefaultAnswerNumber);
                    }
                    else if (question.DefaultAnswerType == ElementQuestion.DefaultAnswerTypes.List)
                    {
                        writeAttributeWithExpressionsList(pWriter, ATTRIBUTE_TYPE_DEFAULT, question.DefaultAnswerList, usePostProcessing);
                    }
                    else if (question.DefaultAnswerType == ElementQuestion.DefaultAnswerTypes.TB)
                    {
                        writeAttributeWithTBExpression(pWriter, ATTRIBUTE_TYPE_DEFAULT, question.SelObj, usePostProcessing);
                    }
                }

                bool writeOptions = false;

                // answers
                if (question.Answers != null && question.Answers.Length > 0)
                {
                    // A choice list wins over a choice field, and only one of them is written.
                    writeAttributeWithExpressionsList(pWriter, ATTRIBUTE_TYPE_VALUES, question.Answers, usePostProcessing);
                    writeOptions = true;
                }
                // answersfield
                else if (question.AnswersField != null)
                {
                    writeAttributeWithFieldExpression(pWriter, ATTRIBUTE_TYPE_VALUES_FIELD, question.AnswersField, usePostProcessing);
                    writeOptions = true;
                }

                // if answers present => radiobuttons optional
                if (writeOptions)
                {
                    // These flags are written only together with choices. This matches
                    // readQuestionNode, which reads them only when values or valuesfromfield
                    // exist.
                    if (question.Radiobuttons)
                    {
                        writeAttribute(pWriter, ATTRIBUTE_TYPE_RADIOBUTTONS);
                    }

                    // multiselect is optional
                    if (question.Multiselect)
                    {
                        writeAttribute(pWriter, ATTRIBUTE_TYPE_MULTISELECT);
                    }
                    // order is optional
                    if (question.Order)
                    {
                        writeAttribute(pWriter, ATTRIBUTE_TYPE_ORDER);
                    }
                }
            }
            // Closes the question node after all its attribute nodes.
            pWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes a text block: its version, always computed with smart-form rules off, then label,
        /// id and the generated flag.
        /// </summary>
        private static void writeTextBlock(ElementText text, XmlWriter pWriter, conversionInfo pInfo, bool usePostProcessing)
        {
            pWriter.WriteStartElement(ELEMENT);

            pWriter.WriteAttributeString(ELEMENT_TYPE, ELEMENT_TYPE_TEXTBLOCK);

            // version
            writeElementVersion(text, pWriter, false);

            // label
            if (text.Text.ContainsFields())
            {
                writeAttributeWithStringWithFieldsExpression(pWriter, ATTRIBUTE_TYPE_LABEL, text.Text, usePostProcessing);
            }
            else
            {
                writeAttributeWithTextExpression(pWriter, ATTRIBUTE_TYPE_LABEL, text.Text.ToString());
            }

            // id
            if (string.IsNullOrEmpty(text.TextID))
            {
                // The generated flag is set together with the id, so the next load reads
                // generatedid.
                text.TextID = text.generateNewID();
                text.GeneratedID = true;
            }

            writeAttributeWithTextExpression(pWriter, ATTRIBUTE_TYPE_ID, text.TextID);

            // generatedid is optional
            if (text.GeneratedID)
            {
                writeAttribute(pWriter, ATTRIBUTE_TYPE_GENERATEDID);
            }

            pWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes one toggle as an operation. The lhs is a reference to the question's ID, or empty
        /// when unresolved. The rhs depends on the referenced question: yes/no gives a bool, number
        /// gives a number, an IN operator gives a list of base64 text items, and anything else
        /// gives text. readToggleCondition reads the value back by its rhs type.
        /// </summary>
        private static void writeToggleCondtion(XmlWriter pWriter, Condition tcond)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_OPERATION);
            pWriter.WriteAttributeString(EXPRESSION_VALUE, tcond.GroupToggleOperator.XmlRepresentation);

            pWriter.WriteStartElement(EXPRESSION_OPERATOR_OPERAND);
            pWriter.WriteAttributeString(EXPRESSION_OPERATOR_TYPE, EXPRESSION_OPERATOR_LHS);
            if (tcond.QuestionValue != null)
            {
                writeExpressionReference(pWriter, tcond.QuestionValue.ID);
            }
            else
            {
                writeExpressionReference(pWriter, String.Empty);
            }
            pWriter.WriteEndElement();

            pWriter.WriteStartElement(EXPRESSION_OPERATOR_OPERAND);
            pWriter.WriteAttributeString(EXPRESSION_OPERATOR_TYPE, EXPRESSION_OPERATOR_RHS);
            ElementQuestion questionref = tcond.QuestionValue as ElementQuestion;
            if (questionref != null && questionref.QuestionType == ElementQuestion.QuestionTypes.YesNoQuestion)
            {
                // Yes/no conditions keep their value as text, and only text equal to
                // EditorConstants.TRUE is written as true.
                writeExpressionBool(pWriter, tcond.TextValue == EditorConstants.TRUE);
            }
            else if (questionref != null && questionref.QuestionType == ElementQuestion.QuestionTypes.Number)
            {
                writeExpressionNumber(pWriter, tcond.NumberValue);
            }
            else if (tcond.GroupToggleOperator.OpType == GroupToggleOperatorTypes.IN)
            {
                pWriter.WriteStartElement(EXPRESSION);
                pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_LIST);

                if (tcond.ListValue != null)
                {
                    foreach (StringWithFields item in tcond.ListValue)
                    {
                        pWriter.WriteStartElement(ITEM);
                        writeExpressionTextWithBase64(pWriter, item.ToString());
                        pWriter.WriteEndElement();
                    }
                }

                pWriter.WriteEndElement();
            }
            else
            {
                writeExpressionText(pWriter, tcond.TextValue);
            }

            pWriter.WriteEndElement(); // ignored for values

            pWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes a group: counter id and level, label and id, optional hide or hidenot show
        /// conditions, the always-present expandable and expanded flags, optional show or shownot
        /// toggles, and then its children.
        /// </summary>
        private static void writeGroup(ElementGroup group, XmlWriter pWriter, conversionInfo pInfo, bool usePostProcessing, bool isSmartForm)
        {
            pWriter.WriteStartElement(ELEMENT);

            pWriter.WriteAttributeString(ELEMENT_TYPE, ELEMENT_TYPE_GROUP);

            // version
            writeElementVersion(group, pWriter, isSmartForm);

            // id
            pWriter.WriteAttributeString(ELEMENT_ID_GROUP, pInfo.groupCounter.ToString());
            pWriter.WriteAttributeString(ELEMENT_LEVEL_GROUP, group.Level.ToString());
            // Groups are numbered by their own counter, independent of questions.
            pInfo.groupCounter++;

            // label
            if (group.GroupTitle.ContainsFields())
            {
                writeAttributeWithStringWithFieldsExpression(pWriter, ATTRIBUTE_TYPE_LABEL, group.GroupTitle, usePostProcessing);
            }
            else
            {
                writeAttributeWithTextExpression(pWriter, ATTRIBUTE_TYPE_LABEL, group.GroupTitle.ToString());
            }

            // id
            if (string.IsNullOrEmpty(group.GroupID))
            {
                // An empty GroupID is generated and marked as generated on the group itself.
                group.GroupID = group.generateNewID();
                group.GeneratedID = true;
            }
            writeAttributeWithTextExpression(pWriter, ATTRIBUTE_TYPE_ID, group.GroupID);

            // generatedid is optional
            if (group.GeneratedID)
            {
                writeAttribute(pWriter, ATTRIBUTE_TYPE_GENERATEDID);
            }

            if (group.GroupShowConditional)
            {
                pWriter.WriteStartElement(ATTRIBUTE);
                // GroupDynamicCondShow true writes hide and false writes hidenot; readGroupNode
                // maps them back the same way.
                if (group.GroupDynamicCondShow)
                {
                    pWriter.WriteAttributeString(ATTRIBUTE_TYPE, ATTRIBUTE_TYPE_HIDE);
                }
                else
                {
                    pWriter.WriteAttributeString(ATTRIBUTE_TYPE, ATTRIBUTE_TYPE_HIDENOT);
                }

                pWriter.WriteStartElement(EXPRESSION);
                pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_LOGICAL);
                // The logical operator combines all show conditions, each wrapped in its own
                // operand node.
                if (group.GroupDynamicCondAnd)
                {
                    pWriter.WriteAttributeString(EXPRESSION_VALUE, EXPRESSION_TYPE_LOGICAL_AND);
                }
                else
                {
                    pWriter.WriteAttributeString(EXPRESSION_VALUE, EXPRESSION_TYPE_LOGICAL_OR);
                }

                foreach (Condition cnd in group.ShowConditions)
                {
                    pWriter.WriteStartElement(EXPRESSION_OPERATOR_OPERAND);
                    pWriter.WriteStartElement(EXPRESSION);
                    pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_OPERATION);
                    pWriter.WriteAttributeString(EXPRESSION_VALUE, cnd.GroupToggleOperator.XmlRepresentation);

                    // conditiontype chooses how a literal rhs is written: number, date, time, or
                    // text for any other value.
                    pWriter.WriteAttributeString(EXPRESSION_CONDITIONTYPE, cnd.ConditionType);

                    pWriter.WriteStartElement(EXPRESSION_OPERATOR_OPERAND);
                    pWriter.WriteAttributeString(EXPRESSION_OPERATOR_TYPE, EXPRESSION_OPERATOR_LHS);
                    // Field operands are written as if post-processing were on, so without their
                    // textual representation.
                    writeExpressionField(pWriter, cnd.Operand1.Name, cnd.Operand1.SetName, cnd.Operand1.Project, cnd.Operand1.TextualRepresentation, true);
                    pWriter.WriteEndElement();

                    pWriter.WriteStartElement(EXPRESSION_OPERATOR_OPERAND);
                    pWriter.WriteAttributeString(EXPRESSION_OPERATOR_TYPE, EXPRESSION_OPERATOR_RHS);

                    // ValueField equal to EditorConstants.FIELD means the rhs is a second field
                    // instead of a literal value.
                    if (cnd.ValueField == EditorConstants.FIELD)
                    {
                        writeExpressionField(pWriter, cnd.Operand2.Name, cnd.Operand2.SetName, cnd.Operand2.Project, cnd.Operand2.TextualRepresentation, true);
                    }
                    else
                    {
                        if (cnd.ConditionType.Equals(EXPRESSION_TYPE_NUMBER))
                        {
                            writeExpressionNumber(pWriter, cnd.NumberValue);
                        }
                        else if (cnd.ConditionType.Equals(EXPRESSION_TYPE_DATE))
                        {
                            writeExpressionDate(pWriter, cnd.DateValue);
                        }
                        else if (cnd.ConditionType.Equals(EXPRESSION_TYPE_TIME))
                        {
                            writeExpressionTime(pWriter, cnd.TimeValue);
                        }
                        else
                        {
                            writeExpressionText(pWriter, cnd.TextValue);
                        }
                    }
                    pWriter.WriteEndElement();

                    pWriter.WriteEndElement();

                    pWriter.WriteEndElement();
                }

                pWriter.WriteEndElement();

                pWriter.WriteEndElement();
            }

            // Written even when false, so every saved group carries both flags.
            writeAttributeWithBoolExpression(pWriter, ATTRIBUTE_TYPE_EXPANDABLE, group.GroupExpandable);
            writeAttributeWithBoolExpression(pWriter, ATTRIBUTE_TYPE_EXPANDED, group.GroupExpanded);

            // GroupDynamicShow writes type show and GroupDynamicHide writes type shownot.
            // readGroupNode reads show first and shownot second.
            if (group.GroupDynamicShow || group.GroupDynamicHide)
            {
                pWriter.WriteStartElement(ATTRIBUTE);
                if (group.GroupDynamicShow)
                {
                    pWriter.WriteAttributeString(ATTRIBUTE_TYPE, ATTRIBUTE_TYPE_SHOW);
                }
                if (group.GroupDynamicHide)
                {
                    pWriter.WriteAttributeString(ATTRIBUTE_TYPE, ATTRIBUTE_TYPE_SHOWNOT);
                }

                // Exactly one toggle is written as a bare operation. Zero or several are wrapped
                // in a logical AND or OR with one operand each. readGroupNode tells the two shapes
                // apart because readExpressionAsLogical returns null for an operation.
                if (group.ToggleConditions.Count == 1)
                {
                    Condition tcond = group.ToggleConditions[0];
                    writeToggleCondtion(pWriter, tcond);
                }
                else
                {
                    pWriter.WriteStartElement(EXPRESSION);
                    pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_LOGICAL);

                    if (group.GroupDynamicToggleAnd)
                    {
                        pWriter.WriteAttributeString(EXPRESSION_VALUE, EXPRESSION_TYPE_LOGICAL_AND);
                    }
                    else
                    {
                        pWriter.WriteAttributeString(EXPRESSION_VALUE, EXPRESSION_TYPE_LOGICAL_OR);
                    }

                    foreach (Condition cnd in group.ToggleConditions)
                    {
                        pWriter.WriteStartElement(EXPRESSION_OPERATOR_OPERAND);

                        writeToggleCondtion(pWriter, cnd);

                        pWriter.WriteEndElement();
                    }

                    pWriter.WriteEndElement();
                }

                pWriter.WriteEndElement();
            }

            // done writing attributes
            // write children (expressions and elements)
            writeChildren(group.Children, pWriter, pInfo, usePostProcessing, isSmartForm);

            pWriter.WriteEndElement(); //Element
        }
        #endregion


        #region private read methods


        /// <summary>
        /// A present but unsupported version records UnsupportedVersion with the version text, when
        /// a dictionary is given, and returns false. Dictionary.Add throws if the element is
        /// already recorded.
        /// </summary>
        private static bool checkElementVersion(ElementBase element, XmlNode elementNode, Dictionary<ElementBase, ErrorData> invalidElements)
        {
            // Element nodes use the same attribute name for their version as the form root.
            XmlAttribute versionAttribute = elementNode.Attributes[FORM_VERSION];

            //Elements without version attribute are from older editors before versionization.
            if (versionAttribute != null && !isElementVersionSupported(element, versionAttribute.Value))
            {
                if (invalidElements != null)
                {
                    invalidElements.Add(element, new ErrorData(ErrorData.ErrorCodeType.UnsupportedVersion, versionAttribute.Value));
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// A question without answertype counts as text.
        /// </summary>
        private static string getAnswerType(XmlNode pNode)
        {
            XmlAttribute result = pNode.Attributes[ANSWER_TYPE];
            if (result == null)
            {
                return ANSWER_TYPE_TEXT;
            }
            else
            {
                return result.Value;
            }
        }

        /// <summary>
        /// Finds the first direct attribute child with the given type and returns its first
        /// expression child; either one missing gives null. The XPath is built by concatenation,
        /// and all names passed here are constants without quotes.
        /// </summary>
        private static XmlNode getAttributeExpression(XmlNode pNode, string pAttributeName)
        {
            string xPath = "attribute[@type='" + pAttributeName + "']";
            XmlNode attributeNode = pNode.SelectSingleNode(xPath);
            if (attributeNode == null)
            {
                return null;
            }

            return attributeNode.SelectSingleNode(EXPRESSION);
        }

        /// <summary>
        /// Tests presence only; any content of the attribute node is ignored.
        /// </summary>
        private static bool hasAttribute(XmlNode pNode, string pAttributeName)
        {
            string xPath = "attribute[@type='" + pAttributeName + "']";
            return (pNode.SelectSingleNode(xPath) != null);
        }

        /// <summary>
        /// Returns the inner text only for text expressions. The inner text joins CDATA and text
        /// nodes, so it reads both plain texts and texts carrying a base64 copy. Other types and
        /// missing nodes give null.
        /// </summary>
        private static string readExpressionAsText(XmlNode pExpressionNode)
        {
            if (pExpressionNode == null)
            {
                return null;
            }

            XmlAttribute type = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
            if (type == null)
            {
                return null;
            }

            if (type.Value == EXPRESSION_TYPE_TEXT)
            {
                return pExpressionNode.InnerText;
            }
            return null;
        }

        /// <summary>
        /// Finds a view by its trimmed name; an empty name gives null.
        /// </summary>
        private View readExpressionAsViewObject(XmlNode pExpressionNode, Dictionary<string, View> pViews)
        {
            string viewName = readExpressionAsText(pExpressionNode);
            if (viewName != null && viewName != string.Empty)
            {
                viewName = viewName.Trim();

                if (pViews.ContainsKey(viewName)) // view found...
                {
                    return pViews[viewName];
                }

                // In 1.3 files, a name with exactly two dot-separated parts is retried with the
                // second part, so abc.Main becomes Main, while a.b.c does not.
                if (myCurrentXMLVersion == "1.3")
                {
                    if (viewName.Contains("."))
                    {// view could be prefixed with a qualifier
                        string[] splitted = viewName.Split('.');
                        if (
                            (splitted.Length == 2)
                            && (pViews.ContainsKey(splitted[1]))
                           )
                        {
                            return pViews[splitted[1]];
                        }
                    }
                }

                // View was not found! Ask user WHAT to do !

                string titel = " " + Properties.Resources.MSG_VIEW_NOT_FOUND_TITLE;
                // Otherwise a dialog offers myViews. OK with a selection returns that view and
                // sets changedDuringLoad. Cancel returns null, which makes readQuestionNode fail
                // the load.
                string label1 = Properties.Resources.MSG_VIEW_NOT_FOUND_LABEL1.Replace("$1", viewName);
                Log(label1);
                string label2;

                // The second label depends on whether any views are known at all.
                if (myViews.Count == 0)
                {
                    label2 = Properties.Resources.MSG_VIEW_NOT_FOUND_LABEL2_NO_VIEWS;
                }
                else
                {
                    label2 = Properties.Resources.MSG_VIEW_NOT_FOUND_LABEL2_WITH_VIEWS;
                }

                SelectDialog<View> dlg = new SelectDialog<View>(titel, label1, label2, myViews);
                DialogResult dlgr = dlg.ShowDialog();

                // With no views known, even OK counts as cancel.
                if (dlgr == DialogResult.OK && myViews.Count > 0)  // was not abborted and values present...
                {
                    if (dlg.selectedItem != null)
                    {
                        View result = dlg.selectedItem;
                        changedDuringLoad = true;

                        Log("User choose to replace view '" + viewName + "' with '" + result.AsKey + "'.");
                        return result;
                    }
                    else
                    {
                        throw new Exception("Selected view is not of type FormObjectClass.View");
                    }
                }
                else // dialogreturn with cancel...
                {
                    Log("Loading form was aborted by user");
                    return null;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the expression's type attribute, or null when the node or the attribute is
        /// missing.
        /// </summary>
        private static string getExpressionType(XmlNode pExpressionNode)
        {
            if (pExpressionNode == null)
            {
                return null;
            }
            else
            {
                XmlAttribute typeAttribute = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
                if (typeAttribute != null)
                {
                    return typeAttribute.Value;
                }
            }
            return null;
        }

        private static string readExpressionAsExternal(XmlNode pExpressionNode)
        {
            if (pExpressionNode == null)
            {
                return null;
            }

            XmlAttribute type = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
            if (type == null)
            {
                return null;
            }

            if (type.Value == EXPRESSION_TYPE_EXTERNAL)
            {
                return pExpressionNode.InnerText;
            }
            return null;
        }

        /// <summary>
        /// Accepts only the exact yyyy-MM-dd pattern after trimming, so a month written without its
        /// leading zero fails. On failure the out value is the default DateTime and false is
        /// returned, so callers keep their previous value.
        /// </summary>
        private static bool readExpressionAsDate(XmlNode pExpressionNode, out System.DateTime resultDate)
        {
            resultDate = new DateTime();
            if (pExpressionNode == null || pExpressionNode.InnerText == null)
            {
                return false;
            }

            XmlAttribute type = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
            if (type == null)
            {
                return false;
            }

            if (type.Value == EXPRESSION_TYPE_DATE)
            {
                try
                {
                    return DateTime.TryParseExact(pExpressionNode.InnerText.Trim(), C_DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out resultDate);
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts only HH:mm after trimming: 09:05 parses, while 9:05 and 09:05:30 fail. The text
        /// holds no date, so the parsed value carries the current date.
        /// </summary>
        private static bool readExpressionAsTime(XmlNode pExpressionNode, out System.DateTime resultTime)
        {
            resultTime = new DateTime();
            if (pExpressionNode == null || pExpressionNode.InnerText == null)
            {
                return false;
            }

            XmlAttribute type = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
            if (type == null)
            {
                return false;
            }

            if (type.Value == EXPRESSION_TYPE_TIME)
            {
                try
                {
                    return DateTime.TryParseExact(pExpressionNode.InnerText.Trim(), C_TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out resultTime);
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// A missing node, type or value, or a non-number type, gives 0, not null. Only a present
        /// value that fails to parse gives null. Only a sign and a decimal point are allowed: 12.50
        /// and -3 parse, while 1,5, 1e3 and values with surrounding spaces give null.
        /// </summary>
        private static decimal? readExpressionAsNumber(XmlNode pExpressionNode)
        {
            if (pExpressionNode == null)
            {
                return 0;
            }

            XmlAttribute type = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
            if (type == null)
            {
                return 0;
            }

            if (type.Value == EXPRESSION_TYPE_NUMBER)
            {
                XmlAttribute numberattribute = pExpressionNode.Attributes[EXPRESSION_VALUE];
                if (numberattribute == null) { return 0; }
                try
                {
                    decimal result;
                    // force parsing with "en-GB" culture setting because XML-file numbers are always english culture (with "." separator)
                    if (Decimal.TryParse(numberattribute.Value, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, System.Globalization.CultureInfo.GetCultureInfo("en-GB"), out result))
                    {
                        return result;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (System.Exception)
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Boolean.Parse accepts true or false in any case, with surrounding spaces. Anything else,
        /// and any missing part, reads as false.
        /// </summary>
        private static bool readExpressionAsBool(XmlNode pExpressionNode)
        {
            if (pExpressionNode == null)
            {
                return false;
            }

            XmlAttribute type = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
            if (type == null)
            {
                return false;
            }

            if (type.Value == EXPRESSION_TYPE_BOOL)
            {
                XmlAttribute numberattribute = pExpressionNode.Attributes[EXPRESSION_VALUE];
                if (numberattribute == null) { return false; }

                try
                {
                    return Boolean.Parse(numberattribute.Value);
                }
                catch (System.Exception)
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// For operation expressions, returns the operator text and sets the two refs to the
        /// expressions inside the lhs and rhs operands. Other kinds return null and leave the refs
        /// untouched.
        /// </summary>
        private static string readExpressionAsOperation(XmlNode pExpressionNode, ref XmlNode pLeftHandSide, ref XmlNode pRightHandSide)
        {

            if (pExpressionNode == null)
            {
                return null;
            }

            XmlAttribute type = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
            if (type == null)
            {
                return null;
            }

            if (type.Value == EXPRESSION_TYPE_OPERATION)
            {
                XmlAttribute operation = pExpressionNode.Attributes[EXPRESSION_VALUE];
                if (operation != null)
                {
                    // XPath allows the space after the at sign, so this matches operand nodes
                    // whose type is lhs or rhs. A missing side becomes null.
                    pLeftHandSide = pExpressionNode.SelectSingleNode("operand[@ type='lhs']/expression");
                    pRightHandSide = pExpressionNode.SelectSingleNode("operand[@ type='rhs']/expression");

                    return operation.Value;
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// For logical expressions, returns AND or OR as written and hands back the operand child
        /// nodes. The caller takes the expression inside each operand.
        /// </summary>
        private static string readExpressionAsLogical(XmlNode pExpressionNode, ref XmlNodeList pOperands)
        {
            if (pExpressionNode == null)
            {
                return null;
            }

            XmlAttribute type = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
            if (type == null)
            {
                return null;
            }

            if (type.Value == EXPRESSION_TYPE_LOGICAL)
            {
                XmlAttribute operation = pExpressionNode.Attributes[EXPRESSION_VALUE];
                if (operation != null)
                {
                    pOperands = pExpressionNode.SelectNodes(EXPRESSION_OPERATOR_OPERAND);
                    return operation.Value;
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the value attribute of a reference expression, which holds a question ID;
        /// anything else gives null.
        /// </summary>
        private static string readExpressionAsReference(XmlNode pExpressionNode)
        {
            if (pExpressionNode == null)
            {
                return null;
            }

            XmlAttribute type = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
            if (type == null)
            {
                return null;
            }

            if (type.Value == EXPRESSION_TYPE_REFERENCE)
            {
                XmlAttribute value = pExpressionNode.Attributes[EXPRESSION_VALUE];
                if (value != null)
                {
                    return value.Value;
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Resolves a field expression with prompting allowed.
        /// </summary>
        private Field readExpressionAsField(XmlNode pExpressionNode)
        {
            return readExpressionAsField(pExpressionNode, false);
        }

        /// <summary>
        /// A field expression needs a name and a set; getField then resolves it. With
        /// getStringOnlyIfFieldsExist set, a missing field gives null without a prompt. A non-field
        /// expression is logged as fatal and gives null.
        /// </summary>
        private Field readExpressionAsField(XmlNode pExpressionNode, bool getStringOnlyIfFieldsExist)
        {
            if (pExpressionNode == null)
            {
                return null;
            }

            XmlAttribute type = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
            if (type == null)
            {
                return null;
            }

            if (type.Value == EXPRESSION_TYPE_FIELD)
            {
                XmlAttribute name = pExpressionNode.Attributes[EXPRESSION_FIELD_NAME];
                XmlAttribute set = pExpressionNode.Attributes[EXPRESSION_FIELD_SET];

                if (name == null || set == null)
                {
                    return null;
                }

                Field result = null;
                if (getField(name.Value, set.Value, out result, getStringOnlyIfFieldsExist, false))
                {
                    return result;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                Log("Fatal error loading form: Unknown type for field: '" + type.Value + "'");
                return null;
            }
        }

        /// <summary>
        /// Needs name and path; the id is optional and becomes empty when missing. The expression
        /// has no rich flag, so the selection always comes back with the normal object type.
        /// </summary>
        private SelectionObject readExpressionAsTB(XmlNode pExpressionNode)
        {

            if (pExpressionNode == null)
            {
                return null;
            }

            XmlAttribute type = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
            if (type == null)
            {
                return null;
            }

            if (type.Value == EXPRESSION_TYPE_TB)
            {
                XmlAttribute name = pExpressionNode.Attributes[EXPRESSION_TB_NAME];
                XmlAttribute path = pExpressionNode.Attributes[EXPRESSION_TB_PATH];
                XmlAttribute id = pExpressionNode.Attributes[EXPRESSION_TB_ID];

                if (name == null || path == null)
                {
                    return null;
                }

                SelectionObject result = null;
                string ids = "";
                if (id != null)
                {
                    ids = id.Value;
                }

                result = new SelectionObject(SelectionObject.SelectionTypes.FolderTBObjectNormal, ids, name.Value, path.Value);
                return result;

            }
            else
            {
                Log("Fatal error loading form: Unknown type for field: '" + type.Value + "'");
                return null;
            }
        }

        private StringWithFields readExpressionAsStringWithFields(XmlNode pExpressionNode)
        {
            return readExpressionAsStringWithFields(pExpressionNode, false);
        }

        /// <summary>
        /// A null node gives an empty string with fields, and a node without a type gives null. A
        /// type other than textwithfields gives an empty result. Each item's first child is read as
        /// text or as a field. An unresolved field is left out, unless getStringOnlyIfFieldsExist
        /// is set, in which case the whole result is null.
        /// </summary>
        private StringWithFields readExpressionAsStringWithFields(XmlNode pExpressionNode, bool getStringOnlyIfFieldsExist)
        {
            StringWithFields result = new StringWithFields();

            if (pExpressionNode == null)
            {
                return result;
            }

            XmlAttribute type = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
            if (type == null)
            {
                return null;
            }

            if (type.Value == EXPRESSION_TYPE_TEXTWITHFIELDS)
            {
                foreach (XmlNode item in pExpressionNode)
                {
                    if (item.Name == ITEM && item.HasChildNodes)
                    {
                        XmlNode expressionNode = item.FirstChild;
                        XmlAttribute xaType = expressionNode.Attributes[ATTRIBUTE_TYPE];

                        if (xaType.Value == EXPRESSION_TYPE_TEXT)
                        {
                            string txt = readExpressionAsText(expressionNode);
                            if (txt != null)
                            {
                                result.AddString(txt);
                            }
                        }
                        else if (xaType.Value == EXPRESSION_TYPE_FIELD)
                        {
                            Field field = readExpressionAsField(expressionNode, getStringOnlyIfFieldsExist);
                            if (field != null)
                            {
                                result.AddField(field);
                            }
                            else if (getStringOnlyIfFieldsExist)
                            {
                                return null;
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Reads each item's first child as text or textwithfields and skips other kinds. An empty
        /// result returns null instead of an empty array, so a choice list with no usable items
        /// leaves Answers null.
        /// </summary>
        private StringWithFields[] readExpressionAsValuesList(XmlNode pExpressionNode)
        {
            if (pExpressionNode == null)
            {
                return null;
            }

            XmlAttribute type = pExpressionNode.Attributes[ATTRIBUTE_TYPE];
            if (type == null)
            {
                return null;
            }

            if (type.Value == EXPRESSION_TYPE_LIST)
            {
                List<StringWithFields> result = new List<StringWithFields>();
                foreach (XmlNode itemNode in pExpressionNode)
                {
                    if (itemNode.Name == ITEM)
                    {
                        StringWithFields item = null;
                        XmlAttribute type1 = itemNode.FirstChild.Attributes["type"];
                        if (type1 != null)
                        {
                            if (type1.Value == EXPRESSION_TYPE_TEXT)
                            {
                                item = new FormObjectClass.StringWithFields(readExpressionAsText(itemNode.FirstChild));
                            }
                            else if (type1.Value == EXPRESSION_TYPE_TEXTWITHFIELDS)
                            {
                                item = readExpressionAsStringWithFields(itemNode.FirstChild);
                            }
                        }
                        if (item != null)
                        {
                            result.Add(item);
                        }
                    }
                }
                if (result.Count > 0)
                {
                    return result.ToArray();
                }
                return null;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Looks up the field in the set with the trimmed name. On a miss with
        /// getStringOnlyIfFieldsExist set, it returns false at once. Otherwise it collects every
        /// known field and asks for a replacement in a dialog. OK with a selection returns the
        /// replacement and sets changedDuringLoad. Cancel, or OK with no fields known, returns
        /// false. Exceptions are shown and also return false.
        /// </summary>
        private bool getField(string fieldName, string fieldSet, out Field resultfield, bool getStringOnlyIfFieldsExist, bool isStringWithFieldsPasteAction)
        {
            try
            {
                string actFieldSetName = fieldSet.Trim();

                if (myFieldSets != null && myFieldSets.ContainsKey(actFieldSetName) && myFieldSets[actFieldSetName].hasField(fieldName))
                {
                    resultfield = myFieldSets[actFieldSetName].getField(fieldName);
                    return true;
                }
                else if (getStringOnlyIfFieldsExist)
                {
                    resultfield = null;
                    return false;   // StringWithFields does not shall be loaded
                }
                else
                {
                    //Field not found, so let the user choose a replacement from the known fields.

                    //First: make a complete list of known fields.
                    Dictionary<string, Field> allknownfields = new Dictionary<string, Field>();
                    foreach (FieldSet fs in myFieldSets.Values)
                    {
                        foreach (Field f in fs.Fields)
                        {
                            // Fields are keyed by AsKey, and Add throws on a duplicate key; the
                            // catch below then reports a parsing error.
                            allknownfields.Add(f.AsKey, f);
                        }
                    }

                    //Second: Ask the user what to do in this situation
                    string title;
                    // The title and the first label tell a missing set apart from a missing field
                    // in a known set.
                    if (myFieldSets == null || !myFieldSets.ContainsKey(actFieldSetName))
                    {
                        title = " " + Properties.Resources.MSG_FIELDSET_NOT_FOUND_TITLE;
                    }
                    else
                    {
                        title = " " + Properties.Resources.MSG_FIELD_NOT_FOUND_TITLE;
                    }
                    string label1 = "";
                    if (myFieldSets == null || !myFieldSets.ContainsKey(actFieldSetName))
                    {
                        // The resource texts contain $1 and $2, which are replaced with the
                        // missing name and the set name.
                        label1 = Properties.Resources.MSG_FIELDSET_NOT_FOUND_LABEL1.Replace("$1", actFieldSetName + "." + fieldName).Replace("$2", actFieldSetName);
                    }
                    else
                    {
                        label1 = Properties.Resources.MSG_FIELD_NOT_FOUND_LABEL1.Replace("$1", fieldName).Replace("$2", actFieldSetName);
                    }
                    Log(label1);
                    string label2;

                    if (allknownfields.Count == 0)
                    {
                        // The second label also depends on whether the lookup comes from a paste
                        // or from a load.
                        if (isStringWithFieldsPasteAction)
                        {
                            label2 = Properties.Resources.MSG_FIELD_NOT_FOUND_LABEL2_NO_FIELDS_SWFPASTE;
                        }
                        else
                        {
                            label2 = Properties.Resources.MSG_FIELD_NOT_FOUND_LABEL2_NO_FIELDS;
                        }
                    }
                    else
                    {
                        if (isStringWithFieldsPasteAction)
                        {
                            label2 = Properties.Resources.MSG_FIELD_NOT_FOUND_LABEL2_WITH_FIELDS_SWFPASTE;
                        }
                        else
                        {
                            label2 = Properties.Resources.MSG_FIELD_NOT_FOUND_LABEL2_WITH_FIELDS;
                        }
                    }

                    SelectDialog<Field> dlg = new SelectDialog<Field>(title, label1, label2, allknownfields);
                    DialogResult dlgr = dlg.ShowDialog();

                    if (dlgr == DialogResult.OK && allknownfields.Count > 0)  // was not aborted and values present...
                    {
                        if (dlg.selectedItem != null)
                        {
                            Field newField = dlg.selectedItem;
                            changedDuringLoad = true;

                            Log("User chose to replace field '" + actFieldSetName + "." + fieldName + "' with '" + newField.AsKey + "'.");
                            resultfield = newField;
                            return true;
                        }
                        else
                        {
                            throw new Exception("Selected field is not of type FormObjectClass.Field");
                        }
                    }
                    else // dialogreturn with cancel...
                    {
                        Log("Loading form was aborted by user");
                        resultfield = null;
                        return false;
                    }
                }
            }
            catch (Exception exception)
            {
                string message = Properties.Resources.MSG_ERROR_PARSING_FIELD + ": " + exception.Message;
                Log(message);
                MessageBox.Show(message, MessageBoxTitle);
                resultfield = null;
                return false;
            }
        }

        /// <summary>
        /// Reads group state, title and id, then each element child, passing no error dictionary.
        /// Every question is therefore attached and nothing is recorded. The first failing child
        /// returns false.
        /// </summary>
        private bool readFormNode(XmlNode pNode, ElementForm pElement, bool isQForm)
        {
            // groupstate
            XmlAttribute groupstate = pNode.Attributes[FORM_GROUPSTATE];
            if (groupstate == null)
            {
                pElement.GroupState = false;
            }
            else
            {
                // Group state is true only when the attribute equals EditorConstants.TRUE exactly.
                pElement.GroupState = (groupstate.Value == EditorConstants.TRUE);
            }

            // label
            XmlNode labelNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_LABEL);
            if (labelNode != null)
            {
                XmlAttribute type = labelNode.Attributes[ATTRIBUTE_TYPE];
                if (type != null)
                {
                    if (type.Value == EXPRESSION_TYPE_TEXT)
                    {
                        pElement.FormTitle = new StringWithFields(labelNode.InnerText);
                    }
                    else if (type.Value == EXPRESSION_TYPE_TEXTWITHFIELDS)
                    {
                        pElement.FormTitle = readExpressionAsStringWithFields(labelNode);
                    }
                }
            }

            // formid
            XmlNode idNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_ID);
            if (idNode != null)
            {
                pElement.FormID = readExpressionAsText(idNode);
            }

            // elements
            XmlNodeList elements = pNode.SelectNodes(ELEMENT);
            foreach (XmlNode item in elements)
            {
                if (!readElementNode(item, pElement, isQForm, null)) return false;
            }

            return true;
        }

        /// <summary>
        /// Reads a question in a fixed order: QForm shortcut, label, version check, help text,
        /// error message, validation, read-only, and then either the normal branch or the view
        /// branch. It returns false when a required field or view cannot be resolved or an
        /// exception occurs. An unsupported version returns true with only the label read.
        /// </summary>
        private bool readQuestionNode(XmlNode pNode, ElementQuestion pElement, bool isQForm, Dictionary<ElementBase, ErrorData> invalidElements)
        {
            #region local declarations
            XmlNode valueNode;
            #endregion
            try
            {
                #region check pere condition fail

                if (pElement == null || pNode == null) return false;
                #endregion

                #region check Q-Forms if no "one of the elements only allowed for q-forms" and valid => delete Q-Mastervalues (all restrictions are removed)
                // In QForm mode, a question with a view or text_block attribute is typed as RmOpen
                // or TextBlock and keeps its id. When errors are collected, it also keeps its
                // label and is recorded as UnsupportedQFormData. The rest of the node is ignored,
                // and other questions go on to normal reading.
                if (isQForm)
                {
                    bool allowQForm = false;

                    if (hasAttribute(pNode, ATTRIBUTE_TYPE_VIEW))
                    {
                        pElement.QuestionType = ElementQuestion.QuestionTypes.RmOpen;
                        allowQForm = true;
                    }
                    else if (hasAttribute(pNode, ATTRIBUTE_TYPE_TEXT_BLOCK))
                    {
                        pElement.QuestionType = ElementQuestion.QuestionTypes.TextBlock;
                        allowQForm = true;
                    }

                    if (allowQForm)
                    {
                        valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_ID);
                        if (valueNode != null)
                        {
                            pElement.QuestionID = readExpressionAsText(valueNode);
                        }

                        if (invalidElements != null)
                        {
                            valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_LABEL);
                            if (valueNode != null)
                            {
                                XmlAttribute type = valueNode.Attributes[ATTRIBUTE_TYPE];
                                if (type != null)
                                {
                                    if (type.Value == EXPRESSION_TYPE_TEXTWITHFIELDS)
                                    {
                                        // Reading with getStringOnlyIfFieldsExist avoids the
                                        // dialog; a missing field makes the label null instead.
                                        pElement.QuestionText = readExpressionAsStringWithFields(valueNode, true);
                                    }
                                    else
                                    {
                                        pElement.QuestionText = new StringWithFields(readExpressionAsText(valueNode));
                                    }
                                }
                            }
                            invalidElements.Add(pElement, new ErrorData(ErrorData.ErrorCodeType.UnsupportedQFormData, null));
                        }

                        return true;
                    }
                }
                #endregion

                #region read basic settings

                // label
                valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_LABEL);
                if (valueNode != null)
                {
                    XmlAttribute type = valueNode.Attributes[ATTRIBUTE_TYPE];
                    if (type != null)
                    {
                        if (type.Value == EXPRESSION_TYPE_TEXTWITHFIELDS)
                        {
                            pElement.QuestionText = readExpressionAsStringWithFields(valueNode);
                        }
                        else
                        {
                            pElement.QuestionText = new StringWithFields(readExpressionAsText(valueNode));
                        }
                    }
                }

                // the label is read before the version check so that unsupported questions can still be shown
                if (!checkElementVersion(pElement, pNode, invalidElements))
                {
                    // Returning true keeps the element. The error recorded by checkElementVersion
                    // lets the caller decide whether to attach it.
                    return true;
                }


                // helptext
                valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_HELPTEXT);
                if (valueNode != null)
                {
                    XmlAttribute type = valueNode.Attributes[ATTRIBUTE_TYPE];
                    if (type != null)
                    {
                        if (type.Value == EXPRESSION_TYPE_TEXTWITHFIELDS)
                        {
                            pElement.Helptext = readExpressionAsStringWithFields(valueNode);
                        }
                        else
                        {
                            pElement.Helptext = new StringWithFields(readExpressionAsText(valueNode));
                        }
                    }
                }

                // error message
                valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_ERRORMESSAGE);
                if (valueNode != null)
                {
                    XmlAttribute type = valueNode.Attributes[ATTRIBUTE_TYPE];
                    if (type != null)
                    {
                        if (type.Value == EXPRESSION_TYPE_TEXT)
                        {
                            pElement.ErrorMessage = new StringWithFields(readExpressionAsText(valueNode));
                        }
                        else if (type.Value == EXPRESSION_TYPE_TEXTWITHFIELDS)
                        {
                            pElement.ErrorMessage = readExpressionAsStringWithFields(valueNode);
                        }
                    }
                }

                // required flag
                if (hasAttribute(pNode, ATTRIBUTE_TYPE_REQUIRED))
                {
                    // Required is read first. Any bound attribute read next overwrites it with
                    // ValueRangeValidation, so a node with both reads as range validation.
                    pElement.ValidationType = ElementQuestion.AnswerValidationTypes.REQUIRED;
                }

                // lowerbound operand
                valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_LOWERBOUND_OPERAND);
                if (valueNode != null)
                {
                    // LowerBoundPresent is set even when the operand cannot be parsed; the operand
                    // type then stays as it was.
                    pElement.LowerBoundPresent = true;
                    XmlAttribute type = valueNode.Attributes[ATTRIBUTE_TYPE];
                    if (type != null)
                    {
                        if (type.Value == EXPRESSION_TYPE_FIELD)
                        {
                            Field field = readExpressionAsField(valueNode);
                            // An unresolved field operand fails the question, and with it the
                            // load.
                            if (field == null) return false;
                            pElement.LowerBoundOperandField = field;
                            pElement.LowerBoundOperandType = ElementQuestion.DefaultAnswerTypes.Field;
                        }
                        else if (type.Value == EXPRESSION_TYPE_NUMBER)
                        {
                            // A missing value attribute reads as 0 and sets a bound of 0; only an
                            // unparsable value is skipped.
                            decimal? number = readExpressionAsNumber(valueNode);
                            if (number.HasValue)
                            {
                                pElement.LowerBoundOperandNumber = number.Value;
                                pElement.LowerBoundOperandType = ElementQuestion.DefaultAnswerTypes.Number;
                            }
                        }
                        else if (type.Value == EXPRESSION_TYPE_DATE)
                        {
                            System.DateTime date;
                            if (readExpressionAsDate(valueNode, out date))
                            {
                                pElement.LowerBoundOperandDate = date;
                                pElement.LowerBoundOperandType = ElementQuestion.DefaultAnswerTypes.Date;
                            }
                        }
                        else if (type.Value == EXPRESSION_TYPE_TIME)
                        {
                            System.DateTime time;
                            if (readExpressionAsTime(valueNode, out time))
                            {
                                pElement.LowerBoundOperandTime = time;
                                pElement.LowerBoundOperandType = ElementQuestion.DefaultAnswerTypes.Time;
                            }
                        }
                    }
                    pElement.ValidationType = ElementQuestion.AnswerValidationTypes.ValueRangeValidation;
                }

                // lowerbound inclusive?
                valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_LOWERBOUND_INCLUSIVE);
                if (valueNode != null)
                {
                    // An inclusive flag alone also switches to range validation, even without an
                    // operand.
                    pElement.ValidationType = ElementQuestion.AnswerValidationTypes.ValueRangeValidation;
                    pElement.LowerBoundInclusive = readExpressionAsBool(valueNode);
                }

                // upperbound operand
                valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_UPPERBOUND_OPERAND);
                if (valueNode != null)
                {
                    pElement.UpperBoundPresent = true;
                    XmlAttribute type = valueNode.Attributes[ATTRIBUTE_TYPE];
                    if (type != null)
                    {
                        if (type.Value == EXPRESSION_TYPE_FIELD)
                        {
                            Field field = readExpressionAsField(valueNode);
                            if (field == null) return false;
                            pElement.UpperBoundOperandField = field;
                            pElement.UpperBoundOperandType = ElementQuestion.DefaultAnswerTypes.Field;
                        }
                        else if (type.Value == EXPRESSION_TYPE_NUMBER)
                        {
                            decimal? number = readExpressionAsNumber(valueNode);
                            if (number.HasValue)
                            {
                                pElement.UpperBoundOperandNumber = number.Value;
                                pElement.UpperBoundOperandType = ElementQuestion.DefaultAnswerTypes.Number;
                            }
                        }
                        else if (type.Value == EXPRESSION_TYPE_DATE)
                        {
                            System.DateTime date;
                            if (readExpressionAsDate(valueNode, out date))
                            {
                                pElement.UpperBoundOperandDate = date;
                                pElement.UpperBoundOperandType = ElementQuestion.DefaultAnswerTypes.Date;
                            }
                        }
                        else if (type.Value == EXPRESSION_TYPE_TIME)
                        {
                            System.DateTime time;
                            if (readExpressionAsTime(valueNode, out time))
                            {
                                pElement.UpperBoundOperandTime = time;
                                pElement.UpperBoundOperandType = ElementQuestion.DefaultAnswerTypes.Time;
                            }
                        }
                    }
                    pElement.ValidationType = ElementQuestion.AnswerValidationTypes.ValueRangeValidation;
                }

                // upperbound inclusive?
                valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_UPPERBOUND_INCLUSIVE);
                if (valueNode != null)
                {
                    pElement.ValidationType = ElementQuestion.AnswerValidationTypes.ValueRangeValidation;
                    pElement.UpperBoundInclusive = readExpressionAsBool(valueNode);
                }

                //special handling for QFormEditor original files (they have neither mandatory attribute nor lower-/upperbound restriction)
                if (isQForm
                    && pElement.ValidationType == ElementQuestion.AnswerValidationTypes.NoValidation
                    && getAnswerType(pNode) != ANSWER_TYPE_BOOLEAN)
                {
                    // In QForm files from 1.2 to 1.7, non-bool questions without validation are
                    // marked required. For example, a text question in a QForm 1.5 file becomes
                    // REQUIRED, the same question in a 1.8 file stays without validation, and
                    // element lists with no stored version are left alone.
                    switch (myCurrentXMLVersion)
                    {
                        case "1.7":
                        case "1.6":
                        case "1.5":
                        case "1.4":
                        case "1.3":
                        case "1.2":
                            pElement.ValidationType = ElementQuestion.AnswerValidationTypes.REQUIRED;
                            break;
                    }
                }

                // readonly flag
                valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_READONLY);

                if (valueNode != null)
                {
                    // QForm questions always lose read-only; when errors are collected, this is
                    // recorded as RemovedReadOnly.
                    pElement.ReadOnly = (!isQForm) && readExpressionAsBool(valueNode);
                    if (isQForm && invalidElements != null)
                    {
                        invalidElements.Add(pElement, new ErrorData(ErrorData.ErrorCodeType.RemovedReadOnly, null));
                    }
                }

                #endregion

                #region if no view present => normal qm handling

                // Type priority: values or valuesfromfield make the question multiple choice
                // before the answertype is looked at. Then come bool, date, time, number and the
                // text_block flag, and otherwise RmOpen. For example, a bool answertype with a
                // values list reads as multiple choice.
                if (!hasAttribute(pNode, ATTRIBUTE_TYPE_VIEW)) // reading a normal qfm question...
                {

                    // choice objects
                    if (hasAttribute(pNode, ATTRIBUTE_TYPE_VALUES) || hasAttribute(pNode, ATTRIBUTE_TYPE_VALUES_FIELD))
                    {
                        pElement.QuestionType = ElementQuestion.QuestionTypes.MULTIPLECHOICE;
                    }
                    else if (getAnswerType(pNode) == ANSWER_TYPE_BOOLEAN)
                    {
                        pElement.QuestionType = ElementQuestion.QuestionTypes.YesNoQuestion;
                    }
                    else if (getAnswerType(pNode) == ANSWER_TYPE_DATE)
                    {
                        pElement.QuestionType = ElementQuestion.QuestionTypes.Date;
                        pElement.Date = true;
                    }
                    else if (getAnswerType(pNode) == ANSWER_TYPE_TIME)
                    {
                        pElement.QuestionType = ElementQuestion.QuestionTypes.Time;
                        pElement.Time = true;
                    }
                    else if (getAnswerType(pNode) == ANSWER_TYPE_NUMBER)
                    {
                        pElement.QuestionType = ElementQuestion.QuestionTypes.Number;
                    }
                    else if (hasAttribute(pNode, ATTRIBUTE_TYPE_TEXT_BLOCK))
                    {
                        pElement.QuestionType = ElementQuestion.QuestionTypes.TextBlock;
                        pElement.Text_Block = true;
                    }
                    else
                    {
                        pElement.QuestionType = ElementQuestion.QuestionTypes.RmOpen;
                    }

                    // answerfield
                    valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_ANSWER);

                    if (valueNode != null)
                    {
                        Field field = readExpressionAsField(valueNode);
                        // An unresolved answer field fails the question.
                        if (field == null) return false;
                        pElement.Answer = field;
                    }

                    // id
                    valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_ID);
                    if (valueNode != null)
                    {
                        pElement.QuestionID = readExpressionAsText(valueNode);
                    }


                    // generatedid is optional
                    pElement.GeneratedID = hasAttribute(pNode, ATTRIBUTE_TYPE_GENERATEDID);

                    // maxlength
                    valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_MAXLENGTH);
                    if (valueNode != null)
                    {
                        // The number is parsed twice, and a missing value attribute gives 0. The
                        // cast truncates, so 12.9 becomes 12, and a value beyond the int range
                        // throws into the catch below.
                        if (readExpressionAsNumber(valueNode).HasValue)
                        {
                            pElement.MaxTextLength = (int)readExpressionAsNumber(valueNode).Value;
                        }
                    }

                    valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_INTEGRALDIGITS);
                    if (valueNode != null)
                    {
                        if (readExpressionAsNumber(valueNode).HasValue)
                        {
                            pElement.IntegralDigits = (int)readExpressionAsNumber(valueNode).Value;
                        }
                    }

                    valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_DECIMALDIGITS);
                    if (valueNode != null)
                    {
                        if (readExpressionAsNumber(valueNode).HasValue)//without this check an unparsable number would crash
                        {
                            pElement.DecimalDigits = (int)readExpressionAsNumber(valueNode).Value;
                        }
                    }


                    // default
                    valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_DEFAULT);
                    // The default is chosen by expression type. An unparsable date, time or number
                    // leaves DefaultAnswerType unchanged, an unknown type sets None, and a missing
                    // type attribute changes nothing. Both text and textwithfields become Text
                    // defaults.
                    if (valueNode != null)
                    {
                        XmlAttribute type = valueNode.Attributes[ATTRIBUTE_TYPE];
                        if (type != null)
                        {
                            if (type.Value == EXPRESSION_TYPE_FIELD)
                            {
                                Field field = readExpressionAsField(valueNode);
                                if (field == null) return false;
                                pElement.DefaultAnswerField = field;
                                pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Field;
                            }
                            else if (type.Value == EXPRESSION_TYPE_TEXT)
                            {
                                pElement.DefaultAnswerText = new StringWithFields(readExpressionAsText(valueNode));
                                pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Text;
                            }
                            else if (type.Value == EXPRESSION_TYPE_DATE)
                            {
                                System.DateTime date;
                                if (readExpressionAsDate(valueNode, out date))
                                {
                                    pElement.DefaultAnswerDate = date;
                                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Date;
                                }
                            }
                            else if (type.Value == EXPRESSION_TYPE_TIME)
                            {
                                System.DateTime time;
                                if (readExpressionAsTime(valueNode, out time))
                                {
                                    pElement.DefaultAnswerTime = time;
                                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Time;
                                }
                            }
                            else if (type.Value == EXPRESSION_TYPE_EXTERNAL)
                            {
                                pElement.DefaultAnswerExternal = readExpressionAsExternal(valueNode);
                                pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.External;
                            }
                            else if (type.Value == EXPRESSION_TYPE_BOOL)
                            {
                                pElement.DefaultAnswerBoolean = readExpressionAsBool(valueNode);
                                pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Boolean;
                            }
                            else if (type.Value == EXPRESSION_TYPE_LIST)
                            {
                                // The list may be null when no item is usable.
                                pElement.DefaultAnswerList = readExpressionAsValuesList(valueNode);
                                pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.List;
                            }
                            else if (type.Value == EXPRESSION_TYPE_TEXTWITHFIELDS)
                            {
                                pElement.DefaultAnswerText = readExpressionAsStringWithFields(valueNode);
                                pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Text;
                            }
                            else if (type.Value == EXPRESSION_TYPE_NUMBER)
                            {
                                if (readExpressionAsNumber(valueNode).HasValue)
                                {
                                    pElement.DefaultAnswerNumber = readExpressionAsNumber(valueNode).Value;
                                    pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.Number;
                                }
                            }
                            else if (type.Value == EXPRESSION_TYPE_TB)
                            {
                                pElement.SelObj = readExpressionAsTB(valueNode);
                                pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.TB;
                            }
                            else
                            {
                                // An unknown expression kind explicitly clears any default type.
                                pElement.DefaultAnswerType = ElementQuestion.DefaultAnswerTypes.None;
                            }
                        }
                    }

                    // choices
                    bool readOptions = false;

                    // values
                    valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_VALUES);
                    if (valueNode != null)
                    {
                        pElement.Answers = readExpressionAsValuesList(valueNode);
                        readOptions = true;
                    }

                    // values from field
                    valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_VALUES_FIELD);
                    if (valueNode != null)
                    {
                        // A null field is stored as it is; unlike the answer field, it does not
                        // fail the question.
                        pElement.AnswersField = readExpressionAsField(valueNode);
                        readOptions = true;
                    }

                    // if no values present => ignore options
                    if (readOptions)
                    {
                        // optional multiselect
                        pElement.Radiobuttons = hasAttribute(pNode, ATTRIBUTE_TYPE_RADIOBUTTONS);
                        // These flags are read only when a choice list or choice field exists,
                        // matching writeQuestion.
                        pElement.Multiselect = hasAttribute(pNode, ATTRIBUTE_TYPE_MULTISELECT);
                        pElement.Order = hasAttribute(pNode, ATTRIBUTE_TYPE_ORDER);
                    }
                }
                #endregion

                #region views read begin

                else // we have a view
                {
                    // View branch. The view is required when its expression exists, and a
                    // cancelled replacement fails the question. A view flag without an expression
                    // leaves View unset.
                    pElement.QuestionType = ElementQuestion.QuestionTypes.View;
                    // view
                    valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_VIEW);
                    if (valueNode != null)
                    {
                        pElement.View = readExpressionAsViewObject(valueNode, myViews);
                        if (pElement.View == null) return false;
                    }


                    // answerfield
                    valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_ANSWER);

                    if (valueNode != null)
                    {
                        Field field = readExpressionAsField(valueNode);
                        if (field == null) return false;
                        pElement.Answer = field;
                    }

                    // id
                    valueNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_ID);
                    if (valueNode != null)
                    {
                        pElement.QuestionID = readExpressionAsText(valueNode);
                    }

                    // generatedid is optional
                    pElement.GeneratedID = hasAttribute(pNode, ATTRIBUTE_TYPE_GENERATEDID);

                    // optional
                    pElement.Autoinsert = hasAttribute(pNode, ATTRIBUTE_TYPE_AUTOINSERT);
                    // In the view branch these flags are read without any condition, as
                    // writeQuestion writes them for views.
                    pElement.Multiselect = hasAttribute(pNode, ATTRIBUTE_TYPE_MULTISELECT);
                    pElement.Order = hasAttribute(pNode, ATTRIBUTE_TYPE_ORDER);
                    pElement.SelectAll = hasAttribute(pNode, ATTRIBUTE_TYPE_SELECTALL);
                }
                #endregion

            }
            catch (Exception exception)
            {
                // The message includes the exception text; false aborts the caller.
                string message = Properties.Resources.MSG_ERROR_PARSING_QUESTION + ": " + exception.Message;
                Log(message);
                MessageBox.Show(message, MessageBoxTitle);
                return false;
            }
            return true;


        }

        /// <summary>
        /// Reads the label and the id, generating and flagging an id when none exists, then checks
        /// the version. Unlike questions, an unsupported text block returns false. That aborts a
        /// form load, but in an element list it only drops that element, while its recorded error
        /// remains.
        /// </summary>
        private bool readTextBlockNode(XmlNode pNode, ElementText pElement, Dictionary<ElementBase, ErrorData> invalidElements)
        {
            if (pNode == null || pElement == null)
            {
                return false;
            }

            // label
            XmlNode labelNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_LABEL);
            if (labelNode != null)
            {
                XmlAttribute type = labelNode.Attributes[ATTRIBUTE_TYPE];
                if (type != null)
                {
                    if (type.Value == EXPRESSION_TYPE_TEXT)
                    {
                        pElement.Text = new StringWithFields(readExpressionAsText(labelNode));
                    }
                    else if (type.Value == EXPRESSION_TYPE_TEXTWITHFIELDS)
                    {
                        pElement.Text = readExpressionAsStringWithFields(labelNode);
                    }
                }
            }

            // id
            XmlNode idNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_ID);
            if (idNode != null)
            {
                pElement.TextID = readExpressionAsText(idNode);
                pElement.GeneratedID = hasAttribute(pNode, ATTRIBUTE_TYPE_GENERATEDID);
            }
            else
            {
                pElement.TextID = pElement.generateNewID();
                pElement.GeneratedID = true;
            }

            if (!checkElementVersion(pElement, pNode, invalidElements))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads one operation into tcond: the operator, a required lhs reference into ToggleId,
        /// and an rhs by type, with bools stored as EditorConstants.TRUE or FALSE text. A null
        /// node, or one that is not an operation, has no lhs and returns false, so nothing is
        /// added.
        /// </summary>
        private bool readToggleCondition(XmlNode expressionNode, Condition tcond)
        {
            XmlNode valueItemLeft = null;
            XmlNode valueItemRight = null;
            string operation = readExpressionAsOperation(expressionNode, ref valueItemLeft, ref valueItemRight);
            // The operator is built before the lhs check, even from a null operation string.
            tcond.GroupToggleOperator = new GroupToggleOperator(operation);

            if (valueItemLeft != null)
            {
                tcond.ToggleId = readExpressionAsReference(valueItemLeft);
            }
            else
            {
                return false;
            }

            if (valueItemRight != null)
            {
                string valueType = getExpressionType(valueItemRight);
                if (valueType == EXPRESSION_TYPE_NUMBER)
                {
                    // Only an unparsable number gives null here. Value then throws into
                    // readGroupNode's catch, which reports it and fails the load.
                    tcond.NumberValue = readExpressionAsNumber(valueItemRight).Value;
                }
                else if (valueType == EXPRESSION_TYPE_BOOL)
                {
                    if (readExpressionAsBool(valueItemRight))
                    {
                        tcond.TextValue = EditorConstants.TRUE;
                    }
                    else
                    {
                        tcond.TextValue = EditorConstants.FALSE;
                    }
                }
                else if (valueType == EXPRESSION_TYPE_LIST)
                {
                    tcond.ListValue = readExpressionAsValuesList(valueItemRight);
                }
                else
                {
                    tcond.TextValue = readExpressionAsText(valueItemRight);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads the label, then checks the version before anything else, so an unsupported group
        /// returns false. It then reads the id, hide or hidenot show conditions, expandable and
        /// expanded, and show and shownot toggles, does the QForm clean-up, and finally reads the
        /// children.
        /// </summary>
        private bool readGroupNode(XmlNode pNode, ElementGroup pElement, bool isQForm, Dictionary<ElementBase, ErrorData> invalidElements)
        {
            try
            {
                if (pNode == null || pElement == null)
                {
                    return false;
                }

                // label
                XmlNode titleNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_LABEL);
                if (titleNode != null)
                {
                    XmlAttribute type = titleNode.Attributes[ATTRIBUTE_TYPE];
                    if (type != null)
                    {
                        if (type.Value == EXPRESSION_TYPE_TEXT)
                        {
                            pElement.GroupTitle = new StringWithFields(titleNode.InnerText);
                        }
                        else if (type.Value == EXPRESSION_TYPE_TEXTWITHFIELDS)
                        {
                            pElement.GroupTitle = readExpressionAsStringWithFields(titleNode);
                        }
                    }
                }

                if (!checkElementVersion(pElement, pNode, invalidElements))
                {
                    return false;
                }


                // id
                XmlNode idNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_ID);
                if (idNode != null)
                {
                    pElement.GroupID = readExpressionAsText(idNode);
                    pElement.GeneratedID = hasAttribute(pNode, ATTRIBUTE_TYPE_GENERATEDID);
                }
                else
                {
                    pElement.GroupID = pElement.generateNewID();
                    pElement.GeneratedID = true;
                }


                // Reset before the conditions, so a group without hide attributes reads as
                // unconditional.
                pElement.GroupShowConditional = false;

                // hide condition
                XmlNode hideNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_HIDE);
                XmlNodeList pListCondShow = null;
                string logical = "";
                // Show conditions are ignored in QForm mode. When both hide and hidenot exist,
                // hidenot is read second, and its flags and operands win.
                if (hideNode != null && !isQForm)
                {
                    pElement.GroupShowConditional = true;
                    pElement.GroupDynamicCondShow = true;
                    logical = readExpressionAsLogical(hideNode, ref pListCondShow);
                    pElement.GroupDynamicCondAnd = logical.Equals(EXPRESSION_TYPE_LOGICAL_AND);
                }

                // hidenot condition
                hideNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_HIDENOT);
                if (hideNode != null && !isQForm)
                {
                    pElement.GroupShowConditional = true;
                    pElement.GroupDynamicCondShow = false;
                    logical = readExpressionAsLogical(hideNode, ref pListCondShow);
                    pElement.GroupDynamicCondAnd = logical.Equals(EXPRESSION_TYPE_LOGICAL_AND);
                }

                if (pListCondShow != null && pListCondShow.Count > 0)
                {
                    foreach (XmlNode pShowConditionNode in pListCondShow)
                    {
                        if (pShowConditionNode != null)
                        {
                            Condition condition = new Condition();
                            XmlNode itemLeft = null;
                            XmlNode itemRight = null;
                            // Each operand holds one operation, and its conditiontype is kept only
                            // when the operation was recognised.
                            XmlNode expressionNode = pShowConditionNode.SelectSingleNode(EXPRESSION);
                            string operationString = readExpressionAsOperation(expressionNode, ref itemLeft, ref itemRight);
                            if (operationString != null)
                            {
                                XmlAttribute xaContidionType = expressionNode.Attributes[EXPRESSION_CONDITIONTYPE];
                                if (xaContidionType != null)
                                {
                                    condition.ConditionType = xaContidionType.Value;
                                }
                            }
                            condition.GroupToggleOperator = new GroupToggleOperator(operationString);
                            if (itemLeft != null)
                            {
                                // The left side is always a field, resolved with prompting
                                // allowed.
                                condition.Operand1 = readExpressionAsField(itemLeft);
                            }
                            if (itemRight != null)
                            {
                                string type = getExpressionType(itemRight);
                                if (type == EXPRESSION_TYPE_FIELD)
                                {
                                    condition.ValueField = EditorConstants.FIELD;
                                    condition.Operand2 = readExpressionAsField(itemRight);
                                }
                                else if (type == EXPRESSION_TYPE_NUMBER)
                                {
                                    condition.ValueField = EXPRESSION_VALUE;
                                    // An unparsable number gives null, and Value throws into the
                                    // catch below.
                                    condition.NumberValue = readExpressionAsNumber(itemRight).Value;
                                }
                                else if (type == EXPRESSION_TYPE_DATE)
                                {
                                    condition.ValueField = EXPRESSION_VALUE;
                                    System.DateTime date;
                                    if (readExpressionAsDate(itemRight, out date))
                                    {
                                        condition.DateValue = date;
                                    }
                                }
                                else if (type == EXPRESSION_TYPE_TIME)
                                {
                                    condition.ValueField = EXPRESSION_VALUE;
                                    System.DateTime date;
                                    if (readExpressionAsTime(itemRight, out date))
                                    {
                                        condition.TimeValue = date;
                                    }
                                }
                                else
                                {
                                    condition.ValueField = EXPRESSION_VALUE;
                                    condition.TextValue = readExpressionAsText(itemRight);
                                }
                            }
                            // The condition is added even when its operands are missing.
                            pElement.ShowConditions.Add(condition);
                        }
                    }
                }

                // expandable
                XmlNode expandableNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_EXPANDABLE);
                if (expandableNode != null)
                {
                    pElement.GroupExpandable = readExpressionAsBool(expandableNode);
                }

                // expanded
                XmlNode expandedNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_EXPANDED);
                if (expandedNode != null)
                {
                    pElement.GroupExpanded = readExpressionAsBool(expandedNode);
                }

                // toggle conditions
                // show toggle
                bool isDeletedCondition = false;
                XmlNodeList pListCondToggles = null;
                XmlNode toggleNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_SHOW);
                // In QForm mode, any show or shownot toggle marks the group for a RemovedCondition
                // record.
                if (toggleNode != null)
                {
                    isDeletedCondition = isQForm;
                }
                if (toggleNode != null && !isQForm)
                {
                    pElement.GroupDynamicShow = true;
                    pElement.GroupDynamicHide = false;
                    logical = readExpressionAsLogical(toggleNode, ref pListCondToggles);
                    if (logical != null)
                    {
                        pElement.GroupDynamicToggleAnd = logical.Equals(EXPRESSION_TYPE_LOGICAL_AND);
                    }
                }

                // A list exists only for a logical expression. A single bare operation leaves it
                // null, and the else branch reads the node itself. With no show attribute, the
                // node is null and nothing is added. In QForm mode the list stays null, so a
                // single toggle is still read here, and only the show and hide flags are cleared
                // further down.
                if (pListCondToggles != null)
                {
                    foreach (XmlNode pToggleConditionNode in pListCondToggles)
                    {
                        XmlNode toggleExpression = pToggleConditionNode.SelectSingleNode(EXPRESSION);
                        Condition tcond = new Condition();
                        if (readToggleCondition(toggleExpression, tcond))
                        {
                            // setGroup links the condition back to this group.
                            tcond.setGroup(ref pElement);
                            pElement.ToggleConditions.Add(tcond);
                        }
                    }
                }
                else // just one condition
                {
                    Condition tcond = new Condition();
                    if (readToggleCondition(toggleNode, tcond))
                    {
                        tcond.setGroup(ref pElement);
                        pElement.ToggleConditions.Add(tcond);
                    }
                }

                // hide toggle
                pListCondToggles = null;
                // pListCondToggles was reset just before, so shownot operands are not mixed with
                // the show operands.
                toggleNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_SHOWNOT);
                if (!isDeletedCondition)
                {
                    isDeletedCondition = (toggleNode != null) && isQForm;
                }
                if (toggleNode != null && !isQForm)
                {
                    pElement.GroupDynamicShow = false;
                    pElement.GroupDynamicHide = true;
                    logical = readExpressionAsLogical(toggleNode, ref pListCondToggles);
                    if (logical != null)
                    {
                        pElement.GroupDynamicToggleAnd = logical.Equals(EXPRESSION_TYPE_LOGICAL_AND);
                    }
                }

                if (pListCondToggles != null)
                {
                    foreach (XmlNode pToggleConditionNode in pListCondToggles)
                    {
                        XmlNode toggleExpression = pToggleConditionNode.SelectSingleNode(EXPRESSION);
                        Condition tcond = new Condition();
                        if (readToggleCondition(toggleExpression, tcond))
                        {
                            tcond.setGroup(ref pElement);
                            pElement.ToggleConditions.Add(tcond);
                        }
                    }
                }
                else // just one condition
                {
                    Condition tcond = new Condition();
                    if (readToggleCondition(toggleNode, tcond))
                    {
                        tcond.setGroup(ref pElement);
                        pElement.ToggleConditions.Add(tcond);
                    }
                }

                // QForm groups never toggle, whatever was read above.
                if (isQForm)
                {
                    pElement.GroupDynamicShow = false;
                    pElement.GroupDynamicHide = false;
                }
                // A group is recorded only once, here; the version check above returns before
                // recording anything else for it.
                if (isDeletedCondition && invalidElements != null)
                {
                    invalidElements.Add(pElement, new ErrorData(ErrorData.ErrorCodeType.RemovedCondition, null));
                }


                // elements
                XmlNodeList elements = pNode.SelectNodes(ELEMENT);
                // Children are read after all of the group's own settings, and the first failing
                // child fails the group.
                foreach (XmlNode item in elements)
                {
                    if (!readElementNode(item, pElement, isQForm, invalidElements)) return false;
                }
            }
            catch (Exception exception)
            {
                // The message names the group through its Name; false aborts the caller.
                string message = string.Format(Properties.Resources.MSG_ERROR_PARSING_GROUP, pElement.Name) + ": " + exception.Message;
                Log(message);
                MessageBox.Show(message, MessageBoxTitle);
                return false;
            }
            return true;
        }
        #endregion


        #region IDisposable Members

        /// <summary>
        /// Clears only the views and the version. Field sets, the logger and the static limits
        /// stay, and the instance can still be used afterwards.
        /// </summary>
        public void Dispose()
        {
            myViews = null;
            myCurrentXMLVersion = null;
        }

        #endregion
    }
}
