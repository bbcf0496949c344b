namespace Maker.Forms
{
    partial class OptionCardForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.InformationGroupBox = new System.Windows.Forms.GroupBox();
            this.FileButton = new System.Windows.Forms.Button();
            this.CardButton = new System.Windows.Forms.Button();
            this.FileTextBox = new System.Windows.Forms.TextBox();
            this.CardTextBox = new System.Windows.Forms.TextBox();
            this.FileLabel = new System.Windows.Forms.Label();
            this.CardLabel = new System.Windows.Forms.Label();
            this.QuitButton = new System.Windows.Forms.Button();
            this.CreateButton = new System.Windows.Forms.Button();
            this.PQLOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.MainCardCreator = new Maker.Components.CardCreator(this.components);
            this.InformationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // InformationGroupBox
            // 
            this.InformationGroupBox.Controls.Add(this.FileButton);
            this.InformationGroupBox.Controls.Add(this.CardButton);
            this.InformationGroupBox.Controls.Add(this.FileTextBox);
            this.InformationGroupBox.Controls.Add(this.CardTextBox);
            this.InformationGroupBox.Controls.Add(this.FileLabel);
            this.InformationGroupBox.Controls.Add(this.CardLabel);
            this.InformationGroupBox.Location = new System.Drawing.Point(12, 12);
            this.InformationGroupBox.Name = "InformationGroupBox";
            this.InformationGroupBox.Size = new System.Drawing.Size(460, 100);
            this.InformationGroupBox.TabIndex = 0;
            this.InformationGroupBox.TabStop = false;
            this.InformationGroupBox.Text = "Information";
            // 
            // FileButton
            // 
            this.FileButton.Location = new System.Drawing.Point(364, 55);
            this.FileButton.Name = "FileButton";
            this.FileButton.Size = new System.Drawing.Size(75, 23);
            this.FileButton.TabIndex = 5;
            this.FileButton.Text = "Browse";
            this.FileButton.UseVisualStyleBackColor = true;
            this.FileButton.Click += new System.EventHandler(this.FileButton_Click);
            // 
            // CardButton
            // 
            this.CardButton.Location = new System.Drawing.Point(364, 25);
            this.CardButton.Name = "CardButton";
            this.CardButton.Size = new System.Drawing.Size(75, 23);
            this.CardButton.TabIndex = 2;
            this.CardButton.Text = "Browse";
            this.CardButton.UseVisualStyleBackColor = true;
            this.CardButton.Click += new System.EventHandler(this.CardButton_Click);
            // 
            // FileTextBox
            // 
            this.FileTextBox.Location = new System.Drawing.Point(58, 57);
            this.FileTextBox.Name = "FileTextBox";
            this.FileTextBox.ReadOnly = true;
            this.FileTextBox.Size = new System.Drawing.Size(300, 20);
            this.FileTextBox.TabIndex = 4;
            this.FileTextBox.TextChanged += new System.EventHandler(this.FileTextBox_TextChanged);
            // 
            // CardTextBox
            // 
            this.CardTextBox.Location = new System.Drawing.Point(58, 27);
            this.CardTextBox.Name = "CardTextBox";
            this.CardTextBox.ReadOnly = true;
            this.CardTextBox.Size = new System.Drawing.Size(300, 20);
            this.CardTextBox.TabIndex = 1;
            this.CardTextBox.TextChanged += new System.EventHandler(this.CardTextBox_TextChanged);
            // 
            // FileLabel
            // 
            this.FileLabel.AutoSize = true;
            this.FileLabel.Location = new System.Drawing.Point(26, 60);
            this.FileLabel.Name = "FileLabel";
            this.FileLabel.Size = new System.Drawing.Size(26, 13);
            this.FileLabel.TabIndex = 3;
            this.FileLabel.Text = "File:";
            // 
            // CardLabel
            // 
            this.CardLabel.AutoSize = true;
            this.CardLabel.Location = new System.Drawing.Point(20, 30);
            this.CardLabel.Name = "CardLabel";
            this.CardLabel.Size = new System.Drawing.Size(32, 13);
            this.CardLabel.TabIndex = 0;
            this.CardLabel.Text = "Card:";
            // 
            // QuitButton
            // 
            this.QuitButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.QuitButton.Location = new System.Drawing.Point(397, 125);
            this.QuitButton.Name = "QuitButton";
            this.QuitButton.Size = new System.Drawing.Size(75, 23);
            this.QuitButton.TabIndex = 2;
            this.QuitButton.Text = "Cancel";
            this.QuitButton.UseVisualStyleBackColor = true;
            // 
            // CreateButton
            // 
            this.CreateButton.Location = new System.Drawing.Point(316, 125);
            this.CreateButton.Name = "CreateButton";
            this.CreateButton.Size = new System.Drawing.Size(75, 23);
            this.CreateButton.TabIndex = 1;
            this.CreateButton.Text = "Create";
            this.CreateButton.UseVisualStyleBackColor = true;
            this.CreateButton.Click += new System.EventHandler(this.CreateButton_Click);
            // 
            // OptionCardForm
            // 
            this.AcceptButton = this.CreateButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.QuitButton;
            this.ClientSize = new System.Drawing.Size(485, 160);
            this.Controls.Add(this.InformationGroupBox);
            this.Controls.Add(this.QuitButton);
            this.Controls.Add(this.CreateButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionCardForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Option Card";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OptionCardForm_FormClosing);
            this.Load += new System.EventHandler(this.OptionCardForm_Load);
            this.InformationGroupBox.ResumeLayout(false);
            this.InformationGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox InformationGroupBox;
        private System.Windows.Forms.Button FileButton;
        private System.Windows.Forms.Button CardButton;
        private System.Windows.Forms.TextBox FileTextBox;
        private System.Windows.Forms.TextBox CardTextBox;
        private System.Windows.Forms.Label FileLabel;
        private System.Windows.Forms.Label CardLabel;
        private System.Windows.Forms.Button QuitButton;
        private System.Windows.Forms.Button CreateButton;
        private System.Windows.Forms.OpenFileDialog PQLOpenFileDialog;
        private Maker.Components.CardCreator MainCardCreator;
    }
}
