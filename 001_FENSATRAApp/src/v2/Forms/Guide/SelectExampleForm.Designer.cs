namespace FENSATRA.App.v2.Forms.Guide {
  partial class SelectExampleForm {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent() {
      this.DataComboBox = new System.Windows.Forms.ComboBox();
      this.SubmitButton = new System.Windows.Forms.Button();
      this.SuspendLayout();
      // 
      // DataComboBox
      // 
      this.DataComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.DataComboBox.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
      this.DataComboBox.FormattingEnabled = true;
      this.DataComboBox.Location = new System.Drawing.Point(12, 12);
      this.DataComboBox.Name = "DataComboBox";
      this.DataComboBox.Size = new System.Drawing.Size(200, 24);
      this.DataComboBox.TabIndex = 24;
      // 
      // SubmitButton
      // 
      this.SubmitButton.AutoSize = true;
      this.SubmitButton.BackColor = System.Drawing.Color.FromArgb(37, 146, 224);
      this.SubmitButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
      this.SubmitButton.ForeColor = System.Drawing.Color.White;
      this.SubmitButton.Location = new System.Drawing.Point(218, 10);
      this.SubmitButton.Name = "SubmitButton";
      this.SubmitButton.Size = new System.Drawing.Size(62, 26);
      this.SubmitButton.TabIndex = 23;
      this.SubmitButton.Text = "确定";
      this.SubmitButton.UseVisualStyleBackColor = false;
      this.SubmitButton.Click += new System.EventHandler(this.SubmitButton_Click);
      // 
      // SelectExampleForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.SystemColors.ControlLightLight;
      this.ClientSize = new System.Drawing.Size(295, 52);
      this.Controls.Add(this.DataComboBox);
      this.Controls.Add(this.SubmitButton);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SelectExampleForm";
      this.ShowIcon = false;
      this.Text = "SelectExampleForm";
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.ComboBox DataComboBox;
    private System.Windows.Forms.Button SubmitButton;
  }
}
