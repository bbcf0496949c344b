/*
 * Folds element hash codes as hash×29 + element, starting at 17; null elements throw.
 */
namespace PQProFramework.Generators
{
    public static class HashCodeGenerator
    {
        public static int Generate(params object[] TheElements)
        {
            int hashcode = 17;
            foreach (object e in TheElements)
                hashcode = hashcode * 29 + e.GetHashCode();
            return hashcode;
        }
    }
}
