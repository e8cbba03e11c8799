using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using ZedGraph;

namespace LorreNo
{
	public partial class FormDesign : Form
	{
		#region Types and Variables
		private System.ComponentModel.IContainer components;

		#region Solution Menu Items
		private MenuStrip msMenu;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem newToolStripMenuItem;
		private ToolStripMenuItem tsmiMenuNewProject;
		private ToolStripMenuItem tsmiMenuNewFile;
		private ToolStripMenuItem tsmiNewProjectFromExistingCode;
		private ToolStripMenuItem openToolStripMenuItem;
		private ToolStripMenuItem projectSolutionToolStripMenuItem;
		private ToolStripMenuItem fileToolStripMenuItem1;
		private ToolStripMenuItem addToolStripMenuItem;
		private ToolStripMenuItem newProjectToolStripMenuItem;
		private ToolStripMenuItem existingProjectToolStripMenuItem;
		private ToolStripMenuItem closeToolStripMenuItem;
		private ToolStripMenuItem closeSolutionToolStripMenuItem;
		private ToolStripMenuItem saveToolStripMenuItem;
		private ToolStripMenuItem saveAsToolStripMenuItem;
		private ToolStripMenuItem saveAllToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripSeparator toolStripSeparator4;
		private ToolStripSeparator toolStripSeparator5;
		private ToolStripMenuItem eToolStripMenuItem;
		private ToolStripMenuItem editToolStripMenuItem;
		private ToolStripMenuItem viewToolStripMenuItem;
		private ToolStripMenuItem codeToolStripMenuItem;
		private ToolStripMenuItem designerToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem solutionExplorerToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem propertiesWindowToolStripMenuItem;
		private ToolStripMenuItem outputToolStripMenuItem;
		private ToolStripMenuItem propertiesWindowToolStripMenuItem1;
		private ToolStripMenuItem toolboxToolStripMenuItem;
		private ToolStripMenuItem findResultsToolStripMenuItem;
		private ToolStripMenuItem projectToolStripMenuItem1;
		private ToolStripMenuItem addNewItemToolStripMenuItem;
		private ToolStripMenuItem addExistingItemToolStripMenuItem;
		private ToolStripMenuItem excludeFromProjectToolStripMenuItem;
		private ToolStripMenuItem toolsToolStripMenuItem;
		private ToolStripMenuItem tsmiOptions;
		private ToolStripMenuItem windowToolStripMenuItem;
		private ToolStripMenuItem helpToolStripMenuItem;
		private ToolStripMenuItem searchToolStripMenuItem;
		private ToolStripMenuItem contentsToolStripMenuItem;
		private ToolStripMenuItem ındexToolStripMenuItem;
		private ToolStripMenuItem aboutIDEForFRHToolStripMenuItem;
		#endregion

		#region Solution Explorer Items
		private StatusStrip ssBottom;

		private System.Windows.Forms.ToolStrip tsStandardQuickLaunch;
		private ToolStripButton tsb_newFile;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripMenuItem propertiesToolStripMenuItem;
		private ToolStripButton tsb_OpenFile;
		private ToolStripButton tsb_Save;
		private ToolStripButton tsb_SaveAll;
		private ToolStripMenuItem toolStripMenuItem1;
		private ToolStripMenuItem controlDataFlowGraphToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator8;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripMenuItem fToolStripMenuItem;
		private ToolStripButton tsb_Search;
		private ToolStripComboBox tscbx_Search;
		private ToolStripSeparator toolStripSeparator10;

		private ToolStripMenuItem buildControlDataFlowGraphToolStripMenuItem;
		private Timer TmrToolbox;
		private Control control1;
		private Control control2;
		private ToolStripContainer tscArea;

		private PropertyGrid pgProperties;
		private SplitContainer scLeftRight;
		private ToolStrip tsHiddenLeft;
		private ToolStripButton tsbToolboxHidden;
		private ToolStrip tsToolbox;
		private SplitContainer scUpBottom;
		private SplitContainer scUpLeftRigth;
		private SplitContainer scSolProp;
		private TabControl tcPages;
		private TabPage tpStartPage;


		private ToolStrip tsHiddenRight;
		private ToolStripButton tsbSolutionExplorerHidden;
		private ToolStripButton tsbPropertiesHidden;
		private ToolStrip tsSolutionExplorer;
		private ToolStrip tsProperties;
		private TreeView TwSolutionExplorer;
		private ToolStrip tsBuildOuickLaunch;
		private ToolStripButton tsb_Build;
		private ToolStripButton tsb_BuildCDFG;


		private ContextMenuStrip cmsProject;
		private ToolStripMenuItem tsmiAdd;
		private ContextMenuStrip cmsProjectAdd;
		private ToolStripMenuItem tsmiNewItem;
		private ToolStripMenuItem tsmiExistingItem;
		private ToolStripMenuItem tsmiNewFolder;
		private ContextMenuStrip cmsFileStandard;
		private ToolStripMenuItem tsmiOpen;
		private ToolStripSeparator toolStripSeparator11;
		private ToolStripMenuItem tsmiExludeFromProject;
		private ToolStripSeparator toolStripSeparator12;
		private ToolStripMenuItem tsmiCut;
		private ToolStripMenuItem tsmiCopy;
		private ToolStripMenuItem tsmiDelete;
		private ToolStripMenuItem tsmiRename;
		private ContextMenuStrip cmsBSP;
		private ToolStripMenuItem toolStripMenuItem2;
		private ToolStripSeparator toolStripSeparator13;
		private ToolStripMenuItem toolStripMenuItem3;
		private ToolStripSeparator toolStripSeparator14;
		private ToolStripMenuItem toolStripMenuItem4;
		private ToolStripMenuItem toolStripMenuItem5;
		private ToolStripMenuItem toolStripMenuItem6;
		private ToolStripMenuItem toolStripMenuItem7;
		private ToolStripMenuItem setAsProjectBSPFileToolStripMenuItem;
		private ContextMenuStrip cmsDirectory;
		private ToolStripMenuItem toolStripMenuItem8;
		private ToolStripSeparator toolStripSeparator15;
		private ToolStripMenuItem toolStripMenuItem9;
		private ToolStripSeparator toolStripSeparator16;
		private ToolStripMenuItem toolStripMenuItem10;
		private ToolStripMenuItem toolStripMenuItem11;
		private ToolStripMenuItem toolStripMenuItem12;
		private ToolStripMenuItem toolStripMenuItem13;
		private ContextMenuStrip cmsProperties;
		private ToolStripMenuItem tsmiProportiesOpen;
		private ContextMenuStrip cmsReferences;
		private ToolStripMenuItem tsmiReferencesAdd;
		private ToolStripMenuItem buildToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator21;
		private ToolStripMenuItem addReferenceToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator22;
		private ToolStripMenuItem renameToolStripMenuItem;
		private SaveFileDialog sfdProject;
		private ToolStrip tsManageTabpages;
		private ToolStripButton tsbCloseTabPage;
		private OpenFileDialog ofdProject;
		private ProjectFilesList ProjectFilesList = new ProjectFilesList();
		private string selectedDirectory = string.Empty;
		private ContextMenuStrip cmsOD;
		private ToolStripMenuItem toolStripMenuItem14;
		private ToolStripSeparator toolStripSeparator17;
		private ToolStripMenuItem toolStripMenuItem15;
		private ToolStripSeparator toolStripSeparator18;
		private ToolStripMenuItem toolStripMenuItem16;
		private ToolStripMenuItem toolStripMenuItem17;
		private ToolStripMenuItem toolStripMenuItem18;
		private ToolStripMenuItem toolStripMenuItem19;
		private ToolStripMenuItem tsmiSetODFile;
		private ToolStripButton tsbGoToUpperComponent;
		private ToolStripStatusLabel tsslExpandedModule;
		private ToolStripStatusLabel tsslCurrentOp;
		private OpenFileDialog ofdAddExistingFile;
		private OpenFileDialog ofdOpenAFile;
		private ImageList iLImages3;
		private SelectedBSP ProjectBSP = new SelectedBSP();
		private Options ToolOptions = new Options();
		private ContextMenuStrip cmsLorreno;
		private ToolStripMenuItem tsmiCreateCDFG;


		private BaseModule bmDragging = new BaseModule();
		private KeyEventArgs LastPressedKey = new KeyEventArgs(System.Windows.Forms.Keys.None);
		private ToolStripButton tsbResourceScheduler;
		private ToolStripButton tsbReferenceTable;
		private ToolStripButton tsbExecResult;
		private Point SelectionLeftTopCorner = new Point();
		private ToolStrip tsHiddenBottom;
		private ToolStripButton tsbEditorHidden;
		private SplitContainer scBottom;
		private RichTextBox rtbxEditor;
		private ToolStrip tsLog;
		private RichTextBox rtbxDebug;
		private ToolStrip tsEditor;
		private StatusStrip statusStrip1;
		private ToolStripStatusLabel tsslEditorStatus;
		private ToolStripButton tsbLogHidden;
		private GraphicsPath gp = new GraphicsPath();
		private ToolStripMenuItem resourceSchedulerToolStripMenuItem;
		private ToolStripMenuItem resourceReferencesDFGStyleToolStripMenuItem;

		private List<PointPair> seperatorLines = new List<PointPair>();

		private HelpProvider hpDesign;
		private ToolStripMenuItem possibleExecutionTimesAndPathsToolStripMenuItem;
		private ToolStripMenuItem tsmiHWLCreator;
		private ToolStripMenuItem tsmiApplyHWL;  
		#endregion
		
		#endregion

		#region RH(+) IDE Functions

		public FormDesign()
		{
			InitializeComponent();
			this.WindowState = FormWindowState.Maximized;

			this.expandedComponent = this.rootComponent;

			HiddenLeft();
			Toolbox();

			HiddenRight();
			SolutionExplorer();
			PropertiesWindow();

			EditorWindow();
			LogWindow();

			ToolOptions = Options.Load();

			hpDesign.HelpNamespace = Application.StartupPath + "//RH(+) IDE Help.html";
			hpDesign.SetHelpNavigator(this, HelpNavigator.Find);
		}

		#region ÜSTBÖLÜM VE ALTBÖLÜM

		public void HiddenBottom()
		{
			for (int i = 0; i < this.tsHiddenBottom.Items.Count; i++)
			{
				this.tsHiddenBottom.Items[i].BackColor = System.Drawing.SystemColors.InactiveCaption;
			}
		}

		private void tsbLogHidden_MouseHover(object sender, EventArgs e)
		{
			if (!this.scUpBottom.Panel2Collapsed)
			{
				//Log Visibled
				this.scBottom.Panel1Collapsed = false;
				this.scBottom.Panel1.Focus();
			}
			else
			{
				this.scUpBottom.Panel2Collapsed = false;

				this.scBottom.Panel2Collapsed = true;

				//Log Visibled
				this.scBottom.Panel1Collapsed = false;
				this.scBottom.Panel1.Focus();
			}

		}

		private void tsbEditorHidden_MouseHover(object sender, EventArgs e)
		{
			if (!this.scUpBottom.Panel2Collapsed)
			{
				//Editor Visibled
				this.scBottom.Panel2Collapsed = false;
				this.scBottom.Panel2.Focus();
			}
			else
			{
				this.scUpBottom.Panel2Collapsed = false;

				this.scBottom.Panel1Collapsed = true;

				//Editor Visibled
				this.scBottom.Panel2Collapsed = false;
				this.scBottom.Panel2.Focus();
			}
		}

		#region EDITOR WINDOW and BUTTONS

		private void EditorWindowHeader(string text)
		{
			ToolStripButton upper = new ToolStripButton(text);
			upper.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			upper.Dock = System.Windows.Forms.DockStyle.Fill;
			upper.BackColor = System.Drawing.SystemColors.InactiveCaption;
			upper.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
			upper.Click += new System.EventHandler(this.tsbEditorHeader_Click);
			this.tsEditor.Items.Add(upper);
		}

		private void tsbEditorHeader_Click(object sender, EventArgs e)
		{
			if (this.scBottom.Panel1Collapsed == true)
			{
				this.scUpBottom.Panel2Collapsed = true;

			}
			else
			{
				this.scBottom.Panel2Collapsed = true;
			}
		}

		private void EditorWindow()
		{
			this.tsEditor.LayoutStyle = ToolStripLayoutStyle.Table;
			this.tsEditor.GripStyle = ToolStripGripStyle.Hidden;
			this.tsEditor.ShowItemToolTips = false;

			EditorWindowHeader("Editor Window");
		}

		#endregion

		#region LOG WINDOW and BUTTONS

		private void LogHeader(string text)
		{
			ToolStripButton upper = new ToolStripButton(text);
			upper.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			upper.Dock = System.Windows.Forms.DockStyle.Fill;
			upper.BackColor = System.Drawing.SystemColors.InactiveCaption;
			upper.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
			upper.Click += new System.EventHandler(this.tsbLogHeader_Click);
			this.tsLog.Items.Add(upper);
		}

		private void tsbLogHeader_Click(object sender, EventArgs e)
		{
			if (this.scBottom.Panel2Collapsed == true)
			{
				this.scUpBottom.Panel2Collapsed = true;

			}
			else
			{
				this.scBottom.Panel1Collapsed = true;
			}
		}

		private void LogWindow()
		{
			this.tsLog.LayoutStyle = ToolStripLayoutStyle.Table;
			this.tsLog.GripStyle = ToolStripGripStyle.Hidden;
			this.tsLog.ShowItemToolTips = false;
			LogHeader("Log Window");
		}

		#endregion

		#endregion

		#region ÜSTSAÐBÖLÜM VE ÜSTSOLBÖLÜM

		public void HiddenRight()
		{
			for (int i = 0; i < this.tsHiddenRight.Items.Count; i++)
			{
				this.tsHiddenRight.Items[i].BackColor = System.Drawing.SystemColors.InactiveCaption;
			}
		}

		private void tsbSolutionExplorerHidden_MouseHover(object sender, EventArgs e)
		{
			if (!this.scLeftRight.Panel2Collapsed)
			{
				this.scSolProp.Panel1Collapsed = false;
				this.scSolProp.Panel1.Focus();
			}
			else
			{
				this.scLeftRight.Panel2Collapsed = false;

				this.scSolProp.Panel1Collapsed = false;
				this.scSolProp.Panel2Collapsed = true;

				//Solution Explorer focus
				this.scSolProp.Panel1.Focus();
			}
		}

		private void tsbPropertiesHidden_MouseHover(object sender, EventArgs e)
		{
			if (!this.scLeftRight.Panel2Collapsed)
			{
				this.scSolProp.Panel2Collapsed = false;

				//Properties window focus
				this.scSolProp.Panel2.Focus();
			}
			else
			{
				this.scLeftRight.Panel2Collapsed = false;

				this.scSolProp.Panel2Collapsed = false;
				this.scSolProp.Panel1Collapsed = true;

				//Properties window focus
				this.scSolProp.Panel2.Focus();
			}
		}

		#region PROPERTIES WINDOWS and BUTTONS

		private void PropertiesWindowHeader(string text)
		{
			ToolStripButton upper = new ToolStripButton(text);
			upper.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			upper.Dock = System.Windows.Forms.DockStyle.Fill;
			upper.BackColor = System.Drawing.SystemColors.InactiveCaption;
			upper.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
			upper.Click += new System.EventHandler(this.tsbPWHeader_Click);
			this.tsProperties.Items.Add(upper);
		}

		private void tsbPWHeader_Click(object sender, EventArgs e)
		{
			if (this.scSolProp.Panel1Collapsed == true)
			{
				this.scLeftRight.Panel2Collapsed = true;

			}
			else
			{
				this.scSolProp.Panel2Collapsed = true;
			}
		}

		private void PropertiesWindow()
		{
			this.tsProperties.LayoutStyle = ToolStripLayoutStyle.Table;
			this.tsProperties.GripStyle = ToolStripGripStyle.Hidden;
			this.tsProperties.ShowItemToolTips = false;

			PropertiesWindowHeader("Properties");
		}

		#endregion

		#region SOLUTION EXPLORER WINDOW and BUTTONS

		private void SolutionExplorerHeader(string text)
		{
			ToolStripButton upper = new ToolStripButton(text);
			upper.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			upper.Dock = System.Windows.Forms.DockStyle.Fill;
			upper.BackColor = System.Drawing.SystemColors.InactiveCaption;
			upper.Font = new System.Drawing.Font(this.Font, FontStyle.Bold);
			upper.Click += new System.EventHandler(this.tsbSEHeader_Click);
			this.tsSolutionExplorer.Items.Add(upper);
		}

		private void tsbSEHeader_Click(object sender, EventArgs e)
		{
			if (this.scSolProp.Panel2Collapsed == true)
			{
				this.scLeftRight.Panel2Collapsed = true;

			}
			else
			{
				this.scSolProp.Panel1Collapsed = true;
			}
		}

		private void SolutionExplorer()
		{
			this.tsSolutionExplorer.LayoutStyle = ToolStripLayoutStyle.Table;
			this.tsSolutionExplorer.GripStyle = ToolStripGripStyle.Hidden;
			this.tsSolutionExplorer.ShowItemToolTips = false;

			SolutionExplorerHeader("Solution Explorer");
		}

		private void SolutionExplorerLoad(string prjName, bool IsNewProject)
		{
			ProjectFileAdd(prjName, IsNewProject);

			if (IsNewProject)
			{
				FileListNew();
			}
			else
			{
				FileListLoad();
			}
		}

		private void FileListLoad()
		{
			if (ProjectFilesList.TextStorage.FirstChildText != null)
			{
				AddNode(ProjectFilesList.TextStorage.FirstChildText, TwSolutionExplorer.Nodes[0].Nodes);
			}
		}

		private void AddNode(TreeNodeText tnt, TreeNodeCollection nodes)
		{
			nodes.Add(PrepareNode(tnt.NodeText));

			nodes[nodes.Count - 1].Name = nodes[nodes.Count - 1].FullPath.Replace("\\", "");

			if (tnt.FirstChildText != null)
			{
				AddNode(tnt.FirstChildText, nodes[nodes.Count - 1].Nodes);
			}

			if (tnt.NextText != null)
			{
				AddNode(tnt.NextText, nodes);
			}
		}

		public void ProjectFileAdd(string prjName, bool IsNewProject)
		{
			string new_str = prjName.Remove(prjName.LastIndexOf("."), 1);
			string project_name = prjName.Substring(0, prjName.LastIndexOf("."));

			TreeNode project = TwSolutionExplorer.Nodes.Add(new_str, project_name);
			project.Tag = new SolutionExplorerNodeTagInfo(SolutionExplorerNodeType.prj);
			project.ContextMenuStrip = cmsProject;
			project.ImageKey = "Project.ico";
			project.SelectedImageKey = "Project.ico";

			if (IsNewProject)
			{
				Directory.CreateDirectory(diProject.FullName + "\\" + project_name);

				FileStream fs = File.Create(diProject.FullName + "\\" + prjName);
				fs.Close();
			}
		}

		public void FileListNew()
		{
			TwSolutionExplorer.SelectedNode = TwSolutionExplorer.Nodes[0];
			SelectedNodePhysicalFile();
		}

		/// <summary>
		/// Generate a node that have a text-name and a Tag include information about type of node.
		/// </summary>
		/// <param name="filename"></param>
		/// <returns></returns>
		private TreeNode PrepareNode(string filename)
		{
			SolutionExplorerNodeType type;
			string _type;

			if (filename.Contains("."))
			{
				_type = filename.Substring(filename.LastIndexOf(".") + 1);
				type = (SolutionExplorerNodeType)Enum.Parse(typeof(SolutionExplorerNodeType), _type);
			}
			else
			{
				type = SolutionExplorerNodeType.Directory;
			}

			TreeNode _tn = new TreeNode(filename);
			_tn.Tag = new SolutionExplorerNodeTagInfo(type);

			switch (type)
			{
				case SolutionExplorerNodeType.bsp:
					_tn.ContextMenuStrip = cmsBSP;
					_tn.ImageKey = "BSP.ico";
					_tn.SelectedImageKey = "BSP.ico";
					break;

				case SolutionExplorerNodeType.cdfg:
					_tn.ContextMenuStrip = cmsFileStandard;
					_tn.ImageKey = "CDFG.ico";
					_tn.SelectedImageKey = "CDFG.ico";
					break;

				case SolutionExplorerNodeType.od:
					_tn.ContextMenuStrip = cmsOD;
					_tn.ImageKey = "OD.ico";
					_tn.SelectedImageKey = "OD.ico";
					break;

				case SolutionExplorerNodeType.lorreno:
					_tn.ContextMenuStrip = cmsFileStandard;
					_tn.ImageKey = "LorreNo.ico";
					_tn.SelectedImageKey = "LorreNo.ico";
					break;

				case SolutionExplorerNodeType.Directory:
					_tn.ContextMenuStrip = cmsDirectory;
					_tn.ImageIndex = 1;
					_tn.SelectedImageIndex = 1;
					break;
			}

			_tn.Text = FilenameLegal(_tn.Text);

			return _tn;
		}

		private bool FileExistingAdd(string filepath)
		{
			string existingFilename = filepath.Substring(filepath.LastIndexOf("\\") + 1);

			if (existingFilename.Contains("."))
			{
				if (!TwSolutionExplorer.SelectedNode.Nodes.ContainsKey((TwSolutionExplorer.SelectedNode.FullPath + "\\" + existingFilename).Replace("\\", "")))
				{
					TreeNode node = PrepareNode(existingFilename);

					try
					{
						File.Copy(filepath, diSelected.FullName + "\\" + node.Text, true);

						TwSolutionExplorer.SelectedNode.Nodes.Add(node);
						TwSolutionExplorer.SelectedNode.LastNode.Name = (TwSolutionExplorer.SelectedNode.FullPath + "\\" + existingFilename).Replace("\\", "");
					}
					catch (Exception ex)
					{
						MessageBox.Show(ex.Message, @"Error");
					}
				}
				else
				{
					MessageBox.Show(@"This filename has been owned by another file.", @"Filename Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
			}

			return false;
		}

		public bool FileNew(string filename)
		{
			if (TwSolutionExplorer.SelectedNode.Nodes.ContainsKey((TwSolutionExplorer.SelectedNode.FullPath + "\\" + filename).Replace("\\", "")))
			{
				MessageBox.Show(@"This filename has been owned by another file.", @"Filename Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				return false;
			}
			else
			{
				TreeNode node = PrepareNode(filename);
				TwSolutionExplorer.SelectedNode.Nodes.Add(node);
				TwSolutionExplorer.SelectedNode.LastNode.Name = (TwSolutionExplorer.SelectedNode.FullPath + "\\" + filename).Replace("\\", "");

				XmlDocument xDocument;

				switch (((SolutionExplorerNodeTagInfo)node.Tag).type)
				{
					//New Node is Directory
					case SolutionExplorerNodeType.Directory:
						Directory.CreateDirectory(diSelected.FullName + "\\" + node.Text);

						TwSolutionExplorer.SelectedNode = node;
						SelectedNodePhysicalFile();
						TwSolutionExplorer.SelectedNode.BeginEdit();
						break;

					//New Node is BSP
					case SolutionExplorerNodeType.bsp: 
						xDocument = new XmlDocument();
						xDocument.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><ArrayOfComponenttype xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />");
						xDocument.Save(diSelected.FullName + "\\" + node.Text);

						TwSolutionExplorer.SelectedNode = node.Parent;
						break;

					//New Node is OD or LorreNo file, saved as an empty xml
					case SolutionExplorerNodeType.od:
					case SolutionExplorerNodeType.lorreno:
						xDocument = new XmlDocument();
						xDocument.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\"?><ArrayOfComponenttype xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" />");
						xDocument.Save(diSelected.FullName + "\\" + node.Text);

						break;

					default:
						FileStream fs = File.Create(diSelected.FullName + "\\" + node.Text);
						fs.Close();
						break;
				}

				ProjectFilesList.Save(ProjectFilesList, TwSolutionExplorer);
			}

			return true;
		}

		private void TwSolutionExplorer_AfterCollapse(object sender, TreeViewEventArgs e)
		{
			if (e.Node != null && e.Node.Tag != null)
			{
				switch (((SolutionExplorerNodeTagInfo)e.Node.Tag).type)
				{
					case SolutionExplorerNodeType.Directory:
						e.Node.ImageKey = "FolderClose.bmp";
						e.Node.SelectedImageKey = "FolderClose.bmp";
						break;
				}
			}
		}

		private void TwSolutionExplorer_AfterExpand(object sender, TreeViewEventArgs e)
		{
			if (e.Node != null && e.Node.Tag != null)
			{
				switch (((SolutionExplorerNodeTagInfo)e.Node.Tag).type)
				{
					case SolutionExplorerNodeType.Directory:
						e.Node.ImageKey = "FolderOpen.bmp";
						e.Node.SelectedImageKey = "FolderOpen.bmp";
						break;
				}
			}
		}

		public string FilenameLegal(string newFilename)
		{
			newFilename = newFilename.Replace("\\", "");
			newFilename = newFilename.Replace("/", "");
			newFilename = newFilename.Replace(":", "");
			newFilename = newFilename.Replace("*", "");
			newFilename = newFilename.Replace("?", "");
			newFilename = newFilename.Replace("\"", "");
			newFilename = newFilename.Replace("<", "");
			newFilename = newFilename.Replace(">", "");
			newFilename = newFilename.Replace("|", "");

			return newFilename;
		}

		private DirectoryInfo diProject = null;
		private DirectoryInfo diSelected = null;
		private FileInfo fiSelected = null;

		#endregion

		#endregion

		#region Component and CİTMOP Declerations

		private LorreNo.DesignLanguage.Function.RootModule rootComponent;

		private BaseModule expandedComponent;

		#endregion

		#region Variables

		private bool IsSelectionStarted = false;

		#endregion

		#endregion
	}
}
