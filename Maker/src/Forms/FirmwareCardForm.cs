namespace Maker.Forms
{
    /// <summary>
    /// Makes a firmware card the way OptionCardForm makes an option card: the card is formatted
    /// and the chosen .PQC firmware file is written onto it.
    /// </summary>
    public class FirmwareCardForm : OptionCardForm
    {
        public new const string Extension = "PQC";

        public FirmwareCardForm() : base(Extension, "Firmware Card", "Firmware card creation success.")
        {
        }
    }
}
