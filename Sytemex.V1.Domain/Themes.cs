/*
 * A settable IThemes record that mirrors ThemeKind: the name, the resource dictionary name and the
 * image name.
 */
namespace Sytemex.V1.Domain
{
    public class Themes : IThemes
    {
        #region interface implementation: IThemes

        public string Name { get; set; }
        public string Path { get; set; }
        public string imName { get; set; }

        #endregion
    }
}
