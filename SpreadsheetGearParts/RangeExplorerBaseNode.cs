/*
 * Builds the tree of explorer nodes that a range explorer shows for a worksheet range selection:
 * one root node, one child per formatting category enabled in the explorer's category flags,
 * per-edge border nodes, and one node per conditional format. When a node is set up, PerformSetup
 * fetches the shared panel of that node's type from module storage, creating and storing it only
 * on first use. It then calls OnOriginalValueChanged so the node can push its own data source into
 * the panel or have the panel reapply its settings. Top-level category nodes use mixed-multiple
 * sources over the whole selection, while nodes under a conditional format use single sources
 * bound to that one condition. The conditional formats node keeps its children in step with the
 * range's format conditions through Relayout, and uses its Tag to carry a pending add or selection
 * across that relayout.
 */
using System.Globalization;
using SpreadsheetGear;
using SpreadsheetGear.Windows.Forms;

/// <summary>
/// Base for every node in the range explorer tree; the capability flags default to false, and in
/// this file only ConditionalFormatsNode overrides any of them, turning on IsConditionalFormatsNode
/// and CanAddNewCondition.
/// </summary>
internal abstract class RangeExplorerBaseNode : ExplorerNode
{
    internal RangeExplorerBaseNode(ExplorerBase explorer) : base(explorer) { }
    internal virtual bool IsConditionalFormatsNode => false;
    internal virtual bool CanAddNewCondition => false;
    internal virtual bool IsShapeNode => false;
    internal virtual bool IsFormatConditionNode => false;
    internal virtual bool IsChartNode => false;
    internal virtual bool FormatConditionsDefined => false;
    /// <summary>
    /// Assumes the owning control is a RangeExplorer; any other ParentControl makes this cast throw
    /// InvalidCastException.
    /// </summary>
    internal RangeExplorer RangeExplorer => (RangeExplorer)ParentControl;
    internal virtual void ShowAddNewCondition() { }
    internal virtual void MoveConditionUp() { }
    internal virtual void MoveConditionDown() { }
    /// <summary>
    /// Default reaction for nodes with no data source of their own, such as Hyperlink, Protection
    /// and Validation: the panel just reapplies its settings. Nodes that own a source override this
    /// to hand that source to the panel instead.
    /// </summary>
    internal override void OnOriginalValueChanged(PanelBase panel) => panel.ApplySettings();

    internal class RangeNode : RangeExplorerBaseNode
    {
        /// <summary>
        /// Reinitialize runs from the constructor and ends by adding the node to the tree view, so
        /// constructing a RangeNode also attaches it as a root.
        /// </summary>
        internal RangeNode(ExplorerBase explorer) : base(explorer) { Reinitialize(); }
        internal override string Type => "Range";

        /// <summary>
        /// False when there is no conditional formats child, for example when the FormatConditions
        /// flag is not set.
        /// </summary>
        internal bool ConditionalFormatsNeedRelayout
        {
            get
            {
                var conditionalFormatsNode = ConditionalFormatsNode;
                return conditionalFormatsNode != null && conditionalFormatsNode.NeedsRelayout;
            }
        }

        /// <summary>
        /// Rebuilds the category children from scratch in a fixed order, testing each flag on its
        /// own; for example, NumberFormat | Font gives exactly two children, number format and then
        /// font.
        /// </summary>
        internal void Reinitialize()
        {
            Text = "RangeSelection";
            Nodes.Clear();
            var flags = RangeExplorer.CategoryFlags;
            if ((flags & RangeExplorerCategoryFlags.NumberFormat) != 0) Nodes.Add(new NumberFormatNode(ParentControl, new NumberFormatModel.Source.MixedMultiple(Factory)));
            if ((flags & RangeExplorerCategoryFlags.Alignment) != 0) Nodes.Add(new AlignmentNode(ParentControl));
            if ((flags & RangeExplorerCategoryFlags.Font) != 0) Nodes.Add(new FontNode(ParentControl, new FontModel.Source.MixedMultiple(ParentControl.UIManager)));
            // Passing both Outside and Inside lets BordersNode.ReInitialize create the combined
            // Outside and Inside entries plus whichever single edges those bits contain in the
            // Borders enum.
            if ((flags & RangeExplorerCategoryFlags.Borders) != 0) Nodes.Add(new BordersNode(ParentControl, Borders.Outside | Borders.Inside, new BordersModel.Source.MixedMultiple(ParentControl.UIManager)));
            if ((flags & RangeExplorerCategoryFlags.Interior) != 0) Nodes.Add(new InteriorNode(ParentControl, new InteriorModel.Source.MixedMultiple(ParentControl.UIManager)));
            if ((flags & RangeExplorerCategoryFlags.Protection) != 0) Nodes.Add(new ProtectionNode(ParentControl));
            if ((flags & RangeExplorerCategoryFlags.Hyperlink) != 0) Nodes.Add(new HyperlinkNode(ParentControl));
            if ((flags & RangeExplorerCategoryFlags.Validation) != 0) Nodes.Add(new ValidationNode(ParentControl));
            if ((flags & RangeExplorerCategoryFlags.FormatConditions) != 0) Nodes.Add(new ConditionalFormatsNode(ParentControl));
            // This step comes after the children are added, so the node enters the tree view
            // already filled.
            ParentControl.TreeView.Nodes.Add(this);
        }

        /// <summary>
        /// Any IRange value resolves to this root node; every other value is left to the base
        /// lookup.
        /// </summary>
        internal override ExplorerNode? GetChildNode(object? value) =>
            value is IRange ? this : base.GetChildNode(value);

        /// <summary>
        /// Panels are cached in storage by panel type, so later setups reuse the same panel.
        /// OnOriginalValueChanged must run on every setup to reload the panel for the current node.
        /// </summary>
        internal override PanelBase PerformSetup(ModuleStorageDictionary storage)
        {
            PanelBase panel = storage.Get(typeof(FormatOptionsPanel));
            if (panel is null)
            {
                panel = new FormatOptionsPanel(Factory, RangeExplorer.CategoryFlags);
                storage.Set(panel);
            }
            OnOriginalValueChanged(panel);
            return panel;
        }

        /// <summary>
        /// When only some categories are enabled and at least one child exists, the first category
        /// child is chosen instead of the root. With all flags set, or with no children, the base
        /// class decides.
        /// </summary>
        internal override ExplorerNode? GetFirstNode()
        {
            if (!AllFlagsAreSet && Nodes.Count > 0)
                return (ExplorerNode)Nodes[0];
            return base.GetFirstNode();
        }

        /// <summary>
        /// Does nothing when the conditional formats child is absent.
        /// </summary>
        internal void Relayout()
        {
            var node = ConditionalFormatsNode;
            node?.Relayout();
        }

        bool AllFlagsAreSet => RangeExplorer.CategoryFlags == RangeExplorerCategoryFlags.All;

        /// <summary>
        /// Looks the child up through the node collection's string-key indexer and yields null when
        /// no child matches.
        /// </summary>
        ConditionalFormatsNode? ConditionalFormatsNode =>
            (ConditionalFormatsNode?)Nodes["ConditionalFormats"];
    }

    private class AlignmentNode : RangeExplorerBaseNode
    {
        /// <summary>
        /// Unlike the other category nodes, this node builds its mixed-multiple source itself from
        /// Factory instead of receiving one.
        /// </summary>
        AlignmentModel.Source _mixedMultiple;

        internal AlignmentNode(ExplorerBase explorer) : base(explorer)
        {
            _mixedMultiple = new AlignmentModel.Source.MixedMultiple(Factory);
            ReInitialize();
        }
        internal override string Type => "Alignment";
        internal void ReInitialize()
        {
            Text = "Alignment";
            Nodes.Clear();
        }
        internal override PanelBase PerformSetup(ModuleStorageDictionary storage)
        {
            PanelBase panel = storage.Get(typeof(AlignmentNodeData));
            if (panel is null)
            {
                panel = new AlignmentNodeData(Factory);
                storage.Set(panel);
            }
            OnOriginalValueChanged(panel);
            return panel;
        }
        /// <summary>
        /// Reloads the shared panel with this node's source each time, because other nodes may have
        /// used the same cached panel in between.
        /// </summary>
        internal override void OnOriginalValueChanged(PanelBase panel)
        {
            ((AlignmentNodeData)panel).Initialize(_mixedMultiple);
        }
    }

    /// <summary>
    /// _borders is the set of edges this node edits; it decides both which child edge nodes exist
    /// and what the BordersPanel is initialized with.
    /// </summary>
    private class BordersNode : RangeExplorerBaseNode
    {
        BordersModel.Source _mixedMultiple;
        Borders _borders;
        /// <summary>
        /// Used for nodes under a conditional format, which start without a source; Initialize
        /// supplies one later.
        /// </summary>
        internal BordersNode(ExplorerBase explorer, Borders borders) : base(explorer)
        {
            _borders = borders;
            ReInitialize();
        }
        /// <summary>
        /// Chains to the other constructor first so the edge children exist before Initialize hands
        /// them the source.
        /// </summary>
        internal BordersNode(ExplorerBase explorer, Borders borders, BordersModel.Source mixedMultiple) : this(explorer, borders)
        {
            Initialize(mixedMultiple);
        }
        internal override string Type => "Borders";
        internal void ReInitialize()
        {
            Text = "Borders";
            Nodes.Clear();
            // A combined entry is added only when the mask holds more than that combination.
            // Outside alone gives no "Outside" child, since the node itself already covers it;
            // Outside | Inside gives both an "Outside" and an "Inside" child.
            if (0 != (_borders & Borders.Outside) && Borders.Outside != _borders)
                Nodes.Add(new BorderEdgeNode(ParentControl, Borders.Outside));
            if (0 != (_borders & Borders.Inside) && Borders.Inside != _borders)
                Nodes.Add(new BorderEdgeNode(ParentControl, Borders.Inside));
            // Each single edge gets its own child when its bit is present in the mask; which bits
            // Outside and Inside include is defined by the Borders enum.
            if (0 != (_borders & Borders.Top)) Nodes.Add(new BorderEdgeNode(ParentControl, Borders.Top));
            if (0 != (_borders & Borders.Left)) Nodes.Add(new BorderEdgeNode(ParentControl, Borders.Left));
            if (0 != (_borders & Borders.Bottom)) Nodes.Add(new BorderEdgeNode(ParentControl, Borders.Bottom));
            if (0 != (_borders & Borders.Right)) Nodes.Add(new BorderEdgeNode(ParentControl, Borders.Right));
            if (0 != (_borders & Borders.InsideVertical)) Nodes.Add(new BorderEdgeNode(ParentControl, Borders.InsideVertical));
            if (0 != (_borders & Borders.InsideHorizontal)) Nodes.Add(new BorderEdgeNode(ParentControl, Borders.InsideHorizontal));
        }
        internal override PanelBase PerformSetup(ModuleStorageDictionary storage)
        {
            PanelBase panel = storage.Get(typeof(BordersPanel));
            if (panel is null)
            {
                panel = new BordersPanel(Factory);
                storage.Set(panel);
            }
            OnOriginalValueChanged(panel);
            return panel;
        }

        /// <summary>
        /// Stores the source and passes it on to every edge child. The cast holds because
        /// ReInitialize adds only BorderEdgeNode children.
        /// </summary>
        internal void Initialize(BordersModel.Source mixedMultiple)
        {
            _mixedMultiple = mixedMultiple;
            for (int i = 0; i < Nodes.Count; ++i)
                ((BorderEdgeNode)Nodes[i]).Initialize(_mixedMultiple);
        }
        internal override void OnOriginalValueChanged(PanelBase panel)
        {
            ((BordersPanel)panel).Initialize(_mixedMultiple, _borders);
        }
    }

    /// <summary>
    /// One border edge, or one combined edge group. It shares the BordersPanel with BordersNode but
    /// initializes it with only its own edge.
    /// </summary>
    private class BorderEdgeNode : RangeExplorerBaseNode
    {
        BordersModel.Source _mixedMultiple;
        Borders _border;
        internal BorderEdgeNode(ExplorerBase explorer, Borders border) : base(explorer)
        {
            _border = border;
            ReInitialize();
        }
        internal override string Type => "BordersEdge";
        internal void ReInitialize()
        {
            // Values not listed leave Text as it was.
            switch (_border)
            {
                case Borders.Outside: Text = "Outside"; break;
                case Borders.Inside: Text = "Inside"; break;
                case Borders.Top: Text = "Top"; break;
                case Borders.Left: Text = "Left"; break;
                case Borders.Bottom: Text = "Bottom"; break;
                case Borders.Right: Text = "Right"; break;
                case Borders.InsideVertical: Text = "Inside Vertical"; break;
                case Borders.InsideHorizontal: Text = "Inside Horizontal"; break;
            }
            Nodes.Clear();
        }
        internal override PanelBase PerformSetup(ModuleStorageDictionary storage)
        {
            PanelBase panel = storage.Get(typeof(BordersPanel));
            if (panel is null)
            {
                panel = new BordersPanel(Factory);
                storage.Set(panel);
            }
            OnOriginalValueChanged(panel);
            return panel;
        }
        internal void Initialize(BordersModel.Source mixedMultiple)
        {
            _mixedMultiple = mixedMultiple;
        }
        internal override void OnOriginalValueChanged(PanelBase panel)
        {
            ((BordersPanel)panel).Initialize(_mixedMultiple, _border);
        }
    }

    /// <summary>
    /// Child of a data bar condition node; its condition is supplied through Initialize after
    /// construction and passed to the AxisPanel on setup.
    /// </summary>
    private class AxisNode : RangeExplorerBaseNode
    {
        IFormatCondition _formatCondition;
        internal AxisNode(ExplorerBase explorer) : base(explorer) { ReInitialize(); }
        internal override string Type => "Axis";
        internal void ReInitialize()
        {
            Nodes.Clear();
            Text = "Axis";
        }
        internal override PanelBase PerformSetup(ModuleStorageDictionary storage)
        {
            PanelBase panel = storage.Get(typeof(AxisPanel));
            if (panel is null)
            {
                panel = new AxisPanel(Factory);
                storage.Set(panel);
            }
            OnOriginalValueChanged(panel);
            return panel;
        }
        internal override void OnOriginalValueChanged(PanelBase panel)
        {
            ((AxisPanel)panel).Initialize(_formatCondition);
        }
        internal void Initialize(IFormatCondition formatCondition) => _formatCondition = formatCondition;
    }

    /// <summary>
    /// Node for one conditional format rule. Its children depend on the rule type and are rebuilt
    /// only when the required layout changes.
    /// </summary>
    private class ConditionalFormatNode : RangeExplorerBaseNode
    {
        IFormatCondition? _formatCondition;
        NumberFormatNode _numberFormatNode;
        FontNode _fontNode;
        BordersNode _bordersNode;
        InteriorNode _interiorNode;
        AxisNode _axisNode;
        internal ConditionalFormatNode(ExplorerBase explorer) : base(explorer) { ReInitialize(); }
        internal override string Type => "ConditionalFormat";

        internal override bool CanDelete => true;
        /// <summary>
        /// Deletion is offered only while the explorer is editable.
        /// </summary>
        internal override bool IsDeleteEnabled => IsEditable;
        internal IFormatCondition? FormatCondition => _formatCondition;

        /// <summary>
        /// The delete is passed to History as a range command rather than applied to the condition
        /// directly.
        /// </summary>
        internal override void Delete() => History(new RangeCommands.DeleteFormatCondition(Range, _formatCondition!));

        internal void ReInitialize() => Nodes.Clear();

        internal override PanelBase PerformSetup(ModuleStorageDictionary storage)
        {
            PanelBase panel = storage.Get(typeof(FormatConditionHost));
            if (panel is null)
            {
                panel = new FormatConditionHost(Factory);
                storage.Set(panel);
            }
            OnOriginalValueChanged(panel);
            return panel;
        }
        internal override void OnOriginalValueChanged(PanelBase panel)
        {
            ((FormatConditionHost)panel).Initialize(_formatCondition);
        }

        /// <summary>
        /// The zero-based index becomes a one-based label, so index 0 shows "Condition 1". Text is
        /// assigned only when it differs, which avoids relabeling a node whose position has not
        /// changed.
        /// </summary>
        internal void Initialize(IFormatCondition formatCondition, int index)
        {
            _formatCondition = formatCondition;
            var text = "Condition " + (index + 1).ToString(CultureInfo.InvariantCulture);
            if (!string.Equals(Text, text))
                Text = text;

            // Types not listed in the switch leave the existing children unchanged.
            switch (_formatCondition.Type)
            {
                case FormatConditionType.CellValue:
                case FormatConditionType.Expression:
                case FormatConditionType.Top10:
                case FormatConditionType.UniqueValues:
                case FormatConditionType.TextString:
                case FormatConditionType.BlanksCondition:
                case FormatConditionType.TimePeriod:
                case FormatConditionType.AboveAverageCondition:
                case FormatConditionType.NoBlanksCondition:
                case FormatConditionType.ErrorsCondition:
                case FormatConditionType.NoErrorsCondition:
                {
                    // These rule types all use four children: number format, font, borders and
                    // interior. The children are rebuilt only when the first child is not a
                    // NumberFormatNode. For example, a rule that changes from Databar to CellValue
                    // has an AxisNode first, so its children are cleared and four new nodes are
                    // added. Otherwise the existing nodes are kept and rebound below.
                    if (0 == Nodes.Count || !(Nodes[0] is NumberFormatNode))
                    {
                        if (0 < Nodes.Count)
                            Nodes.Clear();
                        Nodes.Add(_numberFormatNode = new NumberFormatNode(ParentControl));
                        Nodes.Add(_fontNode = new FontNode(ParentControl));
                        Nodes.Add(_bordersNode = new BordersNode(ParentControl, Borders.Outside));
                        Nodes.Add(_interiorNode = new InteriorNode(ParentControl));
                    }
                    // Fresh single sources are bound on every call, so reused child nodes always
                    // reflect the current condition.
                    _numberFormatNode.Initialize(new NumberFormatModel.Source.Single(Factory, _formatCondition));
                    _fontNode.Initialize(new FontModel.Source.Single(Factory, _formatCondition));
                    // Borders.Outside was given at construction, so under a condition the borders
                    // node has no child edge nodes and edits the outside edges directly.
                    _bordersNode.Initialize(new BordersModel.Source.Single(Factory, _formatCondition));
                    _interiorNode.Initialize(new InteriorModel.Source.Single(Factory, _formatCondition));
                    break;
                }
                // Color scales and icon sets show no child nodes.
                case FormatConditionType.ColorScale:
                case FormatConditionType.IconSets:
                {
                    if (0 < Nodes.Count)
                        Nodes.Clear();
                    break;
                }
                case FormatConditionType.Databar:
                {
                    // A data bar keeps a single AxisNode, which is reused when it is already the
                    // first child.
                    if (0 == Nodes.Count || !(Nodes[0] is AxisNode))
                    {
                        if (0 < Nodes.Count)
                            Nodes.Clear();
                        Nodes.Add(_axisNode = new AxisNode(ParentControl));
                    }
                    _axisNode.Initialize(_formatCondition);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Parent of one ConditionalFormatNode per format condition on the range, in the same order as
    /// the range's conditions.
    /// </summary>
    private class ConditionalFormatsNode : RangeExplorerBaseNode
    {
        internal ConditionalFormatsNode(ExplorerBase explorer) : base(explorer)
        {
            ReInitialize();
        }
        internal override string Type => "ConditionalFormats";

        internal override bool IsConditionalFormatsNode => true;

        internal override bool CanAddNewCondition => IsEditable;

        /// <summary>
        /// True when the child count differs from the range's condition count, or while Tag still
        /// holds a FormatConditionData that has not yet been matched to a node.
        /// </summary>
        internal bool NeedsRelayout => Count != Nodes.Count || Tag is FormatConditionData;

        /// <summary>
        /// Tag is set to a marker before the command runs, so that a Relayout which sees the added
        /// condition moves Tag onto the newest node. If History reports failure, the marker is
        /// cleared. The new rule defaults to a CellValue Between condition with no formulas.
        /// </summary>
        internal override void ShowAddNewCondition()
        {
            Tag = "AddConditionalFormat";
            var command = new RangeCommands.AddFormatCondition(Range, ConditionalFormat, FormatConditionType.CellValue, FormatConditionOperator.Between, null, null);
            if (!History(command))
                Tag = null;
        }

        /// <summary>
        /// Runs Relayout so the condition children exist as soon as the node is constructed.
        /// </summary>
        internal void ReInitialize()
        {
            Text = "Conditional Formats";
            Relayout();
        }
        internal override PanelBase PerformSetup(ModuleStorageDictionary storage)
        {
            PanelBase panel = storage.Get(typeof(ConditionalFormatsPanel));
            if (panel is null)
            {
                panel = new ConditionalFormatsPanel(Factory);
                storage.Set(panel);
            }
            OnOriginalValueChanged(panel);
            return panel;
        }
        internal override void OnOriginalValueChanged(PanelBase panel)
        {
            ((ConditionalFormatsPanel)panel).ApplySettings();
        }

        /// <summary>
        /// Makes the child count equal the range's condition count, then rebinds every child to its
        /// condition and position. With three conditions and one child, nodes are added at indexes
        /// 1 and 2; with one condition and three children, the nodes at indexes 2 and 1 are
        /// removed.
        /// </summary>
        internal void Relayout()
        {
            var fc = FormatConditions;
            var count = fc is null ? 0 : fc.Count;
            var currentCount = Nodes.Count;
            if (count > currentCount)
            {
                for (int i = currentCount; i < count; ++i)
                {
                    var node = new ConditionalFormatNode(ParentControl);
                    Nodes.Add(node);
                    // Any non-null Tag during growth, such as the add marker, is moved to the last
                    // newly created node.
                    if (Tag is not null && i == count - 1)
                        Tag = node;
                }
                // Refresh runs only when nodes were added, not when they were removed.
                Refresh(true, false);
            }
            else if (count < currentCount)
            {
                // Removes from the end so the indexes of the remaining nodes do not shift during
                // the loop.
                for (int i = currentCount; --i >= count; )
                    Nodes.RemoveAt(i);
            }

            if (fc is not null)
            {
                for (int i = 0; i < count; ++i)
                {
                    // Each condition is taken as a FormatConditionWrapper so its inner
                    // FormatCondition can be compared with a pending Tag.
                    var fc_i = fc[i] as FormatConditionWrapper;
                    var node = Nodes[i] as ConditionalFormatNode;
                    node.Initialize(fc_i, i);
                    var tag = Tag as FormatConditionData;
                    // The cast to object makes this a reference comparison. When it matches, Tag
                    // is replaced by the node for that condition, and the tree is refreshed.
                    if (tag is not null && (object)tag == fc_i.FormatCondition)
                    {
                        Tag = node;
                        Refresh(false, false);
                    }
                }
            }
        }

        /// <summary>
        /// Null when the range does not exist, so Count is 0 and Relayout removes every condition
        /// child.
        /// </summary>
        IFormatConditions? FormatConditions => !Exists ? null : Range.FormatConditions;
        int Count => FormatConditions?.Count ?? 0;
    }

    /// <summary>
    /// Has two constructors: top-level nodes receive a mixed-multiple source at construction, while
    /// nodes under a condition get a single source later through Initialize.
    /// </summary>
    private class FontNode : RangeExplorerBaseNode
    {
        FontModel.Source _mixedMultiple;
        internal FontNode(ExplorerBase explorer) : base(explorer)
        {
            ReInitialize();
        }
        internal FontNode(ExplorerBase explorer, FontModel.Source mixedMultiple) : this(explorer)
        {
            Initialize(mixedMultiple);
        }
        internal override string Type => "Font";

        internal void ReInitialize()
        {
            Text = "Font";
            Nodes.Clear();
        }
        internal override PanelBase PerformSetup(ModuleStorageDictionary storage)
        {
            PanelBase panel = storage.Get(typeof(FontNodeData));
            if (panel is null)
            {
                panel = new FontNodeData(Factory);
                storage.Set(panel);
            }
            OnOriginalValueChanged(panel);
            return panel;
        }

        /// <summary>
        /// Only stores the source; it reaches the panel on the next setup or original-value change.
        /// </summary>
        internal void Initialize(FontModel.Source mixedMultiple) => _mixedMultiple = mixedMultiple;

        internal override void OnOriginalValueChanged(PanelBase panel)
        {
            ((FontNodeData)panel).Initialize(_mixedMultiple);
        }
    }

    /// <summary>
    /// Has no source of its own, so it keeps the base OnOriginalValueChanged, which calls
    /// ApplySettings on the panel.
    /// </summary>
    private class HyperlinkNode : RangeExplorerBaseNode
    {
        internal HyperlinkNode(ExplorerBase explorer) : base(explorer) { ReInitialize(); }
        internal override string Type => "Hyperlink";
        internal void ReInitialize()
        {
            Text = "Hyperlink";
            Nodes.Clear();
        }
        internal override PanelBase PerformSetup(ModuleStorageDictionary storage)
        {
            PanelBase panel = storage.Get(typeof(HyperlinkPanel));
            if (panel is null)
            {
                panel = new HyperlinkPanel(Factory);
                storage.Set(panel);
            }
            OnOriginalValueChanged(panel);
            return panel;
        }
    }

    /// <summary>
    /// Same two-constructor pattern as FontNode: the mixed-multiple source comes at construction
    /// for the top level, and a single source comes later through Initialize under a condition.
    /// </summary>
    private class InteriorNode : RangeExplorerBaseNode
    {
        InteriorModel.Source _mixedMultiple;
        internal InteriorNode(ExplorerBase explorer) : base(explorer)
        {
            ReInitialize();
        }
        internal InteriorNode(ExplorerBase explorer, InteriorModel.Source mixedMultiple) : this(explorer)
        {
            Initialize(mixedMultiple);
        }
        internal override string Type => "Interior";
        internal void ReInitialize()
        {
            Text = "Interior";
            Nodes.Clear();
        }
        internal override PanelBase PerformSetup(ModuleStorageDictionary storage)
        {
            PanelBase panel = storage.Get(typeof(InteriorFillPanel));
            if (panel is null)
            {
                panel = new InteriorFillPanel(Factory);
                storage.Set(panel);
            }
            OnOriginalValueChanged(panel);
            return panel;
        }

        internal void Initialize(InteriorModel.Source mixedMultiple) => _mixedMultiple = mixedMultiple;

        internal override void OnOriginalValueChanged(PanelBase panel)
        {
            ((InteriorFillPanel)panel).Initialize(_mixedMultiple);
        }
    }

    /// <summary>
    /// Used both as a top-level category, with a mixed-multiple source, and under a conditional
    /// format, where a single source is bound on each ConditionalFormatNode.Initialize.
    /// </summary>
    private class NumberFormatNode : RangeExplorerBaseNode
    {
        NumberFormatModel.Source _mixedMultiple;
        internal NumberFormatNode(ExplorerBase explorer) : base(explorer)
        {
            ReInitialize();
        }
        internal NumberFormatNode(ExplorerBase explorer, NumberFormatModel.Source factory) : this(explorer)
        {
            Initialize(factory);
        }
        internal override string Type => "NumberFormat";

        internal void ReInitialize()
        {
            Text = "Number Format";
            Nodes.Clear();
        }
        internal override PanelBase PerformSetup(ModuleStorageDictionary storage)
        {
            PanelBase panel = storage.Get(typeof(NumberFormatPanel));
            if (panel is null)
            {
                panel = new NumberFormatPanel(Factory);
                storage.Set(panel);
            }
            OnOriginalValueChanged(panel);
            return panel;
        }

        internal void Initialize(NumberFormatModel.Source mixedMultiple) => _mixedMultiple = mixedMultiple;

        internal override void OnOriginalValueChanged(PanelBase panel)
        {
            ((NumberFormatPanel)panel).Initialize(_mixedMultiple);
        }
    }

    /// <summary>
    /// Relies on the base OnOriginalValueChanged, so its cached panel is only told to reapply its
    /// settings.
    /// </summary>
    private class ProtectionNode : RangeExplorerBaseNode
    {
        internal ProtectionNode(ExplorerBase explorer) : base(explorer) { ReInitialize(); }
        internal override string Type => "Protection";
        internal void ReInitialize()
        {
            Text = "Protection";
            Nodes.Clear();
        }
        internal override PanelBase PerformSetup(ModuleStorageDictionary storage)
        {
            PanelBase panel = storage.Get(typeof(ProtectionPanel));
            if (panel is null)
            {
                panel = new ProtectionPanel(Factory);
                storage.Set(panel);
            }
            OnOriginalValueChanged(panel);
            return panel;
        }
    }

    /// <summary>
    /// Like ProtectionNode, it holds no source and uses the base ApplySettings reaction on each
    /// setup.
    /// </summary>
    private class ValidationNode : RangeExplorerBaseNode
    {
        internal ValidationNode(ExplorerBase explorer) : base(explorer) { ReInitialize(); }
        internal override string Type => "Validation";
        internal void ReInitialize()
        {
            Text = "Validation";
            Nodes.Clear();
        }

        internal override PanelBase PerformSetup(ModuleStorageDictionary storage)
        {
            PanelBase panel = storage.Get(typeof(ValidationPanel));
            if (panel is null)
            {
                panel = new ValidationPanel(Factory);
                storage.Set(panel);
            }
            OnOriginalValueChanged(panel);
            return panel;
        }
    }
}
