using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace PowerView2.Settings
{
    /// <summary>
    /// Lets a BinaryFormatter build only the types it was given, so a file that someone else
    /// supplied cannot make it create any other type. Arrays of them, and the List and Dictionary
    /// (with its pairs and the runtime's default key comparer) of them, bind as well, as do
    /// primitives and strings where they are the elements or arguments.
    /// </summary>
    public sealed class KnownTypesBinder : SerializationBinder
    {
        private readonly HashSet<Type> Types;

        public KnownTypesBinder(params Type[] TheTypes)
        {
            Types = new HashSet<Type>(TheTypes);
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type TheType = Type.GetType(typeName + ", " + assemblyName, false);

            if (TheType == null || !IsKnown(TheType))
            {
                throw new SerializationException(String.Format("The type '{0}' is not expected in this file.", typeName));
            }

            return TheType;
        }

        private bool IsKnown(Type TheType)
        {
            if (TheType.IsArray)
            {
                return IsKnown(TheType.GetElementType());
            }

            if (TheType.IsGenericType)
            {
                Type Definition = TheType.GetGenericTypeDefinition();
                Type[] Arguments = TheType.GetGenericArguments();
                bool IsCollection = Definition == typeof(List<>) || Definition == typeof(Dictionary<,>) || Definition == typeof(KeyValuePair<,>);
                // A Dictionary writes its comparer too, a class of the runtime's own that differs
                // between runtimes and key types.
                bool IsComparer = Arguments.Length == 1 && TheType.Assembly == typeof(Object).Assembly
                    && TheType.BaseType == typeof(EqualityComparer<>).MakeGenericType(Arguments);

                return (IsCollection || IsComparer) && Arguments.All(IsKnown);
            }

            return TheType.IsPrimitive || TheType == typeof(String) || Types.Contains(TheType);
        }
    }
}
