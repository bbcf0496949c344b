using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Data.OleDb;
using System.Data.OracleClient;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.XPath;
using System.Data.Common;


    /// <summary>
    /// Link that creates a new data adapter of a given type in the designer container
    /// and starts its configuration.
    /// </summary>
	internal class NewDataSourceLink : UserControl
	{
        /// <summary>
        /// Format of the link text; the placeholder takes the adapter name.
        /// </summary>
        public const string AddDataAdapterFormat = "Add{0}Data Adapter...";

        /// <summary>
        /// Adds a handler that is called when the mouse enters the control.
        /// </summary>
        /// <param name="handler">The handler.</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void AddChangedHandler(EventHandler handler)
        {
            _changedHandlers += handler;
        }

        /// <summary>
        /// Removes a handler added by <see cref="AddChangedHandler"/>.
        /// </summary>
        /// <param name="handler">The handler.</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void RemoveChangedHandler(EventHandler handler)
        {
            _changedHandlers -= handler;
        }

        /// <summary>
        /// Gets the text of the link.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"></see> containing the text.
        /// </returns>
        public string GetLinkText()
        {
            return linkLabel.Text;
        }

        /// <summary>
        /// Gets the name of the adapter.
        /// </summary>
        /// <returns>The name.</returns>
        public string GetAdapterName()
		{
			// For example "SqlDataAdapter" gives "Sql", and a name without "DataAdapter" is
			// returned whole.
			Regex regex = new Regex("(.*)DataAdapter", RegexOptions.IgnoreCase|RegexOptions.IgnorePatternWhitespace);
			Match match = regex.Match(adapterType.Name);
            if (match.Success)
            {
                return match.Groups[1].Value;
            }
            else
            {
                return adapterType.Name;
            }
		}

		private const int _picturePadding = 4;
		private readonly Type adapterType;
		private readonly ISite site;
		private readonly ImageList _imageList;
		private EventHandler _changedHandlers;
		private LinkLabel linkLabel;
		private Panel panelPicture;
		private IContainer components = null;


        /// <summary>
        /// Initializes a new instance of the <see cref="NewDataSourceLink"/> class.
        /// </summary>
        /// <param name="adapterType">Type of the adapter.</param>
        /// <param name="site">The site.</param>
		public NewDataSourceLink(Type adapterType, ISite site)
		{
			InitializeComponent();

			this.adapterType = adapterType;
			this.site = site;
			// The adapter name is padded with spaces so "Sql" reads "Add Sql Data Adapter...".
			linkLabel.Text = string.Format(AddDataAdapterFormat, string.Format(" {0} ", GetAdapterName()));
			Bitmap bitmap = DesignerUtilities.GetBitmap("DataAdapters");

			_imageList = new ImageList();
			_imageList.TransparentColor = Color.Magenta;
			// AddStrip splits the bitmap into square images of the list's ImageSize, so the strip
			// must hold at least four of them for the indices in Picture.
			_imageList.Images.AddStrip(bitmap);

			// The picture panel is sized to the image plus padding on both sides, e.g. a 16-pixel
			// image gives 16 + 4*2 = 24.
			panelPicture.ClientSize = new Size(Picture.Width + (_picturePadding*2), panelPicture.ClientSize.Height);
		}

		/// <summary>
		/// Gets the picture.
		/// </summary>
		/// <value>The picture.</value>
		private Image Picture
		{
			get
			{
				int index;
				// Images 0-1 and 2-3 are two sets chosen by shadowing mode, and within each set
				// the second image is the SQL one, e.g. Default with a SQL adapter gives 2 + 1 =
				// 3.
				if (DesignerUtilities.ShadowingInfo == ShadowingMode.Default)
				{
                    index = 2;
				}
				else
				{
                    index = 0;
				}
				if (IsSqlBasedDataAdapter)
				{
					index += 1;
				}
				Image picture = _imageList.Images[index];
				return picture;
			}
		}

		/// <summary>
		/// Gets a value indicating whether [is SQL based data adapter].
		/// </summary>
		/// <value>
		/// <c>true</c> if [is SQL based data adapter]; otherwise, <c>false</c>.
		/// </value>
		private bool IsSqlBasedDataAdapter
		{
			get
			{
				// Any adapter name containing "sql" in any case counts, so "OleDb" does not but
				// "MySql" would.
				Regex regex = new Regex("sql", RegexOptions.IgnoreCase|RegexOptions.IgnorePatternWhitespace);
				return regex.Match(GetAdapterName()).Success;
			}
		}

		/// <summary>
		/// Called when [link label clicked].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
		private void OnLinkLabelClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The adapter type needs a public parameterless constructor; otherwise GetConstructor
            // returns null and the Invoke call throws before the try block, so no error message is
            // shown.
            ConstructorInfo constructor = adapterType.GetConstructor(new Type[0]);
            DataAdapter adapter = (DataAdapter)constructor.Invoke(new object[0]);
            try
            {
                // Adding to the site's container gives the adapter its own Site, which the next
                // line needs to reach the designer host.
                site.Container.Add(adapter);

                IDesignerHost host = (IDesignerHost)adapter.Site.GetService(typeof(IDesignerHost));
                IDesigner configAdapterDesigner = host.GetDesigner(adapter);
                // ConfigureAdapter is looked up by name on whatever designer the host returns, so
                // a designer without that method makes configMethod null and the call below lands
                // in the catch block.
                MethodInfo configMethod = configAdapterDesigner.GetType().GetMethod("ConfigureAdapter",
                                                                                    BindingFlags.InvokeMethod |
                                                                                    BindingFlags.Public |
                                                                                    BindingFlags.NonPublic |
                                                                                    BindingFlags.Instance);

                configMethod.Invoke(configAdapterDesigner, new object[0]);

                // A SelectCommand without a connection is taken to mean the configuration was
                // cancelled or not finished, and the adapter is removed rather than left half set
                // up in the container.
                IDbDataAdapter dataAdapter = adapter as IDbDataAdapter;
                if ((dataAdapter != null) &&
                    ((dataAdapter.SelectCommand == null) || (dataAdapter.SelectCommand.Connection == null)))
                {
                    site.Container.Remove(adapter);
                }
                else
                {
                    // OnGenerateDataSet must have exactly the (object, EventArgs) signature and be
                    // public, because this GetMethod overload searches public members only.
                    configAdapterDesigner.GetType().GetMethod("OnGenerateDataSet", new Type[] { typeof(object), typeof(EventArgs) }).Invoke(
                        configAdapterDesigner,
                        new object[] { configAdapterDesigner, EventArgs.Empty });
                }
            }
            catch
            {
                MessageBox.Show("Error when creating the data adapter.", "Error", MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation);
                // Any failure after the Add undoes it, so a failed attempt leaves no adapter
                // behind in the designer.
                site.Container.Remove(adapter);
            }
        }

		/// <summary>
		/// Called when [paint picture].
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="PaintEventArgs"/> instance containing the event data.</param>
		private void OnPaintPicture(object sender, PaintEventArgs e)
		{
            // The image is drawn at the same offset as the padding added to the panel width in the
            // constructor.
            e.Graphics.DrawImage(Picture, _picturePadding, _picturePadding);
        }

        /// <summary>
        /// Called when [mouse enter].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnMouseEnter(object sender, EventArgs e)
		{
            // The handler is invoked from both the link label and the picture panel, so the sender
            // is always this control, not the child.
            if (_changedHandlers != null)
            {
                _changedHandlers(this, e);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        #region include generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.linkLabel = new System.Windows.Forms.LinkLabel();
			this.panelPicture = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// linkLabel
			// 
			this.linkLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top 
			|System.Windows.Forms.AnchorStyles.Left) 
			|System.Windows.Forms.AnchorStyles.Right)));
			this.linkLabel.Location = new System.Drawing.Point(28, 0);
			this.linkLabel.Name = "linkLabel";
			this.linkLabel.Size = new System.Drawing.Size(182, 21);
			this.linkLabel.TabIndex = 0;
			this.linkLabel.TabStop = true;
			this.linkLabel.Text = "<Add New DataSource>";
			this.linkLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnLinkLabelClicked);
			this.linkLabel.MouseEnter += new System.EventHandler(this.OnMouseEnter);
			// 
			// panelPicture
			// 
			this.panelPicture.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelPicture.Location = new System.Drawing.Point(0, 0);
			this.panelPicture.Name = "panelPicture";
			this.panelPicture.Size = new System.Drawing.Size(28, 21);
			this.panelPicture.TabIndex = 1;
			this.panelPicture.MouseEnter += new System.EventHandler(this.OnMouseEnter);
			this.panelPicture.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintPicture);
			// 
			// NewDataSourceLink
			// 
			this.Controls.Add(this.linkLabel);
			this.Controls.Add(this.panelPicture);
			this.Name = "NewDataSourceLink";
			this.Size = new System.Drawing.Size(210, 21);
			this.ResumeLayout(false);

		}
        #endregion
    }
