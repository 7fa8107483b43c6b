/*
 * Records which nodes of a TreeView are expanded or selected as a tree of NodeState entries, and
 * writes it to or reads it from XML. Each XML element is named after the node's Name and carries
 * text, expanded and selected attributes. SaveState followed by Serialize produces the string.
 * Deserialize followed by RestoreState applies it back, after which SelectedTreeNode holds the
 * node to select.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;

/// <summary>
/// This class can be used to save the state of a TreeView and restore the state later.
/// </summary>
class SideTreeState
{
	#region Private class used to save state for an individual node.
	/// <summary>
	/// Used by SideTreeState to store information about a single selected or expanded nodes.
	/// </summary>
	class NodeState
	{
		internal NodeState()
		{
			nodes = new List<NodeState>();
		}

		internal bool Expanded { get { return expanded; } set { expanded = value; } }
		internal bool Selected { get { return selected; } set { selected = value; } }
		internal string Name { get { return name; } set { name = value; } }
		internal List<NodeState> Nodes { get { return nodes; } }
		internal string Text { get { return text; } set { text = value; } }
		bool expanded;
		bool selected;
		string name;
		string text;
		List<NodeState> nodes;
	}
	#endregion

	#region Private Variables
	private List<NodeState> nodes;
	private TreeNode selectedTreeNode;
	private const string textAttributeName = "text";
	private const string expandedAttributeName = "expanded";
	private const string selectedAttributeName = "selected";
	#endregion

	internal SideTreeState()
	{
		nodes = new List<NodeState>();
	}

	#region Internal Properties

	/// <summary>
	/// Returns the last Selected TreeNode.
	/// </summary>
	internal TreeNode SelectedTreeNode { get { return selectedTreeNode; } }
	#endregion

	#region Internal Sets
	/// <summary>
	/// Returns a TreeState that has been deserialized from an XML string.
	/// </summary>
	internal static SideTreeState Deserialize(string xmlString)
	{
		// A null or empty string returns null, and so does any exception while parsing or reading.
		if (xmlString != null && xmlString.Length > 0)
		{
			try
			{
				XmlDocument xmlDocument = new XmlDocument();
				// No resolver means external entities and DTDs are not fetched while loading.
				xmlDocument.XmlResolver = null;
				xmlDocument.LoadXml(xmlString);
				SideTreeState treeState = new SideTreeState();
				// Each child of the document is cast to XmlElement, so a declaration or comment at
				// the top makes the cast throw and the whole call return null.
				treeState.Deserialize(xmlDocument.ChildNodes, treeState.nodes);
				return treeState;
			}
			catch (Exception)
			{
			}
		}
		return null;
	}

	internal string Serialize()
	{
		string xmlString = "";
		try
		{
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			xmlDocument.PreserveWhitespace = false;
			Serialize(xmlDocument, xmlDocument, nodes);
			// Only the document element is returned. With no saved nodes it is null, and the
			// caught exception leaves the empty string as the result.
			xmlString = xmlDocument.DocumentElement.OuterXml;
			return xmlString;
		}
		catch (Exception)
		{
		}
		return xmlString;
	}

	/// <summary>
	/// Saves to the state of the specified TreeView to the TreeState.
	/// </summary>
	internal void SaveState(TreeView treeView)
	{
		SaveState(treeView.Nodes, nodes);
	}

	/// <summary>
	/// Set the nodes expanded and selected properties based upon the TreeState.
	/// </summary>
	internal void RestoreState(TreeView treeView)
	{
		RestoreState(treeView.Nodes, nodes);
	}
	#endregion

	#region Private Serializing Methods
	private void Serialize(XmlDocument xmlDocument, XmlNode xmlNode, List<NodeState> nodes)
	{
		for (int i = 0; i < nodes.Count; i++)
		{
			NodeState node = nodes[i];
			// The node's Name becomes the element name, so a Name that is not a valid XML name
			// makes CreateElement throw and Serialize return an empty string.
			XmlElement xmlElement = xmlDocument.CreateElement(node.Name);
			xmlElement.SetAttribute(textAttributeName, node.Text);
			SetAttribute(xmlElement, expandedAttributeName, node.Expanded);
			SetAttribute(xmlElement, selectedAttributeName, node.Selected);
			xmlNode.AppendChild(xmlElement);
			if (node.Nodes.Count > 0)
				Serialize(xmlDocument, xmlElement, node.Nodes);
		}
	}

	private void Deserialize(XmlNodeList xmlNodeList, List<NodeState> nodes)
	{
		for (int i = 0; i < xmlNodeList.Count; i++)
		{
			XmlElement xmlElement = (XmlElement)xmlNodeList[i];
			string name = xmlElement.Name;
			string text = xmlElement.GetAttribute(textAttributeName);
			bool expanded = GetAttribute(xmlElement, expandedAttributeName);
			bool selected = GetAttribute(xmlElement, selectedAttributeName);
			NodeState node = new NodeState();
			node.Name = name;
			node.Text = text;
			node.Expanded = expanded;
			node.Selected = selected;
			nodes.Add(node);
			if (xmlElement.ChildNodes.Count > 0)
				Deserialize(xmlElement.ChildNodes, node.Nodes);
		}
	}
	
	private bool GetAttribute(XmlElement xmlElement, string name)
	{
		// A missing attribute reads as an empty string and so as false; only the exact lowercase
		// text true counts.
		return xmlElement.GetAttribute(name).Equals("true");
	}

	private void SetAttribute(XmlElement xmlElement, string name, bool value)
	{
		xmlElement.SetAttribute(name, value ? "true" : "false");
	}
	#endregion

	#region Private Restore Methods
	/// <summary>
	/// Restoring only expands and records the selected node; it never collapses nodes or sets the
	/// TreeView's selection. If several saved nodes are marked selected, the last one reached wins.
	/// </summary>
	private void RestoreState(TreeNodeCollection tnc, List<NodeState> nodes)
	{
		for (int i = 0; i < tnc.Count; i++)
		{
			TreeNode tn = tnc[i];
			NodeState node = GetNode(nodes, tn);
			if (node != null)
			{
				if (node.Expanded)
					tn.Expand();
				if (node.Selected)
					selectedTreeNode = tn;
				// Only children of matched nodes are visited, which mirrors how SaveState stores
				// children only under expanded nodes.
				if (node.Nodes.Count > 0)
					RestoreState(tn.Nodes, node.Nodes);
			}
		}
	}

	/// <summary>
	/// Siblings match on both Name and Text. The first saved entry wins, so duplicate siblings all
	/// restore from the same entry.
	/// </summary>
	private NodeState GetNode(List<NodeState> nodes, TreeNode tn)
	{
		for (int i = 0; i < nodes.Count; i++)
		{
			NodeState n = nodes[i];
			if (String.Equals(n.Name, tn.Name) && String.Equals(n.Text, tn.Text))
				return n;
		}
		return null;
	}
	#endregion

	#region Private Save Methods
	/// <summary>
	/// Nodes that are neither expanded nor selected are left out. Children are saved only under
	/// expanded nodes, so a selected node inside a collapsed branch is not recorded.
	/// </summary>
	private void SaveState(TreeNodeCollection nodes, List<NodeState> dictionary)
	{
		for (int i = 0; i < nodes.Count; i++)
		{
			TreeNode node = nodes[i];
			bool expanded = node.IsExpanded;
			bool selected = node.IsSelected;
			if (expanded || selected)
			{
				NodeState n = new NodeState();
				n.Name = node.Name;
				n.Text = node.Text;
				n.Expanded = expanded;
				n.Selected = selected;
				dictionary.Add(n);
				if (node.Nodes.Count > 0 && expanded)
					SaveState(node.Nodes, n.Nodes);
			}
		}
	}
	#endregion
}
