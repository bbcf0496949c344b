/*
 * A WinForms user control that lets a report choose which IEC 61000-4-30 quantities to include,
 * one checkbox per quantity. Construction builds the checkbox list, and once a parent report is
 * supplied, each box is relabelled from resources and registered in the parent's qtable under its
 * control name. Init then enables only the boxes whose calculations the open file's IEC storage
 * reports. SetDefaults and GetQuantities map boxes to quantities through that qtable, so SetParent
 * with a non-null parent must come before Init, SetDefaults or GetQuantities. Harmonic and
 * interharmonic choices are kept in two dialog forms that the control owns and reuses.
 */
using System;
using System.Windows.Forms;

using PowerView2.Forms.IEC;
using PowerView2.Framework;
using AppContext = PowerView2.Framework.AppContext;
using PowerView2.Interfaces;
using PQProFramework.Data.Info;

namespace PowerView2.Controls.Report
{
    public partial class IEC61000Group : UserControl
    {
        /// <summary>
        /// Assigned at most once, by SetParent; stays null until a non-null parent is passed.
        /// </summary>
        private IReport m_Parent;
        /// <summary>
        /// The order of this array sets the order of the list GetQuantities returns, and each box's
        /// Name is its key in the parent's qtable.
        /// </summary>
        private CheckBox[] m_Boxes;
        /// <summary>
        /// Starts false, so the first All On/Off click checks every enabled box.
        /// </summary>
        private bool m_AllOn;

        /// <summary>
        /// Stored in the reused dialog form, so a selection survives between openings of the
        /// dialog.
        /// </summary>
        public IECReportHarmonicsForm.Harmonics Harmonics
        {
            get { return MainIECReportHarmonicsForm.Selected; }
            set { MainIECReportHarmonicsForm.Selected = value; }
        }

        public IECReportInterharmonicsForm.Interharmonics Interharmonics
        {
            get { return MainIECReportInterharmonicsForm.Selected; }
            set { MainIECReportInterharmonicsForm.Selected = value; }
        }

        /// <summary>
        /// Created once per control; Init points them at the current file before they are shown.
        /// </summary>
        private readonly IECReportHarmonicsForm MainIECReportHarmonicsForm = new IECReportHarmonicsForm();
        private readonly IECReportInterharmonicsForm MainIECReportInterharmonicsForm = new IECReportInterharmonicsForm();

        public IEC61000Group()
        {
            InitializeComponent();
            // Leaves the parent unset, so SetParent must be called before Init.
            Initialize(null);
        }

        public IEC61000Group(IReport parent)
        {
            InitializeComponent();
            Initialize(parent);
        }

        /// <summary>
        /// Runs after InitializeComponent because the checkbox fields are null until the designer
        /// code creates them.
        /// </summary>
        private void Initialize(IReport parent = null)
        {
            m_Boxes = new CheckBox[] { IEC_FLAGS, PFREQ, IEC_MAG, IEC_FLK_PINST, IEC_FLK_PST, IEC_FLK_PLT, IEC_VUNBAL,
                                       IEC_HARM, IEC_IHARM, IEC_MSV, IEC_RVC, IEC_THDV, IEC_CURR_MAG, IEC_IUNBAL,
                                       IEC_CURR_HARM, IEC_CURR_IHARM, IEC_THDI, };

            SetParent(parent);
        }

        /// <summary>
        /// The designer starts every box checked; clearing and disabling all of them here keeps a
        /// previous file's state from carrying over, since SetActiveIECCheckboxes only ever
        /// enables.
        /// </summary>
        private void DisableIECCheckboxes()
        {
            IEC_FLAGS.Enabled = false;
            PFREQ.Enabled = false;
            IEC_MAG.Enabled = false;
            IEC_FLK_PINST.Enabled = false;
            IEC_FLK_PST.Enabled = false;
            IEC_FLK_PLT.Enabled = false;
            IEC_VUNBAL.Enabled = false;
            IEC_HARM.Enabled = false;
            IEC_IHARM.Enabled = false;
            IEC_MSV.Enabled = false;
            IEC_RVC.Enabled = false;
            IEC_THDV.Enabled = false;
            IEC_CURR_MAG.Enabled = false;
            IEC_IUNBAL.Enabled = false;
            IEC_CURR_HARM.Enabled = false;
            IEC_CURR_IHARM.Enabled = false;
            IEC_THDI.Enabled = false;

            IEC_FLAGS.Checked = false;
            PFREQ.Checked = false;
            IEC_MAG.Checked = false;
            IEC_FLK_PINST.Checked = false;
            IEC_FLK_PST.Checked = false;
            IEC_FLK_PLT.Checked = false;
            IEC_VUNBAL.Checked = false;
            IEC_HARM.Checked = false;
            IEC_IHARM.Checked = false;
            IEC_MSV.Checked = false;
            IEC_RVC.Checked = false;
            IEC_THDV.Checked = false;
            IEC_CURR_MAG.Checked = false;
            IEC_IUNBAL.Checked = false;
            IEC_CURR_HARM.Checked = false;
            IEC_CURR_IHARM.Checked = false;
            IEC_THDI.Checked = false;
        }

        /// <summary>
        /// The array needs at least 15 entries, and its index order differs from m_Boxes: for
        /// example, index 5 enables THDV, and index 3 enables all three flicker boxes together.
        /// </summary>
        private void SetActiveIECCheckboxes(bool[] IECMeasChecked)
        {
            if (IECMeasChecked[0])
                IEC_FLAGS.Enabled = true;
            if (IECMeasChecked[1])
                PFREQ.Enabled = true;
            if (IECMeasChecked[2])
                IEC_MAG.Enabled = true;
            if (IECMeasChecked[3])
            {
                IEC_FLK_PINST.Enabled = true;
                IEC_FLK_PST.Enabled = true;
                IEC_FLK_PLT.Enabled = true;
            }
            if (IECMeasChecked[4])
                IEC_VUNBAL.Enabled = true;
            if (IECMeasChecked[5])
                IEC_THDV.Enabled = true;
            if (IECMeasChecked[6])
                IEC_HARM.Enabled = true;
            if (IECMeasChecked[7])
                IEC_IHARM.Enabled = true;
            if (IECMeasChecked[8])
                IEC_RVC.Enabled = true;
            if (IECMeasChecked[9])
                IEC_MSV.Enabled = true;
            if (IECMeasChecked[10])
                IEC_CURR_MAG.Enabled = true;
            if (IECMeasChecked[11])
                IEC_IUNBAL.Enabled = true;
            if (IECMeasChecked[12])
                IEC_CURR_HARM.Enabled = true;
            if (IECMeasChecked[13])
                IEC_CURR_IHARM.Enabled = true;
            if (IECMeasChecked[14])
                IEC_THDI.Enabled = true;

            //Enable Harmonics and Interharmonics selection button
            HarmonicButton.Enabled = IEC_HARM.Enabled;
            // Both buttons follow the voltage harmonic and interharmonic boxes, so a file without
            // those calculations cannot open the selection dialogs.
            InterharmonicButton.Enabled = IEC_IHARM.Enabled;
        }

        /// <summary>
        /// Only the first non-null parent is accepted; later calls and null parents are ignored, so
        /// qtable entries are added just once.
        /// </summary>
        public void SetParent(IReport parent)
        {
            if (m_Parent == null && parent != null)
            {
                m_Parent = parent;
                for (int i = 0; i < m_Boxes.Length; ++i)
                {
                    var box = m_Boxes[i];
                    box.Text = Properties.Resources.ResourceManager.GetString(box.Name);
                    m_Parent.qtable.Add(box.Name, new QuantityUUID(box.Name));
                }
            }
        }

        /// <summary>
        /// Dereferences m_Parent, so SetParent must already have received a parent.
        /// </summary>
        public void Init(FileType fileType, ConnectionType connectionType)
        {
            DisableIECCheckboxes();
            SetActiveIECCheckboxes(AppContext.File.IECStorage.Get_IEC_Checked_Calculations());

            // When the parent is not a report, the flagged-data box is also disabled, so
            // GetQuantities can never return it.
            if (m_Parent.IsReport == false)
            {
                IEC_FLAGS.Checked = false;
                IEC_FLAGS.Enabled = false;
                IEC_FLAGS.Visible = false;
                HarmonicButton.Visible = false;
                InterharmonicButton.Visible = false;
            }

            //If Harmonics and Interharmonics are enabled setup the harmonics form
            if (HarmonicButton.Enabled)
            {
                MainIECReportHarmonicsForm.SetFile(AppContext.File);
            }

            if (InterharmonicButton.Enabled)
            {
                MainIECReportInterharmonicsForm.SetFile(AppContext.File);
            }
        }

        /// <summary>
        /// Every box is cleared first, then only enabled boxes whose quantity equals left or right
        /// are checked. For example, with left as PFREQ's quantity and right as IEC_MAG's, both
        /// enabled, exactly those two end up checked.
        /// </summary>
        public void SetDefaults(QuantityUUID left, QuantityUUID right)
        {
            foreach (var box in m_Boxes)
            {
                var q = (QuantityUUID)m_Parent.qtable[box.Name];
                box.Checked = false;
                if (box.Enabled == true)
                {
                    if (q.Equals(left))
                    {
                        box.Checked = true;
                        continue;
                    }
                    if (q.Equals(right))
                    {
                        box.Checked = true;
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the quantities of boxes that are both enabled and checked, in m_Boxes order; the
        /// list is empty when none qualify.
        /// </summary>
        public System.Collections.Generic.List<QuantityUUID> GetQuantities()
        {
            var filters = new System.Collections.Generic.List<QuantityUUID>();
            foreach (var box in m_Boxes)
            {
                if (box.Enabled && box.Checked)
                {
                    filters.Add((QuantityUUID)m_Parent.qtable[box.Name]);
                }
            }
            return filters;
        }

        private void allOnButton_Click(object sender, EventArgs e)
        {
            // The flag flips on every click whatever the boxes show, so if the user has already
            // checked everything by hand, the first click checks them again and a second click is
            // needed to clear them.
            m_AllOn = !m_AllOn;
            foreach (var box in m_Boxes)
            {
                if (box.Enabled)
                    box.Checked = m_AllOn;
            }
        }

        private void HarmonicButton_Click(object sender, EventArgs e)
        {
            // Modal; the chosen harmonics are read back later through the Harmonics property.
            MainIECReportHarmonicsForm.ShowDialog();
        }

        private void InterharmonicButton_Click(object sender, EventArgs e)
        {
            MainIECReportInterharmonicsForm.ShowDialog();
        }
    }
}
