/*
 * Handling overloads for the four server responses (discover, ask, connect and disconnect), kept
 * apart from the common and TSQ handler contracts.
 */
#region Project Specific Namespaces

using PQProFramework.Communication.Responses.Special;

#endregion

namespace PQProFramework.Communication
{
   public interface IMessageHandlerSpecial
   {
      void HandleMessage(ServerDiscoverResponse message);
      void HandleMessage(ServerAskResponse message);
      void HandleMessage(ServerConnectResponse message);
      void HandleMessage(ServerDisconnectResponse message);
   }
}
