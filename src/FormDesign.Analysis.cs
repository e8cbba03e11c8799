/*
 * Turns the modules placed on a design page into analysis output: a serialized intermediate file,
 * resource schedules, reference tables and execution-time charts. Each module reaches other
 * modules by control Name through its parent's Controls collection, following its
 * ExpandedListFirst, Stepper and Following links. The recursive Eval method walks these links and
 * returns every possible path with an estimated time; both CDFGJob and the exec-result chart use
 * it. The remaining handlers are menu and toolbar actions: each one that shows a result adds a new
 * tab page and fills the last page in the tab control with a view.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Linq;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using LorreNo.Properties;

using ZedGraph;


namespace LorreNo
{
    /// <summary>
    /// The analysis tools: the control/data-flow graph, the resource scheduler, the reference
    /// table and the execution results, and the menu handlers.
    /// </summary>
    public partial class FormDesign : Form
    {
        #region CDFG
        /// <summary>
        /// Builds an IRFile from every module on the currently selected tab and writes it as XML to
        /// filename plus ".cdfg" inside the project directory. Every control on that tab must be a
        /// BaseModule whose Tag is an SComponentTag, because the foreach loop and the switch cast
        /// to these types. Module types not listed in the switch add nothing to the file.
        /// </summary>
        private void CDFGJob (string filename)
        {
            //IR file to be generated
            IRFile irFile = new IRFile();
            
            //ModifiedNode from module entries
            //FOR FUNCTION
            ButtonModifiedCDFGFunc modifiedCDFGNode;
            // The function's reference groups. Each group is stored whole, and also as a reduced
            // copy holding only the names of its lists.
            RefGroup refGroup;
            RefGroupRefNames refGroupRefNames;
            // Collects the names of the blocks that Eval visits. A fresh list is made for each
            // function, so the names from one function never mix with another's.
            List<string> components;

            //FOR EXPRESSION
            ButtonModifiedCDFGExp modifiedCDFGExpNode;
            ResourceScheduleResults resourceScheduleResults;

            //FOR ELSE
            ButtonModifiedCDFG modifiedCDFGElseNode;

            //all modules
            foreach (BaseModule itemController in tcPages.SelectedTab.Controls)
            {
                // The kind of module decides which node class is built and which extra results,
                // such as references, paths or schedules, are recorded for it.
                switch (((SComponentTag)itemController.Tag).type)
                {
                    #region ModifiedCDFGFuncItem
                    //FUNCTION
                    case ItemType.Function:
                        // Function nodes keep only the ExpandedListFirst entries of the type-name
                        // table. Functions also carry their RefList, which the expression and else
                        // nodes do not.
                        modifiedCDFGNode = new ButtonModifiedCDFGFunc();
                        //name
                        modifiedCDFGNode.Name = itemController.Name;
                        //refList
                        modifiedCDFGNode.RefList = itemController.RefList;
                        //typeNameTable
                        foreach (TypeName t in itemController.TypeNameTable)
                        { 
                            //if this is only begininng of the loop
                            if (t.Type == Structure.ExpandedListFirst)
                            {
                                //add the component
                                modifiedCDFGNode.TypeNameTable.Add(t);
                            }      
                        }
                        //i guess that's all. add to list
                        irFile.ButtonModifiedCDFGList.Add (modifiedCDFGNode);

                        //FIND REFERENCED RESOURCES
                        refGroup = new RefGroup();

                        //refGroup init / the name to root component
                        refGroup.Name = itemController.Name;
                        //get components from function and add to refGroup structure
                        //first refGroup from perspective of this component with level 0 i.e. the function itself
                        itemController.GetRefGroups(refGroup);

                        // The full group is stored here, and the next lines store its list names
                        // in RefGroupNameList at the matching position.
                        irFile.RefGroupList.Add(refGroup);

                        refGroupRefNames = new RefGroupRefNames();
                        refGroupRefNames.GroupName = refGroup.Name;
                        // One name is recorded per RefList, in the order the group enumerates
                        // them.
                        foreach (RefList rl in refGroup)
                        {
                            refGroupRefNames.RefListNames.Add(rl.Name);
                        }
                        irFile.RefGroupNameList.Add(refGroupRefNames);


                        //find exec times
                        //module's scope
                        components = new List<string>();
                        //item exec
                        irFile.PosPathExTimesList.Add(Eval(itemController, components));
                        // Besides the Eval result added just above, a function also yields a node,
                        // a RefGroup and a name entry, one of each.
                        break;
                    #endregion

                    #region ModifiedCDFGExpItem
                    //EXPRESSIONS
                    case ItemType.If:
                    case ItemType.ElseIf:
                    case ItemType.Loop:
                    // If, ElseIf, Loop and plain expression modules are handled the same way. They
                    // are the modules that carry MultipleExpressions and can be scheduled.
                    case ItemType.Expressions:

                        modifiedCDFGExpNode = new ButtonModifiedCDFGExp();

                        //name
                        modifiedCDFGExpNode.Name = itemController.Name;

                        //typeNameTable
                        foreach (TypeName t in itemController.TypeNameTable)
                        { 
                            //if this is only begininng of the loop
                            if (t.Type == Structure.ExpandedListFirst)
                            {
                                //add the component
                                modifiedCDFGExpNode.TypeNameTable.Add(t);
                            }
                            //add other components as well
                            if (t.Type == Structure.Stepper)
                            {
                                // Unlike function and else nodes, expression nodes also keep their
                                // Stepper and Following links. This lets the file record where
                                // control goes after the expression.
                                modifiedCDFGExpNode.TypeNameTable.Add(t);
                            }
                            if (t.Type == Structure.Following)
                            {
                                modifiedCDFGExpNode.TypeNameTable.Add(t);
                            }
                        }

                        //multipleExpr
                        modifiedCDFGExpNode.MultipleExpressions = itemController.MultipleExpressions;
                        
                        //i guess that's all. add to list
                        irFile.ButtonModifiedCDFGList.Add (modifiedCDFGExpNode);

                        //RESOURCE SCHEDULES
                        resourceScheduleResults = ResourceScheduleResults.ResourceSchedule(
                            itemController.MultipleExpressions,
                            itemController.RefList);
                        // The schedule is named after the module's Name, not its displayed Text.
                        resourceScheduleResults.Name = itemController.Name;

                        //add both to list
                        irFile.ResourceScheduleResultsList.Add (resourceScheduleResults);
                        // ResourceScheduleResultsList and ResourceScheduleResultNameList grow
                        // together, so the same index refers to the same module in both lists.
                        irFile.ResourceScheduleResultNameList.Add (resourceScheduleResults.Name);
                        
                        break;
                    #endregion

                    #region ModifiedCDFGElseItem
                    //ELSE
                    case ItemType.Else:

                        // An else node is a plain ButtonModifiedCDFG. It has no expressions or
                        // references, only its ExpandedListFirst entries.
                        modifiedCDFGElseNode = new ButtonModifiedCDFG();

                        //name
                        modifiedCDFGElseNode.Name = itemController.Name;

                        //typeNameTable
                        foreach (TypeName t in itemController.TypeNameTable)
                        { 
                            //if this is only begininng of the loop
                            if (t.Type == Structure.ExpandedListFirst)
                            {
                                //add the component
                                modifiedCDFGElseNode.TypeNameTable.Add(t);
                            }      
                        }

                        irFile.ButtonModifiedCDFGList.Add (modifiedCDFGElseNode);
                        break;
                    #endregion
                }
            }

            //write file to disk
            XmlSerializer serializer = new XmlSerializer(typeof (IRFile));
            {
                // The path is built by joining the directory and the file name with a backslash.
                // The using block releases the writer even if serialization throws.
                using (TextWriter writer = new StreamWriter(diProject.FullName + "\\" + filename + ".cdfg"))
                {
                        serializer.Serialize (writer, irFile);
                        writer.Close();
                }
            }

        }
        #endregion
        
        #region Resource Scheduler
        /// <summary>
        /// Opens a resource-schedule tab for the module selected in the property grid. Nothing
        /// happens if the grid holds something else, such as the options object, or if the module
        /// is a function or else.
        /// </summary>
        private void tsbResourceScheduler_Click(object sender, EventArgs e)
        {
            if (pgProperties.SelectedObject is BaseModule)
            {
                BaseModule itemController = (BaseModule)pgProperties.SelectedObject;
                switch (((SComponentTag)itemController.Tag).type)
                {
                    case ItemType.If:
                    case ItemType.ElseIf:
                    case ItemType.Loop:
                    case ItemType.Expressions:
                        // The tab key is always "resSch" and the text is the module's Text plus
                        // ".rs". Because the new page is appended, it is the last page, which is
                        // why the next line indexes it with Count - 1.
                        tcPages.TabPages.Add("resSch", itemController.Text + ".rs");
                        tcPages.TabPages[tcPages.TabPages.Count - 1].Controls.Add(
                            ResourceScheduleView.Create
                            
                            (itemController.MultipleExpressions, itemController.RefList));
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion
         
        #region Reference Table
        /// <summary>
        /// Shows the reference table of the selected module. It also dumps the table as text to the
        /// debug box. Unlike CDFGJob, the root group is named after the module's displayed Text
        /// rather than its Name.
        /// </summary>
        private void tsbReferenceTable_Click(object sender, EventArgs e)
        {
            if (pgProperties.SelectedObject is BaseModule)
            {
                BaseModule itemController = (BaseModule)pgProperties.SelectedObject;
                switch (((SComponentTag)itemController.Tag).type)
                {
                    case ItemType.Function:
                    case ItemType.If:
                    case ItemType.ElseIf:
                    case ItemType.Else:
                    case ItemType.Loop:
                    case ItemType.Expressions:

                        // The toolbox is hidden before the new view is shown.
                        ToolboxHide();

                        // The debug box is cleared so that only this module's table appears in it.
                        rtbxDebug.Text = string.Empty;
                        RefGroup refGroup = new RefGroup();

                        //refGroup init / the name to root component
                        refGroup.Name = itemController.Text;
                        //get components from function and add to refGroup structure
                        //first refGroup from perspective of this component with level 0 i.e. the function itself
                        itemController.GetRefGroups(refGroup);

                        // Each RefList writes its depth, then one tab-indented line per reference
                        // in the form name,RefCount,InstanceCount.
                        foreach (RefList refList in refGroup)
                        {
                            rtbxDebug.Text += refList.Depth.ToString();
                            foreach (Ref refer in refList)
                            {
                                rtbxDebug.Text +=
                                    "\n\t" + refer.Name + "," + refer.RefCount.ToString() + "," + refer.InstanceCount.ToString();
                            }
                            rtbxDebug.Text += "\n";
                        }



                        // The page text is the group name plus ".rr". The view is added to the
                        // page appended by this line.
                        tcPages.TabPages.Add("resRef", refGroup.Name + ".rr");
                        tcPages.TabPages[tcPages.TabPages.Count - 1].Controls.Add(ResourceReferenceView.Create(refGroup));
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region Exec Result
        /// <summary>
        /// Evaluates every path from the selected module, prints each path with its time, and opens
        /// a chart tab with the text ".pp".
        /// </summary>
        private void tsbExecResult_Click(object sender, EventArgs e)
        {
            if (pgProperties.SelectedObject is BaseModule)
            {
                rtbxDebug.Text = string.Empty;
                BaseModule currComponents = (BaseModule)pgProperties.SelectedObject;

                List<string> blockNames = new List<string>();
                // blockNames starts empty. Eval fills it with each visited module name, once each,
                // which gives one chart series per block.
                ExecResult er = Eval (currComponents, blockNames);
                // PathList and TimeList are index-aligned: TimeList[i] is the time of PathList[i].
                // Each path prints as its names followed by backslashes, then " :: " and the time.
                for (int i = 0; i < er.TimeList.Count; i++)
                {
                    foreach (string s in er.PathList[i])
                        rtbxDebug.Text += s + "\\";
                    rtbxDebug.Text += " :: " + er.TimeList[i].ToString() + "\n";
                }
                // After the paths, the visited block names are printed, each followed by a dot.
                foreach (string s in blockNames)
                    rtbxDebug.Text += s + ".";

                // The chart below labels its series by looking up the selected module's siblings,
                // so the property grid selection must not change before CreateChart runs.
                tcPages.TabPages.Add("posPath", currComponents.Text + ".pp");
                
                tcPages.TabPages[tcPages.TabPages.Count - 1].Controls.Add(CreateChart(er, blockNames));
            }
        }

        /// <summary>
        /// Draws one stacked horizontal bar per path, with one series per block in blockNames. Each
        /// entry must be the Name of a control on the page of the block selected in the property
        /// grid, because that control's Text labels the series.
        /// </summary>
        public ZedGraphControl CreateChart(ExecResult er, List<string> blockNames)
        {
            ZedGraphControl zgc = new ZedGraphControl();
            zgc.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            zgc.Dock = System.Windows.Forms.DockStyle.Fill;
            
            GraphPane myPane = zgc.GraphPane;
            myPane.Title.Text = "Possible Paths & Execution Times";
            myPane.XAxis.Title.Text = "Time";
            myPane.YAxis.Title.Text = "Paths";

            // One point list per block, indexed like blockNames.
            PointPairList[] pps = new PointPairList[blockNames.Count];
            int i;
            for (i = 0; i < blockNames.Count; i++)
            {
                pps[i] = new PointPairList();
            }

            // On each path's bar, every block that the path contains gets an equal share of the
            // path's time. For example, a path [A,B,C] with time 9 gives A, B and C 3 each at y =
            // path index + 1, and the stack reaches 9. Blocks that are not on the path get 0 at
            // that row, so every series has one point per path.
            foreach (string s in blockNames)
            {
                foreach (Path p in er.PathList)
                {
                    if (p.Contains(s))
                        pps[blockNames.IndexOf(s)].Add(
                            (float)er.TimeList[er.PathList.IndexOf(p)] / p.Count,
                            er.PathList.IndexOf(p) + 1);
                    else
                        pps[blockNames.IndexOf(s)].Add(0, er.PathList.IndexOf(p) + 1);
                }
            }

            // Each block becomes one bar series, labelled with the Text of the sibling control
            // named s and filled with a gradient from the current color through white.
            ViewColoring vc = new ViewColoring();
            foreach (string s in blockNames)
            {
                Color c = vc.CurrentColor;
                BarItem bar = 
                    myPane.AddBar(
                    ((BaseModule)((BaseModule)pgProperties.SelectedObject).Parent.Controls[s]).Text,
                    pps[blockNames.IndexOf(s)],
                    c);
                bar.Bar.Fill = new Fill (c, Color.White, c, 90F);
            }


            // The labels are placed in axis-scale coordinates: x is the end time and y is the path
            // row. This puts "best case" and "worst case" just beside the shortest and longest
            // bars.
            TextObj text = new TextObj("best case", er.MinimumEnd, er.MinimumEndPath);
            text.Location.CoordinateFrame = CoordType.AxisXYScale;
            text.Location.AlignH = AlignH.Left;
            text.Location.AlignV = AlignV.Center;
            text.FontSpec.Border.IsVisible = false;
            text.FontSpec.IsBold = true;
            myPane.GraphObjList.Add(text);

            text = new TextObj("worst case", er.MaximumEnd, er.MaximumEndPath);
            text.Location.CoordinateFrame = CoordType.AxisXYScale;
            text.Location.AlignH = AlignH.Left;
            text.Location.AlignV = AlignV.Center;
            text.FontSpec.Border.IsVisible = false;
            text.FontSpec.IsBold = true;
            myPane.GraphObjList.Add(text);

       
            // With the base on the Y axis and stacked bars, each path is drawn as one horizontal
            // bar made of its block shares.
            myPane.BarSettings.Base = BarBase.Y;
            myPane.BarSettings.Type = BarType.Stack;
            myPane.Chart.Fill = new Fill(
                Color.White, Color.FromArgb(255, 255, 166), 45.0F);
            
            zgc.GraphPane.XAxis.MajorTic.IsBetweenLabels = true;
            // One tick per unit of time. The extra 5 on the axis maximum leaves room for the
            // "worst case" label after the longest bar.
            zgc.GraphPane.XAxis.Scale.MajorStep = 1;
            zgc.GraphPane.XAxis.Scale.MajorUnit = DateUnit.Second;
            zgc.GraphPane.XAxis.Scale.Max = er.MaximumEnd + 5;
            zgc.GraphPane.YAxis.Scale.IsVisible = false;

            // AxisChange recalculates the scales after all the series and settings are in place.
            zgc.AxisChange();
            return zgc;
        }

        /// <summary>
        /// Returns every path that starts at currentComponent, each with an estimated time, in
        /// index-aligned PathList and TimeList. It recurses through the ExpandedListFirst, Stepper
        /// and Following links and adds each visited name to blockNames. Each link name must be the
        /// Name of a sibling control. f1 gathers the paths of the successors before the current
        /// name and cycle time are added to them.
        /// </summary>
        public static ExecResult Eval(BaseModule currentComponent, List<string> blockNames)
        {
            //trailers of sequences
            ExecResult f1 = new ExecResult();
            //result
            ExecResult res = new ExecResult();
            BaseModule itemController;
            // used records that the ExpandedListFirst or Stepper branch produced paths. oact
            // records that a Stepper was taken. uact records that a Following was taken.
            bool used = false;
            bool oact = false;
            bool uact = false;

            //scope to blocks involved
            if (blockNames.Contains(currentComponent.Name) == false)
                blockNames.Add(currentComponent.Name);

            // The expanded body's times are scaled by the expected number of iterations. For
            // example, with a child time of 10, CycleExpression 2, IterationCount 3 and
            // Probability 50, probAverage is 1.5 and the time is ceil(12 × 1.5) = 18.
            if (currentComponent.NameGet(Structure.ExpandedListFirst) != string.Empty)
            {
                itemController = (BaseModule)currentComponent.Parent.Controls[currentComponent.NameGet(Structure.ExpandedListFirst)];
                ExecResult f2 = Eval(itemController, blockNames);
                f1.PathList.AddRange(f2.PathList);

                //take an average probability
                float probAverage = 0;
                // A Probability of 0 is treated as "always", so all iterations are counted.
                if (currentComponent.Probability == 0)
                    probAverage = currentComponent.IterationCount;
                else
                    probAverage = currentComponent.IterationCount * (currentComponent.Probability / 100f);
                

                // The module's own expression cost is added to each iteration only when it loops
                // more than once.
                int exprTime = 0;
                if (currentComponent.IterationCount > 1)
                    exprTime = currentComponent.CycleExpression;
                
                foreach (int t in f2.TimeList)
                {
                    f1.TimeList.Add((int)Math.Ceiling((t + exprTime) * probAverage));
                }
                
                used = true;
            }

            // The Stepper and Following branches are taken only when Probability is below 100.
            // Their weight is the remaining share.
            if (100 - currentComponent.Probability > 0)
            {
                if (currentComponent.NameGet(Structure.Stepper) != string.Empty)
                {
                    itemController = (BaseModule)currentComponent.Parent.Controls[currentComponent.NameGet(Structure.Stepper)];
                    ExecResult f2 = Eval (itemController, blockNames);
                    f1.PathList.AddRange(f2.PathList);

                    foreach (int t in f2.TimeList)
                    {
                        // The Stepper path is weighted by the remaining share and rounded up. For
                        // example, t = 10 and Probability = 30 give ceil(10 × 70 / 100) = 7.
                        f1.TimeList.Add((int)Math.Ceiling(t * (100 - currentComponent.Probability) / 100f));
                    }

                    used = true;
                    oact = true;
                }
                if (currentComponent.NameGet(Structure.Following) != string.Empty)
                {
                    itemController = (BaseModule)currentComponent.Parent.Controls[currentComponent.NameGet(Structure.Following)];
                    ExecResult f3 = new ExecResult();
                    ExecResult f2 = Eval (itemController, blockNames);

                    // When earlier paths exist, each of them is followed by each Following path.
                    // The times are summed in the same nested order so that the lists stay
                    // aligned. For example, [X]=4 and [Y]=6 combined with [F]=3 give [X,F]=7 and
                    // [Y,F]=9.
                    if (used)
                    {
                        foreach (Path p in f1.PathList)
                        {
                            foreach (Path p2 in f2.PathList)
                            {
                                Path p3 = Path.Append(p, p2);
                                f3.PathList.Add(p3);
                            }
                        }
                        foreach (int t1 in f1.TimeList)
                        {
                            foreach (int t2 in f2.TimeList)
                            {
                                f3.TimeList.Add(t1 + t2);
                            }
                        }
                        f1 = f3;
                        // Without a Stepper, the Following paths on their own are kept as further
                        // alternatives.
                        if (oact == false)
                        {
                            f1.PathList.AddRange(f2.PathList);
                            f1.TimeList.AddRange(f2.TimeList);

                        }
                    }
                    else
                    {
                        f1.PathList.AddRange(f2.PathList);
                        f1.TimeList.AddRange(f2.TimeList);

                    }
                    uact = true;
                }
                    
            }
            // Each successor path is copied before the current name is put at its front, so the
            // child result lists are not changed.
            if (f1.PathList.Count > 0)
            {
                foreach (Path p in f1.PathList)
                {
                    Path p2 = Path.Copy(p);
                    p2.Insert(0, currentComponent.Name);
                    res.PathList.Add(p2);
                }
                foreach (int t in f1.TimeList)
                {
                    res.TimeList.Add(t + currentComponent.CycleExpression);
                }
                // Without a Following link, a module that is not itself a Stepper also gets a path
                // that stops at itself.
                if (uact == false && currentComponent.Type != Structure.Stepper)
                {
                    Path p = new Path();
                    p.Add(currentComponent.Name);
                    res.PathList.Add(p);
                    res.TimeList.Add(currentComponent.CycleExpression);
                }
                    
            }
            else
            {
                // A module with no links that produced paths is a leaf. Its only path is itself,
                // with its own CycleExpression as the time.
                Path p = new Path();
                p.Add(currentComponent.Name);
                res.PathList.Add(p);
                res.TimeList.Add(currentComponent.CycleExpression);
            }

            return res;
        }
        #endregion

        /// <summary>
        /// Shows the tool options in the property grid. Edits made there are saved by the handler
        /// below.
        /// </summary>
        private void optionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.pgProperties.SelectedObject = ToolOptions;
        }

        private void pgProperties_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            // Any change to the options object is saved at once. Any other change marks the
            // current tab text with a single trailing "*".
            if (this.pgProperties.SelectedObject.GetType () == typeof (Options))
                Options.Save(ToolOptions);
            else
            {
                if (!tcPages.SelectedTab.Text.EndsWith("*"))
                    tcPages.SelectedTab.Text += "*";
            }
        }

        /// <summary>
        /// All open files are saved before the form closes.
        /// </summary>
        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAllFiles();
            Close();
        }

        private void contentsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, hpDesign.HelpNamespace);
        }
        /// <summary>
        /// The library creator opens as a separate non-modal window.
        /// </summary>
        private void tsmiHWLCreator_Click(object sender, EventArgs e)
        {
            HwLibraryCreator hwLibraryCreator = new HwLibraryCreator();
            hwLibraryCreator.Show();
        }
        /// <summary>
        /// When the program is started with a file argument, that file is opened as a project after
        /// the current project is saved. Index 0 of the arguments is the program itself.
        /// </summary>
        private void FormDesign_Load(object sender, EventArgs e)
        {
            //FROM FILE EXPLORER
            if (Environment.GetCommandLineArgs().Length > 1)
            {
                string cmdOpenedFile = System.IO.Path.GetFullPath(Environment.GetCommandLineArgs()[1]);
                SaveCurrentProject();
                ProjectStart(cmdOpenedFile, false);
            }
        }
        /// <summary>
        /// Copies Resources, Cycle and Functions from the hardware library items onto matching
        /// modules of the tab whose key is the selected tree node's name.
        /// </summary>
        private void tsmiApplyHWL_Click(object sender, EventArgs e)
        {
            TreeView twSolutionExplorer = this.TwSolutionExplorer;
            tsslCurrentOp.Text = "HWLs values are being applied";
            // The BSP file is opened first, so that its tab exists before the library values are
            // applied to it.
            OpenBSPFile(twSolutionExplorer.SelectedNode.Name, fiSelected.FullName);

            foreach (HwLibraryPath path in this.ProjectFilesList.ProjectProperties.HwLibraryList)
            {
                HwLibrary library = HwLibrary.Load(path.Path);
                foreach (HwLibraryItem item in library.HwLibraryItems)
                {
                    // Only items without a LibraryFile of their own are applied.
                    if (item.LibraryFile == string.Empty)
                    {
                        foreach (BaseModule itemController in tcPages.TabPages[twSolutionExplorer.SelectedNode.Name].Controls)
                        {
                            // A module matches by Text or by Name. Only the first matching module
                            // receives the item's values.
                            if (itemController.Text == item.Name || itemController.Name == item.Name)
                            {
                                itemController.Resources = item.Resources;
                                itemController.Cycle = item.Cycle;
                                itemController.Functions = item.Functions;
                                break;
                            }
                        }
                    }
                }
            }

            // The tab is marked as changed once, and the status bar reports success.
            if (!tcPages.TabPages[twSolutionExplorer.SelectedNode.Name].Text.EndsWith("*"))
                tcPages.TabPages[twSolutionExplorer.SelectedNode.Name].Text += "*";
            tsslCurrentOp.Text = "SUC:HWLs values are applied";
        }

        /// <summary>
        /// Disposes the designer components container when disposing is true, then lets the base
        /// Form finish.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
