/*
 * Drives the project editor form end to end through a FormHarness, whose Messages list holds the
 * texts of messages the form shows and whose Click, Call and Get reach the form's private
 * handlers, methods and fields by name. Most tests first create a project named demo in the
 * harness folder. They then create, add, rename, delete or exclude items, or open, save and close
 * tabs, and check the tree, the files on disk and the project file text after each step. The
 * options test writes to Options.opt in the startup folder and puts its old text back afterwards.
 */
using System.IO;
using System.Windows.Forms;
using LorreNo;
using Xunit;

namespace LorreNo.Tests
{
    public class ProjectTests
    {
        [Fact]
        public void NewProjectNewItemsAndFolderAreMadeAndTheTreeComesBackOnOpen()
        {
            FormHarness.Run(h =>
            {
                h.NewProject();
                Assert.True(File.Exists(h.ProjectFile));
                Assert.Equal("demo", h.Tree.Nodes[0].Text);

                // FileNew returns true when it creates the item, so three items of different types
                // end up as children of the project node.
                Assert.True(h.Form.FileNew("board.bsp"));
                Assert.True(h.Form.FileNew("ops.od"));
                Assert.True(h.Form.FileNew("main.lorreno"));
                // A new .bsp file is not left empty: it gets serialized component-type content,
                // recognised here by its root element name.
                Assert.Contains("ArrayOfComponenttype", File.ReadAllText(System.IO.Path.Combine(h.Folder, "demo", "board.bsp")));
                Assert.True(File.Exists(System.IO.Path.Combine(h.Folder, "demo", "main.lorreno")));

                // A taken name is refused and adds no node.
                Assert.False(h.Form.FileNew("board.bsp"));
                // No message has been shown before this point, so the refusal is the first entry.
                Assert.Equal("This filename has been owned by another file.", h.Messages[0]);
                // The count is still three, so the refused name added no node.
                Assert.Equal(3, h.Tree.Nodes[0].Nodes.Count);

                h.Select(h.Tree.Nodes[0]);
                h.Click("tsmiNewFolder_Click");
                Assert.True(Directory.Exists(System.IO.Path.Combine(h.Folder, "demo", "NewFolder")));
                string extra = System.IO.Path.Combine(h.Folder, "extra.od");
                File.WriteAllText(extra, "");
                h.Select(h.Tree.Nodes[0]);
                // Adding an existing .od file from outside the project folder gives the project a
                // node for it.
                h.Call("FileExistingAdd", extra);
                // A file of no project type is refused with a message.
                string notes = System.IO.Path.Combine(h.Folder, "notes.txt");
                File.WriteAllText(notes, "");
                h.Select(h.Tree.Nodes[0]);
                h.Call("FileExistingAdd", notes);
                // Only two messages in all: the duplicate name and the refused notes.txt.
                Assert.Equal(2, h.Messages.Count);
                // Five children: three new items, NewFolder and extra.od; notes.txt added nothing.
                Assert.Equal(5, h.Tree.Nodes[0].Nodes.Count);

                // A second harness, disposed by the using block, opens the saved project file, so
                // its tree comes only from what was written to disk.
                FormHarness reopened = new FormHarness();
                using (reopened)
                {
                    reopened.Call("ProjectStart", h.ProjectFile, false);
                    TreeNode root = reopened.Tree.Nodes[0];
                    Assert.Equal("demo", root.Text);
                    // Children come back in the order they were added, with the folder between the
                    // files.
                    Assert.Equal(new[] { "board.bsp", "ops.od", "main.lorreno", "NewFolder", "extra.od" },
                        new[] { root.Nodes[0].Text, root.Nodes[1].Text, root.Nodes[2].Text, root.Nodes[3].Text, root.Nodes[4].Text });
                    // A node's Name joins the project name and the file name: "demo" + "board.bsp"
                    // gives "demoboard.bsp".
                    Assert.Equal("demoboard.bsp", root.Nodes[0].Name);
                }

                reopenedRefusesAFileThatIsNotAProject(h);
            });
        }

        static void reopenedRefusesAFileThatIsNotAProject(FormHarness h)
        {
            // A .bsp file passed as the project file is refused, which adds the message checked
            // next.
            h.Call("ProjectStart", System.IO.Path.Combine(h.Folder, "demo", "board.bsp"), false);
            Assert.Contains("This is not a project file...", h.Messages);
        }

        [Fact]
        public void AddNewItemDialogRefusesANameWithoutExtension()
        {
            FormHarness.Run(h =>
            {
                h.NewProject();
                // The dialog is built without being shown, with its Owner set to the harness form;
                // its private text box and click handler are reached by reflection.
                FormAddNewItem dialog = new FormAddNewItem();
                dialog.Owner = h.Form;
                System.Reflection.BindingFlags flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
                ((TextBox)typeof(FormAddNewItem).GetField("tbxNewItemName", flags).GetValue(dialog)).Text = "board";
                typeof(FormAddNewItem).GetMethod("BtnAdd_Click", flags).Invoke(dialog, new object[] { dialog, System.EventArgs.Empty });
                Assert.Equal("There is no extension", h.Messages[0]);
                // The name without an extension adds no node.
                Assert.Empty(h.Tree.Nodes[0].Nodes);
            });
        }

        [Fact]
        public void RenameMovesFilesAndFoldersAndRefusesBadNames()
        {
            FormHarness.Run(h =>
            {
                h.NewProject();
                h.Form.FileNew("b.bsp");
                // The page for a.bsp is opened before the rename so the later save can show it
                // follows the new name.
                TabPage page = h.NewPage("a.bsp");
                string demo = System.IO.Path.Combine(h.Folder, "demo");

                h.Select(h.Node("a.bsp"));
                // Three refusals: no extension, a changed extension, and a name b.bsp already
                // uses; each adds one message, checked together below.
                Assert.False(h.Form.FilenameEdit("c"));
                Assert.False(h.Form.FilenameEdit("c.od"));
                Assert.False(h.Form.FilenameEdit("b.bsp"));
                Assert.Equal(new[] { "There is no extension", "Extension is not changable", "This filename has been owned by another file." }, h.Messages.ToArray());
                Assert.True(File.Exists(System.IO.Path.Combine(demo, "a.bsp")));

                Assert.True(h.Form.FilenameEdit("c.bsp"));
                Assert.False(File.Exists(System.IO.Path.Combine(demo, "a.bsp")));
                Assert.True(File.Exists(System.IO.Path.Combine(demo, "c.bsp")));
                // The rename is written into the project file text at once.
                Assert.Contains("c.bsp", File.ReadAllText(h.ProjectFile));
                Assert.DoesNotContain("a.bsp", File.ReadAllText(h.ProjectFile));
                // The open page is saved under its new name.
                h.Drop(page, ItemType.Clock, 30, 40);
                h.Click("tsb_SaveAll_Click");
                Assert.Contains("<Type>Clock</Type>", File.ReadAllText(System.IO.Path.Combine(demo, "c.bsp")));
                Assert.False(File.Exists(System.IO.Path.Combine(demo, "a.bsp")));

                h.Select(h.Tree.Nodes[0]);
                h.Click("tsmiNewFolder_Click");
                TreeNode folder = h.Node("NewFolder");
                h.Form.FileNew("x.od");
                // Opened as a double click does: selecting a node in a closed folder hangs Mono's
                // tree in a window that is never shown.
                h.Call("OpenODFile", folder.Nodes[0].Name, System.IO.Path.Combine(demo, "NewFolder", "x.od"));
                // The page that OpenODFile opened is the selected tab, kept for the save after the
                // renames.
                TabPage x = h.Pages.SelectedTab;
                h.Select(folder);
                // A folder takes a name with no extension; renaming NewFolder moves its directory
                // to Boards.
                Assert.True(h.Form.FilenameEdit("Boards"));
                Assert.True(Directory.Exists(System.IO.Path.Combine(demo, "Boards")));
                Assert.Contains("Boards", File.ReadAllText(h.ProjectFile));
                // A file under the renamed folder, or the renamed project, keeps its name taken and
                // is saved at its new place.
                h.Select(folder);
                Assert.False(h.Form.FileNew("x.od"));
                h.Select(h.Tree.Nodes[0]);
                // Renaming the root node moves the project directory from demo to demo2, the path
                // checked after the save.
                Assert.True(h.Form.FilenameEdit("demo2"));
                h.Drop(x, ItemType.OperatorDefinition, 30, 40);
                h.Click("tsb_SaveAll_Click");
                Assert.Contains("<Type>OperatorDefinition</Type>", File.ReadAllText(System.IO.Path.Combine(h.Folder, "demo2", "Boards", "x.od")));
            });
        }

        [Fact]
        public void DeleteRemovesTheFileAndExcludeKeepsItBothSaveTheProject()
        {
            FormHarness.Run(h =>
            {
                h.NewProject();
                h.Form.FileNew("a.bsp");
                h.Form.FileNew("b.od");
                string demo = System.IO.Path.Combine(h.Folder, "demo");

                h.Select(h.Node("a.bsp"));
                // Delete removes the node and the file on disk.
                h.Click("tsmiDelete_Click");
                h.Select(h.Node("b.od"));
                // Exclude removes only the node and its entry in the project file; the file stays.
                h.Click("tsmiExludeFromProject_Click");

                // Both nodes are gone from the tree.
                Assert.Empty(h.Tree.Nodes[0].Nodes);
                Assert.False(File.Exists(System.IO.Path.Combine(demo, "a.bsp")));
                Assert.True(File.Exists(System.IO.Path.Combine(demo, "b.od")));
                string prj = File.ReadAllText(h.ProjectFile);
                Assert.DoesNotContain("a.bsp", prj);
                Assert.DoesNotContain("b.od", prj);
            });
        }

        [Fact]
        public void OpenSaveAndCloseATab()
        {
            FormHarness.Run(h =>
            {
                h.NewProject();
                TabPage page = h.NewPage("board.bsp");
                Assert.Equal("board.bsp", page.Text);
                // This count is the baseline for the Open click and for the close at the end.
                int tabs = h.Pages.TabCount;
                h.Click("tsmiOpen_Click");
                Assert.Equal(tabs, h.Pages.TabCount);

                h.Drop(page, ItemType.Clock, 30, 40);
                // A trailing asterisk marks the page as changed and not yet saved.
                Assert.Equal("board.bsp*", page.Text);
                // Cancel at the save prompt keeps the project and its unsaved page open.
                h.Get<SaveFileDialog>("sfdProject").FileName = System.IO.Path.Combine(h.Folder, "other.prj");
                // Raising FileOk directly with another .prj path brings up the save prompt; the
                // checks after it show the project and page stay as they were.
                h.Call("sfdProject_FileOk", h.Form, new System.ComponentModel.CancelEventArgs());
                Assert.Equal("Do you want to save current project?", h.Messages[0]);
                Assert.Same(page, h.Pages.SelectedTab);
                Assert.Equal("demo", h.Tree.Nodes[0].Text);
                h.Click("tsb_SaveAll_Click");
                // After SaveAll the asterisk is gone.
                Assert.Equal("board.bsp", page.Text);
                Assert.Contains("<Type>Clock</Type>", File.ReadAllText(System.IO.Path.Combine(h.Folder, "demo", "board.bsp")));

                h.Click("tsbCloseTabPage_Click");
                // Closing takes away one tab.
                Assert.Equal(tabs - 1, h.Pages.TabCount);
            });
        }

        [Fact]
        public void OptionsEditedInTheGridAreSaved()
        {
            // Options.opt is a real file in the startup folder, so its text is kept here and
            // written back in the finally block even when an assert fails.
            string file = System.IO.Path.Combine(Application.StartupPath, "Options.opt");
            string before = File.ReadAllText(file);
            try
            {
                FormHarness.Run(h =>
                {
                    h.Click("optionsToolStripMenuItem_Click");
                    PropertyGrid grid = h.Get<PropertyGrid>("pgProperties");
                    ((Options)grid.SelectedObject).EditorTextHighlighting = true;
                    h.Call("pgProperties_PropertyValueChanged", grid, null);
                    // Options.Load reads the file back, so this checks that the handler wrote the
                    // change to disk.
                    Assert.True(Options.Load().EditorTextHighlighting);
                });
            }
            finally
            {
                File.WriteAllText(file, before);
            }
        }
    }
}
