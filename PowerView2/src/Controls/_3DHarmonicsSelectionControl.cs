/*
 * Shows a row of five buttons, and each click raises ElementRequested carrying a
 * _3DHarmonicsSelected value that names which element was chosen. InitializeComponent creates the
 * buttons and wires their Click handlers, then Initialize replaces the designer captions, so it
 * must run second. ElementRequestedEventArgs carries the chosen value to subscribers.
 */
#region

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PowerView2.Forms;

#endregion

namespace PowerView2.Controls
{
	/// <summary>
	/// Handlers subscribed to ElementRequested must match this signature.
	/// </summary>
	public delegate void ElementRequestedEventHandler(object sender, ElementRequestedEventArgs e);

	/// <summary>
	/// Summary description for _3DHarmonicsSelectionControl.
	/// </summary>
	public class _3DHarmonicsSelectionControl : UserControl
	{
		public event ElementRequestedEventHandler ElementRequested;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components;

		private Button ChannelsButton;

		private Button TimesButton;

		private Button ColoursButton;

		private Button HarmonicsButton;

		private Button MagnitudesButton;

		public _3DHarmonicsSelectionControl()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Must come after InitializeComponent, because the button fields are null until it
			// creates them.
			Initialize();
		}

		private void Initialize()
		{
			// These captions override the designer text, so "Channels" is shown as "Channel".
			ChannelsButton.Text = "Channel";
			ColoursButton.Text = "Colour";
			TimesButton.Text = "Time Interval";
			HarmonicsButton.Text = "Harm Interval";
			MagnitudesButton.Text = "Scaling";
		}

		protected void OnElementRequested(_3DHarmonicsSelected TheSelectedElement)
		{
			// With no subscriber attached, a button click has no effect.
			if(ElementRequested != null)
			{
				ElementRequested(this, new ElementRequestedEventArgs(TheSelectedElement));
			}
		}

		/// <summary>
		/// Each click handler maps its button to one enum value and is attached in
		/// InitializeComponent.
		/// </summary>
		private void ChannelsButton_Click(object sender, EventArgs e)
		{
			OnElementRequested(_3DHarmonicsSelected.Channels);
		}

		private void ColoursButton_Click(object sender, EventArgs e)
		{
			OnElementRequested(_3DHarmonicsSelected.Colours);
		}

		private void TimesButton_Click(object sender, EventArgs e)
		{
			OnElementRequested(_3DHarmonicsSelected.Times);
		}

		private void HarmonicsButton_Click(object sender, EventArgs e)
		{
			OnElementRequested(_3DHarmonicsSelected.Harmonics);
		}

		private void MagnitudesButton_Click(object sender, EventArgs e)
		{
			OnElementRequested(_3DHarmonicsSelected.Magnitudes);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so this check is what prevents a null
			// dereference.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.ChannelsButton = new Button();
			this.TimesButton = new Button();
			this.ColoursButton = new Button();
			this.HarmonicsButton = new Button();
			this.MagnitudesButton = new Button();
			this.SuspendLayout();
			// 
			// ChannelsButton
			// 
			this.ChannelsButton.Location = new Point(6, 6);
			this.ChannelsButton.Name = "ChannelsButton";
			this.ChannelsButton.Size = new Size(100, 23);
			this.ChannelsButton.TabIndex = 0;
			this.ChannelsButton.Text = "Channels";
			this.ChannelsButton.UseVisualStyleBackColor = true;
			this.ChannelsButton.Click += new EventHandler(this.ChannelsButton_Click);
			// 
			// TimesButton
			// 
			this.TimesButton.Location = new Point(218, 6);
			this.TimesButton.Name = "TimesButton";
			this.TimesButton.Size = new Size(100, 23);
			this.TimesButton.TabIndex = 2;
			this.TimesButton.Text = "Times";
			this.TimesButton.UseVisualStyleBackColor = true;
			this.TimesButton.Click += new EventHandler(this.TimesButton_Click);
			// 
			// ColoursButton
			// 
			this.ColoursButton.Location = new Point(112, 6);
			this.ColoursButton.Name = "ColoursButton";
			this.ColoursButton.Size = new Size(100, 23);
			this.ColoursButton.TabIndex = 1;
			this.ColoursButton.Text = "Colours";
			this.ColoursButton.UseVisualStyleBackColor = true;
			this.ColoursButton.Click += new EventHandler(this.ColoursButton_Click);
			// 
			// HarmonicsButton
			// 
			this.HarmonicsButton.Location = new Point(324, 6);
			this.HarmonicsButton.Name = "HarmonicsButton";
			this.HarmonicsButton.Size = new Size(100, 23);
			this.HarmonicsButton.TabIndex = 3;
			this.HarmonicsButton.Text = "Harmonics";
			this.HarmonicsButton.UseVisualStyleBackColor = true;
			this.HarmonicsButton.Click += new EventHandler(this.HarmonicsButton_Click);
			// 
			// MagnitudesButton
			// 
			this.MagnitudesButton.Location = new Point(430, 6);
			this.MagnitudesButton.Name = "MagnitudesButton";
			this.MagnitudesButton.Size = new Size(100, 23);
			this.MagnitudesButton.TabIndex = 4;
			this.MagnitudesButton.Text = "Magnitudes";
			this.MagnitudesButton.UseVisualStyleBackColor = true;
			this.MagnitudesButton.Click += new EventHandler(this.MagnitudesButton_Click);
			// 
			// _3DHarmonicsSelectionControl
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.MagnitudesButton);
			this.Controls.Add(this.HarmonicsButton);
			this.Controls.Add(this.ColoursButton);
			this.Controls.Add(this.TimesButton);
			this.Controls.Add(this.ChannelsButton);
			this.Name = "_3DHarmonicsSelectionControl";
			this.Size = new Size(535, 35);
			this.ResumeLayout(false);
		}

		#endregion
	}

	/// <summary>
	/// The selected value is set only in the constructor and exposed through a getter, so it cannot
	/// change afterwards.
	/// </summary>
	public class ElementRequestedEventArgs : EventArgs
	{
			
		private _3DHarmonicsSelected _SelectedElement;

		public _3DHarmonicsSelected SelectedElement
		{
			get
			{
				return _SelectedElement;
			}
		}

		public ElementRequestedEventArgs(_3DHarmonicsSelected TheSelectedElement)
		{
			_SelectedElement = TheSelectedElement;
		}
	}
}
