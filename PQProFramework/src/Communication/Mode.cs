/*
 * Declares ten modes: eight panels, plus TSQ and _PROMPT.
 */
namespace PQProFramework.Communication
{
    public enum Mode
    {
        /// <summary>
        /// Members take implicit values from 0 in order, so reordering renumbers them.
        /// </summary>
        MainPanel,
        TransformerPanel,
        PhasorPanel,
        CTRatioPanel,
        PTRatioPanel,
        KWPanel,
        BurdenPanel,
        BillingPanel,
        TSQ,
        _PROMPT
    }
}
