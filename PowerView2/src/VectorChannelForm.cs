using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Gigasoft.ProEssentials.Enums;
using PQProFramework.Data.Info;
using PowerView2.Configurations;
using PowerView2.Framework;
using PowerView2.Styles;

namespace PowerView2
{
    /// <summary>
    /// Chooses the channels a vector graph draws (phase voltages, currents, line voltages), their
    /// colours and the graph's grid. Its state lives in the controls, so a cancelled showing is
    /// rolled back by PopupForm. Shown channels are always listed as phase voltages, then
    /// currents, then line voltages, the order the graph packs its angles and magnitudes in.
    /// </summary>
    public partial class VectorChannelForm : PopupForm
    {
        #region Fields

        private static readonly string[] ChannelNames = { "V1", "V2", "V3", "I1", "I2", "I3", "V12", "V23", "V31" };
        private static readonly ChannelInfo[] ChannelInfos =
        {
            new ChannelInfo(ChannelType.V, Channel.A), new ChannelInfo(ChannelType.V, Channel.B), new ChannelInfo(ChannelType.V, Channel.C),
            new ChannelInfo(ChannelType.I, Channel.A), new ChannelInfo(ChannelType.I, Channel.B), new ChannelInfo(ChannelType.I, Channel.C),
            new ChannelInfoLL(Channel.A, Channel.B), new ChannelInfoLL(Channel.B, Channel.C), new ChannelInfoLL(Channel.C, Channel.A)
        };

        private readonly CheckBox[] m_ChannelCheckBoxes;
        private readonly PictureBox[] m_ColourBoxes;

        /// <summary>
        /// Slots 3 and 4 of the settings array are not edited here; they are kept and handed back.
        /// </summary>
        private int m_Setting3;
        private int m_Setting4;

        private LineType m_VoltagesLineStyle = LineType.Solid;
        private LineType m_CurrentsLineStyle = LineType.Solid;
        private LineType m_LLVoltagesLineStyle = LineType.Solid;

        #endregion

        #region Properties

        /// <summary>
        /// The grid style chosen, or null when none is.
        /// </summary>
        public GridStyle? gridStyle
        {
            get
            {
                if (GridStyleComboBox.SelectedIndex < 0) { return null; }
                return GraphGridStyle.Styles[GridStyleComboBox.SelectedIndex].Value;
            }
        }

        public Color backColor { get { return BackColourBox.BackColor; } }

        public Color gridColor { get { return GridColourBox.BackColor; } }

        #endregion

        #region Constructor

        public VectorChannelForm()
        {
            InitializeComponent();

            m_ChannelCheckBoxes = new CheckBox[] { V1CheckBox, V2CheckBox, V3CheckBox, I1CheckBox, I2CheckBox, I3CheckBox, V12CheckBox, V23CheckBox, V31CheckBox };
            m_ColourBoxes = new PictureBox[] { V1ColourBox, V2ColourBox, V3ColourBox, I1ColourBox, I2ColourBox, I3ColourBox, V12ColourBox, V23ColourBox, V31ColourBox };
            GridStyleComboBox.Items.AddRange(GraphGridStyle.Styles);

            foreach (PictureBox Box in m_ColourBoxes.Concat(new PictureBox[] { BackColourBox, GridColourBox }))
            {
                Box.Click += ColourBox_Click;
            }
        }

        #endregion

        #region Channels

        /// <summary>
        /// Enables the channels the recording has: a phase voltage or current when it is within
        /// the amounts and marked used, the line voltages when all three phase voltages are.
        /// </summary>
        public void SetChannels(Int32 TheVAmount, Int32 TheIAmount, Boolean[] TheVUsedDescriptor, Boolean[] TheIUsedDescriptor, int logger, ConnectionType connection)
        {
            for (int i = 0; i < 3; i++)
            {
                m_ChannelCheckBoxes[i].Enabled = i < TheVAmount && TheVUsedDescriptor[i];
                m_ChannelCheckBoxes[i + 3].Enabled = i < TheIAmount && TheIUsedDescriptor[i];
            }
            bool HasLL = m_ChannelCheckBoxes[0].Enabled && m_ChannelCheckBoxes[1].Enabled && m_ChannelCheckBoxes[2].Enabled;
            for (int i = 6; i < 9; i++)
            {
                m_ChannelCheckBoxes[i].Enabled = HasLL;
            }
        }

        /// <summary>
        /// Shows exactly the channels given by their index (0-2 phase voltages, 3-5 currents, 6-8
        /// line voltages).
        /// </summary>
        public void SetChannelsToShow(List<int> channels)
        {
            for (int i = 0; i < m_ChannelCheckBoxes.Length; i++)
            {
                m_ChannelCheckBoxes[i].Checked = channels.Contains(i);
            }
        }

        private IEnumerable<int> ShownIndexes()
        {
            return Enumerable.Range(0, m_ChannelCheckBoxes.Length).Where(i => m_ChannelCheckBoxes[i].Checked && m_ChannelCheckBoxes[i].Enabled);
        }

        public ChannelInfo[] GetChannels()
        {
            return ShownIndexes().Select(i => ChannelInfos[i]).ToArray();
        }

        public string[] GetSubsets()
        {
            return ShownIndexes().Select(i => ChannelNames[i]).ToArray();
        }

        public Color[] GetColors()
        {
            return ShownIndexes().Select(i => m_ColourBoxes[i].BackColor).ToArray();
        }

        public Int32 GetNumV()
        {
            return ShownIndexes().Count(i => i < 3);
        }

        public Int32 GetNumI()
        {
            return ShownIndexes().Count(i => i >= 3 && i < 6);
        }

        public Int32 GetNumVLL()
        {
            return ShownIndexes().Count(i => i >= 6);
        }

        public Int32 GetNumChannels()
        {
            return ShownIndexes().Count();
        }

        /// <summary>
        /// The ticked channels as bits, bit 0 for V1 up to bit 8 for V31.
        /// </summary>
        public int GetSubsetInt()
        {
            int Bits = 0;
            for (int i = 0; i < m_ChannelCheckBoxes.Length; i++)
            {
                if (m_ChannelCheckBoxes[i].Checked) { Bits |= 1 << i; }
            }
            return Bits;
        }

        public void SetSubsetsByInt(int TheBits)
        {
            for (int i = 0; i < m_ChannelCheckBoxes.Length; i++)
            {
                m_ChannelCheckBoxes[i].Checked = (TheBits & (1 << i)) != 0;
            }
        }

        public int[] GetArgbColor()
        {
            return m_ColourBoxes.Select(Box => Box.BackColor.ToArgb()).ToArray();
        }

        public void SetColorsArgb(int[] TheColours)
        {
            for (int i = 0; i < TheColours.Length && i < m_ColourBoxes.Length; i++)
            {
                m_ColourBoxes[i].BackColor = Color.FromArgb(TheColours[i]);
            }
        }

        /// <summary>
        /// Takes the channels, colours and line styles of the vector preferences.
        /// </summary>
        public void SetVectorConfiguration(VectorConfiguration TheConfiguration)
        {
            bool[] Selected = { TheConfiguration.V1Selected, TheConfiguration.V2Selected, TheConfiguration.V3Selected,
                                TheConfiguration.I1Selected, TheConfiguration.I2Selected, TheConfiguration.I3Selected,
                                TheConfiguration.V12Selected, TheConfiguration.V23Selected, TheConfiguration.V31Selected };
            Color[] Colours = { TheConfiguration.V1Colour, TheConfiguration.V2Colour, TheConfiguration.V3Colour,
                                TheConfiguration.I1Colour, TheConfiguration.I2Colour, TheConfiguration.I3Colour,
                                TheConfiguration.V12Colour, TheConfiguration.V23Colour, TheConfiguration.V31Colour };
            for (int i = 0; i < m_ChannelCheckBoxes.Length; i++)
            {
                m_ChannelCheckBoxes[i].Checked = Selected[i];
                m_ColourBoxes[i].BackColor = Colours[i];
            }
            m_VoltagesLineStyle = TheConfiguration.VoltagesLineStyle;
            m_CurrentsLineStyle = TheConfiguration.CurrentsLineStyle;
            m_LLVoltagesLineStyle = TheConfiguration.LLVoltagesLineStyle;
        }

        #endregion

        #region Annotation types

        /// <summary>
        /// The graph annotation of a vector is drawn in its group's line style.
        /// </summary>
        public LineType GetVoltagesGAT() { return m_VoltagesLineStyle; }
        public LineType GetCurrentsGAT() { return m_CurrentsLineStyle; }
        public LineType GetLLVoltagesGAT() { return m_LLVoltagesLineStyle; }

        /// <summary>
        /// The table marks voltages against the left axis and currents against the right one.
        /// </summary>
        public LegendAnnotationType GetVoltagesLAT() { return LegendAnnotationType.CONST_VECTOR_LEFT; }
        public LegendAnnotationType GetCurrentsLAT() { return LegendAnnotationType.CONST_VECTOR_RIGHT; }
        public LegendAnnotationType GetLLVoltagesLAT() { return LegendAnnotationType.CONST_VECTOR_LEFT; }

        #endregion

        #region Graph settings

        /// <summary>
        /// { grid style index in GraphGridStyle.Styles (-1 for none), background ARGB, grid ARGB,
        /// two values kept as given }.
        /// </summary>
        public int[] GetSettings()
        {
            return new int[] { GridStyleComboBox.SelectedIndex, BackColourBox.BackColor.ToArgb(), GridColourBox.BackColor.ToArgb(), m_Setting3, m_Setting4 };
        }

        public void SetSettings(int[] TheSettings)
        {
            GridStyleComboBox.SelectedIndex = TheSettings[0] < GraphGridStyle.Styles.Length ? TheSettings[0] : -1;
            BackColourBox.BackColor = Color.FromArgb(TheSettings[1]);
            GridColourBox.BackColor = Color.FromArgb(TheSettings[2]);
            m_Setting3 = TheSettings[3];
            m_Setting4 = TheSettings[4];
        }

        #endregion

        #region Event Handlers

        private void ColourBox_Click(object sender, EventArgs e)
        {
            PictureBox Box = (PictureBox)sender;
            using (ColorDialog Dialog = new ColorDialog())
            {
                Dialog.Color = Box.BackColor;
                if (Dialog.ShowDialog() == DialogResult.OK)
                {
                    Box.BackColor = Dialog.Color;
                }
            }
        }

        #endregion
    }
}
