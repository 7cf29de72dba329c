/*
 * Reflection helpers for enum values: the member's name and an attribute placed on that member.
 */
using System;

namespace DXFCK.Util
{
    /// <summary>
    /// 列挙値の拡張メソッド
    /// </summary>
    public static class EnumExtensions
    {
        /// <summary>
        /// 列挙値のメンバー名
        /// </summary>
        public static string ToName(this Enum value)
        {
            return Enum.GetName(value.GetType(), value);
        }

        /// <summary>
        /// 列挙値のメンバーに付いた属性T、なければnull
        /// </summary>
        public static T GetAttribute<T>(this Enum value) where T : Attribute
        {
            // An undefined value or combined flags match no field, so null comes back instead of
            // an exception.
            var field = value.GetType().GetField(value.ToString());
            return field == null ? null : (T)Attribute.GetCustomAttribute(field, typeof(T));
        }
    }
}
