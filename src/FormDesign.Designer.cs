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
		private ToolStripMenuItem exitToolStripMenuItem;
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
		private ToolStripMenuItem indexToolStripMenuItem;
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

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.msMenu = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiMenuNewProject = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.projectSolutionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiOptions = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiHWLCreator = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tscArea = new System.Windows.Forms.ToolStripContainer();
			this.tsStandardQuickLaunch = new System.Windows.Forms.ToolStrip();
			this.tsb_newFile = new System.Windows.Forms.ToolStripButton();
			this.tsb_OpenFile = new System.Windows.Forms.ToolStripButton();
			this.tsb_Save = new System.Windows.Forms.ToolStripButton();
			this.tsb_SaveAll = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.tscbx_Search = new System.Windows.Forms.ToolStripComboBox();
			this.tsb_Search = new System.Windows.Forms.ToolStripButton();
			this.tsBuildOuickLaunch = new System.Windows.Forms.ToolStrip();
			this.tsb_Build = new System.Windows.Forms.ToolStripButton();
			this.tsb_BuildCDFG = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbResourceScheduler = new System.Windows.Forms.ToolStripButton();
			this.tsbReferenceTable = new System.Windows.Forms.ToolStripButton();
			this.tsbExecResult = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbGoToUpperComponent = new System.Windows.Forms.ToolStripButton();
			this.tsManageTabpages = new System.Windows.Forms.ToolStrip();
			this.tsbCloseTabPage = new System.Windows.Forms.ToolStripButton();
			this.tsHiddenLeft = new System.Windows.Forms.ToolStrip();
			this.tsbToolboxHidden = new System.Windows.Forms.ToolStripButton();
			this.tsHiddenRight = new System.Windows.Forms.ToolStrip();
			this.tsbSolutionExplorerHidden = new System.Windows.Forms.ToolStripButton();
			this.tsbPropertiesHidden = new System.Windows.Forms.ToolStripButton();
			this.tsHiddenBottom = new System.Windows.Forms.ToolStrip();
			this.tsbLogHidden = new System.Windows.Forms.ToolStripButton();
			this.tsbEditorHidden = new System.Windows.Forms.ToolStripButton();
			this.ssBottom = new System.Windows.Forms.StatusStrip();
			this.tsslExpandedModule = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsslCurrentOp = new System.Windows.Forms.ToolStripStatusLabel();
			this.scUpBottom = new System.Windows.Forms.SplitContainer();
			this.scLeftRight = new System.Windows.Forms.SplitContainer();
			this.scUpLeftRigth = new System.Windows.Forms.SplitContainer();
			this.tsToolbox = new System.Windows.Forms.ToolStrip();
			this.tcPages = new System.Windows.Forms.TabControl();
			this.tpStartPage = new System.Windows.Forms.TabPage();
			this.scSolProp = new System.Windows.Forms.SplitContainer();
			this.TwSolutionExplorer = new System.Windows.Forms.TreeView();
			this.iLImages3 = new System.Windows.Forms.ImageList(this.components);
			this.tsSolutionExplorer = new System.Windows.Forms.ToolStrip();
			this.pgProperties = new System.Windows.Forms.PropertyGrid();
			this.tsProperties = new System.Windows.Forms.ToolStrip();
			this.scBottom = new System.Windows.Forms.SplitContainer();
			this.rtbxDebug = new System.Windows.Forms.RichTextBox();
			this.tsLog = new System.Windows.Forms.ToolStrip();
			this.rtbxEditor = new System.Windows.Forms.RichTextBox();
			this.tsEditor = new System.Windows.Forms.ToolStrip();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.tsslEditorStatus = new System.Windows.Forms.ToolStripStatusLabel();
			this.cmsProject = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsProjectAdd = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiNewItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiExistingItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiNewFolder = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsFileStandard = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiExludeFromProject = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
			this.tsmiCut = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiCopy = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiRename = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsBSP = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
			this.setAsProjectBSPFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiApplyHWL = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsOD = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem19 = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiSetODFile = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsDirectory = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsProperties = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiProportiesOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.cmsReferences = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.tsmiReferencesAdd = new System.Windows.Forms.ToolStripMenuItem();
			this.sfdProject = new System.Windows.Forms.SaveFileDialog();
			this.ofdProject = new System.Windows.Forms.OpenFileDialog();
			this.ofdAddExistingFile = new System.Windows.Forms.OpenFileDialog();
			this.ofdOpenAFile = new System.Windows.Forms.OpenFileDialog();
			this.TmrToolbox = new System.Windows.Forms.Timer(this.components);
			this.hpDesign = new System.Windows.Forms.HelpProvider();
			this.SuspendLayout();
			// 
			// msMenu
			// 
			this.msMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.toolsToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.msMenu.Name = "msMenu";
			this.msMenu.Text = "msMenu";
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.newToolStripMenuItem,
			this.openToolStripMenuItem,
			this.toolStripSeparator2,
			this.saveToolStripMenuItem,
			this.saveAllToolStripMenuItem,
			this.toolStripSeparator3,
			this.exitToolStripMenuItem});
			this.fileToolStripMenuItem.Text = "&File";
			this.newToolStripMenuItem.DropDownItems.Add(this.tsmiMenuNewProject);
			this.newToolStripMenuItem.Text = "&New";
			this.tsmiMenuNewProject.Text = "&Project...";
			this.tsmiMenuNewProject.Click += new System.EventHandler(this.tsmiMenuNewProject_Click);
			this.openToolStripMenuItem.DropDownItems.Add(this.projectSolutionToolStripMenuItem);
			this.openToolStripMenuItem.Text = "&Open";
			this.projectSolutionToolStripMenuItem.Text = "Project/Solution...";
			this.projectSolutionToolStripMenuItem.Click += new System.EventHandler(this.projectSolutionToolStripMenuItem_Click);
			this.saveToolStripMenuItem.Text = "&Save";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.tsb_Save_Click);
			this.saveAllToolStripMenuItem.Text = "Save A&ll";
			this.saveAllToolStripMenuItem.Click += new System.EventHandler(this.tsb_SaveAll_Click);
			this.exitToolStripMenuItem.Text = "E&xit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiOptions,
			this.tsmiHWLCreator});
			this.toolsToolStripMenuItem.Text = "&Tools";
			this.tsmiOptions.Text = "&Options";
			this.tsmiOptions.Click += new System.EventHandler(this.optionsToolStripMenuItem_Click);
			this.tsmiHWLCreator.Text = "&Hardware Library Creator";
			this.tsmiHWLCreator.Click += new System.EventHandler(this.tsmiHWLCreator_Click);
			this.helpToolStripMenuItem.DropDownItems.Add(this.contentsToolStripMenuItem);
			this.helpToolStripMenuItem.Text = "&Help";
			this.contentsToolStripMenuItem.Text = "&Contents";
			this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
			// 
			// tsStandardQuickLaunch
			// 
			this.tsStandardQuickLaunch.Dock = System.Windows.Forms.DockStyle.None;
			this.tsStandardQuickLaunch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsb_newFile,
			this.tsb_OpenFile,
			this.tsb_Save,
			this.tsb_SaveAll,
			this.toolStripSeparator7,
			this.tscbx_Search,
			this.tsb_Search});
			this.tsStandardQuickLaunch.Location = new System.Drawing.Point(3, 0);
			this.tsStandardQuickLaunch.Name = "tsStandardQuickLaunch";
			this.tsb_newFile.Text = "New File";
			this.tsb_newFile.Click += new System.EventHandler(this.tsb_newFile_Click);
			this.tsb_OpenFile.Text = "Open";
			this.tsb_OpenFile.Click += new System.EventHandler(this.tsb_OpenFile_Click);
			this.tsb_Save.Text = "Save";
			this.tsb_Save.Click += new System.EventHandler(this.tsb_Save_Click);
			this.tsb_SaveAll.Text = "Save All";
			this.tsb_SaveAll.Click += new System.EventHandler(this.tsb_SaveAll_Click);
			this.tscbx_Search.Name = "tscbx_Search";
			this.tsb_Search.Text = "Search";
			this.tsb_Search.Click += new System.EventHandler(this.tsb_Search_Click);
			// 
			// tsBuildOuickLaunch
			// 
			this.tsBuildOuickLaunch.Dock = System.Windows.Forms.DockStyle.None;
			this.tsBuildOuickLaunch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsb_Build,
			this.tsb_BuildCDFG,
			this.toolStripSeparator8,
			this.tsbResourceScheduler,
			this.tsbReferenceTable,
			this.tsbExecResult,
			this.toolStripSeparator9,
			this.tsbGoToUpperComponent});
			this.tsBuildOuickLaunch.Location = new System.Drawing.Point(3, 25);
			this.tsBuildOuickLaunch.Name = "tsBuildOuickLaunch";
			this.tsb_Build.Text = "Build";
			this.tsb_Build.Click += new System.EventHandler(this.tsb_Build_Click);
			this.tsb_BuildCDFG.Text = "Build CDFG";
			this.tsb_BuildCDFG.Click += new System.EventHandler(this.tsb_BuildCDFG_Click);
			this.tsbResourceScheduler.Text = "Resource Scheduler";
			this.tsbResourceScheduler.Click += new System.EventHandler(this.tsbResourceScheduler_Click);
			this.tsbReferenceTable.Text = "Reference Table";
			this.tsbReferenceTable.Click += new System.EventHandler(this.tsbReferenceTable_Click);
			this.tsbExecResult.Text = "Exec Result";
			this.tsbExecResult.Click += new System.EventHandler(this.tsbExecResult_Click);
			this.tsbGoToUpperComponent.Text = "Go to Upper Component";
			this.tsbGoToUpperComponent.Click += new System.EventHandler(this.tsbGoToUpperComponent_Click);
			// 
			// tsManageTabpages
			// 
			this.tsManageTabpages.Dock = System.Windows.Forms.DockStyle.None;
			this.tsManageTabpages.Items.Add(this.tsbCloseTabPage);
			this.tsManageTabpages.Location = new System.Drawing.Point(3, 50);
			this.tsManageTabpages.Name = "tsManageTabpages";
			this.tsbCloseTabPage.Text = "Close Tab";
			this.tsbCloseTabPage.Click += new System.EventHandler(this.tsbCloseTabPage_Click);
			// 
			// tsHiddenLeft, tsHiddenRight, tsHiddenBottom
			// 
			this.tsHiddenLeft.Dock = System.Windows.Forms.DockStyle.None;
			this.tsHiddenLeft.Items.Add(this.tsbToolboxHidden);
			this.tsHiddenLeft.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.tsHiddenLeft.Name = "tsHiddenLeft";
			this.tsbToolboxHidden.Text = "Toolbox";
			this.tsbToolboxHidden.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
			this.tsbToolboxHidden.MouseHover += new System.EventHandler(this.tsbToolboxHidden_MouseHover);
			this.tsHiddenRight.Dock = System.Windows.Forms.DockStyle.None;
			this.tsHiddenRight.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbSolutionExplorerHidden,
			this.tsbPropertiesHidden});
			this.tsHiddenRight.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.tsHiddenRight.Name = "tsHiddenRight";
			this.tsbSolutionExplorerHidden.Text = "Solution Explorer";
			this.tsbSolutionExplorerHidden.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
			this.tsbSolutionExplorerHidden.MouseHover += new System.EventHandler(this.tsbSolutionExplorerHidden_MouseHover);
			this.tsbPropertiesHidden.Text = "Properties";
			this.tsbPropertiesHidden.TextDirection = System.Windows.Forms.ToolStripTextDirection.Vertical90;
			this.tsbPropertiesHidden.MouseHover += new System.EventHandler(this.tsbPropertiesHidden_MouseHover);
			this.tsHiddenBottom.Dock = System.Windows.Forms.DockStyle.None;
			this.tsHiddenBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsbLogHidden,
			this.tsbEditorHidden});
			this.tsHiddenBottom.Name = "tsHiddenBottom";
			this.tsbLogHidden.Text = "Log Window";
			this.tsbLogHidden.MouseHover += new System.EventHandler(this.tsbLogHidden_MouseHover);
			this.tsbEditorHidden.Text = "Editor Window";
			this.tsbEditorHidden.MouseHover += new System.EventHandler(this.tsbEditorHidden_MouseHover);
			// 
			// ssBottom
			// 
			this.ssBottom.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsslExpandedModule,
			this.tsslCurrentOp});
			this.ssBottom.Name = "ssBottom";
			this.tsslExpandedModule.Spring = true;
			this.tsslExpandedModule.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.tsslCurrentOp.Spring = true;
			this.tsslCurrentOp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// tscArea
			// 
			this.tscArea.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tscArea.Name = "tscArea";
			this.tscArea.TopToolStripPanel.Controls.Add(this.tsManageTabpages);
			this.tscArea.TopToolStripPanel.Controls.Add(this.tsBuildOuickLaunch);
			this.tscArea.TopToolStripPanel.Controls.Add(this.tsStandardQuickLaunch);
			this.tscArea.LeftToolStripPanel.Controls.Add(this.tsHiddenLeft);
			this.tscArea.LeftToolStripPanel.MouseHover += new System.EventHandler(this.tscArea_LeftToolStripPanel_MouseHover);
			this.tscArea.RightToolStripPanel.Controls.Add(this.tsHiddenRight);
			this.tscArea.BottomToolStripPanel.Controls.Add(this.tsHiddenBottom);
			this.tscArea.ContentPanel.Controls.Add(this.scUpBottom);
			// 
			// scUpBottom: the work area over the log and editor panes
			// 
			this.scUpBottom.Name = "scUpBottom";
			this.scUpBottom.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.scUpBottom.Panel1.Controls.Add(this.scLeftRight);
			this.scUpBottom.Panel2.Controls.Add(this.scBottom);
			this.scUpBottom.Size = new System.Drawing.Size(1000, 700);
			this.scUpBottom.SplitterDistance = 500;
			this.scUpBottom.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.scUpBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// scLeftRight: the work area beside the solution explorer and properties
			// 
			this.scLeftRight.Name = "scLeftRight";
			this.scLeftRight.Panel1.Controls.Add(this.scUpLeftRigth);
			this.scLeftRight.Panel2.Controls.Add(this.scSolProp);
			this.scLeftRight.Size = new System.Drawing.Size(1000, 500);
			this.scLeftRight.SplitterDistance = 740;
			this.scLeftRight.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.scLeftRight.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// scUpLeftRigth: the toolbox beside the pages
			// 
			this.scUpLeftRigth.Name = "scUpLeftRigth";
			this.scUpLeftRigth.Panel1.Controls.Add(this.tsToolbox);
			this.scUpLeftRigth.Panel1.Leave += new System.EventHandler(this.splitContainer4_Panel1_Leave);
			this.scUpLeftRigth.Panel2.Controls.Add(this.tcPages);
			this.scUpLeftRigth.Size = new System.Drawing.Size(740, 500);
			this.scUpLeftRigth.SplitterDistance = 170;
			this.scUpLeftRigth.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.scUpLeftRigth.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tsToolbox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tsToolbox.Name = "tsToolbox";
			this.tsToolbox.MouseHover += new System.EventHandler(this.tsToolbox_MouseHover);
			// 
			// tcPages
			// 
			this.tcPages.Controls.Add(this.tpStartPage);
			this.tcPages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tcPages.Name = "tcPages";
			this.tcPages.ShowToolTips = true;
			this.tcPages.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tcPages_KeyDown);
			this.tcPages.MouseHover += new System.EventHandler(this.tcPages_MouseHover);
			this.tpStartPage.Name = "tpStartPage";
			this.tpStartPage.Text = "Start Page";
			this.tpStartPage.BackColor = System.Drawing.SystemColors.GradientActiveCaption;
			// 
			// scSolProp: the solution explorer over the properties
			// 
			this.scSolProp.Name = "scSolProp";
			this.scSolProp.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.scSolProp.Panel1.Controls.Add(this.TwSolutionExplorer);
			this.scSolProp.Panel1.Controls.Add(this.tsSolutionExplorer);
			this.scSolProp.Panel2.Controls.Add(this.pgProperties);
			this.scSolProp.Panel2.Controls.Add(this.tsProperties);
			this.scSolProp.Size = new System.Drawing.Size(256, 500);
			this.scSolProp.SplitterDistance = 200;
			this.scSolProp.Dock = System.Windows.Forms.DockStyle.Fill;
			// 
			// iLImages3: blank placeholder images under the keys that the tree uses
			// 
			this.iLImages3.TransparentColor = System.Drawing.Color.Transparent;
			this.iLImages3.Images.Add("Project.ico", new System.Drawing.Bitmap(16, 16));
			this.iLImages3.Images.Add("FolderClose.bmp", new System.Drawing.Bitmap(16, 16));
			this.iLImages3.Images.Add("FolderOpen.bmp", new System.Drawing.Bitmap(16, 16));
			this.iLImages3.Images.Add("BSP.ico", new System.Drawing.Bitmap(16, 16));
			this.iLImages3.Images.Add("OD.ico", new System.Drawing.Bitmap(16, 16));
			this.iLImages3.Images.Add("LorreNo.ico", new System.Drawing.Bitmap(16, 16));
			this.iLImages3.Images.Add("CDFG.ico", new System.Drawing.Bitmap(16, 16));
			// 
			// TwSolutionExplorer
			// 
			this.TwSolutionExplorer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TwSolutionExplorer.ImageList = this.iLImages3;
			this.TwSolutionExplorer.LabelEdit = true;
			this.TwSolutionExplorer.Name = "TwSolutionExplorer";
			this.TwSolutionExplorer.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TwSolutionExplorer_BeforeLabelEdit);
			this.TwSolutionExplorer.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TwSolutionExplorer_AfterLabelEdit);
			this.TwSolutionExplorer.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.TwSolutionExplorer_AfterCollapse);
			this.TwSolutionExplorer.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.TwSolutionExplorer_AfterExpand);
			this.TwSolutionExplorer.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TwSolutionExplorer_NodeMouseClick);
			this.TwSolutionExplorer.NodeMouseDoubleClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TwSolutionExplorer_NodeMouseDoubleClick);
			this.tsSolutionExplorer.Dock = System.Windows.Forms.DockStyle.Top;
			this.tsSolutionExplorer.Name = "tsSolutionExplorer";
			// 
			// pgProperties
			// 
			this.pgProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pgProperties.Name = "pgProperties";
			this.pgProperties.Click += new System.EventHandler(this.pgProperties_Click);
			this.pgProperties.MouseClick += new System.Windows.Forms.MouseEventHandler(this.pgProperties_MouseClick);
			this.pgProperties.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgProperties_PropertyValueChanged);
			this.tsProperties.Dock = System.Windows.Forms.DockStyle.Top;
			this.tsProperties.Name = "tsProperties";
			// 
			// scBottom: the log beside the editor
			// 
			this.scBottom.Name = "scBottom";
			this.scBottom.Panel1.Controls.Add(this.rtbxDebug);
			this.scBottom.Panel1.Controls.Add(this.tsLog);
			this.scBottom.Panel2.Controls.Add(this.rtbxEditor);
			this.scBottom.Panel2.Controls.Add(this.tsEditor);
			this.scBottom.Panel2.Controls.Add(this.statusStrip1);
			this.scBottom.Size = new System.Drawing.Size(1000, 196);
			this.scBottom.SplitterDistance = 400;
			this.scBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbxDebug.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbxDebug.Name = "rtbxDebug";
			this.tsLog.Dock = System.Windows.Forms.DockStyle.Top;
			this.tsLog.Name = "tsLog";
			this.rtbxEditor.Dock = System.Windows.Forms.DockStyle.Fill;
			this.rtbxEditor.Font = new System.Drawing.Font("Courier New", 10F);
			this.rtbxEditor.Name = "rtbxEditor";
			this.rtbxEditor.Protected += new System.EventHandler(this.rtbxEditor_Protected);
			this.rtbxEditor.TextChanged += new System.EventHandler(this.rtbxEditor_TextChanged);
			this.tsEditor.Dock = System.Windows.Forms.DockStyle.Top;
			this.tsEditor.Name = "tsEditor";
			this.statusStrip1.Items.Add(this.tsslEditorStatus);
			this.statusStrip1.Name = "statusStrip1";
			// 
			// cmsProject
			// 
			this.cmsProject.Items.Add(this.tsmiAdd);
			this.cmsProject.Name = "cmsProject";
			this.tsmiAdd.DropDown = this.cmsProjectAdd;
			this.tsmiAdd.Text = "Add";
			this.cmsProjectAdd.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiNewItem,
			this.tsmiExistingItem,
			this.tsmiNewFolder});
			this.cmsProjectAdd.Name = "cmsProjectAdd";
			// The menus close before the item's dialog opens; under Mono they stay open otherwise.
			this.cmsProjectAdd.ItemClicked += delegate { this.cmsProject.Close(); this.cmsDirectory.Close(); };
			this.cmsProjectAdd.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmsProjectAdd_ItemClicked);
			this.tsmiNewItem.Text = "New Item...";
			this.tsmiExistingItem.Text = "Existing Item...";
			this.tsmiNewFolder.Text = "New Folder";
			this.tsmiNewFolder.Click += new System.EventHandler(this.tsmiNewFolder_Click);
			// 
			// cmsFileStandard
			// 
			this.cmsFileStandard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.tsmiOpen,
			this.toolStripSeparator11,
			this.tsmiExludeFromProject,
			this.toolStripSeparator12,
			this.tsmiCut,
			this.tsmiCopy,
			this.tsmiDelete,
			this.tsmiRename});
			this.cmsFileStandard.Name = "cmsFileStandard";
			this.tsmiOpen.Text = "Open";
			this.tsmiOpen.Click += new System.EventHandler(this.tsmiOpen_Click);
			this.tsmiExludeFromProject.Text = "Exclude From Project";
			this.tsmiExludeFromProject.Click += new System.EventHandler(this.tsmiExludeFromProject_Click);
			this.tsmiCut.Text = "Cut";
			this.tsmiCut.Click += new System.EventHandler(this.tsmiCut_Click);
			this.tsmiCopy.Text = "Copy";
			this.tsmiCopy.Click += new System.EventHandler(this.tsmiCopy_Click);
			this.tsmiDelete.Text = "Delete";
			this.tsmiDelete.Click += new System.EventHandler(this.tsmiDelete_Click);
			this.tsmiRename.Text = "Rename";
			this.tsmiRename.Click += new System.EventHandler(this.tsmiRename_Click);
			// 
			// cmsBSP
			// 
			this.cmsBSP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem2,
			this.toolStripSeparator13,
			this.toolStripMenuItem3,
			this.toolStripSeparator14,
			this.toolStripMenuItem4,
			this.toolStripMenuItem5,
			this.toolStripMenuItem6,
			this.toolStripMenuItem7,
			this.setAsProjectBSPFileToolStripMenuItem,
			this.tsmiApplyHWL});
			this.cmsBSP.Name = "cmsBSP";
			this.toolStripMenuItem2.Text = "Open";
			this.toolStripMenuItem2.Click += new System.EventHandler(this.tsmiOpen_Click);
			this.toolStripMenuItem3.Text = "Exclude From Project";
			this.toolStripMenuItem3.Click += new System.EventHandler(this.tsmiExludeFromProject_Click);
			this.toolStripMenuItem4.Text = "Cut";
			this.toolStripMenuItem4.Click += new System.EventHandler(this.tsmiCut_Click);
			this.toolStripMenuItem5.Text = "Copy";
			this.toolStripMenuItem5.Click += new System.EventHandler(this.tsmiCopy_Click);
			this.toolStripMenuItem6.Text = "Delete";
			this.toolStripMenuItem6.Click += new System.EventHandler(this.tsmiDelete_Click);
			this.toolStripMenuItem7.Text = "Rename";
			this.toolStripMenuItem7.Click += new System.EventHandler(this.tsmiRename_Click);
			this.setAsProjectBSPFileToolStripMenuItem.Text = "Set as Project BSP File";
			this.setAsProjectBSPFileToolStripMenuItem.Click += new System.EventHandler(this.setAsProjectBSPFileToolStripMenuItem_Click);
			this.tsmiApplyHWL.Text = "Apply HWLs";
			this.tsmiApplyHWL.Click += new System.EventHandler(this.tsmiApplyHWL_Click);
			// 
			// cmsOD
			// 
			this.cmsOD.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem14,
			this.toolStripSeparator17,
			this.toolStripMenuItem15,
			this.toolStripSeparator18,
			this.toolStripMenuItem16,
			this.toolStripMenuItem17,
			this.toolStripMenuItem18,
			this.toolStripMenuItem19,
			this.tsmiSetODFile});
			this.cmsOD.Name = "cmsOD";
			this.toolStripMenuItem14.Text = "Open";
			this.toolStripMenuItem14.Click += new System.EventHandler(this.tsmiOpen_Click);
			this.toolStripMenuItem15.Text = "Exclude From Project";
			this.toolStripMenuItem15.Click += new System.EventHandler(this.tsmiExludeFromProject_Click);
			this.toolStripMenuItem16.Text = "Cut";
			this.toolStripMenuItem16.Click += new System.EventHandler(this.tsmiCut_Click);
			this.toolStripMenuItem17.Text = "Copy";
			this.toolStripMenuItem17.Click += new System.EventHandler(this.tsmiCopy_Click);
			this.toolStripMenuItem18.Text = "Delete";
			this.toolStripMenuItem18.Click += new System.EventHandler(this.tsmiDelete_Click);
			this.toolStripMenuItem19.Text = "Rename";
			this.toolStripMenuItem19.Click += new System.EventHandler(this.tsmiRename_Click);
			this.tsmiSetODFile.Text = "Set as Project OD File";
			this.tsmiSetODFile.Click += new System.EventHandler(this.tsmiSetODFile_Click);
			// 
			// cmsDirectory
			// 
			this.cmsDirectory.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.toolStripMenuItem8,
			this.toolStripSeparator15,
			this.toolStripMenuItem10,
			this.toolStripMenuItem11,
			this.toolStripMenuItem12,
			this.toolStripMenuItem13});
			this.cmsDirectory.Name = "cmsDirectory";
			this.toolStripMenuItem8.Text = "Add";
			// Both Add items share cmsProjectAdd: the menu that opens takes it, so that a click in it
			// closes that menu.
			this.cmsDirectory.Opening += delegate { this.toolStripMenuItem8.DropDown = this.cmsProjectAdd; };
			this.cmsProject.Opening += delegate { this.tsmiAdd.DropDown = this.cmsProjectAdd; };
			this.toolStripMenuItem10.Text = "Cut";
			this.toolStripMenuItem10.Click += new System.EventHandler(this.tsmiCut_Click);
			this.toolStripMenuItem11.Text = "Copy";
			this.toolStripMenuItem11.Click += new System.EventHandler(this.tsmiCopy_Click);
			this.toolStripMenuItem12.Text = "Delete";
			this.toolStripMenuItem12.Click += new System.EventHandler(this.tsmiDelete_Click);
			this.toolStripMenuItem13.Text = "Rename";
			this.toolStripMenuItem13.Click += new System.EventHandler(this.tsmiRename_Click);
			// 
			// cmsProperties, cmsReferences
			// 
			this.cmsProperties.Items.Add(this.tsmiProportiesOpen);
			this.cmsProperties.Name = "cmsProperties";
			this.tsmiProportiesOpen.Text = "Open";
			this.tsmiProportiesOpen.Click += new System.EventHandler(this.tsmiProportiesOpen_Click);
			this.cmsReferences.Items.Add(this.tsmiReferencesAdd);
			this.cmsReferences.Name = "cmsReferences";
			this.tsmiReferencesAdd.Text = "Add Reference...";
			this.tsmiReferencesAdd.Click += new System.EventHandler(this.tsmiReferencesAdd_Click);
			// 
			// dialogs
			// 
			this.sfdProject.Filter = "LorreNo IDE Project Files (*.prj)|*.prj";
			this.sfdProject.FileOk += new System.ComponentModel.CancelEventHandler(this.sfdProject_FileOk);
			this.ofdProject.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdProject_FileOk);
			this.ofdAddExistingFile.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdAddExistingFile_FileOk);
			this.ofdOpenAFile.FileOk += new System.ComponentModel.CancelEventHandler(this.ofdOpenAFile_FileOk);
			this.TmrToolbox.Tick += new System.EventHandler(this.TmrToolbox_Tick);
			// 
			// FormDesign
			// 
			this.ClientSize = new System.Drawing.Size(1000, 760);
			this.Controls.Add(this.tscArea);
			this.Controls.Add(this.ssBottom);
			this.Controls.Add(this.msMenu);
			this.MainMenuStrip = this.msMenu;
			this.Name = "FormDesign";
			this.Text = "RH(+) IDE";
			this.Icon = global::LorreNo.Properties.Resources.ToolboxWindow;
			this.Load += new System.EventHandler(this.FormDesign_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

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

		#region Upper and Lower Parts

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

		#region Upper Right and Upper Left Parts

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
			string projectKey = prjName.Remove(prjName.LastIndexOf("."), 1);
			string project_name = prjName.Substring(0, prjName.LastIndexOf("."));

			TreeNode project = TwSolutionExplorer.Nodes.Add(projectKey, project_name);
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
			string extension;

			if (filename.Contains("."))
			{
				extension = filename.Substring(filename.LastIndexOf(".") + 1);
				type = (SolutionExplorerNodeType)Enum.Parse(typeof(SolutionExplorerNodeType), extension);
			}
			else
			{
				type = SolutionExplorerNodeType.Directory;
			}

			TreeNode node = new TreeNode(filename);
			node.Tag = new SolutionExplorerNodeTagInfo(type);

			switch (type)
			{
				case SolutionExplorerNodeType.bsp:
					node.ContextMenuStrip = cmsBSP;
					node.ImageKey = "BSP.ico";
					node.SelectedImageKey = "BSP.ico";
					break;

				case SolutionExplorerNodeType.cdfg:
					node.ContextMenuStrip = cmsFileStandard;
					node.ImageKey = "CDFG.ico";
					node.SelectedImageKey = "CDFG.ico";
					break;

				case SolutionExplorerNodeType.od:
					node.ContextMenuStrip = cmsOD;
					node.ImageKey = "OD.ico";
					node.SelectedImageKey = "OD.ico";
					break;

				case SolutionExplorerNodeType.lorreno:
					node.ContextMenuStrip = cmsFileStandard;
					node.ImageKey = "LorreNo.ico";
					node.SelectedImageKey = "LorreNo.ico";
					break;

				case SolutionExplorerNodeType.Directory:
					node.ContextMenuStrip = cmsDirectory;
					node.ImageIndex = 1;
					node.SelectedImageIndex = 1;
					break;
			}

			node.Text = FilenameLegal(node.Text);

			return node;
		}

		private bool FileExistingAdd(string filepath)
		{
			string existingFilename = filepath.Substring(filepath.LastIndexOfAny(new char[] { '\\', '/' }) + 1);

			if (existingFilename.Contains("."))
			{
				if (!TwSolutionExplorer.SelectedNode.Nodes.ContainsKey((TwSolutionExplorer.SelectedNode.FullPath + "\\" + existingFilename).Replace("\\", "")))
				{
					try
					{
						// An extension that names no file type throws here and is shown below.
						TreeNode node = PrepareNode(existingFilename);
						File.Copy(filepath, diSelected.FullName + "\\" + node.Text, true);

						TwSolutionExplorer.SelectedNode.Nodes.Add(node);
						TwSolutionExplorer.SelectedNode.LastNode.Name = (TwSolutionExplorer.SelectedNode.FullPath + "\\" + existingFilename).Replace("\\", "");
						ProjectFilesList.Save(ProjectFilesList, TwSolutionExplorer);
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
