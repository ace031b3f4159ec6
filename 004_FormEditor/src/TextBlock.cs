/*
 * Plain data for a text block: id, name, description and project.
 */
namespace FormEditor
{
    public class TextBlock
    {
        public uint Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Project { get; set; }
    }
}
