/*
 * An attribute for enum fields. It attaches a display title, fixed when the attribute is
 * constructed, and an optional second title that can be set by name.
 */
using System;

namespace Sytemex.V1.Utils
{
    /// <summary>
    /// Заголовок значения перечисления
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TitleAttribute : Attribute
    {
        public string Title { get; private set; }

        public string AdditionalTitle { get; set; }

        public TitleAttribute(string title)
        {
            Title = title;
        }
    }
}
