/*
 * Holds the six free-text fields of a report title page in child handler controls and converts
 * them to and from a PQSTitleDetails. The TitleDetails property reads all six handlers into a new
 * object and writes all six back. SetTemplate loads the same six handlers from a template's Title
 * section, and SetFile blanks them. The handlers are the only place the text is kept, so whichever
 * of these calls runs last decides what the editor shows.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PowerView2.Elements.PQS.Details;
using PowerView2.Elements.PQS.Details.Detailed;
using PowerView2.Forms.PQS;

namespace PowerView2.Controls.PQS.Editor
{
    /// <summary>
    /// Editor for the report title page. Every field is free text, and the values live only in the
    /// child handlers.
    /// </summary>
    public class PQSTitleEditor : UserControl
    {

        private PQSForm Form;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel MainPanel;
        private System.Windows.Forms.GroupBox ConfigurationGroupBox;
        private System.Windows.Forms.Label TitleLabel;
        /// <summary>
        /// The title uses its own handler type. The designer sizes it 220 by 20, narrower than the
        /// 350-pixel-wide handlers used for the other fields.
        /// </summary>
        private PQSTitleTitleHandler MainPQSTitleTitleHandler;
        private System.Windows.Forms.Label NotesLabel;
        /// <summary>
        /// Notes, Location, Prepared For and Prepared By share the multiline handler type, each 350
        /// by 75 in the designer. Only the date uses the single-line handler.
        /// </summary>
        private PQSTitleMultilineHandler NotesPQSTitleMultilineHandler;
        private System.Windows.Forms.Label LocationLabel;
        private System.Windows.Forms.Label DateLabel;
        private System.Windows.Forms.Label PreparedByLabel;
        private System.Windows.Forms.Label PreparedForLabel;
        private PQSTitleMultilineHandler PreparedByPQSTitleMultilineHandler;
        private PQSTitleMultilineHandler PreparedForPQSTitleMultilineHandler;
        private PQSTitleMultilineHandler LocationPQSTitleMultilineHandler;
        private PQSTitleSinglelineHandler DatePQSTitleSinglelineHandler;

        /// <summary>
        /// Browsable(false) hides the property from the property grid, and the Hidden serialization
        /// setting keeps the designer from writing it into InitializeComponent.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PQSTitleDetails TitleDetails
        {
            get
            {
                // Builds a new details object on every read, so changing the returned object does
                // not change the editor.
                return new PQSTitleDetails()
                {
                    Title           = MainPQSTitleTitleHandler.Title,
                    Notes           = NotesPQSTitleMultilineHandler.Multiline,
                    Location        = LocationPQSTitleMultilineHandler.Multiline,
                    PreparedFor     = PreparedForPQSTitleMultilineHandler.Multiline,
                    PreparedBy      = PreparedByPQSTitleMultilineHandler.Multiline,
                    Date            = DatePQSTitleSinglelineHandler.Singleline,
                };
            }
            set
            {
                // The value is dereferenced without a check, so assigning null throws. This is the
                // same mapping as SetTemplate.
                MainPQSTitleTitleHandler.Title                          = value.Title;
                NotesPQSTitleMultilineHandler.Multiline                 = value.Notes;
                LocationPQSTitleMultilineHandler.Multiline              = value.Location;
                PreparedForPQSTitleMultilineHandler.Multiline           = value.PreparedFor;
                PreparedByPQSTitleMultilineHandler.Multiline            = value.PreparedBy;
                DatePQSTitleSinglelineHandler.Singleline                = value.Date;
            }
        }

        /// <summary>
        /// InitializeComponent must run before Initialize, because Initialize touches MainPanel,
        /// which is only created there. Reversing the two calls would throw a
        /// NullReferenceException.
        /// </summary>
        public PQSTitleEditor()
        {
            InitializeComponent();
            Initialize();
        }

        private void Initialize()
        {
            // With no anchors, the panel keeps its position relative to the centre of the control
            // rather than stretching. Turning off AutoSize overrides the designer setting, so the
            // container decides the editor's size.
            this.MainPanel.Anchor   = AnchorStyles.None;
            this.AutoSize           = false;
        }

        public void SetForm(PQSForm TheForm)
        {
            Form = TheForm;
        }

        /// <summary>
        /// Only the Title section of the template is used. The template's other sections are
        /// ignored by this editor.
        /// </summary>
        public void SetTemplate(PQSDetails TheTemplate)
        {
            // The template's Title must be non-null, because each of its fields is read without a
            // check.
            PQSTitleDetails TitleDetails = TheTemplate.Title;

            MainPQSTitleTitleHandler.Title                      = TitleDetails.Title;
            NotesPQSTitleMultilineHandler.Multiline             = TitleDetails.Notes;
            LocationPQSTitleMultilineHandler.Multiline          = TitleDetails.Location;
            PreparedForPQSTitleMultilineHandler.Multiline       = TitleDetails.PreparedFor;
            PreparedByPQSTitleMultilineHandler.Multiline        = TitleDetails.PreparedBy;
            DatePQSTitleSinglelineHandler.Singleline            = TitleDetails.Date;

        }

        /// <summary>
        /// Clears every field to an empty string, whatever file is passed in. Loading a file
        /// therefore discards any title text already typed.
        /// </summary>
        public void SetFile(FileBase TheFile)
        {
            MainPQSTitleTitleHandler.Title                      = string.Empty;
            NotesPQSTitleMultilineHandler.Multiline             = string.Empty;
            LocationPQSTitleMultilineHandler.Multiline          = string.Empty;
            PreparedForPQSTitleMultilineHandler.Multiline       = string.Empty;
            PreparedByPQSTitleMultilineHandler.Multiline        = string.Empty;
            DatePQSTitleSinglelineHandler.Singleline            = string.Empty;
        }

        /// <summary>
        /// Disposes the designer's component container when disposing is true, then lets the base
        /// class dispose the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while the children are added and resumed at the end. Tab indices
        /// pair each label with its field: Title 0/1, Notes 2/3, Location 4/5, Prepared For 6/7,
        /// Prepared By 8/9 and Date 10/11. The multiline rows sit 85 pixels apart, at y = 57, 142,
        /// 227, 312 and 397.
        /// </summary>
        private void InitializeComponent()
        {
            this.MainPanel = new System.Windows.Forms.Panel();
            this.ConfigurationGroupBox = new System.Windows.Forms.GroupBox();
            this.DateLabel = new System.Windows.Forms.Label();
            this.PreparedByLabel = new System.Windows.Forms.Label();
            this.PreparedForLabel = new System.Windows.Forms.Label();
            this.LocationLabel = new System.Windows.Forms.Label();
            this.NotesLabel = new System.Windows.Forms.Label();
            this.TitleLabel = new System.Windows.Forms.Label();
            this.DatePQSTitleSinglelineHandler = new PowerView2.Controls.PQS.PQSTitleSinglelineHandler();
            this.PreparedByPQSTitleMultilineHandler = new PowerView2.Controls.PQS.PQSTitleMultilineHandler();
            this.PreparedForPQSTitleMultilineHandler = new PowerView2.Controls.PQS.PQSTitleMultilineHandler();
            this.LocationPQSTitleMultilineHandler = new PowerView2.Controls.PQS.PQSTitleMultilineHandler();
            this.NotesPQSTitleMultilineHandler = new PowerView2.Controls.PQS.PQSTitleMultilineHandler();
            this.MainPQSTitleTitleHandler = new PowerView2.Controls.PQS.PQSTitleTitleHandler();
            this.MainPanel.SuspendLayout();
            this.ConfigurationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // MainPanel
            // 
            this.MainPanel.AutoSize = true;
            this.MainPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPanel.Controls.Add(this.ConfigurationGroupBox);
            this.MainPanel.Location = new System.Drawing.Point(0, 0);
            this.MainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.MainPanel.Name = "MainPanel";
            this.MainPanel.Size = new System.Drawing.Size(476, 441);
            this.MainPanel.TabIndex = 0;
            // 
            // ConfigurationGroupBox
            // 
            this.ConfigurationGroupBox.Controls.Add(this.DatePQSTitleSinglelineHandler);
            this.ConfigurationGroupBox.Controls.Add(this.PreparedByPQSTitleMultilineHandler);
            this.ConfigurationGroupBox.Controls.Add(this.PreparedForPQSTitleMultilineHandler);
            this.ConfigurationGroupBox.Controls.Add(this.LocationPQSTitleMultilineHandler);
            this.ConfigurationGroupBox.Controls.Add(this.DateLabel);
            this.ConfigurationGroupBox.Controls.Add(this.PreparedByLabel);
            this.ConfigurationGroupBox.Controls.Add(this.PreparedForLabel);
            this.ConfigurationGroupBox.Controls.Add(this.LocationLabel);
            this.ConfigurationGroupBox.Controls.Add(this.NotesPQSTitleMultilineHandler);
            this.ConfigurationGroupBox.Controls.Add(this.NotesLabel);
            this.ConfigurationGroupBox.Controls.Add(this.TitleLabel);
            this.ConfigurationGroupBox.Controls.Add(this.MainPQSTitleTitleHandler);
            this.ConfigurationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.ConfigurationGroupBox.Name = "ConfigurationGroupBox";
            this.ConfigurationGroupBox.Size = new System.Drawing.Size(470, 435);
            this.ConfigurationGroupBox.TabIndex = 0;
            this.ConfigurationGroupBox.TabStop = false;
            this.ConfigurationGroupBox.Text = "Configuration";
            // 
            // DateLabel
            // 
            this.DateLabel.AutoSize = true;
            this.DateLabel.Location = new System.Drawing.Point(25, 400);
            this.DateLabel.Name = "DateLabel";
            this.DateLabel.Size = new System.Drawing.Size(68, 13);
            this.DateLabel.TabIndex = 10;
            this.DateLabel.Text = "Report Date:";
            // 
            // PreparedByLabel
            // 
            this.PreparedByLabel.AutoSize = true;
            this.PreparedByLabel.Location = new System.Drawing.Point(25, 315);
            this.PreparedByLabel.Name = "PreparedByLabel";
            this.PreparedByLabel.Size = new System.Drawing.Size(68, 13);
            this.PreparedByLabel.TabIndex = 8;
            this.PreparedByLabel.Text = "Prepared By:";
            // 
            // PreparedForLabel
            // 
            this.PreparedForLabel.AutoSize = true;
            this.PreparedForLabel.Location = new System.Drawing.Point(22, 230);
            this.PreparedForLabel.Name = "PreparedForLabel";
            this.PreparedForLabel.Size = new System.Drawing.Size(71, 13);
            this.PreparedForLabel.TabIndex = 6;
            this.PreparedForLabel.Text = "Prepared For:";
            // 
            // LocationLabel
            // 
            this.LocationLabel.AutoSize = true;
            this.LocationLabel.Location = new System.Drawing.Point(42, 145);
            this.LocationLabel.Name = "LocationLabel";
            this.LocationLabel.Size = new System.Drawing.Size(51, 13);
            this.LocationLabel.TabIndex = 4;
            this.LocationLabel.Text = "Location:";
            // 
            // NotesLabel
            // 
            this.NotesLabel.AutoSize = true;
            this.NotesLabel.Location = new System.Drawing.Point(20, 60);
            this.NotesLabel.Name = "NotesLabel";
            this.NotesLabel.Size = new System.Drawing.Size(73, 13);
            this.NotesLabel.TabIndex = 2;
            this.NotesLabel.Text = "Report Notes:";
            // 
            // TitleLabel
            // 
            this.TitleLabel.AutoSize = true;
            this.TitleLabel.Location = new System.Drawing.Point(28, 30);
            this.TitleLabel.Name = "TitleLabel";
            this.TitleLabel.Size = new System.Drawing.Size(65, 13);
            this.TitleLabel.TabIndex = 0;
            this.TitleLabel.Text = "Report Title:";
            // 
            // DatePQSTitleSinglelineHandler
            // 
            this.DatePQSTitleSinglelineHandler.AutoSize = true;
            this.DatePQSTitleSinglelineHandler.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.DatePQSTitleSinglelineHandler.Location = new System.Drawing.Point(99, 397);
            this.DatePQSTitleSinglelineHandler.Name = "DatePQSTitleSinglelineHandler";
            this.DatePQSTitleSinglelineHandler.Singleline = "";
            this.DatePQSTitleSinglelineHandler.Size = new System.Drawing.Size(350, 20);
            this.DatePQSTitleSinglelineHandler.TabIndex = 11;
            // 
            // PreparedByPQSTitleMultilineHandler
            // 
            this.PreparedByPQSTitleMultilineHandler.AutoSize = true;
            this.PreparedByPQSTitleMultilineHandler.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PreparedByPQSTitleMultilineHandler.Location = new System.Drawing.Point(99, 312);
            this.PreparedByPQSTitleMultilineHandler.Multiline = "";
            this.PreparedByPQSTitleMultilineHandler.Name = "PreparedByPQSTitleMultilineHandler";
            this.PreparedByPQSTitleMultilineHandler.Size = new System.Drawing.Size(350, 75);
            this.PreparedByPQSTitleMultilineHandler.TabIndex = 9;
            // 
            // PreparedForPQSTitleMultilineHandler
            // 
            this.PreparedForPQSTitleMultilineHandler.AutoSize = true;
            this.PreparedForPQSTitleMultilineHandler.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.PreparedForPQSTitleMultilineHandler.Location = new System.Drawing.Point(99, 227);
            this.PreparedForPQSTitleMultilineHandler.Multiline = "";
            this.PreparedForPQSTitleMultilineHandler.Name = "PreparedForPQSTitleMultilineHandler";
            this.PreparedForPQSTitleMultilineHandler.Size = new System.Drawing.Size(350, 75);
            this.PreparedForPQSTitleMultilineHandler.TabIndex = 7;
            // 
            // LocationPQSTitleMultilineHandler
            // 
            this.LocationPQSTitleMultilineHandler.AutoSize = true;
            this.LocationPQSTitleMultilineHandler.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.LocationPQSTitleMultilineHandler.Location = new System.Drawing.Point(99, 142);
            this.LocationPQSTitleMultilineHandler.Multiline = "";
            this.LocationPQSTitleMultilineHandler.Name = "LocationPQSTitleMultilineHandler";
            this.LocationPQSTitleMultilineHandler.Size = new System.Drawing.Size(350, 75);
            this.LocationPQSTitleMultilineHandler.TabIndex = 5;
            // 
            // NotesPQSTitleMultilineHandler
            // 
            this.NotesPQSTitleMultilineHandler.AutoSize = true;
            this.NotesPQSTitleMultilineHandler.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.NotesPQSTitleMultilineHandler.Location = new System.Drawing.Point(99, 57);
            this.NotesPQSTitleMultilineHandler.Multiline = "";
            this.NotesPQSTitleMultilineHandler.Name = "NotesPQSTitleMultilineHandler";
            this.NotesPQSTitleMultilineHandler.Size = new System.Drawing.Size(350, 75);
            this.NotesPQSTitleMultilineHandler.TabIndex = 3;
            // 
            // MainPQSTitleTitleHandler
            // 
            this.MainPQSTitleTitleHandler.AutoSize = true;
            this.MainPQSTitleTitleHandler.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.MainPQSTitleTitleHandler.Location = new System.Drawing.Point(99, 27);
            this.MainPQSTitleTitleHandler.Name = "MainPQSTitleTitleHandler";
            this.MainPQSTitleTitleHandler.Size = new System.Drawing.Size(220, 20);
            this.MainPQSTitleTitleHandler.TabIndex = 1;
            this.MainPQSTitleTitleHandler.Title = "";
            // 
            // PQSTitleEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.MainPanel);
            this.Name = "PQSTitleEditor";
            this.Size = new System.Drawing.Size(476, 441);
            this.MainPanel.ResumeLayout(false);
            this.ConfigurationGroupBox.ResumeLayout(false);
            this.ConfigurationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
