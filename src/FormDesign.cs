/*
 * Drives the main design form's solution explorer tree, its editor tabs and its toolbox. A click
 * on a tree node resolves the node to a path on disk in fiSelected and diSelected, and the
 * context-menu handlers for open, rename, delete, exclude and BSP/OD assignment then act on those
 * fields and on the node's key. A node's key is its tree path with the backslashes removed, and a
 * tab opened from the tree is keyed the same way, so renames and deletes have to update both and
 * then persist the tree through ProjectFilesList.Save. The toolbox is one flat tool strip in which
 * a bold button starts a category; the items after it, up to the next bold one, are shown or
 * hidden together and dragged onto tabs. A trailing "*" on a tab title marks an unsaved file, and
 * the save methods strip it before writing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Diagnostics;
using ZedGraph;

namespace LorreNo
{
    public partial class FormDesign : Form
    {
        /// <summary>
        /// Validates a new label for the selected node and applies it: the file or folder is
        /// renamed on disk, then the node key and any open tab, and the project is saved. Returning
        /// false makes the tree reject the label. A null label, which the tree passes when the edit
        /// is cancelled, returns false at once. The method relies on fiSelected and diSelected,
        /// which SelectedNodePhysicalFile set for this same node.
        /// </summary>
        public bool FilenameEdit(string newFilename)
        {
            if (newFilename != null)
            {
                // The name is replaced by FilenameLegal's result before any check, so the
                // extension and key tests below see the adjusted name.
                newFilename = FilenameLegal(newFilename);
                // Check if it is file BSP, OD, LorreNo

                SolutionExplorerNodeType type = ((SolutionExplorerNodeTagInfo)TwSolutionExplorer.SelectedNode.Tag).type;
                // The node's tag type decides what is renamed on disk. Any type not listed falls
                // to default and the edit is rejected.
                switch (type)
                {
                    case SolutionExplorerNodeType.Directory:
                        // Sibling nodes are keyed by parent path + name with the backslashes
                        // removed, so ContainsKey on the parent's Nodes detects a name clash among
                        // siblings only.
                        string directoryKey = (TwSolutionExplorer.SelectedNode.Parent.FullPath + "\\" + newFilename).Replace("\\", "");
                        if (TwSolutionExplorer.SelectedNode.Parent.Nodes.ContainsKey(directoryKey))
                        {
                            MessageBox.Show("This filename has been owned by another file.", "Filename Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        else
                        {

                            // Only this node's own key changes here. The keys of its children are
                            // recomputed after the switch by NodeKeysUpdate, once the node's Text
                            // holds the new name.
                            TwSolutionExplorer.SelectedNode.Name = directoryKey;
                            // Rename physical file
                            string newDirectoryPath = diSelected.Parent.FullName + "\\" + newFilename;
                            // diSelected is the folder captured when the node was clicked, so the
                            // folder moves to a sibling path with the new name.
                            Directory.Move(diSelected.FullName, newDirectoryPath);
                        }
                        break;
                    // A project node renames two things, the .prj file and the folder. Its key is
                    // set to the bare new name, not to the path-based key used by the other cases.
                    case SolutionExplorerNodeType.prj:
                        // Rename the node
                        TwSolutionExplorer.SelectedNode.Name = newFilename;
                        // Changed filename of prj file and rename physical file 
                        string newPrjFile = fiSelected.Directory.FullName + "\\" + newFilename + ".prj";
                        // The .prj path comes from ProjectFilesList.Directory plus the node path
                        // plus ".prj", so the file sits beside the folder. It is renamed while
                        // fiSelected still holds its old path.
                        File.Move(fiSelected.FullName, newPrjFile);
                        // this directory/folder is the project directory/folder contains prj file and other files
                        string newProjectDirectory = diSelected.Parent.FullName + "\\" + newFilename;
                        Directory.Move(diSelected.FullName, newProjectDirectory);
                        break;
                    // These four file types share one path. The new name must keep the node's
                    // extension, and that extension must equal the enum member's name: a .od node
                    // renamed "ops.od" passes, while "ops.txt" is refused.
                    case SolutionExplorerNodeType.bsp:
                    case SolutionExplorerNodeType.od:
                    case SolutionExplorerNodeType.lorreno:
                    case SolutionExplorerNodeType.cdfg:
                        if (newFilename.Contains("."))
                        {
                            // The extension is the text after the last dot, so "a.b.bsp" gives
                            // "bsp".
                            string extension = newFilename.Substring(newFilename.LastIndexOf(".") + 1);
                            // Enum.GetName returns the member name, for example "lorreno", and ==
                            // is an ordinal comparison, so "X.BSP" on a bsp node is refused.
                            if (extension == Enum.GetName(typeof(SolutionExplorerNodeType), type))
                            {
                                // This is the same key scheme as for directories: a parent path
                                // "Proj\src" and the name "a.od" give the key "Projsrca.od".
                                string fileKey = (TwSolutionExplorer.SelectedNode.Parent.FullPath + "\\" + newFilename).Replace("\\", "");
                                if (TwSolutionExplorer.SelectedNode.Parent.Nodes.ContainsKey(fileKey))
                                {
                                    MessageBox.Show("This filename has been owned by another file.", "Filename Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    return false;
                                }
                                else
                                {
                                    // Changed filename of file and rename physical file 
                                    string newFilePath = fiSelected.Directory.FullName + "\\" + newFilename;
                                    try
                                    {
                                        File.Move(fiSelected.FullName, newFilePath);
                                    }
                                    catch (Exception e)
                                    {
                                        MessageBox.Show(e.Message, "Error");
                                        // Returning false makes AfterLabelEdit cancel the label
                                        // edit, so the tree text, the keys and the tab keep the
                                        // old name.
                                        return false;
                                    }
                                    // renaming the tab page if it is opened
                                    if (tcPages.TabPages.ContainsKey(TwSolutionExplorer.SelectedNode.Name))
                                    {
                                        // The tab is looked up by the node's old key. That is why
                                        // the node's Name is replaced only after this block.
                                        TabPage selectedTabPage = tcPages.TabPages[TwSolutionExplorer.SelectedNode.Name];
                                        selectedTabPage.Name = fileKey;
                                        selectedTabPage.ToolTipText = fiSelected.Directory.FullName + "\\" + newFilename;
                                        // An existing unsaved mark is carried over to the new
                                        // title, so the tab still shows pending changes after the
                                        // rename.
                                        if (selectedTabPage.Text.EndsWith("*"))
                                        {
                                            selectedTabPage.Text = newFilename + "*";
                                        }
                                        else
                                        {
                                            selectedTabPage.Text = newFilename;
                                        }
                                    }
                                    // This is set only now, after the tab search above has used
                                    // the old key.
                                    TwSolutionExplorer.SelectedNode.Name = fileKey;
                                }
                            }
                            else
                            {
                                MessageBox.Show("Extension is not changable", "Extension Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return false;
                            }
                        }
                        else
                        {
                            MessageBox.Show("There is no extension", "Extension Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return false;
                        }
                        break;
                    default:
                        return false;
                }
                // The project file is saved with the new name; the tree takes the label only after
                // this returns, so the node is given it first. True lets the tree keep it.
                TwSolutionExplorer.SelectedNode.Text = newFilename;
                // This must run after Text is set, because each child's FullPath, and so its new
                // key, is built from this node's Text.
                NodeKeysUpdate(TwSolutionExplorer.SelectedNode);
                // The tree, with its new names, is written back to the project list so the rename
                // persists.
                ProjectFilesList.Save(ProjectFilesList, TwSolutionExplorer);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Gives every node under node the key FileNew builds from its path. An open tab keyed by
        /// such a node's old key takes the new key and the node's new path.
        /// </summary>
        private void NodeKeysUpdate(TreeNode node)
        {
            // Recursion follows the depth of the tree. The node passed in is not rekeyed here;
            // callers set its Name first.
            foreach (TreeNode child in node.Nodes)
            {
                string key = child.FullPath.Replace("\\", "");
                if (tcPages.TabPages.ContainsKey(child.Name))
                {
                    // The tooltip holds the full file path that the save methods read back.
                    // ProjectFilesList.Directory is joined to FullPath with no separator added
                    // between them.
                    tcPages.TabPages[child.Name].ToolTipText = ProjectFilesList.Directory + child.FullPath;
                    // Name is changed last because the two lines above look the tab up by its old
                    // key.
                    tcPages.TabPages[child.Name].Name = key;
                }
                child.Name = key;
                NodeKeysUpdate(child);
            }
        }

        /// <summary>
        /// Maps the selected node to disk by appending its tree path to ProjectFilesList.Directory.
        /// It sets fiSelected and diSelected and nulls whichever one doesn't apply.
        /// </summary>
        private void SelectedNodePhysicalFile()
        {
            string filepath = ProjectFilesList.Directory + TwSolutionExplorer.SelectedNode.FullPath;
            switch (((SolutionExplorerNodeTagInfo)TwSolutionExplorer.SelectedNode.Tag).type)
            {
                case SolutionExplorerNodeType.prj:
                    // With Directory "C:\ws\" and node path "Proj", diSelected becomes C:\ws\Proj
                    // and fiSelected becomes C:\ws\Proj.prj, a file beside that folder.
                    string prjfile = filepath + ".prj";
                    diSelected = new DirectoryInfo(filepath);
                    fiSelected = new FileInfo(prjfile);
                    break;
                case SolutionExplorerNodeType.Directory:
                    diSelected = new DirectoryInfo(filepath);
                    fiSelected = null;
                    break;
                // Every other node type is taken as a file at the path itself, for example
                // "C:\ws\Proj\src\a.od".
                default:
                    fiSelected = new FileInfo(filepath);
                    diSelected = null;
                    break;
            }
        }
        /// <summary>
        /// Selects the node under the mouse for any button, so a right-click menu acts on the
        /// clicked node. It also refreshes fiSelected and diSelected before any menu handler reads
        /// them.
        /// </summary>
        private void TwSolutionExplorer_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            TwSolutionExplorer.SelectedNode = e.Node;
            SelectedNodePhysicalFile();
            switch (((SolutionExplorerNodeTagInfo)TwSolutionExplorer.SelectedNode.Tag).type)
            {
                case SolutionExplorerNodeType.prj:
                    // Only a project node puts anything in the property grid: the project's
                    // properties object.
                    pgProperties.SelectedObject = ProjectFilesList.ProjectProperties;
                    break;
            }
        }

        /// <summary>
        /// Opens the file in a tab keyed by the node's Name, so a later rename, delete or exclude
        /// can find that tab. A directory is only expanded, and cdfg nodes do nothing.
        /// </summary>
        private void tsmiOpen_Click(object sender, EventArgs e)
        {
            switch (((SolutionExplorerNodeTagInfo)TwSolutionExplorer.SelectedNode.Tag).type)
            {
                case SolutionExplorerNodeType.Directory:
                    TwSolutionExplorer.SelectedNode.Expand();
                    break;
                case SolutionExplorerNodeType.bsp:
                    OpenBSPFile(TwSolutionExplorer.SelectedNode.Name, fiSelected.FullName);
                    break;
                case SolutionExplorerNodeType.od:
                    OpenODFile(TwSolutionExplorer.SelectedNode.Name, fiSelected.FullName);
                    break;
                case SolutionExplorerNodeType.lorreno:
                    OpenLorreNoFile(TwSolutionExplorer.SelectedNode.Name, fiSelected.FullName);
                    break;
                case SolutionExplorerNodeType.cdfg:
                    break;
            }
        }
        /// <summary>
        /// The clicked item is compared by reference with the two menu entries. An item that
        /// matches neither does nothing.
        /// </summary>
        private void cmsProjectAdd_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripMenuItem item = (ToolStripMenuItem)e.ClickedItem;

            if (item == tsmiNewItem)
            {
                Form f = new FormAddNewItem();
                f.Owner = this;
                f.ShowDialog();
            }
            if (item == tsmiExistingItem)
            {
                ofdAddExistingFile.Title = "Add Existing File...";
                ofdAddExistingFile.Filter = "LorreNo Files (*.lorreno)|*.lorreno|Board Support Packages (*.bsp)|*.bsp|Operator Definitions (*.od)|*.od|All IDE Files (*.lorreno, *.bsp, *.od)|*.lorreno;*.bsp;*.od";
                // FilterIndex is one-based, so 4 selects the fourth pair, the combined "All IDE
                // Files" filter.
                ofdAddExistingFile.FilterIndex = 4;
                ofdAddExistingFile.Multiselect = true;
                // The dialog's result is ignored here; the chosen files are handled in
                // ofdAddExistingFile_FileOk.
                ofdAddExistingFile.ShowDialog();
            }
        }

        private void ofdAddExistingFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each selected file is passed to FileExistingAdd in the order the dialog returns
            // them.
            foreach (string s in ofdAddExistingFile.FileNames)
            {
                FileExistingAdd(s);
            }
        }

        /// <summary>
        /// Drops the node from the project and closes its tab, but leaves the file on disk. The tab
        /// is removed first, while the node's Name still gives its key. The project list is then
        /// saved so the exclusion persists.
        /// </summary>
        private void tsmiExludeFromProject_Click(object sender, EventArgs e)
        {
            tcPages.TabPages.RemoveByKey(TwSolutionExplorer.SelectedNode.Name);
            TwSolutionExplorer.SelectedNode.Remove();
            ProjectFilesList.Save(ProjectFilesList, TwSolutionExplorer);
        }
        private void tsmiCut_Click(object sender, EventArgs e)
        {
            switch (((SolutionExplorerNodeTagInfo)TwSolutionExplorer.SelectedNode.Tag).type)
            {
                case SolutionExplorerNodeType.Directory:
                    break;
                case SolutionExplorerNodeType.bsp:
                    break;
                case SolutionExplorerNodeType.od:
                    break;
                case SolutionExplorerNodeType.lorreno:
                    break;
                case SolutionExplorerNodeType.cdfg:
                    break;
            }
        }
        private void tsmiCopy_Click(object sender, EventArgs e)
        {
            switch (((SolutionExplorerNodeTagInfo)TwSolutionExplorer.SelectedNode.Tag).type)
            {
                case SolutionExplorerNodeType.Directory:
                    break;
                case SolutionExplorerNodeType.bsp:
                    break;
                case SolutionExplorerNodeType.od:
                    break;
                case SolutionExplorerNodeType.lorreno:
                    break;
                case SolutionExplorerNodeType.cdfg:
                    break;
            }
        }
        /// <summary>
        /// Deletes from disk first, then removes the node and saves the project list.
        /// </summary>
        private void tsmiDelete_Click(object sender, EventArgs e)
        {
            switch (((SolutionExplorerNodeTagInfo)TwSolutionExplorer.SelectedNode.Tag).type)
            {
                case SolutionExplorerNodeType.Directory:
                    // With recursive set to true, the folder goes together with everything under
                    // it.
                    Directory.Delete(diSelected.FullName, true);
                    TwSolutionExplorer.SelectedNode.Remove();
                    ProjectFilesList.Save(ProjectFilesList, TwSolutionExplorer);
                    break;
                case SolutionExplorerNodeType.bsp:
                case SolutionExplorerNodeType.od:
                case SolutionExplorerNodeType.lorreno:
                case SolutionExplorerNodeType.cdfg:
                    File.Delete(fiSelected.FullName);
                    // The tab keyed by this node is closed so that no page is left pointing at the
                    // deleted file.
                    tcPages.TabPages.RemoveByKey(TwSolutionExplorer.SelectedNode.Name);
                    TwSolutionExplorer.SelectedNode.Remove();
                    ProjectFilesList.Save(ProjectFilesList, TwSolutionExplorer);
                    break;
            }
        }
        /// <summary>
        /// Starts in-place editing for directories and the four file types, but not for project
        /// nodes. The new label then passes through BeforeLabelEdit and AfterLabelEdit.
        /// </summary>
        private void tsmiRename_Click(object sender, EventArgs e)
        {
            switch (((SolutionExplorerNodeTagInfo)TwSolutionExplorer.SelectedNode.Tag).type)
            {
                case SolutionExplorerNodeType.Directory:
                case SolutionExplorerNodeType.bsp:
                case SolutionExplorerNodeType.od:
                case SolutionExplorerNodeType.lorreno:
                case SolutionExplorerNodeType.cdfg:
                    TwSolutionExplorer.SelectedNode.BeginEdit();
                    break;
            }
        }
        /// <summary>
        /// Makes the selected .bsp file the project's board support package, using the node's key
        /// and the path captured on click.
        /// </summary>
        private void setAsProjectBSPFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            BSPAssignInt(TwSolutionExplorer.SelectedNode.Name, fiSelected.FullName);
        }
        private void BSPAssignInt(string filekey, string filepath)
        {
            BSPAssign(filekey, filepath);
        }
        /// <summary>
        /// Makes the selected .od file the active operator definition, then rebuilds the Operators
        /// toolbox category from it.
        /// </summary>
        private void tsmiSetODFile_Click(object sender, EventArgs e)
        {
            ODAssignInt(TwSolutionExplorer.SelectedNode.Name, fiSelected.FullName);
        }
        /// <summary>
        /// After ODAssign, the old "Operators" category is removed. A new header with one entry per
        /// operator in SelectedOD is then appended at the end of the tool strip.
        /// </summary>
        private void ODAssignInt(string filekey, string filepath)
        {
            ODAssign(filekey, filepath);
           
            ToolboxCategoryDelete("Operators");
            string[] rowOp;
            // The row array has one more slot than there are operators, because slot 0 holds the
            // header text. With 3 operators, rowOp has 4 entries and tagOp has 3.
            rowOp = new string[SelectedOD.DefinedOperators.Count + 1];
            rowOp.SetValue("Operators", 0);
            ToolboxItemTagInfo[] tagOp;
            tagOp = new ToolboxItemTagInfo[SelectedOD.DefinedOperators.Count];
            // i runs from 1, so operator i-1 fills row slot i and tag slot i-1. This keeps the
            // one-slot offset that ToolboxTemplate expects.
            for (int i = 1; i <= SelectedOD.DefinedOperators.Count; i++)
            {
                rowOp.SetValue(SelectedOD.DefinedOperators[i - 1].Text, i);
                // The entry shows the operator's Text, and its tag carries the operator's Name as
                // the drag payload.
                tagOp.SetValue(new ToolboxItemTagInfo(ItemType.OpRef, SelectedOD.DefinedOperators[i - 1].Name), i - 1);
            }
            ToolboxTemplate(rowOp, tagOp);
        }
        private void tsmiProportiesOpen_Click(object sender, EventArgs e)
        {

        }
        private void tsmiReferencesAdd_Click(object sender, EventArgs e)
        {

        }
        private void tsmiNewFolder_Click(object sender, EventArgs e)
        {
            FileNew("NewFolder");
        }

        private void TwSolutionExplorer_BeforeLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            // This checks the selected node's text, not e.Node. A node labelled "Properties" or
            // "References" can't be renamed.
            switch (TwSolutionExplorer.SelectedNode.Text)
            {
                case "Properties":
                case "References":
                    e.CancelEdit = true;
                    break;
            }
        }

        /// <summary>
        /// A rejected edit restores the old label. FilenameEdit has already shown any error
        /// message.
        /// </summary>
        private void TwSolutionExplorer_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            if (!FilenameEdit(e.Label))
            {
                e.CancelEdit = true;
            }
        }

        /// <summary>
        /// Resets every item on the hidden left strip to the inactive caption colour.
        /// </summary>
        public void HiddenLeft()
        {
            for (int i = 0; i < tsHiddenLeft.Items.Count; i++)
            {
                tsHiddenLeft.Items[i].BackColor = SystemColors.InactiveCaption;
            }
        }

        /// <summary>
        /// Hovering the collapsed toolbox button expands the left panel of scUpLeftRigth and gives
        /// it focus.
        /// </summary>
        private void tsbToolboxHidden_MouseHover(object sender, EventArgs e)
        {
            scUpLeftRigth.Panel1Collapsed = false;
            scUpLeftRigth.Panel1.Focus();
        }
        /// <summary>
        /// Adds the top "Toolbox" header; clicking it collapses the toolbox panel. Its bold font
        /// also makes it a category boundary for the scans in ToolboxCategoryDelete and
        /// tsbTemplateHeader_Click.
        /// </summary>
        private void ToolboxHeader(string text)
        {
            ToolStripButton tbtHeader = new ToolStripButton(text);
            tbtHeader.TextAlign = ContentAlignment.MiddleLeft;
            tbtHeader.Dock = DockStyle.Fill;
            tbtHeader.BackColor = SystemColors.InactiveCaption;
            tbtHeader.Font = new Font(this.Font, FontStyle.Bold);
            tbtHeader.Click += new System.EventHandler(tsbHeader_Click);
            tsToolbox.Items.Add(tbtHeader);
        }
        private void tsbHeader_Click(object sender, EventArgs e)
        {
            ToolboxHide();
        }
        private void ToolboxHide()
        {
            scUpLeftRigth.Panel1Collapsed = true;
        }
        #region Toolbox
        private void splitContainer4_Panel1_Leave(object sender, EventArgs e)
        {
            // Leaving the panel starts a 500 ms timer. Hovering the left strip stops it, and so
            // does the first tick.
            TmrToolbox.Interval = 500;
            TmrToolbox.Start();
        }
        private void tscArea_LeftToolStripPanel_MouseHover(object sender, EventArgs e)
        {
            TmrToolbox.Stop();
        }

        private void TmrToolbox_Tick(object sender, EventArgs e)
        {
            TmrToolbox.Stop();
        }

        /// <summary>
        /// row[0] becomes a bold header with a plus image, and row[1..] become hidden entries, each
        /// tagged with tags[i-1]. tags needs at least row.Length - 1 items, and any extra tags are
        /// ignored. A one-element row, such as "LorreNo Design", adds a header with no entries.
        /// </summary>
        private void ToolboxTemplate(string[] row, ToolboxItemTagInfo[] tags)
        {
            ToolStripButton tbtButton = new ToolStripButton(((string)(row.GetValue(0))), global::LorreNo.Properties.Resources.plus);
            tbtButton.ImageAlign = ContentAlignment.MiddleLeft;
            tbtButton.TextAlign = ContentAlignment.MiddleLeft;
            tbtButton.Dock = DockStyle.Fill;
            tbtButton.BackColor = SystemColors.GradientActiveCaption;
            tbtButton.ImageScaling = ToolStripItemImageScaling.None;
            // The bold font is the category marker: the expand/collapse and delete scans stop at
            // the next bold item.
            tbtButton.Font = new Font(this.Font, FontStyle.Bold);
            tbtButton.Click += new System.EventHandler(tsbTemplateHeader_Click);
            tsToolbox.Items.Add(tbtButton);
            for (int i = 1; i < row.Length; i++)
            {
                ToolStripButton tsbButton = new ToolStripButton(((string)(row.GetValue(i))));
                tsbButton.Tag = tags[i - 1];
                tsbButton.AllowDrop = true;
                // Each entry starts its drag on MouseDown, through tsbContent_MouseDown.
                tsbButton.MouseDown += new System.Windows.Forms.MouseEventHandler(tsbContent_MouseDown);
                tsbButton.TextAlign = ContentAlignment.MiddleLeft;
                tsbButton.Dock = DockStyle.Fill;
                tsbButton.BackColor = SystemColors.ActiveCaption;
                // Entries start hidden, which matches the plus image on the header.
                tsbButton.Visible = false;
                tsToolbox.Items.Add(tsbButton);
            }
        }
        /// <summary>
        /// Removes the first header whose text matches, together with the non-bold items after it,
        /// up to the next bold item or the end. If no header matches, nothing changes.
        /// </summary>
        private void ToolboxCategoryDelete(string headerText)
        {
            foreach (ToolStripButton item in tsToolbox.Items)
            {
                if (item.Text == headerText)
                {
                    int index = tsToolbox.Items.IndexOf(item);
                    while (index + 1 < tsToolbox.Items.Count && !tsToolbox.Items[index + 1].Font.Bold)
                    {
                        // Items shift down after each RemoveAt, so index + 1 is checked again
                        // instead of being advanced.
                        tsToolbox.Items.RemoveAt(index + 1);
                    }
                    tsToolbox.Items.RemoveAt(index);
                    // Returns straight after removing, so the foreach doesn't go on over the
                    // collection it has just changed.
                    return;
                }
            }
        }

        private void tsbContent_MouseDown(object sender, MouseEventArgs e)
        {
            // Every entry's Tag is set by ToolboxTemplate, so the cast below gets that entry's
            // ToolboxItemTagInfo.
            ToolStripItem button = (ToolStripItem)sender;  
            // The item's ToolboxItemTagInfo is the drag payload, so drop handlers on the tab pages
            // receive that object with a Copy effect. The drag is started by the item's tool
            // strip, since under Mono an item's own DoDragDrop returns without dragging.
            button.Owner.DoDragDrop((ToolboxItemTagInfo)button.Tag, DragDropEffects.Copy);
        }

        /// <summary>
        /// Toggles each entry between this header and the next bold item. Each entry flips on its
        /// own, and the header image follows the last entry flipped. A header with no entries keeps
        /// its image.
        /// </summary>
        private void tsbTemplateHeader_Click(object sender, EventArgs e)
        {
            ToolStripItem header = (ToolStripItem)sender;
            for (int i = tsToolbox.Items.IndexOf(header) + 1; i < tsToolbox.Items.Count && !(tsToolbox.Items[i].Font.Bold); i++)
            {
                if (tsToolbox.Items[i].Visible)
                {
                    tsToolbox.Items[i].Visible = false;
                    header.Image = global::LorreNo.Properties.Resources.plus;
                }
                else
                {
                    tsToolbox.Items[i].Visible = true;
                    header.Image = global::LorreNo.Properties.Resources.minus;
                }
            }
        }
        #endregion
        private void tsToolbox_MouseHover(object sender, EventArgs e)
        {
            scUpLeftRigth.Panel1.Focus();
        }

        /// <summary>
        /// Builds the fixed toolbox in display order: the top header, then one category per
        /// ToolboxTemplate call. The Operators category from ODAssignInt is later appended after
        /// all of these.
        /// </summary>
        private void Toolbox()
        {
            tsToolbox.LayoutStyle = ToolStripLayoutStyle.Table;
            tsToolbox.GripStyle = ToolStripGripStyle.Hidden;
            tsToolbox.ShowItemToolTips = false;
            ToolboxHeader("Toolbox");
            // Each string array starts with the header text, and the tag array is matched by
            // position to the entries after it.
            ToolboxTemplate(new String[] { "Port", "Core", "Digital", "Analog" }, new ToolboxItemTagInfo[] {
                new ToolboxItemTagInfo(ItemType.PortCore),
                new ToolboxItemTagInfo(ItemType.PortDigital),
                new ToolboxItemTagInfo(ItemType.PortAnalog)});
            ToolboxTemplate(new String[] { "ADC", "Core" }, new ToolboxItemTagInfo[] {
                new ToolboxItemTagInfo(ItemType.ADCCore)});
            ToolboxTemplate(new String[] { "Timer", "Core", "Counter", "Input Capture", "PWM" }, new ToolboxItemTagInfo[] {
                new ToolboxItemTagInfo(ItemType.TimerCore),
                new ToolboxItemTagInfo(ItemType.TimerCounter),
                new ToolboxItemTagInfo(ItemType.TimerInputCapture),
                new ToolboxItemTagInfo(ItemType.TimerPWM)});
            ToolboxTemplate(new String[] { "UART", "Core", "Rx", "Tx" }, new ToolboxItemTagInfo[] {
                new ToolboxItemTagInfo(ItemType.UARTCore),
                new ToolboxItemTagInfo(ItemType.UARTRx),
                new ToolboxItemTagInfo(ItemType.UARTTx),});
            ToolboxTemplate(new String[] { "I2C", "Core" }, new ToolboxItemTagInfo[] {
                new ToolboxItemTagInfo(ItemType.I2CCore)});
            ToolboxTemplate(new String[] { "DMA", "Core" }, new ToolboxItemTagInfo[] {
                new ToolboxItemTagInfo(ItemType.DMACore)});
            ToolboxTemplate(new String[] { "CAN", "Core", "Transmitter" }, new ToolboxItemTagInfo[] {
                new ToolboxItemTagInfo(ItemType.CANCore),
                new ToolboxItemTagInfo(ItemType.CANTransmitter)});
            ToolboxTemplate(new String[] { "Processor", "Core", }, new ToolboxItemTagInfo[] {  
                new ToolboxItemTagInfo(ItemType.Processor),
                new ToolboxItemTagInfo(ItemType.Processor) });
            ToolboxTemplate(new String[] { "Clock", "Core" }, new ToolboxItemTagInfo[] {  
                new ToolboxItemTagInfo(ItemType.Clock),
                new ToolboxItemTagInfo(ItemType.Clock) });
            ToolboxTemplate(new String[] { "Location", "Core" }, new ToolboxItemTagInfo[] {  
                new ToolboxItemTagInfo(ItemType.Location),
                new ToolboxItemTagInfo(ItemType.Location),
                new ToolboxItemTagInfo(ItemType.Location),
                new ToolboxItemTagInfo(ItemType.Location)});
            ToolboxTemplate(new String[] { "Data Bus", "Core" }, new ToolboxItemTagInfo[] {  
                new ToolboxItemTagInfo(ItemType.DataBus),
                new ToolboxItemTagInfo(ItemType.DataBus),
                new ToolboxItemTagInfo(ItemType.DataBus)});
            ToolboxTemplate(new String[] { "Operator Definition", "Operator"}, new ToolboxItemTagInfo[] { 
                new ToolboxItemTagInfo(ItemType.OperatorDefinition)});
            ToolboxTemplate(new String[] { "LorreNo Design" }, new ToolboxItemTagInfo[] {    });
            ToolboxTemplate(new String[] { "General/Array Data", "General", "Array" }, new ToolboxItemTagInfo[] {  
                new ToolboxItemTagInfo(ItemType.General),
                new ToolboxItemTagInfo(ItemType.Array)});
            ToolboxTemplate(new String[] { "Global Blocks", "Function" }, new ToolboxItemTagInfo[] {  
                new ToolboxItemTagInfo(ItemType.Function),
                new ToolboxItemTagInfo(ItemType.Task)});
            ToolboxTemplate(new String[] { "Conditional Blocks", "Loop", "If", "ElseIf", "Else" }, new ToolboxItemTagInfo[] {  
                new ToolboxItemTagInfo(ItemType.Loop),
                new ToolboxItemTagInfo(ItemType.If),
                new ToolboxItemTagInfo(ItemType.ElseIf),
                new ToolboxItemTagInfo(ItemType.Else) });
            ToolboxTemplate(new String[] { "Expressions", "Statement List" }, new ToolboxItemTagInfo[] { 
                new ToolboxItemTagInfo(ItemType.Expressions)});
        }
        private void tsb_newFile_Click(object sender, EventArgs e)
        {

        }

        private void tsb_OpenFile_Click(object sender, EventArgs e)
        {
            // The combined IDE-file filter is preselected. The chosen file is handled in
            // ofdOpenAFile_FileOk.
            ofdOpenAFile.Title = "Open an LorreNo IDE File...";
            ofdOpenAFile.Filter = "LorreNo Files (*.lorreno)|*.lorreno|Board Support Packages (*.bsp)|*.bsp|Operator Definitions (*.od)|*.od|All IDE Files (*.lorreno, *.bsp, *.od)|*.lorreno;*.bsp;*.od";
            ofdOpenAFile.FilterIndex = 4;
            ofdOpenAFile.ShowDialog();
        }

        /// <summary>
        /// Opens a file picked from outside the tree. Its key is the full path without backslashes,
        /// so "C:\p\a.od" gives "C:pa.od". That differs from the tree-path key a node would give
        /// the same file.
        /// </summary>
        private void ofdOpenAFile_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            string filePath = ofdOpenAFile.FileName;
            string fileKey = filePath.Replace("\\", "");
            // The type comes from the path's ending, tested case-sensitively in the order .bsp,
            // .od, .lorreno. Any other ending only shows an error.
            if (ofdOpenAFile.FileName.EndsWith(".bsp"))
            {
                OpenBSPFile(fileKey, filePath);
            }
            else
            {
                if (ofdOpenAFile.FileName.EndsWith(".od"))
                {
                    OpenODFile(fileKey, filePath);
                }
                else
                {
                    if (ofdOpenAFile.FileName.EndsWith(".lorreno"))
                    {
                        OpenLorreNoFile(fileKey, filePath);
                    }
                    else
                    {
                        MessageBox.Show("This is not a LorreNo IDE File...", "Error");
                    }
                }
            }
        }	

        #region Save Parts
        private void tsb_Save_Click(object sender, EventArgs e)
        {
            SaveCurrentFile();
        }
        /// <summary>
        /// Saves the selected tab only when its title ends in a known extension followed by "*", so
        /// an unchanged tab is skipped. The mark is stripped first ("a.od*" becomes "a.od"), and
        /// the save gets the tab key and the full path from the tooltip.
        /// </summary>
        private void SaveCurrentFile()
        {
            if (tcPages.SelectedTab.Text.EndsWith(".bsp*"))
            {
                tcPages.SelectedTab.Text = tcPages.SelectedTab.Text.Remove(tcPages.SelectedTab.Text.Length - 1, 1);
                BSPSave(tcPages.SelectedTab.Name,tcPages.SelectedTab.ToolTipText);
            }
            else if (tcPages.SelectedTab.Text.EndsWith(".od*"))
            {
                tcPages.SelectedTab.Text = tcPages.SelectedTab.Text.Remove(tcPages.SelectedTab.Text.Length - 1, 1);
                ODSave(tcPages.SelectedTab.Name, tcPages.SelectedTab.ToolTipText);
            }
            else if (tcPages.SelectedTab.Text.EndsWith(".lorreno*"))
            {
                tcPages.SelectedTab.Text = tcPages.SelectedTab.Text.Remove(tcPages.SelectedTab.Text.Length - 1, 1);
                LorreNoSave(tcPages.SelectedTab.Name, tcPages.SelectedTab.ToolTipText);
            }
        }
        /// <summary>
        /// Writes every modified tab, then the project tree itself.
        /// </summary>
        private void tsb_SaveAll_Click(object sender, EventArgs e)
        {
            SaveAllFiles();
            ProjectFilesList.Save(ProjectFilesList, TwSolutionExplorer);
        }
        /// <summary>
        /// Does nothing unless diProject is set. Each tab is tested against all three endings, but
        /// once a match strips the "*", the later tests can't match again, so each page is saved at
        /// most once.
        /// </summary>
        private void SaveAllFiles()
        {
            if ((diProject != null))
            {
                foreach (TabPage page in tcPages.TabPages)
                {
                    if (page.Text.EndsWith(".bsp*"))
                    {
                        page.Text = page.Text.Remove(page.Text.Length - 1, 1);
                        BSPSave(page.Name,page.ToolTipText);
                    }
                    if (page.Text.EndsWith(".od*"))
                    {
                        page.Text = page.Text.Remove(page.Text.Length - 1, 1);
                        ODSave(page.Name,page.ToolTipText);
                    }
                    if (page.Text.EndsWith(".lorreno*"))
                    {
                        page.Text = page.Text.Remove(page.Text.Length - 1, 1);
                        LorreNoSave(page.Name, page.ToolTipText);
                    }
                }
            }
        }
        #endregion
        private void tsb_Search_Click(object sender, EventArgs e)
        {
        }
        private void tsb_Build_Click(object sender, EventArgs e)
        {
            
        }

        private void tsb_BuildCDFG_Click(object sender, EventArgs e)
        {
            // Name is the file key, so only tabs for .lorreno files start a data-flow graph build.
            // The file is named after the title without its unsaved mark.
            if (tcPages.SelectedTab.Name.EndsWith("lorreno"))
            {
                CDFGJob(tcPages.SelectedTab.Text.TrimEnd('*'));
            }
        }

        // Project Management
		#region Project Management
        private bool ProjectCurrentIsEdited()
        {
            // Any tab title with a trailing "*" counts as unsaved, whatever its file type.
            foreach (TabPage page in tcPages.TabPages)
            {
                if (page.Text.EndsWith("*"))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Returns false, and keeps the project open, when the user cancels at the save prompt.
        /// </summary>
        private bool SaveCurrentProject()
        {
            // An empty tree means no project is open, so true is returned without any prompt.
            if (TwSolutionExplorer.Nodes.Count > 0)
            {
                if (ProjectCurrentIsEdited())
                {
                    // Yes saves all tabs first. No closes them without saving, though the project
                    // list below is still saved. Cancel returns false and leaves everything open.
                    DialogResult result = MessageBox.Show("Do you want to save current project?", "Warning", MessageBoxButtons.YesNoCancel);
                    if (result == DialogResult.Yes)
                    {
                        SaveAllFiles();
                    }
                    else if (result == DialogResult.Cancel)
                        return false;
                }
                // Pages are removed from the end so the remaining indices don't shift. The loop
                // stops at 1, so the first tab always stays open; it is selected first, since Mono
                // still reads a selected tab after it is removed.
                tcPages.SelectedIndex = 0;
                for (int i = tcPages.TabPages.Count - 1; i >= 1; i--)
                {
                    tcPages.TabPages.Remove(tcPages.TabPages[i]);
                }
                // The project list is saved before the tree is cleared, because Save reads the
                // tree.
                ProjectFilesList.Save(ProjectFilesList, TwSolutionExplorer);
                TwSolutionExplorer.Nodes.Clear();
            }
            return true;
        }
        private void tsmiMenuNewProject_Click(object sender, EventArgs e)
        {
            // The new project is created in sfdProject_FileOk once the user has picked a path.
            sfdProject.Title = ("Save Project...");
            sfdProject.FileName = "newSolution.prj";
            sfdProject.ShowDialog();
        }
        private void sfdProject_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The current project is closed first. If the user cancels at its save prompt, the new
            // project is not started.
            if (SaveCurrentProject())
                ProjectStart(sfdProject.FileName, true);
        }
		
        private void SolutionOpen(string newProjectName, bool IsNewProject)
        {
            SolutionExplorerLoad(newProjectName, IsNewProject);
        }
        
        /// <summary>
        /// The tab key comes from e.Node, but the path comes from fiSelected, which NodeMouseClick
        /// sets.
        /// </summary>
        private void TwSolutionExplorer_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            switch (((SolutionExplorerNodeTagInfo)e.Node.Tag).type)
            {
                case SolutionExplorerNodeType.bsp:  
                    OpenBSPFile(e.Node.Name, fiSelected.FullName);
                    break;
                case SolutionExplorerNodeType.od:
                    OpenODFile(e.Node.Name, fiSelected.FullName);
                    break;
                case SolutionExplorerNodeType.lorreno:
                    OpenLorreNoFile(e.Node.Name, fiSelected.FullName);
                    break;
            }
        }
        /// <summary>
        /// If a tab with this key is open, it is selected and false is returned. Otherwise a new
        /// page is built and true is returned, so true means the page was just created and is still
        /// empty.
        /// </summary>
        private bool ProjectFileTabpage(string fileKey, string filepath)
        {
            if (tcPages.TabPages.ContainsKey(fileKey))
            {
                tcPages.SelectTab(fileKey);
            }
            else
            {
                // The title is the part after the last backslash or slash: "C:\p\a.od" gives
                // "a.od". With neither, LastIndexOfAny returns -1 and the whole string is used.
                string title = filepath.Substring(filepath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
                tcPages.TabPages.Add(fileKey, title);
                tcPages.TabPages[fileKey].ToolTipText = filepath;
                tcPages.TabPages[fileKey].BackColor = SystemColors.GradientActiveCaption; // Custom Color
                // AutoScroll lets content larger than the page be scrolled.
                tcPages.TabPages[fileKey].AutoScroll = true;
                // .cdfg tabs are created without being selected and without the drop handlers, so
                // toolbox items can't be dropped on them. Every tab gets the enter, mouse and
                // paint handlers below.
                if (!filepath.EndsWith(".cdfg"))
                {
                    tcPages.SelectTab(fileKey);
                    tcPages.TabPages[fileKey].AllowDrop = true;
                    tcPages.TabPages[fileKey].DragEnter += new System.Windows.Forms.DragEventHandler(TabPage_DragEnter);
                    tcPages.TabPages[fileKey].DragDrop += new System.Windows.Forms.DragEventHandler(TabPage_DragDrop);
                    tcPages.TabPages[fileKey].DragOver += new System.Windows.Forms.DragEventHandler(TabPage_DragOver);
                }
                tcPages.TabPages[fileKey].Enter += new System.EventHandler(TabPage_Enter);
                tcPages.TabPages[fileKey].MouseDown += new System.Windows.Forms.MouseEventHandler(TabPage_MouseDown);
                tcPages.TabPages[fileKey].MouseMove += new System.Windows.Forms.MouseEventHandler(TabPage_MouseMove);
                tcPages.TabPages[fileKey].MouseUp += new System.Windows.Forms.MouseEventHandler(TabPage_MouseUp);
                tcPages.TabPages[fileKey].MouseHover += new System.EventHandler(TabPage_MouseHover);
                tcPages.TabPages[fileKey].Paint += new System.Windows.Forms.PaintEventHandler(TabPage_Paint);

                return true;
            }
            return false;
        }
        #endregion
    }
}
