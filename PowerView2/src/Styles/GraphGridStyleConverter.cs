/*
 * Lets a property grid or designer show a GraphGridStyle as its Name and turn a typed name back
 * into the matching entry of GraphGridStyle.Styles, so a parsed value is an existing entry of that
 * array, not a new object.
 */
using System;
using System.ComponentModel;
using System.Globalization;

namespace PowerView2.Styles
{
    /// <summary>
    /// Converts a GraphGridStyle to its name and back (the name of one of GraphGridStyle.Styles).
    /// </summary>
    public class GraphGridStyleConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string Name = value as string;
            if (Name != null)
            {
                // Exact, case-sensitive match on Name with the culture ignored; if names repeat
                // the first match wins, and an unknown name gives GraphGridStyle's default value
                // instead of an exception.
                return Array.Find(GraphGridStyle.Styles, (GraphGridStyle Style) => Style.Name == Name);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is GraphGridStyle)
            {
                return ((GraphGridStyle)value).Name;
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
