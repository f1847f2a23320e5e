/*
 * A settable ILanguages record with the same four fields as LangKind, whose properties cannot be
 * changed after construction.
 */
namespace Sytemex.V1.Domain
{
    public class Languages : ILanguages
    {
        #region interface implementation: ILanguages

        public string Name { get; set; }
        public string NativeName { get; set; }
        public string ISOCode { get; set; }
        public string Culture { get; set; }

        #endregion
    }
}
