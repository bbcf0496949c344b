/*
 * Treats two aliases as equal when their names match, ignoring address and port, and takes the
 * hash from the name alone.
 */
using System.Collections.Generic;

namespace PowerView2.Elements
{
    public class IPAliasEqualityComparer : IEqualityComparer<IPAlias>
    {
        public bool Equals(IPAlias x, IPAlias y)
        {
            return x.Name == y.Name;
        }

        public int GetHashCode(IPAlias obj)
        {
            return obj.Name.GetHashCode();
        }
    }
}
