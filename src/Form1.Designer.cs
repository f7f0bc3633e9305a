namespace FaxTalkAPIClient
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.button1 = new System.Windows.Forms.Button();
            this.dlgSelectAttachment = new System.Windows.Forms.OpenFileDialog();
            this.btnAttach = new System.Windows.Forms.Button();
            this.gridRecips = new System.Windows.Forms.DataGridView();
            this.Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.To = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Company = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.lstFiles = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkWithUI = new System.Windows.Forms.CheckBox();
            this.button2 = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.cmboCoverSheet = new System.Windows.Forms.ComboBox();
            this.chkSendCover = new System.Windows.Forms.CheckBox();
            this.chkHold = new System.Windows.Forms.CheckBox();
            this.chkFine = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.edtSubject = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.edtMemo = new System.Windows.Forms.TextBox();
            this.dtSchedule = new System.Windows.Forms.DateTimePicker();
            this.tmSchedule = new System.Windows.Forms.DateTimePicker();
            this.chkMonitorIndexIDs = new System.Windows.Forms.CheckBox();
            this.comboIndexIDs = new System.Windows.Forms.ComboBox();
            this.button3 = new System.Windows.Forms.Button();
            this.ConvertFilename = new System.Windows.Forms.TextBox();
            this.btnConvert = new System.Windows.Forms.Button();
            this.checkBoxViewerUI = new System.Windows.Forms.CheckBox();
            this.btnEvents = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridRecips)).BeginInit();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(525, 500);
            this.button1.Margin = new System.Windows.Forms.Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 28);
            this.button1.TabIndex = 0;
            this.button1.Text = "Send";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.OnLaunch);
            // 
            // dlgSelectAttachment
            // 
            this.dlgSelectAttachment.AddExtension = false;
            this.dlgSelectAttachment.Title = "Select Attachment";
            // 
            // btnAttach
            // 
            this.btnAttach.Location = new System.Drawing.Point(21, 500);
            this.btnAttach.Margin = new System.Windows.Forms.Padding(4);
            this.btnAttach.Name = "btnAttach";
            this.btnAttach.Size = new System.Drawing.Size(100, 28);
            this.btnAttach.TabIndex = 1;
            this.btnAttach.Text = "Attach File";
            this.btnAttach.UseVisualStyleBackColor = true;
            this.btnAttach.Click += new System.EventHandler(this.OnAttach);
            // 
            // gridRecips
            // 
            this.gridRecips.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridRecips.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Number,
            this.To,
            this.Company});
            this.gridRecips.Location = new System.Drawing.Point(16, 52);
            this.gridRecips.Margin = new System.Windows.Forms.Padding(4);
            this.gridRecips.Name = "gridRecips";
            this.gridRecips.Size = new System.Drawing.Size(619, 87);
            this.gridRecips.TabIndex = 2;
            // 
            // Number
            // 
            this.Number.HeaderText = "Number";
            this.Number.Name = "Number";
            this.Number.Width = 130;
            // 
            // To
            // 
            this.To.HeaderText = "To";
            this.To.Name = "To";
            this.To.Width = 130;
            // 
            // Company
            // 
            this.Company.HeaderText = "Company";
            this.Company.Name = "Company";
            this.Company.Width = 160;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(17, 28);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "Recipients:";
            // 
            // lstFiles
            // 
            this.lstFiles.FormattingEnabled = true;
            this.lstFiles.ItemHeight = 16;
            this.lstFiles.Location = new System.Drawing.Point(16, 356);
            this.lstFiles.Margin = new System.Windows.Forms.Padding(4);
            this.lstFiles.Name = "lstFiles";
            this.lstFiles.Size = new System.Drawing.Size(615, 52);
            this.lstFiles.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(17, 336);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(41, 17);
            this.label2.TabIndex = 5;
            this.label2.Text = "Files:";
            // 
            // chkWithUI
            // 
            this.chkWithUI.AutoSize = true;
            this.chkWithUI.Location = new System.Drawing.Point(488, 23);
            this.chkWithUI.Margin = new System.Windows.Forms.Padding(4);
            this.chkWithUI.Name = "chkWithUI";
            this.chkWithUI.Size = new System.Drawing.Size(134, 21);
            this.chkWithUI.TabIndex = 6;
            this.chkWithUI.Text = "Show FaxTalk UI";
            this.chkWithUI.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(264, 500);
            this.button2.Margin = new System.Windows.Forms.Padding(4);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(128, 28);
            this.button2.TabIndex = 7;
            this.button2.Text = "Print from App";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.OnPrintFromApp);
            // 
            // cmboCoverSheet
            // 
            this.cmboCoverSheet.FormattingEnabled = true;
            this.cmboCoverSheet.Location = new System.Drawing.Point(176, 182);
            this.cmboCoverSheet.Margin = new System.Windows.Forms.Padding(4);
            this.cmboCoverSheet.Name = "cmboCoverSheet";
            this.cmboCoverSheet.Size = new System.Drawing.Size(253, 24);
            this.cmboCoverSheet.TabIndex = 8;
            // 
            // chkSendCover
            // 
            this.chkSendCover.AutoSize = true;
            this.chkSendCover.Checked = true;
            this.chkSendCover.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkSendCover.Location = new System.Drawing.Point(16, 185);
            this.chkSendCover.Margin = new System.Windows.Forms.Padding(4);
            this.chkSendCover.Name = "chkSendCover";
            this.chkSendCover.Size = new System.Drawing.Size(147, 21);
            this.chkSendCover.TabIndex = 9;
            this.chkSendCover.Text = "Send Coversheet?";
            this.chkSendCover.ThreeState = true;
            this.chkSendCover.UseVisualStyleBackColor = true;
            // 
            // chkHold
            // 
            this.chkHold.AutoSize = true;
            this.chkHold.Checked = true;
            this.chkHold.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkHold.Location = new System.Drawing.Point(359, 151);
            this.chkHold.Margin = new System.Windows.Forms.Padding(4);
            this.chkHold.Name = "chkHold";
            this.chkHold.Size = new System.Drawing.Size(67, 21);
            this.chkHold.TabIndex = 10;
            this.chkHold.Text = "Hold?";
            this.chkHold.ThreeState = true;
            this.chkHold.UseVisualStyleBackColor = true;
            // 
            // chkFine
            // 
            this.chkFine.AutoSize = true;
            this.chkFine.Checked = true;
            this.chkFine.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkFine.Location = new System.Drawing.Point(16, 151);
            this.chkFine.Margin = new System.Windows.Forms.Padding(4);
            this.chkFine.Name = "chkFine";
            this.chkFine.Size = new System.Drawing.Size(133, 21);
            this.chkFine.TabIndex = 11;
            this.chkFine.Text = "Fine Resoluton?";
            this.chkFine.ThreeState = true;
            this.chkFine.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 229);
            this.label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(59, 17);
            this.label3.TabIndex = 12;
            this.label3.Text = "Subject:";
            // 
            // edtSubject
            // 
            this.edtSubject.Location = new System.Drawing.Point(108, 225);
            this.edtSubject.Margin = new System.Windows.Forms.Padding(4);
            this.edtSubject.Name = "edtSubject";
            this.edtSubject.Size = new System.Drawing.Size(516, 22);
            this.edtSubject.TabIndex = 13;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(17, 265);
            this.label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 17);
            this.label4.TabIndex = 14;
            this.label4.Text = "Memo Text:";
            // 
            // edtMemo
            // 
            this.edtMemo.Location = new System.Drawing.Point(108, 265);
            this.edtMemo.Margin = new System.Windows.Forms.Padding(4);
            this.edtMemo.Multiline = true;
            this.edtMemo.Name = "edtMemo";
            this.edtMemo.Size = new System.Drawing.Size(516, 83);
            this.edtMemo.TabIndex = 15;
            // 
            // dtSchedule
            // 
            this.dtSchedule.Checked = false;
            this.dtSchedule.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtSchedule.Location = new System.Drawing.Point(457, 151);
            this.dtSchedule.Margin = new System.Windows.Forms.Padding(4);
            this.dtSchedule.Name = "dtSchedule";
            this.dtSchedule.ShowCheckBox = true;
            this.dtSchedule.Size = new System.Drawing.Size(149, 22);
            this.dtSchedule.TabIndex = 16;
            // 
            // tmSchedule
            // 
            this.tmSchedule.Checked = false;
            this.tmSchedule.CustomFormat = "HH:mm:ss";
            this.tmSchedule.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.tmSchedule.Location = new System.Drawing.Point(457, 185);
            this.tmSchedule.Margin = new System.Windows.Forms.Padding(4);
            this.tmSchedule.Name = "tmSchedule";
            this.tmSchedule.ShowCheckBox = true;
            this.tmSchedule.Size = new System.Drawing.Size(149, 22);
            this.tmSchedule.TabIndex = 17;
            // 
            // chkMonitorIndexIDs
            // 
            this.chkMonitorIndexIDs.AutoSize = true;
            this.chkMonitorIndexIDs.Checked = true;
            this.chkMonitorIndexIDs.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkMonitorIndexIDs.Location = new System.Drawing.Point(16, 427);
            this.chkMonitorIndexIDs.Margin = new System.Windows.Forms.Padding(4);
            this.chkMonitorIndexIDs.Name = "chkMonitorIndexIDs";
            this.chkMonitorIndexIDs.Size = new System.Drawing.Size(142, 21);
            this.chkMonitorIndexIDs.TabIndex = 18;
            this.chkMonitorIndexIDs.Text = "Monitor IndexIDs?";
            this.chkMonitorIndexIDs.ThreeState = true;
            this.chkMonitorIndexIDs.UseVisualStyleBackColor = true;
            // 
            // comboIndexIDs
            // 
            this.comboIndexIDs.FormattingEnabled = true;
            this.comboIndexIDs.Location = new System.Drawing.Point(173, 425);
            this.comboIndexIDs.Margin = new System.Windows.Forms.Padding(4);
            this.comboIndexIDs.Name = "comboIndexIDs";
            this.comboIndexIDs.Size = new System.Drawing.Size(253, 24);
            this.comboIndexIDs.TabIndex = 19;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(457, 425);
            this.button3.Margin = new System.Windows.Forms.Padding(4);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(128, 28);
            this.button3.TabIndex = 20;
            this.button3.Text = "GetEntryID Status";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.OnGetEntryIDLogStatus);
            // 
            // ConvertFilename
            // 
            this.ConvertFilename.Location = new System.Drawing.Point(222, 584);
            this.ConvertFilename.Margin = new System.Windows.Forms.Padding(4);
            this.ConvertFilename.Name = "ConvertFilename";
            this.ConvertFilename.Size = new System.Drawing.Size(287, 22);
            this.ConvertFilename.TabIndex = 22;
            this.ConvertFilename.Text = "d:\\test.pdf";
            // 
            // btnConvert
            // 
            this.btnConvert.Location = new System.Drawing.Point(13, 581);
            this.btnConvert.Margin = new System.Windows.Forms.Padding(4);
            this.btnConvert.Name = "btnConvert";
            this.btnConvert.Size = new System.Drawing.Size(188, 28);
            this.btnConvert.TabIndex = 23;
            this.btnConvert.Text = "Convert fax to this PDF file:";
            this.btnConvert.UseVisualStyleBackColor = true;
            this.btnConvert.Click += new System.EventHandler(this.OnConvertFaxToPDFFile);
            // 
            // checkBoxViewerUI
            // 
            this.checkBoxViewerUI.AutoSize = true;
            this.checkBoxViewerUI.Checked = true;
            this.checkBoxViewerUI.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.checkBoxViewerUI.Location = new System.Drawing.Point(535, 584);
            this.checkBoxViewerUI.Margin = new System.Windows.Forms.Padding(4);
            this.checkBoxViewerUI.Name = "checkBoxViewerUI";
            this.checkBoxViewerUI.Size = new System.Drawing.Size(89, 21);
            this.checkBoxViewerUI.TabIndex = 24;
            this.checkBoxViewerUI.Text = "Show UI?";
            this.checkBoxViewerUI.ThreeState = true;
            this.checkBoxViewerUI.UseVisualStyleBackColor = true;
            // 
            // btnEvents
            // 
            this.btnEvents.Location = new System.Drawing.Point(13, 631);
            this.btnEvents.Margin = new System.Windows.Forms.Padding(4);
            this.btnEvents.Name = "btnEvents";
            this.btnEvents.Size = new System.Drawing.Size(217, 28);
            this.btnEvents.TabIndex = 25;
            this.btnEvents.Text = "Monitor Send/Receive Events";
            this.btnEvents.UseVisualStyleBackColor = true;
            this.btnEvents.Click += new System.EventHandler(this.OnEvents);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(648, 695);
            this.Controls.Add(this.btnEvents);
            this.Controls.Add(this.checkBoxViewerUI);
            this.Controls.Add(this.btnConvert);
            this.Controls.Add(this.ConvertFilename);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.comboIndexIDs);
            this.Controls.Add(this.chkMonitorIndexIDs);
            this.Controls.Add(this.tmSchedule);
            this.Controls.Add(this.dtSchedule);
            this.Controls.Add(this.edtMemo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.edtSubject);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.chkFine);
            this.Controls.Add(this.chkHold);
            this.Controls.Add(this.chkSendCover);
            this.Controls.Add(this.cmboCoverSheet);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.chkWithUI);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lstFiles);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gridRecips);
            this.Controls.Add(this.btnAttach);
            this.Controls.Add(this.button1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "Form1";
            this.Text = "FaxTalk Automation API C# Example";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
            this.Load += new System.EventHandler(this.OnLoad);
            ((System.ComponentModel.ISupportInitialize)(this.gridRecips)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.OpenFileDialog dlgSelectAttachment;
        private System.Windows.Forms.Button btnAttach;
        private System.Windows.Forms.DataGridView gridRecips;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lstFiles;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Number;
        private System.Windows.Forms.DataGridViewTextBoxColumn To;
        private System.Windows.Forms.DataGridViewTextBoxColumn Company;
        private System.Windows.Forms.CheckBox chkWithUI;
        private System.Windows.Forms.Button button2;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.ComboBox cmboCoverSheet;
        private System.Windows.Forms.CheckBox chkSendCover;
        private System.Windows.Forms.CheckBox chkHold;
        private System.Windows.Forms.CheckBox chkFine;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox edtSubject;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox edtMemo;
        private System.Windows.Forms.DateTimePicker dtSchedule;
        private System.Windows.Forms.DateTimePicker tmSchedule;
        private System.Windows.Forms.CheckBox chkMonitorIndexIDs;
        private System.Windows.Forms.ComboBox comboIndexIDs;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.TextBox ConvertFilename;
        private System.Windows.Forms.Button btnConvert;
        private System.Windows.Forms.CheckBox checkBoxViewerUI;
        private System.Windows.Forms.Button btnEvents;
    }
}
