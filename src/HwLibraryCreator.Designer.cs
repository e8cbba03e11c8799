namespace LorreNo
{
    partial class HwLibraryCreator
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
            this.btnOpenHWL = new System.Windows.Forms.Button();
            this.pgHWL = new System.Windows.Forms.PropertyGrid();
            this.btnNewHWL = new System.Windows.Forms.Button();
            this.ofdOpenHWL = new System.Windows.Forms.OpenFileDialog();
            this.sfdSaveHWL = new System.Windows.Forms.SaveFileDialog();
            this.btnSaveHWL = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOpenHWL
            // 
            this.btnOpenHWL.Location = new System.Drawing.Point(103, 12);
            this.btnOpenHWL.Name = "btnOpenHWL";
            this.btnOpenHWL.Size = new System.Drawing.Size(75, 23);
            this.btnOpenHWL.TabIndex = 0;
            this.btnOpenHWL.Text = "Open HWL";
            this.btnOpenHWL.UseVisualStyleBackColor = true;
            this.btnOpenHWL.Click += new System.EventHandler(this.btnOpenHWL_Click);
            // 
            // pgHWL
            // 
            this.pgHWL.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.pgHWL.Location = new System.Drawing.Point(12, 41);
            this.pgHWL.Name = "pgHWL";
            this.pgHWL.Size = new System.Drawing.Size(258, 373);
            this.pgHWL.TabIndex = 1;
            this.pgHWL.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgHWL_PropertyValueChanged);
            // 
            // btnNewHWL
            // 
            this.btnNewHWL.Location = new System.Drawing.Point(12, 12);
            this.btnNewHWL.Name = "btnNewHWL";
            this.btnNewHWL.Size = new System.Drawing.Size(75, 23);
            this.btnNewHWL.TabIndex = 3;
            this.btnNewHWL.Text = "New HWL";
            this.btnNewHWL.UseVisualStyleBackColor = true;
            this.btnNewHWL.Click += new System.EventHandler(this.btnNewHWL_Click);
            // 
            // ofdOpenHWL
            // 
            this.ofdOpenHWL.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdOpenHWL_FileOk);
            // 
            // sfdSaveHWL
            // 
            this.sfdSaveHWL.FileOk += new System.ComponentModel.CancelEventHandler(this.sfdSaveHWL_FileOk);
            // 
            // btnSaveHWL
            // 
            this.btnSaveHWL.Location = new System.Drawing.Point(195, 12);
            this.btnSaveHWL.Name = "btnSaveHWL";
            this.btnSaveHWL.Size = new System.Drawing.Size(75, 23);
            this.btnSaveHWL.TabIndex = 4;
            this.btnSaveHWL.Text = "Save HWL";
            this.btnSaveHWL.UseVisualStyleBackColor = true;
            this.btnSaveHWL.Click += new System.EventHandler(this.btnSaveHWL_Click);
            // 
            // HwLibraryCreator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(282, 426);
            this.Controls.Add(this.btnSaveHWL);
            this.Controls.Add(this.btnNewHWL);
            this.Controls.Add(this.pgHWL);
            this.Controls.Add(this.btnOpenHWL);
            this.Name = "HwLibraryCreator";
            this.Text = "Hardware Library Creator";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btnOpenHWL;
        private System.Windows.Forms.PropertyGrid pgHWL;
        private System.Windows.Forms.Button btnNewHWL;
        private System.Windows.Forms.OpenFileDialog ofdOpenHWL;
        private System.Windows.Forms.SaveFileDialog sfdSaveHWL;
        private System.Windows.Forms.Button btnSaveHWL;
    }
}
