using PowerView2.Interfaces;

namespace PowerView2.Elements.PQS.Interface {

    /// <summary>
    /// Extra settings of one report data type (a record range, a cost option, a limit), kept in
    /// <see cref="Type.PQSDataType.Extra"/> and handed on in <see cref="QuantityUUID.Additional"/>.
    /// </summary>
    public interface IPQSExtra : IDeepCopyable<IPQSExtra> {

    }

}
