/*
 * Builds the shape branch of an explorer tree. ShapeSelectionNode adds itself to the explorer's
 * TreeView with one child per category enabled in the ShapeExplorer's CategoryFlags, and each
 * child supplies its own options panel. Children get a shapeOrder in creation order, and
 * SetNodeVisible uses it to put a hidden child back at its old position. UpdateNodes reads the
 * current selection kinds and shows or hides each child by testing them against per-category
 * masks. Panels are looked up by type in the explorer group given to 蔑, so each panel type is
 * built once and then reused, with 菢 binding it to the node before it is returned.
 */
using System.Runtime.CompilerServices;
using SpreadsheetGear.Shapes;
using SpreadsheetGear.Windows.Forms;
using SG = SpreadsheetGear;

internal abstract partial class ShapeNode : ExplorerNode
{

	/// <summary>
	/// Sibling position given at creation, compared against other children when a hidden node is
	/// reinserted.
	/// </summary>
	private int shapeOrder;

	internal ShapeNode( SG.Windows.Forms.ExplorerBase explorerBase, int shapeOrder )
		: base( explorerBase )
	{
		this.shapeOrder = shapeOrder;
	}

	[SpecialName]
	internal int GetShapeOrder()
	{
		return shapeOrder;
	}

	[SpecialName]
	internal bool HasShapeSelection()
	{
		return this.쌨().햳();
	}

	[SpecialName]
	internal ShapeExplorer GetShapeExplorer()
	{
		return ( ShapeExplorer )this.쑗();
	}

	[SpecialName]
	internal 缹 GetSelectionKinds()
	{
		return this.쌨().짝();
	}

	[SpecialName]
	internal IShapeRange GetShapeRange()
	{
		return this.쌨().쥸();
	}

	/// <summary>
	/// Default binding only refreshes the panel. Subclasses that hold an adapter override this to
	/// hand the adapter to their panel instead.
	/// </summary>
	internal override void 菢( PanelBase theExplorer )
	{
		theExplorer.RefreshState();
	}

	internal class ShapeSelectionNode : ShapeNode
	{

		/// <summary>
		/// Used when the selection reports no kinds at all. Traced through the masks below, 12800
		/// passes the Fill (512), Line (4096) and Protection (shares 8192) tests and fails
		/// Alignment, Font, AutoShape and Control.
		/// </summary>
		private const 缹 DefaultSelectionKinds = ( 缹 )12800;
		private const 缹 AlignmentKinds = ( 缹 )1;
		private const 缹 FontKinds = ( 缹 )2048;
		private const 缹 FillKinds = ( 缹 )512;
		private const 缹 LineKinds = ( 缹 )4096;
		/// <summary>
		/// ProtectionKinds and ControlKinds span several bits, so their node shows when any one of
		/// those bits is set in the selection kinds.
		/// </summary>
		private const 缹 ProtectionKinds = ( 缹 )24576;
		private const 缹 AutoShapeKinds = ( 缹 )524288;
		private const 缹 ControlKinds = ( 缹 )378;

		/// <summary>
		/// Each field stays null when its category flag was off at construction; SetNodeVisible
		/// ignores null nodes, so those categories never appear.
		/// </summary>
		private AlignmentNode alignmentNode;
		private AutoShapeNode autoShapeNode;
		private ControlNode controlNode;
		private FillNode fillNode;
		private FontNode fontNode;
		private LineNode lineNode;
		private ProtectionNode protectionNode;

		internal ShapeSelectionNode( SG.Windows.Forms.ExplorerBase explorerBase )
			: base( explorerBase, 0 )
		{
			// InitializeNodes must run first so the child fields exist; UpdateNodes( true ) then
			// forces a visibility pass even when there is no shape range yet.
			InitializeNodes();
			UpdateNodes( true );
		}

		[SpecialName]
		internal override string 葇()
		{
			return "Shape";
		}

		internal override ExplorerNode 蒬( object anObject )
		{
			// Any IShapeRange resolves to this node; other objects go to the base lookup.
			if ( anObject is IShapeRange )
				return this;
			return base.蒬( anObject );
		}

		internal override PanelBase 蔑( 鹑 theExplorerGroup )
		{
			// A ShapeNodeData already registered with the group is reused; only on the first
			// request is one built, with the explorer's current category flags, and registered.
			PanelBase panel = theExplorerGroup.샊( typeof( ShapeNodeData ) );
			if ( panel == null )
			{
				panel = new ShapeNodeData( this.쏲(), GetShapeExplorer().CategoryFlags );
				theExplorerGroup.샊( panel );
			}
			this.菢( panel );
			return panel;
		}

		internal override ExplorerNode 蕶()
		{
			// With only some categories enabled, the first visible child stands in for this node.
			// With All categories, or no visible children, base behaviour applies.
			if ( !this.ShowsAllCategories() && this.Nodes.Count > 0 )
				return ( ExplorerNode )this.FirstNode;
			return base.蕶();
		}

		internal void UpdateNodes( bool refreshNodes )
		{
			// With refreshNodes false the pass is skipped when there is no shape range, so the
			// current visibility stays as it was.
			if ( refreshNodes || this.GetShapeRange() != null )
			{
				缹 selectionKinds = this.GetSelectionKinds();
				if ( selectionKinds == 0 )
					selectionKinds = DefaultSelectionKinds;
				// For selection kinds 2049, only the Alignment (1) and Font (2048) tests pass, so
				// only those two children stay visible.
				SetNodeVisible( alignmentNode, ( selectionKinds & AlignmentKinds ) != 0 );
				SetNodeVisible( fontNode, ( selectionKinds & FontKinds ) != 0 );
				SetNodeVisible( fillNode, ( selectionKinds & FillKinds ) != 0 );
				SetNodeVisible( lineNode, ( selectionKinds & LineKinds ) != 0 );
				SetNodeVisible( protectionNode, ( selectionKinds & ProtectionKinds ) != 0 );
				SetNodeVisible( autoShapeNode, ( selectionKinds & AutoShapeKinds ) != 0 );
				SetNodeVisible( controlNode, ( selectionKinds & ControlKinds ) != 0 );
			}
		}

		[SpecialName]
		private bool ShowsAllCategories()
		{
			return GetShapeExplorer().CategoryFlags == ShapeExplorerCategoryFlags.All;
		}

		private void InitializeNodes()
		{
			this.Text = "ShapeSelection";
			this.Nodes.Clear();
			// Orders are handed out only to children actually created, so with Alignment off Font
			// gets order 0. The relative order still follows the fixed category sequence below.
			int shapeOrder = 0;
			ShapeExplorerCategoryFlags categoryFlagse = this.GetShapeExplorer().CategoryFlags;
			if ( ( categoryFlagse & ShapeExplorerCategoryFlags.Alignment ) != 0 )
				this.Nodes.Add( alignmentNode = new AlignmentNode( this.쑗(), shapeOrder++ ) );
			if ( ( categoryFlagse & ShapeExplorerCategoryFlags.Font ) != 0 )
				this.Nodes.Add( fontNode = new FontNode( this.쑗(), shapeOrder++ ) );
			if ( ( categoryFlagse & ShapeExplorerCategoryFlags.Fill ) != 0 )
				this.Nodes.Add( fillNode = new FillNode( this.쑗(), shapeOrder++ ) );
			if ( ( categoryFlagse & ShapeExplorerCategoryFlags.Line ) != 0 )
				this.Nodes.Add( lineNode = new LineNode( this.쑗(), shapeOrder++ ) );
			if ( ( categoryFlagse & ShapeExplorerCategoryFlags.Protection ) != 0 )
				this.Nodes.Add( protectionNode = new ProtectionNode( this.쑗(), shapeOrder++ ) );
			if ( ( categoryFlagse & ShapeExplorerCategoryFlags.AutoShape ) != 0 )
				this.Nodes.Add( autoShapeNode = new AutoShapeNode( this.쑗(), shapeOrder++ ) );
			if ( ( categoryFlagse & ShapeExplorerCategoryFlags.Control ) != 0 )
				this.Nodes.Add( controlNode = new ControlNode( this.쑗(), shapeOrder++ ) );
			// This node becomes a root of the TreeView only after its children are attached.
			this.쑗().TreeView.Nodes.Add( this );
		}

		/// <summary>
		/// Shows or hides one child while keeping the visible children sorted by shape order.
		/// </summary>
		private void SetNodeVisible( ShapeNode shapeNode, bool visible )
		{
			if ( shapeNode != null )
			{
				if ( visible )
				{
					// The Contains check stops a visible node from being added twice, so repeated
					// calls have no further effect.
					if ( !this.Nodes.Contains( shapeNode ) )
					{
						// Inserts before the first sibling with a larger order. For example, with
						// orders 0 and 3 present and order 2 returning, it goes in at index 1; if
						// no sibling is larger it is appended.
						for ( int nodeIndex = 0; nodeIndex < Nodes.Count; nodeIndex++ )
							if ( shapeNode.GetShapeOrder() < ( ( ShapeNode )Nodes[ nodeIndex ] ).GetShapeOrder() )
							{
								this.Nodes.Insert( nodeIndex, shapeNode );
								return ;
							}

						this.Nodes.Add( shapeNode );
					}
				}
				else
					if ( this.Nodes.Contains( shapeNode ) )
						this.Nodes.Remove( shapeNode );
			}
		}
	}

	private class AlignmentNode : ShapeNode
	{

		/// <summary>
		/// Created once per node and handed to the panel each time 菢 binds it.
		/// </summary>
		private 䲦.샊 alignmentAdapter;

		internal AlignmentNode( SG.Windows.Forms.ExplorerBase explorerBase, int shapeOrder )
			: base( explorerBase, shapeOrder )
		{
			this.alignmentAdapter = new 䲦.샊.솔( this.쏲() );
			InitializeNode();
		}

		[SpecialName]
		internal override string 葇()
		{
			return "Alignment";
		}

		internal override PanelBase 蔑( 鹑 theExplorerGroup )
		{
			PanelBase panel = theExplorerGroup.샊( typeof( AlignmentNodeData ) );
			if ( panel == null )
			{
				panel = new AlignmentNodeData( this.쏲() );
				theExplorerGroup.샊( panel );
			}
			this.菢( panel );
			return panel;
		}

		/// <summary>
		/// Replaces the base refresh by binding the shared panel, expected to be an
		/// AlignmentNodeData, to this node's adapter.
		/// </summary>
		internal override void 菢( PanelBase theExplorer )
		{
			( theExplorer as AlignmentNodeData ).샊( alignmentAdapter );
		}

		private void InitializeNode()
		{
			this.Text = "Alignment";
			this.Nodes.Clear();
		}
	}

	/// <summary>
	/// Uses the inherited 菢, so its panel is only refreshed and not bound to an adapter.
	/// </summary>
	private class AutoShapeNode : ShapeNode
	{

		internal AutoShapeNode( SG.Windows.Forms.ExplorerBase explorerBase, int shapeOrder )
			: base( explorerBase, shapeOrder )
		{
			InitializeNode();
		}

		[SpecialName]
		internal override string 葇()
		{
			return "AutoShape";
		}

		internal override PanelBase 蔑( 鹑 theExplorerGroup )
		{
			PanelBase panel = theExplorerGroup.샊( typeof( AutoShapePanel ) );
			if ( panel == null )
			{
				panel = new AutoShapePanel( this.쏲() );
				theExplorerGroup.샊( panel );
			}
			this.菢( panel );
			return panel;
		}

		private void InitializeNode()
		{
			this.Text = "AutoShape";
			this.Nodes.Clear();
		}
	}

	/// <summary>
	/// Like AutoShapeNode, binds its panel only through the inherited refresh.
	/// </summary>
	private class ControlNode : ShapeNode
	{

		internal ControlNode( SG.Windows.Forms.ExplorerBase explorerBase, int shapeOrder )
			: base( explorerBase, shapeOrder )
		{
			InitializeNode();
		}

		[SpecialName]
		internal override string 葇()
		{
			return "Control";
		}

		internal override PanelBase 蔑( 鹑 theExplorerGroup )
		{
			PanelBase panel = theExplorerGroup.샊( typeof( ControlOptionsPanel ) );
			if ( panel == null )
			{
				panel = new ControlOptionsPanel( this.쏲() );
				theExplorerGroup.샊( panel );
			}
			this.菢( panel );
			return panel;
		}

		private void InitializeNode()
		{
			this.Text = "Control";
			this.Nodes.Clear();
		}
	}

	private partial class FillNode : ShapeNode
	{

		internal FillNode( SG.Windows.Forms.ExplorerBase explorerBase, int shapeOrder )
			: base( explorerBase, shapeOrder )
		{
			this.fillAdapter = new __n81afde5ba8c5ca5cd0a1adf9.샊.섯( this.쏲() );
			InitializeNode();
		}

		[SpecialName]
		internal override string 葇()
		{
			return "Fill";
		}

		internal override PanelBase 蔑( 鹑 theExplorerGroup )
		{
			PanelBase panel = theExplorerGroup.샊( typeof( FillOptionsPanel ) );
			if ( panel == null )
			{
				panel = new FillOptionsPanel( this.쏲() );
				theExplorerGroup.샊( panel );
			}
			this.菢( panel );
			return panel;
		}

		/// <summary>
		/// Binds the shared FillOptionsPanel to this node's fill adapter.
		/// </summary>
		internal override void 菢( PanelBase theExplorer )
		{
			( theExplorer as FillOptionsPanel ).샊( fillAdapter );
		}

		private void InitializeNode()
		{
			this.Text = "Fill";
			this.Nodes.Clear();
		}
	}

	private class FontNode : ShapeNode
	{

		/// <summary>
		/// Created once per node and passed to the FontNodeData panel on each bind.
		/// </summary>
		private 为.샊 fontAdapter;

		internal FontNode( SG.Windows.Forms.ExplorerBase explorerBase, int shapeOrder )
			: base( explorerBase, shapeOrder )
		{
			this.fontAdapter = new 为.샊.쇹( this.쏲() );
			InitializeNode();
		}

		[SpecialName]
		internal override string 葇()
		{
			return "Font";
		}

		internal override PanelBase 蔑( 鹑 theExplorerGroup )
		{
			PanelBase panel = theExplorerGroup.샊( typeof( FontNodeData ) );
			if ( panel == null )
			{
				panel = new FontNodeData( this.쏲() );
				theExplorerGroup.샊( panel );
			}
			this.菢( panel );
			return panel;
		}

		internal override void 菢( PanelBase theExplorer )
		{
			( theExplorer as FontNodeData ).샊( fontAdapter );
		}

		private void InitializeNode()
		{
			this.Text = "Font";
			this.Nodes.Clear();
		}
	}

	private class LineNode : ShapeNode
	{

		/// <summary>
		/// Created once per node and passed to the LineOptionsPanel on each bind.
		/// </summary>
		private 佩.샊 lineAdapter;

		internal LineNode( SG.Windows.Forms.ExplorerBase explorerBase, int shapeOrder )
			: base( explorerBase, shapeOrder )
		{
			this.lineAdapter = new 佩.샊.섯( this.쏲() );
			InitializeNode();
		}

		[SpecialName]
		internal override string 葇()
		{
			return "Line";
		}

		internal override PanelBase 蔑( 鹑 theExplorerGroup )
		{
			PanelBase panel = theExplorerGroup.샊( typeof( LineOptionsPanel ) );
			if ( panel == null )
			{
				panel = new LineOptionsPanel( this.쏲() );
				theExplorerGroup.샊( panel );
			}
			this.菢( panel );
			return panel;
		}

		internal override void 菢( PanelBase theExplorer )
		{
			( theExplorer as LineOptionsPanel ).샊( lineAdapter );
		}

		private void InitializeNode()
		{
			this.Text = "Line";
			this.Nodes.Clear();
		}
	}

	/// <summary>
	/// Binds its panel only through the inherited refresh.
	/// </summary>
	private class ProtectionNode : ShapeNode
	{

		internal ProtectionNode( SG.Windows.Forms.ExplorerBase explorerBase, int shapeOrder )
			: base( explorerBase, shapeOrder )
		{
			InitializeNode();
		}

		[SpecialName]
		internal override string 葇()
		{
			return "Protection";
		}

		internal override PanelBase 蔑( 鹑 theExplorerGroup )
		{
			PanelBase panel = theExplorerGroup.샊( typeof( ProtectionNodeData ) );
			if ( panel == null )
			{
				panel = new ProtectionNodeData( this.쏲() );
				theExplorerGroup.샊( panel );
			}
			this.菢( panel );
			return panel;
		}

		private void InitializeNode()
		{
			this.Text = "Protection";
			this.Nodes.Clear();
		}
	}
}
