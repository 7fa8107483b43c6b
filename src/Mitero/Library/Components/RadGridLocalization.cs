/*
 * Supplies RadGridView texts through Locale: the grid asks for a string id, each known id maps to
 * an English text passed to Locale._T, and that call's result is returned. Ids are matched exactly
 * and case-sensitively. Most are the grid's identifier names, while some dialog and condition
 * entries are English phrases used as ids. It takes effect once an instance is set as the current
 * RadGridLocalizationProvider.
 */
using Mitero.Library.Components;
using Telerik.WinControls.UI.Localization;

namespace Mitero.Library.Components {
    /// <summary>Translates texts of grid tables through Locale</summary>
    public class RadGridLocalization : RadGridLocalizationProvider {
        public override string GetLocalizedString(string id) {
            // Each branch returns at once, so the order of cases has no effect, and C# rejects a
            // second case with the same id.
            switch (id) {
                // Filter function names, written as readable phrases with spaces.
                case "FilterFunctionsBetween":
                return Locale._T("Between");
                case "FilterFunctionContains":
                return Locale._T("Contains");
                case "FilterFunctionsCustom":
                return Locale._T("Custom");
                case "FilterFunctionDoesNotContain":
                return Locale._T("Does not contain");
                // Date filters for the last seven days, today and yesterday have no matching
                // FilterOperator ids below.
                case "FilterFunctionDuringLast7days":
                return Locale._T("During last 7 days");
                case "FilterFunctionEndsWith":
                return Locale._T("Ends with");
                // The id says EqualTo but the text passed is "Equals"; the operator entry below
                // passes "Equal", so the two reach Locale._T as different strings.
                case "FilterFunctionEqualTo":
                return Locale._T("Equals");
                case "FilterFunctionGreaterThan":
                return Locale._T("Greater than");
                case "FilterFunctionGreaterThanOrEqualTo":
                return Locale._T("Greater than or equal to");
                case "FilterFunctionIsEmpty":
                return Locale._T("Is empty");
                case "FilterFunctionIsNull":
                return Locale._T("Is null");
                case "FilterFunctionLessThan":
                return Locale._T("Less than");
                case "FilterFunctionLessThanOrEqualTo":
                return Locale._T("Less than or equal to");
                case "FilterFunctionNoFilter":
                return Locale._T("No filter");
                case "FilterFunctionNotBetween":
                return Locale._T("Not between");
                case "FilterFunctionNotEqualTo":
                return Locale._T("Not equal to");
                case "FilterFunctionNotIsEmpty":
                return Locale._T("Is not empty");
                case "FilterFunctionNotIsNull":
                return Locale._T("Is not null");
                // This id is an English phrase with a trailing colon, not an identifier, and it
                // maps to the shorter text "Selected dates"; the colon must be present for the
                // case to match.
                case "Filter by specific dates:":
                return Locale._T("Selected dates");
                case "FilterFunctionStartsWith":
                return Locale._T("Starts with");
                case "FilterFunctionToday":
                return Locale._T("Today");
                case "FilterFunctionYesterday":
                return Locale._T("Yesterday");
                // Filter operators pass compact texts without spaces, such as "NotContain" or
                // "GreaterThanOrEqual". The exceptions are "Between", "Contains", "Custom" and "No
                // filter", which are identical to the function texts above.
                case "FilterOperatorBetween":
                return Locale._T("Between");
                case "FilterOperatorContains":
                return Locale._T("Contains");
                case "FilterOperatorCustom":
                return Locale._T("Custom");
                case "FilterOperatorDoesNotContain":
                return Locale._T("NotContain");
                case "FilterOperatorEndsWith":
                return Locale._T("EndsWith");
                case "FilterOperatorEqualTo":
                return Locale._T("Equal");
                case "FilterOperatorGreaterThan":
                return Locale._T("GreaterThan");
                case "FilterOperatorGreaterThanOrEqualTo":
                return Locale._T("GreaterThanOrEqual");
                // ContainedIn and Like, with their negations, exist only as operators; no function
                // id here maps to them.
                case "FilterOperatorIsContainedIn":
                return Locale._T("ContainedIn");
                case "FilterOperatorIsEmpty":
                return Locale._T("IsEmpty");
                case "FilterOperatorIsLike":
                return Locale._T("Like");
                case "FilterOperatorIsNull":
                return Locale._T("IsNull");
                case "FilterOperatorLessThan":
                return Locale._T("LessThan");
                case "FilterOperatorLessThanOrEqualTo":
                return Locale._T("LessThanOrEqual");
                case "FilterOperatorNoFilter":
                return Locale._T("No filter");
                case "FilterOperatorNotIsContainedIn":
                return Locale._T("NotContainedIn");
                case "FilterOperatorNotBetween":
                return Locale._T("NotBetween");
                case "FilterOperatorNotEqualTo":
                return Locale._T("NotEqual");
                case "FilterOperatorNotIsEmpty":
                return Locale._T("NotEmpty");
                case "FilterOperatorNotIsLike":
                return Locale._T("NotLike");
                case "FilterOperatorNotIsNull":
                return Locale._T("NotNull");
                case "FilterOperatorStartsWith":
                return Locale._T("StartsWith");
                // Custom filter dialog: its buttons, caption, the Not check box, the True and
                // False values and the And and Or choices.
                case "CustomFilterDialogBtnCancel":
                return Locale._T("Cancel");
                case "CustomFilterDialogBtnOk":
                return Locale._T("OK");
                case "CustomFilterDialogCaption":
                return Locale._T("RadGridView Filter Dialog");
                case "CustomFilterDialogCheckBoxNot":
                return Locale._T("Not");
                case "CustomFilterDialogFalse":
                return Locale._T("False");
                case "CustomFilterDialogLabel":
                return Locale._T("Show rows where:");
                case "CustomFilterDialogRbAnd":
                return Locale._T("And");
                case "CustomFilterDialogRbOr":
                return Locale._T("Or");
                case "CustomFilterDialogTrue":
                return Locale._T("True");
                // Passes "Custom", the same text as the two Custom entries above, so all three ids
                // reach Locale._T with one string.
                case "CustomFilterMenuItem":
                return Locale._T("Custom");
                // Filter menu texts: the list of available filters, its OK and Cancel buttons, the
                // clear command, the search box text, and the All, All Search Result, Null and Not
                // Null entries.
                case "FilterMenuAvailableFilters":
                return Locale._T("Available Filters");
                case "FilterMenuButtonOK":
                return Locale._T("OK");
                case "FilterMenuButtonCancel":
                return Locale._T("Cancel");
                case "FilterMenuClearFilters":
                return Locale._T("Clear Filter");
                case "FilterMenuSearchBoxText":
                return Locale._T("Search...");
                case "FilterMenuSelectionAll":
                return Locale._T("All");
                case "FilterMenuSelectionAllSearched":
                return Locale._T("All Search Result");
                case "FilterMenuSelectionNull":
                return Locale._T("Null");
                case "FilterMenuSelectionNotNull":
                return Locale._T("Not Null");
                // Logical operators pass upper-case words, which are separate strings from the
                // title-case "And", "Or" and "Not" of the custom filter dialog.
                case "FilterLogicalOperatorAnd":
                return Locale._T("AND");
                case "FilterLogicalOperatorOr":
                return Locale._T("OR");
                case "FilterCompositeNotOperator":
                return Locale._T("NOT");
                // Text of the row used for adding a new row.
                case "AddNewRowString":
                return Locale._T("Click here to add a new row");
                // Context-menu commands of the grid follow, mixed with the column chooser form and
                // grouping panel texts; the same text may appear under several ids, e.g. "Column
                // Chooser" for both the menu item and the form caption.
                case "BestFitMenuItem":
                return Locale._T("Best Fit");
                case "ClearSortingMenuItem":
                return Locale._T("Clear Sorting");
                case "ClearValueMenuItem":
                return Locale._T("Clear Value");
                case "ColumnChooserMenuItem":
                return Locale._T("Column Chooser");
                case "ColumnChooserFormCaption":
                return Locale._T("Column Chooser");
                case "ColumnChooserFormMessage":
                // The fixed line breaks are part of the string passed to Locale._T.
                return Locale._T("Drag a column header from the\ngrid here to remove it from\nthe current view.");
                case "CompositeFilterFormErrorCaption":
                return Locale._T("Filter Error");
                case "CopyMenuItem":
                return Locale._T("Copy");
                case "DeleteRowMenuItem":
                return Locale._T("Delete Row");
                // ExpressionMenuItem passes plain "Expression", while the bare id "Expression"
                // further down passes "equals to [Expression]".
                case "ExpressionMenuItem":
                return Locale._T("Expression");
                case "GroupByThisColumnMenuItem":
                return Locale._T("Group by this column");
                case "GroupingPanelDefaultMessage":
                return Locale._T("Drag a column here to group by this column.");
                case "GroupingPanelHeader":
                return Locale._T("Group by:");
                case "EditMenuItem":
                return Locale._T("Edit");
                case "HideMenuItem":
                return Locale._T("Hide Column");
                case "NoDataText":
                return Locale._T("No data to display");
                case "PasteMenuItem":
                return Locale._T("Paste");
                // Pin commands for both sides and both ends. PinMenuItem passes "Pinned state"
                // rather than a verb, and separate ids exist for unpinning a column and a row.
                case "PinAtBottomMenuItem":
                return Locale._T("Pin at bottom");
                case "PinAtLeftMenuItem":
                return Locale._T("Pin at left");
                case "PinAtRightMenuItem":
                return Locale._T("Pin at right");
                case "PinAtTopMenuItem":
                return Locale._T("Pin at top");
                case "PinMenuItem":
                return Locale._T("Pinned state");
                case "SortAscendingMenuItem":
                return Locale._T("Sort Ascending");
                case "SortDescendingMenuItem":
                return Locale._T("Sort Descending");
                case "UngroupThisColumn":
                return Locale._T("Ungroup this column");
                case "UnpinMenuItem":
                return Locale._T("Unpin Column");
                case "UnpinRowMenuItem":
                return Locale._T("Unpin Row");
                // Conditional formatting manager: its buttons, caption, and the two check boxes
                // that choose whether a rule applies to selected rows or to whole rows.
                case "ConditionalFormattingBtnAdd":
                return Locale._T("Add new rule");
                case "ConditionalFormattingBtnApply":
                return Locale._T("Apply");
                case "ConditionalFormattingBtnOK":
                return Locale._T("OK");
                case "ConditionalFormattingBtnCancel":
                return Locale._T("Cancel");
                case "ConditionalFormattingBtnRemove":
                return Locale._T("Remove selected rule");
                case "ConditionalFormattingCaption":
                return Locale._T("Conditional Formatting Rules Manager");
                case "ConditionalFormattingChkApplyOnSelectedRows":
                return Locale._T("Apply this rule to selected rows");
                case "ConditionalFormattingChkApplyToRow":
                return Locale._T("Apply this rule to entire row");
                // From here several ids are English phrases that are passed on unchanged, and
                // bracketed placeholders such as [Value1] and [Value2] are part of the text passed
                // to Locale._T.
                case "[Choose one]":
                return Locale._T("[Choose one]");
                // Condition is one of the exceptions and passes "Formatting condition".
                case "Condition":
                return Locale._T("Formatting condition");
                case "contains [Value1]":
                return Locale._T("contains [Value1]");
                case "does not contain [Value1]":
                return Locale._T("does not contain [Value1]");
                case "ends with [Value1]":
                return Locale._T("ends with [Value1]");
                case "equals to [Value1]":
                return Locale._T("equals to [Value1]");
                case "Expression":
                return Locale._T("equals to [Expression]");
                case "ConditionalFormattingGrpConditions":
                return Locale._T("Rules");
                case "ConditionalFormattingGrpProperties":
                return Locale._T("Rule Properties");
                case "is between [Value1] and [Value2]":
                return Locale._T("is between [Value1] and [Value2]");
                case "is greater than [Value1]":
                return Locale._T("is greater than [Value1]");
                case "is greater than or equal [Value1]":
                return Locale._T("is greater than or equal [Value1]");
                case "is less than [Value1]":
                return Locale._T("is less than [Value1]");
                case "is less than or equal to [Value1]":
                return Locale._T("is less than or equal to [Value1]");
                // Another exception: the id names [Value1] twice, the text passed names [Value2].
                case "is not between [Value1] and [Value1]":
                return Locale._T("is not between [Value1] and [Value2]");
                case "is not equal to [Value1]":
                return Locale._T("is not equal to [Value1]");
                // The column and format labels pass "Format only cells with" and "Format only
                // cells without"; the name, type and two value labels pass short captions ending
                // in a colon.
                case "ConditionalFormattingLblColumn":
                return Locale._T("Format only cells with");
                case "ConditionalFormattingLblFormat":
                return Locale._T("Format only cells without");
                case "ConditionalFormattingLblName":
                return Locale._T("Rule name:");
                case "ConditionalFormattingLblType":
                return Locale._T("Cell value:");
                case "ConditionalFormattingLblValue1":
                return Locale._T("Value 1:");
                case "ConditionalFormattingLblValue2":
                return Locale._T("Value 2:");
                // Text of the context-menu entry for conditional formatting.
                case "ConditionalFormattingMenuItem":
                return Locale._T("Conditional Formatting");
                case "Rule applies on:":
                return Locale._T("Rule applies on:");
                case "starts with [Value1]":
                return Locale._T("starts with [Value1]");
                // Any id not listed falls back to the base provider's default English text.
                default:
                return base.GetLocalizedString(id);
            }
        }
    }
}
