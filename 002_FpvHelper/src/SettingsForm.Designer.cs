namespace FpvHelper {
    partial class SettingsForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.groupBoxUnits = new System.Windows.Forms.GroupBox();
            this.radioButtonMetric = new System.Windows.Forms.RadioButton();
            this.radioButtonImperial = new System.Windows.Forms.RadioButton();
            this.checkBoxApplyUnitsToCsv = new System.Windows.Forms.CheckBox();
            this.labelMinimumSats = new System.Windows.Forms.Label();
            this.numericUpDownMinimumSats = new System.Windows.Forms.NumericUpDown();
            this.labelImageFormat = new System.Windows.Forms.Label();
            this.comboBoxImageFormat = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.groupBoxUnits.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumSats)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxUnits
            // 
            this.groupBoxUnits.Controls.Add(this.radioButtonMetric);
            this.groupBoxUnits.Controls.Add(this.radioButtonImperial);
            this.groupBoxUnits.Controls.Add(this.checkBoxApplyUnitsToCsv);
            this.groupBoxUnits.Location = new System.Drawing.Point(12, 12);
            this.groupBoxUnits.Name = "groupBoxUnits";
            this.groupBoxUnits.Size = new System.Drawing.Size(300, 94);
            this.groupBoxUnits.TabIndex = 0;
            this.groupBoxUnits.TabStop = false;
            this.groupBoxUnits.Text = "Units";
            // 
            // radioButtonMetric
            // 
            this.radioButtonMetric.AutoSize = true;
            this.radioButtonMetric.Location = new System.Drawing.Point(6, 19);
            this.radioButtonMetric.Name = "radioButtonMetric";
            this.radioButtonMetric.TabIndex = 0;
            this.radioButtonMetric.Text = "Metric (m, km/h, °C)";
            this.radioButtonMetric.UseVisualStyleBackColor = true;
            // 
            // radioButtonImperial
            // 
            this.radioButtonImperial.AutoSize = true;
            this.radioButtonImperial.Location = new System.Drawing.Point(6, 42);
            this.radioButtonImperial.Name = "radioButtonImperial";
            this.radioButtonImperial.TabIndex = 1;
            this.radioButtonImperial.Text = "Imperial (ft, mph, °F)";
            this.radioButtonImperial.UseVisualStyleBackColor = true;
            // 
            // checkBoxApplyUnitsToCsv
            // 
            this.checkBoxApplyUnitsToCsv.AutoSize = true;
            this.checkBoxApplyUnitsToCsv.Location = new System.Drawing.Point(6, 67);
            this.checkBoxApplyUnitsToCsv.Name = "checkBoxApplyUnitsToCsv";
            this.checkBoxApplyUnitsToCsv.TabIndex = 2;
            this.checkBoxApplyUnitsToCsv.Text = "Use these units in CSV exports (else ft, mph, °F)";
            this.checkBoxApplyUnitsToCsv.UseVisualStyleBackColor = true;
            // 
            // labelMinimumSats
            // 
            this.labelMinimumSats.AutoSize = true;
            this.labelMinimumSats.Location = new System.Drawing.Point(15, 117);
            this.labelMinimumSats.Name = "labelMinimumSats";
            this.labelMinimumSats.TabIndex = 1;
            this.labelMinimumSats.Text = "Minimum satellites:";
            // 
            // numericUpDownMinimumSats
            // 
            this.numericUpDownMinimumSats.Location = new System.Drawing.Point(192, 115);
            this.numericUpDownMinimumSats.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericUpDownMinimumSats.Name = "numericUpDownMinimumSats";
            this.numericUpDownMinimumSats.Size = new System.Drawing.Size(120, 20);
            this.numericUpDownMinimumSats.TabIndex = 2;
            // 
            // labelImageFormat
            // 
            this.labelImageFormat.AutoSize = true;
            this.labelImageFormat.Location = new System.Drawing.Point(15, 146);
            this.labelImageFormat.Name = "labelImageFormat";
            this.labelImageFormat.TabIndex = 3;
            this.labelImageFormat.Text = "Image format:";
            // 
            // comboBoxImageFormat
            // 
            this.comboBoxImageFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImageFormat.Items.AddRange(new object[] { "png", "jpg", "bmp" });
            this.comboBoxImageFormat.Location = new System.Drawing.Point(192, 143);
            this.comboBoxImageFormat.Name = "comboBoxImageFormat";
            this.comboBoxImageFormat.Size = new System.Drawing.Size(120, 21);
            this.comboBoxImageFormat.TabIndex = 4;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(156, 178);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 5;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(237, 178);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // SettingsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(324, 213);
            this.Controls.Add(this.groupBoxUnits);
            this.Controls.Add(this.labelMinimumSats);
            this.Controls.Add(this.numericUpDownMinimumSats);
            this.Controls.Add(this.labelImageFormat);
            this.Controls.Add(this.comboBoxImageFormat);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.SettingsForm_Load);
            this.groupBoxUnits.ResumeLayout(false);
            this.groupBoxUnits.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinimumSats)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxUnits;
        private System.Windows.Forms.RadioButton radioButtonMetric;
        private System.Windows.Forms.RadioButton radioButtonImperial;
        private System.Windows.Forms.CheckBox checkBoxApplyUnitsToCsv;
        private System.Windows.Forms.Label labelMinimumSats;
        private System.Windows.Forms.NumericUpDown numericUpDownMinimumSats;
        private System.Windows.Forms.Label labelImageFormat;
        private System.Windows.Forms.ComboBox comboBoxImageFormat;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
    }
}
