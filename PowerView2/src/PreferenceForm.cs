/*
 * Presents a preferences dialog and turns its settings into a binary block and back: grid style
 * and colours, hint and event-marker flags, a demand file path, the TDD rated current mode, and
 * two fonts with their colours. Callers read the choices through the getters and persist them with
 * SaveAsMemoryStream, whose field order ReadMemoryStream repeats exactly. Chosen fonts live in the
 * Tag of the dbFont and graphFont labels, while the label Text shows family and size. A null Tag
 * falls back to a 9 pt default in both the getters and the writer. The automatic rated current in
 * autoRatedI is shared by SetAutoRatedI, the mode radio handler and the saved block.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Resources;

namespace PowerView2
{
    public class PreferenceForm : PopupForm
    {
        /// <summary>
        /// Last automatic rated current passed to SetAutoRatedI, or restored from a block; it stays
        /// 0 until one of those sets it, and it is shown in the text box only while autoTDD is
        /// checked.
        /// </summary>
        float autoRatedI;

        private System.ComponentModel.IContainer components;
        private CheckBox hintCheck;
        private Button okButton;
        private Button cancelButton;
        private GroupBox groupBox3;
        private ComboBox gridCombo;
        private Label label15;
        private Label label12;
        private Label label3;
        private Label label2;
        private PictureBox dataBoxColourBox;
        private Label label1;
        private PictureBox annotationColorBox;
        private PictureBox gridColorBox;
        private PictureBox backColorBox;
        private CheckBox showMarkerCheck;
        private Button browseButton;
        private TextBox demandFileLabel;
        private Label label4;
        private GroupBox groupBox1;
        /// <summary>
        /// Holds the manual rated current text; the designer starts it disabled because autoTDD
        /// starts checked.
        /// </summary>
        private NumberTextBox numberTextBox1;
        private RadioButton manTDD;
        private RadioButton autoTDD;
        private GroupBox groupBox2;
        private Label label23;
        private Button dbFontButton;
        private Label label33;
        private Button graphFontButton;
        private Label graphFont;
        /// <summary>
        /// The Text shows the chosen font as "family, size pt" and the Tag holds the Font object
        /// itself; graphFont follows the same pattern.
        /// </summary>
        private Label dbFont;
        private PictureBox graphFontColor;
        private PictureBox dbFontColor;
        private Button defaultButton;

        public PreferenceForm()
        {
            InitializeComponent();
            // Forces a valid grid style so GetGridSettings and the saved block never carry -1 when
            // nothing was loaded.
            gridCombo.SelectedIndex = 0;
            // Overrides the designer's checked state, so hints start off until the caller changes
            // them.
            hintCheck.Checked = false;
        }

        public bool IsHintChecked()
        {
            return hintCheck.Checked;
        }

        /// <summary>
        /// Only hides the box; its Checked state is still returned by IsEventChecked and still
        /// saved.
        /// </summary>
        public void SetEventVisible(bool vis)
        {
            showMarkerCheck.Visible = vis;
        }

        public bool IsEventChecked()
        {
            return showMarkerCheck.Checked;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Only an empty box is refused; the content is left to NumberTextBox.
            if (manTDD.Checked && (numberTextBox1.Text.Length == 0))
            {
                MessageBox.Show("Please input a value for Rated Current");
                return;
            }
            // Setting DialogResult closes a form shown with ShowDialog, so the early return above
            // keeps the form open for correction. Automatic mode skips the check because the box
            // then mirrors autoRatedI.
            DialogResult = DialogResult.OK;
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Returns the path as typed or browsed; existence is checked only when a block is read
        /// back.
        /// </summary>
        public string GetDemandFile()
        {
            return demandFileLabel.Text;
        }

        public int[] GetGridSettings()
        {
            // Element order matches the first five fields of the saved block: grid style index,
            // then background, grid, data box and data box line colours as ARGB ints.
            int [] i = new int[5];
            i[0] = gridCombo.SelectedIndex;
            i[1] = backColorBox.BackColor.ToArgb();
            i[2] = gridColorBox.BackColor.ToArgb();
            i[3] = dataBoxColourBox.BackColor.ToArgb();
            i[4] = annotationColorBox.BackColor.ToArgb();
            return i;
        }

        public float GetRatedI()
        {
            // Zero stands for "use the automatic value"; callers cannot tell it apart from a typed
            // rated current of 0.
            if (autoTDD.Checked)
                return 0.0f;
            // The NumberTextBox value is narrowed to float, so very precise entries lose digits.
            return (float)numberTextBox1.getDouble();
        }

        /// <summary>
        /// BinaryWriter writes each int and float as four bytes, each bool as one byte, and each
        /// string with a length prefix, which is how ReadString finds where the string ends. The
        /// returned array can be fed to ReadMemoryStream through a MemoryStream; the reader stops
        /// after the last field, so trailing zero bytes are never consumed.
        /// </summary>
        public byte[] SaveAsMemoryStream()
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter bw = new BinaryWriter(ms);
            // The write order here is the file format; any change must be mirrored in
            // ReadMemoryStream, and new fields go at the end so older blocks still read up to
            // where they stop.
            bw.Write(gridCombo.SelectedIndex);
            bw.Write(backColorBox.BackColor.ToArgb());
            bw.Write(gridColorBox.BackColor.ToArgb());
            bw.Write(dataBoxColourBox.BackColor.ToArgb());
            bw.Write(annotationColorBox.BackColor.ToArgb());
            // Convert.ToByte(bool) yields one byte, 1 for true and 0 for false.
            bw.Write(System.Convert.ToByte(hintCheck.Checked));
            bw.Write(System.Convert.ToByte(showMarkerCheck.Checked));
            bw.Write(demandFileLabel.Text);
            bw.Write(autoRatedI);
            bw.Write(numberTextBox1.Text);
            bw.Write(autoTDD.Checked);

            Font f = (Font)dbFont.Tag;
            // With no chosen font the 9 pt default is written, so the block always holds both font
            // groups.
            if (f == null) f = new Font("Microsoft Sans Serif", 9);
            bw.Write(f.FontFamily.Name);
            bw.Write(f.Size);
            // The style is written as Int16 and read back with ReadInt16, so both sides must
            // change together.
            bw.Write((Int16)f.Style);
            bw.Write(dbFontColor.BackColor.ToArgb());

            f = (Font)graphFont.Tag;
            if (f == null) f = new Font("Microsoft Sans Serif", 9);
            bw.Write(f.FontFamily.Name);
            bw.Write(f.Size);
            bw.Write((Int16)f.Style);
            bw.Write(graphFontColor.BackColor.ToArgb());

            // GetBuffer returns the whole internal buffer, which can be longer than the bytes
            // written; the unused tail is zero bytes.
            return ms.GetBuffer();
        }

        /// <summary>
        /// When no font is chosen, each call creates a new 9 pt Font; otherwise the same Tag
        /// instance is returned every time.
        /// </summary>
        public Font GetDBFont()
        {
            if (dbFont.Tag == null) return new Font("Microsoft Sans Serif", 9);
            return (Font)dbFont.Tag;
        }

        public Font GetGraphFont()
        {
            if (graphFont.Tag == null) return new Font("Microsoft Sans Serif", 9);
            return (Font)graphFont.Tag;
        }

        /// <summary>
        /// Reads from the stream's current position and applies each field as it is read, so a
        /// failure part way leaves the earlier fields applied and the later ones at their previous
        /// values.
        /// </summary>
        public void ReadMemoryStream(Stream stream)
        {
            try 
            { 
            // Fields must be read in exactly the order SaveAsMemoryStream writes them: grid index,
            // four ARGB ints, two flag bytes, demand path, auto rated current, typed text, auto
            // flag, then two font groups of family name, size, Int16 style and ARGB colour.
            BinaryReader br = new BinaryReader(stream);
            // The combo has four items, so only -1 to 3 are accepted; any other value throws
            // ArgumentOutOfRangeException, an ArgumentException, which jumps to the catch and
            // skips every later field.
            gridCombo.SelectedIndex = br.ReadInt32();
            backColorBox.BackColor = Color.FromArgb(br.ReadInt32());
            gridColorBox.BackColor = Color.FromArgb(br.ReadInt32());
            dataBoxColourBox.BackColor = Color.FromArgb(br.ReadInt32());
            annotationColorBox.BackColor = Color.FromArgb(br.ReadInt32());

            hintCheck.Checked = false;
            // The stored hint byte is consumed to keep the stream aligned, but hints always come
            // back unchecked whatever was saved.
            br.ReadByte();
            // Only a byte of exactly 1 counts as checked; Convert.ToByte(true) writes 1, so saved
            // values round-trip.
            showMarkerCheck.Checked = br.ReadByte() == 1;
            string file = br.ReadString();
            // A path to a file that no longer exists is dropped rather than restored, leaving the
            // box empty.
            if (File.Exists(file))
                demandFileLabel.Text = file;
            else demandFileLabel.Text = "";
            // The saved automatic value is restored but the text box is not refreshed from it; the
            // text comes from the stored string on the next line.
            autoRatedI = br.ReadSingle();
            numberTextBox1.Text = br.ReadString();
            // If this value changes autoTDD's state, autoTDD_CheckedChanged runs. Switching to
            // true replaces the text just read with autoRatedI shown to three decimals, while
            // switching to false enables and focuses the box; if the state stays the same, the
            // stored text is kept.
            autoTDD.Checked = br.ReadBoolean();

                // Reaching the font section means the older fields read cleanly, so the label Text
                // is rebuilt from the stored font here; the designer's default text stays only
                // until then.
                Font f = new Font(br.ReadString(), br.ReadSingle(), (FontStyle)br.ReadInt16());
                dbFont.Tag = f;
                dbFontColor.BackColor = Color.FromArgb(br.ReadInt32());
                dbFont.Text = f.FontFamily.Name + ", " + f.Size.ToString("0") + " pt";

                f = new Font(br.ReadString(), br.ReadSingle(), (FontStyle)br.ReadInt16());
                graphFont.Tag = f;
                graphFontColor.BackColor = Color.FromArgb(br.ReadInt32());
                graphFont.Text = f.FontFamily.Name + ", " + f.Size.ToString("0") + " pt";
            }
            catch (Exception ex)  
            {
                // A block that ends before the font section raises EndOfStreamException, and a bad
                // combo index or font size raises an ArgumentException; both are absorbed here,
                // and every other exception is rethrown with its stack intact.
                if (!(ex is ArgumentException || ex is EndOfStreamException)) throw;
                //Fonts or stuff not written
                dbFont.Text = label23.Font.FontFamily.Name + ", " + label23.Font.Size.ToString("0") + " pt";
                graphFont.Text = label23.Font.FontFamily.Name + ", " + label23.Font.Size.ToString("0") + " pt";
            }
        }


        public Color GetDBFontColor()
        {
            return dbFontColor.BackColor;
        }

        public Color GetGraphFontColor()
        {
            return graphFontColor.BackColor;
        }

        private void backColorBox_MouseDown(object sender, MouseEventArgs e)
        {
            PictureBox box = (PictureBox)sender;
            // One handler serves all six colour swatches; sender decides which one changes.
            ColorDialog cd = new ColorDialog();
            cd.Color = box.BackColor;
            // The dialog's custom palette is seeded from Helpers.ColorHelper, the same place the
            // confirmed palette is written back to below.
            cd.CustomColors = Helpers.ColorHelper.GetCustomColors();
            if (cd.ShowDialog() == DialogResult.OK)
            {
                box.BackColor = cd.Color;
                // Custom colours are written back only when the dialog is confirmed.
                Helpers.ColorHelper.WriteCustomColors(cd.CustomColors);
            }
        }

        /// <summary>
        /// Sets the path without checking that it exists.
        /// </summary>
        public void SetDemandFile(string file)
        {
            demandFileLabel.Text = file;
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            // The folder of the current path seeds the dialog; a bare name with no backslash
            // leaves the default folder.
            int slash = demandFileLabel.Text.LastIndexOf("\\");
            if (demandFileLabel.Text.Length > 0 && slash >= 0)
                ofd.InitialDirectory = demandFileLabel.Text.Remove(slash);

            ResourceManager rm = English.ResourceManager;
            // Part of the filter's display text comes from the English resources, while the
            // pattern stays fixed to *.txt; cancelling the dialog keeps the current path.
            ofd.Filter = "Text " + rm.GetString("Files") + "|*.txt";
            if (ofd.ShowDialog() == DialogResult.OK)
                demandFileLabel.Text = ofd.FileName;
        }

        public void SetAutoRatedI(float auto)
        {
            // In manual mode only the stored value changes and the typed text is kept; the new
            // value appears when automatic mode is chosen again.
            autoRatedI = auto;
            // While automatic mode is on, the disabled box mirrors the value, shown to three
            // decimals, e.g. 12.5 becomes "12.500".
            if (autoTDD.Checked)
                numberTextBox1.Text = autoRatedI.ToString("0.000");
        }

        private void autoTDD_CheckedChanged(object sender, EventArgs e)
        {
            // The event fires both when autoTDD is checked and when it is unchecked; choosing
            // manTDD in the same group unchecks autoTDD and runs the else branch.
            if (autoTDD.Checked)
            {
                numberTextBox1.Enabled = false;
                // Re-entering automatic mode discards any typed value in favour of the last
                // automatic one.
                numberTextBox1.Text = autoRatedI.ToString("0.000");
            }
            else
            {
                numberTextBox1.SetSettings(true, false);
                numberTextBox1.Enabled = true;
                // Focus moves the caret into the box so the manual value can be typed straight
                // away.
                numberTextBox1.Focus();
            }
        }

        /// <summary>
        /// Serves dbFontButton. Only the font is picked here; its colour comes from the dbFontColor
        /// swatch.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            // Tag is null until a font is chosen, loaded or reset, so the dialog may open with its
            // own default.
            fd.Font = (Font)dbFont.Tag;
            // On cancel, both Text and Tag stay unchanged, so the label keeps matching the stored
            // font.
            if (fd.ShowDialog() == DialogResult.OK)
            {
                dbFont.Text = fd.Font.FontFamily.Name + ", " + fd.Font.Size.ToString("0") + " pt";
                dbFont.Tag = fd.Font;
            }
        }

        /// <summary>
        /// Same as the data box font handler, applied to graphFont and its Tag.
        /// </summary>
        private void graphFontButton_Click(object sender, EventArgs e)
        {
            FontDialog fd = new FontDialog();
            fd.Font = (Font)graphFont.Tag;
            if (fd.ShowDialog() == DialogResult.OK)
            {
                graphFont.Text = fd.Font.FontFamily.Name + ", " + fd.Font.Size.ToString("0") + " pt";
                graphFont.Tag = fd.Font;
            }
        }

        /// <summary>
        /// Resets both fonts and their colour swatches; grid style, grid colours and the other
        /// settings are left alone.
        /// </summary>
        private void defaultButton_Click(object sender, EventArgs e)
        {
            // The label text is set by hand and must match the font created below.
            dbFont.Text = "Microsoft Sans Serif, 9 pt";
            dbFontColor.BackColor = Color.Black;
            dbFont.Tag = new Font("Microsoft Sans Serif", 9);

            graphFont.Text = "Microsoft Sans Serif, 9 pt";
            graphFontColor.BackColor = Color.Black;
            graphFont.Tag = new Font("Microsoft Sans Serif", 9);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container only when called from Dispose() rather than from a finalizer,
            // then lets the base form release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.hintCheck = new System.Windows.Forms.CheckBox();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.gridColorBox = new System.Windows.Forms.PictureBox();
            this.gridCombo = new System.Windows.Forms.ComboBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dataBoxColourBox = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.annotationColorBox = new System.Windows.Forms.PictureBox();
            this.backColorBox = new System.Windows.Forms.PictureBox();
            this.showMarkerCheck = new System.Windows.Forms.CheckBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.demandFileLabel = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.numberTextBox1 = new PowerView2.NumberTextBox();
            this.manTDD = new System.Windows.Forms.RadioButton();
            this.autoTDD = new System.Windows.Forms.RadioButton();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.graphFontButton = new System.Windows.Forms.Button();
            this.dbFontButton = new System.Windows.Forms.Button();
            this.label33 = new System.Windows.Forms.Label();
            this.graphFont = new System.Windows.Forms.Label();
            this.dbFont = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.graphFontColor = new System.Windows.Forms.PictureBox();
            this.dbFontColor = new System.Windows.Forms.PictureBox();
            this.defaultButton = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridColorBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataBoxColourBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.annotationColorBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.backColorBox)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphFontColor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbFontColor)).BeginInit();
            this.SuspendLayout();
            // 
            // hintCheck
            // 
            this.hintCheck.AutoSize = true;
            this.hintCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.hintCheck.Checked = true;
            this.hintCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.hintCheck.Location = new System.Drawing.Point(250, 66);
            this.hintCheck.Name = "hintCheck";
            this.hintCheck.Size = new System.Drawing.Size(83, 17);
            this.hintCheck.TabIndex = 1;
            this.hintCheck.Text = "Show Hints:";
            this.hintCheck.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.Location = new System.Drawing.Point(313, 306);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.Location = new System.Drawing.Point(394, 306);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.gridColorBox);
            this.groupBox3.Controls.Add(this.gridCombo);
            this.groupBox3.Controls.Add(this.label15);
            this.groupBox3.Controls.Add(this.label12);
            this.groupBox3.Controls.Add(this.label3);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.dataBoxColourBox);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Controls.Add(this.annotationColorBox);
            this.groupBox3.Controls.Add(this.backColorBox);
            this.groupBox3.Location = new System.Drawing.Point(16, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(225, 163);
            this.groupBox3.TabIndex = 6;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Default Grid Settings";
            // 
            // gridColorBox
            // 
            this.gridColorBox.BackColor = System.Drawing.Color.Black;
            this.gridColorBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gridColorBox.Location = new System.Drawing.Point(139, 82);
            this.gridColorBox.Name = "gridColorBox";
            this.gridColorBox.Size = new System.Drawing.Size(50, 17);
            this.gridColorBox.TabIndex = 2;
            this.gridColorBox.TabStop = false;
            this.gridColorBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.backColorBox_MouseDown);
            // 
            // gridCombo
            // 
            this.gridCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.gridCombo.FormattingEnabled = true;
            this.gridCombo.Items.AddRange(new object[] {
            "Solid",
            "Dash",
            "Dot",
            "None"});
            this.gridCombo.Location = new System.Drawing.Point(107, 32);
            this.gridCombo.Name = "gridCombo";
            this.gridCombo.Size = new System.Drawing.Size(82, 21);
            this.gridCombo.TabIndex = 4;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 105);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(87, 13);
            this.label15.TabIndex = 3;
            this.label15.Text = "Data Box Colour:";
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 128);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(110, 13);
            this.label12.TabIndex = 3;
            this.label12.Text = "Data Box Line Colour:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 13);
            this.label3.TabIndex = 3;
            this.label3.Text = "Grid Colour:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(101, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Background Colour:";
            // 
            // dataBoxColourBox
            // 
            this.dataBoxColourBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.dataBoxColourBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dataBoxColourBox.Location = new System.Drawing.Point(139, 105);
            this.dataBoxColourBox.Name = "dataBoxColourBox";
            this.dataBoxColourBox.Size = new System.Drawing.Size(50, 17);
            this.dataBoxColourBox.TabIndex = 2;
            this.dataBoxColourBox.TabStop = false;
            this.dataBoxColourBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.backColorBox_MouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 35);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Grid Style:";
            // 
            // annotationColorBox
            // 
            this.annotationColorBox.BackColor = System.Drawing.Color.Black;
            this.annotationColorBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.annotationColorBox.Location = new System.Drawing.Point(139, 128);
            this.annotationColorBox.Name = "annotationColorBox";
            this.annotationColorBox.Size = new System.Drawing.Size(50, 17);
            this.annotationColorBox.TabIndex = 2;
            this.annotationColorBox.TabStop = false;
            this.annotationColorBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.backColorBox_MouseDown);
            // 
            // backColorBox
            // 
            this.backColorBox.BackColor = System.Drawing.Color.LightGray;
            this.backColorBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.backColorBox.Location = new System.Drawing.Point(139, 59);
            this.backColorBox.Name = "backColorBox";
            this.backColorBox.Size = new System.Drawing.Size(50, 17);
            this.backColorBox.TabIndex = 2;
            this.backColorBox.TabStop = false;
            this.backColorBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.backColorBox_MouseDown);
            // 
            // showMarkerCheck
            // 
            this.showMarkerCheck.AutoSize = true;
            this.showMarkerCheck.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.showMarkerCheck.Checked = true;
            this.showMarkerCheck.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showMarkerCheck.Location = new System.Drawing.Point(344, 66);
            this.showMarkerCheck.Name = "showMarkerCheck";
            this.showMarkerCheck.Size = new System.Drawing.Size(125, 17);
            this.showMarkerCheck.TabIndex = 7;
            this.showMarkerCheck.Text = "Show Event Markers";
            this.showMarkerCheck.UseVisualStyleBackColor = true;
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(412, 28);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(57, 23);
            this.browseButton.TabIndex = 8;
            this.browseButton.Text = "Browse..";
            this.browseButton.UseVisualStyleBackColor = true;
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // demandFileLabel
            // 
            this.demandFileLabel.Location = new System.Drawing.Point(250, 28);
            this.demandFileLabel.Name = "demandFileLabel";
            this.demandFileLabel.Size = new System.Drawing.Size(156, 20);
            this.demandFileLabel.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(247, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(128, 13);
            this.label4.TabIndex = 3;
            this.label4.Text = "Demand and Costing File:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.numberTextBox1);
            this.groupBox1.Controls.Add(this.manTDD);
            this.groupBox1.Controls.Add(this.autoTDD);
            this.groupBox1.Location = new System.Drawing.Point(250, 89);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(219, 85);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "TDD Rated Current:";
            // 
            // numberTextBox1
            // 
            this.numberTextBox1.Enabled = false;
            this.numberTextBox1.Location = new System.Drawing.Point(113, 52);
            this.numberTextBox1.Name = "numberTextBox1";
            this.numberTextBox1.Size = new System.Drawing.Size(89, 20);
            this.numberTextBox1.TabIndex = 1;
            // 
            // manTDD
            // 
            this.manTDD.AutoSize = true;
            this.manTDD.Location = new System.Drawing.Point(18, 53);
            this.manTDD.Name = "manTDD";
            this.manTDD.Size = new System.Drawing.Size(91, 17);
            this.manTDD.TabIndex = 0;
            this.manTDD.Text = "Rated Current";
            this.manTDD.UseVisualStyleBackColor = true;
            // 
            // autoTDD
            // 
            this.autoTDD.AutoSize = true;
            this.autoTDD.Checked = true;
            this.autoTDD.Location = new System.Drawing.Point(18, 30);
            this.autoTDD.Name = "autoTDD";
            this.autoTDD.Size = new System.Drawing.Size(104, 17);
            this.autoTDD.TabIndex = 0;
            this.autoTDD.TabStop = true;
            this.autoTDD.Text = "Max Avg Current";
            this.autoTDD.UseVisualStyleBackColor = true;
            this.autoTDD.CheckedChanged += new System.EventHandler(this.autoTDD_CheckedChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.defaultButton);
            this.groupBox2.Controls.Add(this.graphFontButton);
            this.groupBox2.Controls.Add(this.dbFontButton);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.graphFont);
            this.groupBox2.Controls.Add(this.dbFont);
            this.groupBox2.Controls.Add(this.label23);
            this.groupBox2.Controls.Add(this.graphFontColor);
            this.groupBox2.Controls.Add(this.dbFontColor);
            this.groupBox2.Location = new System.Drawing.Point(16, 181);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(453, 119);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Font Settings";
            // 
            // graphFontButton
            // 
            this.graphFontButton.Location = new System.Drawing.Point(378, 61);
            this.graphFontButton.Name = "graphFontButton";
            this.graphFontButton.Size = new System.Drawing.Size(63, 23);
            this.graphFontButton.TabIndex = 1;
            this.graphFontButton.Text = "Change";
            this.graphFontButton.UseVisualStyleBackColor = true;
            this.graphFontButton.Click += new System.EventHandler(this.graphFontButton_Click);
            // 
            // dbFontButton
            // 
            this.dbFontButton.Location = new System.Drawing.Point(378, 23);
            this.dbFontButton.Name = "dbFontButton";
            this.dbFontButton.Size = new System.Drawing.Size(63, 23);
            this.dbFontButton.TabIndex = 1;
            this.dbFontButton.Text = "Change";
            this.dbFontButton.UseVisualStyleBackColor = true;
            this.dbFontButton.Click += new System.EventHandler(this.button1_Click);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(11, 66);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(63, 13);
            this.label33.TabIndex = 0;
            this.label33.Text = "Graph Font:";
            // 
            // graphFont
            // 
            this.graphFont.AutoSize = true;
            this.graphFont.Location = new System.Drawing.Point(104, 66);
            this.graphFont.Name = "graphFont";
            this.graphFont.Size = new System.Drawing.Size(125, 13);
            this.graphFont.TabIndex = 0;
            this.graphFont.Text = "Microsoft Sans Serif, 9 pt";
            // 
            // dbFont
            // 
            this.dbFont.AutoSize = true;
            this.dbFont.Location = new System.Drawing.Point(104, 28);
            this.dbFont.Name = "dbFont";
            this.dbFont.Size = new System.Drawing.Size(125, 13);
            this.dbFont.TabIndex = 0;
            this.dbFont.Text = "Microsoft Sans Serif, 9 pt";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(11, 28);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(78, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Data Box Font:";
            // 
            // graphFontColor
            // 
            this.graphFontColor.BackColor = System.Drawing.Color.Black;
            this.graphFontColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.graphFontColor.Location = new System.Drawing.Point(322, 64);
            this.graphFontColor.Name = "graphFontColor";
            this.graphFontColor.Size = new System.Drawing.Size(50, 17);
            this.graphFontColor.TabIndex = 2;
            this.graphFontColor.TabStop = false;
            this.graphFontColor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.backColorBox_MouseDown);
            // 
            // dbFontColor
            // 
            this.dbFontColor.BackColor = System.Drawing.Color.Black;
            this.dbFontColor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dbFontColor.Location = new System.Drawing.Point(322, 26);
            this.dbFontColor.Name = "dbFontColor";
            this.dbFontColor.Size = new System.Drawing.Size(50, 17);
            this.dbFontColor.TabIndex = 2;
            this.dbFontColor.TabStop = false;
            this.dbFontColor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.backColorBox_MouseDown);
            // 
            // defaultButton
            // 
            this.defaultButton.Location = new System.Drawing.Point(14, 90);
            this.defaultButton.Name = "defaultButton";
            this.defaultButton.Size = new System.Drawing.Size(75, 23);
            this.defaultButton.TabIndex = 3;
            this.defaultButton.Text = "Default";
            this.defaultButton.UseVisualStyleBackColor = true;
            this.defaultButton.Click += new System.EventHandler(this.defaultButton_Click);
            // 
            // PreferenceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 341);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.demandFileLabel);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.showMarkerCheck);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.hintCheck);
            this.Name = "PreferenceForm";
            this.ShowIcon = false;
            this.Text = "Preferences";
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridColorBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataBoxColourBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.annotationColorBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.backColorBox)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.graphFontColor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dbFontColor)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
