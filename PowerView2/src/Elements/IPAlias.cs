/*
 * Holds a network endpoint, an address and a port, under a display name; ToString returns only the
 * name, so anything that shows the object as a string shows the alias.
 */
using System.Net;

namespace PowerView2.Elements
{
    public class IPAlias
    {
        public string    Name    { get; private set; }
        public IPAddress Address { get; private set; }
        public int       Port    { get; private set; }

        public IPAlias(string TheName, IPAddress TheAddress, int ThePort)
        {
            Name    = TheName;
            Address = TheAddress;
            Port    = ThePort;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
