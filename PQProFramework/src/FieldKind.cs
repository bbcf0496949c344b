/*
 * Classifies a field as a primitive, an enumeration or a complex value.
 */
namespace PQProFramework
{
	namespace Helpers
	{
		public enum FieldKind
		{
			Primitive,
			Enumeration,
			Complex
		}
	}
}
