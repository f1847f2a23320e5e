namespace Sytemex.V1.Domain
{
    /// <summary>
    /// A language of the program: its names, its ISO code (Config.langISO) and its culture.
    /// </summary>
    public class LangKind
    {
        public string Name { get; private set; }
        public string NativeName { get; private set; }
        public string ISOCode { get; private set; }
        public string Culture { get; private set; }

        public LangKind(string name, string nativeName, string isoCode, string culture)
        {
            Name = name;
            NativeName = nativeName;
            ISOCode = isoCode;
            Culture = culture;
        }
    }
}
