/*
 * Holds one product definition's id, object name, revision number and XML bytes. Each value is set
 * once in the constructor and cannot be changed from outside, because every setter is private.
 */
namespace ContentWizardEditorXBAP
{
    public class ProductDefinitionInfo
    {
        public ProductDefinitionInfo(uint productDefinitionId, string objectName, string revisionNr, byte[] productDefinitionXml)
        {
            ProductDefinitionId = productDefinitionId;
            ObjectName = objectName;
            RevisionNr = revisionNr;
            ProductDefinitionXml = productDefinitionXml;
        }

        public uint ProductDefinitionId { get; private set; }
        public string ObjectName { get; private set; }
        public string RevisionNr { get; private set; }
        public byte[] ProductDefinitionXml { get; private set; }
    }
}
