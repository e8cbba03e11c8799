/*
 * Drives a design page (.lorreno) through FormHarness. The tests check which blocks the page
 * accepts at top level and inside an expanded block, how nesting sets a block's owner and depth,
 * and how links made with the L, F, D and Delete keys and key-state drops build and break chains.
 * After each step of editing, the chains must come back the same after a save and reopen.
 */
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
        /// <summary>
        /// Runs the page's drag-enter handler with a toolbox entry and returns the effect it
        /// leaves. Copy means the page would accept the block. Because the arguments start at None,
        /// a None result means the handler refused the block.
        /// </summary>
        static DragDropEffects DragEnter(FormHarness h, TabPage page, ItemType type)
        {
            DragEventArgs e = new DragEventArgs(new DataObject(new ToolboxItemTagInfo(type)), 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
            h.Call("TabPage_DragEnter", page, e);
            return e.Effect;
        }

        [Fact]
        public void DesignPageTakesBlocksIntoTheExpandedBlockAndGoesBackUp()
        {
            FormHarness.Run(h =>
            {
                h.NewProject();
                TabPage page = h.NewPage("main.lorreno");
                // At top level the page accepts General but refuses If.
                Assert.Equal(DragDropEffects.Copy, DragEnter(h, page, ItemType.General));
                Assert.Equal(DragDropEffects.None, DragEnter(h, page, ItemType.If));
                h.Drop(page, ItemType.Function, 10, 10);
                h.Drop(page, ItemType.General, 10, 80);
                // The Function block's name starts with F; at top level it is owned by the root
                // block ROOT1 and has depth 1.
                BaseModule f = FormHarness.Block(page, "F");
                Assert.Equal("ROOT1", f.NameGet(Structure.BlockOwner));
                Assert.Equal(1, f.Depth);

                // Once F is expanded, If is accepted and lands inside F at depth 2.
                h.Expand(f);
                Assert.Equal(DragDropEffects.Copy, DragEnter(h, page, ItemType.If));
                h.Drop(page, ItemType.If, 200, 10);
                BaseModule i = FormHarness.Block(page, "IF");
                Assert.Equal(2, i.Depth);

                // Going up shows the top-level blocks again and hides F's contents. Shown reads
                // each control's own visible flag, because the test windows are never shown.
                h.Click("tsbGoToUpperComponent_Click");
                Assert.True(FormHarness.Shown(f) && FormHarness.Shown(FormHarness.Block(page, "G")));
                Assert.False(FormHarness.Shown(i));

                // Every kind of design block is saved and comes back.
                h.Drop(page, ItemType.Array, 10, 150);
                h.Expand(f);
                h.Drop(page, ItemType.Loop, 200, 80);
                h.Drop(page, ItemType.ElseIf, 200, 150);
                h.Reopen("main.lorreno");
                foreach (string prefix in new[] { "F", "G", "A", "IF", "L", "ELIF" })
                    Assert.NotNull(FormHarness.Block(h.Pages.SelectedTab, prefix));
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
                BaseModule f = FormHarness.Block(page, "F");
                h.Expand(f);
                h.Drop(page, ItemType.If, 200, 10);
                h.Drop(page, ItemType.Else, 200, 100);
                h.Drop(page, ItemType.Expressions, 200, 200);
                h.Drop(page, ItemType.Loop, 200, 300);
                BaseModule i = FormHarness.Block(page, "IF"), el = FormHarness.Block(page, "EL"), ex = FormHarness.Block(page, "exp"), lp = FormHarness.Block(page, "L");
                h.Click("tsb_SaveAll_Click");

                // L followed by a click makes the clicked block the first block of the expanded
                // one, and marks the page as changed.
                h.Press(Keys.L);
                h.ClickBlock(i);
                Assert.Equal(i.Name, f.NameGet(Structure.ExpandedListFirst));
                Assert.Equal("main.lorreno*", page.Text);
                // L on another head frees the old first block, which L then takes back.
                h.Press(Keys.L);
                h.ClickBlock(lp);
                // The If that is let go can move again and no longer holds a first-item link.
                Assert.True(i.CanMove && i.NameGet(Structure.ExpandedListFirstItem) == "");
                h.Press(Keys.L);
                h.ClickBlock(i);
                h.Click("tsb_SaveAll_Click");
                // Key state 8 is the Ctrl bit; this drop makes the Else the If's stepper.
                h.Link(el, i, 8);
                Assert.Equal(el.Name, i.NameGet(Structure.Stepper));
                Assert.Equal("main.lorreno*", page.Text);
                // F before the drop makes the expression the block that follows the If.
                h.Press(Keys.F);
                h.Link(ex, i, 0);
                Assert.Equal(ex.Name, i.NameGet(Structure.Following));
                h.Link(lp, ex, 0);
                // F is at depth 1 and the If at depth 2, so the link is refused and the status bar
                // shows the error.
                h.Link(f, i, 8);
                Assert.Equal("ERR:Levels are different...", h.Get<ToolStripStatusLabel>("tsslCurrentOp").Text);

                // D takes the middle block out of the chain, and Delete then takes it off the page
                // and out of the grid and the editor.
                h.Click("tsb_SaveAll_Click");
                h.Press(Keys.D);
                h.ClickBlock(ex);
                // D closes the chain over the gap: the If now leads to the loop, and the loop
                // points back to the If.
                Assert.Equal(new[] { lp.Name, i.Name }, new[] { i.NameGet(Structure.Following), lp.NameGet(Structure.Previous) });
                Assert.True(ex.CanMove);
                Assert.Equal("main.lorreno*", page.Text);
                h.Click("tsb_SaveAll_Click");
                h.Press(Keys.Delete);
                h.ClickBlock(ex);
                // The deleted block is also gone from the grid, from the editor and from F's
                // expanded list.
                Assert.Null(FormHarness.Block(page, "exp"));
                Assert.Null(h.Get<PropertyGrid>("pgProperties").SelectedObject);
                Assert.Equal("", h.Get<RichTextBox>("rtbxEditor").Text);
                Assert.DoesNotContain(ex.Name, f.NameListGet(Structure.ExpandedList));

                page = h.Reopen("main.lorreno");
                BaseModule i2 = FormHarness.Block(page, "IF");
                // The stepper and the closed chain come back after reopening, along with the If's
                // owner, its depth and its place as F's first block.
                Assert.Equal(new[] { el.Name, lp.Name }, new[] { i2.NameGet(Structure.Stepper), i2.NameGet(Structure.Following) });
                Assert.Null(FormHarness.Block(page, "exp"));
                Assert.True(i2.AllowDrop);
                Assert.Equal(f.Name, i2.NameGet(Structure.BlockOwner));
                Assert.Equal(2, i2.Depth);
                Assert.Equal(i.Name, FormHarness.Block(page, "F").NameGet(Structure.ExpandedListFirst));

                // Delete of a chain head frees the block that it steps to.
                h.Press(Keys.D);
                h.ClickBlock(i2);
                h.Press(Keys.Delete);
                h.ClickBlock(i2);
                Assert.Null(FormHarness.Block(page, "IF"));
                BaseModule el2 = FormHarness.Block(page, "EL");
                // The freed Else has no previous block left and can move again.
                Assert.True(el2.NameGet(Structure.Previous) == "" && el2.CanMove);

                // D on an ElseIf that ends a chain cuts the link to it, and D on a block with no
                // link, the freed Else among them, only lets it move.
                h.Expand(FormHarness.Block(page, "F"));
                h.Drop(page, ItemType.If, 200, 400);
                h.Drop(page, ItemType.ElseIf, 200, 500);
                BaseModule i3 = FormHarness.Block(page, "IF"), ei = FormHarness.Block(page, "ELIF");
                h.Link(ei, i3, 8);
                Assert.Equal(ei.Name, i3.NameGet(Structure.Stepper));
                // The ElseIf is clicked twice: the first D cuts its link to the If, and the second
                // only lets it move. The freed Else and then the If follow.
                foreach (BaseModule b in new[] { ei, ei, el2, i3 })
                {
                    h.Press(Keys.D);
                    h.ClickBlock(b);
                }
                Assert.Equal("", i3.NameGet(Structure.Stepper));
                Assert.True(i3.CanMove);
                h.Click("tsbGoToUpperComponent_Click");

                // A block dropped after reopening is still shown when going back up to the page.
                h.Drop(page, ItemType.General, 10, 80);
                h.Expand(FormHarness.Block(page, "F"));
                h.Click("tsbGoToUpperComponent_Click");
                Assert.True(FormHarness.Shown(FormHarness.Block(page, "G")) && FormHarness.Shown(FormHarness.Block(page, "F")));
                // After going up, the page is back at top level and accepts an Array again.
                Assert.Equal(DragDropEffects.Copy, DragEnter(h, page, ItemType.Array));
            });
        }
    }
}
