/*
 * Wraps each ProEssentials GridStyle value in a named object, and the class itself creates only
 * the three instances listed in Styles. The constructor is private, so code holding an enum value
 * gets the matching instance back through FindStyle. Equality, hashing and ToString all go through
 * Name, so any two instances with the same name compare equal whatever their Value.
 */
using System;
using System.ComponentModel;

using Gigasoft.ProEssentials.Enums;

namespace PowerView2.Styles
{
    [Serializable, TypeConverter(typeof(GraphGridStyleConverter))]
    public class GraphGridStyle
    {
        public const string SolidName = "Solid";
        public const string DashName = "Dash";
        public const string DotName = "Dot";

        public static readonly GraphGridStyle Solid = new GraphGridStyle(SolidName, GridStyle.Solid);
        public static readonly GraphGridStyle Dash = new GraphGridStyle(DashName, GridStyle.Dash);
        public static readonly GraphGridStyle Dot = new GraphGridStyle(DotName, GridStyle.Dot);
        /// <summary>
        /// FindStyle searches this array in order and returns the first match, or null when no
        /// entry holds the value; for example, FindStyle(GridStyle.Dash) yields Dash.
        /// </summary>
        public static readonly GraphGridStyle[] Styles = new GraphGridStyle[] { Solid, Dash, Dot };

        private readonly string _Name;
        private readonly GridStyle _Value;

        public string Name { get { return _Name; } }
        public GridStyle Value { get { return _Value; } }

        GraphGridStyle(string TheName, GridStyle TheValue)
        {
            _Name = TheName;
            _Value = TheValue;
        }

        public static GraphGridStyle FindStyle(GridStyle TheValue)
        {
            return Array.Find(Styles, (GraphGridStyle Style) =>
            {
                return Style.Value == TheValue;
            });
        }

        /// <summary>
        /// Compares Name only, so Value is never consulted; null or an object of another type gives
        /// false.
        /// </summary>
        public override bool Equals(Object obj)
        {
            GraphGridStyle Style = obj as GraphGridStyle;
            bool Same = false;

            if (Style != null)
            {
                Same = Name == Style.Name;
            }

            return Same;
        }

        /// <summary>
        /// Hashes the same Name that Equals compares, so equal instances always share a hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Object.Equals treats two nulls as equal and one null as unequal before calling Equals,
        /// so comparing against null never throws.
        /// </summary>
        public static bool operator ==(GraphGridStyle L, GraphGridStyle R)
        {
            return Object.Equals(L, R);
        }

        public static bool operator !=(GraphGridStyle L, GraphGridStyle R)
        {
            return !(L == R);
        }
    }
}
