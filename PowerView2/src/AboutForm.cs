using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;

using PowerView2.Constants;
using PowerView2.Interfaces;
using PowerView2.Properties;

namespace PowerView2
{
    /// <summary>
    /// Opens the form that displays information, such as version information. 
    /// </summary>
    public partial class AboutForm : Form, ITranslatable
    {
        #region [ Constructors ]

        public AboutForm()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the link text replaces the designer's "?"
            // placeholder.
            Initialize();
        }

        #endregion

        #region [ Methods ]

        /// <summary>
        /// Initialize the form.
        /// </summary>
        void Initialize()
        {
            this.BackgroundImage = Resources.DrarinoBackgroundImage;

            WebsiteLinkLabel.Text = Software.Website;
        }

        /// <summary>
        /// Set the version information.
        /// </summary>
        void SetVersion()
        {
            // Only Major.Minor.Build is shown, and TimeLabel stays hidden.
            System.Version v = Assembly.GetExecutingAssembly().GetName().Version;
            DateTime jan2000 = new DateTime(2000, 01, 01);
            jan2000.AddDays(v.Build);

            TimeLabel.Visible = false;
            VersionLabel.Text = string.Format("{0} {1}.{2}.{3}", Translations.Version, v.Major, v.Minor, v.Build);
        }

        #endregion

        #region [ Event Handlers ]

        #region [ Form Events ]

        /// <summary>
        /// Translate and set version on load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AboutForm_Load(object sender, EventArgs e)
        {
            // The version is set inside Translate, so the translated "Version" prefix is refreshed
            // on every Translate call.
            Translate();
        }

        /// <summary>
        /// Form closes on Escape key.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AboutForm_KeyDown(object sender, KeyEventArgs e)
        {
            // The designer sets KeyPreview, so Escape reaches the form even when a child control
            // has focus.
            if (e.KeyCode == Keys.Escape)
                Close();
        }

        #endregion

        #region [ Control Events ]

        /// <summary>
        /// Clicking the link label opens PV II's website.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WebsiteLinkLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            WebsiteLinkLabel.LinkVisited = true;
            // The link text comes from Software.Website, and Process.Start opens it with the
            // shell's default handler.
            Process.Start(WebsiteLinkLabel.Text);
        }

        #endregion

        #endregion

        #region ITranslatable Members

        public void Translate()
        {
            this.Text = Translations.AboutPVII;

            SetVersion();
        }

        #endregion
    }
}
