/*
 * Shows one group selector per group of a PQS setup in a scrolling top-down panel, and maps their
 * check states back onto a copy of that setup. SetFile must run before Setup or SetTemplate, since
 * both read WholeSetup. Selectors are matched to groups by position, and SetTemplate matches
 * groups by identifier.
 */
using PowerView2.Elements.PQS;
using PowerView2.Elements.PQS.Setup;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace PowerView2.Controls.PQS
{
    public partial class PQSSetupSelector : UserControl
    {
        PQSSetup WholeSetup;

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSSetup Setup
        {
            get
            {
                // Working on a copy keeps WholeSetup unchanged; selector i matches Groups[i]
                // because SetWholeSetup adds selectors in group order.
                PQSSetup result = WholeSetup.DeepCopy();

                for (int index = 0; index < this.MainFlowLayoutPanel.Controls.Count; ++index)
                {
                    PQSGroupSelector selector = (PQSGroupSelector)this.MainFlowLayoutPanel.Controls[index];
                    result.Groups[index].Selected = selector.Selected;
                }

                return result;
            }
            set
            {
                // The value needs at least as many groups as there are selectors, in the same
                // order, or the indexing throws.
                for (int index = 0; index < this.MainFlowLayoutPanel.Controls.Count; ++index)
                    ((PQSGroupSelector)this.MainFlowLayoutPanel.Controls[index]).Selected = value.Groups[index].Selected;
            }
        }

        public PQSSetupSelector()
        {
            InitializeComponent();
        }

        private void SetWholeSetup(PQSSetup TheWholeSetup)
        {
            WholeSetup = TheWholeSetup;
            // Disposing a control removes it from the panel, so index 0 is always the next one and
            // the loop ends when the panel is empty.
            while (MainFlowLayoutPanel.Controls.Count > 0)
                MainFlowLayoutPanel.Controls[0].Dispose();

            PQSGroupSelector groupSelector;
            foreach (PQSSetupGroup group in TheWholeSetup.Groups)
            {
                groupSelector = new PQSGroupSelector();
                groupSelector.SetGroup(group);
                // Every group starts out selected.
                groupSelector.Selected = true;
                MainFlowLayoutPanel.Controls.Add(groupSelector);
            }
        }

        public void ResetScroll()
        {
            MainFlowLayoutPanel.VerticalScroll.Value = 0;
        }

        public void SetFile(FileBase TheFile)
        {
            SetWholeSetup(PQSSetup.FromFile(TheFile));
        }

        public void SetTemplate(PQSSetup TheTemplate)
        {
            // Example: if the template selects identifiers 2 and 5, only groups with those
            // identifiers end up selected, whatever the order of groups in either setup.
            HashSet<int> setupIDs = new HashSet<int>();
            PQSSetup setup = WholeSetup.DeepCopy();

            foreach (PQSSetupGroup group in TheTemplate.Groups)
            {
                if (group.Selected)
                    setupIDs.Add(group.Identifier);
            }

            foreach (PQSSetupGroup group in setup.Groups)
                group.Selected = setupIDs.Contains(group.Identifier);

            Setup = setup;
        }
    }
}
