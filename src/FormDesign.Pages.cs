/*
 * Handles the design tab pages of the form: drawing arrows between blocks, rubber-band selection,
 * drops from the toolbox and between modules, the status-bar path of the expanded block, and
 * loading and saving pages as XML arrays of ModuleType. The ending of a tab's Name ("lorreno",
 * "od" or "bsp") selects the behaviour for that page. The handlers share form state:
 * expandedComponent, rootComponent, bmDragging, LastPressedKey, the selection corner and flag,
 * SelectedBSP and SelectedOD. A trailing "*" on a tab's Text marks unsaved changes, and the close
 * button reads that mark.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using System.Xml.Serialization;


using LorreNo;
using LorreNo.Modules;

using LorreNo.DesignLanguage.Conditional;
using LorreNo.DesignLanguage.Function;

namespace LorreNo {
	/// <summary>
	/// The design pages: their mouse and key handlers, the loading and saving of each file type,
	/// and the blocks dropped on them.
	/// </summary>
	public partial class FormDesign : Form {
		////////////////////////////////////////////////
		//Event Handler on Design Tabpages
		private void TabPage_Paint(object sender, System.Windows.Forms.PaintEventArgs e) {
			// Arrows are drawn only on "lorreno" pages. Each block gets a white arrow from its
			// top-right corner to the top-left corner of the block named by its ExpandedListFirst
			// link, and only when that block is visible. A fresh pen is created and disposed for
			// each arrow.
			if(tcPages.SelectedTab.Name.EndsWith("lorreno")) {
				// The loop casts every control to BaseModule, so a "lorreno" page may hold only
				// modules.
				foreach(BaseModule btn in tcPages.SelectedTab.Controls) {
					string nextComponentName = btn.NameGet(Structure.ExpandedListFirst);
					if(nextComponentName != String.Empty) {
						// The link holds a control name, and the name is used as a key into the
						// page's Controls.
						BaseModule cNext = (BaseModule)tcPages.SelectedTab.Controls[nextComponentName];
						if(cNext.Visible) {
							Pen p = new Pen(Color.White);
							p.StartCap = LineCap.NoAnchor;
							p.EndCap = LineCap.ArrowAnchor;
							e.Graphics.DrawLine(p, new Point(btn.Right, btn.Bounds.Y), new Point(cNext.Bounds.X, cNext.Bounds.Y));
							p.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// Focusing the page on hover lets key presses reach the handlers without a click. Going up
		/// a level only makes sense on "lorreno" pages, so the button is enabled there and greyed
		/// out elsewhere.
		/// </summary>
		private void TabPage_MouseHover(object sender, System.EventArgs e) {
			((TabPage)sender).Focus();
			if(tcPages.SelectedTab.Name.EndsWith("lorreno")) {
				tsbGoToUpperComponent.Enabled = true;
				tsbGoToUpperComponent.BackColor = System.Drawing.SystemColors.Control;
			} else {
				tsbGoToUpperComponent.Enabled = false;
				tsbGoToUpperComponent.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
			}
		}

		private void tcPages_MouseHover(object sender, System.EventArgs e) {
			tcPages.Focus();
			tcPages.SelectedTab.Focus();
		}

		/// <summary>
		/// The stored event is read later by Component_DragDrop, where Keys.F picks the Following
		/// link. For a combination such as Ctrl+F, which has no single enum name, GetName gives
		/// null, and the message then shows only the trailing text.
		/// </summary>
		private void tcPages_KeyDown(object sender, KeyEventArgs e) {
			LastPressedKey = e;
			tsslCurrentOp.Text = Enum.GetName(typeof(System.Windows.Forms.Keys), e.KeyData) + " is being pressed now...";
		}

		/// <summary>
		/// Control.MousePosition and SelectionLeftTopCorner are in screen coordinates, so the
		/// rectangle is converted to page coordinates before filling. The fill goes straight onto a
		/// CreateGraphics surface, not through Paint, so the Refresh in MouseUp erases it. Example:
		/// start (300,200) and cursor (250,260) give LTRB 250,200,300,260, a 50 by 60 box.
		/// </summary>
		private void TabPage_MouseMove(object sender, MouseEventArgs e) {
			if(e.Button == System.Windows.Forms.MouseButtons.Left && IsSelectionStarted) {
				TabPage tabpage = (TabPage)sender;
				Graphics g = tabpage.CreateGraphics();
				// A drag up or to the left gives a negative size, so the corners are ordered first.
				Rectangle selection = tabpage.RectangleToClient(Rectangle.FromLTRB(
					Math.Min(SelectionLeftTopCorner.X, MousePosition.X), Math.Min(SelectionLeftTopCorner.Y, MousePosition.Y),
					Math.Max(SelectionLeftTopCorner.X, MousePosition.X), Math.Max(SelectionLeftTopCorner.Y, MousePosition.Y)));
				g.FillRectangle(Brushes.Gainsboro, selection);
				g.Dispose();
			}
		}

		/// <summary>
		/// The corner is kept in screen coordinates, which both MouseMove and MouseUp expect.
		/// </summary>
		private void TabPage_MouseDown(object sender, MouseEventArgs e) {
			IsSelectionStarted = true;
			SelectionLeftTopCorner = new Point(MousePosition.X, MousePosition.Y);
		}

		private void TabPage_MouseUp(object sender, MouseEventArgs e) {
			IsSelectionStarted = false;
			// This rectangle stays in screen coordinates because each module's rectangle is also
			// converted to screen coordinates before the intersection test.
			Rectangle selection = Rectangle.FromLTRB(
				Math.Min(SelectionLeftTopCorner.X, MousePosition.X), Math.Min(SelectionLeftTopCorner.Y, MousePosition.Y),
				Math.Max(SelectionLeftTopCorner.X, MousePosition.X), Math.Max(SelectionLeftTopCorner.Y, MousePosition.Y));
			foreach(BaseModule targetModule in ((TabPage)sender).Controls) {
				Rectangle targetComponent = targetModule.RectangleToScreen(targetModule.ClientRectangle);
				if(targetComponent.IntersectsWith(selection)) {
					// A module is copied by writing its ModuleType to tempClone.xml in the working
					// directory and reading it back. The result is a separate object tree and does
					// not share the original's instances.
					ModuleType copiedType = targetModule.Serialize();
					XmlSerializer serializerToFile = new XmlSerializer(typeof(ModuleType));
					TextWriter writerToFile = new StreamWriter("tempClone.xml");
					serializerToFile.Serialize(writerToFile, copiedType);
					writerToFile.Close();

					XmlSerializer deserializerFromFile = new XmlSerializer(typeof(ModuleType));
					TextReader readerFromFile = new StreamReader("tempClone.xml");
					copiedType = (ModuleType)deserializerFromFile.Deserialize(readerFromFile);
					readerFromFile.Close();

					// A copy becomes a new control only on "od" pages. On other pages the round
					// trip still runs, but its result is dropped.
					if(tcPages.SelectedTab.Name.EndsWith("od")) {
						OperatorDefinition oper = (OperatorDefinition)ModuleType.DeSerialize(copiedType);
						oper.UpdateUniqueData(oper);
						ComponentEventsSet(oper);
                        // The copy is shifted 200 pixels right so that it does not sit exactly on
                        // top of the original.
                        oper.SetBounds(oper.Bounds.X + 200, oper.Bounds.Y, oper.Bounds.Width, oper.Bounds.Height);
						((TabPage)sender).Controls.Add(oper);
						if(!tcPages.SelectedTab.Text.EndsWith("*"))
							tcPages.SelectedTab.Text += "*";
					}
				}
			}
			((TabPage)sender).Refresh();
		}

		private void TabPage_Enter(object sender, EventArgs e) {
			// On "lorreno" pages the Tag holds the expanded module. The status text is the tab
			// text plus the chain of block names, found by climbing BlockOwner links until a
			// module with an empty owner is reached. Example: B is owned by A, and A is owned by a
			// module with no owner. The loop inserts "/B", then "/A", giving "Tab/A/B".
			if(tcPages.SelectedTab.Name.EndsWith("lorreno")) {
				if(tcPages.SelectedTab.Tag != null) {
					expandedComponent = (BaseModule)tcPages.SelectedTab.Tag;
					if(expandedComponent.Name.EndsWith("ROOT1")) {
						tsslExpandedModule.Text = tcPages.SelectedTab.Text;
					} else {
						string expandedComponentPath = string.Empty;
						BaseModule module = expandedComponent;
						while(module.NameGet(Structure.BlockOwner) != string.Empty) {
							expandedComponentPath = expandedComponentPath.Insert(0, "/" + module.Text);
							module = (BaseModule)tcPages.SelectedTab.Controls[module.NameGet(Structure.BlockOwner)];
						}
						tsslExpandedModule.Text = tcPages.SelectedTab.Text + expandedComponentPath;
					}
				}
			} else {
				tsslExpandedModule.Text = tcPages.SelectedTab.Text;
			}
		}

		////////////////////////////////////////////////
		//File Processing for every file type
		private void ProjectFileSerialize(string tabPageName, string filepath) {
			// Every control on the page is cast to BaseModule and turned into a ModuleType, kept
			// in control order. The array is written as XML and replaces any existing file.
			ModuleType[] modulesStored = new ModuleType[tcPages.TabPages[tabPageName].Controls.Count];
			for(int i = 0; i < tcPages.TabPages[tabPageName].Controls.Count; ++i) {
				modulesStored.SetValue(((BaseModule)tcPages.TabPages[tabPageName].Controls[i]).Serialize(), i);
			}
			XmlSerializer serializerToFile = new XmlSerializer(typeof(ModuleType[]));
			TextWriter writerToFile = new StreamWriter(filepath);
			serializerToFile.Serialize(writerToFile, modulesStored);
			writerToFile.Close();
		}

		/// <summary>
		/// The file must hold an XML ModuleType array as written by ProjectFileSerialize. The using
		/// block closes the reader even when deserialising throws.
		/// </summary>
		private ModuleType[] ProjectFileDeserialize(string tabPageName, string filepath) {
			XmlSerializer deserializerFromFile = new XmlSerializer(typeof(ModuleType[]));
			ModuleType[] modulesRestored;
			using(TextReader readerFromFile = new StreamReader(filepath))
				modulesRestored = (ModuleType[])deserializerFromFile.Deserialize(readerFromFile);

			return modulesRestored;
		}

		private void ProjectFileLoad(string filekey, string filename) {
			ModuleType[] modulesStored = ProjectFileDeserialize(filekey, filename);
			for(int i = 0; i < (modulesStored.Length); ++i) {
				// Each restored module gets the drag and mouse handlers before it joins the page.
				// Modules read by ODAssign and BSPAssign do not get them.
				BaseModule componentToLoad = ModuleType.DeSerialize((ModuleType)modulesStored.GetValue(i));
				ComponentEventsSet(componentToLoad);
				tcPages.TabPages[filekey].Controls.Add(componentToLoad);
			}
		}

		////////////////////////////////////////////////
		//RH(+) File
		private void ToolboxLorreNoActive() {
		}

		private void OpenLorreNoFile(string fileKey, string filepath) {
			// Loading happens only when ProjectFileTabpage returns true.
			if(ProjectFileTabpage(fileKey, filepath)) {
				LorreNoLoad(fileKey, filepath);
			}
			ToolboxLorreNoActive();
		}

		private void LorreNoSave(string filekey, string filename) {
			ProjectFileSerialize(filekey, filename);
		}

		private void LorreNoLoad(string filekey, string filename) {
			// After ProjectFileLoad, the rest of this method works on SelectedTab, not on
			// TabPages[filekey]. The loaded page must therefore be the selected one.
			ProjectFileLoad(filekey, filename);
			// The saved root comes back as a plain block; it is replaced, so that Controls["ROOT1"]
			// finds the root that lists the page's top-level blocks.
			tcPages.SelectedTab.Controls.RemoveByKey("ROOT1");

			// The new root is invisible, at depth 0, and named "ROOT1". That name is the owner
			// value the loop below and tsbGoToUpperComponent compare against.
			this.rootComponent = new RootModule();
			this.rootComponent.Name = "ROOT1";
			this.rootComponent.Text = "ROOT";
			this.rootComponent.Depth = 0;
			this.rootComponent.Visible = false;
			this.rootComponent.SetBounds(0, 0, 50, 30);
			tcPages.SelectedTab.Controls.Add(this.rootComponent);

			this.expandedComponent = this.rootComponent;
			tsslExpandedModule.Text = tcPages.SelectedTab.Text;
			// The Tag keeps the expanded module with the page, so TabPage_Enter can rebuild the
			// status path when the page is entered again.
			tcPages.SelectedTab.Tag = this.expandedComponent;

			// Only blocks owned by ROOT1 are listed in the root's ExpandedList and shown. Every
			// other block is hidden, so the page opens at its top level.
			foreach(BaseModule comp in tcPages.SelectedTab.Controls) {
				if(comp.NameGet(Structure.BlockOwner) == "ROOT1") {
					rootComponent.NameAssign(Structure.ExpandedList, comp);
					comp.Visible = true;
				} else {
					comp.Visible = false;
				}
			}
		}

		////////////////////////////////////////////////
		//Operator Definition File
		private void ToolboxODActive() {
		}

		private void OpenODFile(string fileKey, string filepath) {
			if(ProjectFileTabpage(fileKey, filepath)) {
				ODLoad(fileKey, filepath);
			}
			ToolboxODActive();
		}

		private void ODSave(string filekey, string filename) {
			ProjectFileSerialize(filekey, filename);
		}

		private void ODLoad(string filekey, string filename) {
			ProjectFileLoad(filekey, filename);
		}

		private void ODAssign(string filekey, string filename) {
			// SelectedOD's operators are replaced by the file's OperatorDefinition modules, and
			// other types are skipped. These modules are not placed on any page. Each Tag is cast
			// to SComponentTag.
			ModuleType[] odComponents = ProjectFileDeserialize(filekey, filename);
			SelectedOD.DefinedOperators.Clear();
			for(int i = 0; i < (odComponents.Length); ++i) {
				BaseModule module = ModuleType.DeSerialize((ModuleType)odComponents.GetValue(i));
				if(((SComponentTag)module.Tag).type == ItemType.OperatorDefinition) {
					SelectedOD.DefinedOperators.AddOperator((OperatorDefinition)module);
				}
			}
		}
		////////////////////////////////////////////////
		//BSP File
		private void ToolboxBSPActive() {
		}

		private void OpenBSPFile(string fileKey, string filepath) {
			if(ProjectFileTabpage(fileKey, filepath)) {
				BSPLoad(fileKey, filepath);
			}
			ToolboxBSPActive();
		}

		private void BSPSave(string fileKey, string filename) {
			ProjectFileSerialize(fileKey, filename);
			// The selected BSP's components, and so its locations, are rebuilt from the open tab
			// only when the saved file is the one currently assigned.
			if(SelectedBSP.Filekey == fileKey) {
				BSPAssignUpdate(SelectedBSP.Filekey);
			}
		}

		private void BSPAssignUpdate(string filekey) {
			// Only DefinedComponents is rebuilt here, from the live controls of the open tab.
			// DefinedLocations is left unchanged. If no tab has this key, the component list stays
			// empty.
			SelectedBSP.DefinedComponents.Clear();
			if(tcPages.TabPages.ContainsKey(filekey)) {
				foreach(BaseModule module in tcPages.TabPages[filekey].Controls) {
					SelectedBSP.DefinedComponents.Add(module);
				}
			}
		}

		private void BSPLoad(string filekey, string filename) {
			ProjectFileLoad(filekey, filename);
		}

		private void BSPAssign(string filekey, string filepath) {
			// Both lists are cleared first, so a second assign does not stack entries. Every
			// module goes into DefinedComponents, and Location modules also go into
			// DefinedLocations.
			ModuleType[] hwComponents = ProjectFileDeserialize(filekey, filepath);
			SelectedBSP.DefinedComponents.Clear();
			SelectedBSP.DefinedLocations.Clear();
			for(int i = 0; i < (hwComponents.Length); ++i) {
				BaseModule module = ModuleType.DeSerialize((ModuleType)hwComponents.GetValue(i));
				SelectedBSP.DefinedComponents.Add(module);
				if(((SComponentTag)module.Tag).type == ItemType.Location) {
					SelectedBSP.DefinedLocations.AddLocation((LorreNo.Modules.Location.MemoryLocation)module);
				}
			}

			// The stored key is what BSPSave compares against to decide whether to refresh
			// SelectedBSP after a save.
			SelectedBSP.Filekey = filekey;
		}

		////////////////////////////////////////////////
		//Processing Taskbar Event Handler
		private void tsbCloseTabPage_Click(object sender, System.EventArgs e) {
			// A page marked "*" asks first. Yes saves and then closes, No closes without saving,
			// and Cancel keeps the page.
			if(tcPages.SelectedTab.Text.EndsWith("*")) {
				DialogResult dlgResult = MessageBox.Show("Do you want to save?", "Warning", MessageBoxButtons.YesNoCancel);
				if(dlgResult == DialogResult.Yes) {
					this.SaveCurrentFile();
				} else if(dlgResult == DialogResult.Cancel) {
					return;
				}

				// After removal, the page at the same index is selected, or the one before it when
				// the last page was closed. Example: with 4 pages, closing index 3 leaves 3 and
				// selects 2; closing index 1 selects the new index 1.
				int seltabIndex = tcPages.TabPages.IndexOf(tcPages.SelectedTab);
				// The focus leaves the closing page first: Mono fails to move it off a removed page.
				tcPages.Focus();
				tcPages.TabPages.Remove(tcPages.SelectedTab);
				if(seltabIndex == tcPages.TabPages.Count) {
					tcPages.SelectTab(seltabIndex - 1);
				} else if(seltabIndex < tcPages.TabPages.Count) {
					tcPages.SelectTab(seltabIndex);
				}
			} else if(tcPages.SelectedTab == tpStartPage) {
				tcPages.SelectedTab.Hide();
			} else {
				int seltabIndex = tcPages.TabPages.IndexOf(tcPages.SelectedTab);
				tcPages.Focus();
				tcPages.TabPages.Remove(tcPages.SelectedTab);
				if(seltabIndex == tcPages.TabPages.Count) {
					tcPages.SelectTab(seltabIndex - 1);
				} else if(seltabIndex < tcPages.TabPages.Count) {
					tcPages.SelectTab(seltabIndex);
				}
			}
		}

		////////////////////////////////////////////////
		private void TabPage_DragOver(object sender, System.Windows.Forms.DragEventArgs e) {
		}

		private void TabPage_DragDrop(object sender, System.Windows.Forms.DragEventArgs e) {
			TabPage dropTarget = (TabPage)sender;
			// Toolbox data means a new item is being created. Any other drag moves the module held
			// in bmDragging. The tab name suffix ("bsp", "od", "lorreno") tells which file type the
			// page holds.
			if(e.Data.GetDataPresent(typeof(ToolboxItemTagInfo))) {
				if(dropTarget.Name.EndsWith("bsp")) { //for BSP file
					switch(((ToolboxItemTagInfo)e.Data.GetData(typeof(ToolboxItemTagInfo))).type) {
						case ItemType.UARTCore: ComponentDrop(dropTarget, new LorreNo.Modules.UART.UARTCore(), e); break;
						case ItemType.UARTRx: ComponentDrop(dropTarget, new LorreNo.Modules.UART.UARTRx(), e); break;
						case ItemType.UARTTx: ComponentDrop(dropTarget, new LorreNo.Modules.UART.UARTTx(), e); break;
						case ItemType.TimerCore: ComponentDrop(dropTarget, new LorreNo.Modules.Timer.TimerCore(), e); break;
						case ItemType.TimerCounter: ComponentDrop(dropTarget, new LorreNo.Modules.Timer.TimerCounter(), e); break;
						case ItemType.TimerInputCapture: ComponentDrop(dropTarget, new LorreNo.Modules.Timer.TimerInputCapture(), e); break;
						case ItemType.TimerPWM: ComponentDrop(dropTarget, new LorreNo.Modules.Timer.TimerPWM(), e); break;
						case ItemType.PortCore: ComponentDrop(dropTarget, new LorreNo.Modules.Port.PortCore(), e); break;
						case ItemType.PortAnalog: ComponentDrop(dropTarget, new LorreNo.Modules.Port.PortAnalog(), e); break;
						case ItemType.PortDigital: ComponentDrop(dropTarget, new LorreNo.Modules.Port.PortDigital(), e); break;
						case ItemType.ADCCore: ComponentDrop(dropTarget, new LorreNo.Modules.ADC.ADCCore(), e); break;
						case ItemType.Location: ComponentDrop(dropTarget, new LorreNo.Modules.Location.MemoryLocation(), e); break;
						case ItemType.DataBus: ComponentDrop(dropTarget, new LorreNo.Modules.DataBus.DataBusCore(), e); break;
						case ItemType.DMACore: ComponentDrop(dropTarget, new LorreNo.Modules.DMA.DMACore(), e); break;
						case ItemType.I2CCore: ComponentDrop(dropTarget, new LorreNo.Modules.I2C.I2CCore(), e); break;
						case ItemType.CANCore: ComponentDrop(dropTarget, new LorreNo.Modules.CAN.CANCore(), e); break;
						case ItemType.CANTransmitter: ComponentDrop(dropTarget, new LorreNo.Modules.CAN.CANTransmitter(), e); break;
						case ItemType.Processor: ComponentDrop(dropTarget, new LorreNo.Modules.Processor.ProcessorCore(), e); break;
						case ItemType.Clock: ComponentDrop(dropTarget, new LorreNo.Modules.Clock.ClockCore(), e); break;
						// Toolbox types that have no hardware module return here, before the page
						// is marked as changed.
						default: return;
					}
					if(!dropTarget.Text.EndsWith("*")) {
						dropTarget.Text = dropTarget.Text + "*";
					}
				} else if(dropTarget.Name.EndsWith("od")) {
					// On "od" pages only operator definitions are accepted, and any other toolbox
					// item is ignored.
					if(((ToolboxItemTagInfo)e.Data.GetData(typeof(ToolboxItemTagInfo))).type == ItemType.OperatorDefinition) {
						ComponentDrop(dropTarget, new OperatorDefinition(), e);
					} else {
						return;
					}

					if(!dropTarget.Text.EndsWith("*")) {
						dropTarget.Text = dropTarget.Text + "*";
					}
				} else if(dropTarget.Name.EndsWith("lorreno")) {
					// ComponentCreate gives null for non-block types. ComponentDrop ignores null,
					// but the page is still marked "*".
					ComponentDrop(dropTarget, ComponentCreate((ToolboxItemTagInfo)e.Data.GetData(typeof(ToolboxItemTagInfo))), e);

					if(!dropTarget.Text.EndsWith("*")) {
						dropTarget.Text = dropTarget.Text + "*";
					}
				}
			} else {
				// e.X and e.Y are screen coordinates, so they are converted before the dragged
				// module's top-left corner is moved there. Moved is called after SetBounds.
				Point movedPoint = dropTarget.PointToClient(new Point(e.X, e.Y));
				bmDragging.SetBounds(movedPoint.X, movedPoint.Y, bmDragging.Bounds.Width, bmDragging.Bounds.Height);
				bmDragging.Moved();
				if(!dropTarget.Text.EndsWith("*")) {
					dropTarget.Text = dropTarget.Text + "*";
				}
			}
			// Only "lorreno" pages draw arrows, so only they need a repaint after a drop.
			if(dropTarget.Name.EndsWith("lorreno"))
				tcPages.SelectedTab.Invalidate();
		}

		/// <summary>
		/// Maps a toolbox item to a new block for "lorreno" pages. Any type without a block gives
		/// null.
		/// </summary>
		private BaseModule ComponentCreate(ToolboxItemTagInfo t) {
			switch(t.type) {
				case ItemType.General: return new GeneralModule();
				case ItemType.Array: return new ArrayModule();
				case ItemType.Function: return new FunctionModule();
				case ItemType.Loop: return new LoopModule();
				case ItemType.If: return new IfModule();
				case ItemType.ElseIf: return new ElseIfModule();
				case ItemType.Else: return new ElseModule();
				case ItemType.Expressions: return new ExpressionsModule();
				default: return null;
			}
		}

		private void ComponentDrop(Control cDropOwner, Control DroppedComponent, DragEventArgs e) {
			if(DroppedComponent != null) {
				// A control that is already on the page is only repositioned. This also keeps
				// ComponentEventsSet from attaching its handlers twice.
				if(!cDropOwner.Controls.Contains(DroppedComponent)) {
					ComponentEventsSet(DroppedComponent);
					cDropOwner.Controls.Add(DroppedComponent);
				}

				Point toPoint = cDropOwner.PointToClient(new Point(e.X, e.Y));
				DroppedComponent.SetBounds(toPoint.X, toPoint.Y, DroppedComponent.Bounds.Width, DroppedComponent.Bounds.Height);
				this.pgProperties.SelectedObject = DroppedComponent;

				// On "lorreno" pages the link is made in both directions: the block joins the
				// expanded module's ExpandedList and takes that module as its BlockOwner.
				// TabPage_Enter, LorreNoLoad and tsbGoToUpperComponent follow these links.
				if(cDropOwner.Name.EndsWith("lorreno")) {
					expandedComponent.NameAssign(Structure.ExpandedList, (BaseModule)DroppedComponent);
					((BaseModule)DroppedComponent).NameAssign(Structure.BlockOwner, expandedComponent);
				}
			}
		}

		/// <summary>
		/// Handlers are added with +=, so each call adds another copy. AllowDrop makes the control
		/// a drop target for Component_DragEnter and Component_DragDrop.
		/// </summary>
		private void ComponentEventsSet(Control Component) {
			Component.DragEnter += new DragEventHandler(Component_DragEnter);
			Component.DragDrop += new DragEventHandler(Component_DragDrop);
			Component.MouseDown += new MouseEventHandler(Component_MouseDown);
			Component.AllowDrop = true;
		}

		private void Component_DragDrop(object sender, DragEventArgs e) {
			BaseModule droppedOnComponent = (BaseModule)sender;

			// Dropping a module on itself does nothing. Any other drop marks the page "*" before
			// the type checks, even when no link is made.
			if(droppedOnComponent.Name != bmDragging.Name) {
				if(!tcPages.SelectedTab.Text.EndsWith("*"))
					tcPages.SelectedTab.Text += "*";
				// The target's type, and for some targets the dragged module's type, decides the
				// link that is made. Types with no case, such as the block types, pass through
				// unchanged to the level check below.
				switch(((SComponentTag)droppedOnComponent.Tag).type) {
					case ItemType.PortDigital:
					case ItemType.ADCCore:
					case ItemType.TimerCounter:
					case ItemType.TimerInputCapture:
					case ItemType.TimerPWM:
					case ItemType.UARTRx:
					case ItemType.UARTTx:
					case ItemType.CANTransmitter:
					case ItemType.Task:
						break;
					case ItemType.DataBus:
						((BaseModule)sender).NameAssign(Structure.BusClient, bmDragging);
						if(((SComponentTag)bmDragging.Tag).type == ItemType.Location) break;
						else return;
					case ItemType.Location:
						if(((SComponentTag)bmDragging.Tag).type == ItemType.DMACore)
							((BaseModule)sender).NameAssign(Structure.Bridge, bmDragging);
						return;
					case ItemType.PortCore:
					case ItemType.PortAnalog:
					case ItemType.TimerCore:
					case ItemType.I2CCore:
					case ItemType.Processor:
					case ItemType.Clock:
						((BaseModule)sender).AddInterfaceBinary(bmDragging);
						return;
					case ItemType.CANCore:
						switch(((SComponentTag)bmDragging.Tag).type) {
							case ItemType.CANCore: break;
							case ItemType.CANTransmitter:
								((BaseModule)sender).NameAssign(Structure.Transmitter, bmDragging); break;
							case ItemType.DMACore:
								((BaseModule)sender).NameAssign(Structure.Bridge, bmDragging); break;
							default: return;
						}
						break;
					case ItemType.UARTCore:
						switch(((SComponentTag)bmDragging.Tag).type) {
							case ItemType.I2CCore: break;
							case ItemType.UARTRx:
								((BaseModule)sender).NameAssign(Structure.Receiver, bmDragging); break;
							case ItemType.UARTTx:
								((BaseModule)sender).NameAssign(Structure.Transmitter, bmDragging); break;
							case ItemType.DMACore:
								((BaseModule)sender).NameAssign(Structure.Bridge, bmDragging); break;
							case ItemType.Location:
								((BaseModule)sender).AddInterfaceBinary(bmDragging); break;
							default: return;
						}
						break;
					case ItemType.DMACore:
						if(((SComponentTag)bmDragging.Tag).type == ItemType.Location) {
							((BaseModule)sender).AddInterfaceBinary(bmDragging);
						}
						return;
				}

				if(((SComponentTag)droppedOnComponent.Tag).type == ItemType.Function
					|| ((SComponentTag)droppedOnComponent.Tag).type == ItemType.If
					|| ((SComponentTag)droppedOnComponent.Tag).type == ItemType.ElseIf
					|| ((SComponentTag)droppedOnComponent.Tag).type == ItemType.Else
					|| ((SComponentTag)droppedOnComponent.Tag).type == ItemType.Loop
					|| ((SComponentTag)droppedOnComponent.Tag).type == ItemType.Expressions) {
					// A link is made only between blocks at the same Depth. Ctrl gives a Stepper
					// link. Otherwise, a last pressed F gives a Following link, and any other key
					// gives no link.
					if(droppedOnComponent.Depth == bmDragging.Depth) {
						// Mono's drag events carry no key state, so the held keys are read as well.
						if(KeyStateValue.IsPressed(e.KeyState, KeyStateValueList.Ctrl) || (Control.ModifierKeys & Keys.Control) == Keys.Control) {
							droppedOnComponent.NameAssign(Structure.Stepper, bmDragging);
						} else if(LastPressedKey.KeyData == Keys.F) {
							droppedOnComponent.NameAssign(Structure.Following, bmDragging);
						}
					} else {
						this.tsslCurrentOp.Text = "ERR:Levels are different...";
					}
				}
			}
		}

		private void Component_DragEnter(object sender, DragEventArgs e) {
			// Link is allowed only when the drag carries an ItemType that the target accepts as
			// Draggable. With None, Windows Forms does not raise DragDrop on this target.
			if(e.Data.GetDataPresent(typeof(ItemType)) && ((BaseModule)sender).ItemTypeIsValid(ItemTypeOwner.Draggable, (ItemType)e.Data.GetData(typeof(ItemType)))) {
				e.Effect = DragDropEffects.Link;
			} else {
				e.Effect = DragDropEffects.None;
			}
		}

		private void ExpandedContents() {
			if(tcPages.SelectedTab.Name.EndsWith("lorreno")) {
				// xNew is the rightmost edge among visible modules at or above the expanded depth.
				// It is found before anything is hidden.
				int xNew = 0;
				foreach(BaseModule module in tcPages.SelectedTab.Controls) {
					if(module.Visible && module.Depth <= expandedComponent.Depth && xNew < module.Right) {
						xNew = module.Right;
					}
				}

				string[] moduleNames = expandedComponent.NameListGet(Structure.ExpandedList);
				foreach(BaseModule module in tcPages.SelectedTab.Controls) {
					// Every module deeper than the expanded one is hidden. Depth-0 modules are
					// also hidden unless the expanded module itself is at depth 0. Other modules
					// keep their visibility.
					if(module.Depth > expandedComponent.Depth) {
						module.Visible = false;
					} else {
						if(module.Depth != expandedComponent.Depth && module.Depth == 0) {
							module.Visible = false;
						}
					}
				}
				BaseModule cBlock;
				// The expanded module's children are shown, and those that can move are lined up
				// 20 pixels right of xNew, keeping their Y. Example: visible edges at 120 and 340
				// put the children at x 360.
				foreach(string strCBlockName in moduleNames) {
					cBlock = (BaseModule)tcPages.SelectedTab.Controls[strCBlockName];
					cBlock.Visible = true;

					if(cBlock.CanMove) {
						cBlock.SetBounds(xNew + 20, cBlock.Bounds.Y, cBlock.Width, cBlock.Height);
						cBlock.Moved();
					}
				}
				// The repaint redraws the arrows for the new set of visible blocks.
				tcPages.SelectedTab.Invalidate();
			}
		}

		private void tsbGoToUpperComponent_Click(object sender, System.EventArgs e) {
			// A module with an empty BlockOwner has nothing above it, so the click does nothing.
			string strCBlockOwnerName = expandedComponent.NameGet(Structure.BlockOwner);
			if(strCBlockOwnerName != string.Empty) {
				// Going up to ROOT1 resets the status to the bare tab text. Going to any other
				// owner strips the last "/name" segment, so "Tab/A/B" becomes "Tab/A".
				if(strCBlockOwnerName == "ROOT1") {
					expandedComponent = (BaseModule)tcPages.SelectedTab.Controls["ROOT1"];
					tsslExpandedModule.Text = tcPages.SelectedTab.Text;
				} else {
					expandedComponent = (BaseModule)tcPages.SelectedTab.Controls[strCBlockOwnerName];
					int pos = tsslExpandedModule.Text.LastIndexOf("/");
					if(pos >= 0) {
						tsslExpandedModule.Text = tsslExpandedModule.Text.Remove(pos);
					}
				}
				ExpandedContents();
			}
		}
	}
}
