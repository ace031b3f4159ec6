/*
 * Plain data for a view: id, name, description, path, project and an array of text blocks.
 */
namespace FormEditor
{
    public class View
    {
        public uint Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Path { get; set; }
        public string Project { get; set; }
        public TextBlock[] TextBlocks { get; set; }
    }
}
