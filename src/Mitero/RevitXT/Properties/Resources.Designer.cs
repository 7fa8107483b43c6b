namespace Mitero.RevitXT.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() { }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Mitero.RevitXT.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static global::System.Drawing.Bitmap about_mitero {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("about_mitero", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap about_managed {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("about_managed", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap about_valnero {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("about_valnero", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap about_ppis {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("about_ppis", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap about_tss {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("about_tss", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap about_welletra {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("about_welletra", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap add_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("add_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap AdditionalOptions {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("AdditionalOptions", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap advanced_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("advanced_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ajax_loader {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ajax_loader", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ajax_loader_indicator2_big {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ajax_loader_indicator2_big", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ajax_loader_snake {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ajax_loader_snake", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ajax_loader_snake_big {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ajax_loader_snake_big", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap backup_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("backup_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_ApplyClose_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_ApplyClose_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_Category_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_Category_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_Category_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_Category_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_Close_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_Close_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_Close_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_Close_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_command_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_command_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_find_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_find_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_find_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_find_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_findreplace_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_findreplace_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_findreplace_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_findreplace_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_Format_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_Format_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_Format_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_Format_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_moveleft_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_moveleft_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_moveleft_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_moveleft_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_moveright_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_moveright_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_moveright_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_moveright_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_Open_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_Open_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_open_wbk_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_open_wbk_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_open_wbk_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_open_wbk_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_presets_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_presets_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_presets_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_presets_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_Refresh_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_Refresh_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_Save_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_Save_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_save_wbk_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_save_wbk_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_save_wbk_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_save_wbk_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_schedule_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_schedule_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_schedule_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_schedule_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_Select_Close_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_Select_Close_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap bimql_Select_Close_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("bimql_Select_Close_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap button_apply {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("button_apply", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Button_Reload_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Button_Reload_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap button_update {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("button_update", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap buy {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("buy", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap cancel_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("cancel_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap cart_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("cart_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap cart_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("cart_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap check {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("check", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap checkselected {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("checkselected", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap close_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("close_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap close_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("close_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap collapse {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("collapse", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap collapseselected {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("collapseselected", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ColorCode_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ColorCode_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ColorCode_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ColorCode_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap delete_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("delete_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Delete_161 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Delete_161", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap DeleteSheet_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("DeleteSheet_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Duplicate_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Duplicate_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap edit_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("edit_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap error {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("error", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap exit_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("exit_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap exit_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("exit_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap expand {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("expand", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap expand1st {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("expand1st", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap expandselected {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("expandselected", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap export {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("export", resourceCulture); }
        }

        internal static global::System.Drawing.Icon File_Family_16 {
            get { return ((global::System.Drawing.Icon)(ResourceManager.GetObject("File_Family_16", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap filter_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("filter_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap finish_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("finish_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Folder_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Folder_16", resourceCulture); }
        }

        internal static global::System.Drawing.Icon Folder_Closed_16 {
            get { return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Folder_Closed_16", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Icon Folder_Opened_Empty_16 {
            get { return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Folder_Opened_Empty_16", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Icon Folder_Opened_Full_16 {
            get { return ((global::System.Drawing.Icon)(ResourceManager.GetObject("Folder_Opened_Full_16", resourceCulture)));
            }
        }

        internal static global::System.Drawing.Bitmap Help {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("Help", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap help_metro_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("help_metro_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap help_metro_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("help_metro_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap hide_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("hide_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap hide_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("hide_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap HorizontalLegend_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("HorizontalLegend_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ico_sheet_scale {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ico_sheet_scale", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap import {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("import", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap invert {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("invert", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap isolate_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("isolate_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap isolate_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("isolate_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap isolate_321 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("isolate_321", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap isolate_revert_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("isolate_revert_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap LicenseAnimation {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LicenseAnimation", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap LicenseError {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LicenseError", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap LicenseExpiring {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LicenseExpiring", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap LicenseInformation {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LicenseInformation", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap LicenseWarning {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("LicenseWarning", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap no_preview {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("no_preview", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap paint_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("paint_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap paint_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("paint_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap paint_revert_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("paint_revert_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap paint_revert_161 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("paint_revert_161", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap paint_revert_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("paint_revert_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap paint_revert_321 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("paint_revert_321", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap param_instance_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("param_instance_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap param_shared_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("param_shared_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap param_type_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("param_type_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap param_width_height_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("param_width_height_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap previewlarge {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("previewlarge", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap previewmedium {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("previewmedium", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap previewsmall {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("previewsmall", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap project_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("project_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap project_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("project_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ProjectFolderCentral_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ProjectFolderCentral_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ProjectFolderLocal_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ProjectFolderLocal_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap properties_arrow {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("properties_arrow", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap purgeallmaterials {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("purgeallmaterials", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap purgeunusedmaterials {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("purgeunusedmaterials", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap r_duplicate_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("r_duplicate_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap refresh_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("refresh_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap refresh_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("refresh_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap renamematerial {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("renamematerial", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap reset_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("reset_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap save_floppy {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("save_floppy", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap search {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("search", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap SecurityLock_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SecurityLock_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap SecurityLock_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SecurityLock_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap select_category {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("select_category", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap selectionfilter {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("selectionfilter", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap separator {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("separator", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap setup {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("setup", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ShowActiveView {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ShowActiveView", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ShowModel {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ShowModel", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap ShowSelection {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("ShowSelection", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap SortAscending_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SortAscending_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap SortDescending_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("SortDescending_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap tip_sm_scale_1 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("tip_sm_scale_1", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap tip_sm_scale_2 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("tip_sm_scale_2", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap tip_sm_scale_3 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("tip_sm_scale_3", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap translate {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("translate", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap turn_off {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("turn_off", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap turn_on {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("turn_on", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap uncheck {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("uncheck", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap uncheckselected {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("uncheckselected", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap updated {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("updated", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap updating {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("updating", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap VerticalLegend_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("VerticalLegend_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap view_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("view_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap view_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("view_32", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap zoomto_16 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("zoomto_16", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap zoomto_32 {
            get { return (global::System.Drawing.Bitmap)ResourceManager.GetObject("zoomto_32", resourceCulture); }
        }
    }
}
