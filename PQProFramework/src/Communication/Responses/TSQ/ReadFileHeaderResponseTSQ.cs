/*
 * Models TSQ file-header reads as a leading reply plus separate data replies for the first three
 * headers and for header 4. Each data reply trims the packet header and converts the payload in
 * the Main application's byte order, and header 4 chooses between an old and a current layout by
 * inspecting the raw packet. Only the leading reply dispatches to TSQ handlers.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;
using PQProFramework.Data.HeaderStructs.TSQ;
using PQProFramework.Helpers;
using PQProFramework.Data.Info.TSQ;

namespace PQProFramework.Communication.Responses.TSQ
{
    public class ReadFileHeaderResponseTSQ:CommandResponseTSQ
    {
        #region Constructor

        public ReadFileHeaderResponseTSQ(Mode mode, byte[] data)
            : base(mode, CommandType.READ_FILE_HEADER, data, true)
        {

        }
        #endregion

        #region Public         Fields

        public FirstThreeHeadersStructTSQ H123Struct;
        
        public Header4StructTSQ H4Struct;


        #endregion

        #region Base Class Overriding Methods

        /// <summary>
        /// Each Accept method hands this object to the TSQ handler overload for its exact type; the
        /// two data reply classes below override none of them.
        /// </summary>
        public override void AcceptPre(IPreAndPostMessageHandlerTSQ handler)
        {
            handler.PreHandleMessage(this);
        }

        public override void Accept(IMessageHandlerTSQ handler)
        {
            handler.HandleMessage(this);
        }

        public override void AcceptPost(IPreAndPostMessageHandlerTSQ handler)
        {
            handler.PostHandleMessage(this);
        }

        #endregion
    }

    public class ReadFileHeader123ResponseTSQ : CommandResponseTSQ
    {
        #region Constructor

        public ReadFileHeader123ResponseTSQ(Mode mode, byte[] data)
            : base(mode, CommandType.READ_FILE_HEADER, data,false)
        {
            // All three headers come from one packet, whose payload after the header must follow
            // FirstThreeHeadersStructTSQ's layout.
            H123Struct = EndianConverter.BytesToStruct<FirstThreeHeadersStructTSQ>(MessageHelper.TrimPacketHeader(data), RealTimeDataApplication.Main);
        }

        #endregion

        #region Public Fields
        
        public FirstThreeHeadersStructTSQ H123Struct;
        
        #endregion
    }

    public class ReadFileHeader4ResponseTSQ : CommandResponseTSQ
    {
        #region Constructor

        public ReadFileHeader4ResponseTSQ(Mode mode, byte[] data)
            : base(mode, CommandType.READ_FILE_HEADER, data,false)
        {
            // IsUsingOLDHeader gets the untrimmed packet. For the old layout only the nested OLDH4
            // member is assigned and the other members of H4Struct are left untouched; otherwise
            // the whole struct is replaced.
            if(HeadersInfoTSQ.IsUsingOLDHeader(data)==true)
            {
                H4Struct.OLDH4 = EndianConverter.BytesToStruct<OLDHeader4StructTSQ>(MessageHelper.TrimPacketHeader(data), RealTimeDataApplication.Main);
            }
            else 
            {
                H4Struct = EndianConverter.BytesToStruct<Header4StructTSQ>(MessageHelper.TrimPacketHeader(data), RealTimeDataApplication.Main);
            }
        }

        #endregion

        
        #region Public Fields

        public Header4StructTSQ H4Struct;

        #endregion
    }
    
}
