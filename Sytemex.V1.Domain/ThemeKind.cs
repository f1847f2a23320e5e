namespace Sytemex.V1.Domain
{
    /// <summary>
    /// A theme of the program: its name, the name of its resource dictionary and of its image.
    /// </summary>
    public class ThemeKind
    {
        public string Name { get; private set; }
        public string Path { get; private set; }
        public string imName { get; private set; }

        public ThemeKind(string name, string path, string imName)
        {
            Name = name;
            Path = path;
            this.imName = imName;
        }
    }
}
