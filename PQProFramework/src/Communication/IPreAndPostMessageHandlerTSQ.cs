/*
 * Extends the common pre/post contract with one hook pair for each of the thirteen TSQ response
 * types in the TSQ handler contract. An implementer therefore supplies hooks for both the common
 * and the TSQ sets.
 */
#region Project Specific Namespaces

using PQProFramework.Communication.Responses.TSQ;

#endregion

namespace PQProFramework.Communication
{
   public interface IPreAndPostMessageHandlerTSQ : IPreAndPostMessageHandler
   {
      void PreHandleMessage(HeaderReadResponseTSQ message);
      void PreHandleMessage(HeaderWriteResponseTSQ message);
      void PreHandleMessage(RealTimeDataResponseTSQ message);
      void PreHandleMessage(ReadEventSpikeResponseTSQ message);
      void PreHandleMessage(ReadEventVoltageResponseTSQ message);
      void PreHandleMessage(ReadEventInrushResponseTSQ message);
      void PreHandleMessage(ReadFileHeaderResponseTSQ message);
      /// <summary>
      /// Here the file data reads come before RealWaveForm, the reverse of the TSQ handler
      /// contract. Declaration order has no effect on which overload is chosen.
      /// </summary>
      void PreHandleMessage(FileDataReadResponseTSQ message);
      void PreHandleMessage(FileRMSDataReadResponseTSQ message);
      void PreHandleMessage(RealWaveFormResponseTSQ message);
      void PreHandleMessage(ReadEventSpikeHeadersResponseTSQ message);
      void PreHandleMessage(ReadEventVoltageHeadersResponseTSQ message);
      void PreHandleMessage(ReadEventInrushHeadersResponseTSQ message);

      /// <summary>
      /// The Post overloads repeat the Pre list in the same order; both lists must keep the same
      /// thirteen types.
      /// </summary>
      void PostHandleMessage(HeaderReadResponseTSQ message);
      void PostHandleMessage(HeaderWriteResponseTSQ message);
      void PostHandleMessage(RealTimeDataResponseTSQ message);
      void PostHandleMessage(ReadEventSpikeResponseTSQ message);
      void PostHandleMessage(ReadEventVoltageResponseTSQ message);
      void PostHandleMessage(ReadEventInrushResponseTSQ message);
      void PostHandleMessage(ReadFileHeaderResponseTSQ message);
      void PostHandleMessage(FileDataReadResponseTSQ message);
      void PostHandleMessage(FileRMSDataReadResponseTSQ message);
      void PostHandleMessage(RealWaveFormResponseTSQ message);
      void PostHandleMessage(ReadEventSpikeHeadersResponseTSQ message);
      void PostHandleMessage(ReadEventVoltageHeadersResponseTSQ message);
      void PostHandleMessage(ReadEventInrushHeadersResponseTSQ message);
   }
}
