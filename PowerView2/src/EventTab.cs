using System.Linq;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using PQProFramework.Data.Info.TSQ;
using PowerView2.EventRecords;
using PowerView2.Files;
using PowerView2.Helpers;
using PowerView2.Files.FileHelpers;
using PowerView2.Framework;
using PowerView2.Forms;
using PowerView2.Constants;
using PowerView2.Settings;
using PowerView2.States.Organizers;

namespace PowerView2
{
    /// <summary>
    /// This class will contain all of the functionality for event events tabs. 
    /// This includes transient voltage events and current events. Triggered waveform events
    /// will override this class (transient snapshots).
    /// 
    /// At the moment, this tab type is very messy and terribly complex. 
    /// One reason for that is the numerous suboptions applied: the event number and 
    /// the selected channel(s) (normal mode), the event number, the event type and the 
    /// selected channel(s) (transient mode), the event number range and the selected channel(s)
    /// (subset mode) etc.
    /// </summary>
    public abstract partial class EventTab : MyTab
    {
        /// <summary>
        /// Each concrete tab picks the event family; it selects limits, samples per cycle and the
        /// record used for time axes.
        /// </summary>
        public abstract PQProFramework.Data.Info.TSQ.EventType GetEventType();

        /// <summary>
        /// Setting this toggles every graph control against the table and limits, then refreshes
        /// the main menu state.
        /// </summary>
        public bool ShowingGraph
        {
            get { return m_ShowingGraph; }
            set
            {
                m_ShowingGraph = value;

                leftCombo.Visible = value;
                rightCombo.Visible = value;

                dataGridView1.Visible = !value;
                limits.Visible = !value;

                // So long as we don't remove the items from the Controls list
                // (which would permanently destroy them)...
                // We don't have to explicitly show or hide them.
                pesgo1.Visible = value;
                tb.Visible = value;
                back.Visible = value;
                numLabel.Visible = value;
                unZoom.Visible = value;
                zoomIt.Visible = value;
                databox.Visible = value;
                pointer.Visible = value;
                textButton.Visible = value;
                play.Visible = value;
                deltaT.Visible = value;

                MainWindow.UpdateGraphMenuState();
            }
        }

        private readonly AdvancedForm MainAdvancedForm = new AdvancedForm();

        /// <summary>
        /// The advanced dialog's bulk check actions act on the Export column of this tab's grid.
        /// </summary>
        public EventTab(string text, MainWindow parent) : base(parent, true, false)
        {
            Text = text;

            MainAdvancedForm.CheckAll += MainAdvancedForm_CheckAll;
            MainAdvancedForm.UncheckAll += MainAdvancedForm_UncheckAll;
            MainAdvancedForm.UncheckDuplicate += MainAdvancedForm_UncheckDuplicate;
            MainAdvancedForm.ShowUnchecked += MainAdvancedForm_ShowUnchecked;
            MainAdvancedForm.HideUnchecked += MainAdvancedForm_HideUnchecked;
            
            csv.Visible = true;
            SetCSVEnabled(true);

            pqdif.Visible = true;
            SetPQDIFEnabled(true);
        }

        private void SwitchToRMSGraph()
        {
            ShowingGraph = true;
            m_RMSMode = true;
            SetAvailableMeasurements();

            // Leaving the waveform view, so its annotations for this record are stored before the
            // graph switches to RMS.
            waveBubbles[m_ActiveRecordNum] = GetBubbles();
            waveBoxes[m_ActiveRecordNum] = GetDataBoxes();
            WaveDeltaTimeOrganizerStates[m_ActiveRecordNum] = GetDeltaTimeOrganizerState();

            RMSButton.Text = Properties.Resources.Wave;
            RMSButton.Visible = true;

            // Index 0 and 1 are the defaults; assigning only on change avoids a needless
            // measurement change and data request.
            if (leftCombo.SelectedIndex != 0) { leftCombo.SelectedIndex = 0; }
            if (rightCombo.SelectedIndex != 1) { rightCombo.SelectedIndex = 1; }
        }

        private void SwitchToWaveGraph()
        {
            ShowingGraph = true;
            m_RMSMode = false;
            SetAvailableMeasurements();

            RMSButton.Text = "RMS";

            // Spikes get no RMS toggle (their events carry no RMS samples), so there is no RMS
            // annotation state to stash for them.
            if (GetEventType() != EventType.Spike)
            {
                RMSButton.Visible = true;
                rmsBubbles[m_ActiveRecordNum] = GetBubbles();
                rmsBoxes[m_ActiveRecordNum] = GetDataBoxes();
                RMSDeltaTimeOrganizerStates[m_ActiveRecordNum] = GetDeltaTimeOrganizerState();
            }

            if (leftCombo.SelectedIndex != 0) { leftCombo.SelectedIndex = 0; }
            if (rightCombo.SelectedIndex != 1) { rightCombo.SelectedIndex = 1; }
        }

        private void SwitchToTable()
        {
            // Stash annotations into the set matching the view being left, or they would land in
            // the other mode's slot.
            if (m_RMSMode)
            {
                rmsBoxes[m_ActiveRecordNum] = GetDataBoxes();
                rmsBubbles[m_ActiveRecordNum] = GetBubbles();
                RMSDeltaTimeOrganizerStates[m_ActiveRecordNum] = GetDeltaTimeOrganizerState();
            }
            else
            {
                waveBoxes[m_ActiveRecordNum] = GetDataBoxes();
                waveBubbles[m_ActiveRecordNum] = GetBubbles();
                WaveDeltaTimeOrganizerStates[m_ActiveRecordNum] = GetDeltaTimeOrganizerState();
            }

            ShowingGraph = false;
            // Set again after ShowingGraph so the graph stays hidden even if the setter's list
            // changes.
            pesgo1.Visible = false;
            numLabel.Visible = false;

            leftCombo.Visible = false;
            rightCombo.Visible = false;

            dataGridView1.Visible = true;

            // Hidden buttons.
            unZoom.Visible = false;
            zoomIt.Visible = false;
            back.Visible = false;
            databox.Visible = false;
            textButton.Visible = false;
            pointer.Visible = false;
            deltaT.Visible = false;
            play.Visible = false;
            RMSButton.Visible = false;

            limits.Visible = true;
        }

        public bool IsRMSMode()
        {
            // Callers need the mode because RMS and waveform keep separate annotation sets per
            // record.
            return m_RMSMode;
        }
    }
}
