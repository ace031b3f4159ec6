/*
 * Holds a form's id, XML bytes, name and revision; the constructor sets them, and CreateForm reads
 * them for the editor.
 */
namespace FormEditor
{
    public class FormInfo
    {
        public FormInfo(uint id, byte[] xml, string name, string revision) {
            Id = id;
            Xml = xml;
            Name = name;
            Revision = revision;
        }

        public uint Id { get; private set; }
        public byte[] Xml { get; private set; }
        public string Name { get; private set; }
        public string Revision { get; private set; }
    }

}
