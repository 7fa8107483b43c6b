/*
 * Supplies the display texts of a Telerik RadGridView by overriding the localization provider's
 * single lookup method. Each id the switch knows is matched to an English text, which is passed
 * through Locale._T, and the call's result is returned. Any id the switch does not list goes on to
 * the base provider unchanged. Most ids are RadGridStringId constants, while a few are written as
 * literal strings. An instance of the class does nothing by itself until the grid is set to use it
 * as its localization provider.
 */
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Localization;

namespace Mitero.Library.Components
{
    /// <summary>
    /// Holds no state, so a single instance can answer every lookup, and each answer depends only
    /// on the id and on what Locale._T returns for the English text.
    /// </summary>
    public class RadGridLocalization : RadGridLocalizationProvider
    {
        /// <summary>
        /// Called with the id of one grid text at a time. It returns the Locale._T result for a
        /// listed id and the base provider's text for any other id.
        /// </summary>
        public override string GetLocalizedString(string id)
        {
            // A C# string switch only accepts compile-time constant labels, so every
            // RadGridStringId member used here is a constant string. The compiler also rejects two
            // labels with the same value, which means each listed id is distinct, including the
            // literal ones mixed in further down.
            switch (id)
            {
                // Filter function names shown in the filter menus. They are written as readable
                // phrases with spaces, for example "Greater than or equal to".
                case RadGridStringId.FilterFunctionsBetween:
                    return Locale._T("Between");
                case RadGridStringId.FilterFunctionContains:
                    return Locale._T("Contains");
                case RadGridStringId.FilterFunctionsCustom:
                    return Locale._T("Custom");
                case RadGridStringId.FilterFunctionDoesNotContain:
                    return Locale._T("Does not contain");
                case RadGridStringId.FilterFunctionDuringLast7days:
                    return Locale._T("During last 7 days");
                case RadGridStringId.FilterFunctionEndsWith:
                    return Locale._T("Ends with");
                case RadGridStringId.FilterFunctionEqualTo:
                    return Locale._T("Equals");
                case RadGridStringId.FilterFunctionGreaterThan:
                    return Locale._T("Greater than");
                case RadGridStringId.FilterFunctionGreaterThanOrEqualTo:
                    return Locale._T("Greater than or equal to");
                case RadGridStringId.FilterFunctionIsEmpty:
                    return Locale._T("Is empty");
                case RadGridStringId.FilterFunctionIsNull:
                    return Locale._T("Is null");
                case RadGridStringId.FilterFunctionLessThan:
                    return Locale._T("Less than");
                case RadGridStringId.FilterFunctionLessThanOrEqualTo:
                    return Locale._T("Less than or equal to");
                case RadGridStringId.FilterFunctionNoFilter:
                    return Locale._T("No filter");
                case RadGridStringId.FilterFunctionNotBetween:
                    return Locale._T("Not between");
                case RadGridStringId.FilterFunctionNotEqualTo:
                    return Locale._T("Not equal to");
                case RadGridStringId.FilterFunctionNotIsEmpty:
                    return Locale._T("Is not empty");
                case RadGridStringId.FilterFunctionNotIsNull:
                    return Locale._T("Is not null");
                // This label is a literal string rather than a RadGridStringId constant, so it
                // only matches when the grid asks for exactly this text, including the trailing
                // colon. The text the user then sees is the one for "Selected dates", not the
                // requested wording.
                case "Filter by specific dates:":
                    return Locale._T("Selected dates");
                case RadGridStringId.FilterFunctionStartsWith:
                    return Locale._T("Starts with");
                case RadGridStringId.FilterFunctionToday:
                    return Locale._T("Today");
                case RadGridStringId.FilterFunctionYesterday:
                    return Locale._T("Yesterday");
                // Filter operator names use compact forms without spaces, such as
                // "GreaterThanOrEqual". Because these go through Locale._T as different English
                // keys from the function names above, the two sets can be translated separately.
                // Some of them, like "Between" and "Contains", use the same key as the matching
                // function name, so they share one translation.
                case RadGridStringId.FilterOperatorBetween:
                    return Locale._T("Between");
                case RadGridStringId.FilterOperatorContains:
                    return Locale._T("Contains");
                case RadGridStringId.FilterOperatorCustom:
                    return Locale._T("Custom");
                case RadGridStringId.FilterOperatorDoesNotContain:
                    return Locale._T("NotContain");
                case RadGridStringId.FilterOperatorEndsWith:
                    return Locale._T("EndsWith");
                case RadGridStringId.FilterOperatorEqualTo:
                    return Locale._T("Equal");
                case RadGridStringId.FilterOperatorGreaterThan:
                    return Locale._T("GreaterThan");
                case RadGridStringId.FilterOperatorGreaterThanOrEqualTo:
                    return Locale._T("GreaterThanOrEqual");
                case RadGridStringId.FilterOperatorIsContainedIn:
                    return Locale._T("ContainedIn");
                case RadGridStringId.FilterOperatorIsEmpty:
                    return Locale._T("IsEmpty");
                case RadGridStringId.FilterOperatorIsLike:
                    return Locale._T("Like");
                case RadGridStringId.FilterOperatorIsNull:
                    return Locale._T("IsNull");
                case RadGridStringId.FilterOperatorLessThan:
                    return Locale._T("LessThan");
                case RadGridStringId.FilterOperatorLessThanOrEqualTo:
                    return Locale._T("LessThanOrEqual");
                case RadGridStringId.FilterOperatorNoFilter:
                    return Locale._T("No filter");
                case RadGridStringId.FilterOperatorNotIsContainedIn:
                    return Locale._T("NotContainedIn");
                case RadGridStringId.FilterOperatorNotBetween:
                    return Locale._T("NotBetween");
                case RadGridStringId.FilterOperatorNotEqualTo:
                    return Locale._T("NotEqual");
                case RadGridStringId.FilterOperatorNotIsEmpty:
                    return Locale._T("NotEmpty");
                case RadGridStringId.FilterOperatorNotIsLike:
                    return Locale._T("NotLike");
                case RadGridStringId.FilterOperatorNotIsNull:
                    return Locale._T("NotNull");
                case RadGridStringId.FilterOperatorStartsWith:
                    return Locale._T("StartsWith");
                // Texts of the custom filter dialog: its caption, its buttons, the Not check box,
                // the And/Or choice and the true/false values.
                case RadGridStringId.CustomFilterDialogBtnCancel:
                    return Locale._T("Cancel");
                case RadGridStringId.CustomFilterDialogBtnOk:
                    return Locale._T("OK");
                case RadGridStringId.CustomFilterDialogCaption:
                    return Locale._T("RadGridView Filter Dialog");
                case RadGridStringId.CustomFilterDialogCheckBoxNot:
                    return Locale._T("Not");
                case RadGridStringId.CustomFilterDialogFalse:
                    return Locale._T("False");
                case RadGridStringId.CustomFilterDialogLabel:
                    return Locale._T("Show rows where:");
                case RadGridStringId.CustomFilterDialogRbAnd:
                    return Locale._T("And");
                case RadGridStringId.CustomFilterDialogRbOr:
                    return Locale._T("Or");
                case RadGridStringId.CustomFilterDialogTrue:
                    return Locale._T("True");
                // This menu item reuses the "Custom" key that is also used for the function and
                // operator names above, so all three always show the same translated word.
                case RadGridStringId.CustomFilterMenuItem:
                    return Locale._T("Custom");
                // Texts of the filter popup: its list of filters, its buttons, the search box and
                // the entries for selecting all values, the searched values, null values or
                // non-null values.
                case RadGridStringId.FilterMenuAvailableFilters:
                    return Locale._T("Available Filters");
                case RadGridStringId.FilterMenuButtonOK:
                    return Locale._T("OK");
                case RadGridStringId.FilterMenuButtonCancel:
                    return Locale._T("Cancel");
                case RadGridStringId.FilterMenuClearFilters:
                    return Locale._T("Clear Filter");
                case RadGridStringId.FilterMenuSearchBoxText:
                    return Locale._T("Search...");
                case RadGridStringId.FilterMenuSelectionAll:
                    return Locale._T("All");
                case RadGridStringId.FilterMenuSelectionAllSearched:
                    return Locale._T("All Search Result");
                case RadGridStringId.FilterMenuSelectionNull:
                    return Locale._T("Null");
                case RadGridStringId.FilterMenuSelectionNotNull:
                    return Locale._T("Not Null");
                // Logical operators are written in capitals, which keeps their Locale._T keys
                // separate from the "And" and "Or" keys used by the dialog's radio buttons.
                case RadGridStringId.FilterLogicalOperatorAnd:
                    return Locale._T("AND");
                case RadGridStringId.FilterLogicalOperatorOr:
                    return Locale._T("OR");
                case RadGridStringId.FilterCompositeNotOperator:
                    return Locale._T("NOT");
                // Texts of the grid's context menus, its new-row prompt, its grouping panel and
                // its empty-grid message.
                case RadGridStringId.AddNewRowString:
                    return Locale._T("Click here to add a new row");
                case RadGridStringId.BestFitMenuItem:
                    return Locale._T("Best Fit");
                case RadGridStringId.ClearSortingMenuItem:
                    return Locale._T("Clear Sorting");
                case RadGridStringId.ClearValueMenuItem:
                    return Locale._T("Clear Value");
                case RadGridStringId.ColumnChooserMenuItem:
                    return Locale._T("Column Chooser");
                case RadGridStringId.ColumnChooserFormCaption:
                    return Locale._T("Column Chooser");
                case RadGridStringId.ColumnChooserFormMessage:
                    // The embedded \n characters split this message over three lines. Any
                    // translation keyed by this text has to match it exactly, line breaks
                    // included.
                    return Locale._T("Drag a column header from the\ngrid here to remove it from\nthe current view.");
                case RadGridStringId.CompositeFilterFormErrorCaption:
                    return Locale._T("Filter Error");
                case RadGridStringId.CopyMenuItem:
                    return Locale._T("Copy");
                case RadGridStringId.DeleteRowMenuItem:
                    return Locale._T("Delete Row");
                case RadGridStringId.ExpressionMenuItem:
                    return Locale._T("Expression");
                case RadGridStringId.GroupByThisColumnMenuItem:
                    return Locale._T("Group by this column");
                case RadGridStringId.GroupingPanelDefaultMessage:
                    return Locale._T("Drag a column here to group by this column.");
                case RadGridStringId.GroupingPanelHeader:
                    return Locale._T("Group by:");
                case RadGridStringId.EditMenuItem:
                    return Locale._T("Edit");
                case RadGridStringId.HideMenuItem:
                    return Locale._T("Hide Column");
                case RadGridStringId.NoDataText:
                    return Locale._T("No data to display");
                case RadGridStringId.PasteMenuItem:
                    return Locale._T("Paste");
                case RadGridStringId.PinAtBottomMenuItem:
                    return Locale._T("Pin at bottom");
                case RadGridStringId.PinAtLeftMenuItem:
                    return Locale._T("Pin at left");
                case RadGridStringId.PinAtRightMenuItem:
                    return Locale._T("Pin at right");
                case RadGridStringId.PinAtTopMenuItem:
                    return Locale._T("Pin at top");
                case RadGridStringId.PinMenuItem:
                    return Locale._T("Pinned state");
                case RadGridStringId.SortAscendingMenuItem:
                    return Locale._T("Sort Ascending");
                case RadGridStringId.SortDescendingMenuItem:
                    return Locale._T("Sort Descending");
                case RadGridStringId.UngroupThisColumn:
                    return Locale._T("Ungroup this column");
                case RadGridStringId.UnpinMenuItem:
                    return Locale._T("Unpin Column");
                case RadGridStringId.UnpinRowMenuItem:
                    return Locale._T("Unpin Row");
                // Texts of the conditional formatting rules manager: its buttons, caption, check
                // boxes, group boxes and labels.
                case RadGridStringId.ConditionalFormattingBtnAdd:
                    return Locale._T("Add new rule");
                case RadGridStringId.ConditionalFormattingBtnApply:
                    return Locale._T("Apply");
                case RadGridStringId.ConditionalFormattingBtnOK:
                    return Locale._T("OK");
                case RadGridStringId.ConditionalFormattingBtnCancel:
                    return Locale._T("Cancel");
                case RadGridStringId.ConditionalFormattingBtnRemove:
                    return Locale._T("Remove selected rule");
                case RadGridStringId.ConditionalFormattingCaption:
                    return Locale._T("Conditional Formatting Rules Manager");
                case RadGridStringId.ConditionalFormattingChkApplyOnSelectedRows:
                    return Locale._T("Apply this rule to selected rows");
                case RadGridStringId.ConditionalFormattingChkApplyToRow:
                    return Locale._T("Apply this rule to entire row");
                // From here on, several cases are literal strings in which the id and the English
                // text are the same. For these, the case exists only so the text goes through
                // Locale._T instead of reaching the base provider.
                case "[Choose one]":
                    return Locale._T("[Choose one]");
                // The id "Condition" does not become the word itself. The user sees the text for
                // "Formatting condition" instead.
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
                // The id "Expression" is shown as a condition sentence, "equals to [Expression]",
                // which is built in the same way as the "equals to [Value1]" entry above.
                case "Expression":
                    return Locale._T("equals to [Expression]");
                case RadGridStringId.ConditionalFormattingGrpConditions:
                    return Locale._T("Rules");
                case RadGridStringId.ConditionalFormattingGrpProperties:
                    return Locale._T("Rule Properties");
                // Condition texts keep their [Value1] and [Value2] placeholders inside the key
                // passed to Locale._T, so a translation has to contain the placeholders exactly as
                // written.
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
                case "is not between [Value1] and [Value1]":
                    return Locale._T("is not between [Value1] and [Value2]");
                case "is not equal to [Value1]":
                    return Locale._T("is not equal to [Value1]");
                // These label ids are mapped to texts chosen here rather than to the base
                // provider's wording for them.
                case RadGridStringId.ConditionalFormattingLblColumn:
                    return Locale._T("Format only cells with");
                case RadGridStringId.ConditionalFormattingLblFormat:
                    return Locale._T("Format only cells without");
                case RadGridStringId.ConditionalFormattingLblName:
                    return Locale._T("Rule name:");
                case RadGridStringId.ConditionalFormattingLblType:
                    return Locale._T("Cell value:");
                case RadGridStringId.ConditionalFormattingLblValue1:
                    return Locale._T("Value 1:");
                case RadGridStringId.ConditionalFormattingLblValue2:
                    return Locale._T("Value 2:");
                case RadGridStringId.ConditionalFormattingMenuItem:
                    return Locale._T("Conditional Formatting");
                // The two literal ids that follow are passed to Locale._T unchanged, like the
                // earlier literal cases.
                case "Rule applies on:":
                    return Locale._T("Rule applies on:");
                case "starts with [Value1]":
                    return Locale._T("starts with [Value1]");
            }
            // Reached for every id that no case matches, including any RadGridStringId member not
            // listed above. Those texts come from the base provider and do not go through
            // Locale._T.
            return base.GetLocalizedString(id);
        }
    }
}
