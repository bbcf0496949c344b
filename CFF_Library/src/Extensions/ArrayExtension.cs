/*
 * Returns a new array of Amount slots, each holding Element; zero gives an empty array.
 */
namespace CFF_Library.Extensions
{
    internal static class ArrayExtension
    {
        public static T[] Create<T>(T Element, int Amount)
        {
            T[] Array = new T[Amount];

            for (int I = 0; I < Array.Length; ++I)
            {
                Array[I] = Element;
            }

            return Array; 
        }
    }
}
