/*
 * A dataless response fixed to MainPanel mode and command type NONE; it adds no fields and
 * overrides no handler methods.
 */
using PQProFramework.Communication.Commands.Base;
using PQProFramework.Communication.Responses.Base;

namespace PQProFramework.Communication.Responses.Common
{
    public class StopCommandResponse : CommandResponse
    {
        #region Constructor

        public StopCommandResponse()
            : base(Mode.MainPanel,CommandType.NONE, null,false)
        {

        }
        #endregion
    }
}
