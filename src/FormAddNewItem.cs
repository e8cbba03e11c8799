/*
 * Dialog that proposes a file name from the chosen template item and asks its owning design form
 * to create the file.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace LorreNo
{
    public partial class FormAddNewItem : Form
    {
        public FormAddNewItem()
        {
            InitializeComponent();
            // Selecting the item raises ItemSelectionChanged, which fills the name box with this
            // item's tag.
            LwAddNewItems.Items[0].Selected = true;
        }

        private void BtnAdd_Click(object sender, EventArgs e)
        {
            
            if ((tbxNewItemName.Text.Length > 0))
            {
                if (tbxNewItemName.Text.Contains("."))
                {
                    // The owner must be a FormDesign. The dialog closes only when FileNew reports
                    // success; otherwise it stays open for another name.
                    FormDesign f = (FormDesign)Owner;
                    if (f.FileNew(tbxNewItemName.Text))
                    {
                        this.Close();
                    }
                }
                else
                { 
                    MessageBox.Show("There is no extension","Extension Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
                }
            }
            else
            {
                MessageBox.Show("Please enter a filename", "Filename Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void LwAddNewItems_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (e.IsSelected)
            {
                // Only selection events copy the tag, so deselecting an item keeps the typed name.
                tbxNewItemName.Text = (string)e.Item.Tag;
            }

        }
    }


}
