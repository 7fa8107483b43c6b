/*
 * Builds the grid pickers for choosing a single conditional-format icon or a whole icon set, plus
 * a few small ribbon and label controls. Each picker creates its layout controller in
 * CreateLayout. The controller builds the cell items in CreateItems, places each item's Bounds in
 * InitIconSizes and steers keyboard moves in FocusControllerHelperFindNext. Items draw themselves
 * by setting the rectangle they expose through IRenderable and asking an InsideRendererPaintHelper
 * to paint an icon between BeginPaint and EndPaint. A sample worksheet is passed down from
 * container to picker to controller; when present it supplies the renderer and, for the icon-set
 * grid, the workbook's icon sets.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SpreadsheetGear;
using Icon = SpreadsheetGear.Icon;

#pragma warning disable 1591

/// <summary>
/// Represents a single icon in the table of all icons.
/// </summary>
internal class IconItem : GridCellBase, InsideRendererPaintHelper.IRenderable
{
    private IconController controller;
    private Icon icon;

    /// <summary>
    /// index is the item's position in the controller's item list and is handed to GridCellBase;
    /// the Icon is fixed for the item's lifetime.
    /// </summary>
    internal IconItem(IconController controller, int index, Icon icon) : base(index)
    {
        this.controller = controller;
        this.icon = icon;
    }
    internal Icon Icon { get { return icon; } }

    /// <summary>
    /// Builds a readable label from the icon's ToString text by putting a space before every
    /// uppercase letter except the first. A name such as GreenUpArrow becomes "Green Up Arrow";
    /// digits and lowercase letters get no space.
    /// </summary>
    internal override string DisplayText
    {
        get
        {
            string s = Icon.ToString();
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; ++i)
            {
                char c = s[i];
                if (i > 0 && char.IsUpper(c)) sb.Append(" ");
                sb.Append(c);
            }
            // NoCellIcon would read "No Cell Icon", so removing "Cell " leaves "No Icon".
            if (Icon == SpreadsheetGear.Icon.NoCellIcon) sb.Replace("Cell ", "");
            return sb.ToString();
        }
    }

    /// <summary>
    /// Paints nothing when no renderer is supplied. The empty choice is drawn as the text "No Icon"
    /// rather than a graphic; every other icon fills the whole cell rectangle, centred by the
    /// IRenderable settings below.
    /// </summary>
    internal override void Paint(IRenderer renderer, Graphics graphics, RendererPaintHelper rph, Rectangle rect, bool selected, bool enabled)
    {
        if (renderer != null)
        {
            if (Icon == SpreadsheetGear.Icon.NoCellIcon)
                TextControl.Paint(graphics, rph, FontStyle.Regular, rect, "No Icon", enabled, -1);
            else
            {
                InsideRendererPaintHelper iconRph = new InsideRendererPaintHelper(this);
                int x = rect.X;
                int y = rect.Y;
                int width = rect.Width;
                int height = rect.Height;
                // The icon padding is three quarters of the cell height, truncated, plus the
                // font's extended constraint size; a height of 21 gives 15 plus that amount.
                int padding = (int)(height * .75) + renderer.SheetFont.GetExtendedConstraintSize(24);
                // Must be set before painting, because the helper reads the target rectangle back
                // from this item through IRenderable.PaintRectangle.
                IconRectangle = new RenderRect(x, y, width, height);
                ((IRendererPaint)iconRph).BeginPaint();
                iconRph.PaintIcon(renderer, Icon, padding);
                ((IRendererPaint)iconRph).EndPaint(renderer);
            }
        }
    }

    /// <summary>
    /// Holds the rectangle of the current paint call; it is only meaningful between the assignment
    /// in Paint and EndPaint.
    /// </summary>
    RenderRect iconRectangle;
    private RenderRect IconRectangle {
        get { return iconRectangle; }
        set { iconRectangle = value; }
    }

    /// <summary>
    /// Explicit IRenderable members tell the helper to paint in normal mode, inside IconRectangle,
    /// centred horizontally and vertically.
    /// </summary>
    InsideRendererPaintHelper.PaintMode InsideRendererPaintHelper.IRenderable.Mode { get { return InsideRendererPaintHelper.PaintMode.Normal; } }
    RenderRect InsideRendererPaintHelper.IRenderable.PaintRectangle { get { return IconRectangle; } }
    HAlign InsideRendererPaintHelper.IRenderable.HAlign { get { return HAlign.Center; } }
    VAlign InsideRendererPaintHelper.IRenderable.VAlign { get { return VAlign.Center; } }
}

/// <summary>
/// Represents a single icon in the indicator table.
/// </summary>
internal class Indicator5Item : GridCellBase, InsideRendererPaintHelper.IRenderable
{
    private Indicator5Controller indicator5Controller;
    private Icon icon;

    internal Indicator5Item(Indicator5Controller indicator5Controller, int index, Icon icon) : base(index)
    {
        this.indicator5Controller = indicator5Controller;
        this.icon = icon;
    }
    internal Icon Icon { get { return icon; } }

    /// <summary>
    /// Indicator cells show only their icon, so the label is always empty.
    /// </summary>
    internal override string DisplayText { get { return string.Empty; } }

    internal override void Paint(IRenderer renderer, Graphics graphics, RendererPaintHelper rph, Rectangle rect, bool selected, bool enabled)
    {
        // Unlike IconItem, a NoCellIcon entry here draws nothing at all, not even text.
        if (renderer != null && Icon != SpreadsheetGear.Icon.NoCellIcon)
        {
            InsideRendererPaintHelper iconRph = new InsideRendererPaintHelper(this);
            int x = rect.X;
            int y = rect.Y;
            int width = rect.Width;
            int height = rect.Height;
            // Same padding rule as IconItem: three quarters of the cell height, truncated, plus
            // the font's extended constraint size.
            int padding = (int)(height * .75) + renderer.SheetFont.GetExtendedConstraintSize(24);
            // Set before BeginPaint so the helper reads this cell's rectangle through
            // PaintRectangle.
            IconRectangle = new RenderRect(x, y, width, height);
            ((IRendererPaint)iconRph).BeginPaint();
            iconRph.PaintIcon(renderer, Icon, padding);
            ((IRendererPaint)iconRph).EndPaint(renderer);
        }
    }

    RenderRect iconRectangle;
    private RenderRect IconRectangle {
        get { return iconRectangle; }
        set { iconRectangle = value; }
    }

    InsideRendererPaintHelper.PaintMode InsideRendererPaintHelper.IRenderable.Mode { get { return InsideRendererPaintHelper.PaintMode.Normal; } }
    RenderRect InsideRendererPaintHelper.IRenderable.PaintRectangle { get { return IconRectangle; } }
    HAlign InsideRendererPaintHelper.IRenderable.HAlign { get { return HAlign.Center; } }
    VAlign InsideRendererPaintHelper.IRenderable.VAlign { get { return VAlign.Center; } }
}


/// <summary>
/// IIconPicker implementation.
/// </summary>
internal class Indicator5Picker : GridControlBase<Indicator5Item>, IIconPicker
{
    #region Private

    /// <summary>
    /// Assigned only in CreateLayout. Icons, SetIcons, SampleSheet and SetSampleSheet all
    /// dereference it, so they need CreateLayout to have run first.
    /// </summary>
    Indicator5Controller controller;
    #endregion

    #region Constructor
    /// <summary>
    /// The default constructor.
    /// </summary>
    public Indicator5Picker()
    {
    } 
    #endregion

    #region Overridables

    /// <summary>
    /// Create the layout controller.
    /// </summary>
    internal override GridLayoutBase<Indicator5Item> CreateLayout()
    {
        // Keeps the controller it returns so the picker's members can forward to it.
        return controller = new Indicator5Controller(this);
    }

    // IIconPicker implementation

    internal List<Icon> Icons { get { return controller.Icons; } }

    /// <summary>
    /// Replaces the icon list in the controller, re-applies DefaultSize and then repaints.
    /// </summary>
    internal void SetIcons(List<Icon> icons)
    {
        controller.SetIcons(icons);
        Size = DefaultSize;
        Invalidate();
    }

    /// <summary>
    /// Falls back to NoCellIcon when no item is selected.
    /// </summary>
    internal Icon Icon { get { Indicator5Item item = SelectedItem; return item == null ? SpreadsheetGear.Icon.NoCellIcon : item.Icon; } }

    internal void SetIcon(Icon icon)
    {
        // Selects by matching the item's icon rather than by index, because the caller-supplied
        // list decides where each icon sits.
        SetItem(delegate(Indicator5Item item) { return item.Icon == icon; });
    }

    internal IWorksheet SampleSheet { get { return controller.SampleSheet; } }
    internal void SetSampleSheet(IWorksheet value) { controller.SampleSheet = value; }

    private Indicator5Item SelectedItem { get { return Item; } }

    /// <summary>
    /// Setting Icons through the interface goes through SetIcons, so it also resets the size and
    /// repaints.
    /// </summary>
    List<Icon> IIconPicker.Icons
    {
        get { return Icons; }
        set { SetIcons(value); }
    }
    string IIconPicker.Name
    {
        get { return Name; }
        set { Name = value; }
    }
    Icon IIconPicker.Icon
    {
        get { return Icon; }
        // Setting Icon through the interface selects the matching cell via SetIcon.
        set { SetIcon(value); }
    }
    #endregion
}

#region Indicator5Controller

/// <summary>
/// Lays out a caller-supplied icon list in rows at most six icons wide, using at most the first 96
/// icons.
/// </summary>
internal class Indicator5Controller : GridLayoutBase<Indicator5Item>
{
    #region Private

    /// <summary>
    /// Stays null until first read or SetIcons; the Icons getter then fills in a default list.
    /// </summary>
    List<Icon> icons;
    const int MAX_ICONS_WIDE = 6;
    /// <summary>
    /// Icons past the 96th are ignored by NumIcons, so CreateItems never builds cells for them.
    /// </summary>
    const int MAX_ICONS = 96;
    IWorksheet sampleSheet;
    #endregion

    #region Public

    internal Indicator5Controller(GridLayoutBase<Indicator5Item>.GalleryContext context) : base(context) { }
    /// <summary>
    /// With fewer than six icons the grid is only as wide as the icon count; three icons make a
    /// single row three wide.
    /// </summary>
    internal int MaxIconsWide { get { return Math.Min(NumIcons, MAX_ICONS_WIDE); } }
    internal int NumIcons { get { return Math.Min(Icons.Count, MAX_ICONS); } }
    internal List<Icon> Icons
    {
        get
        {
            // With no list set, or after SetIcons(null), the next read creates the default three
            // arrows: green up, yellow side and red down.
            if (icons == null)
            {
                icons = new List<Icon>(3);
                icons.Add(SpreadsheetGear.Icon.GreenUpArrow);
                icons.Add(SpreadsheetGear.Icon.YellowSideArrow);
                icons.Add(SpreadsheetGear.Icon.RedDownArrow);
            }
            return icons;
        }
    }
    internal void SetIcons(List<Icon> value)
    {
        // The list is stored by reference, so later changes the caller makes to it show through
        // Icons.
        icons = value;
        ResetCache();
    }

    /// <summary>
    /// Rounds up: 8 icons at 6 wide give 8 / 6 = 1 with remainder 2, so 2 rows.
    /// </summary>
    internal int NumRows { get { int numIcons = NumIcons; int numWide = MaxIconsWide; int numRows = numIcons / numWide; if ((numIcons % numWide) > 0) numRows++; return numRows; } }
    internal IWorksheet SampleSheet
    {
        get { return sampleSheet; }
        set { sampleSheet = value; }
    }
    #endregion

    #region Overrides

    /// <summary>
    /// Uses a renderer bound to the sample sheet when one is set; otherwise it falls back to the
    /// base renderer.
    /// </summary>
    internal override IRenderer CreateRenderer(Graphics graphics, RendererPaintHelper rph) { if (SampleSheet != null) return rph.CreateRenderer(graphics, SampleSheet); return base.CreateRenderer(graphics, rph); }

    /// <summary>
    /// Builds one cell per icon up to NumIcons; each cell's index equals its position in Icons.
    /// </summary>
    internal override List<Indicator5Item> CreateItems()
    {
        List<Indicator5Item> items = new List<Indicator5Item>(NumIcons);
        for (int i = 0; i < NumIcons; ++i)
            items.Add(new Indicator5Item(this, i, Icons[i]));
        return items;
    }

    /// <summary>
    /// Places each cell as a NormalInch square, starting one ExtraThinInch in from the top-left,
    /// and moves right one cell at a time. After MaxIconsWide cells it returns to the left margin
    /// and drops one row.
    /// </summary>
    internal override Size InitIconSizes(RendererPaintHelper rph)
    {
        int extra = rph.ExtraThinInch;
        int size = rph.NormalInch;
        int availWidth = extra;
        int availHeight = extra;
        int xCount = 0;
        for (int i = 0; i < Items.Count; ++i)
        {
            int w = size;
            int h = size;
            // For 8 icons of size s and margin e, item 6 is the first on row two and lands at (e,
            // e + s).
            Items[i].Bounds = new Rectangle(availWidth, availHeight, w, h);
            availWidth += size;
            ++xCount;
            if (xCount >= MaxIconsWide)
            {
                xCount = 0;
                availWidth = extra;
                availHeight += size;
            }
        }
        // Adds the margin on both sides. For 8 icons this gives 6s + 2e by 2s + 2e.
        return new Size(size * MaxIconsWide + extra * 2, size * NumRows + extra * 2);
    }

    internal override int FocusControllerHelperFindNext(int baseIndex, bool arrowIndex, bool wrap)
    {
        // The grid spans NumRows × MaxIconsWide slots, so the last row can have empty slots. With
        // 8 icons there are 12 slots and indexes 8 to 11 have no icon.
        baseIndex = TextControl.FindNextOrPrev(baseIndex, NumRows, MaxIconsWide, arrowIndex, wrap);
        int maxIndex = NumIcons - 1;
        // A move onto an empty slot goes to the first icon when wrapping, otherwise it stays on
        // the last icon.
        if (baseIndex > maxIndex)
            baseIndex = wrap ? 0 : maxIndex;
        return baseIndex;
    }

    #endregion
}



/// <summary>
/// Drop-down container for the table of all icons.
/// </summary>
internal class IconContainer : GridWrapperBase<IconItem>
{
    /// <summary>
    /// Set by CreateGrid; Picker, SampleSheet, Icon and both setters all go through it.
    /// </summary>
    IconPicker picker;
    public IconContainer() { }
    #region Overridables

    internal override bool ShowsDropDown { get { return true; } }
    /// <summary>
    /// Keeps the picker it creates so later calls can forward to it.
    /// </summary>
    internal override GridControlBase<IconItem> CreateGrid() { return picker = new IconPicker(); }
    #endregion
    internal IconPicker Picker { get { return picker; } }
    internal IWorksheet SampleSheet { get { return picker.SampleSheet; } }
    /// <summary>
    /// Skips both forwarding and repainting when the same sheet is set again.
    /// </summary>
    internal void SetSampleSheet(IWorksheet value) { if (SampleSheet != value) { picker.SetSampleSheet(value); Invalidate(); } }
    internal Icon Icon { get { return Picker.Icon; } }
    internal void SetIcon(Icon value) { Picker.SetIcon(value); }

}

#endregion

#region IconController

/// <summary>
/// Controller logic for the table of all icons.
/// </summary>
internal class IconController : GridLayoutBase<IconItem>
{
    #region Private

    /// <summary>
    /// The full icon table is eight cells wide and eight rows high: one full-width "No Icon" row,
    /// then 52 icons in seven rows, the last holding four.
    /// </summary>
    const int MAX_ICONS_WIDE = 8;
    const int MAX_ROWS = 8;
    /// <summary>
    /// Matches the length of the icon array in CreateItems and is used as the list capacity and to
    /// find the last index, 52.
    /// </summary>
    const int NUM_ICONS = 53;
    IWorksheet sampleSheet;
    #endregion

    internal IconController(GridLayoutBase<IconItem>.GalleryContext context) : base(context) { }

    /// <summary>
    /// Binds the renderer to the sample sheet only when that sheet's workbook provides IconSets.
    /// </summary>
    internal override IRenderer CreateRenderer(Graphics graphics, RendererPaintHelper rph) { if (IconSetsAvailable) return rph.CreateRenderer(graphics, SampleSheet); return base.CreateRenderer(graphics, rph); }

    /// <summary>
    /// Index 0 must stay NoCellIcon, because InitIconSizes and FocusControllerHelperFindNext both
    /// treat item 0 as the full-width first row.
    /// </summary>
    internal override List<IconItem> CreateItems()
    {
        List<IconItem> items = new List<IconItem>(NUM_ICONS);
        Icon[] icons =
        {
            SpreadsheetGear.Icon.NoCellIcon,
            SpreadsheetGear.Icon.RedDownArrow,
            SpreadsheetGear.Icon.YellowDownInclineArrow,
            SpreadsheetGear.Icon.YellowSideArrow,
            SpreadsheetGear.Icon.YellowUpInclineArrow,
            SpreadsheetGear.Icon.GreenUpArrow,
            SpreadsheetGear.Icon.RedTrafficLight,
            SpreadsheetGear.Icon.YellowTrafficLight,
            SpreadsheetGear.Icon.GreenTrafficLight,
            SpreadsheetGear.Icon.GrayDownArrow,
            SpreadsheetGear.Icon.GrayDownInclineArrow,
            SpreadsheetGear.Icon.GraySideArrow,
            SpreadsheetGear.Icon.GrayUpInclineArrow,
            SpreadsheetGear.Icon.GrayUpArrow,
            SpreadsheetGear.Icon.RedDownTriangle,
            SpreadsheetGear.Icon.YellowDash,
            SpreadsheetGear.Icon.GreenUpTriangle,
            SpreadsheetGear.Icon.RedDiamond,
            SpreadsheetGear.Icon.YellowTriangle,
            SpreadsheetGear.Icon.RedCrossSymbol,
            SpreadsheetGear.Icon.YellowExclamationSymbol,
            SpreadsheetGear.Icon.GreenCheckSymbol,
            SpreadsheetGear.Icon.RedCross,
            SpreadsheetGear.Icon.YellowExclamation,
            SpreadsheetGear.Icon.GreenCheck,
            SpreadsheetGear.Icon.BlackCircle,
            SpreadsheetGear.Icon.GrayCircle,
            SpreadsheetGear.Icon.PinkCircle,
            SpreadsheetGear.Icon.RedCircle,
            SpreadsheetGear.Icon.BlackCircleWithBorder,
            SpreadsheetGear.Icon.RedCircleWithBorder,
            SpreadsheetGear.Icon.YellowCircle,
            SpreadsheetGear.Icon.GreenCircle,
            SpreadsheetGear.Icon.ZeroBars,
            SpreadsheetGear.Icon.OneBar,
            SpreadsheetGear.Icon.TwoBars,
            SpreadsheetGear.Icon.ThreeBars,
            SpreadsheetGear.Icon.FourBars,
            SpreadsheetGear.Icon.SilverStar,
            SpreadsheetGear.Icon.HalfGoldStar,
            SpreadsheetGear.Icon.GoldStar,
            SpreadsheetGear.Icon.RedFlag,
            SpreadsheetGear.Icon.YellowFlag,
            SpreadsheetGear.Icon.GreenFlag,
            SpreadsheetGear.Icon.ZeroFilledBoxes,
            SpreadsheetGear.Icon.OneFilledBox,
            SpreadsheetGear.Icon.TwoFilledBoxes,
            SpreadsheetGear.Icon.ThreeFilledBoxes,
            SpreadsheetGear.Icon.FourFilledBoxes,
            SpreadsheetGear.Icon.WhiteCircleAllWhiteQuarters,
            SpreadsheetGear.Icon.CircleWithThreeWhiteQuarters,
            SpreadsheetGear.Icon.CircleWithTwoWhiteQuarters,
            SpreadsheetGear.Icon.CircleWithOneWhiteQuarter,
        };
        // Each cell's index equals its position in the array above.
        for (int i = 0; i < icons.Length; ++i)
            items.Add(new IconItem(this, i, icons[i]));
        return items;
    }

    /// <summary>
    /// Lays out cells as NormalInch squares starting one ExtraThinInch in. Item 0 is stretched
    /// across all eight columns; every later item takes one square, wrapping after eight per row.
    /// </summary>
    internal override Size InitIconSizes(RendererPaintHelper rph)
    {
        int extra = rph.ExtraThinInch;
        int size = rph.NormalInch;
        int availWidth = extra;
        int availHeight = extra;
        int xCount = 0;
        for (int i = 0; i < NumItems; ++i)
        {
            int w = size;
            int h = size;
            if (i == 0)
            {
                // The "No Icon" item spans the whole first row.
                w *= MAX_ICONS_WIDE;
                // Setting xCount to 8 makes the increment below reach 9, so the next item starts a
                // new row at the left margin. Item 1 therefore lands at (e, e + s).
                xCount = MAX_ICONS_WIDE;
            }
            Items[i].Bounds = new Rectangle(availWidth, availHeight, w, h);
            ++xCount;
            // Unlike Indicator5Controller, the x position advances only when the row does not
            // wrap, so the reset to the margin is not overwritten.
            if (xCount >= MAX_ICONS_WIDE)
            {
                xCount = 0;
                availWidth = extra;
                availHeight += size;
            }
            else
                availWidth += size;
        }
        // The height is fixed at eight rows, which is exactly the 1 + 7 rows the 53 items need.
        return new Size(size * MAX_ICONS_WIDE + extra * 2, size * MAX_ROWS + extra * 2);
    }

    internal bool IconSetsAvailable { get { return IconSets != null; } }
    /// <summary>
    /// Null without a sample sheet; otherwise it is the sample sheet's workbook icon sets.
    /// </summary>
    internal IIconSets IconSets { get { if (SampleSheet == null) return null; return SampleSheet.Workbook.IconSets; } }
    internal IWorksheet SampleSheet
    {
        get { return sampleSheet; }
        set { sampleSheet = value; }
    }

    internal override int FocusControllerHelperFindNext(int baseIndex, bool arrowIndex, bool wrap)
    {
        int maxIndex = NUM_ICONS - 1;
        // From the full-width first item, a wrapping move goes to index 4 when arrowIndex is set
        // and to index 1 otherwise. A non-wrapping move goes to the last icon, 52.
        if (baseIndex == 0)
        {
            if (wrap)
                return arrowIndex ? 4 : 1;
            return maxIndex;
        }
        // Other moves are computed on an 8 × 8 grid of 64 slots, so results 53 to 63 have no item.
        int next = TextControl.FindNextOrPrev(baseIndex, MAX_ROWS, MAX_ICONS_WIDE, arrowIndex, wrap);
        // Results past the last icon return to item 0, the "No Icon" row.
        if (next > maxIndex)
            next = 0;
        return next;
    }
}

#endregion

/// <summary>
/// Represents the icons in the IconSet.
/// </summary>
internal class IconSetItem : GridCellBase, InsideRendererPaintHelper.IRenderable
{
    /// <summary>
    /// Contructor.
    /// </summary>
    /// <param name="controller">Icon set controller.</param>
    /// <param name="index">Index.</param>
    /// <param name="iconSet">Icon set.</param>
    internal IconSetItem(IconSetController controller, int index, IconSet iconSet) : base(index) { controller_ = controller; iconSet_ = iconSet; }

    internal IconSet IconSet { get { return iconSet_; } }

    /// <summary>
    /// Spaces the set's ToString text the same way IconItem does. Digits are not uppercase, so
    /// ThreeTrafficLights1 becomes "Three Traffic Lights1" before the switch below.
    /// </summary>
    internal override string DisplayText
    {
        get
        {
            string s = IconSet.ToString();
            StringBuilder sb = new StringBuilder(s.Length);
            for (int i = 0; i < s.Length; ++i)
            {
                char c = s[i];
                if (i > 0 && char.IsUpper(c)) sb.Append(" ");
                sb.Append(c);
            }
            switch (IconSet)
            {
                case SpreadsheetGear.IconSet.ThreeTrafficLights1:
                case SpreadsheetGear.IconSet.ThreeTrafficLights2:
                case SpreadsheetGear.IconSet.ThreeSymbols2:
                    // For these three sets the trailing digit is dropped, so "Three Symbols2"
                    // reads "Three Symbols".
                    sb.Remove(sb.Length - 1, 1);
                    break;
                case SpreadsheetGear.IconSet.FourCRV:
                case SpreadsheetGear.IconSet.FiveCRV:
                    // FourCRV spaces out to "Four C R V", which becomes "Four Ratings".
                    sb.Replace("C R V", "Ratings");
                    break;
            }
            return sb.ToString();
        }
    }

    /// <summary>
    /// Draws every icon of the set side by side inside the one cell, each in its own slot one fifth
    /// of the cell width. A three-icon set leaves the last two fifths empty. Nothing is drawn
    /// without a renderer.
    /// </summary>
    internal override void Paint(IRenderer renderer, Graphics graphics, RendererPaintHelper rph, Rectangle rect, bool selected, bool enabled)
    {
        if (renderer != null)
        {
            InsideRendererPaintHelper iconRph = new InsideRendererPaintHelper(this);
            // Looks the set up in the workbook icon sets that the controller reads from its sample
            // sheet.
            IIconSet iconSet = controller_.IconSets[IconSet];
            // Starts one pixel in from the cell's left edge.
            int x = rect.X + 1;
            int y = rect.Y;
            // With a cell width of 100 each slot is 20 wide, so the icons start at x + 1, x + 21
            // and x + 41.
            int width = (int)(rect.Width * (100.0 / 500.0));
            int height = rect.Height;
            for (int i = 0; i < iconSet.Count; ++i)
            {
                // Each entry of the set is read as a ConditionalFormatIcon to get the icon it
                // shows.
                Icon icon = (iconSet[i] as ConditionalFormatIcon).Icon;
                int padding = (int)(height * .75) + renderer.SheetFont.GetExtendedConstraintSize(24);
                // The single helper reads IconRectangle on every pass, so the rectangle is moved
                // before each Begin/Paint/End cycle.
                IconRectangle = new RenderRect(x, y, width, height);
                x += width;
                ((IRendererPaint)iconRph).BeginPaint();
                iconRph.PaintIcon(renderer, icon, padding);
                ((IRendererPaint)iconRph).EndPaint(renderer);
            }
        }
    }

    IconSetController controller_;
    IconSet iconSet_;
    RenderRect iconRectangle;
    private RenderRect IconRectangle {
        get { return iconRectangle; }
        set { iconRectangle = value; }
    }

    InsideRendererPaintHelper.PaintMode InsideRendererPaintHelper.IRenderable.Mode { get { return InsideRendererPaintHelper.PaintMode.Normal; } }
    RenderRect InsideRendererPaintHelper.IRenderable.PaintRectangle { get { return IconRectangle; } }
    HAlign InsideRendererPaintHelper.IRenderable.HAlign { get { return HAlign.Center; } }
    VAlign InsideRendererPaintHelper.IRenderable.VAlign { get { return VAlign.Center; } }
}


/// <summary>
/// Table of IconSets.
/// </summary>
internal class IconSetPicker : GridControlBase<IconSetItem>
{
    #region Constructor

    /// <summary>
    /// The default contructor.
    /// </summary>
    public IconSetPicker()
    {
    }

    #endregion

    #region Overridables

    internal override GridLayoutBase<IconSetItem> CreateLayout()
    {
        // Keeps the controller it returns; SampleSheet and SetSampleSheet dereference it, so they
        // need CreateLayout to have run first.
        return controller = new IconSetController(this);
    }

    #endregion

    #region Internal Properties

    internal IWorksheet SampleSheet { get { return controller.SampleSheet; } }
    /// <summary>
    /// Skips both the update and the repaint when the same sheet is set again.
    /// </summary>
    internal void SetSampleSheet(IWorksheet value) { if (SampleSheet != value) { controller.SampleSheet = value; Invalidate(); } }
    /// <summary>
    /// Reports CustomSet when nothing is selected; IconSetContainer shows that case as "Custom".
    /// </summary>
    internal IconSet IconSet { get { IconSetItem item = SelectedItem; return item == null ? SpreadsheetGear.IconSet.CustomSet : item.IconSet; } }
    /// <summary>
    /// Selects the cell whose set matches the value; with no match the selection is left to
    /// SetItem.
    /// </summary>
    internal void SetIconSet(IconSet value) { SetItem(delegate(IconSetItem item) { return item.IconSet == value; }); }

    #endregion

    #region Private

    IconSetController controller;
    private IconSetItem SelectedItem { get { return Item; } }

    #endregion
}


#region IconSetController

/// <summary>
/// Controller logic for the IconSetPicker.
/// </summary>
internal class IconSetController : GridLayoutBase<IconSetItem>
{
    /// <summary>
    /// Ten rows of two columns give exactly 20 slots, one for each set in CreateItems.
    /// </summary>
    const int MAX_ROWS = 10;
    const int MAX_COLUMNS = 2;

    internal IconSetController(GridLayoutBase<IconSetItem>.GalleryContext context) : base(context) { }

    internal bool IconSetsAvailable { get { return IconSets != null; } }
    /// <summary>
    /// Null without a sample sheet; IconSetItem.Paint indexes this collection by the item's set.
    /// </summary>
    internal IIconSets IconSets { get { if (SampleSheet == null) return null; return SampleSheet.Workbook.IconSets; } }
    internal IWorksheet SampleSheet
    {
        get { return sampleSheet_; }
        set { sampleSheet_ = value; }
    }

    /// <summary>
    /// Binds the renderer to the sample sheet only when its workbook provides IconSets.
    /// </summary>
    internal override IRenderer CreateRenderer(Graphics graphics, RendererPaintHelper rph) { if (IconSetsAvailable) return rph.CreateRenderer(graphics, SampleSheet); return base.CreateRenderer(graphics, rph); }

    /// <summary>
    /// The array order is the display order, filled left to right and then top to bottom; each
    /// cell's index is its position in the array.
    /// </summary>
    internal override List<IconSetItem> CreateItems()
    {
        IconSet[] iconSets =
        {
            IconSet.ThreeArrows,
            IconSet.ThreeArrowsGray,
            IconSet.ThreeTrafficLights1,
            IconSet.ThreeTrafficLights2,
            IconSet.ThreeSigns,
            IconSet.ThreeTriangles,
            IconSet.ThreeSymbols,
            IconSet.ThreeSymbols2,
            IconSet.ThreeFlags,
            IconSet.ThreeStars,
            IconSet.FourArrows,
            IconSet.FourArrowsGray,
            IconSet.FourTrafficLights,
            IconSet.FourRedToBlack,
            IconSet.FourCRV,
            IconSet.FiveCRV,
            IconSet.FiveArrows,
            IconSet.FiveArrowsGray,
            IconSet.FiveQuarters,
            IconSet.FiveBoxes,
        };
        List<IconSetItem> items = new List<IconSetItem>(iconSets.Length);
        for (int i = 0; i < iconSets.Length; ++i)
            items.Add(new IconSetItem(this, i, iconSets[i]));
        return items;
    }

    /// <summary>
    /// Places cells of IconSetItemWidth × IconSetItemHeight two per row, starting one ExtraThinInch
    /// in. Item 3 lands in the second column of the second row at (e + w, e + h).
    /// </summary>
    internal override Size InitIconSizes(RendererPaintHelper rph)
    {
        int extra = rph.ExtraThinInch;
        int iwidth = rph.IconSetItemWidth;
        int iheight = rph.IconSetItemHeight;
        int availWidth = extra;
        int availHeight = extra;
        int xCount = 0;
        for (int i = 0; i < NumItems; ++i)
        {
            Items[i].Bounds = new Rectangle(availWidth, availHeight, iwidth, iheight);
            availWidth += iwidth;
            ++xCount;
            if (xCount >= MAX_COLUMNS)
            {
                xCount = 0;
                availWidth = extra;
                availHeight += iheight;
            }
        }
        // The size is fixed at two columns by ten rows plus the margin on both sides.
        return new Size(iwidth * MAX_COLUMNS + extra * 2, iheight * MAX_ROWS + extra * 2);
    }

    internal override int FocusControllerHelperFindNext(int baseIndex, bool arrowIndex, bool wrap)
    {
        // Needs no clamping because the 20 items fill the 2 × 10 grid exactly.
        return TextControl.FindNextOrPrev(baseIndex, MAX_ROWS, MAX_COLUMNS, arrowIndex, wrap);
    }

    #region Private

    IWorksheet sampleSheet_;

    #endregion
}

#endregion

/// <summary>
/// Drop-down container for the IconSetPicker.
/// </summary>
internal class IconSetContainer : GridWrapperBase<IconSetItem>
{
    public IconSetContainer() { }

    #region Overridables

    internal override bool ShowsDropDown { get { return true; } }

    /// <summary>
    /// Keeps the picker it creates; Picker, SampleSheet and both setters forward to it.
    /// </summary>
    internal override GridControlBase<IconSetItem> CreateGrid()
    {
        return picker = new IconSetPicker();
    }

    /// <summary>
    /// When the picker reports CustomSet, including when nothing is selected, the closed drop-down
    /// shows the word "Custom" instead of the base rendering.
    /// </summary>
    internal override void PaintValue(Graphics graphics, RendererPaintHelper rph, Rectangle rect, bool enabled)
    {
        if (IconSet == SpreadsheetGear.IconSet.CustomSet)
        {
            TextControl.Paint(graphics, rph, FontStyle.Regular, rect, "Custom", enabled, -1);
            return;
        }
        base.PaintValue(graphics, rph, rect, enabled);
    }

    #endregion

    #region Internal Properties

    internal IconSetPicker Picker { get { return picker; } }
    internal IWorksheet SampleSheet { get { return picker.SampleSheet; } }
    /// <summary>
    /// Skips both forwarding and repainting when the same sheet is set again.
    /// </summary>
    internal void SetSampleSheet(IWorksheet value) { if (SampleSheet != value) { picker.SetSampleSheet(value); Invalidate(); } }
    internal IconSet IconSet { get { return Picker.IconSet; } }
    internal void SetIconSet(IconSet value) { Picker.SetIconSet(value); }

    #endregion

    #region Private

    IconSetPicker picker;

    #endregion
}

/// <summary>
/// Thin ribbon subclasses whose constructors only pass the ribbon, and a controller where given, to
/// their base classes.
/// </summary>
internal class RibbonButton : Button
{
    internal RibbonButton(Ribbon ribbon) : base(ribbon) { }
}

internal class RibbonButtonList : ButtonList
{
    internal RibbonButtonList(Ribbon ribbon, ButtonListController controller) : base(ribbon, controller) { }
}

internal class RibbonComboButton : ComboButton
{
    internal RibbonComboButton(Ribbon ribbon, IComboButtonController controller) : base(ribbon, controller) { }
}

/// <summary>
/// A non-selectable label control that draws its Text and then a horizontal line from the end of
/// the text to the right edge, at mid-height.
/// </summary>
internal class CellSpace2 : Control
{
    /// <summary>
    /// Contructor.
    /// </summary>
    public CellSpace2() { SetStyle(ControlStyles.Selectable, false); }
    
    /// <summary>
    /// Get the default size.
    /// </summary>
    protected override Size DefaultSize
    {
        get
        {
            RendererPaintHelper rph = PaintHelper;
            // The default width is one ThinInch and the default height is the helper's text
            // height.
            return new Size(rph.ThinInch, rph.TextHeight);
        }
    }

    /// <summary>
    /// Respond to the enabled changed event.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnEnabledChanged(EventArgs e)
    {
        base.OnEnabledChanged(e);
        // Repaints because the text is drawn with the current Enabled state.
        Invalidate();
    }

    /// <summary>
    /// Respond to the paint event.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnPaint(PaintEventArgs e)
    {
        Graphics graphics = e.Graphics;
        Rectangle rect = ClientRectangle;
        // The text position starts three pixels left of the client area and is passed to
        // TextControl.Paint.
        int x = rect.X - 3;
        RendererPaintHelper rph = PaintHelper;
        Size size = TextControl.Paint(graphics, rph, FontStyle.Regular, rect, Text, Enabled, x);
        // Moving past the returned text width, less one pixel, starts the line where the text
        // ends. With rect.X 0 and a text width of 40, the line starts at 36.
        x = x + size.Width - 1;
        // The line sits at half the client height; a height of 15 puts it at y 7.
        int y = rect.Y + (rect.Height / 2);
        int right = rect.Right;
        graphics.DrawLine(SystemPens.ControlDark, x, y, right, y);
    }

    /// <summary>
    /// Respond to the text changed event.
    /// </summary>
    /// <param name="e">Event arguments.</param>
    protected override void OnTextChanged(EventArgs e)
    {
        base.OnTextChanged(e);
        // Repaints so both the text and the line length follow the new text.
        Invalidate();
    }

    #region Private

    /// <summary>
    /// GetPaintHelper takes the field by ref, so the helper it returns can be stored in rph and
    /// reused on later calls.
    /// </summary>
    RendererPaintHelper PaintHelper { get { return RendererPaintHelper.GetPaintHelper(this, ref rph); } }
    RendererPaintHelper rph;
    #endregion
}
