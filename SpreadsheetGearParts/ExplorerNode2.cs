/*
 * A tree of explorer nodes that mirrors a workbook set. Each workbook node holds its
 * non-very-hidden sheets, then a Defined Names node and a Document Properties node. Worksheet
 * nodes hold their own defined names, outline and page-setup subtrees. ExplorerNode2 adds button
 * and action hooks that default to off, and each subclass opts into those it supports, runs
 * commands against its Target, and builds or reuses an editor panel in CreateView. The Update
 * methods reconcile children with the model: first stale nodes are removed, then the model is
 * walked in order, reusing, moving or creating nodes at a running index. Before a command runs, a
 * parent's Tag gets a marker; the next Update puts a newly created child node in Tag, and a failed
 * command clears it.
 */
using System.Diagnostics;
using System.Windows.Forms;

using SpreadsheetGear;
using SpreadsheetGear.Commands;
using SpreadsheetGear.Printing;
using RENNOTIA.Windows.Forms;

/// <summary>
/// Each Has… property says whether a node offers an action and each …Enabled whether it is usable
/// now. Both default to false and the actions to no-ops, so a subclass overrides only the pairs it
/// supports.
/// </summary>
internal abstract class ExplorerNode2 : ExplorerNode
{
	internal ExplorerNode2(ExplorerBase explorer) : base(explorer)
	{
	}

	internal virtual bool HasButtonNewWorkbook { get { return false; } }
	internal virtual bool ButtonNewWorkbookEnabled { get { return false; } }
	internal virtual bool HasButtonOpenWorkbook { get { return false; } }
	internal virtual bool ButtonOpenWorkbookEnabled { get { return false; } }
	internal virtual bool HasButtonAddWorksheet { get { return false; } }
	internal virtual bool ButtonAddWorksheetEnabled { get { return false; } }
	internal virtual bool HasButtonInsertWorksheet { get { return false; } }
	internal virtual bool ButtonInsertWorksheetEnabled { get { return false; } }
	internal virtual bool HasButtonCopySheet { get { return false; } }
	internal virtual bool ButtonCopySheetEnabled { get { return false; } }
	internal virtual bool HasButtonHideSheet { get { return false; } }
	internal virtual bool ButtonHideSheetEnabled { get { return false; } }
	internal virtual bool HasButtonAddDefinedName { get { return false; } }
	internal virtual bool ButtonAddDefinedNameEnabled { get { return false; } }
	internal virtual bool HasButtonAddCustomProperty { get { return false; } }
	internal virtual bool ButtonAddCustomPropertyEnabled { get { return false; } }
	internal virtual bool HasDragDrop { get { return false; } }
	internal virtual bool DragDropEnabled { get { return false; } }

	internal virtual void NewWorkbook() { }
	internal virtual void OpenWorkbook() { }
	internal virtual void AddWorksheet() { }
	internal virtual void InsertWorksheet() { }
	internal virtual void CopySheet() { }
	internal virtual void HideSheet() { }
	internal virtual void AddDefinedName() { }
	internal virtual void AddCustomProperty() { }

	/// <summary>
	/// False when the explorer is read-only or the workbook's structure is protected. The cast
	/// requires Explorer to be an ExplorerBaseImpl.
	/// </summary>
	protected bool CanEditStructure(IWorkbook workbook)
	{
		return !((ExplorerBaseImpl)Explorer).ReadOnly && !workbook.ProtectStructure;
	}

	/// <summary>
	/// Root node for the whole workbook set, with one WorkbookNode child per workbook.
	/// </summary>
	internal class WorkbookSetNode : ExplorerNode2
	{
		private IWorkbookSet workbookSet;

		internal WorkbookSetNode(ExplorerBase explorer, IWorkbookSet workbookSet) : base(explorer)
		{
			Assign(workbookSet);
		}

		internal override string TreeNodeType { get { return "WorkbookSet"; } }
		internal override bool HasButtonNewWorkbook { get { return true; } }
		internal override bool ButtonNewWorkbookEnabled { get { return !((ExplorerBaseImpl)Explorer).ReadOnly; } }
		internal override void NewWorkbook() { AddWorkbook(null); }

		/// <summary>
		/// The marker is placed in Tag before the call, so the Update triggered by the new workbook
		/// can put the created node there. The marker is cleared when nothing was added. The
		/// command is returned so OpenWorkbook can check it for an exception.
		/// </summary>
		private WorkbookCommands.AddWorkbookCommand AddWorkbook(string filename)
		{
			Tag = "AddWorkbook";
			bool added;
			WorkbookCommands.AddWorkbookCommand command = Explorer.AddWorkbook(filename, out added);
			if (!added)
				Tag = null;
			return command;
		}

		internal override bool HasButtonOpenWorkbook { get { return true; } }
		internal override bool ButtonOpenWorkbookEnabled { get { return !((ExplorerBaseImpl)Explorer).ReadOnly; } }
		/// <summary>
		/// Prompts for a file until the user cancels (null name) or an open succeeds. A command
		/// that reports an exception re-prompts, and a null command ends the loop.
		/// </summary>
		internal override void OpenWorkbook()
		{
			string filename;
			Command command;
			do 
			{ 
				filename = DialogFile.OpenWorkbookName();
				if (filename == null) break;
				
				command = AddWorkbook(filename);
			} while (command != null && command.HasException);
		}

		internal override object Target { get { return workbookSet; } }

		/// <summary>
		/// Reuses a panel of this type if the builder already has one, otherwise creates and
		/// registers it. SetView then points the panel at this node's target. The other nodes'
		/// CreateView methods follow the same pattern.
		/// </summary>
		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(WorkbookSetEditor));
			if (view == null)
			{
				view = new WorkbookSetEditor(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}

		internal override void SetView(PanelBase view) { ((WorkbookSetEditor)view).SetTarget(workbookSet); }

		/// <summary>
		/// Rebuilds the children from scratch, one per workbook in set order, and adds this node to
		/// the owner's tree view as a root.
		/// </summary>
		internal void Assign(IWorkbookSet workbookSet) 
		{ 
			this.workbookSet = workbookSet;
			Text = "WorkbookSet";

			Nodes.Clear();
			for(int i=0,n=Workbooks.Count; i<n; i++)
				Nodes.Add(new WorkbookNode(Owner, Workbooks[i]));
			Owner.TreeView.Nodes.Add(this);
		}

		/// <summary>
		/// First pass runs backwards so a removal does not shift nodes not yet visited. In the
		/// second pass, a node at the running index that matches its workbook only has its text
		/// refreshed. Otherwise an existing node is moved there, or a new one is created (taking
		/// Tag when a marker is pending). Example: children [A,B] with workbooks [B,C]; pass one
		/// drops A to leave [B], B matches at 0, and C is created at 1.
		/// </summary>
		internal void Update()
		{
			// delete nodes no longer in workbooks...
			for (int i = Nodes.Count; --i >= 0; )
			{
				WorkbookNode node = (WorkbookNode)Nodes[i];
				if (!Workbooks.Contains(node.Workbook))
					Nodes.Remove(node);
			}

			int index = 0;
			for (int i = 0, n = Workbooks.Count; i < n; i++)
			{
				IWorkbook workbook = Workbooks[i];
				WorkbookNode node = index < Nodes.Count ? (WorkbookNode)Nodes[index] : null;

				if (node == null || node.Workbook != workbook)
				{
					node = (WorkbookNode)FindNode(workbook);
					if (node == null)
					{
						node = new WorkbookNode(Owner, workbook);
						if (Tag != null)
							Tag = node;
					}
					else
						Nodes.Remove(node);
					Nodes.Insert(index, node);
				}
				else
					node.Text = workbook.Name;
				++index;
			}

			UpdateButtons(false, false);
		}

		/// <summary>
		/// These walkers forward each kind of refresh to every workbook node in turn.
		/// </summary>
		internal void UpdateSheets()
		{
			for (int i = 0; i < Nodes.Count; i++)
				((WorkbookNode)Nodes[i]).Update(); 
		}

		internal void UpdateDefinedNames()
		{
			for (int i = 0; i < Nodes.Count; i++)
				((WorkbookNode)Nodes[i]).UpdateDefinedNames(); 
		}

		internal void UpdatePageSetup()
		{
			for (int i = 0; i < Nodes.Count; i++)
				((WorkbookNode)Nodes[i]).UpdatePageSetup(); 
		}

		internal void UpdateCustomProperties()
		{
			for (int i = 0; i < Nodes.Count; i++)
				((WorkbookNode)Nodes[i]).UpdateCustomProperties(); 
		}

		/// <summary>
		/// Calls are compiled only in DEBUG builds. The loop pairs each child with the workbook at
		/// the same position.
		/// </summary>
		[Conditional("DEBUG")]
		internal void SanityCheck()
		{
			int index = 0;
			foreach (TreeNode node in Nodes)
			{
				WorkbookNode workbookNode = (WorkbookNode)node;
				IWorkbook workbook = workbookSet.Workbooks[index++];
			}
		}

		private IWorkbooks Workbooks { get { return workbookSet.Workbooks; } }
	}

	/// <summary>
	/// Children are the sheet nodes first, then DefinedNames and DocumentProperties. Update and
	/// LastSheetNode rely on sheet nodes coming before the two fixed nodes.
	/// </summary>
	private class WorkbookNode : ExplorerNode2
	{
		private IWorkbook workbook;
		
		internal WorkbookNode(ExplorerBase explorer, IWorkbook workbook) : base(explorer)
		{ 
			Assign(workbook);
		}

		internal override string TreeNodeType { get { return "Workbook"; } }
		internal override bool HasButtonAddWorksheet { get { return true; } }
		internal override bool ButtonAddWorksheetEnabled { get { return CanEditStructure(Workbook); } }
		/// <summary>
		/// The null second argument is the position argument that InsertWorksheet fills with a
		/// sheet. The marker makes the next Update put the created sheet node in Tag.
		/// </summary>
		internal override void AddWorksheet() 
		{ 
			Tag = "AddWorksheet";
			InsertCommands.AddWorksheetCommand command = new InsertCommands.AddWorksheetCommand(Workbook, null);
			if (!RunCommand(command))
				Tag = null;
		}

		internal override bool HasButtonSave { get { return true; } }
		internal override bool ButtonSaveEnabled { get { return !((ExplorerBaseImpl)Explorer).ReadOnly; } }
		/// <summary>
		/// Save and Close build their commands through the explorer and hand them to CommandRunner.
		/// </summary>
		internal override void Save(bool saveAs, bool prompt)
		{
			CommandRunner.Run<bool>(Explorer.SaveWorkbook(Workbook, saveAs, prompt));
		}
		internal override bool HasButtonClose { get { return true; } }
		internal override bool ButtonCloseEnabled { get { return !((ExplorerBaseImpl)Explorer).ReadOnly; } }
		internal override void Close()
		{
			CommandRunner.Run<bool>(Explorer.CloseWorkbook(Workbook));
		}
		internal override bool HasDragDrop { get { return true; } }
		internal override bool DragDropEnabled { get { return !((ExplorerBaseImpl)Explorer).ReadOnly; } }

		/// <summary>
		/// Only sheet nodes can be dropped here. A copy is accepted from any workbook. A move needs
		/// a sheet of this same workbook that is not already the last sheet node.
		/// </summary>
		internal override bool CanDrop(ExplorerNode node, DragDropEffects effect)
		{
			if (node is SheetNode)
			{
				if (effect == DragDropEffects.Copy)
					return true;
				SheetNode sheetNode = (SheetNode)node;
				return sheetNode != LastSheetNode && sheetNode.Sheet.Workbook == workbook;
			}
			return false;
		}

		/// <summary>
		/// A drop on the workbook node acts relative to the last listed sheet and passes false,
		/// where a drop on a sheet node passes true. For a move, the marker is the dragged node
		/// itself.
		/// </summary>
		internal override void Drop(ExplorerNode node, DragDropEffects effect)
		{
			if (node is SheetNode)
			{
				SheetNode sheetNode = (SheetNode)node;
				ISheet sheet = sheetNode.Sheet;
				ISheet lastSheet = LastSheetNode.Sheet;
				if (effect == DragDropEffects.Move)
				{
					Tag = sheetNode;
					SheetCommands.MoveSheetCommand command = new SheetCommands.MoveSheetCommand(sheet, lastSheet, false);
					if (!RunCommand(command))
						Tag = null;
				}
				else if (effect == DragDropEffects.Copy)
				{
					Tag = "CopySheet";
					SheetCommands.CopySheetCommand command = new SheetCommands.CopySheetCommand(sheet, lastSheet, false);
					if (!RunCommand(command))
						Tag = null;
				}
			}
		}

		internal override object Target { get { return workbook; } }

		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(SheetEditor));
			if (view == null)
			{
				view = new SheetEditor(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}

		internal override void SetView(PanelBase view) { ((SheetEditor)view).SetTarget(workbook); }

		internal ISheets Sheets { get { return Workbook.Sheets; } }

		internal IWorkbook Workbook { get { return workbook; } }

		/// <summary>
		/// Sheets marked VeryHidden get no node, while merely hidden sheets do. The two fixed nodes
		/// are appended after the sheets.
		/// </summary>
		internal void Assign(IWorkbook value) 
		{ 
			workbook = value;
			Text = value.Name;

			Nodes.Clear();
			for (int i = 0, n = Sheets.Count; i < n; i++)
			{
				ISheet sheet = Sheets[i];
				if (sheet.Visible != SheetVisibility.VeryHidden)
					Nodes.Add(new SheetNode(Owner, sheet));
			}
			Nodes.Add(new DefinedNamesNode(Owner, workbook));
			Nodes.Add(new DocumentPropertiesNode(Owner, workbook));
		}

		/// <summary>
		/// Scans every child; the last SheetNode found wins, and the result is null when there is
		/// none.
		/// </summary>
		private SheetNode LastSheetNode 
		{ 
			get
			{
				SheetNode result = null;
				for (int i = 0; i < Nodes.Count; i++)
				{	
					TreeNode node = Nodes[i];
					if (node is SheetNode)
						result = (SheetNode)node;
				}
				return result;
			}
		}

		private DefinedNamesNode DefinedNames { get { return (DefinedNamesNode)Nodes["DefinedNames"]; } }
		/// <summary>
		/// The custom properties node is child 1 of the DocumentProperties node, after the
		/// statistics node that DocumentPropertiesNode.Assign adds first.
		/// </summary>
		private CustomDocumentPropertiesNode CustomProperties { get { return (CustomDocumentPropertiesNode)((DocumentPropertiesNode)Nodes["DocumentProperties"]).Nodes[1]; } }

		/// <summary>
		/// The first pass removes only sheet nodes whose sheet has left the workbook or become
		/// VeryHidden; the fixed nodes are untouched. In the second pass the index counts only
		/// shown sheets. Once it reaches the DefinedNames node, `as SheetNode` yields null, so new
		/// or moved sheets are inserted ahead of the fixed nodes.
		/// </summary>
		internal void Update()
		{
			// delete nodes no longer part of the sheets...
			for (int i = Nodes.Count; --i >= 0; )
			{
				SheetNode node = Nodes[i] as SheetNode;
				if (node != null)
				{
					ISheet sheet = node.Sheet;
					if (!Sheets.Contains(sheet) || sheet.Visible == SheetVisibility.VeryHidden)
						Nodes.Remove(node);
				}
			}

			int index = 0;
			for (int i = 0, n = Sheets.Count; i < n; i++)
			{
				ISheet sheet = Sheets[i];
				if (sheet.Visible != SheetVisibility.VeryHidden)
				{
					SheetNode node = (index < Nodes.Count ? Nodes[index] : null) as SheetNode;
					if (node == null || node.Sheet != sheet)
					{
						node = (SheetNode)FindNode(sheet);
						if (node == null)
						{
							node = new SheetNode(Owner, sheet);
							if (Tag != null)
								Tag = node;
						}
						else
							Nodes.Remove(node);
						Nodes.Insert(index, node);
					}
					else
						node.Text = sheet.Name;
					++index;
				}
			}

			UpdateButtons(false, false);
		}

		/// <summary>
		/// Refreshes the workbook-scope names first, then each worksheet's own names.
		/// </summary>
		internal void UpdateDefinedNames()
		{
			DefinedNames.Update();
			for (int i = 0; i < Nodes.Count; i++)
			{
				SheetNode sheetNode = Nodes[i] as SheetNode;
				if (sheetNode != null)
					sheetNode.UpdateDefinedNames();
			}
		}

		internal void UpdatePageSetup()
		{
			for (int i = 0; i < Nodes.Count; i++)
			{
				SheetNode sheetNode = Nodes[i] as SheetNode;
				if (sheetNode != null)
					sheetNode.UpdatePageSetup();
			}
		}

		internal void UpdateCustomProperties()
		{
			CustomProperties.Update();
		}

		/// <summary>
		/// Advances past VeryHidden sheets so each sheet node pairs with the sheet it shows.
		/// </summary>
		[Conditional("DEBUG")]
		internal void SanityCheck()
		{
			int index = 0;
			foreach (TreeNode node in Nodes)
			{
				if (node is SheetNode)
				{
					SheetNode sheetNode = (SheetNode)node;
					ISheet sheet = Sheets[index++];
					while (sheet.Visible == SheetVisibility.VeryHidden)
						sheet = Sheets[index++];
				}
			}
		}
	}

	/// <summary>
	/// A worksheet gets DefinedNames, Outline and PageSetup children. A chart sheet gets none.
	/// </summary>
	private class SheetNode : ExplorerNode2
	{
		private ISheet sheet;
		
		internal SheetNode(ExplorerBase explorer, ISheet sheet) : base(explorer) { Assign(sheet); }

		internal override string TreeNodeType { get { return "Sheet"; } }
		internal override bool HasButtonDelete { get { return true; } }
		internal override bool ButtonDeleteEnabled { get { return CanEditStructure(Workbook); } }
		internal override void Delete() { RunCommand(new SheetCommands.DeleteSheetCommand(sheet)); }
		internal override bool HasButtonCopySheet { get { return true; } }
		internal override bool ButtonCopySheetEnabled { get { return CanEditStructure(Workbook); } }
		/// <summary>
		/// The marker goes on the parent workbook node, because its Update creates the new sibling
		/// node.
		/// </summary>
		internal override void CopySheet() 
		{ 	
			Parent.Tag = "CopySheet";
			SheetCommands.CopySheetCommand command = new SheetCommands.CopySheetCommand(sheet, sheet, false);
			if (!RunCommand(command))
				Parent.Tag = null;
		}
		internal override bool HasButtonInsertWorksheet { get { return true; } }
		internal override bool ButtonInsertWorksheetEnabled { get { return CanEditStructure(Workbook); } }
		/// <summary>
		/// Passes this sheet as the position for the new worksheet, unlike the workbook node's
		/// null.
		/// </summary>
		internal override void InsertWorksheet()
		{
			Parent.Tag = "InsertWorksheet";
			InsertCommands.AddWorksheetCommand command = new InsertCommands.AddWorksheetCommand(Workbook, Sheet);
			if (!RunCommand(command))
				Parent.Tag = null;
		}
		internal override bool HasButtonHideSheet { get { return true; } }
		internal override bool ButtonHideSheetEnabled { get { return CanEditStructure(Workbook); } }
		/// <summary>
		/// Makes the sheet VeryHidden, so the next workbook Update removes this node instead of
		/// keeping it as a hidden sheet.
		/// </summary>
		internal override void HideSheet()
		{
			RunCommand(new SheetCommands.SetVisibilityCommand(sheet, SheetVisibility.VeryHidden));
		}
		internal override bool HasButtonRename { get { return true; } }
		internal override bool ButtonRenameEnabled { get { return CanEditStructure(Workbook); } }
		/// <summary>
		/// A null or empty name is refused without running a command.
		/// </summary>
		internal override bool Rename(string name)
		{
			if (name == null || name.Length == 0)
				return false;
			return RunCommand(new SheetCommands.RenameSheetCommand(sheet, name));
		}
		internal override bool HasDragDrop { get { return true; } }
		internal override bool DragDropEnabled { get { return !((ExplorerBaseImpl)Explorer).ReadOnly; } }

		/// <summary>
		/// Copying is always allowed. Moving needs more than one Visible sheet; sheets that are
		/// Hidden or VeryHidden are not counted. Example: two sheets with one hidden gives a count
		/// of 1, so no move.
		/// </summary>
		internal override bool CanDrag(DragDropEffects effect)
		{
			return effect == DragDropEffects.Copy || CanMove;
		}

		/// <summary>
		/// A node cannot be dropped on itself. A copy may come from another workbook, but a move
		/// must stay within this workbook.
		/// </summary>
		internal override bool CanDrop(ExplorerNode node, DragDropEffects effect)
		{
			if (node is SheetNode)
			{
				SheetNode sheetNode = (SheetNode)node;
				if (sheetNode != this)
				{
					if (effect == DragDropEffects.Copy)
						return true;
					return sheetNode.Workbook == Workbook;
				}
			}
			return false;
		}

		/// <summary>
		/// The marker goes on the parent workbook node. For a move it is the dragged node itself;
		/// for a copy it is a string marker.
		/// </summary>
		internal override void Drop(ExplorerNode node, DragDropEffects effect)
		{
			if (node is SheetNode)
			{
				SheetNode sheetNode = (SheetNode)node;
				ISheet source = sheetNode.Sheet;
				if (effect == DragDropEffects.Move)
				{
					Parent.Tag = sheetNode;
					SheetCommands.MoveSheetCommand command = new SheetCommands.MoveSheetCommand(source, sheet, true);
					if (!RunCommand(command))
						Parent.Tag = null;
				}
				else if (effect == DragDropEffects.Copy)
				{
					Parent.Tag = "CopySheet";
					SheetCommands.CopySheetCommand command = new SheetCommands.CopySheetCommand(source, sheet, true);
					if (!RunCommand(command))
						Parent.Tag = null;
				}
			}
		}

		internal override object Target { get { return sheet; } }

		/// <summary>
		/// Worksheets open the worksheet options panel. Any other sheet uses SheetEditor2, which
		/// SetView binds to the chart sheet.
		/// </summary>
		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view;
			if (Worksheet != null)
			{
				view = builder.Find(typeof(WorksheetOptionsPanel));
				if (view == null)
				{
					view = new WorksheetOptionsPanel(Explorer);
					builder.Add(view);
				}
				SetView(view);
				return view;
			}
			view = builder.Find(typeof(SheetEditor2));
			if (view == null)
			{
				view = new SheetEditor2(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}

		/// <summary>
		/// Chooses the target by the panel's type, matching the choice made in CreateView.
		/// </summary>
		internal override void SetView(PanelBase view)
		{
			if (view is WorksheetOptionsPanel)
			{
				((WorksheetOptionsPanel)view).SetTarget(Worksheet);
				return;
			}
			((SheetEditor2)view).SetTarget(ChartSheet);
		}

		internal void Assign(ISheet sheet) 
		{ 
			this.sheet = sheet;
			Text = sheet.Name;

			Nodes.Clear();
			IWorksheet ws = Worksheet;
			if (ws != null)
			{
				Nodes.Add(new DefinedNamesNode(Owner, ws));
				Nodes.Add(new OutlineNode(Owner, ws));
				Nodes.Add(new PageSetupNode(Owner, ws));
			}
		}

		internal void UpdateDefinedNames()
		{
			if (Worksheet != null)
				DefinedNames.Update();
		}

		/// <summary>
		/// Chart sheets have no page-setup child, hence the worksheet check.
		/// </summary>
		internal void UpdatePageSetup()
		{
			if(Worksheet != null)((PageSetupNode)Nodes["PageSetup"]).Update();
		}

		internal ISheet Sheet { get { return sheet; } }
		internal IChartSheet ChartSheet { get { return Sheet as IChartSheet; } }
		internal IWorksheet Worksheet { get { return Sheet as IWorksheet; } }

		private IWorkbook Workbook { get { return sheet.Workbook; } }
		private bool CanMove { get { return VisibleSheetCount > 1; } }
		private DefinedNamesNode DefinedNames { get { return (DefinedNamesNode)Nodes["DefinedNames"]; } }
		private DocumentPropertiesNode DocumentProperties { get { return (DocumentPropertiesNode)Nodes["DocumentProperties"]; } }

		private int VisibleSheetCount
		{
			get
			{
				int count = 0;
				ISheets sheets = Workbook.Sheets;
				for (int i = 0; i < sheets.Count; i++)
				{
					if (sheets[i].Visible == SheetVisibility.Visible)
						count++;
				}
				return count;
			}
		}
	}

	/// <summary>
	/// Each constructor fills either workbook or worksheet, never both. IsWorksheetScope tells
	/// which one applies.
	/// </summary>
	private class DefinedNamesNode : ExplorerNode2
	{
		private INames names;
		private IWorkbook workbook;
		private IWorksheet worksheet;

		internal DefinedNamesNode(ExplorerBase explorer, IWorkbook workbook) : base(explorer)
		{
			this.workbook = workbook;
			Assign(workbook.Names);
		}

		internal DefinedNamesNode(ExplorerBase explorer, IWorksheet worksheet) : base(explorer)
		{
			this.worksheet = worksheet;
			Assign(worksheet.Names);
		}

		internal override string TreeNodeType { get { return "DefinedNames"; } }
		internal override bool HasButtonAddDefinedName { get { return true; } }
		internal override bool ButtonAddDefinedNameEnabled { get { return CanEdit; } }
		/// <summary>
		/// Uses the active view's selection as the range for the new name. With no selection, it
		/// falls back to the first cell of the scope worksheet or of the workbook's first
		/// worksheet. EndUpdate sits in finally so it runs even if the command throws.
		/// </summary>
		internal override void AddDefinedName()
		{
			BeginUpdate();
			try
			{
				IRange range = ActiveView.GetSelectedRange();
				InsertCommands.AddNameCommand command;
				if (range == null)
				{
					if (IsWorksheetScope)
						range = Worksheet.Cells[0, 0];
					else
					{
						IWorksheet firstWorksheet = Workbook.Worksheets[0];
						if (firstWorksheet != null)
							range = firstWorksheet.Cells[0, 0];
					}
				}
				Tag = "AddDefinedName";
				command = new InsertCommands.AddNameCommand(Workbook, names, range);
				if (!RunCommand(command))
					Tag = null;
			}
			finally
			{
				EndUpdate();
			}
		}

		internal override object Target { get { return names; } }

		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(DefinedNamesEditor));
			if (view == null)
			{
				view = new DefinedNamesEditor(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}

		internal override void SetView(PanelBase view) { ((DefinedNamesEditor)view).SetTarget(names); }

		/// <summary>
		/// Only names whose Visible flag is set get a child node.
		/// </summary>
		internal void Assign(INames names)
		{
			this.names = names;
			Text = "Defined Names";
			Nodes.Clear();
			for (int i = 0; i < names.Count; i++)
			{
				IName name = names[i];
				if (name.Visible)
					Nodes.Add(new DefinedNameNode(Owner, name));
			}
		}

		/// <summary>
		/// Read-only blocks editing. Otherwise the scope worksheet, or for workbook scope the
		/// active worksheet, must exist and not have its contents protected.
		/// </summary>
		internal bool CanEdit
		{
			get
			{
				if (((ExplorerBaseImpl)Explorer).ReadOnly)
					return false;
				IWorksheet target = IsWorksheetScope ? worksheet : workbook.ActiveWorksheet;
				return target != null && !target.ProtectContents;
			}
		}

		internal bool IsWorksheetScope { get { return Worksheet != null; } }

		internal IWorkbook Workbook
		{
			get
			{
				if (!IsWorksheetScope)
					return workbook;
				return Worksheet.Workbook;
			}
		}

		internal IWorksheet Worksheet { get { return worksheet; } }

		/// <summary>
		/// Same two-pass reconciliation as WorkbookSetNode.Update. Every kept node is re-assigned
		/// to refresh its text. selected is true only when a new node took the marker, and it is
		/// passed on to UpdateButtons.
		/// </summary>
		internal void Update()
		{
			for (int i = Nodes.Count; --i >= 0; )
			{
				DefinedNameNode node = (DefinedNameNode)Nodes[i];
				IName name = node.DefinedName;
				if (!names.Contains(name) || !name.Visible)
					Nodes.Remove(node);
			}

			int index = 0;
			bool selected = false;
			for (int i = 0; i < names.Count; i++)
			{
				IName name = names[i];
				if (name.Visible)
				{
					DefinedNameNode node = index < Nodes.Count ? (DefinedNameNode)Nodes[index] : null;
					if (node == null || node.DefinedName != name)
					{
						node = (DefinedNameNode)FindNode(name);
						if (node == null)
						{
							node = new DefinedNameNode(Owner, name);
							if (Tag != null)
							{
								Tag = node;
								selected = true;
							}
						}
						else
						{
							node.Assign(name);
							Nodes.Remove(node);
						}
						Nodes.Insert(index, node);
					}
					else
						node.Assign(name);
					index++;
				}
			}
			UpdateButtons(false, selected);
		}

		[Conditional("DEBUG")]
		internal void SanityCheck()
		{
			int index = 0;
			foreach (TreeNode node in Nodes)
			{
				DefinedNameNode definedNameNode = (DefinedNameNode)node;
				IName name = names[index++];
				while (!name.Visible)
					name = names[index++];
			}
		}
	}

	/// <summary>
	/// The parent must be a DefinedNamesNode, which supplies the workbook and edit permission.
	/// </summary>
	private class DefinedNameNode : ExplorerNode2
	{
		private IName name;

		internal DefinedNameNode(ExplorerBase explorer, IName name) : base(explorer) { Assign(name); }

		internal override string TreeNodeType { get { return "DefinedName"; } }
		internal override bool HasButtonDelete { get { return true; } }
		internal override bool ButtonDeleteEnabled { get { return DefinedNames.CanEdit; } }
		internal override void Delete()
		{
			RunCommand(new InsertCommands.DeleteNameCommand(Workbook, name));
		}
		internal override bool HasButtonRename { get { return true; } }
		internal override bool ButtonRenameEnabled { get { return DefinedNames.CanEdit; } }
		/// <summary>
		/// The marker is this node itself, so the renamed entry can be found again after the
		/// parent's Update.
		/// </summary>
		internal override bool Rename(string newName)
		{
			if (newName == null || newName.Length == 0)
				return false;

			Parent.Tag = this;
			InsertCommands.RenameNameCommand command = new InsertCommands.RenameNameCommand(Workbook, name, newName);
			bool result = RunCommand(command);
			if (!result)
				Parent.Tag = null;
			return result;
		}

		internal override object Target { get { return name; } }

		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(DefinedNameEditor));
			if (view == null)
			{
				view = new DefinedNameEditor(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}

		internal override void SetView(PanelBase view) { ((DefinedNameEditor)view).SetTarget(name); }

		internal void Assign(IName name)
		{
			this.name = name;
			Text = name.Name;
			Nodes.Clear();
		}

		internal IName DefinedName { get { return name; } }
		internal IWorkbook Workbook { get { return DefinedNames.Workbook; } }
		private DefinedNamesNode DefinedNames { get { return (DefinedNamesNode)Parent; } }
	}

	/// <summary>
	/// Has two fixed children, statistics first and custom properties second.
	/// WorkbookNode.CustomProperties reads the second by index.
	/// </summary>
	private class DocumentPropertiesNode : ExplorerNode2
	{
		private IWorkbook workbook;

		internal DocumentPropertiesNode(ExplorerBase explorer, IWorkbook workbook) : base(explorer) { Assign(workbook); }

		internal override string TreeNodeType { get { return "DocumentProperties"; } }
		internal override object Target { get { return workbook.BuiltinDocumentProperties; } }

		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(DocumentPropertiesEditor));
			if (view == null)
			{
				view = new DocumentPropertiesEditor(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}

		internal override void SetView(PanelBase view) { ((DocumentPropertiesEditor)view).SetTarget(workbook); }

		internal void Assign(IWorkbook value)
		{
			workbook = value;
			Text = "Document Properties";
			Nodes.Clear();
			Nodes.Add(new DocumentStatisticsNode(Owner, value));
			Nodes.Add(new CustomDocumentPropertiesNode(Owner, value));
		}

		[Conditional("DEBUG")]
		internal void SanityCheck()
		{
		}
	}

	private class DocumentStatisticsNode : ExplorerNode2
	{
		private IWorkbook workbook;
		internal DocumentStatisticsNode(ExplorerBase explorer, IWorkbook workbook) : base(explorer) { this.workbook = workbook; Update(); }
		internal override string TreeNodeType { get { return "DocumentStatistics"; } }
		internal override object Target { get { return workbook.BuiltinDocumentProperties; } }
		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(DocumentStatisticsEditor));
			if (view == null)
			{
				view = new DocumentStatisticsEditor(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}

		internal override void SetView(PanelBase view) { ((DocumentStatisticsEditor)view).SetTarget(workbook); }
		internal void Update()
		{
			Text = "Document Statistics";
			Nodes.Clear();
		}
		[Conditional("DEBUG")]
		internal void SanityCheck()
		{
		}
	}
	
	/// <summary>
	/// The cast requires the workbook to be a WorkbookImpl. Every custom property gets a child
	/// node, with no visibility filter.
	/// </summary>
	private class CustomDocumentPropertiesNode : ExplorerNode2
	{
		private WorkbookImpl workbook;
		internal CustomDocumentPropertiesNode(ExplorerBase explorer, IWorkbook workbook) : base(explorer) { this.workbook = (WorkbookImpl)workbook; Reset(); }
		internal override string TreeNodeType { get { return "CustomDocumentProperties"; } }
		internal override bool HasButtonAddCustomProperty { get { return true; } }
		internal override bool ButtonAddCustomPropertyEnabled { get { return CanEdit; } }
		/// <summary>
		/// Adds a property with a null first argument and an empty string. The marker lets the next
		/// Update put the created node in Tag.
		/// </summary>
		internal override void AddCustomProperty()
		{
			BeginUpdate();
			try
			{
				Tag = "AddCustomDocumentProperty";
				InsertCommands.AddDocumentPropertyCommand command = new InsertCommands.AddDocumentPropertyCommand(workbook, null, string.Empty);
				if (!RunCommand(command))
					Tag = null;
			}
			finally
			{
				EndUpdate();
			}
		}
		internal override object Target { get { return workbook.GetCustomDocumentProperties(); } }
		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(CustomPropertiesPanel));
			if (view == null)
			{
				view = new CustomPropertiesPanel(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}

		internal override void SetView(PanelBase view) 
		{ 
			((CustomPropertiesPanel)view).SetTarget((IDocumentProperties)workbook.GetCustomDocumentProperties()); 
		}
		/// <summary>
		/// Rebuilds the children from scratch, one per property in collection order.
		/// </summary>
		internal void Reset()
		{
			Text = "Custom Properties";
			Nodes.Clear();
			DocumentPropertiesImpl properties = Properties; 
			for (int i = 0; i < properties.Count; i++)
				Nodes.Add(new CustomDocumentPropertyNode(Owner, properties.Get(i)));
		}
		internal WorkbookImpl Workbook { get { return this.workbook; } }
		internal DocumentPropertiesImpl Properties { get { return workbook.GetCustomDocumentProperties(); } }
		internal bool CanEdit { get { return !((ExplorerBaseImpl)Explorer).ReadOnly; } }
		/// <summary>
		/// Removes nodes whose property is gone, then walks the properties in order, moving,
		/// creating or re-assigning nodes at the running index. selected follows the same rule as
		/// in DefinedNamesNode.Update.
		/// </summary>
		internal void Update()
		{
			DocumentPropertiesImpl properties = Properties;

			int index;
			for (int i = Nodes.Count; --i >= 0; )
			{
				CustomDocumentPropertyNode node = (CustomDocumentPropertyNode)Nodes[i];
				DocumentPropertyImpl property = node.Property;
				if (!properties.Contains(property))
					Nodes.Remove(node);
			}

			index = 0;
			bool selected = false;
			for (int i = 0; i < Properties.Count; i++)
			{
				DocumentPropertyImpl property = Properties.Get(i);
				CustomDocumentPropertyNode node = index < Nodes.Count ? (CustomDocumentPropertyNode)Nodes[index] : null;
				if (node == null || node.Property != property)
				{
					node = (CustomDocumentPropertyNode)FindNode(property);
					if (node == null)
					{
						node = new CustomDocumentPropertyNode(Owner, property);
						if (Tag != null)
						{
							Tag = node;
							selected = true;
						}
					}
					else
					{
						node.Assign(property);
						Nodes.Remove(node);
					}
					Nodes.Insert(index, node);
				}
				else
					node.Assign(property);
				index++;
			}
			UpdateButtons(false, selected);
		}
		[Conditional("DEBUG")]
		internal void SanityCheck()
		{
		}
	}

	private class CustomDocumentPropertyNode : ExplorerNode2
	{
		private DocumentPropertyImpl customDocumentProperty;
		internal CustomDocumentPropertyNode(ExplorerBase explorer, DocumentPropertyImpl documentProperty) : base(explorer) { Assign(documentProperty); }
		internal override string TreeNodeType { get { return "CustomDocumentProperty"; } }
		internal override bool HasButtonDelete { get { return true; } }
		internal override bool ButtonDeleteEnabled { get { return CustomProperties.CanEdit; } }
		internal override void Delete()
		{
			RunCommand(new InsertCommands.DeleteDocumentPropertyCommand(Workbook, (IDocumentProperty)customDocumentProperty));
		}
		internal override bool HasButtonRename { get { return true; } }
		internal override bool ButtonRenameEnabled { get { return CustomProperties.CanEdit; } }
		/// <summary>
		/// Renaming to the current name succeeds without a command. A name already used in the
		/// parent collection is refused. Otherwise the node marks itself on the parent before the
		/// rename command runs.
		/// </summary>
		internal override bool Rename(string name)
		{
			if (name == null || name.Length == 0)
				return false;

			// Ignore attempts to rename us to our own name.
			if (customDocumentProperty.Name == name)
				return true;

			if (customDocumentProperty.Parent.ContainsName(name))
				return false;

			Parent.Tag = this;
			InsertCommands.RenameDocumentPropertyCommand command = new InsertCommands.RenameDocumentPropertyCommand(Workbook, (IDocumentProperty)customDocumentProperty, name);
			bool result = RunCommand(command);
			if (!result)
				Parent.Tag = null;
			return result;
		}
		internal override object Target { get { return customDocumentProperty; } }
		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(CustomDocumentPropertyPanel));
			if (view == null)
			{
				view = new CustomDocumentPropertyPanel(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}
		internal override void SetView(PanelBase view)
		{
			((CustomDocumentPropertyPanel)view).SetTarget((IDocumentProperty)customDocumentProperty);
		}
		internal void Assign(DocumentPropertyImpl customDocumentProperty)
		{ 
			this.customDocumentProperty = customDocumentProperty;
			Text = customDocumentProperty.Name;
			Nodes.Clear();
		}
		internal DocumentPropertyImpl Property { get { return customDocumentProperty; } }
		internal IWorkbook Workbook { get { return CustomProperties.Workbook; } }
		private CustomDocumentPropertiesNode CustomProperties { get { return (CustomDocumentPropertiesNode)Parent; } }
	}

	/// <summary>
	/// Leaf node bound to a worksheet's outline.
	/// </summary>
	private class OutlineNode : ExplorerNode2
	{
		private IWorksheet worksheet;
		internal OutlineNode(ExplorerBase explorer, IWorksheet worksheet) : base(explorer) { Assign(worksheet); }
		internal override string TreeNodeType { get { return "Outline"; } }
		internal override object Target { get { return worksheet.Outline; } }
		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(OutlineEditor));
			if (view == null)
			{
				view = new OutlineEditor(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}
		internal override void SetView(PanelBase view) { ((OutlineEditor)view).SetTarget(worksheet); }
		internal void Assign(IWorksheet worksheet)
		{
			this.worksheet = worksheet;
			Text = "Outline";
			Nodes.Clear();
		}
	}

	/// <summary>
	/// Holds margins, header, footer and sheet children in that order. Update refreshes only header
	/// and footer, since only those have children that come and go.
	/// </summary>
	private class PageSetupNode : ExplorerNode2
	{
		private IWorksheet worksheet;
		internal PageSetupNode(ExplorerBase explorer, IWorksheet worksheet) : base(explorer) { Assign(worksheet); }
		internal override string TreeNodeType { get { return "PageSetup"; } }
		internal override object Target { get { return worksheet.PageSetup; } }
		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(PageSetupEditor));
			if (view == null)
			{
				view = new PageSetupEditor(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}
		internal override void SetView(PanelBase view) 
		{ 
			((PageSetupEditor)view).SetTarget((IPrintable)worksheet); 
		}
		internal void Assign(IWorksheet worksheet)
		{
			this.worksheet = worksheet;
			Text = "Page Setup";
			Nodes.Clear();
			Nodes.Add(new PageSetupMarginsNode(Owner, worksheet));
			Nodes.Add(new PageSetupHeaderNode(Owner, worksheet));
			Nodes.Add(new PageSetupFooterNode(Owner, worksheet));
			Nodes.Add(new PageSetupSheetNode(Owner, worksheet));
		}
		internal void Update()
		{
			((PageSetupHeaderNode)Nodes["PageSetupHeader"]).Update();
			((PageSetupFooterNode)Nodes["PageSetupFooter"]).Update();
		}
	}

	private class PageSetupMarginsNode : ExplorerNode2
	{
		private IWorksheet worksheet;
		internal PageSetupMarginsNode(ExplorerBase explorer, IWorksheet worksheet) : base(explorer) { Assign(worksheet); }
		internal override string TreeNodeType { get { return "PageSetupMargins"; } }
		internal override object Target { get { return worksheet.PageSetup; } }
		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(PageSetupMarginsPanel));
			if (view == null)
			{
				view = new PageSetupMarginsPanel(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}
		internal override void SetView(PanelBase view) 
		{ 
			((PageSetupMarginsPanel)view).SetTarget((IPrintable)worksheet); 
		}
		internal void Assign(IWorksheet worksheet)
		{
			this.worksheet = worksheet;
			Text = "Margins";
			Nodes.Clear();
		}
	}

	private class PageSetupHeaderNode : ExplorerNode2
	{
		private IWorksheet worksheet; 
		internal PageSetupHeaderNode(ExplorerBase explorer, IWorksheet worksheet) : base(explorer) { Assign(worksheet); }
		internal override string TreeNodeType { get { return "PageSetupHeader"; } }
		internal override object Target { get { return worksheet.PageSetup; } }
		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(PageSetupHeaderEditor));
			if (view == null)
			{
				view = new PageSetupHeaderEditor(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}
		internal override void SetView(PanelBase view) { ((PageSetupHeaderEditor)view).SetTarget((IPrintable)worksheet); }
		/// <summary>
		/// Adds an image child for each header section whose text contains the picture code
		/// "&amp;G", up to three.
		/// </summary>
		internal void Assign(IWorksheet worksheet)
		{
			this.worksheet = worksheet;
			Text = "Header";
			Nodes.Clear();
			IPageSetup pageSetup = worksheet.PageSetup;
			if (pageSetup.LeftHeader.Contains("&G"))
				Nodes.Add(new PageSetupImageNode(Owner, worksheet, pageSetup.LeftHeaderPicture, "Left Picture"));
			if (pageSetup.CenterHeader.Contains("&G"))
				Nodes.Add(new PageSetupImageNode(Owner, worksheet, pageSetup.CenterHeaderPicture, "Center Picture"));
			if (pageSetup.RightHeader.Contains("&G"))
				Nodes.Add(new PageSetupImageNode(Owner, worksheet, pageSetup.RightHeaderPicture, "Right Picture"));
		}
		/// <summary>
		/// Rebuilds the image children from the current header text, discarding the old nodes.
		/// </summary>
		internal void Update()
		{
			Nodes.Clear();
			IPageSetup pageSetup = worksheet.PageSetup;
			if (pageSetup.LeftHeader.Contains("&G"))
				Nodes.Add(new PageSetupImageNode(Owner, worksheet, pageSetup.LeftHeaderPicture, "Left Picture"));
			if (pageSetup.CenterHeader.Contains("&G"))
				Nodes.Add(new PageSetupImageNode(Owner, worksheet, pageSetup.CenterHeaderPicture, "Center Picture"));
			if (pageSetup.RightHeader.Contains("&G"))
				Nodes.Add(new PageSetupImageNode(Owner, worksheet, pageSetup.RightHeaderPicture, "Right Picture"));
		}
	}

	private class PageSetupFooterNode : ExplorerNode2
	{
		private IWorksheet worksheet;
		internal PageSetupFooterNode(ExplorerBase explorer, IWorksheet worksheet) : base(explorer) { Assign(worksheet); }
		internal override string TreeNodeType { get { return "PageSetupFooter"; } }
		internal override object Target { get { return worksheet.PageSetup; } }
		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(PageSetupFooterEditor));
			if (view == null)
			{
				view = new PageSetupFooterEditor(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}
		internal override void SetView(PanelBase view) { ((PageSetupFooterEditor)view).SetTarget((IPrintable)worksheet); }
		/// <summary>
		/// Mirrors the header node for the three footer sections.
		/// </summary>
		internal void Assign(IWorksheet worksheet)
		{
			this.worksheet = worksheet;
			Text = "Footer";
			Nodes.Clear();
			IPageSetup pageSetup = worksheet.PageSetup;
			if (pageSetup.LeftFooter.Contains("&G"))
				Nodes.Add(new PageSetupImageNode(Owner, worksheet, pageSetup.LeftFooterPicture, "Left Picture"));
			if (pageSetup.CenterFooter.Contains("&G"))
				Nodes.Add(new PageSetupImageNode(Owner, worksheet, pageSetup.CenterFooterPicture, "Center Picture"));
			if (pageSetup.RightFooter.Contains("&G"))
				Nodes.Add(new PageSetupImageNode(Owner, worksheet, pageSetup.RightFooterPicture, "Right Picture"));
		}
		internal void Update()
		{
			Nodes.Clear();
			IPageSetup pageSetup = worksheet.PageSetup;
			if (pageSetup.LeftFooter.Contains("&G"))
				Nodes.Add(new PageSetupImageNode(Owner, worksheet, pageSetup.LeftFooterPicture, "Left Picture"));
			if (pageSetup.CenterFooter.Contains("&G"))
				Nodes.Add(new PageSetupImageNode(Owner, worksheet, pageSetup.CenterFooterPicture, "Center Picture"));
			if (pageSetup.RightFooter.Contains("&G"))
				Nodes.Add(new PageSetupImageNode(Owner, worksheet, pageSetup.RightFooterPicture, "Right Picture"));
		}
	}

	/// <summary>
	/// Leaf node for one header or footer picture, labelled by its section.
	/// </summary>
	private class PageSetupImageNode : ExplorerNode2
	{
		private IWorksheet worksheet;
		private IGraphic picture;
		internal PageSetupImageNode(ExplorerBase explorer, IWorksheet worksheet, IGraphic picture, string text) : base(explorer) { Assign(worksheet, picture, text); }
		internal override string TreeNodeType { get { return "PageSetupImage"; } }
		internal override object Target { get { return picture; } }
		internal void Assign(IWorksheet worksheet, IGraphic picture, string text)
		{
			this.worksheet = worksheet;
			this.picture = picture;
			Text = text;
			Nodes.Clear();
		}
		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(PageSetupImagePanel));
			if (view == null)
			{
				view = new PageSetupImagePanel(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}
		internal override void SetView(PanelBase view) { ((PageSetupImagePanel)view).SetTarget((IPrintable)worksheet, picture); }
		internal override bool HasButtonDelete { get { return true; } }
		internal override bool ButtonDeleteEnabled { get { return true; } }
		/// <summary>
		/// The cast requires the picture to be a Shapes.ShapeImpl.Graphic. The graphic is detached
		/// and then deleted inside a BeginUpdate/EndUpdate pair. The node then removes itself
		/// directly, without running a command.
		/// </summary>
		internal override void Delete()
		{
			BeginUpdate();
			try
			{
				((Shapes.ShapeImpl.Graphic)picture).Detach();
				picture.Delete();
			}
			finally
			{
				EndUpdate();
			}
			Remove();
		}
	}

	/// <summary>
	/// Leaf node bound to the worksheet's sheet-level print settings panel.
	/// </summary>
	private class PageSetupSheetNode : ExplorerNode2
	{
		private IWorksheet worksheet;
		internal PageSetupSheetNode(ExplorerBase explorer, IWorksheet worksheet) : base(explorer) { Assign(worksheet); }
		internal override string TreeNodeType { get { return "PageSetupSheet"; } }
		internal override object Target { get { return worksheet.PageSetup; } }
		internal override PanelBase CreateView(ViewBuilder builder)
		{
			PanelBase view = builder.Find(typeof(PageSetupSheetPanel));
			if (view == null)
			{
				view = new PageSetupSheetPanel(Explorer);
				builder.Add(view);
			}
			SetView(view);
			return view;
		}
		internal override void SetView(PanelBase view) { ((PageSetupSheetPanel)view).SetTarget((IPrintable)worksheet); }
		internal void Assign(IWorksheet worksheet)
		{
			this.worksheet = worksheet;
			Text = "Sheet";
			Nodes.Clear();
		}
	}
}
