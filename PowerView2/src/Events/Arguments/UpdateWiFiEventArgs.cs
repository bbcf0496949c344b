/*
 * Carries a set of WiFi settings to a handler: network name, password and type, a port and IP with
 * a gateway, and a separate user port and IP. Addresses are held as 32-bit unsigned integers and
 * ports as 16-bit ones. All values are fixed once constructed.
 */
using System;
using PowerView2.Records.EventRecords;
using PQProFramework.Data.WiFi;

namespace PowerView2.Events.Arguments
{
    public class UpdateWiFiEventArgs : EventArgs
    {
        public WiFiName Name { get; private set; }
        public WiFiPassword Password { get; private set; }
        public WiFiType.Identifier Type { get; private set; }
        public ushort Port { get; private set; }
        public uint IP { get; private set; }
        public uint Gateway { get; private set; }
        public ushort UserPort { get; private set; }
        public uint UserIP { get; private set; }

        public UpdateWiFiEventArgs(WiFiName TheName, WiFiPassword ThePassword, WiFiType.Identifier TheType, ushort ThePort, uint TheIP, uint TheGateway, ushort TheUserPort, uint TheUserIP)
        {
            Name     = TheName;
            Password = ThePassword;
            Type     = TheType;
            Port     = ThePort;
            IP       = TheIP;
            Gateway  = TheGateway;
            UserPort = TheUserPort;
            UserIP   = TheUserIP;
        }
    }
}
