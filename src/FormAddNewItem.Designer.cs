namespace LorreNo
{
    partial class FormAddNewItem
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("RH (+) Files", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("Others", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("BSP", 0);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("Operator Definition", 2);
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem(new string[] {
            "RH (+)",
            "",
            ""}, 3);
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAddNewItem));
            this.BtnAdd = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.LwAddNewItems = new System.Windows.Forms.ListView();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbxNewItemName = new System.Windows.Forms.TextBox();
            this.iLImages = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // BtnAdd
            // 
            this.BtnAdd.Location = new System.Drawing.Point(111, 231);
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Size = new System.Drawing.Size(75, 23);
            this.BtnAdd.TabIndex = 0;
            this.BtnAdd.Text = "Add";
            this.BtnAdd.UseVisualStyleBackColor = true;
            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // BtnCancel
            // 
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Location = new System.Drawing.Point(205, 231);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(75, 23);
            this.BtnCancel.TabIndex = 1;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            this.BtnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // LwAddNewItems
            // 
            listViewGroup1.Header = "RH (+) Files";
            listViewGroup1.Name = "LwGRHPlus";
            listViewGroup2.Header = "Others";
            listViewGroup2.Name = "LwgOthers";
            this.LwAddNewItems.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.LwAddNewItems.HideSelection = false;
            listViewItem1.Group = listViewGroup1;
            listViewItem1.Tag = "BSP.bsp";
            listViewItem2.Group = listViewGroup1;
            listViewItem2.Tag = "OpDefs.od";
            listViewItem3.Group = listViewGroup1;
            listViewItem3.Tag = "RH.lorreno";
            this.LwAddNewItems.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.LwAddNewItems.LargeImageList = this.iLImages;
            this.LwAddNewItems.Location = new System.Drawing.Point(12, 26);
            this.LwAddNewItems.MultiSelect = false;
            this.LwAddNewItems.Name = "LwAddNewItems";
            this.LwAddNewItems.Size = new System.Drawing.Size(268, 167);
            this.LwAddNewItems.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.LwAddNewItems.TabIndex = 2;
            this.LwAddNewItems.UseCompatibleStateImageBehavior = false;
            this.LwAddNewItems.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.LwAddNewItems_ItemSelectionChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Items listed below.";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 209);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Name:";
            // 
            // tbxNewItemName
            // 
            this.tbxNewItemName.Location = new System.Drawing.Point(56, 202);
            this.tbxNewItemName.Name = "tbxNewItemName";
            this.tbxNewItemName.Size = new System.Drawing.Size(224, 20);
            this.tbxNewItemName.TabIndex = 5;
            // 
            // iLImages
            // 
            this.iLImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("iLImages.ImageStream")));
            this.iLImages.TransparentColor = System.Drawing.Color.Transparent;
            this.iLImages.Images.SetKeyName(0, "ArrowDown");
            this.iLImages.Images.SetKeyName(1, "ArrowUp");
            this.iLImages.Images.SetKeyName(2, "Collapsed");
            this.iLImages.Images.SetKeyName(3, "Expanded");
            // 
            // FormAddNewItem
            // 
            this.AcceptButton = this.BtnAdd;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Controls.Add(this.tbxNewItemName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.LwAddNewItems);
            this.Controls.Add(this.BtnCancel);
            this.Controls.Add(this.BtnAdd);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddNewItem";
            this.ShowIcon = false;
            this.Text = "Add New Item";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BtnAdd;
        private System.Windows.Forms.Button BtnCancel;
        private System.Windows.Forms.ListView LwAddNewItems;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbxNewItemName;
        public System.Windows.Forms.ImageList iLImages;
    }
}
