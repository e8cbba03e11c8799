using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.IO;
using System.Xml.XPath;

namespace LorreNo
{
    public partial class FormDesign: Form 
    {
        /// <summary>
        /// Runs for a press on a design block. The block's links are named entries (Previous,
        /// Following, Stepper, ExpandedListFirst, ExpandedListFirstItem, ExpandedList, BlockOwner)
        /// that the steps below read and rewrite through NameGet, NameAssign, NameSwitch and
        /// NameRemove, and a linked block is found by name among bm's siblings in
        /// bm.Parent.Controls.
        /// </summary>
        private void Component_MouseDown(object sender, MouseEventArgs e)
        {
            BaseModule bm = (BaseModule)sender;
            // On "lorreno" pages the block's Resources are recomputed on each press as the sum
            // over every Ref in every RefList of the group filled by GetRefGroups; refs with
            // CLBCount 3 and 5 and IOCount 1 and 2 give CLBCount 8 and IOCount 3.
            if (tcPages.SelectedTab.Name.EndsWith("lorreno"))
            {
                Resources resources = new Resources();

                RefGroup refGroup = new RefGroup();
                bm.GetRefGroups(refGroup);

                foreach (RefList refList in refGroup)
                {
                    foreach (Ref item in refList)
                    {
                        resources.CLBCount += item.Resources.CLBCount;
                        resources.IOCount += item.Resources.IOCount;
                    }
                }

                bm.Resources = resources;
            }

            // The grid must hold bm before EditorSettings runs, since EditorSettings reads the
            // editor text from pgProperties.SelectedObject.
            pgProperties.SelectedObject = bm;

            // Reload content of editor window since component selected via double click can have changed
            EditorSettings();

            // L makes bm the first item of the current expanded component. Nothing changes unless
            // that component is a Function, If, ElseIf, Else or Loop, bm is not already its first
            // item, bm appears in its ExpandedList and bm has no Previous.
            if (LastPressedKey.KeyData == Keys.L)
            {
                switch (((SComponentTag)expandedComponent.Tag).type)
                {
                    case ItemType.Function:
                    case ItemType.If:
                    case ItemType.ElseIf:
                    case ItemType.Else:
                    case ItemType.Loop:
                        string oldFirstItemName = expandedComponent.NameGet(Structure.ExpandedListFirst);

                        if (oldFirstItemName != bm.Name)
                        {
                            if (expandedComponent.NameListGet(Structure.ExpandedList).Contains(bm.Name))
                            {
                                // A block with a Previous sits inside a chain and cannot lead the
                                // list.
                                if (bm.NameGet(Structure.Previous) == String.Empty)
                                {
                                    // Assign new first item
                                    if (oldFirstItemName == String.Empty)
                                    {
                                        // current component has no expanded list
                                        expandedComponent.NameAssign(Structure.ExpandedListFirst, bm);
                                    }
                                    else
                                    {
                                        // The old first item is found by name among bm's siblings;
                                        // it loses its back-link to the owner and can be dragged
                                        // again before the owner's ExpandedListFirst is switched
                                        // to bm.
                                        BaseModule oldFirstItem = (BaseModule)bm.Parent.Controls[oldFirstItemName];
                                        // remove first item from expanded list
                                        oldFirstItem.NameRemove(Structure.ExpandedListFirstItem);
                                        oldFirstItem.CanMove = true;

                                        expandedComponent.NameSwitch(Structure.ExpandedListFirst, bm.Name);

                                        // bm gets the back-link naming the expanded component, the
                                        // same link that D and Delete read through
                                        // NameGet(Structure.ExpandedListFirstItem).
                                        bm.TypeNameTable.Add(
                                            new TypeName(Structure.ExpandedListFirstItem, expandedComponent.Name));
                                    }

                                    // Results go to the status strip with an "SUC:" or "ERR:"
                                    // prefix; only the success path marks the page modified.
                                    tsslCurrentOp.Text = "SUC:" + bm.Text + " is first block";
                                    if (!tcPages.SelectedTab.Text.EndsWith("*"))
                                        tcPages.SelectedTab.Text += "*";
                                }
                                else
                                {
                                    tsslCurrentOp.Text = "ERR:" + bm.Text + " has a previous component";
                                }
                            }
                            else
                            {
                                tsslCurrentOp.Text = "ERR:" + bm.Text + " is not under current expanded component";
                            }
                        }
                        break;
                }

                // Resetting to Space makes a key act on one press only, and the return skips the
                // Shift and drag handling below.
                LastPressedKey = new KeyEventArgs(Keys.Space);

                return;
            }

            // D detaches bm from the chain it sits in and shifts it 30 pixels right; which links
            // are rewritten depends on bm's own type.
            if (LastPressedKey.KeyData == Keys.D)
            {
                switch (((SComponentTag)bm.Tag).type)
                {
                    case ItemType.ElseIf:
                        string prevCompName = bm.NameGet(Structure.Previous);
                        // The Controls indexer by name gives null when no sibling has that name,
                        // which is why prevComp is tested before use in the branch without a
                        // Stepper.
                        BaseModule prevComp = (BaseModule)bm.Parent.Controls[prevCompName];

                        bm.NameRemove(Structure.Previous);

                        string stepperCompName = bm.NameGet(Structure.Stepper);

                        // With a Stepper, the Previous and the Stepper are linked directly to each
                        // other, and only then is the block shifted 30 pixels right. Without one,
                        // the Previous, if any, loses its Stepper link.
                        if (stepperCompName != String.Empty)
                        {
                            // if there is a continuation ELSEIF or ELSE
                            bm.NameRemove(Structure.Stepper);

                            BaseModule stepperComp = (BaseModule)bm.Parent.Controls[stepperCompName];

                            // The Stepper and the Previous are linked to each other so the chain
                            // skips bm; with If A, ElseIf B, Else C and B detached, A's Stepper
                            // names C and C's Previous names A.
                            stepperComp.NameSwitch(Structure.Previous, prevCompName);
                            prevComp.NameSwitch(Structure.Stepper, stepperCompName);

                            // Arrange position
                            bm.SetBounds(bm.Bounds.X + 30, bm.Bounds.Y, bm.Width, bm.Height);
                        }
                        else if (prevComp != null)
                            prevComp.NameRemove(Structure.Stepper);

                        bm.CanMove = true;
                        if (!tcPages.SelectedTab.Text.EndsWith("*"))
                            tcPages.SelectedTab.Text += "*";

                        break;
                    // An Else ends its chain, so only its Previous loses the Stepper link.
                    case ItemType.Else:
                        string prevCompName2 = bm.NameGet(Structure.Previous);
                        BaseModule prevComp2 = (BaseModule)bm.Parent.Controls[prevCompName2];

                        bm.NameRemove(Structure.Previous);

                        if (prevComp2 != null)
                            prevComp2.NameRemove(Structure.Stepper);
                        bm.NameRemove(Structure.Previous);

                        bm.CanMove = true;
                        if (!tcPages.SelectedTab.Text.EndsWith("*"))
                            tcPages.SelectedTab.Text += "*";

                        // Arrange position
                        bm.SetBounds(bm.Bounds.X + 30, bm.Bounds.Y, bm.Width, bm.Height);
                        break;
                    // If, Loop and Expressions blocks sit in a vertical Following chain rather
                    // than a Stepper chain.
                    case ItemType.If:
                    case ItemType.Loop:
                    case ItemType.Expressions:
                        // try to find a block under this block
                        string followCompName = bm.NameGet(Structure.Following);

                        // The following block takes over bm's place. If bm was the owner's first
                        // item, the follower becomes first and loses its Previous. Otherwise it
                        // takes bm's Previous, whose Following then names it.
                        if (followCompName != String.Empty)
                        {
                            // if there is an item under. move it one up
                            BaseModule followComp = (BaseModule)bm.Parent.Controls[followCompName];

                            // A non-empty ExpandedListFirstItem means bm is its owner's first
                            // item. Here expandedFirstItem is the block that link names; its
                            // ExpandedListFirst is switched to the follower, which also receives
                            // the back-link.
                            string expandedFirstItemName = bm.NameGet(Structure.ExpandedListFirstItem);

                            if (expandedFirstItemName != String.Empty)
                            {
                                // add expanded
                                followComp.TypeNameTable.Add(
                                    new TypeName(Structure.ExpandedListFirstItem, expandedFirstItemName));

                                followComp.NameRemove(Structure.Previous);

                                BaseModule expandedFirstItem = (BaseModule)bm.Parent.Controls[expandedFirstItemName];

                                expandedFirstItem.NameSwitch(Structure.ExpandedListFirst, followCompName);

                                bm.NameRemove(Structure.ExpandedListFirstItem);
                            }
                            else
                            {
                                // Without an owner link the follower takes over bm's Previous,
                                // empty or not, and only a named Previous gets its Following
                                // redirected.
                                followComp.NameSwitch(Structure.Previous, bm.NameGet(Structure.Previous));
                                if (bm.NameGet(Structure.Previous) != String.Empty)
                                    ((BaseModule)bm.Parent.Controls[bm.NameGet(Structure.Previous)]).NameSwitch(Structure.Following, followCompName);
                            }

                            followComp.CanMove = true;

                            bm.NameRemove(Structure.Following);
                        }
                        else
                        {
                            // maybe a child exists
                            string expandedFirstItemName2 = bm.NameGet(Structure.ExpandedListFirstItem);

                            // With no follower, a first item only clears its owner's
                            // ExpandedListFirst, so the owner's list becomes empty.
                            if (expandedFirstItemName2 != String.Empty)
                            {
                                BaseModule expandedFirstItem2 = (BaseModule)bm.Parent.Controls[expandedFirstItemName2];

                                expandedFirstItem2.NameRemove(Structure.ExpandedListFirst);

                                bm.NameRemove(Structure.ExpandedListFirstItem);
                            }
                            else
                            {
                                // maybe the only block under a function or anything else

                                string prevCompName3 = bm.NameGet(Structure.Previous);
                                BaseModule prevComp3 = (BaseModule)bm.Parent.Controls[prevCompName3];

                                // A block with no link at all has no Previous to cut.
                                if (prevComp3 != null)
                                    prevComp3.NameRemove(Structure.Following);
                            }
                        }

                        // Whichever case ran, bm ends with no Previous, is movable again and is
                        // shifted right so it shows as detached.
                        bm.NameRemove(Structure.Previous);
                        bm.CanMove = true;
                        if (!tcPages.SelectedTab.Text.EndsWith("*"))
                            tcPages.SelectedTab.Text += "*";

                        // Arrange position
                        bm.SetBounds(bm.Bounds.X + 30, bm.Bounds.Y, bm.Width, bm.Height);
                        break;
                }

                LastPressedKey = new KeyEventArgs(Keys.Space);

                // Repaints the page after the links have changed.
                tcPages.SelectedTab.Invalidate();

                return;
            }

            // Delete removes bm only when it has no Previous and is no owner's first item; any
            // other block stays and the key is just reset.
            if (LastPressedKey.KeyData == Keys.Delete)
            {
                if (bm.NameGet(Structure.Previous) == String.Empty &&
                    bm.NameGet(Structure.ExpandedListFirstItem) == String.Empty)
                {
                    // The block leaves its owner's list, then its page.
                    string ownerName = bm.NameGet(Structure.BlockOwner);
                    // Every ExpandedList entry naming bm is removed from the owner, so the owner
                    // no longer lists a control that is gone.
                    if (ownerName != String.Empty)
                        ((BaseModule)bm.Parent.Controls[ownerName]).TypeNameTable.RemoveAll(
                            delegate(TypeName t) { return t.Type == Structure.ExpandedList && t.Name == bm.Name; });
                    // The blocks it leads lose their Previous and can move, as D leaves them.
                    foreach (Structure next in new Structure[] { Structure.Following, Structure.Stepper })
                        if (bm.NameGet(next) != String.Empty)
                        {
                            BaseModule nextComp = (BaseModule)bm.Parent.Controls[bm.NameGet(next)];
                            nextComp.NameRemove(Structure.Previous);
                            nextComp.CanMove = true;
                        }
                    // Removal comes after the links are cut, since those lookups go through
                    // bm.Parent.
                    bm.Parent.Controls.Remove(bm);
                    // The removed block no longer stays the grid's object or the editor's text.
                    pgProperties.SelectedObject = null;
                    rtbxEditor.Clear();
                    if (!tcPages.SelectedTab.Text.EndsWith("*"))
                        tcPages.SelectedTab.Text += "*";
                }

                LastPressedKey = new KeyEventArgs(Keys.Space);

                tcPages.SelectedTab.Invalidate();

                return;
            }

            // Shift on a Function, If, ElseIf, Else or Loop block that is not already expanded
            // makes it the expanded component. Its Text is appended to the path in
            // tsslExpandedModule and it is stored in the page's Tag; any other type returns at
            // once.
            if (Control.ModifierKeys == Keys.Shift)
            {
                if (tcPages.SelectedTab.Name.EndsWith("lorreno"))
                {
                    if (expandedComponent != bm)
                    {
                        switch (((SComponentTag)bm.Tag).type)
                        {
                            case ItemType.Function:
                            case ItemType.If:
                            case ItemType.ElseIf:
                            case ItemType.Else:
                            case ItemType.Loop:
                                // This is the expanded component
                                expandedComponent = bm;
                                ExpandedContents();
                                tsslExpandedModule.Text += "/" + expandedComponent.Text;
                                tcPages.SelectedTab.Tag = expandedComponent;
                                return;
                            default:
                                return;
                        }
                    }

                    // Reached only when bm already is the expanded component.
                    tcPages.SelectedTab.Invalidate();
                }
            }
            else
            {
                // Without Shift, a movable block starts a drag and is remembered in bmDragging.
                // The right button sends its ItemType with the Link effect, the left button a
                // placeholder string with Move.
                if (bm.CanMove)
                {
                    bmDragging = bm;

                    if (e.Button == MouseButtons.Right)
                    {
                        // We will copy this guy, not move
                        DoDragDrop(((SComponentTag)bm.Tag).type, DragDropEffects.Link);
                    }
                    else
                    {
                        // No data to be transferred
                        this.DoDragDrop("dummy", DragDropEffects.Move);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the drop effect from the drag's source: toolbox items carry a ToolboxItemTagInfo,
        /// and blocks dragged on the page offer Move.
        /// </summary>
        private void TabPage_DragEnter(Object sender, DragEventArgs e)
        {
            // dragging from toolbox

            if (e.Data.GetDataPresent(typeof(ToolboxItemTagInfo)))
            {
                if (tcPages.SelectedTab.Name.EndsWith("lorreno"))
                {
                    ToolboxItemTagInfo tagInfo = (ToolboxItemTagInfo)
                        e.Data.GetData(typeof(ToolboxItemTagInfo));

                    // On "lorreno" pages a toolbox item may be copied only when the expanded
                    // component accepts its type; on other pages only when the source offers
                    // exactly Copy.
                    if (expandedComponent.ItemTypeIsValid(ItemTypeOwner.Toolbox, tagInfo.type))
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    if(e.AllowedEffect == DragDropEffects.Copy)
                    {
                        e.Effect = DragDropEffects.Copy;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
            }

            // dragging from design pannel

            else if (e.AllowedEffect == DragDropEffects.Move)
            {
                // The test is for exactly Move, as offered by the left-button drag in
                // Component_MouseDown; any other offer gets None.
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// The chosen file is opened only when SaveCurrentProject returns true.
        /// </summary>
        private void ofdProject_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (this.SaveCurrentProject())
                this.ProjectStart(this.ofdProject.FileName, false);
        }

        // Project related operations

        private void ProjectStart(string filepath, bool IsNewProject)
        {
            // A new project gets ".prj" appended when missing and keeps the ProjectFilesList
            // already held. An existing one must already end in ".prj", and its file list is
            // loaded from it.
            if (IsNewProject)
            {
                if (!filepath.EndsWith(".prj"))
                {
                    // Complete extension if missing
                    filepath = filepath + ".prj";
                }
            }
            else
            {
                if (!filepath.EndsWith(".prj"))
                {
                    MessageBox.Show("This is not a project file...");
                    return;
                }

                // Load solution pointed by the PRJ file
                this.ProjectFilesList = ProjectFilesList.Load(filepath);

            }

            // Splits at the last backslash or slash: "D:\work\demo.prj" gives the directory
            // "D:\work\" and the file name "demo.prj". A path with neither gives an empty directory
            // and the whole path as the name.
            this.ProjectFilesList.Directory = filepath.Substring(0, filepath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);

            // diProject is built from the directory part computed above, which is empty for a path
            // with no separator.
            this.diProject = new DirectoryInfo(this.ProjectFilesList.Directory);

            string filename = filepath.Substring(filepath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);

            // SolutionOpen gets only the file name, since the directory is already in
            // ProjectFilesList.Directory; the list is then saved together with the solution
            // explorer.
            this.SolutionOpen(filename, IsNewProject);

            ProjectFilesList.Save(this.ProjectFilesList, this.TwSolutionExplorer);
        }

        private void projectSolutionToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Only configures and shows the dialog; ofdProject_FileOk opens the file.
            this.ofdProject.Title = "Open Project...";
            this.ofdProject.Filter = "LorreNo IDE Project Files (*.prj)|*.prj";
            this.ofdProject.FilterIndex = 0;

            this.ofdProject.ShowDialog();
        }

        private void pgProperties_Click(object sender, EventArgs e) {}

        /// <summary>
        /// Clicking the grid marks the block's page as modified by appending "*" to its title,
        /// once.
        /// </summary>
        private void pgProperties_MouseClick(object sender, MouseEventArgs e)
        {
            if (pgProperties.SelectedObject is BaseModule && ((BaseModule)pgProperties.SelectedObject).Parent != null &&
                !((BaseModule)pgProperties.SelectedObject).Parent.Text.EndsWith("*"))
                ((BaseModule)pgProperties.SelectedObject).Parent.Text += "*";
        }

        /// <summary>
        /// Stores the parsed expressions in the block selected in the property grid and marks its
        /// page as modified. Only If, ElseIf, Loop and Expressions blocks take parsed expressions.
        /// Other types leave the block unchanged.
        /// </summary>
        private void UpdateMultiExpressions(List<SingleExpression> multiExp, string multiExpressions)
        {
            // The target is whatever the grid holds, so ConsiderMultipleExpressions must point the
            // grid at the owner block before validation reaches here.
            BaseModule bm = (BaseModule)pgProperties.SelectedObject;

            switch (((SComponentTag)bm.Tag).type)
            {
                case ItemType.If:
                case ItemType.ElseIf:
                case ItemType.Loop:
                case ItemType.Expressions:
                    bm.MultipleExpressions = multiExp;
                    // A reload of the Editor passes its blocks' texts again, with other blank
                    // lines, and marks nothing.
                    if (bm.EditorText.Trim() != bm.EditorTextCanditate.Trim() && !bm.Parent.Text.EndsWith("*"))
                        bm.Parent.Text += "*";
                    // The candidate text becomes the block's committed text, and UpdateRefList
                    // runs after the new expressions are set.
                    bm.EditorText = bm.EditorTextCanditate;
                    bm.UpdateRefList();
                    break;
            }
        }

        /// <summary>
        /// Finds the block whose text holds the caret and checks that text again. The scan starts
        /// on the line above the caret and goes up to the nearest header line, one that starts with
        /// any ItemType name; the owner's name is the last part of that line split on
        /// BaseModule.KeywordSeperator.
        /// </summary>
        private void ConsiderMultipleExpressions()
        {
            bool checkRow = false;
            string multiExpressions = String.Empty;
            string ownerName = String.Empty;

            string[] itemTypeStrings = Enum.GetNames(typeof(ItemType));

            int iCaretRow = rtbxEditor.GetLineFromCharIndex(rtbxEditor.GetFirstCharIndexOfCurrentLine());

            // With the caret on the first line the loop does not run, and a header without the
            // separator leaves ownerName empty; either way nothing changes.
            for (int i = iCaretRow-1; i >= 0; i--)
            {
                foreach (string itemTypeString in itemTypeStrings)
                {
                    if (rtbxEditor.Lines[i].StartsWith(itemTypeString))
                    {
                        // Get ownername before look stops
                        if (rtbxEditor.Lines[i].Contains(BaseModule.KeywordSeperator))
                        {
                            string[] owner = rtbxEditor.Lines[i].Split(new string[] { BaseModule.KeywordSeperator },
                                       StringSplitOptions.RemoveEmptyEntries);
                            ownerName = (string)owner.GetValue(owner.Length - 1);
                        }

                        checkRow = true;

                        // Collects every line after the header up to the next header or the end,
                        // each followed by "\n"; for the lines header, "a", "b", header the text
                        // is "a\nb\n".
                        for (int j = i + 1; checkRow && j < rtbxEditor.Lines.Length; j++)
                        {
                            foreach (string itemTypeStr in itemTypeStrings)
                            {
                                if (rtbxEditor.Lines[j].StartsWith(itemTypeStr))
                                {
                                    checkRow = false;
                                }
                            }
                            if (checkRow)
                            {
                                multiExpressions += rtbxEditor.Lines[j] + "\n";
                            }
                        }

                        // Setting i to -1 together with the break ends both loops after the first
                        // header found.
                        i = -1;
                        break;
                    }
                }
            }

            if (ownerName != String.Empty)
            {
                BaseModule current = (BaseModule)pgProperties.SelectedObject;

                // The owner is looked up among the siblings of the selected block.
                BaseModule owner = (BaseModule)current.Parent.Controls[ownerName];

                switch (((SComponentTag)owner.Tag).type)
                {
                    case ItemType.If:
                    case ItemType.ElseIf:
                    case ItemType.Loop:
                    case ItemType.Expressions:
                        // Only changed text is checked. The grid is pointed at the owner so that a
                        // successful check reaches UpdateMultiExpressions with the right block,
                        // and the candidate is stored first so it can be committed there.
                        if (owner.EditorText != multiExpressions)
                        {
                            pgProperties.SelectedObject = owner;

                            owner.EditorTextCanditate = multiExpressions;

                            // The outcome only appends a line to rtbxDebug; afterwards the grid is
                            // set back to the block selected before.
                            if (IsCorrectMultiExpressions(multiExpressions))
                            {
                                rtbxDebug.Text += "correct format\n";
                            }
                            else
                            {
                                rtbxDebug.Text += "not correct format\n";
                            }
                        }
                        break;
                }

                pgProperties.SelectedObject = current;
            }
        }

        private bool IsCorrectMultiExpressions(string multiExpressions)
        {
            List<SingleExpression> multiExp = new List<SingleExpression>();

            // format multiExpressions
            multiExpressions = multiExpressions.Replace(" ", "");
            // All spaces, newlines, tabs, form feeds and carriage returns are stripped, then the
            // text is split on ";" with empty parts dropped; "a = x;\n\n b=y;" gives "a=x" and
            // "b=y".
            multiExpressions = multiExpressions.Replace("\n", "");
            multiExpressions = multiExpressions.Replace("\t", "");
            multiExpressions = multiExpressions.Replace("\f", "");
            multiExpressions = multiExpressions.Replace("\r", "");

            string[] singleExpressions = multiExpressions.Split(new string[] { ";" },
                                       StringSplitOptions.RemoveEmptyEntries);

            // Every expression fills the shared multiExp. The first failure reports that
            // expression and returns without storing anything, while empty text yields no
            // expressions and stores an empty list.
            foreach (string singleExpression in singleExpressions)
            {
                if (!IsCorrectSingleExpression(singleExpression, multiExp))
                {
                    rtbxDebug.Text += "Error in line: " + singleExpression + "\n";
                    return false;
                }
            }

            UpdateMultiExpressions(multiExp, multiExpressions);

            return true;
        }

        /// <summary>
        /// Replaces calls innermost first by the names of the sub-expressions they become, then
        /// adds the finished SingleExpression to multiExp.
        /// </summary>
        private bool IsCorrectSingleExpression(
            string singleExpression, List<SingleExpression> multiExp)
        {
            SingleExpression singleExp = new SingleExpression();

            // look for deepest parantheses
            if (singleExpression.Contains("("))
            {
                if (!singleExpression.Contains(")"))
                {
                    rtbxDebug.Text += "Corresponding ) is missing\n";
                    return false;
                }

                // deep is a stack of open-bracket positions; each ")" closes the latest one.
                List<int> deep = new List<int>();

                for (int i = 0; i < singleExpression.Length; i++)
                {
                    if (singleExpression[i] == '(')
                        deep.Add(i);
                    else if(deep.Count > 0 && singleExpression[i] == ')')
                    {
                        // s_i starts after the open bracket, iSub is the length inside the
                        // brackets and sub_i counts the same span with both brackets.
                        int s_i = deep[deep.Count - 1] + 1;
                        int iSub = i - s_i;
                        int sub_i = iSub + 2; // done for ()

                        // change start index to consider preceeding .
                        if (s_i <= 0)
                            return false;

                        // When a "." stands at or before the open bracket, the span starts after
                        // the last such "." and covers the operator name and both brackets. For
                        // ".CADD(a,b)" the closing bracket at position 9 gives s_i 1, iSub 9 and
                        // sub_i 10, so the text checked is "CADD(a,b)".
                        if (singleExpression.Substring(0, s_i + 1).LastIndexOf(".") > -1)
                        {
                            s_i = singleExpression.Substring(0, s_i + 1).LastIndexOf(".") + 1;
                            iSub = i - s_i + 1;
                            sub_i = iSub + 1;
                        }

                        if (s_i <= 0 || iSub <=0)
                            return false;

                        string subExpression = singleExpression.Substring(s_i, iSub);

                        if (!IsCorrectSubExpression(ref subExpression, singleExp))
                        {
                            return false;
                        }

                        // The span and its leading "." are replaced by the sub-expression's name:
                        // ".CADD(a,b)" is removed from position 0 and the name inserted, so an
                        // enclosing call sees a plain operand that singleExp can resolve.
                        singleExpression = singleExpression.Remove(s_i-1, sub_i);
                        singleExpression = singleExpression.Insert(s_i-1, subExpression);

                        deep.RemoveAt(deep.Count - 1);

                        // Positions after the replacement have moved, so the scan starts again
                        // near the beginning of the shortened text.
                        i = 0;
                    }
                }
            }
            else if (singleExpression.Contains(")"))
            {
                    rtbxDebug.Text += "Corresponding ( is missing\n";
                    return false;
            }
            else
            {
                if (!IsCorrectSubExpression(ref singleExpression, singleExp))
                {
                    return false;
                }
            }

            // Reached only when every step passed, with singleExp holding the sub-expressions
            // added while resolving.
            multiExp.Add(singleExp);

            return true;
        }

        /// <summary>
        /// Finds a referable item by name and kind: functions, generals and arrays among the
        /// controls of the selected page, operators in SelectedOD.DefinedOperators and BSP elements
        /// in SelectedBSP.DefinedFunctions. The first match is returned. No match, or any other
        /// ItemType, gives null, which callers read as "not of this kind".
        /// </summary>
        private object ReferenceGet(string name, ItemType it)
        {
            switch (it)
            {
                case ItemType.Function:
                    foreach (BaseModule bm in tcPages.SelectedTab.Controls)
                    {
                        if (bm is FunctionModule &&
                            ((FunctionModule)bm).refName == name)
                            return bm;
                    }
                    break;

                case ItemType.General:
                    foreach (BaseModule bm in tcPages.SelectedTab.Controls)
                    {
                        if (bm is GeneralModule &&
                            ((GeneralModule)bm).General.refName == name)
                            return bm;
                    }
                    break;

                case ItemType.Array:
                    foreach (BaseModule bm in tcPages.SelectedTab.Controls)
                    {
                        if (bm is ArrayModule &&
                            ((ArrayModule)bm).Array.refName == name)
                            return bm;
                    }
                    break;

                case ItemType.OperatorDefinition:
                    foreach (OperatorDefinition bm in SelectedOD.DefinedOperators)
                    {
                        if (bm.OpName == name)
                            return bm;
                    }
                    break;
                case ItemType.BSPElement:
                    foreach (FunctionType ft in SelectedBSP.DefinedFunctions)
                    {
                        if (ft.refName == name)
                            return ft;
                    }
                    break;
            }

            return null;
        }

        // multiExpression returns false if there is error.
        // Terminal SingleExpressions (innermost brackets) are converted to same number of names
        private bool IsCorrectSubExpression(ref string subExpression, SingleExpression singleExp)
        {
            // Checks one call such as "CADD(a,b)", which splits on brackets and commas into
            // "CADD", "a", "b". A trailing "?" on the operator name is dropped for the lookups but
            // kept in the stored OpName. Text without brackets returns false with no message.
            SubExpression subExp = new SubExpression();

            // Look for embedded parantheses
            if (subExpression.Contains("("))
            {
                if (!subExpression.Contains(")"))
                {
                    rtbxDebug.Text += "no corresponding ) for (\n";
                    return false;
                }

                // brackets are embedded

                string[] elements = subExpression.Split(new string[] { "(", ")", "," },
                                       StringSplitOptions.RemoveEmptyEntries);

                string opName = (string)elements.GetValue(0);

                // opName is a reference for assignment
                if (opName.EndsWith("?"))
                    opName = opName.Substring(0, opName.Length - 1);

                // "=" needs a target and a source; the target is resolved as a general first, then
                // as an array.
                if (opName == "=")
                {
                    if (elements.Length < 3)
                    {
                        rtbxDebug.Text += "inconsistent number of inputs for =\n";
                        return false;
                    }

                    // Get general first
                    GeneralModule v = (GeneralModule)ReferenceGet((string)elements.GetValue(1), ItemType.General);
                    if (v == null)
                    {
                        ArrayModule va = (ArrayModule)ReferenceGet((string)elements.GetValue(1), ItemType.Array);

                        if (va != null)
                        {
                            // Check if value is array reference
                            ArrayModule varef = (ArrayModule)ReferenceGet((string)elements.GetValue(2), ItemType.Array);

                            // An array source must lie in the target's location. Otherwise the
                            // source is looked up as an earlier sub-expression whose first output
                            // must be an Array in that location, and a source that resolves to
                            // nothing passes.
                            if (varef != null)
                            {
                                if (va.Array.Location != varef.Array.Location)
                                {
                                    rtbxDebug.Text += "Wrong assignment operation: target " +
                                        (string)elements.GetValue(2) + " is not in the expected location\n";

                                    return false;
                                }
                            }
                            else
                            {
                                // if value is not an array reference, then it must be multiExpression
                                SubExpression se = singleExp[(string)elements.GetValue(2)];

                                if (se != null && (se.OperandTypes[0].Type != DataTypes.Array ||
                                    va.Array.Location != se.OperandTypes[0].Location))
                                {
                                    rtbxDebug.Text += "Inconsistent source target binary: " +
                                        (string)elements.GetValue(2) + "\n";

                                    return false;
                                }
                            }
                        }
                        else
                        {
                            rtbxDebug.Text += (string)elements.GetValue(1) + " is not a valid data\n";
                            return false;
                        }
                    }
                    else
                    {
                        // A general target follows the same rules, with General in place of Array.
                        GeneralModule vref = (GeneralModule)ReferenceGet((string)elements.GetValue(2), ItemType.General);

                        if (vref != null)
                        {
                            if (v.General.Location != vref.General.Location)
                            {
                                rtbxDebug.Text += "Wrong assignment operation: target " +
                                    (string)elements.GetValue(2) + " is not in the expected location\n";

                                return false;
                            }
                        }
                        else
                        {
                            // if value is not a general reference, then it must be multiExpression
                            SubExpression se = singleExp[(string)elements.GetValue(2)];

                            // For a general target, an earlier sub-expression used as source must
                            // give General as its first output, in the same location. A null se
                            // passes.
                            if (se != null && (se.OperandTypes[0].Type != DataTypes.General ||
                                v.General.Location != se.OperandTypes[0].Location))
                            {
                                rtbxDebug.Text += "Inconsistent source target binary: " +
                                    (string)elements.GetValue(2) + "\n";

                                return false;
                            }
                        }
                    }

                    // All elements, the operator included, become OperandNames, and the text is
                    // replaced by the sub-expression's name for the caller to splice in.
                    subExp.OpName = (string)elements.GetValue(0);
                    foreach (string str in elements)
                    {
                        subExp.OperandNames.Add(str);
                    }

                    subExpression = subExp.Name;// Const val example: 4
                    singleExp.Add(subExp);
                    return true;
                }
                else
                {
                    // Step 1: Check if it is an in-built function (example: CADD)

                    FunctionModule fm = (FunctionModule)ReferenceGet(opName, ItemType.Function);

                    // The operator is looked up as a function first, then as an operator
                    // definition, then as a BSP element. The first one found supplies the output
                    // types, cycle count, resources and each input's Modified flag before its
                    // operands are checked.
                    if (fm != null)
                    {
                        subExp.OperandTypes = fm.Operands.Outputs;
                        subExp.Cycle = fm.Cycle;
                        subExp.Resources = fm.Resources;

                        foreach (OperandType ot in fm.Operands.Inputs)
                        {
                            subExp.OperandModifieds.Add(ot.Modified);
                        }

                        return IsReferencesCorrect(fm.Operands.Inputs, elements, ref subExpression, singleExp, subExp);
                    }

                    // Step 2: Check if it is a user defined operator definition

                    OperatorDefinition ood = (OperatorDefinition)ReferenceGet(
                                    opName, ItemType.OperatorDefinition);

                    if (ood != null)
                    {
                        subExp.OperandTypes = ood.Operands.Outputs;
                        subExp.Cycle = ood.Cycle;
                        subExp.Resources = ood.Resources;

                        foreach (OperandType ot in ood.Operands.Inputs)
                        {
                            subExp.OperandModifieds.Add(ot.Modified);
                        }

                        return IsReferencesCorrect(ood.Operands.Inputs, elements, ref subExpression, singleExp, subExp);
                    }

                    // Step 3: Check if it is a user defined BSPElement definition
                    FunctionType ft = (FunctionType)ReferenceGet(
                                    opName, ItemType.BSPElement);

                    if (ft != null)
                    {
                        subExp.OperandTypes = ft.Operands.Outputs;
                        // A BSP element supplies its CycleHw as the cycle count.
                        subExp.Cycle = ft.CycleHw;
                        subExp.Resources = ft.Resources;

                        foreach (OperandType ot in ft.Operands.Inputs)
                        {
                            subExp.OperandModifieds.Add(ot.Modified);
                        }

                        return IsReferencesCorrect(ft.Operands.Inputs, elements, ref subExpression, singleExp, subExp);
                    }
                }
            }
            // we reached deepest brackets. there are no more embedded operations
            else if (subExpression.Contains(")"))
            {
                rtbxDebug.Text += "no corresponding ( for )\n";
                return false;
            }
            else
            {
                return false;
            }

            // Reached when no lookup matched the operator name, with no message written.
            return false;
        }

        // This function only checks if the operands are correct
        private bool IsReferencesCorrect(List<OperandType> Inputs, string[] elements,
            ref string subExpression, SingleExpression singleExp, SubExpression subExp)
        {
            // The element count minus the operator name must equal the input count; "CADD(a,b)"
            // gives three elements and so fits an operator with two inputs.
            if (Inputs.Count != elements.Length - 1)
            {
                rtbxDebug.Text += "inconsistent number of inputs for " + (string)elements.GetValue(0) + "\n";
                return false;
            }

            for (int i = 0; i < Inputs.Count; ++i)
            {
                // if operands are just given as names. not embedded

                GeneralModule gm = (GeneralModule)ReferenceGet(
                                    (string)elements.GetValue(i+1), ItemType.General);

                // Operands resolve in this order: general, then array, then an earlier
                // sub-expression name. A general must match a General input and an array an Array
                // input, each in the input's declared location.
                if (gm != null)
                {
                    if (Inputs[i].Type != DataTypes.General ||
                        Inputs[i].Location != gm.General.Location)
                    {
                        // Operand numbers in these messages count from 0.
                        rtbxDebug.Text += i.ToString() + ". operand is inconsistent for " +
                            (string)elements.GetValue(0) + "\n";
                        return false;
                    }
                }
                else
                {
                    ArrayModule am = (ArrayModule)ReferenceGet(
                                    (string)elements.GetValue(i + 1), ItemType.Array);

                    if (am != null)
                    {
                        if (Inputs[i].Type != DataTypes.Array ||
                            Inputs[i].Location != am.Array.Location)
                        {
                            rtbxDebug.Text += i.ToString() + ". operand is inconsistent for " +
                            (string)elements.GetValue(0) + "\n";
                            return false;
                        }
                    }
                    else
                    {
                        // An operand that is neither a general nor an array must name an earlier
                        // sub-expression of this SingleExpression, whose first output type and
                        // location must match the input.
                        SubExpression operand = singleExp[(string)elements.GetValue(i + 1)];

                        if (operand != null)
                        {
                            if (Inputs[i].Type != operand.OperandTypes[0].Type ||
                                Inputs[i].Location != operand.OperandTypes[0].Location)
                            {
                                rtbxDebug.Text += i.ToString() + ". operand is inconsistent for " +
                            (string)elements.GetValue(0) + "\n";
                                return false;
                            }
                        }
                        else
                        {
                            // may be constant 1, 2 etc...
                            return false;
                        }
                    }
                }
            }

            // On success the sub-expression records its operator and all elements, and the text
            // becomes its name; adding it to singleExp lets later sub-expressions use that name as
            // an operand.
            subExp.OpName = (string)elements.GetValue(0);
            foreach (string str in elements)
            {
                subExp.OperandNames.Add(str);
            }

            subExpression = subExp.Name;// Const val example: 4
            singleExp.Add(subExp);
            return true;
        }

        /// <summary>
        /// Each edit on a "lorreno" page clears the debug output and status, then checks again the
        /// text of the block around the caret.
        /// </summary>
        private void rtbxEditor_TextChanged(object sender, EventArgs e)
        {
            if (!tcPages.SelectedTab.Name.EndsWith("lorreno"))
                return;

            rtbxDebug.Text = "";
            tsslCurrentOp.Text = "";

            ConsiderMultipleExpressions();
        }

        /// <summary>
        /// Fills the editor from the block in the grid, then applies indentation and, when
        /// ToolOptions enables it, header highlighting. Assigning Text can raise TextChanged, so
        /// the loaded text is checked again through rtbxEditor_TextChanged.
        /// </summary>
        private void EditorSettings()
        {
            BaseModule bm = (BaseModule)pgProperties.SelectedObject;

            rtbxEditor.Clear();

            string editorText = String.Empty;

            bm.EditorTextGet(ref editorText);

            rtbxEditor.Text = editorText;
            rtbxEditor.BackColor = System.Drawing.SystemColors.GradientActiveCaption;

            EditorApplyIdentation();

            if (ToolOptions.EditorTextHighlighting)
                EditorHighlightKeywords();
        }

        /// <summary>
        /// Header lines, those starting with any ItemType name, are shown blue and bold and made
        /// protected, while the text between headers is reset to black, regular and editable.
        /// charIndex tracks the start of the line after the last header handled.
        /// </summary>
        private void EditorHighlightKeywords()
        {
            tsslEditorStatus.Text = "Editor Text Highlighting is in progress";

            Color defaultColor = Color.Black;
            Font defaultFont = new Font("Courier New", 10, FontStyle.Regular);

            Color itemTypeLabelColor = Color.Blue;
            Font itemTypeLabelFont = new Font("Courier New", 10, FontStyle.Bold);

            string[] itemTypeStrings = Enum.GetNames(typeof(ItemType));

            int charIndex = 0;

            for (int i = 0; i < rtbxEditor.Lines.Length; i++)
            {
                foreach (string itemTypeString in itemTypeStrings)
                {
                    if (rtbxEditor.Lines[i].StartsWith(itemTypeString))
                    {
                        // The span from the end of the previous header to this header's start is
                        // the body of the previous block.
                        rtbxEditor.SelectionStart = charIndex;
                        rtbxEditor.SelectionLength = rtbxEditor.GetFirstCharIndexFromLine(i) - charIndex;
                        rtbxEditor.SelectionColor = defaultColor;
                        rtbxEditor.SelectionFont = defaultFont;
                        rtbxEditor.SelectionProtected = false;

                        int newLength = rtbxEditor.Lines[i].Length;

                        rtbxEditor.SelectionStart = rtbxEditor.GetFirstCharIndexFromLine(i);
                        rtbxEditor.SelectionLength = newLength;
                        rtbxEditor.SelectionColor = itemTypeLabelColor;
                        rtbxEditor.SelectionFont = itemTypeLabelFont;
                        rtbxEditor.SelectionProtected = true;

                        charIndex = rtbxEditor.GetFirstCharIndexFromLine(i + 1);

                        break;
                    }
                }
            }

            // A zero-length selection at the end gets the default style with protection, then the
            // caret moves to the line after the last header.
            rtbxEditor.SelectionStart = rtbxEditor.Text.Length;
            rtbxEditor.SelectionLength = 0;
            rtbxEditor.SelectionColor = defaultColor;
            rtbxEditor.SelectionFont = defaultFont;
            rtbxEditor.SelectionProtected = true;

            rtbxEditor.SelectionStart = charIndex;
            rtbxEditor.SelectionLength = 0;
        }

        /// <summary>
        /// Text loaded into the editor carries INDENT and DEINDENT markers; each pair is removed
        /// and the text between them gets a left indent of 10 pixels per nesting level.
        /// </summary>
        private void EditorApplyIdentation()
        {
            tsslEditorStatus.Text = "Indentation is in progress";

            // Identation
            List<OpenCloseIndent> oci = new List<OpenCloseIndent>();
            List<int> oc = new List<int>();

            // INDENT markers after the last DEINDENT stay in the text, since the loop ends when no
            // DEINDENT remains.
            while (rtbxEditor.Text.Contains("DEINDENT"))
            {
                // "INDENT" also matches inside "DEINDENT", so a plain opening marker is taken only
                // when it comes before the first closing one; otherwise the first "INDENT" found
                // is part of that "DEINDENT".
                if (rtbxEditor.Text.IndexOf("INDENT") != -1 &&
                    rtbxEditor.Text.IndexOf("INDENT") < rtbxEditor.Text.IndexOf("DEINDENT"))
                {
                    // Opening positions go on the stack oc, and the 6-character marker is deleted.
                    oc.Add(rtbxEditor.Text.IndexOf("INDENT"));

                    // Set indentintation to default
                    rtbxEditor.SelectionStart = rtbxEditor.Text.IndexOf("INDENT");
                    rtbxEditor.SelectionLength = 6;
                    rtbxEditor.SelectedText = "";
                }
                else
                {
                    // A closing marker pops the latest opening and records its range with 10 times
                    // the depth before popping, then its 8 characters are deleted. Markers are
                    // always removed at their first remaining occurrence, so positions recorded
                    // earlier lie before every later deletion and stay valid.
                    oci.Add(new OpenCloseIndent(oc[oc.Count - 1], rtbxEditor.Text.IndexOf("DEINDENT"), 10 * oc.Count));
                    oc.RemoveAt(oc.Count - 1);

                    // Set indentintation to default
                    rtbxEditor.SelectionStart = rtbxEditor.Text.IndexOf("DEINDENT");
                    rtbxEditor.SelectionLength = 8;
                    rtbxEditor.SelectedText = "";
                }
            }

            // Inner ranges close first and so are recorded first; reversing applies outer ranges
            // first and lets inner ones override. For "INDENT a INDENT b DEINDENT c DEINDENT" the
            // whole span gets 10 and then "b" gets 20.
            oci.Reverse();

            foreach (OpenCloseIndent o in oci)
            {
                rtbxEditor.SelectionStart = o.OpenIndex;
                rtbxEditor.SelectionLength = o.CloseIndex - o.OpenIndex;
                rtbxEditor.SelectionIndent = o.Indentation;
            }
        }

        /// <summary>
        /// Raised when an edit touches text protected by EditorHighlightKeywords, that is, a header
        /// line.
        /// </summary>
        private void rtbxEditor_Protected(object sender, EventArgs e)
        {
            tsslCurrentOp.Text = "You cannot edit keywords";
        }
    }
}
