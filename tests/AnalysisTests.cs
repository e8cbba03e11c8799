/*
 * End-to-end tests run the whole form through FormHarness. Each builds a project whose operator
 * definition declares ADD, types expressions into an If, and then checks the expression checker,
 * the scheduler, reference-table and path buttons, and the CDFG build. A last test calls
 * FormDesign.Eval directly on blocks placed on a bare panel. Operator and component definitions
 * are static, so they are cleared before the project is built and after each test, keeping ADD
 * from leaking into other tests.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LorreNo;
using LorreNo.DesignLanguage.Conditional;
using Xunit;

namespace LorreNo.Tests
{
    public class AnalysisTests
    {
        static OperandType General()
        {
            OperandType o = new OperandType();
            o.Type = DataTypes.General;
            return o;
        }

        /// <summary>
        /// A project whose OD defines ADD (two general inputs, one output, two cycles) and whose
        /// design page holds the generals x, a and b and a function F with an If block in it.
        /// </summary>
        static TabPage DesignWithAdd(FormHarness h)
        {
            // Static component definitions from an earlier test are cleared before the new project
            // is made.
            SelectedBSP.DefinedComponents.Clear();
            h.NewProject();
            TabPage od = h.NewPage("ops.od");
            h.Drop(od, ItemType.OperatorDefinition, 10, 10);
            OperatorDefinition add = (OperatorDefinition)od.Controls[0];
            add.OpName = "ADD";
            add.Cycle = 2;
            add.Operands.Inputs.Add(General());
            add.Operands.Inputs.Add(General());
            add.Operands.Outputs.Add(General());
            // The definitions are saved and the file is chosen as the project's operator file, so
            // ADD is known when the design page is checked.
            h.Click("tsb_SaveAll_Click");
            h.Select(h.Node("ops.od"));
            h.Click("tsmiSetODFile_Click");

            TabPage page = h.NewPage("main.lorreno");
            foreach (string name in new[] { "x", "a", "b" })
            {
                h.Drop(page, ItemType.General, 10, 10);
                ((GeneralModule)page.Controls[page.Controls.Count - 1]).General.refName = name;
            }
            h.Drop(page, ItemType.Function, 10, 10);
            BaseModule f = FormHarness.Block(page, "F");
            // The form's expandedComponent field is set to F before the If is dropped, and F's
            // body is then linked to the If explicitly.
            h.Set("expandedComponent", f);
            h.Drop(page, ItemType.If, 100, 10);
            f.NameAssign(Structure.ExpandedListFirst, FormHarness.Block(page, "IF"));
            return page;
        }

        /// <summary>
        /// Clicks the block and types the lines under its header in the editor.
        /// </summary>
        static void Type(FormHarness h, BaseModule block, string lines)
        {
            h.ClickBlock(block);
            RichTextBox editor = h.Get<RichTextBox>("rtbxEditor");
            editor.Text = editor.Lines[0] + "\n" + lines;
            editor.SelectionStart = editor.Text.Length;
            h.Call("rtbxEditor_TextChanged", editor, System.EventArgs.Empty);
        }

        [Fact]
        public void TheCheckerTakesCorrectExpressionsAndKeepsTheOldOnesOnAnError()
        {
            FormHarness.Run(h =>
            {
                TabPage page = DesignWithAdd(h);
                BaseModule i = FormHarness.Block(page, "IF");
                // Saving first clears the '*' from the page title, so a later '*' shows that the
                // typed lines alone marked the page.
                h.Click("tsb_SaveAll_Click");
                h.ClickBlock(i);
                Assert.Equal("main.lorreno", page.Text);

                Type(h, i, "x.ADD(a,b);\nb.ADD(x,a);");
                Assert.Contains("correct format", h.Log);
                Assert.Equal("main.lorreno*", page.Text);
                Assert.Equal(2, i.MultipleExpressions.Count);
                // Both lines call ADD, so its reference count is 2.
                Assert.Equal(2, i.RefList["ADD"].RefCount);
                Assert.Equal("x.ADD(a,b);\nb.ADD(x,a);\n", i.EditorText);

                // A click that reloads the editor and a line that fails the check mark nothing.
                h.Click("tsb_SaveAll_Click");
                // In order: too few inputs, an operator not defined, a missing parenthesis, an
                // operand not on the page, and an assignment with one input. Each must leave the
                // two accepted lines in place.
                foreach (string[] wrong in new[] {
                    new[] { "x.ADD(a);", "inconsistent number of inputs for ADD" },
                    new[] { "x.SUB(a,b);", "Error in line: x.SUB(a,b)" },
                    new[] { "x.ADD(a,b;", "Corresponding ) is missing" },
                    new[] { "x.ADD(a,c);", "Error in line: x.ADD(a,c)" },
                    new[] { "x.=(a);", "inconsistent number of inputs for =" } })
                {
                    Type(h, i, wrong[0]);
                    Assert.Contains(wrong[1], h.Log);
                    Assert.Contains("not correct format", h.Log);
                    Assert.Equal(2, i.MultipleExpressions.Count);
                }
                h.ClickBlock(FormHarness.Block(page, "F"));
                // No '*' after the failed lines shows that they did not mark the page as changed.
                Assert.Equal("main.lorreno", page.Text);
            });
            SelectedOD.DefinedOperators.Clear();
        }

        [Fact]
        public void SchedulerReferencesPathsAndCdfgAreMadeForTheBlocks()
        {
            FormHarness.Run(h =>
            {
                TabPage page = DesignWithAdd(h);
                BaseModule f = FormHarness.Block(page, "F"), i = FormHarness.Block(page, "IF");
                Type(h, i, "x.ADD(a,b);\nb.ADD(x,a);");

                // With the project's properties in the grid, the three buttons do nothing.
                int tabs = h.Pages.TabCount;
                // Selecting the project node puts the project, not a block, in the property grid.
                h.Select(h.Tree.Nodes[0]);
                h.Click("tsbResourceScheduler_Click");
                h.Click("tsbReferenceTable_Click");
                h.Click("tsbExecResult_Click");
                Assert.Equal(tabs, h.Pages.TabCount);
                h.ClickBlock(i);

                // Each run opens a tab of its own, even while an earlier result tab is open.
                h.Click("tsbResourceScheduler_Click");
                h.Click("tsbResourceScheduler_Click");
                Assert.Equal(i.Text + ".rs", h.Pages.TabPages["resSch"].Text);
                // The second line's ADD waits for the first one's 2 cycles, starts at 2 and ends
                // at 4.
                Assert.Equal(4, i.CycleExpression);
                Assert.Equal(2, i.MultipleExpressions[1][0].TimeStart);

                h.ClickBlock(f);
                h.Click("tsbReferenceTable_Click");
                h.Click("tsbReferenceTable_Click");
                Assert.Equal(f.Text + ".rr", h.Pages.TabPages["resRef"].Text);
                Assert.StartsWith("0\n1\n\tADD,2,1", h.Log);

                h.Click("tsbExecResult_Click");
                h.Click("tsbExecResult_Click");
                Assert.Equal(f.Text + ".pp", h.Pages.TabPages["posPath"].Text);
                Assert.StartsWith(f.Name + "\\" + i.Name + "\\ :: 4\n", h.Log);
                // The last six tabs are the two runs of each of the three buttons, and each tab
                // holds one chart control.
                for (int t = h.Pages.TabCount - 6; t < h.Pages.TabCount; t++)
                    Assert.Single(h.Pages.TabPages[t].Controls);
                // A chart with more blocks than colours starts the colours again.
                ViewColoring colours = new ViewColoring();
                // Walks every ResourceColors value, each giving a non-zero colour, before the
                // assertion on the colour that comes next.
                for (int c = 0; c < System.Enum.GetValues(typeof(ResourceColors)).Length; c++)
                    Assert.NotEqual(0, colours.CurrentColor.ToArgb());
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), colours.CurrentColor.ToArgb());
                // The chart finds its blocks on their own page while another tab is selected.
                h.Pages.SelectedTab = h.Pages.TabPages["posPath"];
                h.Click("tsbExecResult_Click");
                Assert.Single(h.Pages.TabPages[h.Pages.TabCount - 1].Controls);

                h.Pages.SelectedTab = page;
                // The graph is written into the project folder under the page's name with a
                // ".cdfg" ending.
                h.Click("tsb_BuildCDFG_Click");
                string cdfg = File.ReadAllText(System.IO.Path.Combine(h.Folder, "main.lorreno.cdfg"));
                Assert.Contains("<Name>" + i.Name + "</Name>", cdfg);
                Assert.Contains("<ResourceScheduleResultNameList>", cdfg);
            });
            SelectedOD.DefinedOperators.Clear();
        }

        /// <summary>
        /// A block with one line and one sub-expression of the given length; OperandNames holds
        /// only the operator name, so there are no operands. UpdateRefList is called so RefList
        /// holds OP for the scheduler.
        /// </summary>
        static ExpressionsModule Lasting(int cycles)
        {
            SubExpression sub = new SubExpression();
            sub.OpName = "OP";
            sub.Cycle = cycles;
            sub.OperandNames.Add("OP");
            SingleExpression line = new SingleExpression();
            line.Add(sub);
            ExpressionsModule block = new ExpressionsModule();
            block.MultipleExpressions.Add(line);
            block.UpdateRefList();
            return block;
        }

        [Fact]
        public void EvalJoinsTheBodyAndTheStepperWithTheFollowingBlockWeightedByProbability()
        {
            FormHarness.OnUiThread(() =>
            {
                IfModule i = new IfModule();
                ExpressionsModule body = Lasting(3), following = Lasting(1);
                ElseModule el = new ElseModule();
                el.MultipleExpressions = Lasting(4).MultipleExpressions;
                el.UpdateRefList();
                Panel page = new Panel();
                // All four blocks share one panel so their name links resolve.
                page.Controls.AddRange(new BaseModule[] { i, body, el, following });
                i.NameAssign(Structure.ExpandedListFirst, body);
                i.NameAssign(Structure.Stepper, el);
                i.NameAssign(Structure.Following, following);
                // The If's own expressions are set after the links, and its RefList is rebuilt to
                // match them.
                i.MultipleExpressions = Lasting(2).MultipleExpressions;
                i.UpdateRefList();

                List<string> blocks = new List<string>();
                ExecResult r = FormDesign.Eval(i, blocks);

                // Eval lists the If, its body, its Else and then its Following block.
                Assert.Equal(new[] { i.Name, body.Name, el.Name, following.Name }, blocks.ToArray());
                Assert.Equal(2, r.PathList.Count);
                Assert.Equal(new[] { i.Name, body.Name, following.Name }, r.PathList[0].ToArray());
                Assert.Equal(new[] { i.Name, el.Name, following.Name }, r.PathList[1].ToArray());
                // Body 3 at 50% gives 2, the Else 4 at the other 50% gives 2; each adds 1 and the If's 2.
                Assert.Equal(new[] { 5, 5 }, r.TimeList.ToArray());
                // Equal times make the first path both the best and the worst case.
                Assert.Equal(new[] { 1, 1 }, new[] { r.MinimumEndPath, r.MaximumEndPath });
            });
        }
    }
}
