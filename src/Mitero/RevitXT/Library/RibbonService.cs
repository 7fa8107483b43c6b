using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media.Imaging;
using System.Xml;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Events;
using Mitero.Library;
using Mitero.Library.Extensions;
using Mitero.RevitXT.Library.Extensions;
using Mitero.RevitXT.Library.Interfaces;


namespace Mitero.RevitXT.Library {
    /// <summary>
    /// Holds no per-call state beyond the static lists at the bottom, which keep growing across
    /// calls for the life of the process.
    /// </summary>
    public static class RibbonService {
        /// <summary>
        /// The caller owns the panel, pulldown and item collections and passes them by ref, so
        /// repeated calls can build on the same maps. The method returns false without doing
        /// anything once ribbonAvailable is true, and otherwise sets it and returns true even if
        /// some or all files failed to load.
        /// </summary>
        public static bool LoadRibbonFiles( UIControlledApplication application, ref bool ribbonAvailable, ref string rootFolder, FileInfo[] files, bool createTab, ref Dictionary<string, RibbonPanel> panels, ref Dictionary<string, PulldownButton> pullDowns,
            ref List<RibbonItem> allbuttons, ref bool suppressCheck) {
            MasterSettingsModel mm = null;
            if (mm == null) {
                mm = new MasterSettingsModel();
            }

            // The caller may pass a null list and gets a new one back through the ref parameter.
            if (allbuttons == null) {
                allbuttons = new List<RibbonItem>();
            }

            // This guard makes the load a one-time operation: the flag is set at the end of the
            // first successful pass.
            if ( ribbonAvailable) {
                return false;
            }

            XmlDocument doc;
            string fullTabName = string.Empty;
            string tabName = string.Empty;

            foreach ( FileInfo f in files) {
                // A whole file can be switched off by listing its file name, such as "Tools.xml",
                // in the disabled list of the settings model.
                if ( mm.Disabled.Contains(f.Name)) {
                    continue;
                }

                // These record which file and folder are being loaded at the moment; the folder
                // always ends with a backslash.
                _ribbonFile = f.Name;
                _ribbonDirectory = f.Directory.FullName.EnsureEndsWithBackslash();

                // Help links belong to one file, so a button can only pick up a link declared in
                // its own file.
                Dictionary<string, string> helpStrings = new Dictionary<string, string>();
                int localCount = 0;
                // Any exception while loading or building from this file is swallowed, so one
                // broken file is skipped and the remaining files still load.
                try {
                    doc = new XmlDocument();
                    doc.Load(f.FullName);

                    try {
                        // Each link element maps an id to a help address, and the id is matched
                        // against button and pulldown names later. A failure here only loses the
                        // help links, not the rest of the file.
                        foreach ( XmlNode nd in doc.SelectNodes("revitXTribbon/help/link")) {
                            string helpId = nd.GetAttributeValue("id");
                            string helpLink = nd.GetAttributeValue("help");

                            // When an id repeats, the first link for it wins and later ones are
                            // ignored.
                            if ( !helpStrings.ContainsKey(helpId)) {
                                helpStrings.Add(helpId, helpLink);
                            }
                        }
                    }
                    catch ( Exception ) {
                    }

                    #region Create Tab

                    // createTab is a local copy and is changed below, so once a file has no name
                    // on its root element, every later file in this call also puts its panels in
                    // the default location.
                    if ( createTab) {
                        XmlNodeList tabList = doc.SelectNodes("revitXTribbon");
                        // tabName falls back to a built-in default, but nameKey has no default, so
                        // the tab is only used when the root element actually names it.
                        tabName = tabList[0].GetAttributeValue("name", "Mitero_XT");
                        string nameKey = tabList[0].GetAttributeValue("name");

                        fullTabName = tabName;

                        // fullTabName keeps its value across files, so later files also place
                        // their panels on this tab.
                        if ( nameKey.Length > 0) {
                            // If there are no tabs in RibbonControl, create a new tab
                            Autodesk.Windows.RibbonTab tab = GetExistingTab(tabName);
                            createTab = true;

                            // The tab is only created when no ribbon tab already has that exact
                            // title, so several files that name the same tab share it.
                            if ( tab == null) {
                                application.CreateRibbonTab(fullTabName);
                            }
                        }
                        else {
                            createTab = false;
                        }
                    }

                    #endregion

                    // Each panel element becomes one Revit panel, which is created the first time
                    // it is needed or reused if it already exists.
                    XmlNodeList panelList = doc.SelectNodes("revitXTribbon/panel");
                    string panelName = "";

                    RibbonPanel current = null;
                    foreach ( XmlNode node in panelList) {
                        // panelName is not reset for each element, so a panel element without a
                        // name attribute reuses the name of the panel before it.
                        foreach ( XmlAttribute att in node.Attributes) {
                            if ( att.Name == "name") {
                                panelName = att.Value;
                                break;
                            }
                        }

                        // Panels can be disabled by name in the same list as files and buttons.
                        if ( mm.Disabled.Contains(panelName)) {
                            continue;
                        }

                        // The panels map is keyed by the raw XML name, while Revit panels are
                        // matched below by the name after it has gone through Locale._T.
                        if ( !panels.TryGetValue(panelName, out current)) {
                            foreach ( RibbonPanel p in application.GetRibbonPanels()) {
                                // The comparison ignores case, so an existing panel "Walls" is
                                // found for an XML name that becomes "walls".
                                if ( string.Compare(p.Name, Locale._T(panelName), true) == 0) {
                                    current = p;
                                    panels.Add(panelName, current);
                                    break;
                                }
                            }

                            // A panel is only created when no existing panel matched and the name
                            // is not empty. Without a tab it goes to Revit's default add-ins tab.
                            if ( current == null && panelName.Length > 0) {
                                if ( createTab) {
                                    current = application.CreateRibbonPanel(fullTabName, Locale._T(panelName));
                                }
                                else {
                                    current = application.CreateRibbonPanel(Locale._T(panelName));
                                }

                                panels.Add(panelName, current);
                            }
                        }

                        #region add all ribbons in panel

                        // Every child element is checked against each element kind in turn, and a
                        // child whose name matches none of them is ignored.
                        foreach ( XmlNode btj in node.ChildNodes) {
                            localCount++;

                            // A stack holds up to three push buttons placed on top of each other
                            // in one panel column.
                            if ( btj.Name.IsEqualTo("stackedbuttons")) {
                                XmlNode sb = btj;

                                string sepTest = sb.GetAttributeValue("addseparator", string.Empty);
                                bool addSep = false;

                                // addseparator must parse as a boolean; a value that is missing or
                                // does not parse adds no separator, and the separator goes before
                                // the group.
                                if ( sepTest.Length > 0 && bool.TryParse(sepTest, out addSep)) {
                                    if ( addSep) {
                                        current.AddSeparator();
                                    }
                                }

                                // Revit stacks only two or three items, so at most three children
                                // are used and the rest are ignored.
                                RibbonItemData[] data = new RibbonItemData[3];


                                int buttonCount = 0;
                                foreach ( XmlNode bt in sb.ChildNodes) {
                                    if ( buttonCount == 3) {
                                        break;
                                    }

                                    PushButtonData pd = ParsePushButtonData(bt, rootFolder, helpStrings);
                                    // buttonCount only counts accepted buttons, so a child that is
                                    // disabled, excluded for this Revit version or fails to parse
                                    // does not take up a slot. For example, with four children
                                    // where the second is disabled, the first, third and fourth
                                    // are stacked.
                                    if ( pd != null && !mm.Disabled.Contains(pd.Name) && !mm.Disabled.Contains(pd.Text)) {
                                        data[buttonCount++] = pd;
                                    }

                                }

                                // A single remaining button cannot be stacked, so it is added as
                                // an ordinary item, and with none nothing is added.
                                if ( buttonCount == 1) {
                                    RibbonItem b1 = current.AddItem(data[0]);
                                    SetRibbonItemToolTip(b1);
                                    allbuttons.Add(b1);
                                }
                                else if ( buttonCount == 2) {
                                    IList<RibbonItem> bi = current.AddStackedItems(data[0], data[1]);
                                    SetRibbonItemToolTip(bi[0]);
                                    SetRibbonItemToolTip(bi[1]);
                                    allbuttons.AddRange(bi);
                                }
                                else if ( buttonCount == 3) {
                                    IList<RibbonItem> bi = current.AddStackedItems(data[0], data[1], data[2]);
                                    SetRibbonItemToolTip(bi[0]);
                                    SetRibbonItemToolTip(bi[1]);
                                    SetRibbonItemToolTip(bi[2]);
                                    allbuttons.AddRange(bi);
                                }

                            }

                            // A toggle group becomes one radio button group, named by the
                            // element's name attribute, whose children are toggle buttons.
                            if ( btj.Name.IsEqualTo("togglebuttons")) {
                                XmlNode tb = btj;

                                string sepTest = tb.GetAttributeValue("addseparator", string.Empty);
                                bool addSep = false;

                                if ( sepTest.Length > 0 && bool.TryParse(sepTest, out addSep)) {
                                    if ( addSep) {
                                        current.AddSeparator();
                                    }
                                }

                                RadioButtonGroupData rdioData =
                                    new RadioButtonGroupData(tb.GetAttributeValue("name", string.Empty));
                                RadioButtonGroup radioGroup = current.AddItem(rdioData) as RadioButtonGroup;

                                // Only togglebutton children are used; other child elements are
                                // skipped.
                                foreach ( XmlNode bt in tb.ChildNodes) {
                                    if ( bt.Name.IsEqualTo("togglebutton")) {
                                        ToggleButtonData tdata = ParseToggleButtonData(bt, rootFolder, helpStrings);
                                        if ( tdata == null || mm.Disabled.Contains(tdata.Name) || mm.Disabled.Contains(tdata.Text)) {
                                            continue;
                                        }

                                        // Toggle buttons are added to the shared item list, but
                                        // their video tooltips are not set here.
                                        ToggleButton dispbtn = radioGroup.AddItem(tdata);
                                        allbuttons.Add(dispbtn);
                                    }
                                }

                            }

                            // A stack here can mix plain push buttons ("button") and pulldowns
                            // ("ribbonbutton"), up to three in total.
                            if ( btj.Name.IsEqualTo("stackedpulldowns")) {
                                XmlNode sb = btj;
                                bool bypass = false;

                                string sepTest = sb.GetAttributeValue("addseparator", string.Empty);
                                bool addSep = false;

                                if ( sepTest.Length > 0 && bool.TryParse(sepTest, out addSep)) {
                                    if ( addSep) {
                                        current.AddSeparator();
                                    }
                                }

                                // In this case, the ribbon buttons are pull downs so that
                                // we have to add the button options to them.
                                RibbonItemData[] data = new RibbonItemData[3];
                                // dataExtra[i] holds the buttons for the pulldown in stack slot i,
                                // and a null entry marks a separator. It is filled only for
                                // pulldown slots.
                                List<PushButtonData>[] dataExtra = new List<PushButtonData>[3];  // Stores Push Bottons for each pulldown

                                int buttonCount = 0;
                                foreach ( XmlNode bt in sb.ChildNodes) {
                                    if ( buttonCount == 3) {
                                        break;
                                    }

                                    // Children that are neither button nor ribbonbutton are
                                    // ignored and do not use up a slot.
                                    if ( !bt.Name.IsEqualTo("ribbonbutton")) {
                                        if ( bt.Name.IsEqualTo("button")) {
                                            PushButtonData pd = ParsePushButtonData(bt, rootFolder, helpStrings);
                                            if ( pd != null && !mm.Disabled.Contains(pd.Name) && !mm.Disabled.Contains(pd.Text)) {
                                                data[buttonCount++] = pd;
                                            }
                                        }
                                    }
                                    else {
                                        XmlNode pulldown = bt;
                                        PulldownButtonData bd;

                                        // addToPanel is false, so the pulldown is not placed yet
                                        // and only its data comes back in bd. Revit creates the
                                        // actual button when the stack is added below.
                                        CreateOrGetPullDownButton(pulldown, current, rootFolder, ref pullDowns, false, out bd, helpStrings);
                                        // A disabled pulldown is skipped before its slot list is
                                        // made, so buttonCount does not advance and the next child
                                        // takes the slot.
                                        if ( mm.Disabled.Contains(bd.Name) || mm.Disabled.Contains(bd.Text)) {
                                            // process not gathering push buttons.
                                            continue;
                                        }

                                        // The list is indexed by the current buttonCount, which is
                                        // the slot this pulldown will take once the data is stored
                                        // below.
                                        dataExtra[buttonCount] = new List<PushButtonData>();
                                        foreach ( XmlNode pbt in pulldown.ChildNodes) {
                                            if ( pbt.Name.IsEqualTo("button")) {
                                                PushButtonData pd = ParsePushButtonData(pbt, rootFolder, helpStrings);
                                                if ( pd != null && !mm.Disabled.Contains(pd.Name) &&
                                                     !mm.Disabled.Contains(pd.Text)) {
                                                    dataExtra[buttonCount].Add(pd);
                                                }
                                            }
                                            else if ( pbt.Name.IsEqualTo("separator")) {
                                                // A separator element is stored as null and turned
                                                // into a pulldown separator once the pulldown
                                                // exists.
                                                dataExtra[buttonCount].Add(null);
                                            }
                                        }

                                        // The slot is only filled after its buttons are gathered,
                                        // so data[i] and dataExtra[i] describe the same item.
                                        data[buttonCount++] = bd;
                                    }
                                }

                                if ( !bypass) {
                                    List<RibbonItem> bis = new List<RibbonItem>();
                                    // The one, two or three placement rules are the same as for
                                    // plain stacked buttons.
                                    if ( buttonCount == 1) {
                                        RibbonItem bret = current.AddItem(data[0]);
                                        SetRibbonItemToolTip(bret);
                                        bis.Add(bret);
                                    }
                                    else if ( buttonCount == 2) {
                                        IList<RibbonItem> bi = current.AddStackedItems(data[0], data[1]);
                                        SetRibbonItemToolTip(bi[0]);
                                        SetRibbonItemToolTip(bi[1]);
                                        bis.AddRange(bi);
                                    }
                                    else if ( buttonCount == 3) {
                                        IList<RibbonItem> bi = current.AddStackedItems(data[0], data[1], data[2]);
                                        SetRibbonItemToolTip(bi[0]);
                                        SetRibbonItemToolTip(bi[1]);
                                        SetRibbonItemToolTip(bi[2]);
                                        bis.AddRange(bi);
                                    }

                                    // Items come back from AddStackedItems in the order they were
                                    // given, so bis[i] lines up with dataExtra[i]. Only pulldowns
                                    // get child buttons, because push button slots have no list.
                                    for ( int i = 0; i < bis.Count; i++) {
                                        if ( bis[i] is PulldownButton pdb) {
                                            // Separators are kept in XML order, so button,
                                            // separator, button gives a divider between the two
                                            // entries.
                                            foreach ( PushButtonData extra in dataExtra[i]) {
                                                if ( extra != null) {
                                                    PushButton pbt = pdb.AddPushButton(extra);
                                                    SetRibbonItemToolTip(pbt);
                                                }
                                                else if ( extra == null) {
                                                    pdb.AddSeparator();
                                                }
                                            }
                                        }
                                    }

                                    allbuttons.AddRange(bis);
                                }
                            }

                            // A standalone pulldown is added straight to the panel, and each child
                            // element is parsed as a push button inside it.
                            if ( btj.Name.IsEqualTo("ribbonbutton")) {
                                XmlNode bt = btj;

                                PulldownButtonData data = null;
                                // Here addToPanel is true, so the returned button is the one
                                // placed on the panel, or the existing one when the name is
                                // already in pullDowns.
                                PulldownButton pulldownButton = CreateOrGetPullDownButton(bt, current, rootFolder, ref pullDowns, true, out data, helpStrings);
                                allbuttons.Add(pulldownButton);

                                // ParsePushButtonData is called for every child node and returns
                                // null for one it cannot use, so only valid, enabled buttons are
                                // added.
                                foreach ( object xnode in bt.ChildNodes) {
                                    PushButtonData pdata = ParsePushButtonData(xnode as XmlNode, rootFolder, helpStrings);
                                    if ( pdata != null && !mm.Disabled.Contains(pdata.Name) &&
                                         !mm.Disabled.Contains(pdata.Text)) {
                                        PushButton dispPushBt = pulldownButton.AddPushButton(pdata);
                                        allbuttons.Add(dispPushBt);
                                    }
                                }
                            }

                            // Items added to a panel after AddSlideOut appear in its slide-out
                            // area under the panel, so everything in this element goes there.
                            if ( btj.Name.IsEqualTo("slideout")) {
                                current.AddSlideOut();
                                foreach ( object xnode in btj.ChildNodes) {
                                    PushButtonData pdata = ParsePushButtonData(xnode as XmlNode, rootFolder, helpStrings);
                                    if ( pdata != null && !mm.Disabled.Contains(pdata.Name) && !mm.Disabled.Contains(pdata.Text)) {
                                        SetRibbonItemToolTip(current.AddItem(pdata));
                                    }
                                }
                            }
                        }

                        #endregion
                    }
                }
                catch ( Exception ) {
                }
            }

            // The flag is set even when every file failed, so a later call will not try the load
            // again.
            ribbonAvailable = true;
            return true;
        }

        /// <summary>
        /// This only acts when LongDescription holds a description and a tooltip file path joined
        /// by ";~;", as written by the Add*Data helpers for a tooltip file that is not a png. For
        /// example "Draws walls;~;clips\walls.swf" keeps "Draws walls" as the long text and uses
        /// the path as the video. Any other value leaves the item's tooltip unchanged.
        /// </summary>
        private static void SetRibbonItemToolTip(RibbonItem item) {
            if ( item != null && item.LongDescription.IsNotEmpty()) {
                string xml = item.LongDescription;
                string movie = string.Empty;
                if ( xml.Contains(";~;")) {
                    // Contains has just found the separator, so the split always gives at least
                    // two parts and s[1] is safe to read.
                    string[] s = xml.Split(";~;");
                    if ( s[0] != null ) {
                        if ( s[0].IsEmpty() ) {
                            xml = string.Empty;
                        }
                        else {
                            xml = s[0].Replace(";~;", "");
                        }
                    }

                    if ( s[1] != null && s[1].IsNotEmpty() ) {
                        movie = s[1].Replace(";~;", "");
                    }
                }

                // Only an existing .swf file leads to a custom tooltip. With no separator, movie
                // stays empty and nothing is changed.
                if (Path.GetExtension(movie).IsEqualTo(".swf")) {
                    string swfFilePath = movie;
                    if ( System.IO.File.Exists(swfFilePath) ) {
                        Autodesk.Windows.RibbonToolTip tip = new Autodesk.Windows.RibbonToolTip();
                        tip.Title = item.ItemText;
                        tip.Content = item.ToolTip;
                        // The long text before the separator becomes the expanded content shown
                        // with the video.
                        tip.ExpandedContent = xml;
                        tip.ExpandedImage = BitmapSourceConverter.ConvertFromImage(ResourceMgr.Separator());
                        tip.IsHelpEnabled = true;
                        tip.IsProgressive = true;
                        Autodesk.Windows.RibbonToolTip t = tip;
                        if ( System.IO.File.Exists(swfFilePath)) {
                            try {
                                // A path that cannot be turned into a URI leaves the tooltip
                                // without a video but still assigns it.
                                t.ExpandedVideo = swfFilePath.ToUri();
                            }
                            catch ( Exception ) {
                            }
                        }

                        // The tooltip has to be set on the matching item of the underlying ribbon
                        // control, because the Revit API item does not expose a video tooltip. If
                        // no matching item is found, nothing is set.
                        Autodesk.Windows.RibbonItem windowsItem = ((IUIRevitItemConverter)new InternalMethodUIRevitItemConverter()).GetRibbonItem(item);
                        if ( windowsItem == null) {
                            return;
                        }

                        windowsItem.ToolTip = t;
                    }
                }
            }
        }

        /// <summary>
        /// Find existing and if not found, create it
        /// </summary>
        /// <param name="node"></param>
        /// <param name="panel"></param>
        /// <param name="pullDowns"></param>
        /// <returns></returns>
        private static PulldownButton CreateOrGetPullDownButton( XmlNode node, RibbonPanel panel, string rootFolder, ref Dictionary<string, PulldownButton> pullDowns, bool addToPanel, out PulldownButtonData pulldownData,
            Dictionary<string, string> helpStrings) {
            // The doc summary above describes the intent; in practice, when addToPanel is false
            // the method places nothing, so it returns null and the caller uses pulldownData
            // instead.
            string name = string.Empty;
            string text = string.Empty;
            string toolTip = string.Empty;
            string largeImage = string.Empty;
            string image = string.Empty;
            bool showText = true;
            string helpStr = string.Empty;
            string tip = string.Empty;
            string availability = string.Empty;
            string tooltipImage = string.Empty;
            string exclude = string.Empty;

            text = node.GetAttributeValue("text");
            // Dots become underscores, so "Walls.Tools" is stored as "Walls_Tools", which is also
            // the key used for help links and the pullDowns map.
            name = node.GetAttributeValue("name").Replace(".", "_");
            toolTip = node.GetAttributeValue("tooltip");
            // Image paths are resolved against rootFolder before their existence is checked in
            // AddPulldownData.
            largeImage = Msg.GetResourceFileName(rootFolder, node.GetAttributeValue("largeimage"));
            tip = node.GetAttributeValue("longdescription");
            image = Msg.GetResourceFileName(rootFolder, node.GetAttributeValue("image"));

            // The help lookup uses the name before any renaming for uniqueness below.
            if ( helpStrings.ContainsKey(name )) {
                helpStr = helpStrings[name];
            }

            availability = node.GetAttributeValue("availability");
            tooltipImage = Msg.GetResourceFileName(rootFolder, node.GetAttributeValue("tooltipimage"));
            exclude = node.GetAttributeValue("exclude");

            // A missing or already used name is replaced with one built from the button text. With
            // text "Walls" taken, the tries are "Walls", then "Walls_2", "Walls_3" and so on until
            // a free one is found.
            if ( name.IsEmpty() || _names.Contains(name)) {
                // Find next available id
                int n = 2;
                string id = text.Replace('.', '_');
                while ( _names.Contains(id)) {
                    id = (text.Replace('.', '_') + "_").ConcatWith((n++).ToString());
                }

                name = id;
            }

            // Adding the name to the shared list keeps later buttons and pulldowns, even from
            // other files, from using it again.
            _names.Add(name);
            GetHideTextAttribute(node, name);

            PulldownButton retButton = null;
            pulldownData = null;

            // Data is only built for a name not yet in the map, so pulldownData stays null when an
            // existing pulldown is returned.
            if ( !pullDowns.ContainsKey(name)) {
                pulldownData = AddPulldownData(Locale._T(name), Locale._T(text), Locale._T(toolTip), largeImage, image, showText, Locale._T(tip), tooltipImage);

                if (helpStr.IsNotEmpty()) {
                    pulldownData.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, helpStr));
                }

                // When addToPanel is false, retButton stays null, and that null is stored in the
                // map and passed to SetRibbonItemToolTip, which ignores it.
                if ( addToPanel) {
                    retButton = panel.AddItem(pulldownData) as PulldownButton;
                }

                SetRibbonItemToolTip(retButton);
                pullDowns.Add(name, retButton);
            }
            else {
                // A name already in the map returns the earlier button without adding anything new
                // to the panel.
                retButton = pullDowns[name];
            }

            return retButton;
        }

        /// <summary>
        /// An element whose hidetext attribute parses as true has its final button name recorded in
        /// _offText; a missing or unparsable value records nothing.
        /// </summary>
        private static void GetHideTextAttribute( XmlNode node, string name) {
            string hideText = string.Empty;
            hideText = node.GetAttributeValue("hidetext");
            bool conversion = false;
            if ( hideText.IsNotEmpty()) {
                bool.TryParse(hideText, out conversion);
            }

            if ( conversion) {
                _offText.Add(name);
            }
        }

        /// <summary>
        /// Turns a button element into PushButtonData, returning null when the element is excluded
        /// for this Revit version or when building it throws. Errors are logged rather than passed
        /// on, so one bad button never stops the panel being built.
        /// </summary>
        private static PushButtonData ParsePushButtonData( XmlNode node, string rootFolder, Dictionary<string, string> helpStrings) {
            try {
                string btnText = string.Empty;
                string btnTooltip = string.Empty;
                string btnClassname = string.Empty;
                string btnFilename = string.Empty;
                string btnImage = string.Empty;
                string btnName = string.Empty;
                string btnLargeImage = string.Empty;
                string helpStr = string.Empty;
                string availability = string.Empty;
                string tooltipImage = string.Empty;
                string exclude = string.Empty;
                string longdescription = string.Empty;

                // Missing attributes are read as empty values, which later checks such as IsEmpty
                // and File.Exists treat as absent.
                btnName = node.GetAttributeValue("name");
                btnText = node.GetAttributeValue("text");
                btnTooltip = node.GetAttributeValue("tooltip");
                btnClassname = node.GetAttributeValue("classname");
                // The command assembly path is resolved against rootFolder in the same way as the
                // image paths.
                btnFilename = Msg.GetResourceFileName(rootFolder, node.GetAttributeValue("filename"));
                btnImage = Msg.GetResourceFileName(rootFolder, node.GetAttributeValue("image"));
                btnLargeImage = Msg.GetResourceFileName(rootFolder, node.GetAttributeValue("largeimage"));
                exclude = node.GetAttributeValue("exclude");

                if ( helpStrings.ContainsKey(btnName )) {
                    helpStr = helpStrings[btnName];
                }

                availability = node.GetAttributeValue("availability");
                tooltipImage = Msg.GetResourceFileName(rootFolder, node.GetAttributeValue("tooltipimage"));
                longdescription = node.GetAttributeValue("longdescription");

                // exclude is a semicolon-separated list of Revit versions; for example "2022;2023"
                // hides the button when Msg.ApplicationVersion prints as either value.
                if ( exclude.IsNotEmpty()) {
                    foreach ( string excludeAppVersion in exclude.Split(";")) {
                        if ( excludeAppVersion.IsEqualTo(Msg.ApplicationVersion.ToString())) {
                            return null;
                        }
                    }
                }

                // A missing or already used name is replaced with one built from the class name.
                // "Tools.Walls.Cmd" gives "Tools_Walls_Cmd", then "Tools_Walls_Cmd_2" and "_3"
                // while those are taken.
                if ( btnName.IsEmpty() || _names.Contains(btnName)) {
                    // Find next available id
                    int n = 2;
                    string id = btnClassname.Replace('.', '_');
                    while ( _names.Contains(id)) {
                        id = (btnClassname.Replace('.', '_') + "_").ConcatWith((n++).ToString());
                    }

                    btnName = id;
                }

                // The final name is claimed in the shared list before the data is built, so later
                // buttons see it as taken.
                _names.Add(btnName);
                GetHideTextAttribute(node, btnName);

                PushButtonData pd = AddPushButtonData(btnName, btnText, btnTooltip, btnFilename, btnClassname, btnLargeImage, btnImage, tooltipImage, longdescription);

                // When availability is true, the command class itself is used as the availability
                // class, so it must also implement Revit's availability check.
                if ( availability.IsNotEmpty() && availability.ToBoolean()) {
                    pd.AvailabilityClassName = btnClassname;
                }
                
                // A push button without its own help link still gets a built-in default help
                // address, so it always has contextual help.
                if (!helpStr.IsNotEmpty()) {
                    helpStr = "https://help.example/revit/get-started/"; 
                }

                pd.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, helpStr));
                return pd;
            }
            catch ( Exception e ) {
                MiteroLog.LogError(e.ToString());
            }

            return null;
        }

        /// <summary>
        /// Works like ParsePushButtonData but builds ToggleButtonData for radio groups, with the
        /// same exclude, naming and availability rules.
        /// </summary>
        private static ToggleButtonData ParseToggleButtonData( XmlNode node, string rootFolder, Dictionary<string, string> helpStrings) {
            try {
                string btnText = string.Empty;
                string btnTooltip = string.Empty;
                string btnClassname = string.Empty;
                string btnFilename = string.Empty;
                string btnImage = string.Empty;
                string btnName = string.Empty;
                string btnLargeImage = string.Empty;
                string helpStr = string.Empty;
                string availability = string.Empty;
                string tooltipImage = string.Empty;
                string exclude = string.Empty;

                string longdescription = string.Empty;

                btnName = node.GetAttributeValue("name");
                btnText = node.GetAttributeValue("text");
                btnTooltip = node.GetAttributeValue("tooltip");
                btnClassname = node.GetAttributeValue("classname");
                btnFilename = Msg.GetResourceFileName(rootFolder, node.GetAttributeValue("filename"));
                btnImage = Msg.GetResourceFileName(rootFolder, node.GetAttributeValue("image"));
                btnLargeImage = Msg.GetResourceFileName(rootFolder, node.GetAttributeValue("largeimage"));
                exclude = node.GetAttributeValue("exclude");

                if ( helpStrings.ContainsKey(btnName )) {
                    helpStr = helpStrings[btnName];
                }

                availability = node.GetAttributeValue("availability");
                tooltipImage = Msg.GetResourceFileName(rootFolder, node.GetAttributeValue("tooltipimage"));
                longdescription = node.GetAttributeValue("longdescription");

                if ( exclude.IsNotEmpty()) {
                    foreach ( string excludeAppVersion in exclude.Split(";")) {
                        if ( excludeAppVersion.IsEqualTo(Msg.ApplicationVersion.ToString())) {
                            return null;
                        }
                    }
                }

                if ( btnName.IsEmpty() || _names.Contains(btnName)) {
                    // Find next available id
                    int n = 2;
                    string id = btnClassname.Replace('.', '_');
                    while ( _names.Contains(id)) {
                        id = (btnClassname.Replace('.', '_') + "_").ConcatWith((n++).ToString());
                    }

                    btnName = id;
                }

                _names.Add(btnName);
                GetHideTextAttribute(node, btnName);
                ToggleButtonData td = AddToggleButtonData(btnName, btnText, btnTooltip, btnFilename, btnClassname, btnLargeImage, btnImage, tooltipImage, longdescription);

                if ( availability.IsNotEmpty() && availability.ToBoolean()) {
                    td.AvailabilityClassName = btnClassname;
                }

                // Unlike push buttons, a toggle button without its own help link gets no
                // contextual help.
                if ( helpStr.IsNotEmpty()) {
                    td.SetContextualHelp(new ContextualHelp(ContextualHelpType.Url, helpStr));
                }

                return td;
            }
            catch ( Exception e ) {
                MiteroLog.LogError(e.ToString());
            }

            return null;
        }

        /// <summary>
        /// Builds the data for one push button from resolved file paths and returns null, after
        /// logging, if anything throws.
        /// </summary>
        private static PushButtonData AddPushButtonData( string name, string defaultButtonText, string defaultToolTip, string fileName, string className, string largeImage, string image, string tooltipImage, string longDescription) {
            try {
                // Callers always pass a name by this point, but an empty one would still get a
                // random unique name here.
                if ( name.IsEmpty()) {
                    name = Guid.NewGuid().ToString();
                }

                string ButtonText = Locale._T(defaultButtonText);

                // A literal backslash-r in the XML text, as in "Wall\rTools", becomes a real line
                // break, giving a two-line button label.
                ButtonText = ButtonText.Replace("\\r", "\r");
                PushButtonData pbd = new PushButtonData(name, ButtonText, fileName, className);

                pbd.Name = name;
                pbd.ToolTip = Locale._T(defaultToolTip);
                // Image files that do not exist are skipped without error, so a wrong path only
                // leaves the button without that image.
                if ( System.IO.File.Exists(largeImage)) {
                    pbd.LargeImage = new BitmapImage(largeImage.ToUri());
                }

                pbd.LongDescription = Locale._T(longDescription);
                // A png tooltip file is shown as an image. Any other existing file is packed after
                // ";~;" in LongDescription for SetRibbonItemToolTip to read later.
                if ( System.IO.File.Exists(tooltipImage)) {
                    if ( Path.GetExtension(tooltipImage).IsEqualTo(".png")) {
                        pbd.ToolTipImage = new BitmapImage(tooltipImage.ToUri());
                    }
                    else {
                        pbd.LongDescription = string.Format("{0};~;{1}", Locale._T(longDescription), tooltipImage);
                    }
                }

                // The small image goes through ToDarkMode before loading, and it also stands in
                // for a missing large image.
                if ( System.IO.File.Exists(image)) {
                    pbd.Image = new BitmapImage(image.ToDarkMode().ToUri());
                    if ( pbd.LargeImage == null) {
                        pbd.LargeImage = pbd.Image;
                    }
                }
                else {
                    // Without a small image a blank placeholder from the application folder is
                    // used, if it is present, so the button always has some icon.
                    image = Application.ApplicationPath + @"Images\Blank.16.png";
                    if ( System.IO.File.Exists(image)) {
                        pbd.Image = new BitmapImage(image.ToDarkMode().ToUri());
                        if ( pbd.LargeImage == null) {
                            pbd.LargeImage = pbd.Image;
                        }
                    }
                }

                return pbd;
            }
            catch ( Exception error) {
                MiteroLog.LogError(error.Message);
            }

            return null;
        }

        /// <summary>
        /// Same steps as AddPushButtonData, but builds ToggleButtonData for a radio group.
        /// </summary>
        private static ToggleButtonData AddToggleButtonData( string name, string defaultButtonText, string defaultToolTip, string fileName, string className, string largeImage, string image, string tooltipImage,
            string longDescription) {
            try {
                if ( name.IsEmpty()) {
                    name = Guid.NewGuid().ToString();
                }

                string ButtonText = Locale._T(defaultButtonText);

                // Turns a literal backslash-r in the label into a real line break, as for push
                // buttons.
                ButtonText = ButtonText.Replace("\\r", "\r");
                ToggleButtonData td = new ToggleButtonData(name, ButtonText, fileName, className);

                td.Name = name;
                td.ToolTip = Locale._T(defaultToolTip);
                if ( System.IO.File.Exists(largeImage)) {
                    td.LargeImage = new BitmapImage(largeImage.ToUri());
                }

                td.LongDescription = Locale._T(longDescription);
                if ( System.IO.File.Exists(tooltipImage)) {
                    if ( Path.GetExtension(tooltipImage).IsEqualTo(".png")) {
                        td.ToolTipImage = new BitmapImage(tooltipImage.ToUri());
                    }
                    else {
                        td.LongDescription = string.Format("{0};~;{1}", Locale._T(longDescription), tooltipImage);
                    }
                }

                if ( System.IO.File.Exists(image)) {
                    td.Image = new BitmapImage(image.ToDarkMode().ToUri());
                    if ( td.LargeImage == null) {
                        td.LargeImage = td.Image;
                    }
                }
                else {
                    image = Application.ApplicationPath + @"Images\Blank.16.png";
                    if ( System.IO.File.Exists(image)) {
                        td.Image = new BitmapImage(image.ToDarkMode().ToUri());
                        if ( td.LargeImage == null) {
                            td.LargeImage = td.Image;
                        }
                    }
                }

                return td;
            }
            catch ( Exception error ) {
                MiteroLog.LogError(error.Message);
            }

            return null;
        }

        /// <summary>
        /// Builds pulldown data without calling Locale._T on any text, since its caller has already
        /// done so. Unlike the push and toggle helpers it does not catch exceptions.
        /// </summary>
        private static PulldownButtonData AddPulldownData( string name, string text, string defaultToolTip, string largeImage, string image, bool showText, string longDescription, string tooltipImage) {
            // As with the button helpers, a literal backslash-r in the text becomes a line break.
            string ButtonText = text.Replace("\\r", "\r");
            PulldownButtonData ppbd = new PulldownButtonData(name, ButtonText);

            ppbd.Name = name;
            ppbd.LongDescription = longDescription;
            if ( System.IO.File.Exists(tooltipImage)) {
                if ( Path.GetExtension(tooltipImage).IsEqualTo(".png")) {
                    ppbd.ToolTipImage = new BitmapImage(tooltipImage.ToUri());
                }
                else {
                    ppbd.LongDescription = string.Format("{0};~;{1}", Locale._T(longDescription), tooltipImage);
                }
            }

            // showText is always true from the only caller here, so the label is kept.
            if ( !showText) {
                ppbd.Text = string.Empty;
            }

            ppbd.ToolTip = defaultToolTip;
            if ( System.IO.File.Exists(largeImage)) {
                ppbd.LargeImage = new BitmapImage(largeImage.ToUri());
            }

            if ( System.IO.File.Exists(image)) {
                ppbd.Image = new BitmapImage(image.ToDarkMode().ToUri());
                if ( ppbd.LargeImage == null) {
                    ppbd.LargeImage = ppbd.Image;
                }
            }
            else {
                // The fallback blank icon is looked up in the application folder itself, not in
                // its Images subfolder as the button helpers do.
                image = Application.ApplicationPath + @"blank.16.png";
                if ( System.IO.File.Exists(image)) {
                    ppbd.Image = new BitmapImage(image.ToDarkMode().ToUri());
                    if ( ppbd.LargeImage == null) {
                        ppbd.LargeImage = ppbd.Image;
                    }
                }
            }

            return ppbd;
        }
        // For the Tab Name.
        private static Autodesk.Windows.RibbonTab GetExistingTab(string tabName) {
            // Returns the first ribbon tab whose title matches exactly, with case counting, or
            // null when none does.
            foreach (Autodesk.Windows.RibbonTab tab in UIFramework.RevitRibbonControl.RibbonControl.Tabs) {
                if (tab != null && tab.Title != null && tab.Title.Equals(tabName)) {
                    return tab;
                }
            }

            return null;
        }

        /// <summary>
        /// Every button and pulldown name handed out so far, across all files and calls; used to
        /// make new names unique.
        /// </summary>
        private static List<string> _names = new List<string>();
        /// <summary>
        /// Names of buttons whose hidetext attribute was true.
        /// </summary>
        private static List<string> _offText = new List<string>();
        /// <summary>
        /// Name of the ribbon file being loaded at the moment; the next field holds its folder.
        /// </summary>
        private static string _ribbonFile = string.Empty;
        private static string _ribbonDirectory = string.Empty;
    }
}
