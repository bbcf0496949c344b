/*
 * Pre- and post-handling hooks for the same four server responses as the special handler contract,
 * one pair per response type.
 */
#region Project Specific Namespaces

using PQProFramework.Communication.Responses.Special;

#endregion

namespace PQProFramework.Communication
{
   public interface IPreAndPostMessageHandlerSpecial
   {
      void PreHandleMessage(ServerDiscoverResponse message);
      void PreHandleMessage(ServerAskResponse message);
      void PreHandleMessage(ServerConnectResponse message);
      void PreHandleMessage(ServerDisconnectResponse message);

      void PostHandleMessage(ServerDiscoverResponse message);
      void PostHandleMessage(ServerAskResponse message);
      void PostHandleMessage(ServerConnectResponse message);
      void PostHandleMessage(ServerDisconnectResponse message);
   }
}
