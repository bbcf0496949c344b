/*
 * Reflection helpers for enums: one returns a value's Description text, the other returns an enum
 * type's values.
 */
using System;
using System.Linq;

namespace PowerView2.Helpers
{
    public static class EnumHelper
    {
        public static string GetShortFormString(CODE_SHORT_FORM value)
        {
            // Finds the field named after the value and reads its DescriptionAttribute. With no
            // attribute, the enum name itself is returned.
            System.ComponentModel.DescriptionAttribute[] attributes = (System.ComponentModel.DescriptionAttribute[])value.GetType().GetField(value.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : value.ToString();
        }

        public static T[] GetEnumValues<T>() where T : struct, IConvertible
        {
            // The struct and IConvertible constraints still admit types such as int, so this
            // runtime check rejects them.
            if (!typeof(T).IsEnum)
            {
                throw new Exception("T must be an enum type");
            }

            // Each value once: other names of one value (Channel.V1 for Ch1) would repeat it.
            return ((T[])Enum.GetValues(typeof(T))).Distinct().ToArray();
        }
    }
}
