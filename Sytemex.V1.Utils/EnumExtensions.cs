using System;
using System.Reflection;

namespace Sytemex.V1.Utils
{
    /// <summary>
    /// Библиотека расширений для Enum
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// Получение значения атрибута <see cref="Sytemex.V1.Utils.TitleAttribute"/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>Строка со значением атрибута или, если его нет, имя значения перечисления</returns>
        public static string GetEnumName(this Enum obj)
        {
            // Enum.GetName returns null for a value with no named member (for example, combined
            // flags), and GetField(null) then throws ArgumentNullException.
            var attrib = obj.GetType().GetField(Enum.GetName(obj.GetType(), obj)).GetAttributeOrDefault<TitleAttribute>();

            // Without a TitleAttribute the member name is returned, so the result is never null
            // for a named value.
            if (attrib == null) return Enum.GetName(obj.GetType(), obj);

            return attrib.Title;
        }

        /// <summary>
        /// Возвращает значение атрибута AdditionalTitle у <see cref="Sytemex.V1.Utils.TitleAttribute"/>
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetAdditionalEnumName(this Enum obj)
        {
            var attrib = obj.GetType().GetField(Enum.GetName(obj.GetType(), obj)).GetAttributeOrDefault<TitleAttribute>();

            // Falls back to the member name only when the attribute is missing; if the attribute
            // is present, AdditionalTitle is returned even when it is null.
            if (attrib == null) return Enum.GetName(obj.GetType(), obj);

            return attrib.AdditionalTitle;
        }

        /// <summary>
        /// Возвращает исходное имя значения перечисления
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string GetEnumOriginalName(this Enum obj)
        {
            return Enum.GetName(obj.GetType(), obj);
        }
    }
}
