using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LorreNo;
using LorreNo.DesignLanguage.Conditional;
using Xunit;

namespace LorreNo.Tests
{
    public class DesignTests
    {
        static DragDropEffects DragEnter(FormHarness h, TabPage page, ItemType type)
        {
            DragEventArgs e = new DragEventArgs(new DataObject(new ToolboxItemTagInfo(type)), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            h.Call("TabPage_DragEnter", page, e);
            return e.Effect;
        }

        static BaseModule Block(TabPage page, string prefix)
        {
            foreach (Control c in page.Controls)
                if (c.Name.StartsWith(prefix) && c.Name != "ROOT1")
                    return (BaseModule)c;
            return null;
        }

        static void Expand(FormHarness h, BaseModule block)
        {
            typeof(FormDesign).GetField("expandedComponent", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(h.Form, block);
            h.Call("ExpandedContents");
        }

        static void Press(FormHarness h, Keys key)
        {
            h.Call("tcPages_KeyDown", h.Pages, new KeyEventArgs(key));
        }

        static void RightDrag(FormHarness h, BaseModule dragged, BaseModule target, int keyState)
        {
            typeof(FormDesign).GetField("bmDragging", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(h.Form, dragged);
            h.Call("Component_DragDrop", target, new DragEventArgs(new DataObject("dummy"), keyState, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
        }

        static void Click(FormHarness h, BaseModule block)
        {
            h.Call("Component_MouseDown", block, new MouseEventArgs(MouseButtons.Middle, 1, 0, 0, 0));
        }

        [Fact]
        public void DesignPageTakesBlocksIntoTheExpandedBlockAndGoesBackUp()
        {
            FormHarness.Run(h =>
            {
                h.NewProject();
                TabPage page = h.NewPage("main.lorreno");
                Assert.Equal(DragDropEffects.Copy, DragEnter(h, page, ItemType.General));
                Assert.Equal(DragDropEffects.None, DragEnter(h, page, ItemType.If));
                h.Drop(page, ItemType.Function, 10, 10);
                h.Drop(page, ItemType.General, 10, 80);
                BaseModule f = Block(page, "F");
                Assert.Equal("ROOT1", f.NameGet(Structure.BlockOwner));
                Assert.Equal(1, f.Depth);

                Expand(h, f);
                Assert.Equal(DragDropEffects.Copy, DragEnter(h, page, ItemType.If));
                h.Drop(page, ItemType.If, 200, 10);
                BaseModule i = Block(page, "IF");
                Assert.Equal(2, i.Depth);

                h.Click("tsbGoToUpperComponent_Click");
                Assert.True(FormHarness.Shown(f) && FormHarness.Shown(Block(page, "G")));
                Assert.False(FormHarness.Shown(i));
            });
        }

        [Fact]
        public void LinksMadeWithTheKeysSurviveSaveAndReopen()
        {
            FormHarness.Run(h =>
            {
                h.NewProject();
                TabPage page = h.NewPage("main.lorreno");
                h.Drop(page, ItemType.Function, 10, 10);
                BaseModule f = Block(page, "F");
                Expand(h, f);
                h.Drop(page, ItemType.If, 200, 10);
                h.Drop(page, ItemType.Else, 200, 100);
                h.Drop(page, ItemType.Expressions, 200, 200);
                BaseModule i = Block(page, "IF"), el = Block(page, "EL"), ex = Block(page, "exp");

                Press(h, Keys.L);
                Click(h, i);
                Assert.Equal(i.Name, f.NameGet(Structure.ExpandedListFirst));
                RightDrag(h, el, i, 8);
                Assert.Equal(el.Name, i.NameGet(Structure.Stepper));
                Press(h, Keys.F);
                RightDrag(h, ex, i, 0);
                Assert.Equal(ex.Name, i.NameGet(Structure.Following));
                RightDrag(h, f, i, 8);
                Assert.Equal("ERR:Levels are different...", h.Get<ToolStripStatusLabel>("tsslCurrentOp").Text);

                Press(h, Keys.D);
                Click(h, ex);
                Assert.Equal(string.Empty, i.NameGet(Structure.Following));
                Assert.True(ex.CanMove);
                Press(h, Keys.F);
                RightDrag(h, ex, i, 0);

                h.Click("tsb_SaveAll_Click");
                h.Click("tsbCloseTabPage_Click");
                h.Select(h.Node("main.lorreno"));
                h.Click("tsmiOpen_Click");
                page = h.Pages.SelectedTab;
                BaseModule i2 = Block(page, "IF");
                Assert.Equal(new[] { el.Name, ex.Name }, new[] { i2.NameGet(Structure.Stepper), i2.NameGet(Structure.Following) });
                Assert.Equal(f.Name, i2.NameGet(Structure.BlockOwner));
                Assert.Equal(2, i2.Depth);
                Assert.Equal(i.Name, Block(page, "F").NameGet(Structure.ExpandedListFirst));

                // A block dropped after reopening is still shown when going back up to the page.
                h.Drop(page, ItemType.General, 10, 80);
                Expand(h, Block(page, "F"));
                h.Click("tsbGoToUpperComponent_Click");
                Assert.True(FormHarness.Shown(Block(page, "G")) && FormHarness.Shown(Block(page, "F")));
                Assert.Equal(DragDropEffects.Copy, DragEnter(h, page, ItemType.Array));
            });
        }
    }
}
