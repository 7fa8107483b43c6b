/*
 * Builds the sort branch of an explorer tree. A SortOptionsNode root holds the sort options for
 * the current range, with one SortKeyNode child per sort key. The options are loaded from a cache
 * keyed by the range address and saved back whenever a key is added, removed or copied, or a sort
 * is applied. Child nodes pass add-key actions to their parent and reach their key through the
 * parent's options by index, so UpdateKeyNodes must keep the child count and indices in step with
 * the key list. Key edits are wrapped in 섯 and 샊 calls inside try/finally.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SG = SpreadsheetGear;

internal abstract class SortNode : ExplorerNode
{

	internal SortNode( SG.Windows.Forms.ExplorerBase explorerBase )
		: base( explorerBase )
	{
	}

	#region General Properties

	/// <summary>
	/// These defaults hide and disable adding and copying keys; subclasses turn them on.
	/// </summary>
	[SpecialName]
	internal virtual bool ShowAddKey()
	{
		return false;
	}

	[SpecialName]
	internal virtual bool CanAddKey()
	{
		return false;
	}

	[SpecialName]
	internal bool IsRangeValid()
	{
		return 쌨().__n6cc9ffb7c82ec695894f72bb();
	}

	#endregion

	#region Commands

	[SpecialName]
	internal virtual bool ShowCopyKey()
	{
		return false;
	}

	[SpecialName]
	internal virtual bool CanCopyKey()
	{
		return false;
	}

	#endregion

	#region Other

	[SpecialName]
	internal SG.Windows.Forms.SortExplorer GetSortExplorer()
	{
		return ( SG.Windows.Forms.SortExplorer )쑗();
	}

	[SpecialName]
	internal 洀 GetSortCache()
	{
		return this.쏲().쒼();
	}

	#endregion

	#region Public and Internal Methods

	internal virtual void AddKey()
	{
	}

	internal virtual void CopyKey()
	{
	}

	#endregion

	internal class SortOptionsNode : SortNode
	{

		private 沛 sortOptions;

		internal SortOptionsNode( SG.Windows.Forms.ExplorerBase explorerBase )
			: base( explorerBase )
		{
			this.InitializeNode();
		}

		[SpecialName]
		internal override string 葇()
		{
			return "Sort";
		}

		[SpecialName]
		internal override bool ShowAddKey()
		{
			return true;
		}

		[SpecialName]
		internal override bool CanAddKey()
		{
			// With a valid range, a key may be added only while there are fewer keys than lines
			// along the sort direction: the row count for a non-default orientation, otherwise the
			// column count. For example, 3 columns and 3 keys under the default orientation gives
			// false.
			if ( this.IsRangeValid() )
			{
				SG.IRange range = this.솔();
				if ( this.sortOptions.쏲() != default( SG.SortOrientation ) )
					return range.RowCount > this.sortOptions.쑗().Count;
				else
					return range.ColumnCount > this.sortOptions.쑗().Count;
			}
			return false;
		}

		[SpecialName]
		internal 沛 GetSortOptions()
		{
			return this.sortOptions;
		}

		internal override void AddKey()
		{
			this.섯();
			// 샊 sits in finally so it runs even if saving or invalidating throws.
			try
			{
				// Tag keeps what 쉞 returns so that UpdateKeyNodes can swap it for the SortKeyNode
				// made for that key.
				this.Tag = this.sortOptions.쉞();
				this.SaveSortOptions();
				this.GetSortExplorer().InvalidateFlagSortKeyNodes( false );
			}
			finally
			{
				this.샊();
			}
		}

		internal void SaveSortOptions()
		{
			this.GetSortCache().샊( sortOptions );
		}

		internal bool ApplySort()
		{
			// The command is built from the current options before they are saved, then run
			// through the base class.
			SpreadsheetGear.Commands.Command command = new RangeCommands.퓩( this.솔(), this.sortOptions );
			this.SaveSortOptions();
			return base.샊( command );
		}

		internal override PanelBase 蔑( 鹑 theExplorerGroup )
		{
			PanelBase panel = theExplorerGroup.샊( typeof( SortOptionsNodeData ) );
			if ( panel == null )
			{
				panel = new SortOptionsNodeData( this.쏲() );
				theExplorerGroup.샊( panel );
			}
			this.菢( panel );
			return panel;
		}

		private void InitializeNode()
		{
			this.Text = "Sort Options";
			// The node joins the TreeView before the options load, and the options must exist
			// before UpdateKeyNodes reads them.
			this.쑗().TreeView.Nodes.Add( this );
			this.LoadSortOptions();
			this.UpdateKeyNodes();
		}

		internal override void 菢( PanelBase theExplorer )
		{
			( ( SortOptionsNodeData )theExplorer ).샊( this.sortOptions );
		}

		internal void UpdateKeyNodes()
		{
			System.Collections.Generic.List< SpreadsheetGear.SortKey > sortKeys = this.sortOptions.쑗();
			int sortKeyCount = sortKeys.Count;
			int numberOfExistingNodes = Nodes.Count;
			// Adds nodes for keys beyond the current children, or removes surplus children from
			// the end. For example, 2 nodes and 4 keys adds nodes at positions 2 and 3.
			if ( sortKeyCount > numberOfExistingNodes )
			{
				for ( int k = numberOfExistingNodes; k < sortKeyCount; k++ )
				{
					SortKeyNode node = new SortKeyNode( this.쑗() );
					Nodes.Add( node );
					// If Tag holds the key just reached, it is replaced by the node created for
					// that key.
					if ( this.Tag == sortKeys[ k ] )
						this.Tag = node;
				}
				this.샊( false, false );
			}
			else if ( sortKeyCount < numberOfExistingNodes )
			{
				for ( int k = numberOfExistingNodes; --k >= sortKeyCount; )
					Nodes.RemoveAt( k );
			}
			// Only new positions get indices. Going from 2 to 3 keys labels index 2 as Key 3;
			// existing nodes keep their indices, and nothing is renumbered after a removal.
			for ( int k = numberOfExistingNodes; k < sortKeyCount; k++ )
				( ( SortKeyNode )Nodes[ k ] ).SetKeyIndex( k );
		}

		internal bool RefreshSortOptions( 翰 flags )
		{
			if ( ( flags & 翰.쇹 ) != 0 )
				this.LoadSortOptions();
			// True when the key count and child count differ, which is when UpdateKeyNodes would
			// add or remove nodes.
			return !( this.sortOptions.쑗().Count == this.Nodes.Count );
		}

		private void LoadSortOptions()
		{
			// Only a single-area range is looked up in the cache by address, and a new options
			// object is filled from the range when nothing is cached. In every other case a fresh
			// options object is used without reference to the range.
			if ( this.쇹() && this.솔().AreaCount == 1 )
			{
				string address = 项.솔( this.솔() );
				this.sortOptions = this.GetSortCache().샊( address );
				if ( this.sortOptions == null )
				{
					this.sortOptions = new 沛();
					this.sortOptions.쉞();
					this.sortOptions.샊( this.솔() );
				}
			}
			else
			{
				this.sortOptions = new 沛();
				this.sortOptions.쉞();
			}
		}
	}

	private class SortKeyNode : SortNode
	{
		/// <summary>
		/// Position of this node's key in the parent's key list, set by the parent through
		/// SetKeyIndex.
		/// </summary>
		private int keyIndex;

		internal SortKeyNode( SG.Windows.Forms.ExplorerBase explorerBase )
			: base( explorerBase )
		{
			this.InitializeNode();
		}

		[SpecialName]
		internal override string 葇()
		{
			return "SortKey";
		}

		[SpecialName]
		internal override bool ShowAddKey()
		{
			return this.GetSortOptionsNode().ShowAddKey();
		}

		[SpecialName]
		internal override bool CanAddKey()
		{
			return this.GetSortOptionsNode().CanAddKey();
		}

		[SpecialName]
		internal override bool 蜊()
		{
			return true;
		}

		[SpecialName]
		internal override bool 蝯()
		{
			// True only with a valid range and more than one key.
			return this.IsRangeValid() && this.GetParentSortOptions().쑗().Count > 1;
		}

		[SpecialName]
		internal override bool ShowCopyKey()
		{
			return false;
		}

		[SpecialName]
		internal override bool CanCopyKey()
		{
			return this.IsRangeValid();
		}

		internal override void AddKey()
		{
			this.GetSortOptionsNode().AddKey();
		}

		internal override void 蟔()
		{
			this.섯();
			try
			{
				// Removes this node's key by index from the parent's list, saves the options, then
				// flags the key nodes through the explorer.
				this.GetParentSortOptions().쑗().RemoveAt( keyIndex );
				this.GetSortOptionsNode().SaveSortOptions();
				this.GetSortExplorer().InvalidateFlagSortKeyNodes( false );
			}
			finally
			{
				this.샊();
			}
		}

		internal override void CopyKey()
		{
			this.섯();
			try
			{
				// Tag keeps the result of 섯 for this key index, the same pattern AddKey uses for a
				// new key.
				this.Tag = this.GetParentSortOptions().섯( keyIndex );
				this.GetSortOptionsNode().SaveSortOptions();
				this.GetSortExplorer().InvalidateFlagSortKeyNodes( false );
			}
			finally
			{
				this.샊();
			}
		}

		internal override PanelBase 蔑( 鹑 theExplorerGroup )
		{
			PanelBase panel = theExplorerGroup.샊( typeof( SortKeyNodeData ) );
			if ( panel == null )
			{
				panel = new SortKeyNodeData( this.쏲() );
				theExplorerGroup.샊( panel );
			}
			this.菢( panel );
			return panel;
		}

		private void InitializeNode()
		{
			this.Nodes.Clear();
		}

		internal override void 菢( PanelBase theExplorer )
		{
			( ( SortKeyNodeData )theExplorer ).샊( this.GetParentSortOptions(), keyIndex );
		}

		internal void SetKeyIndex( int index )
		{
			this.keyIndex = index;
			// The label is one-based: index 0 shows as Key 1.
			this.Text = "Key " + (keyIndex + 1).ToString();
		}

		[SpecialName]
		private 沛 GetParentSortOptions()
		{
			return this.GetSortOptionsNode().GetSortOptions();
		}

		[SpecialName]
		private SortOptionsNode GetSortOptionsNode()
		{
			// Relies on the tree parent being a SortOptionsNode, which is where UpdateKeyNodes
			// adds every SortKeyNode.
			return ( SortOptionsNode )Parent;
		}
	}
}
