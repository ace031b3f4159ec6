/*
 * Converts content wizard definitions between XML and an ElementProductDefinition tree, using
 * lookup tables and WinForms selection trees built from reference XML. ReadDataInput indexes a
 * data input backbone, with imports fetched through the callback, into shared dictionaries and
 * sets myRootId. ReadFieldSelection fills hFields from the fields document. Answer field ids are
 * resolved through these tables while a content wizard is read, so both reads come first.
 * ValidateElement grades every element reference against the qform, textblock, view and field
 * trees, and saving writes the element tree plus only the backbone structures flagged as used.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using ProductDefinitionObjectClass;
using System.Reflection;

namespace ProductDefinitionObjectConverter
{
    /// <summary>
    /// Instances keep state between calls: the three dictionaries, myRootId and nsmngr stay filled
    /// after a read, and later reads, validations and saves on the same instance build on them.
    /// ClearStructureDictionary empties only the two structure dictionaries.
    /// </summary>
    public class XMLConverter : IDisposable
    {
        // various constants.
        // ---------------------------------------------------------

        /* selection number on how a productdefinition object exists */
        private const int NOMATCH   = 0;
        /// <summary>
        /// The match codes are sums of three flags that findInCollection adds up: 1 for an equal
        /// id, 2 for an equal path and 4 for an equal name. So 7 means all three agree, 6 means
        /// name and path agree but the id differs, and 5 means name and id agree. Because codes are
        /// compared as numbers, a name-only match (4) ranks above path plus id (3).
        /// </summary>
        private const int EQUALID   = 1;
        private const int EQUALPATH = 2;
        private const int EQUALPATHID = 3;
        private const int EQUALNAME = 4;
        private const int EQUALNAMEID = 5;
        private const int EQUALNAMEPATH = 6;
        /// <summary>
        /// ValidateElement returns this code when every reference of an element matches.
        /// ValidateProductDefinitionChildren tests for the literal 7, so the two have to stay
        /// equal.
        /// </summary>
        private const int EQUALMATCH = 7;

        /// <summary>
        /// The string constants name the elements, attributes and fixed attribute values of the
        /// content wizard XML and of the data input backbone. The writers and readers below share
        /// them, so renaming one changes both what is written and what can be read back.
        /// </summary>
        private const string ATTRIBUTE = "attribute";
        private const string ATTRIBUTE_TYPE = "type";
        private const string ATTRIBUTE_TYPE_AND = "AND";
        private const string ATTRIBUTE_TYPE_HIDE = "hide";
        private const string ATTRIBUTE_TYPE_OR = "OR";
        private const string ATTRIBUTE_TYPE_SHOW = "show";
        private const string BACKBONE = "backbone";
        private const string CONTENT_WIZARD = "ContentWizard";
        private const string CONTENT_WIZARD_TITLE = "Content wizard";
        private const string CONTENT_WIZARD_VALID = "valid";
        private const string CONTENT_WIZARD_VERSION = "version";
        private const string DISPLAYPROPERTIES = "displayproperties";
        private const string ELEMENT = "element";
        private const string EXPRESSION = "expression";
        private const string EXPRESSION_FIELD_GID = "gid";
        private const string EXPRESSION_FIELD_ID = "id";
        private const string EXPRESSION_FIELD_NAME = "name";
        private const string EXPRESSION_FIELD_SET = "set";
        private const string EXPRESSION_OPERATOR_LHS = "lhs";
        private const string EXPRESSION_OPERATOR_OPERAND = "operand";
        private const string EXPRESSION_OPERATOR_RHS = "rhs";
        private const string EXPRESSION_OPERATOR_TYPE = "type";
        private const string EXPRESSION_TYPE = "type";
        private const string EXPRESSION_TYPE_CONDITION = "condition";
        private const string EXPRESSION_TYPE_DATE = "date";
        private const string EXPRESSION_TYPE_FIELD = "field";
        private const string EXPRESSION_TYPE_LOGICAL = "logical";
        private const string EXPRESSION_TYPE_NUMBER = "number";
        private const string EXPRESSION_TYPE_OPERATION = "operation";
        private const string EXPRESSION_TYPE_TEXT = "text";
        private const string EXPRESSION_TYPE_TIME = "time";
        private const string EXPRESSION_VALUE = "value";
        private const string FIELDSET_TYPE = "fieldset-type";
        private const string GID = "gid";
        private const string GROUP = "group";
        private const string GROUPTYPE = "grouptype";
        private const string ID = "id";
        private const string LIST = "list";
        private const string MEMBER = "member";
        private const string NAME = "name";
        /// <summary>
        /// Attribute that carries a repeating group's display name; writeRepeatingGroup writes it
        /// and readRepeatingGroupNode reads it back into DataInputDisplayName.
        /// </summary>
        private const string NAME_DISPLAY = "rpgname";
        private const string OPERATION_EQUAL = "=";
        private const string OPERATION_LARGER = ">";
        private const string OPERATION_LARGER_EQUAL = ">=";
        private const string OPERATION_NOT_EQUAL = "<>";
        private const string OPERATION_SMALLER = "<";
        private const string OPERATION_SMALLER_EQUAL = "<=";
        private const string PATH = "path";
        private const string PROPERTIES = "properties";
        private const string PROPERTIES_ANSWERFIELD = "answerfield";
        /// <summary>
        /// The three criterium values are what getCriterium writes. readMandatory and
        /// readDefaultSelect compare against them ignoring case, and any other value read back
        /// counts as neither mandatory nor default-selected.
        /// </summary>
        private const string PROPERTIES_CRITERIUM_DEFAULTSELECT = "DefaultSelect";
        private const string PROPERTIES_CRITERIUM_MANDATORY = "Mandatory";
        private const string PROPERTIES_CRITERIUM_OPTIONAL = "Optional";
        private const string PROPERTIES_ITEMID = "itemid";
        private const string PROPERTY_CRITERIUM = "criterium";
        private const string PROPERTY_DATAINPUT_DITYPE = "ditype";
        private const string PROPERTY_DATAINPUT_FIELDSETTYPE = "fieldsettype";
        private const string PROPERTY_DATAINPUT_ID = "datainputid";
        private const string PROPERTY_DATAINPUT_MEMBER = "datainputmember";
        private const string PROPERTY_DATAINPUT_NAME = "datainputname";
        private const string PROPERTY_DATAINPUT_PATH = "datainputpath"; 
        private const string PROPERTY_DISPLAYDESCRIPTION = "description";
        private const string PROPERTY_DISPLAYNAME = "name";
        private const string PROPERTY_DISPLAYQUESTION = "question";
        private const string PROPERTY_EDITABLE = "editable";
        private const string PROPERTY_GID = "gid";
        private const string PROPERTY_ID = "id";
        private const string PROPERTY_PATH = "path";
        private const string PROPERTY_QFORM = "qform";
        private const string PROPERTY_QFORMGID = "qformgid";
        private const string PROPERTY_QFORMID = "qformid";
        private const string PROPERTY_QFORMPATH = "qformpath";
        private const string PROPERTY_RICH = "rich";
        private const string PROPERTY_SELECTIONMAX = "selectionmax";
        private const string PROPERTY_SELECTIONMIN = "selectionmin";
        private const string PROPERTY_SELECTIONTBMAX = "selectiontbmax";
        private const string PROPERTY_SELECTIONTBMIN = "selectiontb";
        private const string PROPERTY_FILTER = "filter";
        private const string RECORD_ID = "record-id";
        private const string RICH = "rich";
        private const string ROOT_NODE = "root-node";
        private const string SECTION = "section";
        private const string SECTIONS = "sections";
        private const string SELECT = "select";
        private const string STRUCTURE = "structure";
        private const string STRUCTURE_ID = "structure-id";
        private const string TEXTBLOCK = "textblock";
        private const string TEXTBLOCKFOLDER = "tbfolder";
        private const string TEXTBLOCKS = "textblocks";
        /// <summary>
        /// TYPE is the attribute that names the kind of content wizard element; readElementType
        /// returns its value and the readers dispatch on section, textblock, group, view and list.
        /// </summary>
        private const string TYPE = "elementtype";
        private const string VERSION = "version";
        private const string VIEW = "view";
        private const string XMLNS = "xmlns";
        /// <summary>
        /// Set by validateVersion to the trimmed, upper-cased version attribute of the document
        /// being read. It decides between the old and the current reader and is handed to
        /// readTextblockNode. Every read method and Dispose set it back to null afterwards.
        /// </summary>
        private string myCurrentXMLVersion;
        /// <summary>
        /// Becomes true when validation repairs a reference on its own, that is on a name-and-path
        /// match that carries another id. XMLByteArray2ProductDefinitionObject and
        /// ValidateProductDefinition then mark the definition as changed. Only the validation code
        /// sets it.
        /// </summary>
        private bool changedDuringLoad;
        /// <summary>
        /// Highest document version accepted by validateVersion. determineVersionNumber keeps the
        /// part before the dot and appends a computed minor number, so written versions run from
        /// 1.1 to 1.8.
        /// </summary>
        private const string VERSION_NUMBER = "1.8";

        // various constants, for user interface
        // ---------------------------------------------------------
        private const string C_DATE_FORMAT = "yyyy-MM-dd";
        /// <summary>
        /// The same two patterns write date and time condition values and parse them back in
        /// readExpressionAsDate and readExpressionAsTime, so changing either one breaks reading of
        /// existing files.
        /// </summary>
        private const string C_TIME_FORMAT = "HH:mm";
        /// <summary>
        /// Caption of every message box raised by this class.
        /// </summary>
        private const string C_PRODUCTDEFINITION_EDITOR = "Content Wizard Editor";
        /// <summary>
        /// Receives every line passed to Log; the logger may be null.
        /// </summary>
        public delegate void LoggerDelegate(string line);
        private LoggerDelegate myLogger;
        /// <summary>
        /// Created in ReadDataInput from the loaded document's name table, with the prefix ds bound
        /// to urn:RecordInterface. ScanDataStructuresWithID and ScanMembers query ds:member and
        /// ds:element through it, so they only work after ReadDataInput has parsed a backbone.
        /// </summary>
        private XmlNamespaceManager nsmngr;
        /// <summary>
        /// Supplies the XML bytes of each data input that a backbone imports by name; ReadDataInput
        /// calls it once per ds:import element that has both a name and an id.
        /// </summary>
        private RepClientCB.Interface myCallBackObject;

        /// <summary>
        /// Logs a string
        /// </summary>
        /// <param name="line">
        /// the line to be logged
        /// </param>
        private void Log(string line)
        {
            // Logging is optional: with no logger the line is dropped.
            if (myLogger != null)
                myLogger(line);
        }

        // The hash tables for datainputs
        // idDsId, hashtable
        // hashtable, name, definedAs, isArray
        private Dictionary<string, XmlNode> hStructures = new Dictionary<string, XmlNode>();
        /// <summary>
        /// Fieldset lookup filled by ScanFields. The key is the fieldset name plus the folder
        /// postfix from ScanFieldsetsRoot. The value holds whether it is a status fieldset and a
        /// map from field name to a pair of field id and field path.
        /// </summary>
        private Dictionary<string, FieldsetHashtableValue> hFields = new Dictionary<string, FieldsetHashtableValue>();
        /// <summary>
        /// Structure lookup filled by ScanDataStructuresWithID. The key is the structure id plus
        /// the postfix of the data input it came from: empty for the top level, a dot and the
        /// import name for imports. The value holds the record and fieldset member tables, the
        /// member order and the used flag. hStructures, just above, maps the same keys to the raw
        /// XML nodes, and the root structure of an import is moved to the import id key in both.
        /// </summary>
        private Dictionary<string, StructureHashtableValue> hStructuresWithID = new Dictionary<string, StructureHashtableValue>();
        /// <summary>
        /// Numbering for the SelectionN titles given to groups built while converting a version 1.0
        /// document. readOldProductDefinitionNode resets it to 1, and each titled group takes the
        /// next number.
        /// </summary>
        private int cntgrp;

        // The id of the root structure, determined later
        private string myRootId = string.Empty;


        #region public methods
        // A. various public method
        // ---------------------------------------------------------

        /// <summary>
        /// The constructor of the class, needs a callback function for getting the XML data
        /// </summary>
        /// <param name="language"></param>
        /// <param name="logger"></param>
        /// <param name="callBackObject"></param>
        public XMLConverter(string language,
                            LoggerDelegate logger,
                            RepClientCB.Interface callBackObject)
        {
            this.myLogger = logger;
            // The UI culture of the calling thread decides which language the resource messages
            // used in this class come in.
            SetLanguage(language);
            this.myCallBackObject = callBackObject;
        }

        /// <summary>
        /// Set the culture correct
        /// </summary>
        /// <param name="pLanguageId"></param>
        private void SetLanguage(string pLanguageId)
        {
            try
            {
                // An unknown, invalid or null culture name makes the CultureInfo constructor
                // throw; the catch then falls back to English.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(pLanguageId);
            }
            catch
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en"); //Default
            }
        }

        /// <summary>
        /// Returns the id of the root structure of the data input, can only be accessed after the ReadDataStructures
        /// method.
        /// </summary>
        /// <returns></returns>
        public string GetRootId
        {
            // Holds the structure-id of the top-level root-node after ReadDataInput. Before that,
            // or when the backbone had no such attribute, it is the empty string.
            get { return myRootId; }
        }

        #region transform XML to HTML

        /// <summary>
        /// Transform the xml data into html data. Call this data in pass-on mode.
        /// If this will work in all situations there a few comments in the xslt file.
        /// </summary>
        /// <param name="pByteArray">the input</param>
        /// <param name="pResourcesFolder">xml data, the resources folder (or the complete path for the pictures)</param>
        /// <param name="pOutput">the output</param>
        public void TransformXMLtoHTML(byte[] pByteArray, string pResourcesFolder, Stream pOutput)
        {
            // Parses the input bytes, loads the stylesheet embedded in the resources and writes
            // the transformed HTML into pOutput. pOutput is written to but not closed here.
            XmlDocument _Document = null;
            try
            {
                MemoryStream _MemoryStream = new MemoryStream(pByteArray);
                _MemoryStream.Position = 0;
                try
                {
                    _Document = new XmlDocument();
                    // Without a resolver, external references in the input document, such as a
                    // DTD, are not fetched while loading.
                    _Document.XmlResolver = null;
                    _Document.Load(_MemoryStream);
                }
                catch (XmlException e)
                {
                    // Malformed XML is logged and the method carries on with a null document. Any
                    // exception raised from here on ends in the outer catch, which returns without
                    // telling the caller.
                    _MemoryStream.Close();
                    string _ErrorMessage = ProductDefinitionObjectConverter.Properties.Resources.MSG_UNEXPECTED_ERROR_LOADING + ": " + e.Message;
                    Log(_ErrorMessage);
                    _Document = null;
                }
                _MemoryStream.Close();

                // read the XSLT-file. Insert it as a binary into the class file
                MemoryStream _XmltoHTML = null; 
                // The stylesheet is read from bytes compiled into the resources, so no stylesheet
                // file on disk is needed.
                _XmltoHTML = new MemoryStream(ProductDefinitionObjectConverter.Properties.Resources.XMLtoHTML);

                // Make a compiled object
                XslCompiledTransform _CompiledXSLT = new XslCompiledTransform();

                // Fill the parameter list
                XsltArgumentList _ArgList = new XsltArgumentList();
                // The stylesheet receives readonly set to y and the resources folder with
                // backslashes turned into forward slashes, so res\img becomes res/img.
                _ArgList.AddParam("readonly", "", "y");
                _ArgList.AddParam("resources", "", pResourcesFolder.Replace (@"\","/"));
                // And load the stylesheet and then transform to stream pOutput
                XmlReader reader = XmlReader.Create(_XmltoHTML);
                // Passing an XmlUrlResolver lets the stylesheet resolve its own imports and
                // includes; the null settings keep the default XSLT settings.
                _CompiledXSLT.Load(reader, null, new XmlUrlResolver());
                _CompiledXSLT.Transform(_Document, _ArgList, pOutput);
            }
            catch (Exception)
            {
                // Every failure, including a failed transform, is swallowed here. pOutput may then
                // be empty or only partly written.
                return;
            }
            finally
            {
                _Document = null;
            }
        }

        #endregion
        #region Datainput reader methods

        /// <summary>
        /// Search in the DataInputHashtables for the structure with the given id (pId).
        /// If the structure does not exist, it returns null
        /// </summary>
        /// <param name="pId"></param>
        /// <returns></returns>
        public StructureHashtableValue findDataInputStructureWithID(string pId)
        {
            // The instance created here is only a placeholder that TryGetValue overwrites. A null
            // id or an unknown key gives null, which every caller treats as a missing structure.
            StructureHashtableValue result = new StructureHashtableValue();
            if ((pId != null) && (hStructuresWithID.TryGetValue(pId, out result)))
            {
                return result;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// In the structure denoted by pId, denote the member member with the structure that this
        /// member is bound to. 
        /// Also returns whether the member is an array record.
        /// If the structure or member does not exist, it returns null.
        /// </summary>
        /// <param name="pId"></param>
        /// <param name="member"></param>
        /// <param name="isArray"></param>
        /// <param name="needUsedFlag"></param>
        /// <returns></returns>
        private string getDataStructure(string pId, string member, out bool isArray, bool needUsedFlag)
        {
            // Takes one step down the data input tree: it looks up member in the record table of
            // structure pId and returns its TypeOrId, the key of the child structure (record id
            // plus postfix). For example, member Address of structure S1 gives S2 when Address was
            // declared as a RECORD with record-id S2. A null id, unknown structure or unknown
            // member gives null with isArray false, so a chain of these calls stays null after the
            // first miss.
            if (pId == null)
            {
                isArray = false;
                return null;
            }
            else
            {
                StructureHashtableValue mystructure = findDataInputStructureWithID(pId);
                if (mystructure == null)
                {
                    isArray = false;
                    return null;
                }
                else
                {
                    MemberHashtableValue mymember = null;
                    // ContainsKey guards the indexer, which would throw for a missing key.
                    if (mystructure.myMemberTable.ContainsKey(member))
                    {
                        mymember = mystructure.myMemberTable[member];
                    }

                    if (mymember == null)
                    {
                        isArray = false;
                        return null;
                    }
                    else
                    {
                        // With needUsedFlag, both the structure and the member are marked used,
                        // which makes writeBackboneStructure and writeMembers include them when
                        // the backbone is saved.
                        if (needUsedFlag)
                        {
                            mystructure.AmUsed = true;
                            mymember.AmUsed = true;
                        }
                        isArray = mymember.IsArray;
                        // isArray comes from the member, so the caller learns whether the child is
                        // a single record or an array of records.
                        return mymember.TypeOrId;
                    }
                }
            }
        }

        /// <summary>
        /// In the structure denoted by pId, denote the member member with the fieldset that this
        /// member is bound to. 
        /// Also returns whether the member is an array record.
        /// If the structure or member does not exist, it returns null.
        /// </summary>
        /// <param name="pId"></param>
        /// <param name="member"></param>
        /// <param name="isArray"></param>
        /// <returns></returns>
        private string getFieldsetType(string pId, string member, out bool isArray)
        {
            // Same lookup as getDataStructure but in the fieldset table. The returned TypeOrId is
            // the fieldset type plus postfix, which is the key used in hFields. This lookup marks
            // nothing as used.
            if (pId == null)
            {
                isArray = false;
                return null;
            }
            else
            {
                StructureHashtableValue mystructure = findDataInputStructureWithID(pId);
                if (mystructure == null)
                {
                    isArray = false;
                    return null;
                }
                else
                {
                    MemberHashtableValue mymember = null;
                    if (mystructure.myFieldsetTable.ContainsKey(member))
                    {
                        mymember = mystructure.myFieldsetTable[member];
                    }
                    
                    if (mymember == null)
                    {
                        isArray = false;
                        return null;
                    }
                    else
                    {
                        isArray = mymember.IsArray;
                        return mymember.TypeOrId;
                    }
                }
            }
        }

        /// <summary>
        /// returns a boolean, false if it is a fieldset, true if it is a status fieldset
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private bool isFieldsetStatus(string type)
        {
            // The status flag is stored per fieldset type in hFields; a null or unknown type
            // counts as a normal fieldset.
            if (type == null)
            {
                return false;
            }
            FieldsetHashtableValue myFieldsetHashtableValue = new FieldsetHashtableValue();
            if (hFields.TryGetValue(type, out myFieldsetHashtableValue))
            {
                return myFieldsetHashtableValue.AmStatus;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Get all the fields with a fieldsetname.
        /// </summary>
        /// <param name="type"></param>
        /// <returns>the names and ids of the fields</returns>
        private Dictionary<string, KeyValuePair<string,string>> getXmlFields(string type)
        {
            // Returns the field map of a fieldset type (field name to a pair of field id and
            // path), or null for a null or unknown type.
            if (type == null)
            {
                return null;
            }
            FieldsetHashtableValue myFieldsetHashtableValue = new FieldsetHashtableValue();
            if (hFields.TryGetValue(type, out myFieldsetHashtableValue))
            {
                return myFieldsetHashtableValue.myFields;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the fields of a given type and fieldset name. Only the fields (not recursively the fields of substructures.
        /// 2d argument is tre if the fields need to be taken from a status fieldset.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="fsname"></param>
        /// <param name="isStatus"></param>
        /// <returns></returns>
        public Dictionary<string, string> getFields(string type, string fsname, Boolean isStatus)
        {
            // Builds keys of the form fsname.field mapped to the field id, but only when the
            // fieldset's status flag equals isStatus; otherwise, or for an unknown type, the
            // result is empty. For example, type Person with field First and fsname Client gives
            // the key Client.First.
            Dictionary<string, string> result = new Dictionary<string, string>();
            bool realStatus = isFieldsetStatus(type);
            Dictionary<string, KeyValuePair<string, string>> xmlfields = getXmlFields(type);
            // When the requested and the actual status differ, the fields are left out entirely,
            // so a status fieldset does not show up in a normal field list.
            if ((isStatus == realStatus) && (xmlfields != null))
            {
                foreach (KeyValuePair<string, KeyValuePair<string, string>> pairnev in xmlfields)
                {
                    result.Add(fsname + "." + pairnev.Key, pairnev.Value.Key);
                }
            }
            return result;
        }
     
        /// <summary>
        /// Get the name of a record bound to the field given as string, for instance "Contract.Address.City"
        /// needs a boolean whether to prepend the root record
        /// </summary>
        /// <param name="fullname"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public string GetIdDsFromRoot(string fullname, int length, bool needUsedFlag)
        {
            // Walks the dotted name from the root structure through record members, skipping the
            // last length names, and returns the key of the structure reached. For
            // Contract.Address.City with length 2, only Contract is followed; with length 1,
            // Contract and then Address are. When length is at least the number of names, the root
            // id itself comes back; a missing member anywhere yields null. needUsedFlag marks
            // every structure and member passed as used.
            string result = this.myRootId;
            bool isArray;
            string[] names;
            int i;
            char[] myChar = new char[1];
            myChar[0] = '.';
            // Each dot-separated segment is one member name; an empty fullname gives a single
            // empty segment.
            names = fullname.Split(myChar);
            for (i = 0; i < names.Length - length; i++)
            {
                result = getDataStructure(result, names[i], out isArray, needUsedFlag);
            }
            return result;
        }

        /// <summary>
        /// test whether the given field exists as a field in the id-structure for the fieldset named fieldsetname.
        /// (fieldsetname can also be a composite record)
        /// If id is not there, then the result is false
        /// </summary>
        /// <param name="pId"></param>
        /// <param name="fieldsetname"></param>
        /// <param name="fieldname"></param>
        /// <returns></returns>
        private bool ValidateFieldInStructure(string pId, string fieldsetname, string fieldname)
        {
            // A field is valid when structure pId has a fieldset member named fieldsetname and
            // that fieldset's type, looked up in hFields, lists fieldname.
            if (pId == null)
                return false;
            bool isArray;

            // determine the fieldset corresponding to the structure
            string type = getFieldsetType(pId, fieldsetname, out isArray);
            if (type == null)
            {
                return false;
            }
            // Determine all the fields of this fieldset
            Dictionary<string, KeyValuePair<string, string>> myfields = getXmlFields(type);
            if (myfields == null)
            {
                return false;
            }

            // check wether the field is amongst the fields of this fieldset
            foreach (KeyValuePair<string, KeyValuePair<string, string>> pairnev in myfields)
            {
                if (pairnev.Key == fieldname)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// gets the dataInput entries and splits path into each entry of the dataInput Structure. Method checks for exisintence of the dataInput structure by
        /// getting the corresponding dataInput name and member path from root node. The dataInput name is stored as a Dynamic String Dictionary from the hash table.
        /// The method also check for the existence of each structure to which the dataInput name belongs to an returns false if any of the structure/member does
        /// not exists
        /// </summary>
        /// <param name="path"></param>
        /// <returns>bool</returns>
        public bool ValidateField(string path)
        {
            // The last two names are the fieldset member and the field, and all names before them
            // are record members walked from the root. For Contract.Person.Name, the walk follows
            // Contract, then checks fieldset Person there and field Name in that fieldset. With
            // just Person.Name, the fieldset is looked up in the root structure itself.
            char[] myChar = new Char[1];
            myChar[0] = '.';
            string[] names = path.Split(myChar);

            // check that there are at least two names
            if (names.Length < 2)
            {
                return false;
            }

            if (!ValidateFieldInStructure( GetIdDsFromRoot(path,2, false), names[names.Length - 2], names[names.Length - 1]))
            {
                return false;
            }

            return true;
        }

        public string getFieldId(string statusField)
        {
            // Resolves a dotted field path to the field id held in hFields, using the same split
            // as ValidateField: the records before the last two names lead to a structure, the
            // second to last name is a fieldset member there and the last is the field. Null,
            // empty or unresolvable paths give the empty string. The section, group and textblock
            // readers call this for answer fields, so ids are only found once ReadDataInput and
            // ReadFieldSelection have run.
            string myResult = String.Empty;
            if ((statusField != null) && (statusField != String.Empty))
            {
                // The walk stops two names before the end, leaving the fieldset and field names
                // for the lookups below.
                string mystructureId = this.GetIdDsFromRoot(statusField, 2, false);
                StructureHashtableValue mystructure = this.findDataInputStructureWithID(mystructureId);
                if ((mystructure != null) && (mystructure.myFieldsetTable != null))
                {

                    char[] myChar = new char[1];
                    myChar[0] = '.';
                    string[] myField = statusField.Split(myChar);
                    MemberHashtableValue mymember = new MemberHashtableValue();
                    if (mystructure.myFieldsetTable.TryGetValue(myField[myField.Length - 2], out mymember)
                        && (mymember != null))
                    {
                        string fieldsetType = mymember.TypeOrId;
                        FieldsetHashtableValue myfieldsethash = new FieldsetHashtableValue();
                        // The fieldset type from the member table already carries the import
                        // postfix, so it matches the hFields key directly.
                        if (hFields.TryGetValue(fieldsetType, out myfieldsethash)
                            && (myfieldsethash != null))
                        {
                            KeyValuePair<string, string> myval = new KeyValuePair<string, string>();
                            // The pair stored per field name is (id, path), so its Key is the
                            // field id.
                            if (myfieldsethash.myFields.TryGetValue(myField[myField.Length - 1], out myval))
                            {
                                myResult = myval.Key;
                            }
                        }
                    }
                }
            }
            return myResult;
        }



        /// <summary>
        /// Add the fields of a given type id (pId) and offset for the fields. (name).
        /// also needs to point out wether the fields need to be taken from the statusfieldset or from the normal
        /// </summary>
        /// <param name="id"></param>
        /// <param name="name"></param>
        /// <param name="fields"></param>
        /// <param name="isStatus"></param>
        public void getFieldsFromDBNode(string id, string name, ref Dictionary<string, string> fields, Boolean isStatus)
        {
            // Collects into fields every field reachable from structure id through non-array
            // members. For each fieldset member whose status flag equals isStatus, each field is
            // added as prefix plus member plus dot plus field, mapped to the field id. Then each
            // non-array record member is followed with its name and a dot added to the prefix. For
            // example, a root with fieldset Client (field Name) and record Addr holding fieldset
            // Home (field City) gives Client.Name and Addr.Home.City. Array members are left out
            // on both levels.
            StructureHashtableValue mystructure = findDataInputStructureWithID(id);
            if (mystructure != null)
            {
                if (mystructure.myFieldsetTable != null) 
                {
                    foreach (KeyValuePair<string, MemberHashtableValue> membertype in mystructure.myFieldsetTable)
                    {
                        MemberHashtableValue mymember = membertype.Value;
                        string fieldsetType = mymember.TypeOrId;
                        if (!mymember.IsArray)
                        {
                            bool isFieldsetType = isFieldsetStatus(fieldsetType);
                            if (isStatus == isFieldsetType)
                            {
                                Dictionary<string, KeyValuePair<string, string>> xmlfields = getXmlFields(fieldsetType);
                                if (xmlfields != null)
                                {
                                    foreach (KeyValuePair<string, KeyValuePair<string, string>> pairnev in xmlfields)
                                    {
                                        // A key already present is kept, so the first field
                                        // reached under a name wins and Add cannot throw on a
                                        // duplicate.
                                        if (!fields.ContainsKey(name + membertype.Key.ToString() + "." + pairnev.Key))
                                        {
                                            fields.Add(name + membertype.Key.ToString() + "." + pairnev.Key, pairnev.Value.Key);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (mystructure.myMemberTable != null)
                {
                    foreach (KeyValuePair<string, MemberHashtableValue> membertype in mystructure.myMemberTable)
                    {
                        string newnametmp = name + membertype.Key.ToString() + ".";
                        bool isarray;
                        // The member comes from this structure's own table, so the lookup finds
                        // it; an unknown child structure just makes the recursive call find
                        // nothing.
                        string nextid = this.getDataStructure(id, membertype.Key.ToString(), out isarray, false);
                        if (!isarray)
                        {
                            getFieldsFromDBNode(nextid, newnametmp, ref fields, isStatus);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// getFieldsFromDBRoot
        /// </summary>
        /// <param name="fields"></param>
        /// <param name="isStatus"></param>
        public void getFieldsFromDBRoot(ref Dictionary<string, string> fields, bool isStatus)
        {
            // Starts at myRootId with an empty prefix, so it adds nothing before ReadDataInput has
            // set the root.
            getFieldsFromDBNode(myRootId, "", ref fields, isStatus);
        }

        /// <summary>
        /// Read the dataInput pByteArray into an id-structure, together with children, which is taken as the method returning value
        /// </summary>
        /// <param name="pByteArray"></param>
        /// <returns></returns>
        public TreeNodeCollection ReadDataInput(byte[] pByteArray, string postfix, string impId, out string dataInputId)
        {
            // Reads a data input backbone into hStructuresWithID and hStructures, reads each
            // imported data input through the callback with a recursive call, and returns the
            // first level of the tree for the top-level call. Any exception, including a missing
            // backbone element, ends in the catch and gives null.
            dataInputId = "";
            XmlDocument myDocument;
            try
            {
                MemoryStream _MemoryStream = new MemoryStream(pByteArray);
                _MemoryStream.Position = 0;
                try
                {
                    myDocument = new XmlDocument();
                    myDocument.XmlResolver = null;
                    myDocument.Load(_MemoryStream);
                    XmlNameTable nt = myDocument.NameTable;
                    nsmngr = new XmlNamespaceManager(nt);
                    // Every XPath query on the backbone uses the ds prefix, so the document must
                    // put its elements in the urn:RecordInterface namespace.
                    nsmngr.AddNamespace("ds", "urn:RecordInterface");
                }
                catch (XmlException e)
                {
                    _MemoryStream.Close();
                    string sMsg = ProductDefinitionObjectConverter.Properties.Resources.MSG_UNEXPECTED_ERROR_LOADING + ": " + e.Message;
                    Log(sMsg);
                    MessageBox.Show(sMsg, C_PRODUCTDEFINITION_EDITOR);
                    return null;
                }
                _MemoryStream.Close();

                // The backbone must be the document element; when it is missing, the null node
                // leads to an exception and the catch returns null.
                XmlNode backboneNode = myDocument.SelectSingleNode("ds:backbone", nsmngr);

                XmlNodeList structureNodeList = backboneNode.SelectNodes("ds:structure", nsmngr);
                // Structures are scanned into hStructuresWithID before the version is checked, so
                // a document with an unsupported version still leaves its entries there.
                ScanDataStructuresWithID(structureNodeList, postfix);

                XmlAttribute dsversion = (XmlAttribute)backboneNode.Attributes["version"];
                string version = "";
                if (dsversion != null)
                {
                    version = dsversion.Value;
                }
                // Only backbone versions 1.0 and 1.1 are read; a missing version attribute counts
                // as the empty string and is refused. writeBackbone writes 1.0.
                if ((!version.Equals("1.1")) && (!version.Equals("1.0")))
                {
                    return null;
                }

                // hStructures maps the same keys to the raw structure nodes, which
                // readDataInputStructure attaches to record tree nodes.
                ScanDataStructures(structureNodeList, postfix);

                XmlNodeList importStructureNodeList = backboneNode.SelectNodes("ds:import", nsmngr);

                byte[] subByteArray;

                string subDataInputID = string.Empty;
                string subDataInputName = string.Empty;
                string oldImpId = impId;

                // Each import needs both a name and an id. The nested call gets the postfix dot
                // plus name, so an imported structure S2 from import Shared is keyed S2.Shared,
                // and it gets the import id so its root structure can be re-keyed. A failure while
                // reading the import's XML is caught by the nested call, so the outer read goes
                // on.
                foreach (XmlNode importStructureNode in importStructureNodeList)
                {
                    if (importStructureNode.Attributes["name"] != null)
                      if (importStructureNode.Attributes["id"] != null)
                         {
                             subDataInputName = importStructureNode.Attributes["name"].Value;
                             impId = importStructureNode.Attributes["id"].Value;
                            subByteArray = myCallBackObject.getDataStructureXMLForSharedProj(subDataInputName);
                            ReadDataInput(subByteArray, "." + subDataInputName, impId, out subDataInputID);
                            // impId is restored after each import, so the outer call's own root
                            // handling sees the value it was given.
                            impId = oldImpId;
                         }
                }

                // myRootId is set again here, after the imports, because each nested call has set
                // it to its own root.
                XmlNode rootNode = backboneNode.SelectSingleNode("ds:root-node", nsmngr);
                XmlAttribute structureIdNode = (XmlAttribute)rootNode.Attributes[STRUCTURE_ID];

                if (structureIdNode != null)
                {
                    myRootId = structureIdNode.Value;
                    // For an imported data input, the root entry keyed by root id plus postfix
                    // moves to the import id in both dictionaries. For example, with import Shared
                    // and id I1, root R.Shared becomes I1, so a record member of the importing
                    // data input whose record-id is I1 leads to it.
                    if (!impId.Equals(string.Empty)) 
                    {
                       if ((!hStructuresWithID.ContainsKey(impId)) && (hStructuresWithID[myRootId + postfix] != null))
                       {
                          hStructuresWithID.Add(impId, hStructuresWithID[myRootId + postfix]);
                          hStructuresWithID.Remove(myRootId + postfix);
                       }
                       if ((!hStructures.ContainsKey(impId)) && (hStructures[myRootId + postfix] != null))
                       {
                          hStructures.Add(impId, hStructures[myRootId + postfix]);
                          hStructures.Remove(myRootId + postfix);
                       }
                    }                    
                }

                // Only the top level data input builds a tree, imported data inputs return null
                TreeNode tmp;
                if (postfix == string.Empty) 
                {
                   // The tree nodes are created under a detached parent node labelled Data Input,
                   // and its child collection is what the caller receives.
                   tmp = new TreeNode("Data Input");
                   TreeNodeCollection rootcollection = tmp.Nodes;
                   List<ElementRepeatingGrp.FieldSetName> usedFieldSetList = readDataInputStructure(myRootId + postfix, rootcollection, string.Empty);
                   // dataInputId is only set by the top-level call; imports leave it as the empty
                   // string set at the start.
                   dataInputId = myRootId;
                   return tmp.Nodes;
                }
                return null;
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                // Every read method clears the document version in its finally block, so it does
                // not carry over to the next call.
                myCurrentXMLVersion = null;
                myDocument = null;
            }
        }

        /// <summary>
        /// Builds one level of the data input tree for structure rootId, in the order the members
        /// appear in the backbone. Non-array records and array records become nodes (image indices
        /// 7 and 10) tagged with an ElementRepeatingGrp, and array fieldsets become nodes unless
        /// they are status fieldsets. Non-array fieldsets and array status fieldsets are not shown
        /// but returned in a list. If the structure or any of its tables is missing, nothing is
        /// added and the list is empty.
        /// </summary>
        public List<ElementRepeatingGrp.FieldSetName> readDataInputStructure(string rootId, TreeNodeCollection dscollection, string path)
        {       
            List<ElementRepeatingGrp.FieldSetName> usedFieldSetList = new List<ElementRepeatingGrp.FieldSetName>();
            
            StructureHashtableValue myDBStructure = findDataInputStructureWithID(rootId);
            // All three tables and the order list must exist; a structure lacking one of them
            // yields an empty level.
            if ((myDBStructure != null) && (myDBStructure.myMemberOrder != null)
                && (myDBStructure.myMemberTable != null) && (myDBStructure.myFieldsetTable != null))
            {
                List<KeyValuePair<string, string>> myDBOrder = myDBStructure.myMemberOrder;
                foreach (KeyValuePair<string, string> elem in myDBOrder)
                {
                    string myname = elem.Key.ToString();
                    // The order list holds the member type as ScanMembers stored it: for arrays
                    // that is the element type, so an array of records also shows up as RECORD
                    // here. An array whose element has no type keeps ARRAY and is skipped.
                    if (elem.Value == "RECORD")
                    {
                        MemberHashtableValue myMemberValue = new MemberHashtableValue();

                        // if the member table successfully read the structure of the record, 
                        // then create a node for the member.
                       if (myDBStructure.myMemberTable.TryGetValue(elem.Key, out myMemberValue))
                       {
                            // TypeOrId of a record member is the child structure key, used both
                            // for the raw node lookup and as the id stored in the tag.
                            string myStructureId = myMemberValue.TypeOrId;
                            XmlNode mystructure = this.findDataInputStructure(myStructureId);
                            // The array flag from the member table decides between a plain record
                            // node and an array record node with its own image and ditype.
                            if (!myMemberValue.IsArray)
                            {
                                TreeNode newNode = new TreeNode(myname, 7, 7);
                                ElementRepeatingGrp repGrp = new ElementRepeatingGrp(myname, "", myStructureId, ElementRepeatingGrp.ditype.RECORD);
                                repGrp.DBBNode = mystructure;
                                repGrp.DataInputPath = path;
                                newNode.Tag = repGrp;
                                // The placeholder child makes the TreeView show an expand button
                                // although the record's members are not read here; this method can
                                // be called again with the record's structure id and a longer path
                                // to build them.
                                newNode.Nodes.Add("dummy");
                                dscollection.Add(newNode);
                            }
                            else
                            {
                                TreeNode newNode = new TreeNode(myname, 10, 10);
                                ElementRepeatingGrp repGrp = new ElementRepeatingGrp(myname, "", myStructureId, ElementRepeatingGrp.ditype.ARRAY_RECORD);
                                repGrp.DBBNode = mystructure;
                                repGrp.DataInputPath = path;
                                newNode.Tag = repGrp;
                                newNode.Nodes.Add("dummy");
                                dscollection.Add(newNode);
                            }
                        }
                    }
                    else 
                        if (elem.Value == "FIELDSET")
                        {
                            MemberHashtableValue myMemberValue = new MemberHashtableValue();
                            if (myDBStructure.myFieldsetTable.TryGetValue(elem.Key, out myMemberValue))
                            {
                                string fieldsetName = myMemberValue.TypeOrId;
                                bool isStatusFieldset = isFieldsetStatus(fieldsetName);
                                 // Only non-array fieldsets reach the returned list with their
                                 // full path: with path Contract. and member Client, the name is
                                 // Contract.Client.
                                 if (!myMemberValue.IsArray) 
                                {
                                    ElementRepeatingGrp.FieldSetName usedFieldSet = new ElementRepeatingGrp.FieldSetName();
                                    usedFieldSet.name = path + myname;
                                    usedFieldSet.definedAs = myMemberValue.TypeOrId;
                                    usedFieldSet.amStatusFieldset = isStatusFieldset;
                                    usedFieldSet.amArray = false;
                                    usedFieldSetList.Add(usedFieldSet);
                                }
                                else
                                {
                                    TreeNode newNode = new TreeNode(myname, 10, 10);
                                    ElementRepeatingGrp repGrp = new ElementRepeatingGrp(myname, "", "", ElementRepeatingGrp.ditype.ARRAY_FIELDSET);
                                    repGrp.DataInputDefinedAs = myMemberValue.TypeOrId;
                                    ElementRepeatingGrp.FieldSetName fieldset = new ElementRepeatingGrp.FieldSetName();
                                    fieldset.name = myname;
                                    fieldset.definedAs = repGrp.DataInputDefinedAs;
                                    fieldset.amStatusFieldset = isStatusFieldset;
                                    fieldset.amArray = true;
                                    repGrp.AvailableFieldsetList.Add(fieldset);
                                    repGrp.DataInputPath = path;
                                    newNode.Tag = repGrp;
                                    // Array status fieldsets are not shown in the tree; they go to
                                    // the returned list with their bare member name instead.
                                    if (!isStatusFieldset)
                                    {
                                        dscollection.Add(newNode);
                                    }
                                    else
                                    {
                                        usedFieldSetList.Add(fieldset);
                                    }
                                }
                            }
                        }
                }
            }
            return usedFieldSetList;
        }



        
        /// <summary>
        /// Reads the Textblock selection TextblockRefrences file.
        /// </summary>
        /// <param name="pByteArray"></param>
        /// <returns></returns>
        public TreeNodeCollection ReadTextblockSelection(byte[] pByteArray)
        {
            // Builds the textblock selection tree from a textblocks root element: folders become
            // nodes with the SECTIONTB_FOLDER image, and objects directly below the root become
            // TEXTBLOCK nodes, or TEXTBLOCK_RICH ones as decided in readObjectNode. Returns the
            // child collection of a detached root node, or null for malformed XML (after a message
            // box), a missing root element or any exception.
            XmlDocument myDocument;
            try
            {
                MemoryStream _MemoryStream = new MemoryStream(pByteArray);
                _MemoryStream.Position = 0;
                try
                {
                    myDocument = new XmlDocument();
                    myDocument.XmlResolver = null;
                    myDocument.Load(_MemoryStream);
                }
                catch (XmlException e)
                {
                    _MemoryStream.Close();
                    string sMsg = ProductDefinitionObjectConverter.Properties.Resources.MSG_UNEXPECTED_ERROR_LOADING + ": " + e.Message;
                    Log(sMsg);
                    MessageBox.Show(sMsg, C_PRODUCTDEFINITION_EDITOR);
                    return null;
                }
                _MemoryStream.Close();

                // Find the root of the tb selection tree.
                TreeNode tmp = new TreeNode("textblocks");
                TreeNodeCollection tbcollection = tmp.Nodes;
                // The name is matched without namespace, so the document must have a plain
                // textblocks root element.
                XmlNode textblockNode = myDocument.SelectSingleNode("textblocks");
                if (textblockNode == null)
                {
                    return null;
                }

                // Read all folders from this node
                XmlNodeList FolderNodeList = textblockNode.SelectNodes("folder");
                if (FolderNodeList != null)
                {
                    foreach (XmlNode FolderNode in FolderNodeList)
                    {
                        // Top-level folders get the SECTIONTB_FOLDER image but no selection type,
                        // so findInCollection does not take them for a textblock.
                        readFolderNode(FolderNode, tbcollection, SelectionObject.SelectionTypes.SECTIONTB_FOLDER, SelectionObject.SelectionTypes.NOSELECTIONTYPE);
                    }
                }
                // Read all objects from this node
                XmlNodeList ObjectNodeList = textblockNode.SelectNodes("object");
                if (ObjectNodeList != null)
                {
                    foreach (XmlNode ObjectNode in ObjectNodeList)
                    {
                        // Objects directly under the root are given TEXTBLOCK explicitly; inside
                        // folders their type is derived from the folder type.
                        readObjectNode(ObjectNode, tbcollection, SelectionObject.SelectionTypes.TEXTBLOCK, SelectionObject.SelectionTypes.TEXTBLOCK);
                    }
                }
                return tbcollection;
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                myCurrentXMLVersion = null;
                myDocument = null;
            }
        }

        /// <summary>
        /// Reads the QFormselection of the TextblockReferences file
        /// </summary>
        /// <param name="pByteArray"></param>
        /// <returns></returns>
        public TreeNodeCollection ReadQFormSelection(byte[] pByteArray)
        {
            // Builds the qform selection tree the same way as the textblock tree, but starts it
            // with a (None) entry.
            XmlDocument myDocument;
            try
            {
                MemoryStream _MemoryStream = new MemoryStream(pByteArray);
                _MemoryStream.Position = 0;
                try
                {
                    myDocument = new XmlDocument();
                    myDocument.XmlResolver = null;
                    myDocument.Load(_MemoryStream);
                }
                catch (XmlException e)
                {
                    _MemoryStream.Close();
                    string sMsg = ProductDefinitionObjectConverter.Properties.Resources.MSG_UNEXPECTED_ERROR_LOADING + ": " + e.Message;
                    Log(sMsg);
                    MessageBox.Show(sMsg, C_PRODUCTDEFINITION_EDITOR);
                    return null;
                }
                _MemoryStream.Close();

                // Find the root of the qform tree.
                TreeNode tmp = new TreeNode("qforms");
                TreeNodeCollection tbcollection = tmp.Nodes;

                // Add an empty selection node for the qform list
                TreeNode emptynode = new TreeNode("(None) ", 3, 3);
                // The (None) entry uses image index 3 and is the first node of the list, ahead of
                // all folders.
                emptynode.ToolTipText = "No Selection";
                // The (None) entry carries a QFORM tag with empty name, gid, id and path, so
                // findInCollection cannot match it by name for a non-empty search name.
                SelectionObject tag = new SelectionObject(SelectionObject.SelectionTypes.QFORM, "", "", "", "");
                emptynode.Tag = tag;
                tbcollection.Add(emptynode);

                // Read qform textblock references
                XmlNode textblockNode = myDocument.SelectSingleNode("qforms");
                // When the qforms element is missing, the method returns null, so the (None) entry
                // is only returned together with a readable qform list.
                if (textblockNode == null)
                {
                    return null;
                }

                // Read all folders from this node
                XmlNodeList FolderNodeList = textblockNode.SelectNodes("folder");
                if (FolderNodeList != null)
                {
                    foreach (XmlNode FolderNode in FolderNodeList)
                    {
                        // Folders use the QFORM_FOLDER image, and the objects inside them get the
                        // type that follows it.
                        readFolderNode(FolderNode, tbcollection, SelectionObject.SelectionTypes.QFORM_FOLDER, SelectionObject.SelectionTypes.NOSELECTIONTYPE);
                    }
                }
                // Read all objects from this node
                XmlNodeList ObjectNodeList = textblockNode.SelectNodes("object");
                if (ObjectNodeList != null)
                {
                    foreach (XmlNode ObjectNode in ObjectNodeList)
                    {
                        readObjectNode(ObjectNode, tbcollection, SelectionObject.SelectionTypes.QFORM, SelectionObject.SelectionTypes.QFORM);
                    }
                }
                return tbcollection;
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                myCurrentXMLVersion = null;
                myDocument = null;
            }
        }

        /// <summary>
        /// Reads the Viewselection of the TextblockReferences file
        /// </summary>
        /// <param name="pByteArray"></param>
        /// <returns></returns>
        public TreeNodeCollection ReadViewSelection(byte[] pByteArray)
        {
            // Builds the view selection tree from a views root element, with VIEW_FOLDER folders
            // and VIEW objects.
            XmlDocument myDocument;
            try
            {
                MemoryStream _MemoryStream = new MemoryStream(pByteArray);
                _MemoryStream.Position = 0;
                try
                {
                    myDocument = new XmlDocument();
                    myDocument.XmlResolver = null;
                    myDocument.Load(_MemoryStream);
                }
                catch (XmlException e)
                {
                    _MemoryStream.Close();
                    string sMsg = ProductDefinitionObjectConverter.Properties.Resources.MSG_UNEXPECTED_ERROR_LOADING + ": " + e.Message;
                    Log(sMsg);
                    MessageBox.Show(sMsg, C_PRODUCTDEFINITION_EDITOR);
                    return null;
                }
                _MemoryStream.Close();

                // Find the root of the view selection tree. This tree should be a flat list
                TreeNode tmp = new TreeNode("views");
                TreeNodeCollection tbcollection = tmp.Nodes;

                // Read views
                XmlNode textblockNode = myDocument.SelectSingleNode("views");
                if (textblockNode == null)
                {
                    return null;
                }

                // Read all folders from this node
                XmlNodeList FolderNodeList = textblockNode.SelectNodes("folder");
                if (FolderNodeList != null)
                {
                    foreach (XmlNode FolderNode in FolderNodeList)
                    {
                        readFolderNode(FolderNode, tbcollection, SelectionObject.SelectionTypes.VIEW_FOLDER, SelectionObject.SelectionTypes.NOSELECTIONTYPE);
                    }
                }
                // Read all objects from this node
                XmlNodeList ObjectNodeList = textblockNode.SelectNodes("object");
                if (ObjectNodeList != null)
                {
                    foreach (XmlNode ObjectNode in ObjectNodeList)
                    {
                        readObjectNode(ObjectNode, tbcollection, SelectionObject.SelectionTypes.VIEW, SelectionObject.SelectionTypes.VIEW);
                    }
                }
                return tbcollection;
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                myCurrentXMLVersion = null;
                myDocument = null;
            }
        }

        /// <summary>
        /// To read the fieldset fields from the file
        /// </summary>
        /// <param name="pByteArray"></param>
        /// <returns></returns>
        public TreeNodeCollection ReadFieldSelection(byte[] pByteArray)
        {
            // ScanFieldsetsRoot first fills hFields with every fieldset and field, then the tree
            // is built from folders, top-level fieldsets and top-level objects. hFields keeps its
            // entries across calls, and ScanFields only adds new keys.
            XmlDocument myDocument;
            try
            {
                MemoryStream _MemoryStream = new MemoryStream(pByteArray);
                _MemoryStream.Position = 0;
                try
                {
                    myDocument = new XmlDocument();
                    myDocument.XmlResolver = null;
                    myDocument.Load(_MemoryStream);
                }
                catch (XmlException e)
                {
                    _MemoryStream.Close();
                    string sMsg = ProductDefinitionObjectConverter.Properties.Resources.MSG_UNEXPECTED_ERROR_LOADING + ": " + e.Message;
                    Log(sMsg);
                    MessageBox.Show(sMsg, C_PRODUCTDEFINITION_EDITOR);
                    return null;
                }
                _MemoryStream.Close();

                // Find the root of the view selection tree. This tree should be a flat list
                TreeNode tmp = new TreeNode("Fields");
                TreeNodeCollection tbcollection = tmp.Nodes;

                // Read fields
                XmlNode fieldNode = myDocument.SelectSingleNode("fields");
                
                // read all fieldsets and fields and load them in the hashtables for field types and for fields.
                ScanFieldsetsRoot(fieldNode);

                if (fieldNode == null)
                {
                    return null;
                }

                // Read all folders from this node
                XmlNodeList FolderNodeList = fieldNode.SelectNodes("folder");
                if (FolderNodeList != null)
                {
                    foreach (XmlNode FolderNode in FolderNodeList)
                    {
                        readFolderNode(FolderNode, tbcollection, SelectionObject.SelectionTypes.FIELD_FOLDER, SelectionObject.SelectionTypes.NOSELECTIONTYPE);
                    }
                }

                // Read all fieldsets as folders from this node
                XmlNodeList FieldSetNodeList = fieldNode.SelectNodes("fieldset");
                if (FieldSetNodeList != null)
                {
                    foreach (XmlNode FieldSetNode in FieldSetNodeList)
                    {
                        // Top-level fieldsets are shown as field folders with no selection type, so
                        // only their fields can be picked.
                        readFolderNode(FieldSetNode, tbcollection, SelectionObject.SelectionTypes.FIELD_FOLDER, SelectionObject.SelectionTypes.NOSELECTIONTYPE);
                    }
                }

                // Read all objects from this node
                XmlNodeList ObjectNodeList = fieldNode.SelectNodes("object");
                if (ObjectNodeList != null)
                {
                    foreach (XmlNode ObjectNode in ObjectNodeList)
                    {
                        // Objects directly under the fields element become FIELD nodes that
                        // ValidateElement can match condition operands against.
                        readObjectNode(ObjectNode, tbcollection, SelectionObject.SelectionTypes.FIELD, SelectionObject.SelectionTypes.FIELD);
                    }
                }
                return tbcollection;
            }
            catch (System.Exception)
            {
                return null;
            }
            finally
            {
                myCurrentXMLVersion = null;
                myDocument = null;
            }
        }

        /// <summary>
        /// Reads the XML data into a ProductDefinition Object.
        /// </summary>
        /// <param name="pByteArray"></param>
        /// <param name="mytitle"></param>
        /// <returns></returns>
        public ElementProductDefinition XMLByteArray2ProductDefinitionObject(byte[] pByteArray, string mytitle, bool hasDBB)
        {
            // Parses a content wizard document into a new ElementProductDefinition titled mytitle.
            // The ContentWizard element must be the document element and its version must pass
            // validateVersion; 1.0 documents go through the conversion reader, later ones through
            // the current reader. hasDBB decides whether a repeating group that cannot be read
            // aborts the load. Any failure gives null.
            XmlDocument myDocument;
            try
            {
                MemoryStream _MemoryStream = new MemoryStream(pByteArray);
                // rewind to begin of file
                _MemoryStream.Position = 0;
                try
                {
                    myDocument = new XmlDocument();
                    myDocument.XmlResolver = null;
                    myDocument.Load(_MemoryStream);
                }
                catch (XmlException e)
                {
                    _MemoryStream.Close();
                    string sMsg = ProductDefinitionObjectConverter.Properties.Resources.MSG_UNEXPECTED_ERROR_LOADING + ": " + e.Message;
                    Log(sMsg);
                    MessageBox.Show(sMsg, C_PRODUCTDEFINITION_EDITOR);
                    return null;
                }
                _MemoryStream.Close();
                ElementProductDefinition pProductDefinition = new ElementProductDefinition((uint)0, mytitle);

                // SelectSingleNode with a bare name on the document only finds the document
                // element, so ContentWizard must be the root.
                XmlNode productdefinitionNode = myDocument.SelectSingleNode(CONTENT_WIZARD);   // read the node Content wizard
                // Without a ContentWizard root, the result is null and no message is shown.
                if (productdefinitionNode == null)
                {
                    return null;
                }

                // If the version number does not exist, or it exists but is not correct, close it
                XmlAttribute versionNode = (XmlAttribute)productdefinitionNode.Attributes[VERSION];
                // validateVersion also stores the accepted version in myCurrentXMLVersion, which
                // the next test and the readers depend on, so it has to run first.
                if ((versionNode == null) || (!validateVersion(versionNode.Value)))
                {
                    string msg = ProductDefinitionObjectConverter.Properties.Resources.MSG_UNSUPPORTED_VERSION;
                    Log(msg);
                    MessageBox.Show(msg, C_PRODUCTDEFINITION_EDITOR);
                    return null;
                }

                // It is an old version, tell that it is converted, then read
                if (myCurrentXMLVersion.Equals("1.0"))
                {
                    // A 1.0 document is converted into the current model, so the user is told, and
                    // the result is marked changed so that it gets saved in the current format.
                    string msg = ProductDefinitionObjectConverter.Properties.Resources.MSG_CONVERT_CONTENTWIZARD;
                    Log(msg);
                    MessageBox.Show(msg, C_PRODUCTDEFINITION_EDITOR, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The conversion reader returns false for an element of unknown type; the load
                    // then gives null.
                    if (readOldProductDefinitionNode(productdefinitionNode, pProductDefinition))
                    {
                        pProductDefinition.AmChanged = true;
                        return pProductDefinition;
                    }
                    return null;
                }
                else   // Read the current version.
                {
                    // The current reader handles every accepted version from 1.1 on; parts that
                    // later versions added are absent in older files, and the readers then leave
                    // the defaults in place.
                    if (readProductDefinitionNode(productdefinitionNode, pProductDefinition, hasDBB)) 
                    {
                        // Only the validation methods set changedDuringLoad, so here it carries
                        // what an earlier ValidateProductDefinition call on this instance left in
                        // it.
                        if (changedDuringLoad)
                        {
                            pProductDefinition.AmChanged = true;
                        }
                        return pProductDefinition;
                    }
                    else
                    {
                        return null;
                    }
                }
            }
            catch (System.Exception)
            {
                // Exceptions from the readers, such as one raised by a missing required attribute,
                // end here with null and no message.
                return null;
            }
            finally
            {
                myCurrentXMLVersion = null;
                myDocument = null;
            }
        }


        #endregion
        #region validation of content; convert to XML

        /// <summary>
        /// Validates the whole tree, stores the result in InValid and marks the definition changed
        /// when references were repaired. If the definition was invalid before and is valid now,
        /// the user is told and it is marked changed so the new valid flag gets saved. isDBBProj
        /// skips the condition checks.
        /// </summary>
        public bool ValidateProductDefinition(ElementProductDefinition pProductDefinition, 
                                                   TreeNodeCollection QFormCollection,
                                                   TreeNodeCollection TBCollection,
                                                   TreeNodeCollection ViewCollection,
                                                   TreeNodeCollection FieldCollection,
                                                   bool isDBBProj) 
        {
           bool result = ValidateProductDefinitionChildren(pProductDefinition,
                                                           QFormCollection,
                                                           TBCollection,
                                                           ViewCollection,
                                                           FieldCollection,
                                                           isDBBProj,
                                                           ref changedDuringLoad);
           if (changedDuringLoad)
           {
              pProductDefinition.AmChanged = true;
           }
           bool oldIsValid = !pProductDefinition.InValid;
           pProductDefinition.InValid = !result;
           // The message appears only on the change from invalid to valid, not when the definition
           // was already valid.
           if (!oldIsValid && !pProductDefinition.InValid)
           {
               MessageBox.Show(ProductDefinitionObjectConverter.Properties.Resources.MSG_NO_LONGER_INVALID_CONTENTWIZARD, C_PRODUCTDEFINITION_EDITOR, MessageBoxButtons.OK, MessageBoxIcon.Information);
               pProductDefinition.AmChanged = true;
           }
           return result;
        }
        
        /// <summary>
        /// Validate all of the children of an element of the productdefinition object 
        /// </summary>
        /// <param name="pElement">the element the children of which need to be validated</param>
        /// <param name="QFormCollection">list of qforms</param>
        /// <param name="TBCollection">list of textblocks</param>
        /// <param name="ViewCollection">list of views</param>
        /// <param name="FieldCollection">list of datainput fields</param>
        /// <returns></returns>
        public bool ValidateProductDefinitionChildren(ElementBase pElement,
                                                           TreeNodeCollection QFormCollection, 
                                                           TreeNodeCollection TBCollection,
                                                           TreeNodeCollection ViewCollection,
                                                           TreeNodeCollection FieldCollection,
                                                           bool isDBBProj,
                                                           ref bool changedDuringLoad)
        {
            // Depth-first over the element and all its descendants. It does not stop at the first
            // failure, so every element gets its error state and repair suggestion set in one
            // pass. An element passes only when ValidateElement returns 7, the full match code.
            bool suc = true;
            if (pElement != null)
            {
                if (ValidateElement(pElement, QFormCollection, TBCollection, ViewCollection, FieldCollection,
                             isDBBProj, ref changedDuringLoad) != 7)
                {
                    suc = false;
                }
                if (pElement.Children != null)
                {
                    foreach (ElementBase child in pElement.Children)
                    {
                        if (!ValidateProductDefinitionChildren(child, QFormCollection, TBCollection, ViewCollection, FieldCollection,
                            isDBBProj, ref changedDuringLoad))
                        {
                            suc = false;
                        }
                    }
                }
            }
            return suc;
        }

        /// <summary>
        /// Quite large method, it validates one element.
        /// Its methods determines whether the Qform element, the textblock element exists (in the
        /// qformcollection, textblockcollection). 
        /// If it does not, it tries to find (with lesser sucess criteria), and when found, build in 
        /// a repair suggestion!
        /// </summary>
        /// <param name="element"></param>
        /// <param name="QFormCollection"></param>
        /// <param name="TBCollection"></param>
        /// <param name="ViewCollection"></param>
        /// <param name="FieldCollection"></param>
        /// <param name="isDBBProj"></param>
        /// <returns> an integer giving the level of correspondence </returns>
        public int ValidateElement(ElementBase element,
                                        TreeNodeCollection QFormCollection,
                                        TreeNodeCollection TBCollection,
                                        TreeNodeCollection ViewCollection,
                                        TreeNodeCollection FieldCollection,
                                        bool isDBBProj,
                                        ref bool changedDuringLoad)
        {
            // Checks the references of one element against the selection trees and returns a match
            // code: the element's own reference code, unless a condition operand failed, in which
            // case the operand code is returned, with the right-hand operand taking precedence.
            // Full matches copy the current id into the element; a name-and-path match (6) is
            // repaired silently and sets changedDuringLoad; weaker partial matches store the found
            // item as a repair suggestion and set ErrorState to 7 minus the code.
            int result = EQUALMATCH;
            int found1 = EQUALMATCH;
            int found2 = EQUALMATCH;

            /// For all conditions on the element, try and find the used fields.
            if (element.UseCondition && !isDBBProj)
            {
                // A condition flag with an empty condition list counts as no match, which fails
                // the element.
                if (element.ConditionList.Count > 0)
                {
                    // Both start at 7, so a condition list in which every operand matches leaves
                    // the element's own result unchanged.
                    int condFound1 = EQUALMATCH, condFound2 = EQUALMATCH;
                    foreach (Condition cond in element.ConditionList)
                    {
                        if (cond.Operand1 != null)
                        {
                            // The placeholder stays in place when findInCollection finds no better
                            // item.
                            SelectionObject field1 = new SelectionObject(SelectionObject.SelectionTypes.NOSELECTIONTYPE, "", "",  "" , "");
                            found1 = this.findInCollection(SelectionObject.SelectionTypes.FIELD, cond.Operand1.Name,
                                cond.Operand1.Id, cond.Operand1.Path, FieldCollection, ref field1, 0);
                            // For operands, a name-only match (4) gets no suggestion, unlike the
                            // element references below.
                            if (found1 != EQUALMATCH)
                            {
                                cond.ErrorField1 = true;
                                switch (found1)
                                {
                                    /// When the name and path match, then we have found the same structure, but two entries in the HIVE table 
                                    /// are erroneously defined.
                                    case EQUALNAMEPATH:
                                        // A field with the same name and path but another id is
                                        // taken over from the field tree without user action.
                                        cond.Operand1 = field1;
                                        cond.ErrorField1 = false;
                                        changedDuringLoad = true;
                                        found1 = EQUALMATCH;
                                        break;
                                    // An id match combined with nothing, with the path or with the
                                    // name is only offered as a suggestion; the operand stays
                                    // flagged.
                                    case EQUALID:
                                    case EQUALPATHID:
                                    case EQUALNAMEID:
                                        cond.RepairSuggestion1 = field1;
                                        break;
                                    // For all other cases, there is no suggestion
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // The operand is replaced by field1: the matching node's object,
                                // so it carries that node's current gid and id, or the placeholder
                                // when the operand name was empty.
                                if (field1 != null)
                                {
                                    cond.Operand1 = field1;
                                }
                                cond.ErrorField1 = false;
                                cond.RepairSuggestion1 = null;
                            } 
                        }
                        // The second operand is only a field reference when ValueField is 1;
                        // literal values are not checked.
                        if ((cond.Operand2 != null) && (cond.ValueField == 1))
                        {
                            SelectionObject field2 = new SelectionObject(SelectionObject.SelectionTypes.NOSELECTIONTYPE, "", "", "" , "");
                            found2 = this.findInCollection(SelectionObject.SelectionTypes.FIELD, cond.Operand2.Name,
                                cond.Operand2.Id, cond.Operand2.Path, FieldCollection, ref field2, 0);
                            if (found2 != EQUALMATCH)
                            {
                                cond.ErrorField2 = true;
                                switch (found2)
                                {
                                    /// When the name and path match, then we have found the same structure, but two entries in the HIVE table 
                                    /// are erroneously defined.
                                    case EQUALNAMEPATH:
                                        cond.Operand2 = field2;
                                        cond.ErrorField2 = false;
                                        changedDuringLoad = true;
                                        found2 = EQUALMATCH;
                                        break;
                                    case EQUALID:
                                    case EQUALPATHID:
                                    case EQUALNAMEID:
                                        cond.RepairSuggestion2 = field2;
                                        break;
                                    // For all other cases, there is no suggestion
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                if (field2 != null)
                                {
                                    cond.Operand2 = field2;
                                }
                                cond.ErrorField2 = false;
                                cond.RepairSuggestion2 = null;
                            }
                        }
                        // condFound1 and condFound2 keep the code of the latest operand that did
                        // not fully match, so a single bad condition fails the element.
                        if (found1 != EQUALMATCH) condFound1 = found1;
                        if (found2 != EQUALMATCH) condFound2 = found2;
                    }
                    found1 = condFound1;
                    found2 = condFound2;
                }
                else
                {
                    found1 = NOMATCH;
                }
            }

            #region product definition
            if (element is ElementProductDefinition)
            {
                SelectionObject goaltmp = new SelectionObject(SelectionObject.SelectionTypes.NOSELECTIONTYPE, "", "", "", "");
                ElementProductDefinition pproductdefinition = element as ElementProductDefinition;
                // An empty QForm name returns 7 at once, so elements without a qform always pass
                // this check.
                result = findInCollection(SelectionObject.SelectionTypes.QFORM, pproductdefinition.QForm,
                    pproductdefinition.QFormId, pproductdefinition.QFormPath, QFormCollection, ref goaltmp, 0);
                if (result != EQUALMATCH)
                {
                    // ErrorState grades the mismatch as 7 minus the code, so a name-and-id match
                    // (5) gives 2 and no match gives 7.
                    pproductdefinition.ErrorState = EQUALMATCH - result;
                    switch (result) 
                    {
                        // Same name and path in the qform tree: the element takes over that node's
                        // gid and id and counts as matching.
                        case EQUALNAMEPATH:
                            pproductdefinition.QFormGid = goaltmp.Gid;
                            pproductdefinition.QFormId = goaltmp.Id;
                            pproductdefinition.ErrorState = 0;
                            changedDuringLoad = true;
                            result = EQUALMATCH;
                            break;
                        case EQUALID:
                        case EQUALPATHID:
                        case EQUALNAME:
                        case EQUALNAMEID:
                            pproductdefinition.RepairSuggestion = goaltmp;
                            break;
                        default:    // no repair suggestion for all cases other than these
                            break;
                    }
                }
                else    // if an match was obtained, then put the id into the product definition object
                {
                    // On a full match, the id is refreshed from the tree; with an empty name
                    // goaltmp is the placeholder, so the id is left alone.
                    if ((!pproductdefinition.QForm.Equals(string.Empty)) 
                        && (goaltmp != null))
                    {
                        pproductdefinition.QFormId = goaltmp.Id;
                    }
                    pproductdefinition.ErrorState = 0;
                    pproductdefinition.RepairSuggestion = null;
                }
            }
                #endregion
            #region section
            // Sections are checked against the qform tree exactly like the product definition
            // itself.
            if (element is ElementSection)
            {
                SelectionObject goaltmp = new SelectionObject(SelectionObject.SelectionTypes.NOSELECTIONTYPE, "", "", "", "");
                ElementSection psection = element as ElementSection;
                result = findInCollection(SelectionObject.SelectionTypes.QFORM, psection.QForm,
                    psection.QFormId, psection.QFormPath, QFormCollection, ref goaltmp, 0);
                if (result != EQUALMATCH)
                {
                    psection.ErrorState = EQUALMATCH - result;
                    switch (result)
                    {
                        case EQUALNAMEPATH:
                            psection.QFormGid = goaltmp.Gid;
                            psection.QFormId = goaltmp.Id;
                            psection.ErrorState = 0;
                            changedDuringLoad = true;
                            result = EQUALMATCH;
                            break;
                        case EQUALID:
                        case EQUALPATHID:
                        case EQUALNAME:
                        case EQUALNAMEID:
                            psection.RepairSuggestion = goaltmp;
                            break;
                        default:    // no repair suggestion for all cases other than these
                            break;
                    }
                }
                else    // if an match was obtained, then put the id into the product definition object
                {
                    if ((!psection.QForm.Equals(string.Empty)) 
                        && (goaltmp != null))
                    {
                        psection.QFormId = goaltmp.Id;
                    }
                    psection.ErrorState = 0;
                    psection.RepairSuggestion = null;
                }
            }
                #endregion
            #region view
            // Views are looked up by title, id and path in the view tree.
            if (element is ElementView)
            {
                SelectionObject goaltmp = new SelectionObject(SelectionObject.SelectionTypes.NOSELECTIONTYPE, "", "", "", "");

                ElementView pview = element as ElementView;
                result = findInCollection(SelectionObject.SelectionTypes.VIEW, pview.ViewTitle,
                    pview.ViewId, pview.ViewPath, ViewCollection, ref goaltmp, 0);
                if (result != EQUALMATCH)
                {
                    pview.ErrorState = EQUALMATCH - result;
                    switch (result)
                    {
                        case EQUALNAMEPATH:
                            pview.ViewGid = goaltmp.Gid;
                            pview.ViewId = goaltmp.Id;
                            pview.ErrorState = 0;
                            changedDuringLoad = true;
                            result = EQUALMATCH;
                            break;
                        case EQUALID:
                        case EQUALPATHID:
                            pview.RepairSuggestion = goaltmp;
                            break;
                        case EQUALNAME:
                        case EQUALNAMEID:
                            /// It can actually be the same view as the views folder contains a folder with the option 'prefix viewtitle with folder
                            /// in all view references within the folder'.
                            /// regardless, the errorstate is 0, and result is set to equalmatch.
                            /// the viewpath is be updated as well
                            if (!pview.ViewPath.Contains(".") && goaltmp.Path.Contains("."))
                            {
                                // The cut removes everything up to the first dot plus one more
                                // character: for tree path Sales. Quotes, the dot is at index 5,
                                // so 7 characters go and Quotes remains. If that equals the stored
                                // path, the full tree path is adopted and the view counts as
                                // matching; otherwise the tree item becomes a suggestion.
                                string pathCut = goaltmp.Path;
                                int indexFolder = pathCut.IndexOf(".");

                                // The bound keeps Remove inside the string: when the dot is the
                                // last or next-to-last character, the whole path is removed.
                                indexFolder = (indexFolder + 2 <= pathCut.Length ? indexFolder + 2: pathCut.Length);
                                pathCut = pathCut.Remove(0, indexFolder);
                                // Case is ignored here, as it is in findInCollection.
                                if (pathCut.Equals(pview.ViewPath, StringComparison.OrdinalIgnoreCase))
                                {
                                    pview.ViewPath = goaltmp.Path;
                                    pview.ErrorState = 0;
                                    changedDuringLoad = true;
                                    result = EQUALMATCH;
                                    break;
                                }
                                else
                                {
                                    pview.RepairSuggestion = goaltmp;
                                    break;
                                }
                            }
                            else
                            {
                                pview.RepairSuggestion = goaltmp;
                                break;
                            }
                        default:    // no repair suggestion for all cases other than these
                            break;
                    }
                }
                else    // if an match was obtained, then put the id into the product definition object
                {
                    if ((!pview.ViewTitle.Equals(string.Empty)) 
                        && (goaltmp != null))
                    {
                        pview.ViewId = goaltmp.Id;
                    }
                    pview.ErrorState = 0;
                    pview.RepairSuggestion = null;
                }
            }
            #endregion
            #region TBreference
            // Textblock references are looked up as TEXTBLOCK. findInCollection treats rich
            // textblocks as textblocks, and the Rich flag is then taken from the node that
            // matched.
            if (element is ElementTBReference)
            {
                SelectionObject goaltmp = new SelectionObject(SelectionObject.SelectionTypes.NOSELECTIONTYPE, "", "", "", "");
                ElementTBReference ptbref = element as ElementTBReference;
                SelectionObject.SelectionTypes searchId = SelectionObject.SelectionTypes.TEXTBLOCK;
                result = findInCollection(searchId, ptbref.TextblockReference,ptbref.TextblockReferenceId,
                    ptbref.TextblockReferencePath, TBCollection, ref goaltmp, 0);

                if (result != EQUALMATCH)
                {
                    ptbref.ErrorState = EQUALMATCH - result;
                    switch (result)
                    {
                        case EQUALNAMEPATH:
                            ptbref.TextblockReferenceGid = goaltmp.Gid;
                            ptbref.TextblockReferenceId = goaltmp.Id;
                            // The rich flag follows the tree node, since a rich textblock has its
                            // own selection type there.
                            ptbref.Rich = goaltmp.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH;
                            ptbref.ErrorState = 0;
                            changedDuringLoad = true;
                            result = EQUALMATCH;
                            break;
                        case EQUALID:
                        case EQUALPATHID:
                            ptbref.RepairSuggestion = goaltmp;
                            break;
                        case EQUALNAME:
                        case EQUALNAMEID:
                            /// It can actually be the same textblock as textblocks folder should allow for a prefix
                            /// regardless, the errorstate is 0, and result is set to equalmatch
                            if (!ptbref.TextblockReferencePath.Contains(".") && goaltmp.Path.Contains("."))
                            {
                                // Same folder-prefix test as for views: for tree path Letters.
                                // Intro, the dot is at index 7, so the first 9 characters are cut,
                                // leaving Intro.
                                string pathCut = goaltmp.Path;
                                int indexFolder = pathCut.IndexOf(".");

                                indexFolder = (indexFolder + 2 <= pathCut.Length ? indexFolder + 2: pathCut.Length);
                                pathCut = pathCut.Remove(0, indexFolder);
                                if (pathCut.Equals(ptbref.TextblockReferencePath,StringComparison.OrdinalIgnoreCase))
                                {
                                    ptbref.TextblockReferencePath = goaltmp.Path;
                                    ptbref.ErrorState = 0;
                                    changedDuringLoad = true;
                                    ptbref.Rich = goaltmp.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH;
                                    result = EQUALMATCH;
                                    break;
                                }
                                else
                                {
                                    ptbref.RepairSuggestion = goaltmp;
                                    break;
                                }
                            }
                            else
                            {
                                ptbref.RepairSuggestion = goaltmp;
                                break;
                            }
                        default:    // no repair suggestion for all cases other than these
                            break;
                    }
                }
                else    // if an match was obtained, then put the id into the product definition object
                {
                    if ((!ptbref.TextblockReference.Equals(string.Empty)) && (goaltmp != null))
                    {
                        ptbref.TextblockReferenceId = goaltmp.Id;
                    }
                    // With an empty reference name, goaltmp is the placeholder of type
                    // NOSELECTIONTYPE, so Rich becomes false.
                    ptbref.Rich = goaltmp.SelectionType == SelectionObject.SelectionTypes.TEXTBLOCK_RICH;
                    ptbref.ErrorState = 0;
                    ptbref.RepairSuggestion = null;
                }
            }
            #endregion
            // Condition codes override the element's own code, the right-hand operand last, so a
            // valid reference with a bad condition still fails.
            if (found1 != EQUALMATCH)
            {
                result = found1;
            }
            if (found2 != EQUALMATCH)
            {
                result = found2;
            }
            return result;
        }


        /// <summary>
        /// After all structures of the data input are read, then some structures are still not 
        /// marked as being used
        /// Clear them
        /// </summary>
        public void ClearUsedStructs()
        {
            // Resets the used flag on every structure, member and fieldset. Together with
            // UpdateStructureDictionary and the used flag of GetIdDsFromRoot, this decides which
            // parts of the backbone are saved: clear, mark what the definition uses, then write.
            foreach (KeyValuePair<string, StructureHashtableValue> elem in this.hStructuresWithID)
            {
                if (elem.Value != null)
                {
                    elem.Value.AmUsed = false;
                    if (elem.Value.myMemberTable != null)
                    {
                        foreach (KeyValuePair<string, MemberHashtableValue> elem2 in elem.Value.myMemberTable)
                        {
                            elem2.Value.AmUsed = false;
                        }
                    }
                    if (elem.Value.myFieldsetTable != null)
                    {
                        foreach (KeyValuePair<string, MemberHashtableValue> elem2 in elem.Value.myFieldsetTable)
                        {
                            elem2.Value.AmUsed = false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// clear the backbone structures
        /// </summary>
        public void ClearStructureDictionary()
        {
            // Empties both structure dictionaries so that a new ReadDataInput can add the same ids
            // again, which Dictionary.Add would otherwise refuse. hFields and myRootId are left as
            // they are.
            if (this.hStructures != null)
            {
                this.hStructures.Clear();
            }
            if (this.hStructuresWithID != null)
            {
                this.hStructuresWithID.Clear();
            }
        }

        /// <summary>
        /// update the Hashtable: either it is a fieldset, or it is a record name. Length tells the number of names onwards from the end.
        /// For example,  name.name.fieldset,     3      fieldsetname
        /// </summary>
        public void UpdateStructureDictionary(string fullname, bool isFs, int length)
        {
            // Marks as used the root structure, the structure reached by walking fullname without
            // its last length names, and the member named at position length from the end. For
            // Contract.Person.Name with isFs true and length 2, the walk follows Contract and then
            // fieldset Person is marked there. For Contract.Address with isFs false and length 1,
            // record Address is marked together with the structure it points to. Structures passed
            // between the root and the reached one are not marked by this call.
            if (this.myRootId != null)
            {
                if ((hStructuresWithID.ContainsKey(myRootId)) && (hStructuresWithID[myRootId] != null))
                {
                    hStructuresWithID[myRootId].AmUsed = true;
                    char[] myChar = new char[1];
                    myChar[0] = '.';
                    string[] myNames = fullname.Split(myChar);
                    string structId = GetIdDsFromRoot(fullname, length, false);
                    if ((structId != null) && (hStructuresWithID.ContainsKey(structId)) && (hStructuresWithID[structId] != null))
                    {
                        hStructuresWithID[structId].AmUsed = true;
                        // The length check keeps the index inside the array for short names.
                        if (myNames.Length >= length)
                        {
                            // myName is the member at position length from the end: for three
                            // names and length 2, it is the second.
                            string myName = myNames[myNames.Length - length];
                            if (isFs)
                            {
                                if ((hStructuresWithID[structId].myFieldsetTable != null)
                                  && (hStructuresWithID[structId].myFieldsetTable.ContainsKey(myName))
                                    && (hStructuresWithID[structId].myFieldsetTable[myName] != null))
                                {
                                    hStructuresWithID[structId].myFieldsetTable[myName].AmUsed = true;
                                }

                            }
                            else
                            {
                                if ((hStructuresWithID[structId].myMemberTable != null)
                                  && (hStructuresWithID[structId].myMemberTable.ContainsKey(myName))
                                    && (hStructuresWithID[structId].myMemberTable[myName] != null))
                                {
                                    hStructuresWithID[structId].myMemberTable[myName].AmUsed = true;
                                    bool isArray;
                                    // The record member's target structure is marked too, so its
                                    // own structure element is written with the backbone.
                                    string newIdDs = getDataStructure(structId, myName, out isArray, false);
                                    if ((hStructuresWithID.ContainsKey(newIdDs)) && (hStructuresWithID[newIdDs] != null))
                                    {
                                        hStructuresWithID[newIdDs].AmUsed = true;
                                    }
                                }
                            }
                        }
                    } 
                }
            }

        }

        #endregion

        #region Save and OpenFile

        /// <summary>
        /// Save the productdefinition object to a byte array.
        /// This byte array will be saved afterwards as XML data.
        /// 
        /// </summary>
        /// <param name="pProductDefinitionElement"></param>
        /// <returns></returns>
        public byte[] ProductDefinitionObject2XMLByteArray(ElementProductDefinition pProductDefinitionElement, byte[] DataInputXml)
        {
            // Writes the definition with indentation, attributes on separate lines and UTF-8, then
            // returns the bytes without the byte order mark. DataInputXml is only checked for
            // null: when present, the backbone is written. Any exception is shown to the user and
            // gives null.
            try
            {
                if (pProductDefinitionElement != null)
                {
                    // Writer settings for writing xml data.
                    XmlWriterSettings pWriterSettings = new XmlWriterSettings();
                    pWriterSettings.Indent = true;
                    pWriterSettings.NewLineOnAttributes = true;
                    // Encoding.UTF8 makes the writer emit the three-byte UTF-8 byte order mark
                    // first, which is cut off below.
                    pWriterSettings.Encoding = Encoding.UTF8;

                    // create a memory stream and reader
                    MemoryStream outputMemStream = new MemoryStream();
                    // Disposing the writer at the end of the using block flushes everything into
                    // the memory stream before its length is read.
                    using (XmlWriter pWriter = XmlWriter.Create(outputMemStream, pWriterSettings))
                    {
                        // The conversion info object keeps track of the counters in each generated XML element
                        conversionInfo myInfo = new conversionInfo();
                        pWriter.WriteStartDocument();

                        // Add a comment of the creator
                        Assembly myAssembly = Assembly.GetExecutingAssembly();

                        // The creator comment carries the file version of the running assembly.
                        System.Diagnostics.FileVersionInfo myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(myAssembly.Location);
                        pWriter.WriteComment(" Created by Content Wizard Editor version " + myFileVersionInfo.FileVersion + " ");

                        // Write the product definition element and its children
                        writeChild(pProductDefinitionElement, pWriter, myInfo, DataInputXml);
                    }
                    // Strip off the BOM of the memory stream and return the byte array
                    Byte[] arrBytes;
                    // The array is the output length minus the three byte order mark bytes, and
                    // reading starts right after them.
                    arrBytes = new Byte[outputMemStream.Length - 3];

                    outputMemStream.Position = 3;           // Strip off BOM
                    outputMemStream.Read(arrBytes, 0, (int)outputMemStream.Length - 3);
                    outputMemStream.Close();
                    return arrBytes;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                string sMsg = ProductDefinitionObjectConverter.Properties.Resources.MSG_UNEXPECTED_ERROR_WRITING_XML + ": " + e.Message;
                MessageBox.Show(sMsg, C_PRODUCTDEFINITION_EDITOR);
                return null;
            }
        }

        /// <summary>
        /// Counts written elements per kind; writeChild increments the matching counter after each
        /// element is written.
        /// </summary>
        private class conversionInfo
        {
            public int sectionCounter = 0;
            public int textblockCounter = 0;
            public int groupCounter = 0;
            public int repeatingGroupCounter = 0;
            public int viewCounter = 0;
        }

        /// <summary>
        /// Write the children of an element of the product definition object to the file.
        /// This method is recursive, in that it calls the writeChild function.
        /// </summary>
        /// <param name="pChilderen">The element that has the child</param>
        /// <param name="pWriter"> The XML writer</param>
        /// <param name="pInfo">the conversion info object.</param>
        ///
        private void writeChildren(ElementBase[] pChilderen, XmlWriter pWriter, conversionInfo pInfo, byte[] DataInputXml)
        {
            // Children are written in array order, which is also the order in which they are read
            // back.
            if (pChilderen != null)
            {
                foreach (ElementBase child in pChilderen)
                {
                    writeChild(child, pWriter, pInfo, DataInputXml);
                }
            }
        }

        /// <summary>
        /// The function catches all types of subelements of ProductDefinition and translates it into a write consturct.
        /// Will take care when writing the object actually exists.
        /// </summary>
        /// <param name="pChild"> The element to be written</param>
        /// <param name="pWriter">the xml writer</param>
        /// <param name="pInfo">the conversioninfo object</param>
        private void writeChild(ElementBase pChild, XmlWriter pWriter, conversionInfo pInfo, byte[] DataInputXml)
        {
            // Dispatches on the element's runtime type; an element of any other type is skipped
            // without output. Only the product definition gets DataInputXml, and the writers of
            // nested elements pass null on.
            if (pChild != null)
            {
                try
                {
                    // A failure while writing one child is passed on to the caller, so no
                    // incomplete file is produced.
                    if (pChild is ElementProductDefinition)
                    {
                        writeProductDefinition(pChild as ElementProductDefinition, pWriter, pInfo, DataInputXml);
                    }
                    else if (pChild is ElementSection)
                    {
                        writeSection(pChild as ElementSection, pWriter, pInfo);
                        pInfo.sectionCounter++;
                    }
                    else if (pChild is ElementGroup)
                    {
                        writeGroup(pChild as ElementGroup, pWriter, pInfo);
                        pInfo.groupCounter++;
                    }
                    else if (pChild is ElementRepeatingGrp)
                    {
                        writeRepeatingGroup(pChild as ElementRepeatingGrp, pWriter, pInfo);
                        pInfo.repeatingGroupCounter++;
                    }
                    else if (pChild is ElementView)
                    {
                        writeView(pChild as ElementView, pWriter, pInfo);
                        pInfo.viewCounter++;
                    }
                    else if (pChild is ElementTBReference)
                    {
                        writeTBReference(pChild as ElementTBReference, pWriter, pInfo);
                        pInfo.textblockCounter++;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        #region Write property elements of content wizard elements

        /// <summary>
        /// Writes the 'propertiesnode' which exists of the attributes itemid, criterium, gid, id, path, answerfield, rich and filter.
        /// </summary>
        /// <param name="pWriter">the XmlWriter object</param>
        /// <param name="pItemID">the currently saved itemid.</param>
        /// <param name="pCriterium">the current criterium element</param>
        private void writePropertyCriterium(XmlWriter pWriter, string pItemID, string pCriterium, string pGid, string pId, string pPath, bool pRich, string pAnswerField, bool isAnswerField, string pFilter)
        {
            // write properties of normal criteria
            pWriter.WriteStartElement(PROPERTIES);
            // itemid, criterium, gid, id and path are written even when empty. answerfield is
            // written only when requested and non-empty, rich only as y when true, and filter only
            // when non-empty; readRich accepts exactly y.
            pWriter.WriteAttributeString(PROPERTIES_ITEMID, pItemID);
            pWriter.WriteAttributeString(PROPERTY_CRITERIUM, pCriterium);
            pWriter.WriteAttributeString(PROPERTY_GID, pGid);
            pWriter.WriteAttributeString(PROPERTY_ID, pId);
            pWriter.WriteAttributeString(PROPERTY_PATH, pPath);
            if ((isAnswerField) && (pAnswerField != string.Empty) && (pAnswerField != null))
            {
                pWriter.WriteAttributeString(PROPERTIES_ANSWERFIELD, pAnswerField);
            }
            if (pRich)
            {
                pWriter.WriteAttributeString(RICH, "y");
            }
            if (!string.IsNullOrEmpty(pFilter))
            {
                pWriter.WriteAttributeString(PROPERTY_FILTER, pFilter);
            }
            pWriter.WriteEndElement();
        }

        private void writePropertyIdPath(XmlWriter pWriter, string pId, string pPath)
        {
            pWriter.WriteStartElement(PROPERTIES);
            pWriter.WriteAttributeString(PROPERTY_ID, pId);
            pWriter.WriteAttributeString(PROPERTY_PATH, pPath);
            pWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes the 'propertiesnode' which exists of the attributes criterium, qform, qformid, qformgid, qformpath and the data input.
        /// </summary>
        /// <param name="pWriter">the XmlWriter object</param>
        /// <param name="pCriterium">the current criterium element</param>
        /// <param name="pQForm">the current qform</param>
        /// <param name="pQFormGid">the qform gid</param>
        /// <param name="pQFormid">the qform id</param>
        /// <param name="pQFormPath">the qform path</param>
        /// <param name="dataInputName">the current data input name</param>
        /// <param name="dataInputId">the current data input id</param>
        private void writeProperties(XmlWriter pWriter, string pItemID, string pCriterium, string pQForm,
            string pQFormGid, string pQFormid, string pQFormPath, string dataInputName, string dataInputId, string pAnswerField, bool isAnswerField)
        {
            // write properties of start element
            pWriter.WriteStartElement(PROPERTIES);
            // The criterium attribute is left out when empty, while the four qform attributes are
            // written every time.
            pWriter.WriteAttributeString(PROPERTIES_ITEMID, pItemID);
            if (pCriterium != "")
            {
                pWriter.WriteAttributeString(PROPERTY_CRITERIUM, pCriterium);
            }
            pWriter.WriteAttributeString(PROPERTY_QFORM, pQForm);
            pWriter.WriteAttributeString(PROPERTY_QFORMGID, pQFormGid);
            pWriter.WriteAttributeString(PROPERTY_QFORMID, pQFormid);
            pWriter.WriteAttributeString(PROPERTY_QFORMPATH, pQFormPath);
            // Data input attributes are written only when a data input is named and its root
            // structure is marked used, the same condition under which writeBackbone writes
            // structures.
            if (dataInputName != string.Empty && databackboneIsUsed())
            {
                pWriter.WriteAttributeString(PROPERTY_DATAINPUT_ID, dataInputId);
                pWriter.WriteAttributeString(PROPERTY_DATAINPUT_NAME, dataInputName);
            }
            if ((isAnswerField) && (pAnswerField != string.Empty) && (pAnswerField != null))
            {
                pWriter.WriteAttributeString(PROPERTIES_ANSWERFIELD, pAnswerField);
            }
            pWriter.WriteEndElement();  //Properties
        }

        private bool databackboneIsUsed()
        {
            // True when the root structure is known and flagged used, which happens through
            // UpdateStructureDictionary or a walk with the used flag; with myRootId still empty it
            // is false.
            return (hStructuresWithID != null) && (myRootId != String.Empty)
                  && (hStructuresWithID.ContainsKey(myRootId)) && (hStructuresWithID[myRootId].AmUsed);
        }

        /// <summary>
        /// Writes the 'displaynamenode', with the attributse description and /or question
        /// </summary>
        /// <param name="pWriter"></param>
        /// <param name="pDisplayName"></param>
        /// <param name="pDisplayDescription"></param>
        private void writeDisplayProperties(XmlWriter pWriter, string pDisplayName, string pDisplayDescription)
        {
            // Write properties of display name
            pWriter.WriteStartElement(DISPLAYPROPERTIES);
            // The name is an attribute. The description goes into a child element as CDATA, so
            // markup in it needs no escaping, and is left out when empty;
            // readProductDefinitionNode reads it back through InnerText.
            pWriter.WriteAttributeString(PROPERTY_DISPLAYNAME, pDisplayName);
            if (pDisplayDescription != "")
            {
                pWriter.WriteStartElement(PROPERTY_DISPLAYDESCRIPTION);
                pWriter.WriteCData(pDisplayDescription);
                pWriter.WriteEndElement();
            }
            pWriter.WriteEndElement();  //DisplayName
        }

        /// <summary>
        /// Writes the 'question displayname', which is only of the attribute question:
        /// </summary>
        /// <param name="pWriter"></param>
        /// <param name="pQuestionText"></param>
        private void writeQuestionDisplayProperties(XmlWriter pWriter, string pQuestionText)
        {
            // An empty question still produces an empty displayproperties element; the readers
            // then find no question child and leave QuestionText as it is.
            pWriter.WriteStartElement(DISPLAYPROPERTIES);
            if (pQuestionText != "")
            {
                pWriter.WriteStartElement(PROPERTY_DISPLAYQUESTION);
                pWriter.WriteCData(pQuestionText);
                pWriter.WriteEndElement();
            }
            pWriter.WriteEndElement();  //DisplayName
        }
        /// <summary>
        /// writes the sections-tag for a group
        /// </summary>
        /// <param name="pWriter"></param>
        /// <param name="pSelectionMin"></param>
        /// <param name="pSelectionMax"></param>
        private void writeSections(XmlWriter pWriter, string pSelectionMin, string pSelectionMax)
        {
            // write the sections attributes
            pWriter.WriteStartElement(SECTIONS);
            // Writes a sections element with optional selection bounds, skipping each bound that
            // is an empty string.
            if (pSelectionMin != "")
            {
                pWriter.WriteAttributeString(PROPERTY_SELECTIONMIN, pSelectionMin);
            }
            if (pSelectionMax != "")
            {
                pWriter.WriteAttributeString(PROPERTY_SELECTIONMAX, pSelectionMax);
            }
            pWriter.WriteEndElement();  //sections
        }

        /// <summary>
        /// writes the grouptype and selection-tag for a group
        /// </summary>
        /// <param name="pWriter"></param>
        /// <param name="pGroupType"></param>
        /// <param name="pSelectionMin"></param>
        /// <param name="pSelectionMax"></param>
        private void writeItems(XmlWriter pWriter, string pGroupType, string pSelectionMin, string pSelectionMax)
        {
            // The select element carries the group type and selection bounds, which readGroupType
            // and readSelection read back. getSelectionsMin and getSelectionsMax return empty
            // strings for values that are not to be written.
            pWriter.WriteStartElement(SELECT);
            if (pGroupType != "")
            {
                pWriter.WriteAttributeString(GROUPTYPE, pGroupType);
            }
            if (pSelectionMin != "")
            {
                pWriter.WriteAttributeString(PROPERTY_SELECTIONMIN, pSelectionMin);
            }
            if (pSelectionMax != "")
            {
                pWriter.WriteAttributeString(PROPERTY_SELECTIONMAX, pSelectionMax);
            }
            pWriter.WriteEndElement();  //select
        }

        /// <summary>
        /// Write the textblocks tag for a group.
        /// </summary>
        /// <param name="pWriter"></param>
        /// <param name="pSelectionMin"></param>
        /// <param name="pSelectionMax"></param>
        private void writeTextBlocks(XmlWriter pWriter, string pSelectionMin, string pSelectionMax)
        {
            // write the textblocks attribute
            pWriter.WriteStartElement(TEXTBLOCKS);
            // Same as writeSections, but for a textblocks element.
            if (pSelectionMin != "")
            {
                pWriter.WriteAttributeString(PROPERTY_SELECTIONMIN, pSelectionMin);
            }
            if (pSelectionMax != "")
            {
                pWriter.WriteAttributeString(PROPERTY_SELECTIONMAX, pSelectionMax);
            }
            pWriter.WriteEndElement();  //textblocks
        }

        public void writeExpressionField(XmlWriter pWriter, SelectionObject field)
        {
            // A field reference becomes an expression of type field with name, set (the field
            // path), id and gid. A null field writes all four as empty strings, which
            // readExpressionAsField reads back as a field with empty values rather than null.
            if (field != null)
            {
                pWriter.WriteStartElement(EXPRESSION);       // Writing the field expression
                pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_FIELD);
                pWriter.WriteAttributeString(EXPRESSION_FIELD_NAME, field.Name);
                pWriter.WriteAttributeString(EXPRESSION_FIELD_SET, field.Path);
                pWriter.WriteAttributeString(EXPRESSION_FIELD_ID, field.Id);
                pWriter.WriteAttributeString(EXPRESSION_FIELD_GID, field.Gid);
                pWriter.WriteEndElement();
            }
            else
            {
                pWriter.WriteStartElement(EXPRESSION);       // Writing an empty field expression
                pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_FIELD);
                pWriter.WriteAttributeString(EXPRESSION_FIELD_NAME, "");
                pWriter.WriteAttributeString(EXPRESSION_FIELD_SET, "");
                pWriter.WriteAttributeString(EXPRESSION_FIELD_ID, "");
                pWriter.WriteAttributeString(EXPRESSION_FIELD_GID, "");
                pWriter.WriteEndElement();
            }
        }

        private void writeExpressionDate(XmlWriter pWriter, DateTime pDate)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_DATE);
            // The date is written as element text in yyyy-MM-dd form and read back with the same
            // pattern.
            pWriter.WriteValue(pDate.ToString(C_DATE_FORMAT));
            pWriter.WriteEndElement();
        }

        private void writeExpressionTime(XmlWriter pWriter, DateTime time)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_TIME);
            pWriter.WriteValue(time.ToString(C_TIME_FORMAT));
            pWriter.WriteEndElement();
        }

        private void writeExpressionNumber(XmlWriter pWriter, Decimal pDecimal)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_NUMBER);
            pWriter.WriteStartAttribute(EXPRESSION_VALUE);
            // WriteValue with a decimal writes the number in XML form with a dot as decimal
            // separator, for example 1234.5; readExpressionAsNumber parses it back with en-GB
            // rules.
            pWriter.WriteValue(pDecimal);
            pWriter.WriteEndAttribute();
            pWriter.WriteEndElement();
        }

        private void writeExpressionText(XmlWriter pWriter, string pText)
        {
            pWriter.WriteStartElement(EXPRESSION);
            pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_TEXT);
            // Free text is stored as CDATA and read back through InnerText.
            pWriter.WriteCData(pText);
            pWriter.WriteEndElement();
        }

        private void WriteCondition(XmlWriter pWriter, Condition cond) 
        {
            // The used fields (name,set, etc) denote the fields that are being used in the expression. The GID is only kept for backwards compatibility
            try
            {
                // The condition nests three levels: a condition expression whose value names the
                // data type, an operation expression whose value is the operator, and two operand
                // elements, lhs with the first field and rhs with either a second field or a
                // literal of the condition's type. readCondition expects exactly this shape.
                pWriter.WriteStartElement(EXPRESSION);       // Writing condition
                pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_CONDITION);
                // ConditionType 0 to 3 stand for text, number, date and time; any other value
                // writes no value attribute.
                if (cond.ConditionType == 0)    // text
                {
                    pWriter.WriteAttributeString(EXPRESSION_VALUE, EXPRESSION_TYPE_TEXT);
                }

                if (cond.ConditionType == 1)    // number
                {
                    pWriter.WriteAttributeString(EXPRESSION_VALUE, EXPRESSION_TYPE_NUMBER);
                }

                if (cond.ConditionType == 2)    // date
                {
                    pWriter.WriteAttributeString(EXPRESSION_VALUE, EXPRESSION_TYPE_DATE);
                }

                if (cond.ConditionType == 3)    // time
                {
                    pWriter.WriteAttributeString(EXPRESSION_VALUE, EXPRESSION_TYPE_TIME);
                }

                pWriter.WriteStartElement(EXPRESSION);   // Writing the operation
                pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_OPERATION);
                // The operator is written in its XML representation and turned back into a
                // GroupToggleOperator from that symbol when read.
                pWriter.WriteAttributeString(EXPRESSION_VALUE, cond.GroupToggleOperator.XmlRepresentation);

                pWriter.WriteStartElement(EXPRESSION_OPERATOR_OPERAND);
                pWriter.WriteAttributeString(EXPRESSION_OPERATOR_TYPE, EXPRESSION_OPERATOR_LHS);
                writeExpressionField(pWriter, cond.Operand1);

                pWriter.WriteEndElement();
                pWriter.WriteStartElement(EXPRESSION_OPERATOR_OPERAND);
                pWriter.WriteAttributeString(EXPRESSION_OPERATOR_TYPE, EXPRESSION_OPERATOR_RHS);
                // ValueField 1 means the right side is another field. Otherwise the literal
                // matching ConditionType is written, and for an unknown type the rhs operand stays
                // empty.
                if (cond.ValueField == 1)
                {
                    writeExpressionField(pWriter, cond.Operand2);
                }
                else if (cond.ConditionType == 0)
                {
                    writeExpressionText(pWriter, cond.TextValue);
                }
                else if (cond.ConditionType == 1)
                {
                    writeExpressionNumber(pWriter, cond.NumberValue);
                }
                else if (cond.ConditionType == 2)
                {
                    writeExpressionDate(pWriter, cond.DateValue);
                }
                else if (cond.ConditionType == 3)
                {
                    writeExpressionTime(pWriter, cond.TimeValue);
                }
                // These three calls close the rhs operand, the operation and the condition
                // expression.
                pWriter.WriteEndElement();
                pWriter.WriteEndElement();
                pWriter.WriteEndElement();
            }
            catch (Exception e)
            {
                // ProductDefinitionObject2XMLByteArray then shows its own message as well and
                // returns null, so a failing condition produces two messages.
                string sMsg = ProductDefinitionObjectConverter.Properties.Resources.MSG_UNEXPECTED_ERROR_WRITING_CONDITION + ": " + e.Message;
                MessageBox.Show(sMsg, C_PRODUCTDEFINITION_EDITOR);
                // After the user is told, the exception goes on through writeChild to the
                // caller.
                throw;
            }
        }
        /// <summary>
        /// Writes the the conditions for showing or hiding elements of the productdefinition object.
        /// </summary>
        /// <param name="pWriter">The xml writer object</param>
        /// <param name="element">the element that has the condition</param>
        public void WriteConditions(XmlWriter pWriter, ElementBase element)
        {
            // A series of conditions is combined with AND or OR
            if (element.UseCondition)
            {
                // Conditions are written inside an attribute element whose type is show for
                // ShowHide 0 and hide for 1. readConditions looks for exactly these two types, so
                // any other ShowHide value is not read back.
                pWriter.WriteStartElement(ATTRIBUTE);  // Attribute with show or hide conditions
                if (element.ShowHide == 0)                                // if its 0 then show
                {
                    pWriter.WriteAttributeString(ATTRIBUTE_TYPE, ATTRIBUTE_TYPE_SHOW);
                }
                else if (element.ShowHide == 1)      //// if its 1 then hide
                {
                    pWriter.WriteAttributeString(ATTRIBUTE_TYPE, ATTRIBUTE_TYPE_HIDE);
                }
                // A single condition is written on its own. Two or more are wrapped in a logical
                // expression with value AND or OR and one operand element per condition, and an
                // empty list also takes that branch and writes a logical expression without
                // operands.
                if (element.ConditionList.Count == 1)
                {
                    WriteCondition(pWriter, element.ConditionList[0]);
                }
                else
                {
                    
                    pWriter.WriteStartElement(EXPRESSION);
                    pWriter.WriteAttributeString(EXPRESSION_TYPE, EXPRESSION_TYPE_LOGICAL);
                    if (element.ConditionAnd)
                    {
                        pWriter.WriteAttributeString(EXPRESSION_VALUE, ATTRIBUTE_TYPE_AND);
                    }
                    else
                    {
                        pWriter.WriteAttributeString(EXPRESSION_VALUE, ATTRIBUTE_TYPE_OR);
                    }
                    foreach (Condition cond in element.ConditionList)
                    {
                        // Each condition sits in its own operand element, so readConditions can
                        // read them one by one.
                        pWriter.WriteStartElement(EXPRESSION_OPERATOR_OPERAND);
                        WriteCondition(pWriter, cond);
                        pWriter.WriteEndElement();
                    }
                    pWriter.WriteEndElement();
                }
                pWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Create a string object representing the minimum number of items selected. If this number is negative, an empty
        /// string will be returned.
        /// </summary>
        /// <param name="minSections"></param>
        /// <returns></returns>
        private string getSelectionsMin(int minSections)
        {
            // Values at or above NOLESS are written as decimal text. Smaller ones are left out,
            // and readSelection then keeps its NOLESS default.
            if (minSections >= (int)(ElementGroup.SelectionLess.NOLESS))
            {
                return minSections.ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Create a string object representing the max number of items selected. In the case of -1, the string None 
        /// will be returned, in the case of 1 the string 1, otherwise an empty string.
        /// </summary>
        /// <param name="maxSections"></param>
        /// <returns></returns>
        private string getSelectionsMax(int maxSections)
        {
            // NOLIMIT is written as None and ONE as 1; NOMAX and any other value write nothing.
            // readSelection reads None or a missing value as NOLIMIT, so NOMAX comes back as
            // NOLIMIT.
            switch (maxSections)
            {
                case (int)(ElementGroup.SelectionMax.NOLIMIT): return "None";
                case (int)(ElementGroup.SelectionMax.ONE): return "1";
                case (int)(ElementGroup.SelectionMax.NOMAX):
                default: return "";
            }
        }

        /// <summary>
        /// Determine the criterium value of a textblockreference or content wizard element
        /// </summary>
        /// <param name="mandatory"></param>
        /// <param name="defaultselect"></param>
        /// <returns></returns>
        private string getCriterium(bool mandatory, bool defaultselect)
        {
            // Mandatory wins over DefaultSelect: (true, any) gives Mandatory, (false, true) gives
            // DefaultSelect and (false, false) gives Optional.
            if (mandatory)
            {
                return (PROPERTIES_CRITERIUM_MANDATORY);
            }
            else if (!mandatory && !defaultselect)
            {
                return (PROPERTIES_CRITERIUM_OPTIONAL);
            }
            else if (defaultselect)
            {
                return (PROPERTIES_CRITERIUM_DEFAULTSELECT);
            }
            else
            {
                return "";
            }
        }

        #endregion
        #region write XML elements 

        /// <summary>
        /// Writes the ProductDefinition object with its properties, the data input backbone and its children.
        /// </summary>
        /// <param name="pWriter">The XMLWriter object</param>
        /// <param name="productdefinition">The ProductDefinition to be saved</param>
        /// <param name="pInfo">The coversionInfo object used</param>

        private void writeProductDefinition(ElementProductDefinition productdefinition, XmlWriter pWriter, conversionInfo pInfo, byte[] DataInputXml)
        {
            // Set the startelement to ContentWizard, and all children will follow
            pWriter.WriteStartElement(CONTENT_WIZARD);
            // The version written is the lowest one that supports the features in use, as computed
            // by determineVersionNumber.
            pWriter.WriteStartAttribute(VERSION);
            pWriter.WriteValue(determineVersionNumber(productdefinition));
            pWriter.WriteEndAttribute();
            pWriter.WriteStartAttribute(CONTENT_WIZARD_VALID);
            // The valid attribute is written as true or false; readProductDefinitionNode treats
            // anything other than true, ignoring case, as invalid.
            pWriter.WriteValue(!productdefinition.InValid);
            pWriter.WriteEndAttribute();
            // A missing id is generated here and stored on the element, so saving also changes the
            // object; the same happens for sections, groups, textblock references and views.
            if (productdefinition.CWID.Equals(""))
            {
                productdefinition.CWID = productdefinition.generateNewID();
            }
            writeProperties(pWriter, productdefinition.CWID, productdefinition.ShowSelectionForm,
                                            productdefinition.QForm, productdefinition.QFormGid, productdefinition.QFormId, productdefinition.QFormPath,
                                            productdefinition.DataInputName, productdefinition.DataInputId,
                                            "", false);

            writeDisplayProperties(pWriter, productdefinition.DisplayName, productdefinition.DisplayDescription);

            // Only the top-level call passes DataInputXml on, so the backbone appears once, after
            // the display properties and before the children.
            if (DataInputXml != null)
            {
                writeBackbone(pWriter);
            }

            // Call the other subelements.
            writeChildren(productdefinition.Children, pWriter, pInfo, DataInputXml);
            pWriter.WriteEndElement();      //contentwizard
          }

        /// <summary>
        /// Writes the backbone of the structures with ids and references to the main root.
        /// This is only done when the data input is actually used.
        /// </summary>
        /// <param name="pWriter"></param>
        private void writeBackbone(XmlWriter pWriter)
        {
            // The backbone element and its version are written whenever this is called; its
            // content also needs the root structure to be marked used.
            pWriter.WriteStartElement(BACKBONE);
            pWriter.WriteStartAttribute(VERSION);
            // This is the version ReadDataInput checks, and it accepts 1.0 and 1.1.
            pWriter.WriteValue("1.0");
            pWriter.WriteEndAttribute();
            
            
            // only write the structures which are actually used, accessed through
            // recursive accesses to the root
            if (databackboneIsUsed())
            {
                // Structures come before the root-node element that names the root id.
                writeBackboneStructures(pWriter);
                pWriter.WriteStartElement(ROOT_NODE);
                pWriter.WriteStartAttribute(STRUCTURE_ID);
                pWriter.WriteValue(myRootId);
                pWriter.WriteEndAttribute();
                pWriter.WriteEndElement();
            }
            pWriter.WriteEndElement();       //Backbone
        }


        /// <summary>
        /// Writes a list of structures in the backbone. Only list the structures which are used by recursive access from the
        /// root.
        /// </summary>
        /// <param name="pWriter"></param>
        private void writeBackboneStructures(XmlWriter pWriter)
        {
            // All keys are visited, and writeBackboneStructure filters by the used flag, so the
            // order follows the dictionary. Keys of imported structures still include their
            // postfix, for example S2.Shared, and are written as ids in that form.
            ICollection key = hStructuresWithID.Keys;
            foreach (string k in key)
            {
                writeBackboneStructure(k, pWriter);
            }
        }

        /// <summary>
        /// Write one structure. This method is not itself recursive (but see the following two).
        /// </summary>
        /// <param name="key"></param>
        /// <param name="pWriter"></param>
        private void writeBackboneStructure(string key, XmlWriter pWriter)
        {
            StructureHashtableValue value = findDataInputStructureWithID(key);
            if (value != null)
            {
                // Unused structures are skipped entirely, including all their members.
                if (value.AmUsed)
                {
                    pWriter.WriteStartElement(STRUCTURE);
                    pWriter.WriteStartAttribute(NAME);
                    pWriter.WriteValue(value.MyName);
                    pWriter.WriteEndAttribute();
                    pWriter.WriteStartAttribute(ID);
                    pWriter.WriteValue(key);
                    pWriter.WriteEndAttribute();

                    // Record members come before fieldset members within each structure, whatever
                    // their order in the original backbone.
                    writeMembers(value.myMemberTable, pWriter);
                    writeFieldSets(value.myFieldsetTable, pWriter);
                    pWriter.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Write the members of the structure
        /// </summary>
        /// <param name="memberTable"></param>
        /// <param name="pWriter"></param>
        private void writeMembers(Dictionary<string, MemberHashtableValue> memberTable, XmlWriter pWriter)
        {
            // Writes each used record member with its name and record id (TypeOrId, including any
            // import postfix). An array member gets the kind ARRAY and an element child holding
            // RECORD and the record id.
            ICollection key = memberTable.Keys;
            foreach (string k in key)
            {
                if (memberTable[k].AmUsed)
                {
                    MemberHashtableValue memberVal = memberTable[k];
                    string pName = memberVal.TypeOrId;
                    bool pIsArray = memberVal.IsArray;
                    pWriter.WriteStartElement(MEMBER);
                    pWriter.WriteStartAttribute(NAME);
                    pWriter.WriteValue(k);
                    pWriter.WriteEndAttribute();
                    pWriter.WriteStartAttribute(TYPE);
                    if (pIsArray)
                    {
                        pWriter.WriteValue("ARRAY");
                        pWriter.WriteStartElement(ELEMENT);
                        pWriter.WriteStartAttribute(TYPE);
                        pWriter.WriteValue("RECORD");
                        pWriter.WriteEndAttribute();
                        pWriter.WriteStartAttribute(RECORD_ID);
                        pWriter.WriteValue(pName);
                        pWriter.WriteEndAttribute();
                        pWriter.WriteEndElement();
                    }
                    else
                    {
                        pWriter.WriteValue("RECORD");
                        pWriter.WriteEndAttribute();
                        pWriter.WriteStartAttribute(RECORD_ID);
                        pWriter.WriteValue(pName);
                        pWriter.WriteEndAttribute();
                    }
                    pWriter.WriteEndElement();
                }
            }
        }

        private void writeFieldSets(Dictionary<string, MemberHashtableValue> fieldSetTable, XmlWriter pWriter)
        {
            ICollection key = fieldSetTable.Keys;
            foreach (string k in key)
            {
                if (fieldSetTable[k].AmUsed)
                {
                    MemberHashtableValue memberVal = fieldSetTable[k];
                    string pName = memberVal.TypeOrId;
                    bool pIsArray = memberVal.IsArray;
                    // The import postfix is cut from the fieldset type at the first dot, so
                    // Person.Shared is written as Person.
                    int pType = pName.IndexOf(".");
                    if (pType != -1)
                    {
                        pName = pName.Substring(0, pType);
                    }
                    pWriter.WriteStartElement(MEMBER);
                    pWriter.WriteStartAttribute(NAME);
                    pWriter.WriteValue(k);
                    pWriter.WriteEndAttribute();
                    pWriter.WriteStartAttribute(TYPE);
                    if (pIsArray)
                    {
                        pWriter.WriteValue("ARRAY");
                        pWriter.WriteStartElement(ELEMENT);
                        pWriter.WriteStartAttribute(TYPE);
                        pWriter.WriteValue("FIELDSET");
                        pWriter.WriteEndAttribute();
                        pWriter.WriteStartAttribute(FIELDSET_TYPE);
                        pWriter.WriteValue(pName);
                        pWriter.WriteEndAttribute();
                        pWriter.WriteEndElement();
                    }
                    else
                    {
                        pWriter.WriteValue("FIELDSET");
                        pWriter.WriteEndAttribute();
                        pWriter.WriteStartAttribute(FIELDSET_TYPE);
                        pWriter.WriteValue(pName);
                        pWriter.WriteEndAttribute();
                    }
                    pWriter.WriteEndElement();
                }
            }
        }
        



        /// <summary>
        /// Write a section object, is called recursively
        /// </summary>
        /// <param name="section"></param>
        /// <param name="pWriter"></param>
        /// <param name="pInfo"></param>
        private void writeSection(ElementSection section, XmlWriter pWriter, conversionInfo pInfo)
        {
            // A section element holds, in order, its question display properties, properties,
            // conditions and child elements; readSectionNode reads the same parts by name.
            pWriter.WriteStartElement(ELEMENT);
            pWriter.WriteAttributeString(NAME, section.Name);
            pWriter.WriteAttributeString(TYPE, SECTION);

            // An empty id is replaced by one the element generates before it is written.
            if (section.SectionID.Equals(""))
            {
                section.SectionID = section.generateNewID();
            }

            writeQuestionDisplayProperties(pWriter, section.QuestionText);
            // Sections carry a qform and an answer field but no data input, so the two data input
            // arguments are empty.
            writeProperties(pWriter, section.SectionID, getCriterium(section.Mandatory, section.DefaultSelect), section.QForm, 
                section.QFormGid, section.QFormId, section.QFormPath, "", 
                "", section.AnswerField, true);
            WriteConditions(pWriter, section);
            // Nested elements get a null DataInputXml, so no second backbone is written.
            writeChildren(section.Children, pWriter, pInfo, null);

            pWriter.WriteEndElement(); //section
        }


        private void writeGroup(ElementGroup group, XmlWriter pWriter, conversionInfo pInfo)
        {
            pWriter.WriteStartElement(ELEMENT);
            pWriter.WriteAttributeString(NAME, group.Name);
            pWriter.WriteAttributeString(TYPE, GROUP);
            writeQuestionDisplayProperties(pWriter, group.QuestionText);
            int maxItems = group.MaxItems;
            int minItems = group.MinItems;

            if (group.GroupID.Equals(""))
            {
                group.GroupID = group.generateNewID();
            }
            writeProperties(pWriter, group.GroupID,
                getCriterium(group.Mandatory, group.DefaultSelect), "", "",
               "", "", "", "", group.AnswerField, true);
            WriteConditions(pWriter, group);
            // The grouptype written is sections or textblocks; readGroupType maps anything other
            // than textblocks to SECTIONS.
            string pGroupType = (group.grpType == ElementGroup.GroupType.SECTIONS ? SECTIONS : TEXTBLOCKS);
            writeItems(pWriter, pGroupType,
                                    getSelectionsMin(minItems), getSelectionsMax(maxItems));
            writeChildren(group.Children, pWriter, pInfo, null);
            pWriter.WriteEndElement();     //group
        }


        /// <summary>
        /// Repeating groups are written as list elements, with the display name in the rpgname
        /// attribute.
        /// </summary>
        private void writeRepeatingGroup(ElementRepeatingGrp group, XmlWriter pWriter, conversionInfo pInfo)
        {
            pWriter.WriteStartElement(ELEMENT);
                string name = group.Name;
                pWriter.WriteAttributeString(NAME, name);
                pWriter.WriteAttributeString(NAME_DISPLAY, group.DataInputDisplayName);
                pWriter.WriteAttributeString(TYPE, LIST);

                pWriter.WriteStartElement(PROPERTIES);
                pWriter.WriteAttributeString(PROPERTIES_ITEMID, group.ItemID);
                // The criterium of a list is written as Mandatory in every case.
                pWriter.WriteAttributeString(PROPERTY_CRITERIUM, PROPERTIES_CRITERIUM_MANDATORY);
                pWriter.WriteAttributeString(PROPERTY_DATAINPUT_ID, group.DataInputMemberId);
                pWriter.WriteAttributeString(PROPERTY_DATAINPUT_MEMBER, group.DataInputName);
                pWriter.WriteAttributeString(PROPERTY_DATAINPUT_PATH, group.DataInputPath);
                // The fieldset type is written without the import postfix, cut at the first dot;
                // readRepeatingGroupNode appends a value from the matching structure when reading.
                if (!group.DataInputDefinedAs.Equals(string.Empty))
                {
                    string fstype = group.DataInputDefinedAs;
                    if (fstype.Contains("."))
                    {
                        fstype = fstype.Substring(0, fstype.IndexOf("."));
                    }
                    pWriter.WriteAttributeString(PROPERTY_DATAINPUT_FIELDSETTYPE, fstype);
                }
                // The ditype is stored as the numeric value of the enum and converted back with
                // Convert.ToInt32 when read.
                int myDI = (int) group.DataInputMemberType;
                pWriter.WriteAttributeString(PROPERTY_DATAINPUT_DITYPE, myDI.ToString());
                pWriter.WriteEndElement();  //properties

                writeChildren(group.Children, pWriter, pInfo, null);
                
            pWriter.WriteEndElement();     //Repeating group
        }

        private void writeTBReference(ElementTBReference tbreference, XmlWriter pWriter, conversionInfo pInfo)
        {
            // The name attribute holds the name of the referenced textblock.
            pWriter.WriteStartElement(ELEMENT);
            pWriter.WriteAttributeString(NAME, tbreference.TextblockReference);

            pWriter.WriteAttributeString(TYPE, TEXTBLOCK);
            // Editable is stored as Y or N; readEditable accepts any value starting with y in
            // either case.
            pWriter.WriteAttributeString(PROPERTY_EDITABLE, tbreference.Editable ? "Y" : "N");
            if (tbreference.TBID.Equals(""))
            {
                tbreference.TBID = tbreference.generateNewID();
            }
            writeQuestionDisplayProperties(pWriter, tbreference.QuestionText);
            writePropertyCriterium(pWriter, tbreference.TBID, getCriterium(tbreference.Mandatory, tbreference.DefaultSelect),
                tbreference.TextblockReferenceGid, tbreference.TextblockReferenceId,
                tbreference.TextblockReferencePath, tbreference.Rich, tbreference.AnswerField, true, null);
            WriteConditions(pWriter, tbreference);
            
            pWriter.WriteEndElement(); //textblockreference
        }


        /// <summary>
        /// Views store a filter but no rich flag and no answer field, so writePropertyCriterium
        /// gets false, null and false for those.
        /// </summary>
        private void writeView(ElementView view, XmlWriter pWriter, conversionInfo pInfo)
        {
            pWriter.WriteStartElement(ELEMENT);
            pWriter.WriteAttributeString(NAME, view.ViewTitle);
            pWriter.WriteAttributeString(TYPE, VIEW);
            pWriter.WriteAttributeString(PROPERTY_EDITABLE, view.Editable ? "Y" : "N");
            if (view.VID.Equals(""))
            {
                view.VID = view.generateNewID();
            }
            writePropertyCriterium(pWriter, view.VID, getCriterium(view.Mandatory, view.DefaultSelect),
                view.ViewGid, view.ViewId, view.ViewPath, false, null, false, view.Filter);
            WriteConditions(pWriter, view);
            pWriter.WriteEndElement(); //view
        }

          
        #endregion
        #endregion

        #endregion
        #region Methods for the Value Dictionaries

        private void ScanDataStructures(XmlNodeList structures, string postfix)
        {
            foreach (XmlNode structureNode in structures)
            {
                // Keys are the structure id plus postfix; Add throws on a repeated key, which ends
                // the read.
                hStructures.Add(structureNode.Attributes["id"].Value + postfix, structureNode);
            }
        }

        private void ScanDataStructuresWithID(XmlNodeList structuresWithID, string postfix)
        {
            // For each structure, ScanMembers fills a record table, a fieldset table and the
            // member order, which are wrapped in one entry keyed by id plus postfix.
            foreach (XmlNode structureNodeWithId in structuresWithID)
            {
                // List the elements of the structure
                Dictionary<string, MemberHashtableValue> myrecordHash = new Dictionary<string, MemberHashtableValue>();
                Dictionary<string, MemberHashtableValue> myfieldsetHash = new Dictionary<string, MemberHashtableValue>();
                List<KeyValuePair<string, string>> membersetHash = new List<KeyValuePair<string, string>>();
                string structureName = structureNodeWithId.Attributes["name"].Value;
                ScanMembers(structureNodeWithId.SelectNodes("ds:member", nsmngr), ref  myrecordHash, ref  myfieldsetHash, 
                    postfix, ref membersetHash);
                StructureHashtableValue myHashtableValue =
                    new StructureHashtableValue(structureName, myrecordHash, myfieldsetHash, false, postfix, membersetHash);
                hStructuresWithID.Add(structureNodeWithId.Attributes["id"].Value + postfix, myHashtableValue);
            }
        }

        private void ScanMembers(XmlNodeList memberlist, 
                                 ref Dictionary<string, MemberHashtableValue> recordtable, 
                                 ref Dictionary<string, MemberHashtableValue> fieldsettable,
                                 string postfix,
                                 ref List<KeyValuePair<string, string>> memberOrder)
        {
            // Splits the members of one structure by kind. A RECORD goes to the record table as
            // record-id plus postfix, and a FIELDSET goes to the fieldset table as fieldset-type
            // plus postfix. An ARRAY takes its kind and id from its ds:element child and is stored
            // with the array flag. For example, member Address of kind ARRAY with an element of
            // type RECORD and record-id S7, read with postfix .Shared, becomes Address mapped to
            // S7.Shared with the array flag set.
            foreach (XmlNode memberNode in memberlist)
            {
                // if the attribute type of the node doesnt exist, then it is the wrong sort of struscture, so dont match it.
                if (memberNode.Attributes["type"] != null && memberNode.Attributes["name"].Value != null)
                {
                    string memberName = memberNode.Attributes["name"].Value;
                    string memberType = memberNode.Attributes["type"].Value;
                    switch (memberType)
                    {
                        case "RECORD":
                            MemberHashtableValue memberRecordValue = 
                                new MemberHashtableValue(memberNode.Attributes[RECORD_ID].Value + postfix
                                , false, false, postfix);
                            recordtable.Add(memberNode.Attributes["name"].Value, memberRecordValue);
                            break;
                        case "FIELDSET":
                            MemberHashtableValue memberFSValue = 
                                new MemberHashtableValue(memberNode.Attributes[FIELDSET_TYPE].Value + postfix
                                , false, false, postfix);
                            fieldsettable.Add(memberNode.Attributes["name"].Value, memberFSValue);
                            break;
                        case "ARRAY":
                            XmlNode arrayNode = memberNode.SelectSingleNode("ds:element", nsmngr);
                            // if there is no type attribute, something went wrong, dont fill in anything
                            if (arrayNode.Attributes["type"] == null)
                            {
                                // An array element without a type is left out of both tables, but
                                // it still goes into the order list as ARRAY.
                                break;
                            }
                            memberType = arrayNode.Attributes["type"].Value;
                            switch (memberType)
                            {
                                case "RECORD":
                                    MemberHashtableValue arrayRecordValue = 
                                        new MemberHashtableValue(arrayNode.Attributes[RECORD_ID].Value + postfix
                                        , true, false, postfix);
                                    recordtable.Add(memberNode.Attributes["name"].Value, arrayRecordValue);
                                    break;
                                case "FIELDSET":
                                    MemberHashtableValue arrayFSValue = 
                                        new MemberHashtableValue(arrayNode.Attributes[FIELDSET_TYPE].Value + postfix
                                        , true, false, postfix);
                                    fieldsettable.Add(memberNode.Attributes["name"].Value, arrayFSValue);
                                    break;
                            }
                            break;
                    }
                    // Every member with a type is added to the order list in document order, with
                    // the type after array resolution; readDataInputStructure builds the tree from
                    // this list.
                    KeyValuePair<string, string> myMemberOrder = new KeyValuePair<string, string>(memberName, memberType);
                    memberOrder.Add(myMemberOrder);
                }
            }
        }

        private void ScanFieldsetsRoot(XmlNode root)
        {
            // Scans each folder below the fields element. The first folder gets no postfix and
            // every later one gets a dot plus its name, so fieldset Person is keyed Person in the
            // first folder and Person.Shared in a folder named Shared. These keys meet the
            // fieldset types of imported data inputs, whose postfix is a dot plus the import name.
            // Fieldsets directly under the fields element are not scanned here.
            XmlNodeList fslist = root.SelectNodes("folder");
            bool first = false;
            if (fslist != null)
            {
                string folderName;
                foreach (XmlNode fs in fslist)
                {
                    if (first)
                    {
                        folderName = "." + fs.Attributes["name"].Value;
                    }
                    else
                    {
                        folderName = string.Empty;
                    }
                    ScanFieldsets(fs, folderName);
                    first = true;
                }
            }
        }
        /// <summary>
        /// Scans normal and status fieldsets of this folder, then recurses into its subfolders with
        /// the same postfix, so nesting does not change the keys.
        /// </summary>
        private void ScanFieldsets(XmlNode root, string postfix)
        {
            XmlNodeList fieldsetlist = root.SelectNodes("fieldset");
            if (fieldsetlist != null)
            {
                foreach (XmlNode fs in fieldsetlist)
                {
                    ScanFields(fs, postfix, false);
                }
            }
            // Status fieldsets are scanned with the status flag set, which getFields and
            // getFieldsFromDBNode compare against.
            XmlNodeList statusfieldsetlist = root.SelectNodes("status-fieldset");
            if (statusfieldsetlist != null)
            {
                foreach (XmlNode fs in statusfieldsetlist)
                {
                    ScanFields(fs, postfix, true);
                }
            }
            XmlNodeList folderlist = root.SelectNodes("folder");
            if (folderlist != null)
            {
                foreach (XmlNode fs in folderlist)
                {
                    ScanFieldsets(fs, postfix);
                }
            }
        }
        /// <summary>
        /// Maps each object's name to its id and path, keeping the first object of a given name.
        /// The fieldset is added to hFields only if its key is new, so a same-named fieldset under
        /// the same postfix later in the document is ignored.
        /// </summary>
        private void ScanFields(XmlNode fieldset, string postfix, bool isStatus)
        {
            XmlNodeList objectlist = fieldset.SelectNodes("object");
            Dictionary<string, KeyValuePair<string,string>> fieldHash = new Dictionary<string, KeyValuePair<string,string>>();
            if (objectlist != null)
            {
                string myId, myPath, myName;
                KeyValuePair<string, string> myIdPath;


                foreach (XmlNode field in objectlist)
                {
                    myId = field.Attributes["id"].Value;
                    myPath = field.Attributes["path"].Value;
                    myName = field.Attributes["name"].Value;
                    if ((myId != null) && (myPath != null) && (myName != null))
                    {
                        // Before writing the id-path in the fields table, test whether there is already an entry with
                        // exactly the same name. In that case, the first entry will no longer be replaced (old behaviour)
                        if (!fieldHash.ContainsKey(myName))
                        {
                            myIdPath = new KeyValuePair<string, string>(myId, myPath);
                            fieldHash.Add(myName, myIdPath);
                        }
                    }
                }
                if (!hFields.ContainsKey(fieldset.Attributes["name"].Value + postfix))
                {
                    FieldsetHashtableValue myFieldHashTableValue
                        = new FieldsetHashtableValue(isStatus, fieldHash);
                    hFields.Add(fieldset.Attributes["name"].Value + postfix, myFieldHashTableValue);
                }
            }
        }
        /// <summary>
        /// Returns the raw structure node for a key, or null when the key is unknown.
        /// </summary>
        private XmlNode findDataInputStructure(string pId)
        {
            if (hStructures.ContainsKey(pId))
            {
                return (XmlNode)hStructures[pId];
            }

            return null;
        }


        #endregion
        #region Reading methods for the various model components

        /// <summary>
        /// Reads the actual folder node  pNode and puts it in the node collection tbcollection.
        /// Calls itself recursively to read also all subfolders and subobjects.
        /// 
        /// pNode contains the folder to be read.
        /// tbcollection contains the node collection where the node Tag with name, id, path and purpose object should
        /// be put into.
        /// </summary>
        /// <param name="pNode">the folder to be read</param>
        /// <param name="tbcollection">the selection collection to be built</param>
        private bool readFolderNode(XmlNode pNode, TreeNodeCollection tbcollection, 
            SelectionObject.SelectionTypes folderindex, SelectionObject.SelectionTypes foldertag)
        {
            // Adds a node for this folder (image folderindex, tag type foldertag) and reads its
            // subfolders, fieldsets and objects below it. Without a name attribute, no node is
            // made and the children go straight into the given collection.
            XmlAttribute name = (XmlAttribute)pNode.Attributes["name"];
            XmlAttribute gid = (XmlAttribute)pNode.Attributes["gid"];
            XmlAttribute id = (XmlAttribute)pNode.Attributes["id"];
            XmlAttribute path = (XmlAttribute)pNode.Attributes["path"];
            TreeNodeCollection collection = tbcollection; //Defaults to current tbcollection, so nothing is added.
            if (name != null)
            {
                string myGid = "";
                string myId = "";
                string myPath = "";

                if (gid != null)
                {
                    myGid = gid.Value;
                }
                if (id != null)
                {
                    myId = id.Value;
                }
                if (path != null)
                {
                    myPath = path.Value;
                }
                // The node text is the folder name, and the image index is the numeric value of
                // folderindex.
                TreeNode foldernode = new TreeNode(name.Value, (int)folderindex, (int)folderindex);
                XmlAttribute desc = (XmlAttribute)pNode.Attributes["desc"];
                if (desc != null)
                {
                    foldernode.ToolTipText = desc.Value;
                }

                SelectionObject tag = new SelectionObject(foldertag, myGid, myId, name.Value, myPath);
                foldernode.Tag = tag;
                tbcollection.Add(foldernode);
                collection = foldernode.Nodes;
            }

            // start recursively on all children folder elements of this folder
            XmlNodeList FolderNodeList = pNode.SelectNodes("folder");
            // Subfolders get folderindex as both image and tag type, so only the top folders carry
            // the tag type passed in by the read methods.
            if (FolderNodeList != null)
            {
                foreach (XmlNode FolderNode in FolderNodeList)
                {
                    if (!readFolderNode(FolderNode, collection, folderindex, folderindex))
                    {
                        return false;
                    }
                }
            }

            // In the case of the field selection, also test for fieldsets. Only in this case.
            XmlNodeList FieldsetNodeList = pNode.SelectNodes("fieldset");
            // Fieldsets become folder nodes with the FIELD_FOLDER image and the current folder
            // type as tag, and the objects inside them get the type that follows FIELD_FOLDER.
            if (FieldsetNodeList != null)
            {
                foreach (XmlNode FieldsetNode in FieldsetNodeList)
                {
                    if (!readFolderNode(FieldsetNode, collection,
                    SelectionObject.SelectionTypes.FIELD_FOLDER, folderindex))
                    {
                        return false;
                    }
                }
            }

            // Now again, start recursively on all children object elements of this folder
            // Create a object node for in the selection tree
            XmlNodeList ObjectNodeList = pNode.SelectNodes("object");
            // Objects get the SelectionTypes value one higher than folderindex as image and type;
            // top-level objects get the type passed by the read methods instead.
            if (ObjectNodeList != null)
            {
                foreach (XmlNode ObjectNode in ObjectNodeList)
                {
                    if (!readObjectNode(ObjectNode, collection,
                    folderindex + 1, folderindex + 1))
                    {
                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// Reads the actual object node  pNode and puts it in the node collection tbcollection.
        /// 
        /// pNode contains the node object to be read.
        /// tbcollection contains the node collection where the node Tag with name, id, path and purpose object should
        /// be put into
        /// </summary>
        /// <param name="pNode">the object to be read</param>
        /// <param name="tbcollection">the selection collection to be built</param>
        private bool readObjectNode(XmlNode pNode, TreeNodeCollection tbcollection, 
            SelectionObject.SelectionTypes objectindex, SelectionObject.SelectionTypes objecttag)
        {
            // Adds one leaf node named after the object, with image objectindex and a
            // SelectionObject tag holding gid, id, name and path. Missing attributes become empty
            // strings, and a missing name adds nothing.
            XmlAttribute name = (XmlAttribute)pNode.Attributes["name"];
            XmlAttribute id = (XmlAttribute)pNode.Attributes["id"];
            XmlAttribute gid = (XmlAttribute)pNode.Attributes["gid"];
            XmlAttribute path = (XmlAttribute)pNode.Attributes["path"];
            XmlAttribute rich = (XmlAttribute)pNode.Attributes[RICH];
            if (name != null)
            {
                string myGid = "";
                string myId = "";
                string myPath = "";
                string myRich = "";

                if (gid != null)
                {
                    myGid = gid.Value;
                }
                if (id != null)
                {
                    myId = id.Value;
                }
                if (path != null)
                {
                    myPath = path.Value;
                }
                // Only objects read with the TEXTBLOCK type can turn rich, and only when rich is
                // exactly true; image and tag then both use TEXTBLOCK_RICH. In the content wizard
                // file itself the rich flag is y instead.
                if ((objectindex == SelectionObject.SelectionTypes.TEXTBLOCK) && (rich != null))
                {
                    myRich = rich.Value;
                    if (myRich.Equals("true"))
                    {
                        objectindex = SelectionObject.SelectionTypes.TEXTBLOCK_RICH;
                        objecttag = SelectionObject.SelectionTypes.TEXTBLOCK_RICH;
                    }
                }
                TreeNode objectnode = new TreeNode(name.Value, (int)objectindex, (int)objectindex);
                XmlAttribute desc = (XmlAttribute)pNode.Attributes["desc"];
                if (desc != null)
                {
                    objectnode.ToolTipText = desc.Value;
                }
                SelectionObject tag = new SelectionObject(objecttag, myGid, myId, name.Value, myPath);
                objectnode.Tag = tag;
                tbcollection.Add(objectnode);
            }
            return true;
        }

        /// <summary>
        /// Accepts versions 1.0 to 1.8 after trimming and upper-casing, so " 1.5 " is accepted as
        /// 1.5, and stores the accepted value in myCurrentXMLVersion. An unknown version leaves
        /// that field unchanged.
        /// </summary>
        private bool validateVersion(string pVersion)
        {
            bool valid = false;
            string version = pVersion.Trim().ToUpper();
            switch (version)
            {
                case "1.0":
                case "1.1":
                case "1.2":
                case "1.3":
                case "1.4":
                case "1.5":
                case "1.6":
                case "1.7":
                case VERSION_NUMBER:
                    valid = true;
                    break;
                default:
                    valid = false;
                    break;
            }
            if (valid)
            {
                myCurrentXMLVersion = version;
            }
            return valid;
        }

        /// <summary>
        /// If the element has a property with a criterium attribute, then this method returns its value.
        /// It returns the value showall in all other cases.
        /// </summary>
        /// <param name="pNode"> the element whose criterium attribute we want to know</param>
        /// <returns></returns>
        private string readCriterium(XmlNode pNode)
        {
            // Used for the product definition's ShowSelectionForm; without a criterium attribute
            // the value is showall.
            XmlAttribute PropertyCriterium = (XmlAttribute)pNode.Attributes[PROPERTY_CRITERIUM];
            if (PropertyCriterium != null)
            {
                string result = PropertyCriterium.Value;
                return (result);
            }
            return "showall";
        }

        /// <summary>
        /// If the element has a property with a criterium attribute, and this attribute has the value Mandatory, then this method
        /// returns true. It returns the value false in all other cases.
        /// </summary>
        /// <param name="pNode"> the element whose criterium attribute we want to know</param>
        /// <returns></returns>
        private bool readMandatory(XmlNode pNode)
        {
            // The comparison ignores case, so MANDATORY also counts.
            XmlAttribute PropertyCriterium = (XmlAttribute)pNode.Attributes[PROPERTY_CRITERIUM];
            if (PropertyCriterium != null)
            {
                string result = PropertyCriterium.Value;
                if (result.Equals(PROPERTIES_CRITERIUM_MANDATORY, StringComparison.OrdinalIgnoreCase))
                {
                    return (true);
                }
            }
            return false;
        }

        /// <summary>
        /// If the element has a property with a criterium attribute, and this attribute has the value defaultselect, then this method
        /// returns true. It returns the value false in all other cases.
        /// </summary>
        /// <param name="pNode"> the element whose criterium attribute we want to know</param>
        /// <returns></returns>
        private bool readDefaultSelect(XmlNode pNode)
        {
            XmlAttribute PropertyCriterium = (XmlAttribute)pNode.Attributes[PROPERTY_CRITERIUM];
            if (PropertyCriterium != null)
            {
                string result = PropertyCriterium.Value;
                if (result.Equals(PROPERTIES_CRITERIUM_DEFAULTSELECT, StringComparison.OrdinalIgnoreCase))
                {
                    return (true);
                }
            }
            return false;
        }

        /// <summary>
        /// Returns whether the textblock must be editable (based on the editable attribute)
        /// </summary>
        /// <param name="pNode"></param>
        /// <returns>whether the textblock must be editable or not</returns>
        private bool readEditable(XmlNode pNode)
        {
            XmlAttribute PropertyRichtext = (XmlAttribute)pNode.Attributes[PROPERTY_EDITABLE];
            if (PropertyRichtext != null)
            {
                string result = PropertyRichtext.Value;
                // Y, yes and y all count as editable.
                return result.ToLower().StartsWith("y");
            }
            return false;
        }

        /// <summary>
        /// read the attribute id, and return its value (or the empty string)
        /// </summary>
        /// <param name="pNode"></param>
        /// <returns></returns>
         private string readId(XmlNode pNode)
        {
            // readId, readGid, readPath, readFilter, readElementType, readAnswerField and
            // readItemID all return the attribute value, or the empty string when the attribute is
            // missing.
            XmlAttribute PropertyId = (XmlAttribute)pNode.Attributes["id"];
            string result = "";
            if (PropertyId != null)
            {
                result = PropertyId.Value;
            }
            return result;
        }

        /// <summary>
        /// read the attribute gid, and return its value (or the empty string)
        /// </summary>
        /// <param name="pNode"></param>
        /// <returns></returns>
        private string readGid(XmlNode pNode)
        {
            XmlAttribute PropertyRef = (XmlAttribute)pNode.Attributes[GID];
            string result = "";
            if (PropertyRef != null)
            {
                result = PropertyRef.Value;
            }
            return result;
        }

        /// <summary>
        /// read the attribute path, and return its value (or the empty string)
        /// </summary>
        /// <param name="pNode"></param>
        /// <returns></returns>
        private string readPath(XmlNode pNode)
        {
            XmlAttribute PropertyPath = (XmlAttribute)pNode.Attributes[PATH];
            string result = "";
            if (PropertyPath != null)
            {
                result = PropertyPath.Value;
            }
            return result;
        }

        /// <summary>
        /// read the attribute filter, and return its value (or the empty string)
        /// </summary>
        /// <param name="pNode"></param>
        /// <returns></returns>
        private string readFilter(XmlNode pNode)
        {
            XmlAttribute PropertyPath = (XmlAttribute)pNode.Attributes[PROPERTY_FILTER];
            string result = "";
            if (PropertyPath != null)
            {
                result = PropertyPath.Value;
            }
            return result;
        }


        /// <summary>
        /// If the element has an element type property, then this method returns its value, otherwise
        /// the empty string is returned.
        /// 
        /// Element type is one of group, list, section, textblock, view.
        /// </summary>
        /// <param name="pNode">the element</param>
        /// <returns>the elementtype</returns>
        private string readElementType(XmlNode pNode)
        {
            XmlAttribute PropertyElement = (XmlAttribute)pNode.Attributes[TYPE];
            string result = "";
            if (PropertyElement != null)
            {
                result = PropertyElement.Value;
            }
            return result;
        }

        /// <summary>
        /// Returns textblocks if the element (the selection) is textblocks based, else it assumes it is sections based
        /// </summary>
        /// <param name="pNode">the selection element of the group</param>
        /// <returns> the group type</returns>
        private ElementGroup.GroupType readGroupType(XmlNode pNode)
        {
            XmlAttribute PropertyGroupType = (XmlAttribute)pNode.Attributes[GROUPTYPE];
            // Only the exact value textblocks gives TEXTBLOCKS; every other value gives SECTIONS.
            if (PropertyGroupType.Value.Equals(TEXTBLOCKS))
            {
                return ElementGroup.GroupType.TEXTBLOCKS;
            }
            else
            {
                return ElementGroup.GroupType.SECTIONS;
            }
        }
        /// <summary>
        /// Determines the min and max of the selection element
        /// </summary>
        /// <param name="pNode">the selection element of the group</param>
        /// <param name="minsectionnr">the min nr of selected items</param>
        /// <param name="maxsectionnr">the max nr of selected items</param>
        private void readSelection(XmlNode pNode, ref int minsectionnr, ref int maxsectionnr)
        {
            // Default values for the min and the max:
            maxsectionnr = (int)(ElementGroup.SelectionMax.ONE);
            // Only a min of exactly 1 changes the min, to ONELESS. A max of None, an empty max or
            // a missing one gives NOLIMIT, and any other max, such as 1 or 5, keeps ONE.
            minsectionnr = (int)(ElementGroup.SelectionLess.NOLESS);

            XmlAttribute minNode = (XmlAttribute)pNode.Attributes[PROPERTY_SELECTIONMIN];
            XmlAttribute maxNode = (XmlAttribute)pNode.Attributes[PROPERTY_SELECTIONMAX];
            string min = "";
            string max = "";
            if (minNode != null)
            {
                min = minNode.Value;
            }
            if (maxNode != null)
            {
                max = maxNode.Value;
            }

            if (min.Equals("1"))
            {
                minsectionnr = (int)(ElementGroup.SelectionLess.ONELESS);
            }
            if (max.Equals("None") || max.Equals(""))
            {
                maxsectionnr = (int)(ElementGroup.SelectionMax.NOLIMIT);
            }
        }

        /// <summary>
        /// Read the answerfield of the element from document version 1.5, the empty string if it does not exist
        /// </summary>
        /// <param name="pNode"></param>
        /// <returns></returns>
        private string readAnswerField(XmlNode pNode)
        {
            XmlAttribute myAuxNode = (XmlAttribute)pNode.Attributes[PROPERTIES_ANSWERFIELD];
            string result = "";
            if (myAuxNode != null)
            {
                result = myAuxNode.Value;
            }
            return result;
        }

        /// <summary>
        /// Return the item id of a given itemID object
        /// </summary>
        /// <param name="pNode"></param>
        /// <returns></returns>
        private string readItemID(XmlNode pNode)
        {
            XmlAttribute itemIdNode = (XmlAttribute)pNode.Attributes[PROPERTIES_ITEMID];
            string result = "";
            if (itemIdNode != null)
            {
                result = itemIdNode.Value;
            }
            return result;
        }

        private bool readRich(XmlNode pNode)
        {
            XmlAttribute itemIdNode = (XmlAttribute)pNode.Attributes[RICH];
            bool result = false;
            if (itemIdNode != null)
            {
                result = itemIdNode.Value.Equals("y");
            }
            return result;
        }

        /// <summary>
        /// If the element has an copy of a qform property, then this method returns its value, otherwise
        /// the empty string is returned.
        /// </summary>
        /// <param name="pNode">the element</param>
        /// <returns>the qform</returns>
        private string readQForm(XmlNode pNode, out string pGid, out string pId, out string pPath)
        {
            // Returns the qform name and hands back gid, id and path through the out parameters;
            // each missing attribute gives an empty string.
            XmlAttribute QFormNode = (XmlAttribute)pNode.Attributes[PROPERTY_QFORM];
            XmlAttribute QFormGidNode = (XmlAttribute)pNode.Attributes[PROPERTY_QFORMGID];
            XmlAttribute QFormIdNode = (XmlAttribute)pNode.Attributes[PROPERTY_QFORMID];
            XmlAttribute QFormPathNode = (XmlAttribute)pNode.Attributes[PROPERTY_QFORMPATH];
            string result = "";
            pGid = "";
            pId = "";
            pPath = "";
            if (QFormNode != null)
            {
                result = (string)(QFormNode.Value);
            }
            if (QFormGidNode != null)
            {
                pGid = QFormGidNode.Value;
            }
            if (QFormIdNode != null)
            {
                pId = QFormIdNode.Value;
            }
            if (QFormPathNode != null)
            {
                pPath = QFormPathNode.Value;
            }
            return result;
        }


        /// <summary>
        /// Determines the min and max of the selection element. Used for definition of contentwizard version 1.0.
        /// </summary>
        /// <param name="pNode">the selection element of the group</param>
        /// <returns>the possible selections</returns>
        private int readSelection_v10(XmlNode pNode)
        {
            // Version 1.0 knew only two selection modes: min 0 with max 1 gives 1, and every other
            // combination gives -1. The result becomes MaxItems of the groups built during
            // conversion.
            int result = 0;
            XmlAttribute minNode = (XmlAttribute)pNode.Attributes[PROPERTY_SELECTIONMIN];
            XmlAttribute maxNode = (XmlAttribute)pNode.Attributes[PROPERTY_SELECTIONMAX];
            string min = "";
            string max = "";
            if (minNode != null)
            {
                min = minNode.Value;
            }
            if (maxNode != null)
            {
                max = maxNode.Value;
            }
            // For example, min 0 and max 1 give 1, while min 0 with max None gives -1, and so does
            // min 1 with any max.
            if ((min.Equals("0")) && (max.Equals("1")))
            {
                result = 1;
            }
            else if ((min.Equals("0")) && (max.Equals("None") || max.Equals("")))
            {
                result = -1;
            }
            else
            {
                result = -1;
            }
            return result;
        }

        private XmlNode getAttributeExpression(XmlNode pNode, string pAttributeName)
        {
            // Builds an XPath such as attribute[@type='show'] and returns the first expression
            // child of the first matching attribute element, or null.
            string match = ATTRIBUTE + "[@" + ATTRIBUTE_TYPE + "='" + pAttributeName + "']";
            XmlNode attributeNode = pNode.SelectSingleNode(match);
            if (attributeNode == null)
            {
                return null;
            }
            return attributeNode.SelectSingleNode(EXPRESSION);
        }

        /// <summary>
        /// For an expression of type condition, returns its value (the data type name) and sets
        /// pOperation to its first expression child; any other node gives null and leaves
        /// pOperation unchanged.
        /// </summary>
        private string readExpressionAsCondition(XmlNode pExpressionNode, ref XmlNode pOperation)
        {
            if (pExpressionNode == null)
            {
                return null;
            }
            XmlAttribute attrType = (XmlAttribute)pExpressionNode.Attributes["" + EXPRESSION_TYPE];
            if (attrType == null)
            {
                return null;
            }
            if (attrType.Value == EXPRESSION_TYPE_CONDITION)
            {
                XmlAttribute ValueNew = (XmlAttribute)pExpressionNode.Attributes[EXPRESSION_VALUE];
                if (ValueNew != null)
                {
                    // Only the first nested expression is taken as the operation.
                    pOperation = pExpressionNode.SelectSingleNode(EXPRESSION);
                    return ValueNew.Value;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }
        }

        private string readExpressionAsOperation(XmlNode pExpressionNode, ref XmlNode pLeftHandSide, ref XmlNode pRightHandSide)
        {
            if (pExpressionNode == null)
            {
                return null;
            }
            XmlAttribute attrType = (XmlAttribute)pExpressionNode.Attributes["" + EXPRESSION_TYPE];
            if (attrType == null)
            {
                return null;
            }
            if (attrType.Value == EXPRESSION_TYPE_OPERATION)
            {
                XmlAttribute ValueNew = (XmlAttribute)pExpressionNode.Attributes[EXPRESSION_VALUE];
                if (ValueNew != null)
                {
                    // The lhs and rhs operands are found by their type attribute; a missing side
                    // sets that parameter to null.
                    pLeftHandSide = pExpressionNode.SelectSingleNode("operand[@ type='lhs']/expression");
                    pRightHandSide = pExpressionNode.SelectSingleNode("operand[@ type='rhs']/expression");
                    return ValueNew.Value;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return null;
            }

        }

        private string getExpressionType(XmlNode pExpressionNode)
        {
            if (pExpressionNode == null)
            {
                return null;
            }
            XmlAttribute attrType = (XmlAttribute)pExpressionNode.Attributes["" + EXPRESSION_TYPE];
            if (attrType == null)
            {
                return null;
            }
            return attrType.Value;
        }

        /// <summary>
        /// Parses the element text in yyyy-MM-dd form; on any failure resultDate stays
        /// default(DateTime) and false is returned. readCondition does not check the result, so an
        /// unreadable date is stored as that default.
        /// </summary>
        private bool readExpressionAsDate(XmlNode pExpressionNode, out DateTime resultDate)
        {
            resultDate = default(DateTime);
            if (pExpressionNode == null || pExpressionNode.InnerText == null)
            {
                return false;
            }
            XmlAttribute attrType = (XmlAttribute)pExpressionNode.Attributes["" + EXPRESSION_TYPE];
            if (attrType == null)
            {
                return false;
            }
            if (attrType.Value == EXPRESSION_TYPE_DATE)
            {
                try
                {
                    return DateTime.TryParseExact(pExpressionNode.InnerText.Trim(), C_DATE_FORMAT, CultureInfo.CurrentCulture, DateTimeStyles.None, out resultDate);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }

        private bool readExpressionAsTime(XmlNode pExpressionNode, out DateTime resultTime)
        {
            resultTime = default(DateTime);
            if (pExpressionNode == null || pExpressionNode.InnerText == null)
            {
                return false;
            }
            XmlAttribute attrType = (XmlAttribute)pExpressionNode.Attributes["" + EXPRESSION_TYPE];
            if (attrType == null)
            {
                return false;
            }
            if (attrType.Value == EXPRESSION_TYPE_TIME)
            {
                try
                {  
                    return DateTime.TryParseExact(pExpressionNode.InnerText.Trim(), C_TIME_FORMAT, CultureInfo.CurrentCulture , DateTimeStyles.None, out resultTime);
                }
                catch (Exception)
                {
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns 0 when the node, its type or its value attribute is missing or the type is not
        /// number, and null when the value cannot be parsed. Parsing uses en-GB rules with only a
        /// leading sign and a decimal point allowed, so -12.5 parses but 1,000 and 1e3 do not. The
        /// cast in readCondition turns a null into an exception, which its catch records as an
        /// error on both operands.
        /// </summary>
        private decimal? readExpressionAsNumber(XmlNode pExpressionNode)
        {
            if (pExpressionNode == null)
            {
                return new decimal(0);
            }
            XmlAttribute attrType = (XmlAttribute)pExpressionNode.Attributes["" + EXPRESSION_TYPE];
            if (attrType == null)
            {
                return new decimal(0);
            }
            if (attrType.Value == EXPRESSION_TYPE_NUMBER)
            {
                XmlAttribute ValueNew = (XmlAttribute)pExpressionNode.Attributes[EXPRESSION_VALUE];
                if (ValueNew == null)
                {
                    return new decimal(0);
                }
                try
                {
                    decimal result;
                    if (Decimal.TryParse(ValueNew.Value, 
                        NumberStyles.AllowLeadingSign | System.Globalization.NumberStyles.AllowDecimalPoint, 
                        CultureInfo.GetCultureInfo("en-GB"), out result))
                    {
                        return result;
                    }
                    else
                    {
                        return null;
                    }
                }
                catch (Exception)
                {
                    return new decimal(0);
                }
            }
            else
            {
                return new decimal(0);
            }
        }

        private string readExpressionAsText(XmlNode pExpressionNode)
        {
            if (pExpressionNode == null)
            {
                return null;
            }
            XmlAttribute attrType = (XmlAttribute)pExpressionNode.Attributes["" + EXPRESSION_TYPE];
            if (attrType == null)
            {
                return null;
            }
            if (attrType.Value == EXPRESSION_TYPE_TEXT)
            {
                // InnerText includes the content of the CDATA section written by
                // writeExpressionText.
                return pExpressionNode.InnerText;
            }
            return null;
        }

        /// <summary>
        /// Turns an expression of type field into a FIELD SelectionObject with gid, id, name and
        /// set (the path); name and set must be present, otherwise null is returned.
        /// </summary>
        private SelectionObject readExpressionAsField(XmlNode pExpressionNode)
        {
            if (pExpressionNode == null)
            {
                return null;
            }
            XmlAttribute attrType = (XmlAttribute)pExpressionNode.Attributes["" + EXPRESSION_TYPE];
            if (attrType == null)
            {
                return null;
            }
            if (attrType.Value == EXPRESSION_TYPE_FIELD)
            {
                XmlAttribute Name = (XmlAttribute)pExpressionNode.Attributes[EXPRESSION_FIELD_NAME];
                XmlAttribute Set = (XmlAttribute)pExpressionNode.Attributes[EXPRESSION_FIELD_SET];
                XmlAttribute IDNumber = (XmlAttribute)pExpressionNode.Attributes[EXPRESSION_FIELD_ID];
                XmlAttribute GIDNumber = (XmlAttribute)pExpressionNode.Attributes[EXPRESSION_FIELD_GID];
                if ((Name == null) || (Set == null))
                {
                    return null;
                }
                SelectionObject resultObject = null;
                resultObject = new SelectionObject(SelectionObject.SelectionTypes.FIELD, GIDNumber.Value, IDNumber.Value, Name.Value, Set.Value);

                return resultObject;
            }
            return null;
        }

        /// <summary>
        /// Reads one condition expression as written by WriteCondition. cond is null only when
        /// expressionNode is null; otherwise a Condition comes back, with both error flags set when
        /// the operation is missing or reading threw. The expression type of the right side decides
        /// ValueField: 1 for a field, 0 for a text, number, date or time literal.
        /// </summary>
        private void readCondition(XmlNode expressionNode, out Condition cond)
        {
            cond = null;
            XmlNode operation = null;
            if (expressionNode != null)
            {
                try
                {
                    cond = new Condition();
                    // The value names the data type; an unknown or missing value leaves
                    // ConditionType at the Condition default.
                    string myCondition = readExpressionAsCondition(expressionNode, ref operation);
                    if (myCondition == EXPRESSION_TYPE_TEXT)
                    {
                        cond.ConditionType = 0;
                    }

                    if (myCondition == EXPRESSION_TYPE_NUMBER)
                    {
                        cond.ConditionType = 1;
                    }

                    if (myCondition == EXPRESSION_TYPE_DATE)
                    {
                        cond.ConditionType = 2;
                    }

                    if (myCondition == EXPRESSION_TYPE_TIME)
                    {
                        cond.ConditionType = 3;
                    }

                    if (operation != null)      // contains the condition
                    {
                        // read the operation with its left and right hand side
                        XmlNode lhs = null;     // Pointer
                        XmlNode rhs = null;     // Pointer
                        string symbol = readExpressionAsOperation(operation, ref lhs, ref rhs);

                        // read the condition string
                        cond.GroupToggleOperator = new GroupToggleOperator(symbol);

                        // Convert the lhs
                        if (lhs != null)
                        {
                            // The left side is read only as a field; any other expression type
                            // there gives a null Operand1.
                            cond.Operand1 = readExpressionAsField(lhs);
                        }

                        // Convert the rhs
                        if (rhs != null)
                        {
                            // Need to determine what types rhs can be in order to convert it to various value
                            string rhstype = getExpressionType(rhs);
                            if (rhstype == EXPRESSION_TYPE_FIELD)
                            {
                                cond.ValueField = 1;
                                cond.Operand2 = readExpressionAsField(rhs);
                            }
                            if (rhstype == EXPRESSION_TYPE_TEXT)
                            {
                                cond.ValueField = 0;
                                string value = readExpressionAsText(rhs);
                                cond.TextValue = value;
                            }
                            if (rhstype == EXPRESSION_TYPE_NUMBER)
                            {
                                cond.ValueField = 0;
                                decimal number = (decimal)readExpressionAsNumber(rhs);
                                cond.NumberValue = number;
                            }
                            if (rhstype == EXPRESSION_TYPE_DATE)
                            {
                                cond.ValueField = 0;
                                DateTime mydate;
                                readExpressionAsDate(rhs, out mydate);
                                cond.DateValue = mydate;
                            }
                            if (rhstype == EXPRESSION_TYPE_TIME)
                            {
                                cond.ValueField = 0;
                                DateTime mytime;
                                readExpressionAsTime(rhs, out mytime);
                                cond.TimeValue = mytime;
                            }
                        }
                    }
                    else
                    {
                        // A condition without an operation keeps its type but is marked erroneous
                        // on both sides, and it is still added to the element.
                        cond.ErrorField1 = true;
                        cond.ErrorField2 = true;
                    }
                }
                catch (Exception)
                {
                    cond.ErrorField1 = true;
                    cond.ErrorField2 = true;
                }
            }
        }



        /// <summary>
        /// Looks for a show attribute first and only then for hide, so when both exist show wins. A
        /// logical expression is split into one condition per operand, with ConditionAnd true only
        /// for value AND; any other expression is read as a single condition. Conditions are
        /// appended, so ConditionList keeps whatever it held before.
        /// </summary>
        private void readConditions(XmlNode pNode, ElementBase element)
        {
            element.UseCondition = false;
            XmlNode attributeExpressionNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_SHOW);
            if (attributeExpressionNode == null)
            {
                attributeExpressionNode = getAttributeExpression(pNode, ATTRIBUTE_TYPE_HIDE);
                if (attributeExpressionNode != null)
                {
                    element.UseCondition = true;
                    element.ShowHide = 1;
                }
            }
            else
            {
                element.UseCondition = true;
                element.ShowHide = 0;
            }
            if (attributeExpressionNode != null)
            {
                XmlAttribute ConditionType = (XmlAttribute)attributeExpressionNode.Attributes["" + EXPRESSION_TYPE];
                if (ConditionType != null)
                {
                    if (ConditionType.Value.Equals(EXPRESSION_TYPE_LOGICAL))
                    {
                        XmlAttribute LogicalTypeAttribute = (XmlAttribute)attributeExpressionNode.Attributes[EXPRESSION_VALUE];
                        if (LogicalTypeAttribute != null)
                        {
                            // Without a value attribute, ConditionAnd keeps its previous value.
                            element.ConditionAnd = LogicalTypeAttribute.Value.Equals(ATTRIBUTE_TYPE_AND);
                        }
                        XmlNodeList ExpressionOperandNodeList = attributeExpressionNode.SelectNodes(EXPRESSION_OPERATOR_OPERAND);
                        if (ExpressionOperandNodeList.Count > 0)
                        {
                            foreach (XmlNode ExpressionOperandNode in ExpressionOperandNodeList)
                            {
                                XmlNode OperationalExpressionNode = ExpressionOperandNode.SelectSingleNode(EXPRESSION);
                                Condition cond = null;
                                readCondition(OperationalExpressionNode, out cond);
                                if (cond != null)
                                {
                                    element.ConditionList.Add(cond);
                                }
                            }
                        }
                    }
                    else
                    {
                        Condition cond = null;
                        readCondition(attributeExpressionNode, out cond);
                        if (cond != null)
                        {
                            element.ConditionList.Add(cond);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Converts a version 1.0 document, where sections and textblocks sat in one flat list with
        /// per-item criteria, into explicit groups. Consecutive optional items of one kind are
        /// collected into a group; a mandatory item, or a switch between sections and textblocks,
        /// closes the current groups, which are titled Selection1, Selection2 and so on as they are
        /// appended. For example, optional sections A and B, mandatory textblock T and optional
        /// textblock U become Selection1 with A and B, then T, then Selection2 with U. A null
        /// Children array counts as an empty group.
        /// </summary>
        private bool readOldProductDefinitionNode(XmlNode pNode, ElementProductDefinition pElement)
        {
            int SectionSelection = -1, TextBlockSelection = -1;
            cntgrp = 1;

            XmlNode nodeProperties = pNode.SelectSingleNode(PROPERTIES);
            string myQFormCopyGid;
            string myQFormCopyId;
            string myQFormCopyPath;
            if (nodeProperties != null)
            {
                // The qform name and path are kept while gid and id are cleared, so
                // ValidateElement can fill them in from a name-and-path match.
                pElement.QForm = readQForm(nodeProperties, out myQFormCopyGid, out myQFormCopyId, out myQFormCopyPath);
                pElement.QFormGid = "";
                pElement.QFormId = "";
                pElement.QFormPath = myQFormCopyPath;
            }

            // Create the sections group node
            XmlNode nodeSections = pNode.SelectSingleNode(SECTIONS);
            if (nodeSections != null)
            {
                SectionSelection = readSelection_v10(nodeSections);
            }
            // TextBlockSelection stays -1 at this level, so textblock groups built here get
            // MaxItems -1.
            ElementGroup groupSection = new ElementGroup(string.Empty);
            groupSection.grpType = ElementGroup.GroupType.SECTIONS;
            groupSection.MaxItems = SectionSelection;

            ElementGroup grouptext = new ElementGroup(string.Empty);
            grouptext.grpType = ElementGroup.GroupType.TEXTBLOCKS;
            grouptext.MaxItems = TextBlockSelection;

            // Start reading the elements to their positions
            XmlNodeList myTextblockOrSectionList = pNode.SelectNodes(ELEMENT);
            // lstType remembers whether the previous item was a section or a textblock; the first
            // item starts from UNDECIDED.
            ElementGroup.GroupType lstType = ElementGroup.GroupType.UNDECIDED;
            if (myTextblockOrSectionList != null)
            {
                string elementType;
                bool isMandatory;
                foreach (XmlNode myTChild in myTextblockOrSectionList)
                {
                    elementType = readElementType(myTChild);
                    if (elementType.Equals(SECTION))
                    {
                        if (!readOldSectionNode(myTChild, pElement, groupSection, grouptext, out isMandatory, lstType))
                        {
                            return false;
                        }

                        // When the kind changes to sections, a textblock group that already has
                        // items is replaced by a fresh one; readOldSectionNode has appended the
                        // filled group when needed.
                        if (lstType != ElementGroup.GroupType.SECTIONS)
                        {
                            // if type changes, then create a new subgroup
                            lstType = ElementGroup.GroupType.SECTIONS;
                            if (grouptext.Children != null)
                            {
                                grouptext = new ElementGroup(string.Empty);
                                grouptext.grpType = ElementGroup.GroupType.TEXTBLOCKS;
                                grouptext.MaxItems = TextBlockSelection;
                            }
                        }
                    }
                    else if (elementType.Equals(TEXTBLOCK))
                    {
                        if (!readOldTextblockNode(myTChild, pElement, groupSection, grouptext, out isMandatory, lstType))
                            return false;
                        if (lstType != ElementGroup.GroupType.TEXTBLOCKS)
                        {
                            // if type changes, then create a new subgroup
                            lstType = ElementGroup.GroupType.TEXTBLOCKS;
                            if (groupSection.Children != null)
                            {
                                groupSection = new ElementGroup(string.Empty);
                                groupSection.grpType = ElementGroup.GroupType.SECTIONS;
                                groupSection.MaxItems = SectionSelection;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                    // After a mandatory item, both current groups are replaced when they hold
                    // items, so the next optional item starts a new group; the filled groups were
                    // appended by the item reader.
                    if (isMandatory == true)
                    {
                        // if mandatory is true, create a new subgroup
                        if (groupSection .Children != null)
                        {
                            groupSection = new ElementGroup(string.Empty);
                            groupSection.grpType = ElementGroup.GroupType.SECTIONS;
                            groupSection.MaxItems = SectionSelection;

                        }
                        if (grouptext.Children != null)
                        {
                            grouptext = new ElementGroup(string.Empty);
                            grouptext.grpType = ElementGroup.GroupType.TEXTBLOCKS;
                            grouptext.MaxItems = TextBlockSelection;
                        }
                    }
                }
                // Groups still open at the end are titled and appended after all elements.
                if (groupSection.Children != null)
                {
                        groupSection.GroupTitle = "Selection" + (cntgrp++).ToString();
                        pElement.appendChild(groupSection);
                }
                if (grouptext.Children != null)
                {
                        grouptext.GroupTitle = "Selection" + (cntgrp++).ToString();
                        pElement.appendChild(grouptext);
                }
            }
            return true;
        }

        /// <summary>
        /// Reads a document of version 1.1 or later directly into the model. Top-level elements may
        /// be sections, textblocks, groups or lists; any other type, views included, makes the load
        /// fail. A list that cannot be read only fails the load when hasDBB is set.
        /// </summary>
        private bool readProductDefinitionNode(XmlNode pNode, ElementProductDefinition pElement, bool hasDBB)
        {
            XmlAttribute myValid = (XmlAttribute)pNode.Attributes["" + CONTENT_WIZARD_VALID];
            if (myValid != null)
            {
                pElement.InValid = !myValid.Value.Equals("true", StringComparison.OrdinalIgnoreCase);
            }

            XmlNode nodeProperties = pNode.SelectSingleNode(PROPERTIES);
            string myQFormCopyGid;
            string myQFormCopyId;
            string myQFormCopyPath;
            if (nodeProperties != null)
            {
                pElement.QForm = readQForm(nodeProperties, out myQFormCopyGid, out myQFormCopyId, out myQFormCopyPath);
                pElement.QFormGid = myQFormCopyGid;
                pElement.QFormId = myQFormCopyId;
                pElement.QFormPath = myQFormCopyPath;
                // The item id becomes the definition's CWID, which writeProductDefinition writes
                // back as itemid.
                pElement.CWID = readItemID(nodeProperties);
                pElement.ShowSelectionForm = readCriterium(nodeProperties);
                // If either data input attribute is missing, the exception is swallowed; a missing
                // name also leaves the id unset, because the name is read first.
                try
                {
                    pElement.DataInputName = nodeProperties.Attributes["" + PROPERTY_DATAINPUT_NAME].Value;
                    pElement.DataInputId = nodeProperties.Attributes["" + PROPERTY_DATAINPUT_ID].Value;
                }
                catch (Exception)
                {
                }
            }
            XmlNode myDisplayProperties = pNode.SelectSingleNode(DISPLAYPROPERTIES);
            if (myDisplayProperties != null)
            {
                XmlAttribute myPropertyQuestion = (XmlAttribute)myDisplayProperties.Attributes["" + PROPERTY_DISPLAYNAME];
                if (myPropertyQuestion != null)
                {
                    pElement.DisplayName = myPropertyQuestion.Value;
                }
                XmlNode myDisplayDescription = myDisplayProperties.SelectSingleNode("" + PROPERTY_DISPLAYDESCRIPTION);
                if (myDisplayDescription != null)
                {
                    pElement.DisplayDescription = myDisplayDescription.InnerText;
                }
            }

            // Start reading the elements to their positions. 
            // read all the textblocks, sections, groups, and repeating groups.
            XmlNodeList myTextblockOrSectionList = pNode.SelectNodes(ELEMENT);
            if (myTextblockOrSectionList != null)
            {
                string elementType;
                foreach (XmlNode myTChild in myTextblockOrSectionList)
                {
                    elementType = readElementType(myTChild);
                    if (elementType.Equals(SECTION))
                    {
                        if (!readSectionNode(myTChild, pElement))
                        {
                            return false;
                        }
                    }
                    else if (elementType.Equals(TEXTBLOCK))
                    {
                        if (!readTextblockNode(myTChild, pElement, myCurrentXMLVersion))
                        {
                            return false;
                        }
                    }
                    else if (elementType.Equals(GROUP))
                    {
                        if (!readGroupNode(myTChild, pElement))
                        {
                            return false;
                        }
                    }
                    else if (elementType.Equals(LIST))
                    {
                        if (!readRepeatingGroupNode(myTChild, pElement))
                        {
                            if (hasDBB)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Read a section element of the product definition object. Return whether it is a mandatory (i.e. fixed mandatory)
        /// </summary>
        /// <param name="pNode"></param>
        /// <param name="pElement"></param>
        /// <param name="pSectionGrpElement"></param>
        /// <param name="pTBGrpElement"></param>
        /// <param name="mandatory"></param>
        /// <returns></returns>
        private bool readOldSectionNode(XmlNode pNode, ElementBase pElement, ElementGroup pSectionGrpElement, ElementGroup pTBGrpElement,
            out bool mandatory, ElementGroup.GroupType lsttype)
        {
            // mandatory is preset to true, so a null node reports mandatory together with failure.
            mandatory = true;
            int SectionSelection = -1, TextBlockSelection = -1;
            if (pNode != null)
            {
                ElementSection psection = new ElementSection(string.Empty);
                XmlAttribute myname = (XmlAttribute)pNode.Attributes["" + NAME];
                if (myname != null)
                {
                    string nameinXML = myname.Value;
                    string nameFinal = "";
                    // Undoes the escaping of names: a slash before a double quote is dropped, and
                    // each doubled slash becomes one. For a//b/"c the quote step gives a//b"c, and
                    // the loop then yields a/b"c.
                    nameinXML = nameinXML.Replace(@"/" + "\"", @"""");
                    while (nameinXML.IndexOf("//") >= 0)
                    {

                        nameFinal = nameFinal + nameinXML.Substring(0, nameinXML.IndexOf("//") + 1);
                        nameinXML = nameinXML.Remove(0, nameinXML.IndexOf("//") + 2);

                    }
                    nameFinal = nameFinal + nameinXML;
                    psection.SectionTitle = nameFinal;
                }
                
                
                XmlNode nodeProperties = pNode.SelectSingleNode(PROPERTIES);
                if (nodeProperties != null)
                {
                    psection.Mandatory = readMandatory(nodeProperties);
                    psection.DefaultSelect = readDefaultSelect(nodeProperties);
                    string myQFormCopyId;
                    string myQFormCopyGid;
                    string myQFormCopyPath;
                    psection.QForm = readQForm(nodeProperties, out myQFormCopyGid, out myQFormCopyId, out myQFormCopyPath);
                    psection.QFormGid = "";
                    psection.QFormId = "";
                    psection.QFormPath = myQFormCopyPath;
                }
                // A mandatory section closes the current groups, appending them to the parent
                // first, and is itself appended to the parent. An optional one joins the current
                // section group, after a filled textblock group has been appended when textblocks
                // came just before.
                mandatory = psection.Mandatory;
                if (mandatory)
                {
                    // if mandatory, then create a new group
                    if (pSectionGrpElement.Children != null)
                    {
                        pSectionGrpElement.GroupTitle = "Selection" + (cntgrp++).ToString();
                        pElement.appendChild(pSectionGrpElement);
                    }
                    if (pTBGrpElement.Children != null)
                    {
                        pTBGrpElement.GroupTitle = "Selection" + (cntgrp++).ToString();
                        pElement.appendChild(pTBGrpElement);
                    }

                    // if mandatory append not to the subgroups, but directly to the element
                    pElement.appendChild(psection);
                }
                else
                {
                    // if not, not append the element a to the current subgroup 
                    if ((lsttype == ElementGroup.GroupType.TEXTBLOCKS) && (pTBGrpElement.Children != null))
                    {
                        pTBGrpElement.GroupTitle = "Selection" + (cntgrp++).ToString();
                        pElement.appendChild(pTBGrpElement);
                    }
                    pSectionGrpElement.appendChild(psection);
                }

                // In the case of a module section, then the ordering is outdated. However, try to read it anyway.

                XmlNode myNodeSections = pNode.SelectSingleNode(SECTIONS);
                // The section's own children are regrouped the same way, with their groups
                // appended to this section; the selection bounds now come from the section's own
                // sections and textblocks elements.
                if (myNodeSections != null)
                {
                    SectionSelection = readSelection_v10(myNodeSections);
                }

                XmlNode myNodeTextblockSections = pNode.SelectSingleNode(TEXTBLOCKS);
                if (myNodeTextblockSections != null)
                {
                    TextBlockSelection = readSelection_v10(myNodeTextblockSections);
                }

                // The section's own groups start fresh and are independent of the parent's groups.
                ElementGroup groupSection = new ElementGroup(string.Empty);
                groupSection.grpType = ElementGroup.GroupType.SECTIONS;
                groupSection.MaxItems = SectionSelection;
                ElementGroup grouptext = new ElementGroup(string.Empty);
                grouptext.grpType = ElementGroup.GroupType.TEXTBLOCKS;
                grouptext.MaxItems = TextBlockSelection;

                // Start reading the elements to their positions
                XmlNodeList myTextblockOrSectionList = pNode.SelectNodes(ELEMENT);
                ElementGroup.GroupType lstTypeSub = ElementGroup.GroupType.UNDECIDED;
                if (myTextblockOrSectionList != null)
                {
                    foreach (XmlNode myTChild in myTextblockOrSectionList)
                    {
                        bool ismandatory = false;

                        string elementType = readElementType(myTChild);
                        if (elementType.Equals(TEXTBLOCK))
                        {
                            if (!readOldTextblockNode(myTChild, psection, groupSection, grouptext, out ismandatory, lstTypeSub))
                            {
                                return false;
                            }
                            if (lstTypeSub != ElementGroup.GroupType.TEXTBLOCKS)
                            {
                                // if type changes, then create a new subgroup
                                lstTypeSub = ElementGroup.GroupType.TEXTBLOCKS;
                                if (groupSection.Children != null)
                                {
                                    groupSection = new ElementGroup(string.Empty);
                                    groupSection.grpType = ElementGroup.GroupType.SECTIONS;
                                    groupSection.MaxItems = SectionSelection;
                                }
                            }
                        }
                        else if (elementType.Equals(SECTION))
                        {
                            if (!readOldSectionNode(myTChild, psection, groupSection, grouptext, out ismandatory, lstTypeSub))
                            {
                                return false;
                            }
                            if (lstTypeSub != ElementGroup.GroupType.SECTIONS)
                            {
                                // if type changes, then create a new subgroup
                                lstTypeSub = ElementGroup.GroupType.SECTIONS;
                                if (grouptext.Children != null)
                                {
                                    grouptext = new ElementGroup(string.Empty);
                                    grouptext.grpType = ElementGroup.GroupType.TEXTBLOCKS;
                                    grouptext.MaxItems = TextBlockSelection;
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                        if (ismandatory)
                        {
                            if (groupSection.Children != null)
                            {
                                groupSection = new ElementGroup(string.Empty);
                                groupSection.grpType = ElementGroup.GroupType.SECTIONS;
                                groupSection.MaxItems = SectionSelection;
                            }
                            if (grouptext.Children != null)
                            {
                                grouptext = new ElementGroup(string.Empty);
                                grouptext.grpType = ElementGroup.GroupType.TEXTBLOCKS;
                                grouptext.MaxItems = TextBlockSelection;
                            }
                        }
                    }
                    if (groupSection.Children != null)
                    {
                        // append the remaining subgroups to the section
                            groupSection.GroupTitle = "Selection" + (cntgrp++).ToString();
                            psection.appendChild(groupSection);
                    }
                    if (grouptext.Children != null)
                    {
                            grouptext.GroupTitle = "Selection" + (cntgrp++).ToString();
                            psection.appendChild(grouptext);
                    }
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Read a section element of the product definition document (newer version), without converting children elements to older model.
        /// </summary>
        /// <param name="pNode"></param>
        /// <param name="pElement"></param>
        /// <returns></returns>
        private bool readSectionNode(XmlNode pNode, ElementBase pElement)
        {
            // Reads a section of the current format with its question, criteria, qform, item id,
            // answer field and conditions, appends it to the parent and then reads its children
            // into it. Children may be textblocks, sections, groups or lists; a view or any other
            // type fails the read.
            if (pNode != null)
            {
                ElementSection psection = new ElementSection(string.Empty);
                XmlAttribute myname = (XmlAttribute)pNode.Attributes["" + NAME];
                if (myname != null)
                {
                    string nameinXML = myname.Value;
                    string nameFinal = "";
                    nameinXML = nameinXML.Replace(@"/" + "\"", @"""");
                    while (nameinXML.IndexOf("//") >= 0)
                    {

                        nameFinal = nameFinal + nameinXML.Substring(0, nameinXML.IndexOf("//") + 1);
                        nameinXML = nameinXML.Remove(0, nameinXML.IndexOf("//") + 2);

                    }
                    nameFinal = nameFinal + nameinXML;
                    psection.SectionTitle = nameFinal;
                }
                XmlNode myNodeDisplayProperties = pNode.SelectSingleNode(DISPLAYPROPERTIES);
                if (myNodeDisplayProperties != null)
                {
                    XmlNode nodeProperty = myNodeDisplayProperties.SelectSingleNode("" + PROPERTY_DISPLAYQUESTION);
                    if (nodeProperty != null)
                    {
                        psection.QuestionText = nodeProperty.InnerText;
                    }
                }


                XmlNode nodeProperties = pNode.SelectSingleNode(PROPERTIES);
                if (nodeProperties != null)
                {
                    psection.Mandatory = readMandatory(nodeProperties);
                    psection.DefaultSelect = readDefaultSelect(nodeProperties);
                    string myQFormCopyId;
                    string myQFormCopyGid;
                    string myQFormCopyPath;
                    psection.QForm = readQForm(nodeProperties, out myQFormCopyGid, out myQFormCopyId, out myQFormCopyPath);
                    psection.QFormGid = myQFormCopyGid;
                    psection.QFormId = myQFormCopyId;
                    psection.QFormPath = myQFormCopyPath;
                    psection.SectionID = readItemID(nodeProperties);
                    psection.AnswerField = readAnswerField(nodeProperties);
                    // The answer field id is resolved from the data input and field dictionaries
                    // at load time; without them it comes out empty.
                    psection.AnswerFieldId = getFieldId(psection.AnswerField);
                }

                readConditions(pNode, psection);

                // Add the section node
                pElement.appendChild(psection);

                // Start reading the elements to their positions
                XmlNodeList myTextblockOrSectionList = pNode.SelectNodes(ELEMENT);
                if (myTextblockOrSectionList != null)
                {
                    foreach (XmlNode myTChild in myTextblockOrSectionList)
                    {
                        string elementType = readElementType(myTChild);
                        if (elementType.Equals(TEXTBLOCK))
                        {
                            if (!readTextblockNode(myTChild, psection, myCurrentXMLVersion))
                            {
                                return false;
                            }
                        }
                        else if (elementType.Equals(SECTION))
                        {
                            if (!readSectionNode(myTChild, psection))
                            {
                                return false;
                            }
                        }
                        else if (elementType.Equals(GROUP))
                        {
                            if (!readGroupNode(myTChild, psection))
                            {
                                return false;
                            }
                        }
                        else if (elementType.Equals(LIST))
                        {
                            if (!readRepeatingGroupNode(myTChild, psection))
                            {
                                return false;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Read a group node (which contains a sections or textblock list)  of the product definition object. 
        /// Calls the readChildElements method for reading children
        /// </summary>
        /// <param name="pNode"></param>
        /// <param name="pElement"></param>
        /// <returns>
        /// </returns>
        private bool readGroupNode(XmlNode pNode, ElementBase pElement)
        {
            // A group takes its type and selection bounds from its select element; without one
            // they keep the ElementGroup defaults. Children are read by readChildElements, which
            // also accepts views.
            if (pNode != null)
            {
                ElementGroup pgroup = new ElementGroup(string.Empty);
                XmlAttribute myname = (XmlAttribute)pNode.Attributes["" + NAME];
                if (myname != null)
                {
                    string nameinXML = myname.Value;
                    string nameFinal = "";
                    nameinXML = nameinXML.Replace(@"/" + "\"", @"""");
                    while (nameinXML.IndexOf("//") >= 0)
                    {

                        nameFinal = nameFinal + nameinXML.Substring(0, nameinXML.IndexOf("//") + 1);
                        nameinXML = nameinXML.Remove(0, nameinXML.IndexOf("//") + 2);

                    }
                    nameFinal = nameFinal + nameinXML;
                    pgroup.GroupTitle = nameFinal;
                }


                XmlNode myNodeDisplayProperties = pNode.SelectSingleNode(DISPLAYPROPERTIES);
                if (myNodeDisplayProperties != null)
                {
                    XmlNode nodeProperty = myNodeDisplayProperties.SelectSingleNode("" + PROPERTY_DISPLAYQUESTION);
                    if (nodeProperty != null)
                    {
                        pgroup.QuestionText = nodeProperty.InnerText;
                    }
                }
                XmlNode myNodeProperties = pNode.SelectSingleNode(PROPERTIES);
                if (myNodeProperties != null)
                {
                    pgroup.Mandatory = readMandatory(myNodeProperties);
                    pgroup.DefaultSelect = readDefaultSelect(myNodeProperties);
                    pgroup.GroupID = readItemID(myNodeProperties);
                    pgroup.AnswerField = readAnswerField(myNodeProperties);
                    pgroup.AnswerFieldId = getFieldId(pgroup.AnswerField);
                }

                readConditions(pNode, pgroup);

                // Add the groupelement itself to the element
                pElement.appendChild(pgroup);

                XmlNode myNodeselect = pNode.SelectSingleNode(SELECT);
                if (myNodeselect != null)
                {
                    pgroup.grpType = readGroupType(myNodeselect);
                    int min = 0;
                    int max = 0;
                    readSelection(myNodeselect, ref min, ref max);
                    pgroup.MaxItems = max;
                    pgroup.MinItems = min;
                } 
                return readChildElements(pNode, pgroup);
            }
            return false;
        }

        /// <summary>
        /// Read the child elements (textblocks, sections, groups, views and repeating groups) of a node 
        /// and append them to the element.
        /// </summary>
        /// <param name="nodeParent"></param>
        /// <param name="element"></param>
        /// <returns>
        /// </returns>
        private bool readChildElements(XmlNode nodeParent, ElementBase element)
        {
            // Children are appended in document order; the first element of an unknown type stops
            // the read with false and leaves the children read so far in place.
            XmlNodeList myTextblockOrSectionList = nodeParent.SelectNodes(ELEMENT);
            if (myTextblockOrSectionList != null)
            {
                foreach (XmlNode myTChild in myTextblockOrSectionList)
                {
                    string elementType = readElementType(myTChild);
                    if (elementType.Equals(TEXTBLOCK))
                    {
                        if (!readTextblockNode(myTChild, element, myCurrentXMLVersion))
                        {
                            return false;
                        }
                    }
                    else if (elementType.Equals(SECTION))
                    {
                        if (!readSectionNode(myTChild, element))
                        {
                            return false;
                        }
                    }
                    else if (elementType.Equals(GROUP))
                    {
                        if (!readGroupNode(myTChild, element))
                        {
                            return false;
                        }
                    }
                    else if (elementType.Equals(VIEW))
                    {
                        if (!readViewNode(myTChild, element))
                        {
                            return false;
                        }
                    }
                    else if (elementType.Equals(LIST))
                    {
                        if (!readRepeatingGroupNode(myTChild, element))
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Read a textblockreference node of the product definition object. 
        /// </summary>
        /// <param name="pNode"></param>
        /// <param name="pElement"></param>
        /// <param name="mandatory"></param>
        private bool readOldTextblockNode(XmlNode pNode, ElementBase pElement, ElementGroup pSectionGrpElement, ElementGroup pTBGrpElement,
            out bool mandatory, ElementGroup.GroupType lsttype)
        {
            // Version 1.0 textblocks have no gid, id, editable flag or rich flag, so gid and id
            // are cleared and only the path is kept for validation to match on. Placement follows
            // the same rules as readOldSectionNode, with the roles of the section and textblock
            // groups swapped.
            mandatory = true;
            if ((pNode == null) || (pElement == null))
            {
                return false;
            }
            ElementTBReference ptbreference = new ElementTBReference(string.Empty);
            XmlAttribute myname = (XmlAttribute)pNode.Attributes["" + NAME];
            if (myname != null)
            {
                ptbreference.TextblockReference = myname.Value;
            }
            XmlNode nodeProperties = pNode.SelectSingleNode(PROPERTIES);
            if (nodeProperties != null)
            {
                ptbreference.Mandatory = readMandatory(nodeProperties);
                ptbreference.DefaultSelect = readDefaultSelect(nodeProperties);
                ptbreference.Editable = false;
                ptbreference.TextblockReferenceGid = "" ;
                ptbreference.TextblockReferenceId = "" ;
                ptbreference.TextblockReferencePath = readPath(nodeProperties);
            } 
            mandatory = ptbreference.Mandatory;
            if (mandatory)
            {
                // if mandatory, then first append the subgroups to the element, then append text element
                if (pSectionGrpElement.Children != null)
                {
                        pSectionGrpElement.GroupTitle = "Selection" + (cntgrp++).ToString();
                        pElement.appendChild(pSectionGrpElement);
                }
                if (pTBGrpElement.Children != null)
                {
                        pTBGrpElement.GroupTitle = "Selection" + (cntgrp++).ToString();
                        pElement.appendChild(pTBGrpElement);
                }
                pElement.appendChild(ptbreference);
            }
            else
            {
                if ((lsttype == ElementGroup.GroupType.SECTIONS) && (pSectionGrpElement.Children != null))
                {
                        pSectionGrpElement.GroupTitle = "Selection" + (cntgrp++).ToString();
                        pElement.appendChild(pSectionGrpElement);
                }
                pTBGrpElement.appendChild(ptbreference);
                }
            return true;
        }

        /// <summary>
        /// read a textblock element
        /// </summary>
        /// <param name="pNode">the reference to textblock node in the XML file</param>
        /// <param name="pElement">the reference to the parent of the textblock</param>
        private bool readTextblockNode(XmlNode pNode, ElementBase pElement, string version)
        {
            // Reads a textblock reference of the current format with its editable flag, question,
            // criteria, gid, id, path, item id, rich flag, answer field and conditions, then
            // appends it to the parent.
            if ((pNode == null) || (pElement == null))
            {
                return false;
            }
            ElementTBReference ptbreference = new ElementTBReference(string.Empty);
            XmlAttribute myname = (XmlAttribute)pNode.Attributes["" + NAME];
            if (myname != null)
            {
                ptbreference.TextblockReference = myname.Value;
            }

            // The editable flag is an attribute of the element itself, not of its properties.
            ptbreference.Editable = readEditable(pNode);
            XmlNode myNodeDisplayProperties = pNode.SelectSingleNode(DISPLAYPROPERTIES);
            if (myNodeDisplayProperties != null)
            {
                XmlNode nodeProperty = myNodeDisplayProperties.SelectSingleNode("" + PROPERTY_DISPLAYQUESTION);
                if (nodeProperty != null)
                {
                    ptbreference.QuestionText = nodeProperty.InnerText;
                }
            }
            XmlNode nodeProperties = pNode.SelectSingleNode(PROPERTIES);
            if (nodeProperties != null)
            {
                ptbreference.Mandatory = readMandatory(nodeProperties);
                ptbreference.DefaultSelect = readDefaultSelect(nodeProperties);
                ptbreference.TextblockReferenceGid = readGid(nodeProperties);
                ptbreference.TextblockReferenceId = readId(nodeProperties);
                ptbreference.TextblockReferencePath = readPath(nodeProperties);
                ptbreference.TBID = readItemID(nodeProperties);
                ptbreference.Rich = readRich(nodeProperties);
                ptbreference.AnswerField = readAnswerField(nodeProperties);
                ptbreference.AnswerFieldId = getFieldId(ptbreference.AnswerField);
            }
            readConditions(pNode, ptbreference);
            
            pElement.appendChild(ptbreference);
            return true;
        }

        /// <summary>
        /// read a repeating group element
        /// </summary>
        /// <param name="pNode">the reference to listnode node in the XML file</param>
        /// <param name="pElement">the reference to the parent of the repeating group</param>
        private bool readRepeatingGroupNode(XmlNode pNode, ElementBase pElement)
        {
            // The element type must be list and its properties must name the data input member; a
            // missing properties element or member attribute throws and, like any other exception
            // here, gives false.
            try
            {
                ElementRepeatingGrp repeatingGroup = null;
                if (pNode.Attributes["" + TYPE].Value.Equals(LIST))
                {
                    XmlNode nodeProperties = pNode.SelectSingleNode(PROPERTIES);
                    string pDataInputPath = "";
                    XmlAttribute myDataInputPathAttr = (XmlAttribute)nodeProperties.Attributes[PROPERTY_DATAINPUT_PATH];
                    if (myDataInputPathAttr != null)
                    {
                        pDataInputPath = myDataInputPathAttr.Value;
                    }
                    string dataInputId = "";
                    XmlAttribute myDataInputIdAttr = (XmlAttribute)nodeProperties.Attributes[PROPERTY_DATAINPUT_ID];
                    if (myDataInputIdAttr != null)
                    {
                        dataInputId = myDataInputIdAttr.Value;
                    }
                    string pDIType = "0";
                    XmlAttribute myDataInputTypeAttr = (XmlAttribute)nodeProperties.Attributes[PROPERTY_DATAINPUT_DITYPE];
                    if (myDataInputTypeAttr != null)
                    {
                        pDIType = myDataInputTypeAttr.Value;
                    }

                    // The arguments are the member name, path, data input id and ditype; a missing
                    // ditype attribute gives 0.
                    repeatingGroup = new ElementRepeatingGrp(nodeProperties.Attributes[PROPERTY_DATAINPUT_MEMBER].Value,
                        pDataInputPath, dataInputId, (ElementRepeatingGrp.ditype) Convert.ToInt32(pDIType));
                    string defaultFieldSetName = pNode.Attributes["name"].Value;
                    XmlAttribute fieldSet = (XmlAttribute)nodeProperties.Attributes[PROPERTY_DATAINPUT_FIELDSETTYPE];
                    XmlAttribute nodeDisplayName = (XmlAttribute)pNode.Attributes[NAME_DISPLAY];
                    if (fieldSet != null)
                    {
                        // The element name is walked from the root without its last part, so
                        // Contract.Persons follows Contract, and the reached structure's MyImport
                        // value is appended to the fieldset type.
                        string myid = GetIdDsFromRoot(defaultFieldSetName, 1, false);
                        string mystring = string.Empty;
                        if (myid != null)
                        {
                            mystring = findDataInputStructureWithID(myid).MyImport;
                        }
                        repeatingGroup.DataInputDefinedAs = fieldSet.Value + mystring;
                    }
                    if (nodeDisplayName != null)
                    {
                        repeatingGroup.DataInputDisplayName = nodeDisplayName.Value;
                    }
                    // The group is appended before its children are read, so a failure while
                    // reading children leaves a partly filled group in the parent.
                    pElement.appendChild(repeatingGroup);
                    return readChildElements(pNode, repeatingGroup);   
                }
            }
            catch (Exception)
            {
            }
            return false;
        }


        /// <summary>
        /// read a view element
        /// </summary>
        /// <param name="pNode">the reference to view node in the XML file</param>
        /// <param name="pElement">the reference to the parent of the view</param>
        private bool readViewNode(XmlNode pNode, ElementBase pElement)
        {
            // Mandatory is set to false for views that have properties; the criterium only decides
            // DefaultSelect.
            if ((pNode == null) || (pElement == null))
            {
                return false;
            }
            ElementView pview = new ElementView(string.Empty);
            XmlAttribute myname = (XmlAttribute)pNode.Attributes["" + NAME];
            if (myname != null)
            {
                pview.ViewTitle = myname.Value;
            }
            pview.Editable = readEditable(pNode);
            XmlNode nodeProperties = pNode.SelectSingleNode(PROPERTIES);
            if (nodeProperties != null)
            {
                pview.Mandatory = false;
                pview.DefaultSelect = readDefaultSelect(nodeProperties);
                pview.ViewGid = readGid(nodeProperties);
                pview.ViewId = readId(nodeProperties);
                pview.ViewPath = readPath(nodeProperties);
                pview.VID = readItemID(nodeProperties);
                pview.Filter = readFilter(nodeProperties);
            }
            readConditions(pNode, pview);
            pElement.appendChild(pview);
            return true;
        }

        /// <summary>
        /// Searches the tree depth-first for the node of type findtype (rich textblocks count as
        /// textblocks) that best matches name, path and id, comparing name and path ignoring case
        /// and id exactly. It returns the best code, with foundItem set to that node's tag.
        /// foundresult is the best code the caller has found so far, and only a strictly higher
        /// code replaces it.
        /// </summary>
        private int findInCollection(SelectionObject.SelectionTypes findtype, string pName, string pId, string pPath,
            TreeNodeCollection pCollection, ref SelectionObject foundItem, int foundresult) 
        {
            int result = foundresult;
            // An empty search name counts as a full match and leaves foundItem unchanged.
            if (pName.Equals(string.Empty))
            {
                result = EQUALMATCH;
            }
            if (!pName.Equals(string.Empty) && (pCollection != null))
            {
                foreach (TreeNode node in pCollection)
                {
                    int found = NOMATCH;

                    if (node.Tag != null)
                    {
                        SelectionObject nodeSelection = node.Tag as SelectionObject;
                        SelectionObject.SelectionTypes tmpselectiontype = nodeSelection.SelectionType;
                                  
                        if (tmpselectiontype == SelectionObject.SelectionTypes.TEXTBLOCK_RICH) 
                        {
                            tmpselectiontype = SelectionObject.SelectionTypes.TEXTBLOCK;

                        }

                        if (tmpselectiontype == findtype)
                        {
                            if ((!string.IsNullOrEmpty(pName)) && (nodeSelection.Name.Equals(pName, StringComparison.OrdinalIgnoreCase)))
                            {
                                found += EQUALNAME;
                            }
                            // In the new versioning, the path is relative to the folder (TB and Fset) or to the root (all others)
                            if (nodeSelection.Path.Equals(pPath, StringComparison.OrdinalIgnoreCase))
                            {
                                found += EQUALPATH;
                            }
                            // The id counts only when one is given, so an empty id does not add
                            // the 1 flag.
                            if ((!string.IsNullOrEmpty(pId)) && (nodeSelection.Id.Equals(pId)))
                            {
                                found++;
                            }
                        }
                    }
                    // Codes 0 and 2 are ignored, so a node matching only by path is taken neither
                    // as result nor as suggestion.
                    switch (found)
                    {
                        case NOMATCH:
                        case EQUALPATH:
                            break;
                        default:
                            // Only a strictly higher code replaces the stored one, so among equal
                            // scores the first node in depth-first order is kept.
                            if (found > result)
                            {
                                result = found;
                                if ((node.Tag != null) && (node.Tag is SelectionObject))
                                {
                                    foundItem = node.Tag as SelectionObject;
                                } 
                            }
                            break;
                    }
                    // Children are searched unless this node already matched fully or by name and
                    // path, and the recursive call starts from the current best code, so it only
                    // reports improvements.
                    if ((found != EQUALMATCH) && (found != EQUALNAMEPATH) && (node.Nodes != null))
                    {
                        SelectionObject foundSub = new SelectionObject(SelectionObject.SelectionTypes.NOSELECTIONTYPE,
                            "", "", "", "");
                        found = findInCollection(findtype, pName, pId, pPath, node.Nodes, ref foundSub, result);
                        if (found != NOMATCH)
                        {
                            if (found > result)
                            {
                                result = found;
                                foundItem = foundSub;
                            }
                        }
                    }
                    // A full match or a name-and-path match ends the search at once, so later
                    // siblings are not looked at.
                    if ((result == EQUALMATCH) || (result == EQUALNAMEPATH))
                    {
                        return result;
                    }
                }
            }
            return result;
        }



        /// <summary>
        /// Computes the higher hvnumber
        /// </summary>
        /// <param name="hvnumber"></param>
        /// <param name="new_hvnumber"></param>
        /// <returns></returns>
        private int setmaxhvnumber(int hvnumber, int new_hvnumber)
        {
            // Returns the larger of the two numbers.
            if (hvnumber > new_hvnumber)
            {
                new_hvnumber = hvnumber;
            }
            return new_hvnumber;
        }

        /// <summary>
        /// Recursive search on children going down
        /// </summary>
        /// <param name="element"></param>
        /// <param name="lastvnumber"></param>
        /// <returns></returns>
        private int determineChildrenVersionNumber(ElementBase element, int lastvnumber)
        {
            // Raises lastvnumber to the lowest minor version that supports every feature found in
            // the subtree: 2 for an optional section or textblock outside a group and for any
            // view, 3 for conditions, 4 for a question text or a group with MinItems 1, 6 for more
            // than one condition, 7 for a textblock that is both rich and editable, and 8 for a
            // view with a filter. An exception is shown to the user, and the value reached so far
            // is returned.
            int result = lastvnumber;
            try
            {
                if (element.Children != null)
                {
                    foreach (ElementBase child in element.Children)
                    {
                        if (child is ElementGroup)
                        {
                            if (!(child as ElementGroup).QuestionText.Equals(string.Empty))
                            {
                                result = setmaxhvnumber(result, 4);
                            }
                            if ((child as ElementGroup).MinItems == 1)
                            {
                                result = setmaxhvnumber(result, 4);
                            }
                            if (((ElementGroup)(child as ElementGroup)).UseCondition)
                            {
                                result = setmaxhvnumber(result, 3);
                                if (((ElementGroup)(child as ElementGroup)).ConditionList.Count > 1)
                                {
                                    result = setmaxhvnumber(result, 6);
                                }

                            }
                        }
                        else if (child is ElementSection)
                        {
                            // An optional section directly inside a group needs no newer version,
                            // while one outside a group needs minor version 2.
                            if (!(child as ElementSection).Mandatory
                                && !(child.Parent is ElementGroup))
                            {
                                result = setmaxhvnumber(result, 2);
                            }
                            if (!(child as ElementSection).QuestionText.Equals(string.Empty))
                            {
                                result = setmaxhvnumber(result, 4);
                            }
                            if (((ElementSection)(child as ElementSection)).UseCondition)
                            {
                                result = setmaxhvnumber(result, 3);
                                if (((ElementSection)(child as ElementSection)).ConditionList.Count > 1)
                                {
                                    result = setmaxhvnumber(result, 6);
                                }
                            }
                        }
                        else if (child is ElementTBReference)
                        {
                            ElementTBReference childelem = child as ElementTBReference;
                            if (!childelem.Mandatory
                                && !(childelem.Parent is ElementGroup))
                            {
                                result = setmaxhvnumber(result, 2);
                            }
                            if (!childelem.QuestionText.Equals(string.Empty))
                            {
                                result = setmaxhvnumber(result, 4);
                            }
                            if (((ElementBase)childelem).UseCondition)
                            {
                                result = setmaxhvnumber(result, 3);
                                if (((ElementBase)childelem).ConditionList.Count > 1)
                                {
                                    result = setmaxhvnumber(result, 6);
                                }
                            }
                            if ((childelem).Rich && (childelem).Editable)
                            {
                                result = setmaxhvnumber(result, 7);
                            }
                        }
                        else if (child is ElementView)
                        {
                            result = setmaxhvnumber(result, 2);
                            if (((ElementBase)(child as ElementView)).UseCondition)
                            {
                                result = setmaxhvnumber(result, 3);
                                if (((ElementBase)(child as ElementView)).ConditionList.Count > 1)
                                {
                                    result = setmaxhvnumber(result, 6);
                                }

                            }
                            if (! string.IsNullOrEmpty((child as ElementView).Filter))
                            {
                                result = setmaxhvnumber(result, 8);
                            }
   
                        }
                        // The recursion starts from the current value, so the result cannot drop
                        // below what was already found.
                        result = setmaxhvnumber(result, determineChildrenVersionNumber(child, result));
                    }
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, C_PRODUCTDEFINITION_EDITOR);
            }
            return result;
        }

        /// <summary>
        /// The version number is of the form 1.8 or another. 
        /// Determine in this method the lowest version number that supports
        /// all features used by the product definition.
        /// </summary>
        /// <param name="element"></param>
        /// <returns></returns>
        private string determineVersionNumber(ElementProductDefinition element)
        {
            // Computes the minor version from the features and puts the major part of
            // VERSION_NUMBER in front, and a named data input raises the minor version to at least
            // 5. For a section with two conditions and no data input, the minor is 6 and the
            // result 1.6. Every result lies between 1.1 and 1.8, which validateVersion accepts
            // when the file is read again. On an exception, VERSION_NUMBER itself is used.
            string result;
            try
            {
                string VersionData = VERSION_NUMBER;
                string[] versionNames = VersionData.Split('.');
                int versionNumber = 1;
                versionNumber = determineChildrenVersionNumber(element, versionNumber);
                if ((element.DataInputName != string.Empty)
                    && (versionNumber < 5))
                {
                    versionNumber = 5;
                }
                if (versionNames.Length == 2)
                {
                    result = versionNames[0] + "." + versionNumber.ToString();
                }
                else
                {
                    result = "1." + versionNumber.ToString();
                }
            }
            catch (Exception)
            {
                result = VERSION_NUMBER;
            }
            return result;
        }
        #endregion
        #region Dispose
        /// <summary>
        /// Only clears the stored document version; the dictionaries and the callback object stay
        /// as they are.
        /// </summary>
        public void Dispose()
        {
            myCurrentXMLVersion = null;
        }
        #endregion
    }
}
