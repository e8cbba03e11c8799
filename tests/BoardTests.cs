/*
 * Drives the main window through FormHarness to check board (.bsp) and operator-definition (.od)
 * pages. The tests check which toolbox blocks each kind of page accepts, and that blocks, links
 * and grid-set properties come back after a save and reopen. They also check that a board with a
 * hardware library, once set as the project's board, supplies the project's locations and
 * functions, and that an operator file fills one toolbox category. Each test builds its own
 * project in the harness folder. The static SelectedBSP and SelectedOD lists outlive the window,
 * so the tests that fill them clear them afterwards.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using LorreNo;
using Xunit;

namespace LorreNo.Tests
{
    public class BoardTests
    {
        /// <summary>
        /// Every toolbox entry a board page is expected to accept. The first test drops each one
        /// once and then looks each up again after reopening, so an entry added here is checked
        /// both on drop and on load.
        /// </summary>
        static readonly ItemType[] Hardware = {
            ItemType.PortCore, ItemType.PortDigital, ItemType.PortAnalog, ItemType.ADCCore,
            ItemType.TimerCore, ItemType.TimerCounter, ItemType.TimerInputCapture, ItemType.TimerPWM,
            ItemType.UARTCore, ItemType.UARTRx, ItemType.UARTTx, ItemType.I2CCore, ItemType.DMACore,
            ItemType.CANCore, ItemType.CANTransmitter, ItemType.Processor, ItemType.Clock,
            ItemType.Location, ItemType.DataBus };

        /// <summary>
        /// Finds a block by the type its Serialize reports rather than by its name, treating only
        /// controls with a Tag as blocks. It returns the first match, so a second block of the same
        /// type is never reached, and it returns null when nothing matches.
        /// </summary>
        static BaseModule Of(TabPage page, ItemType type)
        {
            foreach (Control c in page.Controls)
                if (c.Tag != null && ((BaseModule)c).Serialize().Type == type)
                    return (BaseModule)c;
            return null;
        }

        [Fact]
        public void PagesTakeOnlyTheirOwnKindOfBlock()
        {
            FormHarness.Run(h =>
            {
                h.NewProject();
                TabPage od = h.NewPage("ops.od");
                // An .od page refuses a hardware block: no control is added and the tab text keeps
                // no unsaved star. It then accepts an operator definition.
                h.Drop(od, ItemType.PortCore, 10, 10);
                Assert.Empty(od.Controls);
                Assert.Equal("ops.od", od.Text);
                h.Drop(od, ItemType.OperatorDefinition, 10, 10);
                Assert.IsType<OperatorDefinition>(od.Controls[0]);

                TabPage bsp = h.NewPage("board.bsp");
                // General is refused on a board page, again without marking the tab changed.
                h.Drop(bsp, ItemType.General, 10, 10);
                Assert.Empty(bsp.Controls);
                Assert.Equal("board.bsp", bsp.Text);
                foreach (ItemType type in Hardware)
                    h.Drop(bsp, type, 10, 10);
                // All the drops are kept, and the tab text gains a trailing star for unsaved
                // changes.
                Assert.Equal(Hardware.Length, bsp.Controls.Count);
                Assert.Equal("board.bsp*", bsp.Text);
                // The block dropped last becomes the property grid's selection.
                Assert.Same(bsp.Controls[Hardware.Length - 1], h.Get<PropertyGrid>("pgProperties").SelectedObject);

                // Every kind of block is saved and comes back.
                h.Reopen("board.bsp");
                foreach (ItemType type in Hardware)
                    Assert.NotNull(Of(h.Pages.SelectedTab, type));
            });
        }

        [Fact]
        public void LinkedBoardComesBackAndItsLocationsAndFunctionsServeTheProject()
        {
            // DefinedComponents is static, so it is cleared before and after the test to keep
            // other tests from seeing this board.
            SelectedBSP.DefinedComponents.Clear();
            FormHarness.Run(h =>
            {
                h.NewProject();
                TabPage bsp = h.NewPage("board.bsp");
                foreach (ItemType type in new[] { ItemType.UARTCore, ItemType.UARTRx, ItemType.DMACore, ItemType.Location, ItemType.TimerCore, ItemType.Clock, ItemType.TimerPWM })
                    h.Drop(bsp, type, 10, 10);
                BaseModule uart = Of(bsp, ItemType.UARTCore), timer = Of(bsp, ItemType.TimerCore);
                LorreNo.Modules.Location.MemoryLocation location = (LorreNo.Modules.Location.MemoryLocation)Of(bsp, ItemType.Location);
                // The grid converts a typed size with its row, here the default one, as the context.
                h.ClickBlock(location);
                // The selected grid item is cast to the converter context, so the conversion runs
                // as it would from the grid; the asserts after reopening check for a size of 64 in
                // megabytes.
                System.ComponentModel.ITypeDescriptorContext size = (System.ComponentModel.ITypeDescriptorContext)h.Get<PropertyGrid>("pgProperties").SelectedGridItem;
                size.PropertyDescriptor.SetValue(location, size.PropertyDescriptor.Converter.ConvertFrom(size, null, "SI:64,UN:Megabyte"));
                // The grid sets the parity from the name picked in its list.
                System.ComponentModel.PropertyDescriptor parity = System.ComponentModel.TypeDescriptor.GetProperties(uart)["Parity"];
                parity.SetValue(uart, parity.Converter.ConvertFromString("Even"));
                ((LorreNo.Modules.Timer.TimerPWM)Of(bsp, ItemType.TimerPWM)).OutputFrequency.Value = 50;
                // The page is saved before the links are made, and the Reopen further down saves
                // the links with it.
                h.Click("tsb_SaveAll_Click");
                // Key state 0 is a drop with no modifier keys. It makes the UARTRx the UART's
                // receiver, the DMA the location's bridge, puts the location on the UART's
                // interface and the clock on the timer's interface, as the asserts after reopening
                // check.
                h.Link(Of(bsp, ItemType.UARTRx), uart, 0);
                h.Link(Of(bsp, ItemType.DMACore), location, 0);
                h.Link(location, uart, 0);
                h.Link(Of(bsp, ItemType.Clock), timer, 0);

                // A hardware library gives the timer its function.
                HwLibrary library = new HwLibrary();
                HwLibraryItem item = new HwLibraryItem();
                // The library item is matched to the timer by name, and applying the library
                // copies its Cycle of 7 onto the timer.
                item.Name = timer.Name;
                item.Cycle = 7;
                FunctionType tick = new FunctionType();
                tick.refName = "tick";
                item.Functions.Add(tick);
                library.HwLibraryItems.Add(item);
                // The library file goes in the harness folder, which the harness deletes when it
                // is disposed.
                string hwl = System.IO.Path.Combine(h.Folder, "lib.hwl");
                HwLibrary.Save(library, hwl);
                HwLibraryPath path = new HwLibraryPath();
                path.Path = hwl;
                // The library path is added to the project properties and saved before the board's
                // node is selected and the library applied.
                h.Get<ProjectFilesList>("ProjectFilesList").ProjectProperties.HwLibraryList.Add(path);
                h.Click("tsb_SaveAll_Click");
                h.Select(h.Node("board.bsp"));
                h.Click("tsmiApplyHWL_Click");
                Assert.Equal(7, timer.Cycle);

                // Reopen closes the tab, so every block reference is fetched again from the new
                // page.
                bsp = h.Reopen("board.bsp");
                uart = Of(bsp, ItemType.UARTCore);
                timer = Of(bsp, ItemType.TimerCore);
                location = (LorreNo.Modules.Location.MemoryLocation)Of(bsp, ItemType.Location);
                Assert.Equal(Of(bsp, ItemType.UARTRx).Name, uart.NameGet(Structure.Receiver));
                Assert.Equal(Of(bsp, ItemType.DMACore).Name, location.NameGet(Structure.Bridge));
                Assert.True(location.mSize.Size == 64 && location.mSize.Unit == SizeLengthUnits.Megabyte);
                Assert.Equal(ParityTypes.Even, ((LorreNo.Modules.UART.UARTCore)uart).Parity);
                Assert.Equal(50, ((LorreNo.Modules.Timer.TimerPWM)Of(bsp, ItemType.TimerPWM)).OutputFrequency.Value);
                // The timer's interface is an InterfaceCore control of its own, found on the page
                // by the name the timer holds; its To side names the clock.
                InterfaceCore point = (InterfaceCore)bsp.Controls[timer.NameGet(Structure.Interface)];
                Assert.Equal(Of(bsp, ItemType.Clock).Name, point.NameGet(Structure.To));
                Assert.Equal(uart.NameGet(Structure.Interface), location.NameGet(Structure.Interface));

                // Setting the board as the project's board fills SelectedBSP with its locations
                // and with the functions of its library.
                h.Click("setAsProjectBSPFileToolStripMenuItem_Click");
                Assert.Equal(location.Text, SelectedBSP.DefinedLocations[0].Name);
                Assert.Equal("tick", SelectedBSP.DefinedFunctions[0].refName);
                // The function from the library can now be looked up as a board element.
                Assert.NotNull(h.Call("ReferenceGet", "tick", ItemType.BSPElement));
                // A new GeneralType takes the project board's first location as its default.
                Assert.Equal(location.Text, new GeneralType().Location);

                // A location added to the project board is offered once the board is saved.
                h.Drop(bsp, ItemType.Location, 10, 10);
                h.Click("tsb_SaveAll_Click");
                // The count includes the location dropped after the board was set; the converter
                // is asked with no context.
                Assert.Equal(3, new LocationInfoNameConverter().GetStandardValues(null).Count);
            });
            SelectedBSP.DefinedComponents.Clear();
        }

        [Fact]
        public void HardwareLibraryCreatorSavesTheLibraryItOpened()
        {
            FormHarness.Run(h =>
            {
                // One file holds a saved library with one item, the other plain text that is not a
                // library.
                string good = System.IO.Path.Combine(h.Folder, "good.hwl"), bad = System.IO.Path.Combine(h.Folder, "bad.hwl");
                HwLibrary library = new HwLibrary();
                library.HwLibraryItems.Add(new HwLibraryItem());
                HwLibrary.Save(library, good);
                File.WriteAllText(bad, "not a library");
                using (HwLibraryCreator creator = new HwLibraryCreator())
                {
                    // The creator's open dialog and its handlers are non-public, so the test
                    // reaches them by reflection.
                    System.Reflection.BindingFlags own = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                    // Simulates picking a file in the open dialog: the file name is set and the
                    // dialog's FileOk handler is then run.
                    System.Action<string> open = file =>
                    {
                        ((OpenFileDialog)typeof(HwLibraryCreator).GetField("ofdOpenHWL", own).GetValue(creator)).FileName = file;
                        typeof(HwLibraryCreator).GetMethod("ofdOpenHWL_FileOk", own).Invoke(creator, new object[] { creator, new System.ComponentModel.CancelEventArgs() });
                    };
                    open(good);
                    // The grid shows the loaded library, with its one item.
                    Assert.Single(((HwLibrary)((PropertyGrid)creator.Controls["pgHWL"]).SelectedObject).HwLibraryItems);

                    // A file that is no library is refused, and Save still writes the open one.
                    open(bad);
                    // The refusal shows up as a message box, which the harness closes and records;
                    // its text mentions XML.
                    Assert.Contains("XML", h.Messages[0]);
                    typeof(HwLibraryCreator).GetMethod("btnSaveHWL_Click", own).Invoke(creator, new object[] { creator, System.EventArgs.Empty });
                    // The refused file is left as it was, and Save writes the library still open,
                    // which keeps its one item.
                    Assert.Equal("not a library", File.ReadAllText(bad));
                    Assert.Single(HwLibrary.Load(good).HwLibraryItems);
                }
            });
        }

        [Fact]
        public void ProjectOperatorsFillOneToolboxCategory()
        {
            FormHarness.Run(h =>
            {
                h.NewProject();
                TabPage od = h.NewPage("ops.od");
                h.Drop(od, ItemType.OperatorDefinition, 10, 10);
                h.Drop(od, ItemType.OperatorDefinition, 10, 100);
                ((OperatorDefinition)od.Controls[0]).OpName = "ADD";
                ((OperatorDefinition)od.Controls[1]).OpName = "MUL";
                // The two operator names are set and saved before the file is made the project's
                // operator definition.
                h.Click("tsb_SaveAll_Click");

                h.Select(h.Node("ops.od"));
                h.Click("tsmiSetODFile_Click");
                // The handler runs twice, so the single-header assert below checks that a second
                // run adds no second Operators category.
                h.Click("tsmiSetODFile_Click");

                // The defined operators keep the order in which they were dropped.
                Assert.Equal(new[] { "ADD", "MUL" }, new[] { SelectedOD.DefinedOperators[0].OpName, SelectedOD.DefinedOperators[1].OpName });
                ToolStrip toolbox = h.Get<ToolStrip>("tsToolbox");
                List<string> headers = new List<string>();
                // Category headers are the bold toolbox items.
                foreach (ToolStripItem i in toolbox.Items)
                    if (i.Font.Bold)
                        headers.Add(i.Text);
                Assert.Single(headers.FindAll(t => t == "Operators"));
                // The Operators category sits at the end of the toolbox, two entries before the
                // last, which is tagged as an operator reference.
                Assert.Equal("Operators", toolbox.Items[toolbox.Items.Count - 3].Text);
                Assert.Equal(ItemType.OpRef, ((ToolboxItemTagInfo)toolbox.Items[toolbox.Items.Count - 1].Tag).type);

                // A rubber band over both operators copies them, and the copies are saved.
                h.Set("SelectionLeftTopCorner", od.PointToScreen(new System.Drawing.Point(0, 0)));
                Cursor.Position = od.PointToScreen(new System.Drawing.Point(60, 130));
                h.Call("TabPage_MouseUp", od, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                // A band drawn up and to the left copies them as well.
                h.Set("SelectionLeftTopCorner", od.PointToScreen(new System.Drawing.Point(60, 130)));
                Cursor.Position = od.PointToScreen(new System.Drawing.Point(0, 0));
                h.Call("TabPage_MouseUp", od, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                // The two originals plus two copies from each of the two bands give six blocks
                // after reopening.
                Assert.Equal(6, h.Reopen("ops.od").Controls.Count);
            });
            // SelectedOD.DefinedOperators is static, so it is cleared to keep these operators out
            // of later tests.
            SelectedOD.DefinedOperators.Clear();
        }
    }
}
