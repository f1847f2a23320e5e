/*
 * Holds the languages the program offers. At startup the list is searched by ISO code, and index 0
 * is the fallback, so whichever entry is added first (here English) is the default.
 */
using System.Collections.Generic;

namespace Sytemex.V1.Domain
{
    public static class LangList
    {
        public static List<LangKind> Languages;

        static LangList()
        {
            Languages = new List<LangKind>();
            Languages.Add(new LangKind("English", "English", "en", "en-US"));
            Languages.Add(new LangKind("Thai", "ไทย", "th", "th-TH"));
            Languages.Add(new LangKind("Vietnamese", "Tiếng Việt", "vi", "vi-VN"));
        }
    }
}
