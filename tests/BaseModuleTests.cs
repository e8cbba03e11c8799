/*
 * Unit tests for the link table, layout, references, saving and editor text of blocks. The blocks
 * are placed on a bare Panel through Page so name lookups work without the form, and each test
 * runs through FormHarness.OnUiThread.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using LorreNo;
using LorreNo.DesignLanguage.Conditional;
using Xunit;

namespace LorreNo.Tests
{
    public class BaseModuleTests
    {
        static Panel Page(params BaseModule[] blocks)
        {
            Panel page = new Panel();
            page.Controls.AddRange(blocks);
            return page;
        }

        static SubExpression Sub(string op, int cycle, params string[] operands)
        {
            SubExpression sub = new SubExpression();
            sub.OpName = op;
            sub.Cycle = cycle;
            // The operator name goes at index 0, which UpdateRefList skips; each operand also gets
            // one OperandModifieds entry set to false.
            sub.OperandNames.Add(op);
            foreach (string o in operands)
            {
                sub.OperandNames.Add(o);
                sub.OperandModifieds.Add(false);
            }
            return sub;
        }

        [Fact]
        public void LinksAreAssignedWithTheirBackLinksSwitchedAndRemoved()
        {
            FormHarness.OnUiThread(() =>
            {
                FunctionModule f = new FunctionModule();
                IfModule i = new IfModule();
                ElseModule el = new ElseModule();
                ExpressionsModule ex = new ExpressionsModule();
                Page(f, i, el, ex);

                // F has depth 0, so the If gets depth 1.
                i.NameAssign(Structure.BlockOwner, f);
                f.NameAssign(Structure.ExpandedList, i);
                // The repeated ExpandedList assign is skipped, so the list keeps two names.
                f.NameAssign(Structure.ExpandedList, i);
                f.NameAssign(Structure.ExpandedList, ex);
                f.NameAssign(Structure.ExpandedListFirst, i);
                i.NameAssign(Structure.Stepper, el);
                i.NameAssign(Structure.Following, ex);

                Assert.Equal(1, i.Depth);
                Assert.Equal(new[] { i.Name, ex.Name }, f.NameListGet(Structure.ExpandedList));
                Assert.Equal(f.Name, i.NameGet(Structure.ExpandedListFirstItem));
                Assert.Equal(i.Name, el.NameGet(Structure.Previous));
                Assert.Equal(i.Name, ex.NameGet(Structure.Previous));
                // The If is pinned as F's first body block, the Else as the If's Stepper, and the
                // Expressions block as its Following block.
                Assert.False(i.CanMove || el.CanMove || ex.CanMove);
                Assert.Equal(Structure.Stepper, el.Type);
                Assert.Equal(Structure.Following, ex.Type);
                Assert.Equal(Structure.None, i.Type);

                // A block holds one Following: a new assign replaces the old one.
                i.NameAssign(Structure.Following, el);
                // Only one Following entry remains after the second assign.
                Assert.Equal(new[] { el.Name }, i.NameListGet(Structure.Following));

                i.NameSwitch(Structure.Stepper, ex.Name);
                Assert.Equal(ex.Name, i.NameGet(Structure.Stepper));
                i.NameRemove(Structure.Stepper);
                Assert.Equal(string.Empty, i.NameGet(Structure.Stepper));
            });
        }

        [Fact]
        public void MovedPlacesTheStepperChainAndTheFollowingBlockBelowIt()
        {
            FormHarness.OnUiThread(() =>
            {
                IfModule i = new IfModule();
                ElseIfModule elif = new ElseIfModule();
                ElseModule el = new ElseModule();
                ExpressionsModule ex = new ExpressionsModule();
                Page(i, elif, el, ex);
                i.NameAssign(Structure.Stepper, elif);
                elif.NameAssign(Structure.Stepper, el);
                i.NameAssign(Structure.Following, ex);

                // Bounds are set after the links, since each earlier assign already ran Moved at
                // the old position, and Moved is then called again.
                i.SetBounds(100, 100, 80, 40);
                i.Moved();

                // Each Stepper sits 20 px further right than the block above it, while the
                // Following block keeps the If's X of 100.
                Assert.Equal(new System.Drawing.Point(120, i.Bottom + 5), elif.Location);
                Assert.Equal(new System.Drawing.Point(140, elif.Bottom + 5), el.Location);
                Assert.Equal(new System.Drawing.Point(100, el.Bottom + 5), ex.Location);
            });
        }

        [Fact]
        public void UpdateRefListLetsTheSchedulerMakeTheSecondLineWaitForTheBusyOperator()
        {
            FormHarness.OnUiThread(() =>
            {
                ExpressionsModule ex = new ExpressionsModule();
                SingleExpression first = new SingleExpression();
                // The first line uses "ADD?", which UpdateRefList counts as ADD.
                first.Add(Sub("ADD?", 2, "a", "b"));
                SingleExpression second = new SingleExpression();
                SubExpression inner = Sub("MUL", 1, "c", "d");
                second.Add(inner);
                // The second ADD takes the MUL's result by its name, so that name is resolved
                // within the line rather than referenced.
                second.Add(Sub("ADD", 2, inner.Name, "a"));
                ex.MultipleExpressions = new List<SingleExpression> { first, second };

                ex.UpdateRefList();

                Assert.Equal(2, ex.RefList["ADD"].RefCount);
                // "a" appears in both lines, so it is counted twice.
                Assert.Equal(2, ex.RefList["a"].RefCount);
                Assert.NotNull(ex.RefList["MUL"]);
                Assert.Null(ex.RefList[inner.Name]);
                ResourceScheduleResults schedule = ResourceScheduleResults.ResourceSchedule(ex.MultipleExpressions, ex.RefList);
                Assert.Equal(new[] { "ADD(1)", "MUL(1)", "ADD(1)" }, schedule.ConvertAll(r => r.ResourceName).ToArray());
                // The second line's ADD starts once the first line's 2-cycle ADD is done; at 2
                // cycles it ends at 4.
                Assert.Equal(2, second[1].TimeStart);
                Assert.Equal(4, ex.CycleExpression);
            });
        }

        [Fact]
        public void LinkedBlocksComeBackFromTheirSavedForm()
        {
            FormHarness.OnUiThread(() =>
            {
                FunctionModule f = new FunctionModule();
                IfModule i = new IfModule();
                Page(f, i);
                i.NameAssign(Structure.BlockOwner, f);
                f.NameAssign(Structure.ExpandedListFirst, i);
                i.EditorText = "x.ADD(a,b);\n";
                f.IterationCount = 3;
                i.SetBounds(40, 50, 80, 40);

                // The blocks go through a real XML round trip of the saved form before they are
                // rebuilt and placed on a new page.
                XmlSerializer xs = new XmlSerializer(typeof(ModuleType[]));
                StringWriter w = new StringWriter();
                xs.Serialize(w, new[] { f.Serialize(), i.Serialize() });
                ModuleType[] saved = (ModuleType[])xs.Deserialize(new StringReader(w.ToString()));
                BaseModule f2 = ModuleType.DeSerialize(saved[0]);
                BaseModule i2 = ModuleType.DeSerialize(saved[1]);
                Page(f2, i2);

                Assert.IsType<IfModule>(i2);
                Assert.Equal(i.Name, i2.Name);
                Assert.Equal(i.Text, i2.Text);
                Assert.Equal(i.Name, f2.NameGet(Structure.ExpandedListFirst));
                Assert.Equal(f.Name, i2.NameGet(Structure.BlockOwner));
                // Depth and CanMove are saved properties, so the values set by the assigns come
                // back.
                Assert.Equal(1, i2.Depth);
                Assert.False(i2.CanMove);
                Assert.Equal("x.ADD(a,b);\n", i2.EditorText);
                Assert.Equal(3, f2.IterationCount);
                // Probability was not set here, yet it comes back as 50 for the If.
                Assert.Equal(50, i2.Probability);
                Assert.Equal(new System.Drawing.Point(40, 50), i2.Location);
                Assert.True(i2.ItemTypeIsValid(ItemTypeOwner.Toolbox, ItemType.Expressions));
            });
        }

        [Fact]
        public void EditorTextHasHeadersAndItsBodyBetweenTheMarkers()
        {
            FormHarness.OnUiThread(() =>
            {
                LoopModule loop = new LoopModule();
                IfModule i = new IfModule();
                ElseModule el = new ElseModule();
                ExpressionsModule ex = new ExpressionsModule();
                Page(loop, i, el, ex);
                loop.NameAssign(Structure.ExpandedListFirst, i);
                i.NameAssign(Structure.Stepper, el);
                i.NameAssign(Structure.Following, ex);
                // The text has no trailing newline, so EditorTextGet must add one.
                i.EditorText = "x.ADD(a,b);";

                string text = string.Empty;
                loop.EditorTextGet(ref text);

                string sep = BaseModule.KeywordSeperator;
                Assert.StartsWith("Loop" + sep + loop.Name + "\n", text);
                // The body chain lists the If, then its Else Stepper, then the Expressions block
                // that follows it.
                Assert.Contains("INDENTIf" + sep + i.Name + "\nx.ADD(a,b);\nElse" + sep + el.Name + "\n", text);
                Assert.Contains("Expressions" + sep + ex.Name + "\n", text);
                Assert.EndsWith("DEINDENT", text);
            });
        }

        [Fact]
        public void GetRefGroupsMergesEachLevelWithoutChangingTheBlocksOwnLists()
        {
            FormHarness.OnUiThread(() =>
            {
                FunctionModule f = new FunctionModule();
                IfModule i = new IfModule();
                ExpressionsModule ex = new ExpressionsModule();
                ExpressionsModule inner = new ExpressionsModule();
                Page(f, i, ex, inner);
                f.NameAssign(Structure.ExpandedListFirst, i);
                i.NameAssign(Structure.Following, ex);
                i.NameAssign(Structure.ExpandedListFirst, inner);
                // References are added directly, without UpdateRefList, so the test controls the
                // counts exactly.
                i.RefList.AddRef("a");
                ex.RefList.AddRef("a");
                inner.RefList.AddRef("b");

                RefGroup group = new RefGroup();
                f.GetRefGroups(group);

                // Level 0 is F, level 1 holds the If and the Expressions block after it, and level
                // 2 holds the If's body.
                Assert.Equal(new[] { 0, 1, 2 }, group.ConvertAll(l => l.Depth).ToArray());
                Assert.Empty(group[0]);
                // The If and the Expressions block each reference "a" once, so the merged level
                // holds 2.
                Assert.Equal(2, group[1]["a"].RefCount);
                Assert.Equal(1, group[2]["b"].RefCount);
                // The If's own list still counts 1 after the merge.
                Assert.Equal(1, i.RefList["a"].RefCount);
            });
        }

        [Fact]
        public void ReferenceTextUpdateCountsTheReferencesToTheDataOnThePage()
        {
            FormHarness.OnUiThread(() =>
            {
                GeneralModule g = new GeneralModule();
                g.General.refName = "a";
                ExpressionsModule ex = new ExpressionsModule();
                ex.RefList.AddRef("a");
                ex.RefList.AddRef("a");
                Page(g, ex);

                // Only placing the blocks on the same page comes before this check; the two
                // references to "a" give 2.
                Assert.Equal(2, g.General.refCount);
            });
        }

        [Fact]
        public void AddInterfaceBinaryPutsAConnectionPointBetweenTheTwoBlocks()
        {
            FormHarness.OnUiThread(() =>
            {
                LorreNo.Modules.Timer.TimerCore timer = new LorreNo.Modules.Timer.TimerCore();
                LorreNo.Modules.Clock.ClockCore clock = new LorreNo.Modules.Clock.ClockCore();
                Panel page = Page(timer, clock);
                timer.SetBounds(0, 0, 100, 100);
                clock.SetBounds(300, 0, 100, 50);
                // The global counter is static and shared with other tests, so it is compared
                // against its value before the call.
                int global = InterfaceCore.InterfaceCounterGlobal;

                timer.AddInterfaceBinary(clock);

                // The timer's Interface link names the point that was added to the page.
                InterfaceCore point = (InterfaceCore)page.Controls[timer.NameGet(Structure.Interface)];
                Assert.Equal(point.Name, clock.NameGet(Structure.Interface));
                Assert.Equal(clock.Name, point.NameGet(Structure.To));
                Assert.Equal(global + 1, InterfaceCore.InterfaceCounterGlobal);
                Assert.Equal(1, ((BaseModule)timer).InterfaceCount);
                // Centred between the timer's centre at x 50 and the clock's at 350, the point
                // lies between the timer's right edge and the clock's left edge.
                Assert.InRange(point.Left, timer.Right - point.Width, clock.Left);
            });
        }
    }
}
