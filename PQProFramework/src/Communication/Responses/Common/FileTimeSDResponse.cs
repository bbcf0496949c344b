/*
 * Parses SD-card file replies in two shapes: a leading reply whose whole packet is read as a count
 * struct, and data replies whose packet header is trimmed before the rest is read as a data or
 * names struct. The time and query commands both follow this split, and only the count-carrying
 * classes take part in handler dispatch. Both parsing steps use the byte order of the Main
 * real-time data application setting.
 */
using PQProFramework.Communication.Commands;
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Data.ResponseStructs.Common;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Helpers;

namespace PQProFramework.Communication.Responses.Common
{
    /// <summary>
    ///  Response packets for <see cref="Command"/> type FILE_TIME_SD.
    /// </summary>
    public class FileTimeSDResponse : CommandResponse
    {
        #region Constructor

        public FileTimeSDResponse(Mode mode, byte[] data)
            : base(mode, CommandType.FILE_TIME_SD, data, true)
        {
            // The count struct is read from the untrimmed packet, so its layout starts at byte 0,
            // header included, unlike the data structs below.
            CountStruct = EndianConverter.BytesToStruct<FileTimeSDResponseCountStruct>(data, RealTimeDataApplication.Main);
        }
        #endregion

        #region Public Fields
        public FileTimeSDResponseCountStruct CountStruct;
        public FileTimeSDResponseDataStruct DataStruct;
        #endregion

        #region Base Class Overriding Methods

        /// <summary>
        /// Each Accept method hands this object to the handler overload for its own type; the data
        /// reply classes in this file override none of them.
        /// </summary>
        public override void AcceptPre(IPreAndPostMessageHandler handler)
        {
            handler.PreHandleMessage(this);
        }

        public override void Accept(IMessageHandler handler)
        {
            handler.HandleMessage(this);
        }

        public override void AcceptPost(IPreAndPostMessageHandler handler)
        {
            handler.PostHandleMessage(this);
        }

        #endregion
    }

    /// <summary>
    /// Response for File Time SD Data. CommandType=FILE_TIME_SD
    /// </summary>
    public class FileTimeSDDataResponse : CommandResponse
    {
        #region Constructor

        /// <summary>
        /// Passes false to the base where the count reply passes true, and overrides none of the
        /// Accept methods.
        /// </summary>
        public FileTimeSDDataResponse(Mode mode, byte[] data)
            : base(mode, CommandType.FILE_TIME_SD, data, false)
        {
           // TrimPacketHeader removes the leading packet header so that
           // FileTimeSDResponseDataStruct maps onto the payload alone.
           DataStruct = EndianConverter.BytesToStruct<FileTimeSDResponseDataStruct>(MessageHelper.TrimPacketHeader(data),RealTimeDataApplication.Main);
        }
        #endregion

        #region Public Fields
        public FileTimeSDResponseDataStruct DataStruct;
        #endregion
    }

    /// <summary>
    ///  Response packets for <see cref="Command"/> type FILE_QUERY_SD.
    /// </summary>
    public class FileQuerySDResponse : CommandResponse
    {
        #region Constructor

        public FileQuerySDResponse(Mode mode, byte[] data)
            : base(mode, CommandType.FILE_QUERY_SD, data, true)
        {
            // Same pattern as the time reply: the whole packet, header included, is read as the
            // count struct.
            CountStruct = EndianConverter.BytesToStruct<FileQuerySDResponseCountStruct>(data, RealTimeDataApplication.Main);
        }
        #endregion

        #region Public Fields
        public FileQuerySDResponseCountStruct CountStruct;
        public FileQuerySDResponseNamesStruct NamesStruct;
        #endregion

        #region Base Class Overriding Methods

        public override void AcceptPre(IPreAndPostMessageHandler handler)
        {
            handler.PreHandleMessage(this);
        }

        public override void Accept(IMessageHandler handler)
        {
            handler.HandleMessage(this);
        }

        public override void AcceptPost(IPreAndPostMessageHandler handler)
        {
            handler.PostHandleMessage(this);
        }

        #endregion
    }

    /// <summary>
    /// Response for ALL Name Data. CommandType=FILE_QUERY_SD
    /// </summary>
    public class FileQuerySDNamesResponse : CommandResponse
    {
        #region Constructor

        /// <summary>
        /// Pairs with FileQuerySDResponse as FileTimeSDDataResponse pairs with FileTimeSDResponse:
        /// false to the base and no handler dispatch.
        /// </summary>
        public FileQuerySDNamesResponse(Mode mode, byte[] data)
            : base(mode, CommandType.FILE_QUERY_SD, data, false)
        {
            // The header is trimmed first, then the payload is read as the names struct in the
            // Main application's byte order.
            NamesStruct = EndianConverter.BytesToStruct<FileQuerySDResponseNamesStruct>(MessageHelper.TrimPacketHeader(data), RealTimeDataApplication.Main);
        }
        #endregion

        #region Public Fields
        public FileQuerySDResponseNamesStruct NamesStruct;
        #endregion
    }
}
