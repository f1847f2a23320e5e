using System;
using System.Reflection;

namespace Sytemex.V1.Utils
{
    /// <summary>
    /// Расширения атрибутов
    /// </summary>
    public static class AttributeExtensions
    {
        /// <summary>
        /// Возвращает атрибут с заданным типом
        /// </summary>
        /// <typeparam name="T">Тип атрибута</typeparam>
        /// <param name="type">Тип на котором необходимо исполнить</param>
        /// <param name="inherit">true to search this member's inheritance chain to find the attributes; otherwise, false.</param>
        /// <returns></returns>
        public static T GetAttributeOrDefault<T>(this Type type, bool inherit) where T : Attribute
        {
            // GetCustomAttributes returns an empty array, not null, when nothing matches, so the
            // length check below is enough.
            var attributes = type.GetCustomAttributes(typeof(T), inherit);

            // No matching attribute yields null, since T is constrained to a reference type.
            if (attributes.Length == 0)
            {
                return default(T);
            }

            // With several matches (AllowMultiple), only the first is returned; the order is
            // whatever reflection reports.
            return attributes[0] as T;
        }

        /// <summary>
        /// Возвращает атрибут с заданным типом
        /// </summary>
        /// <typeparam name="T">Тип атрибута</typeparam>
        /// <param name="type">Тип на котором необходимо исполнить</param>
        /// <returns></returns>
        /// <remarks>Подразумевает inherit=true</remarks>
        public static T GetAttributeOrDefault<T>(this Type type) where T : Attribute
        {
            // Defaults to inherit=true, so a marker on a base type is found on a derived type.
            return GetAttributeOrDefault<T>(type, true);
        }

        /// <summary>
        /// Возвращает атрибут с заданным типом
        /// </summary>
        /// <typeparam name="T">Тип атрибута</typeparam>
        /// <param name="mi">Любой член класса</param>
        /// <param name="inherit">true to search this member's inheritance chain to find the attributes; otherwise, false.</param>
        /// <returns></returns>
        public static T GetAttributeOrDefault<T>(this MemberInfo mi, bool inherit) where T : Attribute
        {
            // For properties and events, MemberInfo.GetCustomAttributes ignores inherit; use
            // Attribute.GetCustomAttribute for those when inheritance matters.
            var attributes = mi.GetCustomAttributes(typeof(T), inherit);

            if (attributes.Length == 0)
            {
                return default(T);
            }

            return attributes[0] as T;
        }

        /// <summary>
        /// Возвращает атрибут с заданным типом
        /// </summary>
        /// <typeparam name="T">Тип атрибута</typeparam>
        /// <param name="mi">Любой член класса</param>
        /// <returns></returns>
        /// <remarks>Подразумевает inherit=true</remarks>
        public static T GetAttributeOrDefault<T>(this MemberInfo mi) where T : Attribute
        {
            // Same default as the Type overload: inherit=true.
            return GetAttributeOrDefault<T>(mi, true);
        }
    }
}
