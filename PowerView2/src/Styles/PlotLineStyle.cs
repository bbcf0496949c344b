/*
 * Wraps each ProEssentials LineType used for plot lines in a named object, and the class creates
 * only the four instances held in Styles. Because the constructor is private, callers turn a
 * LineType back into its instance with FindStyle. Name is the single key for Equals, GetHashCode
 * and ToString, so the text shown for a style is also its identity.
 */
using System;
using System.ComponentModel;

using Gigasoft.ProEssentials.Enums;

namespace PowerView2.Styles
{
    [Serializable, TypeConverter(typeof(PlotLineStyleConverter))]
    public class PlotLineStyle
    {
        public const string SolidName = "Solid";
        public const string SolidThickName = "Solid Thick";
        public const string DashName = "Dash";
        public const string DashThickName = "Dash Thick";

        public static readonly PlotLineStyle Solid = new PlotLineStyle(SolidName, LineType.Solid);
        public static readonly PlotLineStyle SolidThick = new PlotLineStyle(SolidThickName, LineType.SolidThick);
        public static readonly PlotLineStyle Dash = new PlotLineStyle(DashName, LineType.Dash);
        public static readonly PlotLineStyle DashThick = new PlotLineStyle(DashThickName, LineType.DashThick);
        /// <summary>
        /// Search order for FindStyle, which returns null for a LineType outside these four; for
        /// example, FindStyle(LineType.DashThick) gives the instance named "Dash Thick".
        /// </summary>
        public static readonly PlotLineStyle[] Styles = new PlotLineStyle[] { Solid, SolidThick, Dash, DashThick };

        private readonly string _Name;
        private readonly LineType _Value;

        public string Name { get { return _Name; } }
        public LineType Value { get { return _Value; } }

        PlotLineStyle(string TheName, LineType TheValue)
        {
            _Name = TheName;
            _Value = TheValue;
        }

        public static PlotLineStyle FindStyle(LineType TheValue)
        {
            return Array.Find(Styles, (PlotLineStyle Style) =>
            {
                return Style.Value == TheValue;
            });
        }

        /// <summary>
        /// Matches on Name alone, so two instances with equal names are equal even if their Value
        /// differs; a null or foreign object yields false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            PlotLineStyle Style = obj as PlotLineStyle;
            bool Same = false;

            if (Style != null)
            {
                Same = Name == Style.Name;
            }

            return Same;
        }

        public override int GetHashCode()
        {
            // Stays consistent with Equals because both rest on Name.
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Object.Equals handles nulls before calling Equals: null == null is true, and null
        /// against an instance is false without throwing.
        /// </summary>
        public static bool operator ==(PlotLineStyle L, PlotLineStyle R)
        {
            return Object.Equals(L, R);
        }

        public static bool operator !=(PlotLineStyle L, PlotLineStyle R)
        {
            return !(L == R);
        }
    }
}
