/*
 * Extends the common handler contract with thirteen TSQ response overloads, so an implementer
 * handles both sets. These cover header read and write, real-time data and waveform, spike,
 * voltage and inrush events and their header lists, and file headers and file data.
 */
#region Project Specific Namespaces

using PQProFramework.Communication.Responses.TSQ;

#endregion

namespace PQProFramework.Communication
{
   public interface IMessageHandlerTSQ : IMessageHandler
   {
      void HandleMessage(HeaderReadResponseTSQ message);
      void HandleMessage(HeaderWriteResponseTSQ message);
      void HandleMessage(RealTimeDataResponseTSQ message);
      void HandleMessage(ReadEventSpikeResponseTSQ message);
      void HandleMessage(ReadEventVoltageResponseTSQ message);
      void HandleMessage(ReadEventInrushResponseTSQ message);
      void HandleMessage(ReadFileHeaderResponseTSQ message);
      void HandleMessage(RealWaveFormResponseTSQ message);
      void HandleMessage(FileDataReadResponseTSQ message);
      void HandleMessage(FileRMSDataReadResponseTSQ message);
      void HandleMessage(ReadEventSpikeHeadersResponseTSQ message);
      void HandleMessage(ReadEventVoltageHeadersResponseTSQ message);
      void HandleMessage(ReadEventInrushHeadersResponseTSQ message);
   }
}
