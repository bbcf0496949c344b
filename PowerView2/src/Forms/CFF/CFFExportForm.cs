/*
 * Collects COMTRADE export settings: a record range, an ASCII or binary data type and an I4 mode.
 * The constructor fills the I4 list with the waveform-tab modes. SetFile then loads the file's
 * time span, preselects binary, shows or hides the I4 controls for that file, and picks the
 * default I4 mode. Details reads every choice back into a new CFFDetails each time it is read.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using PowerView2.Elements.CFF.Details;
using PowerView2.Elements.CFF.Selection;
using PowerView2.Constants;
using PQProFramework.Data;

namespace PowerView2.Forms.CFF
{
    public partial class CFFExportForm : SaveSegmentForm
    {
        /// <summary>
        /// Builds a fresh object on every read, so later changes in the dialog never reach a
        /// CFFDetails that was returned earlier.
        /// </summary>
        public CFFDetails Details
        {
            get
            {
                CFFDetails details = new CFFDetails()
                {
                    Records = new CFFRecordSelection(getStartRecord(), getNumRecord()),
                    DataType = GetDataType(),
                    I4Mode = GetI4Mode()
                };
                return details;
            }
        }

        public CFFExportForm()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            I4ComboBox.Items.Clear();
            I4ComboBox.Items.AddRange(I4Mode.GetModes(TabType.WAVEFORM));
        }

        /// <summary>
        /// Hides the label and list as well as disabling them, so for files without I4 the row
        /// disappears instead of showing greyed out.
        /// </summary>
        private void SetI4ComboBoxEnabled(bool Enabled)
        {
            I4Label.Enabled = Enabled;
            I4Label.Visible = Enabled;
            I4ComboBox.Enabled = Enabled;
            I4ComboBox.Visible = Enabled;
        }

        /// <summary>
        /// Returns null when neither button is checked, which is the case after SetDataType got any
        /// string other than the two it recognises.
        /// </summary>
        private string GetDataType()
        {
            string dataType = null;
            if(ASCIIRadioButton.Checked)
            {
                dataType = "ASCII";
            }
            else if(BinaryRadioButton.Checked)
            {
                dataType = "BINARY";
            }
            return dataType;
        }

        /// <summary>
        /// Both buttons are cleared first, so an unrecognised string leaves no data type selected
        /// rather than keeping the old one.
        /// </summary>
        private void SetDataType(string TheDataType)
        {
            ASCIIRadioButton.Checked = false;
            BinaryRadioButton.Checked = false;
            if(TheDataType=="ASCII")
            {
                ASCIIRadioButton.Checked = true;
            }
            else if(TheDataType=="BINARY")
            {
                BinaryRadioButton.Checked = true;
            }
        }

        private I4Mode GetI4Mode()
        {
            return I4Mode.GetComboBoxMode(I4ComboBox);
        }

        private void SetI4Mode(I4Mode TheI4Mode)
        {
            I4Mode.SetComboBoxMode(I4ComboBox, TheI4Mode);
        }

        /// <summary>
        /// SetI4Mode here relies on the constructor having already filled the I4 list, since it
        /// selects the default mode within those items.
        /// </summary>
        public void SetFile(FileBase TheFile)
        {
            setTimes(TheFile.GetStartTime().Time, TheFile.GetEndTime().Time,
                TheFile.GetInterval(), TheFile.RecordTimes);
            SetDataType("BINARY");
            SetI4ComboBoxEnabled(I4Mode.IsComboBoxEnabled(TheFile, null));
            SetI4Mode(I4Mode.Default);
        }
    }
}
