using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LorreNo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace LorreNo.Tests
{
    /// <summary>
    /// Drives the main window through its own handlers, in a project folder of its own, and
    /// answers the message boxes that the handlers show.
    /// </summary>
    public sealed class FormHarness : IDisposable
    {
        public readonly FormDesign Form = new FormDesign();
        public readonly string Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "lorreno-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Messages = new List<string>();
        private readonly Timer closer = new Timer();

        /// <summary>
        /// Runs a test body with a harness of its own on the tests' window thread.
        /// </summary>
        public static void Run(Action<FormHarness> body)
        {
            OnUiThread(delegate
            {
                using (FormHarness h = new FormHarness())
                    body(h);
            });
        }

        /// <summary>
        /// Runs a test body on one thread that keeps a message loop, where every window and
        /// block of the tests is made: Mono's X11 driver hangs when two threads make controls.
        /// </summary>
        public static void OnUiThread(Action body)
        {
            Exception failure = null;
            // Posted, not Invoke: Mono raises Load before the form knows its thread, and an Invoke
            // made then runs the body here, on the wrong thread.
            ui.EndInvoke(ui.BeginInvoke((MethodInvoker)delegate
            {
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    failure = e;
                }
            }));
            if (failure != null)
                throw new TargetInvocationException(failure);
        }

        private static readonly Form ui = StartUiThread();

        private static Form StartUiThread()
        {
            Form form = null;
            System.Threading.ManualResetEvent ready = new System.Threading.ManualResetEvent(false);
            System.Threading.Thread thread = new System.Threading.Thread(delegate ()
            {
                form = new Form();
                form.Load += delegate { ready.Set(); };
                form.ShowInTaskbar = false;
                form.Opacity = 0;
                Application.Run(form);
            });
            thread.IsBackground = true;
            thread.SetApartmentState(System.Threading.ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return form;
        }

        public FormHarness()
        {
            Directory.CreateDirectory(Folder);
            closer.Interval = 50;
            closer.Tick += delegate
            {
                foreach (Form f in new List<Form>(Application.OpenForms.Cast()))
                {
                    FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        Messages.Add((string)text.GetValue(f));
                        f.Close();
                    }
                }
            };
            closer.Start();
        }

        public T Get<T>(string field)
        {
            return (T)typeof(FormDesign).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(FormDesign).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Form, value);
        }

        public object Call(string method, params object[] args)
        {
            try
            {
                return typeof(FormDesign).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static).Invoke(Form, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public void Click(string handler)
        {
            Call(handler, Form, EventArgs.Empty);
        }

        /// <summary>
        /// Whether the control itself is set visible; the windows of the tests are never shown.
        /// </summary>
        public static bool Shown(Control c)
        {
            return (bool)typeof(Control).GetField("is_visible", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(c);
        }

        public TreeView Tree { get { return Get<TreeView>("TwSolutionExplorer"); } }
        public TabControl Pages { get { return Get<TabControl>("tcPages"); } }
        public string Log { get { return Get<RichTextBox>("rtbxDebug").Text; } }
        public string ProjectFile { get { return System.IO.Path.Combine(Folder, "demo.prj"); } }

        /// <summary>
        /// File > New > Project with demo.prj in the harness folder.
        /// </summary>
        public void NewProject()
        {
            Call("ProjectStart", System.IO.Path.Combine(Folder, "demo"), true);
            Select(Tree.Nodes[0]);
        }

        /// <summary>
        /// Selects a node as a click on it does.
        /// </summary>
        public void Select(TreeNode node)
        {
            Call("TwSolutionExplorer_NodeMouseClick", Tree, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
        }

        public TreeNode Node(string text)
        {
            foreach (TreeNode n in Tree.Nodes[0].Nodes)
                if (n.Text == text)
                    return n;
            return null;
        }

        /// <summary>
        /// Adds a new file to the project and opens it in a tab.
        /// </summary>
        public TabPage NewPage(string filename)
        {
            Select(Tree.Nodes[0]);
            Assert.True(Form.FileNew(filename));
            Select(Node(filename));
            Click("tsmiOpen_Click");
            return Pages.SelectedTab;
        }

        /// <summary>
        /// Saves all, closes the current tab and opens the file again from the tree.
        /// </summary>
        public TabPage Reopen(string filename)
        {
            Click("tsb_SaveAll_Click");
            Click("tsbCloseTabPage_Click");
            Select(Node(filename));
            Click("tsmiOpen_Click");
            return Pages.SelectedTab;
        }

        /// <summary>
        /// Drops a toolbox entry on a page at the given point of the page.
        /// </summary>
        public void Drop(TabPage page, ItemType type, int x, int y)
        {
            System.Drawing.Point p = page.PointToScreen(new System.Drawing.Point(x, y));
            DataObject data = new DataObject(new ToolboxItemTagInfo(type));
            Call("TabPage_DragDrop", page, new DragEventArgs(data, 0, p.X, p.Y, DragDropEffects.Copy, DragDropEffects.Copy));
        }

        /// <summary>
        /// The first block on the page whose name starts so, other than the page's root.
        /// </summary>
        public static BaseModule Block(TabPage page, string prefix)
        {
            foreach (Control c in page.Controls)
                if (c.Name.StartsWith(prefix) && c.Name != "ROOT1")
                    return (BaseModule)c;
            return null;
        }

        /// <summary>
        /// Makes the block the expanded one, as a Shift-click on it does.
        /// </summary>
        public void Expand(BaseModule block)
        {
            Set("expandedComponent", block);
            Call("ExpandedContents");
        }

        public void Press(Keys key)
        {
            Call("tcPages_KeyDown", Pages, new KeyEventArgs(key));
        }

        /// <summary>
        /// A click on a block that starts no drag.
        /// </summary>
        public void ClickBlock(BaseModule block)
        {
            Call("Component_MouseDown", block, new MouseEventArgs(MouseButtons.Middle, 1, 0, 0, 0));
        }

        /// <summary>
        /// Drops a block right-dragged from the page onto another, with the given key state.
        /// </summary>
        public void Link(BaseModule dragged, BaseModule target, int keyState)
        {
            Set("bmDragging", dragged);
            Call("Component_DragDrop", target, new DragEventArgs(new DataObject("dummy"), keyState, 0, 0, DragDropEffects.Link, DragDropEffects.Link));
        }

        public void Dispose()
        {
            closer.Stop();
            // Pages go first, so that no paint of a page reaches a tab control being disposed.
            Pages.TabPages.Clear();
            Application.DoEvents();
            Form.Dispose();
            try { Directory.Delete(Folder, true); } catch (IOException) { }
        }
    }

    static class FormCollectionExtensions
    {
        public static IEnumerable<Form> Cast(this FormCollection forms)
        {
            foreach (Form f in forms)
                yield return f;
        }
    }
}
