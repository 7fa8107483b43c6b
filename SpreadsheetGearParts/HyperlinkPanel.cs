/*
 * Lets the user edit the hyperlink on the selected range through a link-type combo box and one
 * group of text boxes for each link type. ApplyChanges reads the range's hyperlink into
 * _hyperlinkInfo, and LoadHyperlinkInfo copies it into the controls. Every text box's TextChanged
 * and the combo's SelectedIndexChanged write the controls back into _hyperlinkInfo, unescaped.
 * CreateCommandToApply builds an insert or remove command from the controls, with escaped
 * addresses. SaveState and RestoreState round-trip the same fields through CellExtendedProperties.
 * Combo indexes 0 to 4 map to None, web, e-mail, file and workbook; -1 means no link.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SpreadsheetGear;

/// <summary>
/// HyperlinkPanel allows the user to insert, edit or remove a hyperlink to a
/// cell in the current workbook or to a file, web site, or e-mail address.
/// </summary>
internal class HyperlinkPanel : PanelBase
{
	/// <summary>
	/// Working copy of the hyperlink fields. Every text change and link-type change rewrites it,
	/// and RestoreState compares incoming state against it to skip needless reloads.
	/// </summary>
	private HyperlinkInfo _hyperlinkInfo;
	/// <summary>
	/// Each binder pairs one link type's main text box and label with its extra controls plus the
	/// shared display-text and screen-tip boxes. ApplyBinders refreshes all four together.
	/// </summary>
	private PropertyBinder _bindWebAddress;
	private PropertyBinder _bindEmailAddress;
	private PropertyBinder _bindExistingFile;
	private PropertyBinder _bindCellReference;
	private IContainer components;
	private TableLayoutPanel _tableLayoutPanelMain;
	private Label _labelTextToDisplay;
	private TextBox _textBoxTextToDisplay;
	private Label _labelScreenTip;
	private TextBox _textBoxScreenTip;
	private Label _labelLinkTo;
	private ComboBox _comboBoxLinkTo;
	private TableLayoutPanel _tableLayoutPanelEmailAddress;
	private Label _labelEmailAddress;
	private Label _labelEmailSubject;
	private TextBox _textBoxEmailAddress;
	private TextBox _textBoxEmailSubject;
	private TableLayoutPanel _tableLayoutPanelExistingFile;
	private TableLayoutPanel _tableLayoutPanelCurrentWorkbook;
	private Label _labelFilename;
	private TextBox _textBoxFilename;
	private Label _labelCellReference;
	private TextBox _textBoxCellReference;
	private TableLayoutPanel _tableLayoutPanelWebAddress;
	private Label _labelWebAddress;
	private TextBox _textBoxWebAddress;
	private Label _labelFilenameBookmark;
	private TextBox _textBoxFilenameBookmark;
	private Label _labelWebAddressBookmark;
	private TextBox _textBoxWebAddressBookmark;
	private TableLayoutPanel _tableLayoutPanelOptions;

	/// <summary>
	/// Constructs a HyperlinkPanel.
	/// </summary>
	public HyperlinkPanel() : this(null)
	{
	}

	/// <summary>
	/// InitializeComponent must run first, because the binders below take the controls it creates.
	/// The display-text and screen-tip boxes are bound into all four binders.
	/// </summary>
	internal HyperlinkPanel(Frame frame) : base(frame)
	{
		this.InitializeComponent();
		this.LocalizeComponent();
		this._hyperlinkInfo = new HyperlinkInfo();
		this._bindWebAddress = this.CreateBinder(this._textBoxWebAddress, this._labelWebAddress, true);
		this._bindWebAddress.BindControl(this._textBoxWebAddressBookmark);
		this._bindWebAddress.BindControl(this._textBoxTextToDisplay);
		this._bindWebAddress.BindControl(this._textBoxScreenTip);
		this._bindEmailAddress = this.CreateBinder(this._textBoxEmailAddress, this._labelEmailAddress, true);
		this._bindEmailAddress.BindControl(this._textBoxEmailSubject);
		this._bindEmailAddress.BindControl(this._textBoxTextToDisplay);
		this._bindEmailAddress.BindControl(this._textBoxScreenTip);
		this._bindExistingFile = this.CreateBinder(this._textBoxFilename, this._labelFilename, true);
		this._bindExistingFile.BindControl(this._textBoxFilenameBookmark);
		this._bindExistingFile.BindControl(this._textBoxTextToDisplay);
		this._bindExistingFile.BindControl(this._textBoxScreenTip);
		this._bindCellReference = this.CreateBinder(this._textBoxCellReference, this._labelCellReference, true);
		this._bindCellReference.BindControl(this._textBoxTextToDisplay);
		this._bindCellReference.BindControl(this._textBoxScreenTip);
	}

	internal override void OnHostEnabledChanged()
	{
		// Enabled is recomputed from the host's verdict on the current selection each time the
		// host's enabled state changes.
		this.Enabled = base.GetPanelHost().IsEnabled(this.GetSelection());
	}

	internal override void ApplyChanges()
	{
		// Controls are refilled only when LoadFrom reports success. Unescape is true so that an
		// e-mail address stored by an insert command is shown in readable form.
		if (this._hyperlinkInfo.LoadFrom(base.GetApplyToRange()))
			this.LoadHyperlinkInfo(this._hyperlinkInfo, true);
	}

	/// <summary>
	/// All locals start null, so boxes for inactive link types are cleared. Values are copied out
	/// before any control is touched, because each Text assignment and the combo change fire
	/// handlers that write back into _hyperlinkInfo, which is often the very object passed in.
	/// </summary>
	private void LoadHyperlinkInfo(HyperlinkInfo hyperlinkInfo, bool unescape)
	{
		HtmlFormIdentifierComboBoxKind htmlFormIdentifierKind = HtmlFormIdentifierComboBoxKind.None;
		string address = null;
		string bookmark = null;
		string emailAddress = null;
		string emailSubject = null;
		string filename = null;
		string filenameBookmark = null;
		string cellReference = null;
		string textToDisplay = null;
		string screenTip = null;
		if (hyperlinkInfo.IsLinked)
		{
			htmlFormIdentifierKind = hyperlinkInfo.HtmlFormIdentifierKind;
			if (htmlFormIdentifierKind != HtmlFormIdentifierComboBoxKind.None)
			{
				switch (htmlFormIdentifierKind)
				{
					case HtmlFormIdentifierComboBoxKind.EmailAddress: 	
					{
						emailAddress = hyperlinkInfo.Address;
						if (unescape)
							emailAddress = HyperlinkText.FromMailAddress(emailAddress);
						emailSubject = hyperlinkInfo.Subject;
						break;
					}
					case HtmlFormIdentifierComboBoxKind.ExistingFile: 	
					{
						filename = hyperlinkInfo.Address;
						filenameBookmark = hyperlinkInfo.Bookmark;
						break;
					}
					case HtmlFormIdentifierComboBoxKind.CurrentWorkbook: 	
					{
						cellReference = hyperlinkInfo.Bookmark;
						break;
					}
					case HtmlFormIdentifierComboBoxKind.WebAddress: 	
					// Any kind not listed above is treated like a web address.
					default:
					{
						address = hyperlinkInfo.Address;
						bookmark = hyperlinkInfo.Bookmark;
						break;
					}
				}
				textToDisplay = hyperlinkInfo.TextToDisplay;
				screenTip = hyperlinkInfo.ToolTip;
			}
		}
		// A linked info always selects a real entry, with kind None giving index 0. An unlinked
		// one blanks the combo to -1.
		if (hyperlinkInfo.IsLinked)
		{
			this.SetHtmlFormIdentifierComboBoxKind(htmlFormIdentifierKind);
		}
		else
		{
			// Setting an unchanged index raises no SelectedIndexChanged, so
			// the panels are refreshed here in that case.
			bool wasSet = this._comboBoxLinkTo.SelectedIndex != -1;
			this._comboBoxLinkTo.SelectedIndex = -1;
			if (!wasSet)
				this.EnableActivePanels();
		}
		// These assignments run after the combo is set, so every TextChanged stores under the
		// newly chosen kind.
		this._textBoxWebAddress.Text = address;
		this._textBoxWebAddressBookmark.Text = bookmark;
		this._textBoxEmailAddress.Text = emailAddress;
		this._textBoxEmailSubject.Text = emailSubject;
		this._textBoxFilename.Text = filename;
		this._textBoxFilenameBookmark.Text = filenameBookmark;
		this._textBoxCellReference.Text = cellReference;
		this._textBoxTextToDisplay.Text = textToDisplay;
		this._textBoxScreenTip.Text = screenTip;
		this.ApplyBinders();
	}

	/// <summary>
	/// Inserts when a link type is chosen, and removes when none is chosen and the range already
	/// has hyperlinks. Otherwise no command is issued. The insert stores escaped addresses.
	/// </summary>
	internal override void CreateCommandToApply(object sender)
	{
		if (this.ApplyToRangeIsNotNull)
		{
			if (this.HtmlFormIdentifierComboBoxKind != HtmlFormIdentifierComboBoxKind.None)
			{
				RangeCommands.HyperlinkInsert cmd = new RangeCommands.HyperlinkInsert(this.ApplyToRange);
				this.StoreHyperlinkInfo(cmd.HyperlinkInfo, true);
				this.ApplyCommand(cmd);
			}
			else if (this.Hyperlinks.Count > 0)
			{
				RangeCommands.HyperlinkRemove cmd = new RangeCommands.HyperlinkRemove(this.ApplyToRange);
				this.ApplyCommand(cmd);
			}
		}
	}

	/// <summary>
	/// IsLinked is false only for index -1, so choosing the "None" entry still counts as linked.
	/// With kind None, nothing past the kind is written. Escaping touches only web and e-mail
	/// addresses, and the e-mail form folds the subject in.
	/// </summary>
	private void StoreHyperlinkInfo(HyperlinkInfo hyperlinkInfo, bool escape)
	{
		hyperlinkInfo.IsLinked = this._comboBoxLinkTo.SelectedIndex != -1;
		hyperlinkInfo.HtmlFormIdentifierKind = this.HtmlFormIdentifierComboBoxKind;
		if (hyperlinkInfo.HtmlFormIdentifierKind != HtmlFormIdentifierComboBoxKind.None)
		{
			switch (hyperlinkInfo.HtmlFormIdentifierKind)
			{
				case HtmlFormIdentifierComboBoxKind.WebAddress: 	
				{
					hyperlinkInfo.Address = Utility.GetTextIfNotEmpty(this._textBoxWebAddress, true);
					hyperlinkInfo.Bookmark = Utility.GetTextIfNotEmpty(this._textBoxWebAddressBookmark, true);
					if (escape)
						hyperlinkInfo.Address = HyperlinkText.ToWebAddress(hyperlinkInfo.Address);
					break;
				}
				case HtmlFormIdentifierComboBoxKind.EmailAddress: 	
				{
					hyperlinkInfo.Address = Utility.GetTextIfNotEmpty(this._textBoxEmailAddress, true);
					hyperlinkInfo.Subject = Utility.GetTextIfNotEmpty(this._textBoxEmailSubject, true);
					if (escape)
						hyperlinkInfo.Address = HyperlinkText.ToMailAddress(hyperlinkInfo.Address, hyperlinkInfo.Subject);
					break;
				}
				case HtmlFormIdentifierComboBoxKind.ExistingFile: 	
				{
					hyperlinkInfo.Address = Utility.GetTextIfNotEmpty(this._textBoxFilename, true);
					hyperlinkInfo.Bookmark = Utility.GetTextIfNotEmpty(this._textBoxFilenameBookmark, true);
					break;
				}
				case HtmlFormIdentifierComboBoxKind.CurrentWorkbook: 	
				{
					hyperlinkInfo.Bookmark = Utility.GetTextIfNotEmpty(this._textBoxCellReference, true);
					break;
				}
			}
			hyperlinkInfo.ToolTip = Utility.GetTextIfNotEmpty(this._textBoxScreenTip, true);
			hyperlinkInfo.TextToDisplay = Utility.GetTextIfNotEmpty(this._textBoxTextToDisplay, true);
		}
	}

	/// <summary>
	/// Apply requires the active kind's main box to be non-empty. None, or a blank combo, leaves it
	/// enabled so a removal can be applied. For a workbook reference, the text must also parse
	/// against the selection, when one has a range.
	/// </summary>
	internal override bool IsApplyToEnabled(object sender)
	{
		bool enableApply = true;
		switch (this.HtmlFormIdentifierComboBoxKind)
		{
			case HtmlFormIdentifierComboBoxKind.WebAddress: 	
			{
				enableApply = this._textBoxWebAddress.TextLength > 0;
				break;
			}
			case HtmlFormIdentifierComboBoxKind.EmailAddress: 	
			{
				enableApply = this._textBoxEmailAddress.TextLength > 0;
				break;
			}
			case HtmlFormIdentifierComboBoxKind.ExistingFile: 	
			{
				enableApply = this._textBoxFilename.TextLength > 0;
				break;
			}
			case HtmlFormIdentifierComboBoxKind.CurrentWorkbook: 	
			{
				enableApply = this._textBoxCellReference.TextLength > 0;
				// Make sure we can parse the text into a valid reference.
				if (enableApply && this.ApplyToRangeIsNotNull)
				{
					enableApply = this.ApplyToRange.TryParse(this._textBoxCellReference.Text) != null;
				}
				break;
			}
		}
		return enableApply;
	}

	internal override HelpContext HelpContextID
	{
		get
		{
			return HelpContext.Hyperlink;
		}
	}

	internal override string PanelButtonApplyText
	{
		get
		{
			return "Select or enter hyperlink options";
		}
	}

	/// <summary>
	/// Runs on every link-type change: panels and binders are refreshed, the base apply runs when
	/// None is chosen, and then the controls are stored into _hyperlinkInfo.
	/// </summary>
	private void EnableActivePanels(object sender, EventArgs e)
	{
		this.EnableActivePanels();
		if (this.HtmlFormIdentifierComboBoxKind == HtmlFormIdentifierComboBoxKind.None)
		{
			base.ApplyChanges(sender);
		}
		this.ApplyChanges(sender, e);
	}

	private void ApplyChanges(object sender, EventArgs e)
	{
		this.StoreHyperlinkInfo(this._hyperlinkInfo, false);
	}

	#region Private Properties

	/// <summary>
	/// ApplyToRange and Hyperlinks assume a range exists; callers test this first, as
	/// CreateCommandToApply does.
	/// </summary>
	private bool ApplyToRangeIsNotNull
	{
		get
		{
			return this.GetSelection().HasRange();
		}
	}

	private IHyperlinks Hyperlinks
	{
		get
		{
			return this.ApplyToRange.Hyperlinks;
		}
	}

	private IRange ApplyToRange
	{
		get
		{
			return this.GetSelection().GetRange();
		}
	}

	/// <summary>
	/// This must stay in step with the combo's item order. For example, index 3 ("Existing File")
	/// gives ExistingFile, while 0, -1 or any other index gives None.
	/// </summary>
	private HtmlFormIdentifierComboBoxKind HtmlFormIdentifierComboBoxKind
	{
		get
		{
			switch (this._comboBoxLinkTo.SelectedIndex)
			{
				case 1: 	
				{
					return HtmlFormIdentifierComboBoxKind.WebAddress;
				}
				case 2: 	
				{
					return HtmlFormIdentifierComboBoxKind.EmailAddress;
				}
				case 3: 	
				{
					return HtmlFormIdentifierComboBoxKind.ExistingFile;
				}
				case 4: 	
				{
					return HtmlFormIdentifierComboBoxKind.CurrentWorkbook;
				}
			}
			return HtmlFormIdentifierComboBoxKind.None;
		}
	}

	/// <summary>
	/// Inverse of the getter. None maps to 0, the "None" entry, never to -1.
	/// </summary>
	private void SetHtmlFormIdentifierComboBoxKind(HtmlFormIdentifierComboBoxKind value)
	{
		int selectedIndex = 0;
		switch (value)
		{
			case HtmlFormIdentifierComboBoxKind.None: 	
			{
				selectedIndex = 0;
				break;
			}
			case HtmlFormIdentifierComboBoxKind.WebAddress: 	
			{
				selectedIndex = 1;
				break;
			}
			case HtmlFormIdentifierComboBoxKind.EmailAddress: 	
			{
				selectedIndex = 2;
				break;
			}
			case HtmlFormIdentifierComboBoxKind.ExistingFile: 	
			{
				selectedIndex = 3;
				break;
			}
			case HtmlFormIdentifierComboBoxKind.CurrentWorkbook: 	
			{
				selectedIndex = 4;
				break;
			}
		}
		this._comboBoxLinkTo.SelectedIndex = selectedIndex;
	}

	#endregion

	/// <summary>
	/// The first flag marks a panel as matching the active kind, and the second marks whether any
	/// kind is active. For example, with EmailAddress the e-mail panel gets (true, true) and the
	/// others (false, true). With None, the web panel gets (true, false) and the rest (false,
	/// false). The options panel always gets true with the active flag.
	/// </summary>
	private void EnableActivePanels()
	{
		HtmlFormIdentifierComboBoxKind kind = this.HtmlFormIdentifierComboBoxKind;
		bool enable = kind != HtmlFormIdentifierComboBoxKind.None;
		Utility.Enable(this._tableLayoutPanelWebAddress, kind == HtmlFormIdentifierComboBoxKind.WebAddress || !enable, enable);
		Utility.Enable(this._tableLayoutPanelEmailAddress, kind == HtmlFormIdentifierComboBoxKind.EmailAddress, enable);
		Utility.Enable(this._tableLayoutPanelExistingFile, kind == HtmlFormIdentifierComboBoxKind.ExistingFile, enable);
		Utility.Enable(this._tableLayoutPanelCurrentWorkbook, kind == HtmlFormIdentifierComboBoxKind.CurrentWorkbook, enable);
		Utility.Enable(this._tableLayoutPanelOptions, true, enable);
		this.ApplyBinders();
	}

	private void ApplyBinders()
	{
		this._bindWebAddress.ApplyBind();
		this._bindEmailAddress.ApplyBind();
		this._bindExistingFile.ApplyBind();
		this._bindCellReference.ApplyBind();
	}

	/// <summary>
	/// Snapshots the current controls into a fresh, unescaped info, leaving _hyperlinkInfo
	/// untouched.
	/// </summary>
	internal override CellExtendedProperties SaveState()
	{
		CellExtendedProperties state = new CellExtendedProperties();
		HyperlinkInfo hyperlinkInfo = new HyperlinkInfo();
		StoreHyperlinkInfo(hyperlinkInfo, false);
		state.SetHyperlinkInfo(hyperlinkInfo);
		return state;
	}

	/// <summary>
	/// Null or identical state is ignored. _hyperlinkInfo is replaced before loading, so the
	/// TextChanged writes during the load land in the restored object. Busy is cleared in finally,
	/// even if the load throws.
	/// </summary>
	internal override void RestoreState(CellExtendedProperties state)
	{
		HyperlinkInfo hyperlinkInfo = state.GetHyperlinkInfo();
		if (hyperlinkInfo is not null && !hyperlinkInfo.Equals(_hyperlinkInfo))
		{
			this.Busy = true;
			try
			{
				this.LoadHyperlinkInfo(this._hyperlinkInfo = hyperlinkInfo, false);
			}
			finally
			{
				this.Busy = false;
			}
		}
	}

	/// <summary>
	/// components is disposed only on an explicit dispose; the base then releases the child
	/// controls.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing && (components is not null))
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the layout with rows suspended until all children are added. The combo items must
	/// stay in the index order used by HtmlFormIdentifierComboBoxKind. Every text box routes
	/// TextChanged to ApplyChanges, and the combo routes SelectedIndexChanged to
	/// EnableActivePanels.
	/// </summary>
	private void InitializeComponent()
	{
		this._tableLayoutPanelMain = new TableLayoutPanel();
		this._tableLayoutPanelWebAddress = new TableLayoutPanel();
		this._labelWebAddress = new Label();
		this._textBoxWebAddress = new TextBox();
		this._labelWebAddressBookmark = new Label();
		this._textBoxWebAddressBookmark = new TextBox();
		this._labelLinkTo = new Label();
		this._tableLayoutPanelEmailAddress = new TableLayoutPanel();
		this._labelEmailAddress = new Label();
		this._labelEmailSubject = new Label();
		this._textBoxEmailAddress = new TextBox();
		this._textBoxEmailSubject = new TextBox();
		this._tableLayoutPanelExistingFile = new TableLayoutPanel();
		this._labelFilename = new Label();
		this._textBoxFilename = new TextBox();
		this._labelFilenameBookmark = new Label();
		this._textBoxFilenameBookmark = new TextBox();
		this._tableLayoutPanelCurrentWorkbook = new TableLayoutPanel();
		this._labelCellReference = new Label();
		this._textBoxCellReference = new TextBox();
		this._comboBoxLinkTo = new ComboBox();
		this._tableLayoutPanelOptions = new TableLayoutPanel();
		this._labelTextToDisplay = new Label();
		this._labelScreenTip = new Label();
		this._textBoxTextToDisplay = new TextBox();
		this._textBoxScreenTip = new TextBox();
		this._tableLayoutPanelMain.SuspendLayout();
		this._tableLayoutPanelWebAddress.SuspendLayout();
		this._tableLayoutPanelEmailAddress.SuspendLayout();
		this._tableLayoutPanelExistingFile.SuspendLayout();
		this._tableLayoutPanelCurrentWorkbook.SuspendLayout();
		this._tableLayoutPanelOptions.SuspendLayout();
		this.SuspendLayout();
		// 
		// tableLayoutPanelMain
		// 
		this._tableLayoutPanelMain.ColumnCount = 2;
		this._tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
		this._tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelWebAddress, 0, 5);
		this._tableLayoutPanelMain.Controls.Add(this._labelLinkTo, 0, 0);
		this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelEmailAddress, 0, 2);
		this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelExistingFile, 0, 3);
		this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelCurrentWorkbook, 0, 4);
		this._tableLayoutPanelMain.Controls.Add(this._comboBoxLinkTo, 1, 0);
		this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelOptions, 0, 7);
		this._tableLayoutPanelMain.Dock = DockStyle.Fill;
		this._tableLayoutPanelMain.Location = new Point(0, 0);
		this._tableLayoutPanelMain.Margin = new Padding(0);
		this._tableLayoutPanelMain.MinimumSize = new Size(280, 220);
		this._tableLayoutPanelMain.Name = "tableLayoutPanelMain";
		this._tableLayoutPanelMain.Padding = new Padding(8);
		this._tableLayoutPanelMain.RowCount = 8;
		this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
		this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 4f));
		this._tableLayoutPanelMain.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelMain.Size = new Size(480, 480);
		this._tableLayoutPanelMain.TabIndex = 0;
		// 
		// tableLayoutPanelWebAddress
		// 
		this._tableLayoutPanelWebAddress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this._tableLayoutPanelWebAddress.AutoSize = true;
		this._tableLayoutPanelWebAddress.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this._tableLayoutPanelWebAddress.ColumnCount = 1;
		this._tableLayoutPanelMain.SetColumnSpan(this._tableLayoutPanelWebAddress, 2);
		this._tableLayoutPanelWebAddress.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		this._tableLayoutPanelWebAddress.Controls.Add(this._labelWebAddress, 0, 0);
		this._tableLayoutPanelWebAddress.Controls.Add(this._textBoxWebAddress, 0, 1);
		this._tableLayoutPanelWebAddress.Controls.Add(this._labelWebAddressBookmark, 0, 3);
		this._tableLayoutPanelWebAddress.Controls.Add(this._textBoxWebAddressBookmark, 0, 4);
		this._tableLayoutPanelWebAddress.Location = new Point(11, 281);
		this._tableLayoutPanelWebAddress.Name = "tableLayoutPanelWebAddress";
		this._tableLayoutPanelWebAddress.RowCount = 5;
		this._tableLayoutPanelWebAddress.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelWebAddress.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelWebAddress.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
		this._tableLayoutPanelWebAddress.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelWebAddress.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelWebAddress.Size = new Size(458, 88);
		this._tableLayoutPanelWebAddress.TabIndex = 5;
		// 
		// labelWebAddress
		// 
		this._labelWebAddress.AutoSize = true;
		this._labelWebAddress.Location = new Point(3, 0);
		this._labelWebAddress.Name = "labelWebAddress";
		this._labelWebAddress.Size = new Size(73, 13);
		this._labelWebAddress.TabIndex = 0;
		this._labelWebAddress.Text = "W&eb address:";
		// 
		// textBoxWebAddress
		// 
		this._textBoxWebAddress.Dock = DockStyle.Fill;
		this._textBoxWebAddress.Location = new Point(3, 16);
		this._textBoxWebAddress.Name = "textBoxWebAddress";
		this._textBoxWebAddress.Size = new Size(452, 20);
		this._textBoxWebAddress.TabIndex = 1;
		this._textBoxWebAddress.TextChanged += new EventHandler(this.ApplyChanges);
		// 
		// labelWebAddressBookmark
		// 
		this._labelWebAddressBookmark.AutoSize = true;
		this._labelWebAddressBookmark.Location = new Point(3, 49);
		this._labelWebAddressBookmark.Name = "labelWebAddressBookmark";
		this._labelWebAddressBookmark.Size = new Size(58, 13);
		this._labelWebAddressBookmark.TabIndex = 2;
		this._labelWebAddressBookmark.Text = "B&ookmark:";
		// 
		// textBoxWebAddressBookmark
		// 
		this._textBoxWebAddressBookmark.Dock = DockStyle.Fill;
		this._textBoxWebAddressBookmark.Location = new Point(3, 65);
		this._textBoxWebAddressBookmark.Name = "textBoxWebAddressBookmark";
		this._textBoxWebAddressBookmark.Size = new Size(452, 20);
		this._textBoxWebAddressBookmark.TabIndex = 3;
		this._textBoxWebAddressBookmark.TextChanged += new EventHandler(this.ApplyChanges);
		// 
		// labelLinkTo
		// 
		this._labelLinkTo.Anchor = AnchorStyles.Left;
		this._labelLinkTo.AutoSize = true;
		this._labelLinkTo.Location = new Point(11, 15);
		this._labelLinkTo.Name = "labelLinkTo";
		this._labelLinkTo.Size = new Size(53, 13);
		this._labelLinkTo.TabIndex = 0;
		this._labelLinkTo.Text = "&Link type:";
		// 
		// tableLayoutPanelEmailAddress
		// 
		this._tableLayoutPanelEmailAddress.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this._tableLayoutPanelEmailAddress.AutoSize = true;
		this._tableLayoutPanelEmailAddress.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this._tableLayoutPanelEmailAddress.ColumnCount = 1;
		this._tableLayoutPanelMain.SetColumnSpan(this._tableLayoutPanelEmailAddress, 2);
		this._tableLayoutPanelEmailAddress.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		this._tableLayoutPanelEmailAddress.Controls.Add(this._labelEmailAddress, 0, 0);
		this._tableLayoutPanelEmailAddress.Controls.Add(this._labelEmailSubject, 0, 3);
		this._tableLayoutPanelEmailAddress.Controls.Add(this._textBoxEmailAddress, 0, 1);
		this._tableLayoutPanelEmailAddress.Controls.Add(this._textBoxEmailSubject, 0, 4);
		this._tableLayoutPanelEmailAddress.Location = new Point(11, 48);
		this._tableLayoutPanelEmailAddress.Name = "tableLayoutPanelEmailAddress";
		this._tableLayoutPanelEmailAddress.RowCount = 5;
		this._tableLayoutPanelEmailAddress.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelEmailAddress.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelEmailAddress.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
		this._tableLayoutPanelEmailAddress.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelEmailAddress.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelEmailAddress.Size = new Size(458, 88);
		this._tableLayoutPanelEmailAddress.TabIndex = 2;
		// 
		// labelEmailAddress
		// 
		this._labelEmailAddress.AutoSize = true;
		this._labelEmailAddress.Location = new Point(3, 0);
		this._labelEmailAddress.Name = "labelEmailAddress";
		this._labelEmailAddress.Size = new Size(78, 13);
		this._labelEmailAddress.TabIndex = 0;
		this._labelEmailAddress.Text = "&E-mail address:";
		// 
		// labelEmailSubject
		// 
		this._labelEmailSubject.AutoSize = true;
		this._labelEmailSubject.Location = new Point(3, 49);
		this._labelEmailSubject.Name = "labelEmailSubject";
		this._labelEmailSubject.Size = new Size(46, 13);
		this._labelEmailSubject.TabIndex = 2;
		this._labelEmailSubject.Text = "S&ubject:";
		// 
		// textBoxEmailAddress
		// 
		this._textBoxEmailAddress.Dock = DockStyle.Fill;
		this._textBoxEmailAddress.Location = new Point(3, 16);
		this._textBoxEmailAddress.Name = "textBoxEmailAddress";
		this._textBoxEmailAddress.Size = new Size(452, 20);
		this._textBoxEmailAddress.TabIndex = 1;
		this._textBoxEmailAddress.TextChanged += new EventHandler(this.ApplyChanges);
		// 
		// textBoxEmailSubject
		// 
		this._textBoxEmailSubject.Dock = DockStyle.Fill;
		this._textBoxEmailSubject.Location = new Point(3, 65);
		this._textBoxEmailSubject.Name = "textBoxEmailSubject";
		this._textBoxEmailSubject.Size = new Size(452, 20);
		this._textBoxEmailSubject.TabIndex = 3;
		this._textBoxEmailSubject.TextChanged += new EventHandler(this.ApplyChanges);
		// 
		// tableLayoutPanelExistingFile
		// 
		this._tableLayoutPanelExistingFile.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this._tableLayoutPanelExistingFile.AutoSize = true;
		this._tableLayoutPanelExistingFile.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this._tableLayoutPanelExistingFile.ColumnCount = 1;
		this._tableLayoutPanelMain.SetColumnSpan(this._tableLayoutPanelExistingFile, 2);
		this._tableLayoutPanelExistingFile.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		this._tableLayoutPanelExistingFile.Controls.Add(this._labelFilename, 0, 0);
		this._tableLayoutPanelExistingFile.Controls.Add(this._textBoxFilename, 0, 1);
		this._tableLayoutPanelExistingFile.Controls.Add(this._labelFilenameBookmark, 0, 3);
		this._tableLayoutPanelExistingFile.Controls.Add(this._textBoxFilenameBookmark, 0, 4);
		this._tableLayoutPanelExistingFile.Location = new Point(11, 142);
		this._tableLayoutPanelExistingFile.Name = "tableLayoutPanelExistingFile";
		this._tableLayoutPanelExistingFile.RowCount = 5;
		this._tableLayoutPanelExistingFile.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelExistingFile.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelExistingFile.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
		this._tableLayoutPanelExistingFile.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelExistingFile.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelExistingFile.Size = new Size(458, 88);
		this._tableLayoutPanelExistingFile.TabIndex = 3;
		// 
		// labelFilename
		// 
		this._labelFilename.AutoSize = true;
		this._labelFilename.Location = new Point(3, 0);
		this._labelFilename.Name = "labelFilename";
		this._labelFilename.Size = new Size(55, 13);
		this._labelFilename.TabIndex = 0;
		this._labelFilename.Text = "Fil&e name:";
		// 
		// textBoxFilename
		// 
		this._textBoxFilename.Dock = DockStyle.Fill;
		this._textBoxFilename.Location = new Point(3, 16);
		this._textBoxFilename.Name = "textBoxFilename";
		this._textBoxFilename.Size = new Size(452, 20);
		this._textBoxFilename.TabIndex = 1;
		this._textBoxFilename.TextChanged += new EventHandler(this.ApplyChanges);
		// 
		// labelFilenameBookmark
		// 
		this._labelFilenameBookmark.AutoSize = true;
		this._labelFilenameBookmark.Location = new Point(3, 49);
		this._labelFilenameBookmark.Name = "labelFilenameBookmark";
		this._labelFilenameBookmark.Size = new Size(58, 13);
		this._labelFilenameBookmark.TabIndex = 2;
		this._labelFilenameBookmark.Text = "B&ookmark:";
		// 
		// textBoxFilenameBookmark
		// 
		this._textBoxFilenameBookmark.Dock = DockStyle.Fill;
		this._textBoxFilenameBookmark.Location = new Point(3, 65);
		this._textBoxFilenameBookmark.Name = "textBoxFilenameBookmark";
		this._textBoxFilenameBookmark.Size = new Size(452, 20);
		this._textBoxFilenameBookmark.TabIndex = 3;
		this._textBoxFilenameBookmark.TextChanged += new EventHandler(this.ApplyChanges);
		// 
		// tableLayoutPanelCurrentWorkbook
		// 
		this._tableLayoutPanelCurrentWorkbook.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this._tableLayoutPanelCurrentWorkbook.AutoSize = true;
		this._tableLayoutPanelCurrentWorkbook.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this._tableLayoutPanelCurrentWorkbook.ColumnCount = 1;
		this._tableLayoutPanelMain.SetColumnSpan(this._tableLayoutPanelCurrentWorkbook, 2);
		this._tableLayoutPanelCurrentWorkbook.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		this._tableLayoutPanelCurrentWorkbook.Controls.Add(this._labelCellReference, 0, 0);
		this._tableLayoutPanelCurrentWorkbook.Controls.Add(this._textBoxCellReference, 0, 1);
		this._tableLayoutPanelCurrentWorkbook.Location = new Point(11, 236);
		this._tableLayoutPanelCurrentWorkbook.Name = "tableLayoutPanelCurrentWorkbook";
		this._tableLayoutPanelCurrentWorkbook.RowCount = 2;
		this._tableLayoutPanelCurrentWorkbook.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelCurrentWorkbook.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelCurrentWorkbook.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
		this._tableLayoutPanelCurrentWorkbook.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
		this._tableLayoutPanelCurrentWorkbook.Size = new Size(458, 39);
		this._tableLayoutPanelCurrentWorkbook.TabIndex = 4;
		// 
		// labelCellReference
		// 
		this._labelCellReference.AutoSize = true;
		this._labelCellReference.Location = new Point(3, 0);
		this._labelCellReference.Name = "labelCellReference";
		this._labelCellReference.Size = new Size(154, 13);
		this._labelCellReference.TabIndex = 0;
		this._labelCellReference.Text = "C&ell reference or defined name:";
		// 
		// textBoxCellReference
		// 
		this._textBoxCellReference.Dock = DockStyle.Fill;
		this._textBoxCellReference.Location = new Point(3, 16);
		this._textBoxCellReference.Name = "textBoxCellReference";
		this._textBoxCellReference.Size = new Size(452, 20);
		this._textBoxCellReference.TabIndex = 1;
		this._textBoxCellReference.TextChanged += new EventHandler(this.ApplyChanges);
		// 
		// comboBoxLinkTo
		// 
		this._comboBoxLinkTo.DropDownStyle = ComboBoxStyle.DropDownList;
		this._comboBoxLinkTo.FormattingEnabled = true;
		this._comboBoxLinkTo.Items.AddRange(new object[] { "None", "Web Address", "Email Address", "Existing File", "Place in This Workbook" });
		this._comboBoxLinkTo.Location = new Point(70, 11);
		this._comboBoxLinkTo.Name = "comboBoxLinkTo";
		this._comboBoxLinkTo.Size = new Size(165, 21);
		this._comboBoxLinkTo.TabIndex = 1;
		this._comboBoxLinkTo.SelectedIndexChanged += new EventHandler(this.EnableActivePanels);
		// 
		// tableLayoutPanelOptions
		// 
		this._tableLayoutPanelOptions.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		this._tableLayoutPanelOptions.AutoSize = true;
		this._tableLayoutPanelOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
		this._tableLayoutPanelOptions.ColumnCount = 1;
		this._tableLayoutPanelMain.SetColumnSpan(this._tableLayoutPanelOptions, 2);
		this._tableLayoutPanelOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
		this._tableLayoutPanelOptions.Controls.Add(this._labelTextToDisplay, 0, 0);
		this._tableLayoutPanelOptions.Controls.Add(this._labelScreenTip, 0, 3);
		this._tableLayoutPanelOptions.Controls.Add(this._textBoxTextToDisplay, 0, 1);
		this._tableLayoutPanelOptions.Controls.Add(this._textBoxScreenTip, 0, 4);
		this._tableLayoutPanelOptions.Location = new Point(11, 379);
		this._tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
		this._tableLayoutPanelOptions.RowCount = 5;
		this._tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
		this._tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelOptions.RowStyles.Add(new RowStyle());
		this._tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
		this._tableLayoutPanelOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 20f));
		this._tableLayoutPanelOptions.Size = new Size(458, 88);
		this._tableLayoutPanelOptions.TabIndex = 6;
		// 
		// labelTextToDisplay
		// 
		this._labelTextToDisplay.AutoSize = true;
		this._labelTextToDisplay.Location = new Point(3, 0);
		this._labelTextToDisplay.Name = "labelTextToDisplay";
		this._labelTextToDisplay.Size = new Size(78, 13);
		this._labelTextToDisplay.TabIndex = 0;
		this._labelTextToDisplay.Text = "&Text to display:";
		// 
		// labelScreenTip
		// 
		this._labelScreenTip.AutoSize = true;
		this._labelScreenTip.Location = new Point(3, 49);
		this._labelScreenTip.Name = "labelScreenTip";
		this._labelScreenTip.Size = new Size(58, 13);
		this._labelScreenTip.TabIndex = 2;
		this._labelScreenTip.Text = "Screen ti&p:";
		// 
		// textBoxTextToDisplay
		// 
		this._textBoxTextToDisplay.Dock = DockStyle.Fill;
		this._textBoxTextToDisplay.Location = new Point(3, 16);
		this._textBoxTextToDisplay.Name = "textBoxTextToDisplay";
		this._textBoxTextToDisplay.Size = new Size(452, 20);
		this._textBoxTextToDisplay.TabIndex = 1;
		this._textBoxTextToDisplay.TextChanged += new EventHandler(this.ApplyChanges);
		// 
		// textBoxScreenTip
		// 
		this._textBoxScreenTip.Dock = DockStyle.Fill;
		this._textBoxScreenTip.Location = new Point(3, 65);
		this._textBoxScreenTip.Name = "textBoxScreenTip";
		this._textBoxScreenTip.Size = new Size(452, 20);
		this._textBoxScreenTip.TabIndex = 3;
		this._textBoxScreenTip.TextChanged += new EventHandler(this.ApplyChanges);
		// 
		// PanelHyperlink
		// 
		this.AutoScaleDimensions = new SizeF(6f, 13f);
		this.AutoScaleMode = AutoScaleMode.Font;
		this.Controls.Add(this._tableLayoutPanelMain);
		this.Name = "PanelHyperlink";
		this.Size = new Size(480, 480);
		this._tableLayoutPanelMain.ResumeLayout(false);
		this._tableLayoutPanelMain.PerformLayout();
		this._tableLayoutPanelWebAddress.ResumeLayout(false);
		this._tableLayoutPanelWebAddress.PerformLayout();
		this._tableLayoutPanelEmailAddress.ResumeLayout(false);
		this._tableLayoutPanelEmailAddress.PerformLayout();
		this._tableLayoutPanelExistingFile.ResumeLayout(false);
		this._tableLayoutPanelExistingFile.PerformLayout();
		this._tableLayoutPanelCurrentWorkbook.ResumeLayout(false);
		this._tableLayoutPanelCurrentWorkbook.PerformLayout();
		this._tableLayoutPanelOptions.ResumeLayout(false);
		this._tableLayoutPanelOptions.PerformLayout();
		this.ResumeLayout(false);
	}
}
