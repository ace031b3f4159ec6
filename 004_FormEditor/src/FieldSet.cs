/*
 * Plain data holders: a named, described FieldSet belonging to a project, holding an array of
 * Field entries with their own ids and descriptions.
 */
namespace FormEditor
{
    public class FieldSet
    {
        public uint Id { get; set; }
        public string Name { get; set; }
        public string Project { get; set; }
        public string Description { get; set; }
        public Field[] Fields { get; set; }
    }

    public class Field
    {
        public uint Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
