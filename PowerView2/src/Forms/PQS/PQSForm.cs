using System;
using System.IO;
using System.Windows.Forms;
using PowerView2.Elements.PQS.Adder.Specific;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQT;
using PowerView2.Helpers;

namespace PowerView2.Forms.PQS
{
    /// <summary>
    /// The report wizard: one page per report section, each edited by its PQS editor. Its
    /// <see cref="Value"/> is what the report writer and its adders read; a template (.PQT) holds
    /// the same settings.
    /// </summary>
    public partial class PQSForm : Form
    {
        /// <summary>
        /// What the user chose when the form closed with OK.
        /// </summary>
        public enum ActionType
        {
            WriteReport,
            SaveTemplate
        }

        private FileBase File;
        private TabControl TabControl;

        public PQSForm()
        {
            InitializeComponent();

            MainPQSLayoutEditor.SetForm(this);
            MainPQSTitleEditor.SetForm(this);
            MainPQSSetupEditor.SetForm(this);
            MainPQSCustomEditor.SetForm(this);
            MainPQSTrendEditor.SetForm(this);
            MainPQSEnergyEditor.SetForm(this);
            MainPQSDemandEditor.SetForm(this);
            MainPQSWaveformEditor.SetForm(this);
            MainPQSInstantaneousEditor.SetForm(this);
            MainPQSLimitEditor.SetForm(this);
            MainPQSEventEditor.SetForm(this);
            MainPQSCalculatedEventEditor.SetForm(this);

            // The record range of the layout is the trends' default range; the event choices
            // decide which event sections the layout offers.
            MainPQSLayoutEditor.RecordsChanged += (sender, e) => MainPQSTrendEditor.SetDefaultRange(MainPQSLayoutEditor.LayoutDetails.GetDefaultRange());
            MainPQSEventEditor.TabChanged += (sender, e) => MainPQSLayoutEditor.UpdateEventRelated();
            MainPQSEventEditor.TabContentChanged += (sender, e) => MainPQSLayoutEditor.UpdateEventRelated();
            MainPQSCalculatedEventEditor.TabChanged += (sender, e) => MainPQSLayoutEditor.UpdateEventRelated();
            MainPQSCalculatedEventEditor.TabContentChanged += (sender, e) => MainPQSLayoutEditor.UpdateEventRelated();
        }

        /// <summary>
        /// The action chosen when the form closed with OK.
        /// </summary>
        public ActionType UserActionType { get; private set; }

        /// <summary>
        /// The report settings, built from the editors on every read.
        /// </summary>
        public PQSDetails Value
        {
            get
            {
                return new PQSDetails()
                {
                    Layout = MainPQSLayoutEditor.LayoutDetails,
                    Title = MainPQSTitleEditor.TitleDetails,
                    Setup = MainPQSSetupEditor.SetupDetails,
                    Custom = MainPQSCustomEditor.CustomDetails,
                    Trend = MainPQSTrendEditor.TrendDetails,
                    Energy = MainPQSEnergyEditor.EnergyDetails,
                    Demand = MainPQSDemandEditor.DemandDetails,
                    Waveform = MainPQSWaveformEditor.WaveformDetails,
                    Instantaneous = MainPQSInstantaneousEditor.InstantaneousDetails,
                    Limit = MainPQSLimitEditor.LimitDetails,
                    Event = MainPQSEventEditor.EventDetails,
                    CalculatedEvent = MainPQSCalculatedEventEditor.CalculatedEventDetails,
                    SamplesPerRecord = File.GetSamplesPerRecord()
                };
            }
        }

        public PQTContent GetPQT()
        {
            return new PQTContent(Value);
        }

        /// <summary>
        /// Applies a template; the file must be set first.
        /// </summary>
        public void SetPQT(PQTContent ThePQT)
        {
            PQSDetails Template = ThePQT.Details;
            MainPQSEventEditor.SetTemplate(Template);
            MainPQSCalculatedEventEditor.SetTemplate(Template);
            MainPQSTitleEditor.SetTemplate(Template);
            MainPQSSetupEditor.SetTemplate(Template);
            MainPQSCustomEditor.SetTemplate(Template);
            MainPQSTrendEditor.SetTemplate(Template);
            MainPQSEnergyEditor.SetTemplate(Template);
            MainPQSDemandEditor.SetTemplate(Template);
            MainPQSWaveformEditor.SetTemplate(Template);
            MainPQSInstantaneousEditor.SetTemplate(Template);
            MainPQSLimitEditor.SetTemplate(Template);
            MainPQSLayoutEditor.SetTemplate(Template);
        }

        /// <summary>
        /// The main window's tabs, whose custom, event and calculated event pages the report can use.
        /// </summary>
        public void SetTabControl(TabControl TheTabControl)
        {
            TabControl = TheTabControl;
            MainPQSCustomEditor.SetTabControl(TheTabControl);
            MainPQSEventEditor.SetTabControl(TheTabControl);
            MainPQSCalculatedEventEditor.SetTabControl(TheTabControl);
        }

        /// <summary>
        /// Resets every editor to the defaults of the file. The event editors come first and the
        /// layout last, since the layout asks what the others hold.
        /// </summary>
        public void SetFile(FileBase TheFile)
        {
            File = TheFile;
            MainPQSEventEditor.SetFile(TheFile);
            MainPQSCalculatedEventEditor.SetFile(TheFile);
            MainPQSTitleEditor.SetFile(TheFile);
            MainPQSSetupEditor.SetFile(TheFile);
            MainPQSCustomEditor.SetFile(TheFile);
            MainPQSTrendEditor.SetFile(TheFile);
            MainPQSEnergyEditor.SetFile(TheFile);
            MainPQSDemandEditor.SetFile(TheFile);
            MainPQSWaveformEditor.SetFile(TheFile);
            MainPQSInstantaneousEditor.SetFile(TheFile);
            MainPQSLimitEditor.SetFile(TheFile);
            MainPQSLayoutEditor.SetFile(TheFile);
        }

        public bool HasWaveform()
        {
            return File.HasWaveData();
        }

        public bool HasInstantaneous()
        {
            return File.HasWaveData();
        }

        public bool HasEvent()
        {
            return MainPQSEventEditor.HasEvents;
        }

        public bool HasCalculatedEvent()
        {
            return MainPQSCalculatedEventEditor.HasEvents;
        }

        public bool HasITIC()
        {
            float VThreshold, V4Threshold;
            return PQSITICAdder.GetITICEventRecords(File, TabControl, out VThreshold, out V4Threshold).Length > 0;
        }

        public bool HasSEMIF47()
        {
            return PQSSEMIF47Adder.GetSEMIF47EventRecords(File, TabControl).Length > 0;
        }

        /// <summary>
        /// Closing the window validates no editor, as Windows does for a dialog. Mono's close
        /// validates every child, and the sample selectors of the recording kind the file is not
        /// (continuous or not, with or without waveforms) hold no file and throw.
        /// </summary>
        public override bool ValidateChildren()
        {
            return true;
        }

        private void WriteReportButton_Click(object sender, EventArgs e)
        {
            string Problem = MainPQSLayoutEditor.VerifyValidity();
            if (Problem != null)
            {
                MessageBox.Show(Problem, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MainPQSLayoutEditor.SaveDefaultLogo();
            UserActionType = ActionType.WriteReport;
            DialogResult = DialogResult.OK;
        }

        private void SaveTemplateButton_Click(object sender, EventArgs e)
        {
            SaveFileDialog Dialog = DirectoryHelper.GetSaveFileDialog(PQTContent.Extension, PQTContent.Extension);
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                DirectoryHelper.AddSaveDir(PQTContent.Extension, Path.GetDirectoryName(Dialog.FileName));
                GetPQT().Save(Dialog.FileName);
                UserActionType = ActionType.SaveTemplate;
                DialogResult = DialogResult.OK;
            }
        }

        private void LoadTemplateButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog Dialog = DirectoryHelper.GetOpenFileDialog(PQTContent.Extension, PQTContent.Extension);
            if (Dialog.ShowDialog() == DialogResult.OK)
            {
                DirectoryHelper.AddOpenDir(PQTContent.Extension, Path.GetDirectoryName(Dialog.FileName));
                try
                {
                    SetPQT(new PQTContent(Dialog.FileName));
                }
                catch (Exception Ex)
                {
                    MessageBox.Show(Ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
    }
}
