/*
 * Keeps an editable list of named address-and-port entries and returns the selected one as the
 * result. Adding checks the three text boxes, drops an entry that the shared comparer counts as
 * equal, appends the new one and selects it. That selection runs the selection handler, which
 * copies the entry back into the boxes and turns OK on.
 */
using System;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using PowerView2.Elements;

namespace PowerView2.Forms
{
    /// <summary>
    /// Keeps a list of named instrument addresses (address and port) and returns the one chosen.
    /// </summary>
    public partial class ConnectionForm : Form
    {
        private static readonly IPAliasEqualityComparer Comparer = new IPAliasEqualityComparer();

        public ConnectionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The alias selected when OK was clicked.
        /// </summary>
        public IPAlias SelectedAlias
        {
            get { return AliasListBox.SelectedItem as IPAlias; }
        }

        /// <summary>
        /// Adds the alias typed in the boxes; an alias of the same name is replaced.
        /// </summary>
        private void AddButton_Click(object sender, EventArgs e)
        {
            IPAddress Address;
            int Port;
            // An empty name, an unparsable address, or a port outside 1 to 65535 (for example "0"
            // or "70000") stops the add with a message.
            if (NameTextBox.Text.Length == 0 || !IPAddress.TryParse(AddressTextBox.Text, out Address) || !int.TryParse(PortTextBox.Text, out Port) || Port < 1 || Port > 65535)
            {
                MessageBox.Show("Please enter a name, an IP address and a port from 1 to 65535.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            IPAlias Alias = new IPAlias(NameTextBox.Text, Address, Port);
            IPAlias Existing = AliasListBox.Items.Cast<IPAlias>().FirstOrDefault(Item => Comparer.Equals(Item, Alias));
            if (Existing != null)
            {
                AliasListBox.Items.Remove(Existing);
            }
            // Add returns the new item's index, so selecting it raises SelectedIndexChanged for
            // the new entry.
            AliasListBox.SelectedIndex = AliasListBox.Items.Add(Alias);
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            if (AliasListBox.SelectedItem != null)
            {
                AliasListBox.Items.Remove(AliasListBox.SelectedItem);
            }
        }

        private void AliasListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            IPAlias Alias = SelectedAlias;
            // OK is usable only while an entry is selected, so SelectedAlias is not null when OK
            // is clicked.
            OKButton.Enabled = Alias != null;
            if (Alias != null)
            {
                NameTextBox.Text = Alias.Name;
                AddressTextBox.Text = Alias.Address.ToString();
                PortTextBox.Text = Alias.Port.ToString();
            }
        }
    }
}
