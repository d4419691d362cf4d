/*
 * Builds spreadsheet context-menu trees over a platform item type T, then updates them and acts on
 * their choices, leaving every UI operation to subclass hooks such as CreateItem, AppendChild and
 * SetIsVisible. CreateMenuItems and CreateFilterMenuItems build static trees. InitializeItems or
 * InitializeFilterItems then walk a tree to set enablement, visibility and captions and to fill
 * the color and icon submenus for the target cell. VerifyMenuSeparatorVisibility reads the
 * visibility that results, so it belongs after initialization. Filter items carry
 * underscore-separated id strings such as Op_Equal, which InitializeItemsImpl, IsFilterAction and
 * InvokeFilterAction decode. Color and icon choices go through InvokeColorAction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infragistics.Documents.Excel;
using Infragistics.Controls.Grids.Core.Dialogs;
using Infragistics.Documents.Excel.Filtering;
using Infragistics.Documents.Excel.Sorting;
using Infragistics.Core;
using Infragistics.Documents.Excel.Serialization;

namespace Infragistics.Controls.Grids.Core
{
    /// <summary>
    /// A class for generating a set of context menu (or similar) items and responding to invocations of those items. 
    /// </summary>
    internal abstract class SpreadsheetMenuBuilder<T> where T : class
    {
        /// <summary>
        /// The control the menus serve. Captions, command checks, execution, current state and the
        /// active cell, sheet and table all come from it.
        /// </summary>
        protected readonly Spreadsheet Spreadsheet;

        /// <summary>
        /// Separates the parts of a filter item id. IsFilterAction and InvokeFilterAction split on
        /// it, so no id segment (an enum name or a number) may contain it.
        /// </summary>
        private const String CustomActionSeparator = "_";
        /// <summary>
        /// Prefix of comparison-operator filter ids, e.g. Op_GreaterThan. The CreateFilterItem
        /// overloads write these prefixes as literals, so the literals and these constants must
        /// stay equal.
        /// </summary>
        private const String FilterOperatorId = "Op";
        /// <summary>
        /// Prefix of relative date filter ids, which carry the duration and then the offset, e.g.
        /// RelDate_Week_Last.
        /// </summary>
        private const String FilterRelativeDateId = "RelDate";
        /// <summary>
        /// Prefix of whole-period date filter ids, e.g. DatePeriod_Quarter_2 or
        /// DatePeriod_Month_11. The last segment is read back as an integer.
        /// </summary>
        private const String FilterDatePeriodId = "DatePeriod";
        /// <summary>
        /// Prefix of ids for entries named by SpreadsheetSpecialFilterMenuItems, e.g.
        /// CustomFilter_Top10.
        /// </summary>
        private const String FilterCustomItemId = "CustomFilter";
        /// <summary>
        /// Prefix of ids for plain spreadsheet commands placed in the filter menu, e.g.
        /// Action_SortAscending. The rest of the id is a SpreadsheetCommandType name.
        /// </summary>
        private const String CustomActionId = "Action";

        internal SpreadsheetMenuBuilder(Spreadsheet spreadsheet)
        {
            this.Spreadsheet = spreadsheet;
        }

        #region Create Items

        /// <summary>
        /// Returns an item's children, or null for a leaf. InitializeItemsImpl and
        /// VerifyMenuSeparatorVisibility recurse only into non-null results. A color submenu is
        /// refilled only when this returns non-null, even if the result is empty.
        /// </summary>
        protected abstract IEnumerable<T> GetSubItems(T item);

        /// <summary>
        /// A non-null result means the item runs a SpreadsheetCommandType directly.
        /// InitializeItemsImpl falls back to GetCustomAction only when this is null.
        /// </summary>
        protected abstract SpreadsheetCommandType? GetAction(T item);

        /// <summary>
        /// Returns an item's id string, or null. During initialization, ids without an underscore
        /// after their first character are ignored.
        /// </summary>
        protected abstract String GetCustomAction(T item);

        /// <summary>
        /// Identifies submenus, so InitializeItemsImpl can apply per-type visibility and fill color
        /// lists after it has visited their children.
        /// </summary>
        protected abstract SpreadsheetContextMenuSubItem? GetSubItemType(T item);

        /// <summary>
        /// Builds one entry of a font color list. isFilter tells a filter list from a sort list.
        /// isChecked marks a value the column is already sorted or filtered by.
        /// </summary>
        protected abstract T CreateFontColorMenuItem(bool isFilter, bool isChecked, WorkbookColorInfo color);

        /// <summary>
        /// Same contract as the font color hook, for an icon given as an icon set plus a nullable
        /// int. SpreadsheetUtilities.NoIcon is passed when the area reports no icons.
        /// </summary>
        protected abstract T CreateIconMenuItem(bool isFilter, bool isChecked, Tuple<FormatConditionIconSet, int?> icon);

        /// <summary>
        /// Same contract as the font color hook, for a cell fill. CellFill.NoColor is passed when
        /// the area reports no fills.
        /// </summary>
        protected abstract T CreateCellColorMenuItem(bool isFilter, bool isChecked, CellFill fill);

        /// <summary>
        /// Creates an item bound to a command. CreateChildItem defaults to this, so submenu
        /// children also come from here unless a subclass overrides CreateChildItem.
        /// </summary>
        protected abstract T CreateItem(SpreadsheetCommandType action);

        /// <summary>
        /// AppendChild and ClearItems let CreateSortFilterItems rebuild a color submenu's children
        /// from scratch on every initialization.
        /// </summary>
        protected abstract void AppendChild(T parent, T child);

        /// <summary>
        /// Removes all children of an item. It runs before the value list is re-added, so entries
        /// from an earlier showing are not kept.
        /// </summary>
        protected abstract void ClearItems(T parent);

        /// <summary>
        /// Separators have no command, so their visibility comes only from
        /// VerifyMenuSeparatorVisibility.
        /// </summary>
        protected abstract T CreateSeparator();

        /// <summary>
        /// Wraps children under a submenu of the given type. childItems may be empty, as it is for
        /// the color submenus that are filled later.
        /// </summary>
        protected abstract T CreateSubItem(SpreadsheetContextMenuSubItem subItemType, T[] childItems);

        #endregion Create Items

        #region Initialize Items

        /// <summary>
        /// Read back by the SortByColor and FilterByColor rule to decide whether any child can be
        /// used.
        /// </summary>
        protected abstract Boolean GetIsEnabled(T item);

        protected abstract void SetIsEnabled(T item, bool isEnabled);

        /// <summary>
        /// Read by VerifyMenuSeparatorVisibility, which works on the visibility set during
        /// initialization.
        /// </summary>
        protected abstract Boolean GetIsVisible(T item);

        protected abstract void SetIsVisible(T item, bool isVisible);

        protected abstract Boolean IsSeparator(T item);

        /// <summary>
        /// Replaces captions whose text depends on the target cell: ClearFilter and the two sort
        /// commands.
        /// </summary>
        protected abstract void SetItemCaption(T item, String newCaption);

        #endregion Initialize Items

        #region GetDefaultCaption

        /// <summary>
        /// Adjusts the provided menu item caption by applying platform-specific formatting, 
        /// such as fixing up the character used for keyboard mnemonics. 
        /// </summary>
        protected virtual String AdjustMnemonics(String textWithMnemonics)
        {
            // Returns the text unchanged. Command, submenu and filter captions pass through here.
            // Month names and the color, fill, icon and Automatic captions do not.
            return textWithMnemonics;
        }

        /// <summary>
        /// Lets a subclass create a submenu child knowing its parent submenu, e.g. to caption it
        /// with GetDefaultCaption(command, parent). The base version just calls CreateItem.
        /// </summary>
        protected virtual T CreateChildItem(SpreadsheetCommandType action, SpreadsheetContextMenuSubItem parent)
        {
            return CreateItem(action);
        }

        /// <summary>
        /// Determines default text for commands that are not bound to UI elements. 
        /// </summary>
        protected virtual String GetDefaultCaption(SpreadsheetCommandType command, SpreadsheetContextMenuSubItem parent)
        {
            // Only children of InsertCells, DeleteCells and Select get composite keys. Every other
            // parent falls back to the active-cell overload, so a Sort child SortAscending gets
            // the same computed caption as a top-level sort item.
            String subItemKey;
            switch (parent)
            {
                case SpreadsheetContextMenuSubItem.InsertCells:
                case SpreadsheetContextMenuSubItem.DeleteCells:
                case SpreadsheetContextMenuSubItem.Select:
                    subItemKey = parent.ToString();
                    break;
                default:
                    return this.GetDefaultCaption(command, this.Spreadsheet.ActiveCell);
            }

            // Append _Shift*, _Column, or _Row to the Insert/Delete/Selection key, depending on the command. 
            String commandKey;
            switch (command)
            {
                case SpreadsheetCommandType.InsertCellsShiftDown:
                    commandKey = "ShiftDown";
                    break;
                case SpreadsheetCommandType.InsertCellsShiftRight:
                    commandKey = "ShiftRight";
                    break;
                case SpreadsheetCommandType.InsertColumns:
                case SpreadsheetCommandType.DeleteColumns:
                    commandKey = "Column";
                    break;
                case SpreadsheetCommandType.InsertRows:
                case SpreadsheetCommandType.DeleteRows:
                    commandKey = "Row";
                    break;
                case SpreadsheetCommandType.DeleteCellsShiftUp:
                    commandKey = "ShiftUp";
                    break;
                case SpreadsheetCommandType.DeleteCellsShiftLeft:
                    commandKey = "ShiftLeft";
                    break;
                // Commands not listed, such as the table commands, keep their full name, e.g.
                // InsertTableRows under InsertCells gives MenuItem_InsertCells_InsertTableRows.
                default:
                    commandKey = command.ToString();
                    break;
            }

            // Example: parent DeleteCells with DeleteCellsShiftUp builds
            // MenuItem_DeleteCells_ShiftUp, and parent InsertCells with InsertColumns builds
            // MenuItem_InsertCells_Column.
            return this.AdjustMnemonics(this.GetResourceString("MenuItem_" + subItemKey + "_" + commandKey));
        }

        protected virtual String GetDefaultCaption(SpreadsheetCommandType command, SpreadsheetCell cell)
        {
            // ClearFilter and the two sort commands get captions computed by SpreadsheetUtilities
            // from the spreadsheet and the given cell instead of fixed resource keys, and they
            // return early.
            switch (command)
            {
                case SpreadsheetCommandType.ClearFilter:
                    return this.AdjustMnemonics(SpreadsheetUtilities.GetClearFilterMenuItemCaption(Spreadsheet, cell));
                case SpreadsheetCommandType.SortAscending:
                    return this.AdjustMnemonics(SpreadsheetUtilities.GetSortMenuItemCaption(true, Spreadsheet, cell));
                case SpreadsheetCommandType.SortDescending:
                    return this.AdjustMnemonics(SpreadsheetUtilities.GetSortMenuItemCaption(false, Spreadsheet, cell));
            }

            String resourceKey;

            // Commands with shared wording map to one key. HideColumns and HideRows both use
            // MenuItem_Hide, so the Column and Row menus show the same Hide text.
            switch (command)
            {
                case SpreadsheetCommandType.ShowCustomSortDialog:
                    resourceKey = "MenuItem_Sort_Custom";
                    break;
                case SpreadsheetCommandType.ReapplyFilterAndSort:
                    resourceKey = "MenuItem_ReapplyFilter";
                    break;
                case SpreadsheetCommandType.InsertNewWorksheets:
                    resourceKey = "MenuItem_InsertWorksheets";
                    break;
                case SpreadsheetCommandType.HideColumns:
                case SpreadsheetCommandType.HideRows:
                    resourceKey = "MenuItem_Hide";
                    break;
                case SpreadsheetCommandType.UnhideColumns:
                case SpreadsheetCommandType.UnhideRows:
                    resourceKey = "MenuItem_Unhide";
                    break;
                case SpreadsheetCommandType.AutoFitColumnWidth:
                    resourceKey = "MenuItem_AutoFit_Columns";
                    break;
                case SpreadsheetCommandType.AutoFitRowHeight:
                    resourceKey = "MenuItem_AutoFit_Rows";
                    break;
                case SpreadsheetCommandType.InsertRows:
                case SpreadsheetCommandType.InsertColumns:
                    resourceKey = "MenuItem_Insert";
                    break;
                case SpreadsheetCommandType.DeleteRows:
                case SpreadsheetCommandType.DeleteColumns:
                    resourceKey = "MenuItem_Delete";
                    break;
                default:
                    // Any other command uses its enum name, e.g. Cut gives MenuItem_Cut and
                    // RenameWorksheet gives MenuItem_RenameWorksheet.
                    resourceKey = "MenuItem_" + command.ToString();
                    break;
            }

            return this.AdjustMnemonics(this.GetResourceString(resourceKey));
        }

        protected virtual String GetDefaultCaption(SpreadsheetContextMenuSubItem subItemType)
        {
            String resourceKey;

            // The InsertCells and DeleteCells submenus reuse the plain Insert and Delete keys, and
            // SortByCellColor has its own header key. The listed types use MenuItem_ plus their
            // name, e.g. MenuItem_TextFilters.
            switch (subItemType)
            {
                case SpreadsheetContextMenuSubItem.InsertCells:
                    resourceKey = "MenuItem_Insert";
                    break;
                case SpreadsheetContextMenuSubItem.DeleteCells:
                    resourceKey = "MenuItem_Delete";
                    break;
                case SpreadsheetContextMenuSubItem.SortByCellColor:
                    resourceKey = "MenuItem_SortByCellColorHeader";
                    break;
                case SpreadsheetContextMenuSubItem.Sort:
                case SpreadsheetContextMenuSubItem.Filter:
                case SpreadsheetContextMenuSubItem.Select:
                case SpreadsheetContextMenuSubItem.Table:
                case SpreadsheetContextMenuSubItem.NumberFilters:
                case SpreadsheetContextMenuSubItem.TextFilters:
                case SpreadsheetContextMenuSubItem.DateFilters:
                case SpreadsheetContextMenuSubItem.AllDatesInPeriod:
                case SpreadsheetContextMenuSubItem.SortByColor:
                case SpreadsheetContextMenuSubItem.SortByFontColor:
                case SpreadsheetContextMenuSubItem.SortByIcon:
                case SpreadsheetContextMenuSubItem.FilterByColor:
                case SpreadsheetContextMenuSubItem.FilterByCellColor:
                case SpreadsheetContextMenuSubItem.FilterByFontColor:
                case SpreadsheetContextMenuSubItem.FilterByIcon:
                    resourceKey = "MenuItem_" + subItemType.ToString();
                    break;
                default:
                    resourceKey = "";
                    break;
            }

            return this.AdjustMnemonics(this.GetResourceString(resourceKey));
        }

        protected String GetDefaultCaption(WorkbookColorInfo color)
        {
            // A null color is captioned the same way as an automatic one.
            if (color == null || color.IsAutomatic)
                return this.Spreadsheet.GetResourceString("MenuItem_Automatic");

            // The color info is resolved against the workbook before formatting, so the caption
            // shows the concrete RGB the workbook gives for it.
            System.Drawing.Color resolvedColor = color.GetResolvedColor(this.Spreadsheet.Workbook);
            return this.GetDefaultCaption(resolvedColor);
        }

        private String GetDefaultCaption(System.Drawing.Color clr)
        {
            // R, G and B are passed as format arguments of MenuItem_ColorValue, e.g. 255, 0 and 0
            // for pure red.
            return this.Spreadsheet.GetResourceString("MenuItem_ColorValue", clr.R, clr.G, clr.B);
        }

        protected String GetDefaultCaption(CellFill fill)
        {
            // The tests run in order: a missing or NoColor fill, then pattern fills, then any
            // other fill.
            if (fill == null || fill == CellFill.NoColor)
                return this.GetResourceString("MenuItem_NoFill");

            CellFillPattern pattern = fill as CellFillPattern;
            if (pattern != null)
            {
                // A pattern whose style is None is still captioned as no fill.
                if (pattern.PatternStyle == FillPatternStyle.None)
                    return this.GetResourceString("MenuItem_NoFill");

                // Solid fills are named by their background color and other patterns by their
                // pattern color. For example, a solid fill with background RGB 0, 128, 0 is
                // captioned through MenuItem_ColorValue with 0, 128 and 0.
                if (pattern.PatternStyle == FillPatternStyle.Solid)
                    return this.GetDefaultCaption(pattern.BackgroundColorInfo);

                return this.GetDefaultCaption(pattern.PatternColorInfo);
            }

            // Any CellFill that is not a CellFillPattern is captioned as a gradient here.
            return this.GetResourceString("MenuItem_GradientFill");
        }

        protected String GetDefaultCaption(Tuple<FormatConditionIconSet, int?> iconInfo)
        {
            // The tuple is resolved to a single icon. FormatConditionIcon.None gets
            // MenuItem_NoIcon, and any other icon gets Icon_ plus its enum name.
            FormatConditionIcon icon = SpreadsheetUtilities.GetIcon(iconInfo);
            if (icon == FormatConditionIcon.None)
                return GetResourceString("MenuItem_NoIcon");
            else
                return GetResourceString("Icon_" + icon.ToString());
        }

        /// <summary>
        /// Private pass-through to the spreadsheet's resource lookup, shared by the caption
        /// methods.
        /// </summary>
        private String GetResourceString(String resourceKey)
        {
            String result = this.Spreadsheet.GetResourceString(resourceKey);
            return result;
        }

        #endregion GetDefaultCaption

        #region CreateFilterItem

        /// <summary>
        /// Pairs caption key MenuItem_Filter_&lt;operator&gt; with id Op_&lt;operator&gt;, e.g.
        /// Op_BeginsWith, which InvokeFilterAction turns back into a dialog option.
        /// </summary>
        protected virtual T CreateFilterItem(
            ExcelComparisonOperator comparisonOperator,
            SpreadsheetContextMenuSubItem parent)
        {
            return CreateFilterItem(
                AdjustMnemonics(Spreadsheet.GetResourceString("MenuItem_Filter_" + comparisonOperator.ToString())),
                "Op_" + comparisonOperator.ToString());
        }

        /// <summary>
        /// Example: Week with Last gives key MenuItem_Filter_Week_Last and id RelDate_Week_Last.
        /// The id keeps the duration first and the offset second.
        /// </summary>
        protected virtual T CreateFilterItem(
            RelativeDateRangeDuration duration,
            RelativeDateRangeOffset offset,
            SpreadsheetContextMenuSubItem parent)
        {
            return CreateFilterItem(
                AdjustMnemonics(Spreadsheet.GetResourceString("MenuItem_Filter_" + duration.ToString() + "_" + offset.ToString())),
                "RelDate_" + duration.ToString() + "_" + offset.ToString());
        }

        protected virtual T CreateFilterItem(
            DatePeriodFilterType type,
            int value,
            SpreadsheetContextMenuSubItem parent)
        {
            // Months take the month name for the value in the workbook's resolved culture, without
            // mnemonic adjustment. Quarters, and any other type, use the QuarterNumber resource
            // formatted with the value.
            String caption;
            switch (type)
            {
                case DatePeriodFilterType.Month:
                    caption = SpreadsheetUtilities.GetMonthName(value, this.Spreadsheet.Workbook.CultureResolved);
                    break;
                case DatePeriodFilterType.Quarter:
                default:
                    caption = AdjustMnemonics(Spreadsheet.GetResourceString("MenuItem_Filter_QuarterNumber", value));
                    break;
            }

            // The number is the last segment, e.g. DatePeriod_Month_12, and InvokeFilterAction
            // reads it back with int.Parse.
            return CreateFilterItem(caption, "DatePeriod_" + type.ToString() + "_" + value.ToString());
        }

        protected virtual T CreateFilterItem(
            SpreadsheetSpecialFilterMenuItems item,
            SpreadsheetContextMenuSubItem parent)
        {
            // Example: Top10 gives id CustomFilter_Top10. InvokeFilterAction maps each of these
            // names to a dialog or to a filter applied at once.
            return CreateFilterItem(
                AdjustMnemonics(Spreadsheet.GetResourceString("MenuItem_Filter_" + item.ToString())),
                "CustomFilter_" + item.ToString());
        }

        protected virtual T CreateFilterItem(SpreadsheetCommandType action)
        {
            // Commands in the filter menu are also encoded as ids, e.g. Action_ClearFilter. Their
            // caption is taken for the active cell here, and initialization replaces it for
            // ClearFilter and the sort commands using the target cell.
            return this.CreateFilterItem(this.GetDefaultCaption(action, this.Spreadsheet.ActiveCell), "Action_" + action.ToString());
        }

        /// <summary>
        /// Both strings come from the overloads above. The id must keep the prefix_segment form
        /// that InitializeItemsImpl and InvokeFilterAction decode.
        /// </summary>
        protected abstract T CreateFilterItem(String caption, String action);

        #endregion CreateFilterItem

        #region CreateFilterMenuItems

        /// <summary>
        /// Creates the menu items to show when the context menu is invoked over a column filter box. 
        /// </summary>
        public T[] CreateFilterMenuItems()
        {
            // One empty array is the starting child list of all six color submenus.
            // CreateSortFilterItems clears and refills those submenus during initialization.
            T[] noChildren = new T[0];

            // The Sort by Color submenu holds the three color and icon lists, then the custom sort
            // dialog command. Its enabled state later depends on whether any of these children is
            // enabled.
            T[] sortItem = new T[]
                {
                    this.CreateSubItem(SpreadsheetContextMenuSubItem.SortByCellColor, noChildren),
                    this.CreateSubItem(SpreadsheetContextMenuSubItem.SortByFontColor, noChildren),
                    this.CreateSubItem(SpreadsheetContextMenuSubItem.SortByIcon, noChildren),
                    this.CreateSeparator(),
                    this.CreateFilterItem(SpreadsheetCommandType.ShowCustomSortDialog)
                };

            // Filter by Color holds only the three lists, with no extra command.
            T[] filterColorItem = new T[]
                {
                    this.CreateSubItem(SpreadsheetContextMenuSubItem.FilterByCellColor, noChildren),
                    this.CreateSubItem(SpreadsheetContextMenuSubItem.FilterByFontColor, noChildren),
                    this.CreateSubItem(SpreadsheetContextMenuSubItem.FilterByIcon, noChildren)
                };

            // The text, number and date submenus are always built. InitializeItemsImpl later hides
            // those that do not match the column's content type.
            T[] textFilterItems = new T[]
                {
                    this.CreateFilterItem(
                        ExcelComparisonOperator.Equal, SpreadsheetContextMenuSubItem.TextFilters),
                    this.CreateFilterItem(
                        ExcelComparisonOperator.NotEqual, SpreadsheetContextMenuSubItem.TextFilters),
                    this.CreateSeparator(),
                    this.CreateFilterItem(
                        ExcelComparisonOperator.BeginsWith, SpreadsheetContextMenuSubItem.TextFilters),
                    this.CreateFilterItem(
                        ExcelComparisonOperator.EndsWith, SpreadsheetContextMenuSubItem.TextFilters),
                    this.CreateSeparator(),
                    this.CreateFilterItem(
                        ExcelComparisonOperator.Contains, SpreadsheetContextMenuSubItem.TextFilters),
                    this.CreateFilterItem(
                        ExcelComparisonOperator.DoesNotContain, SpreadsheetContextMenuSubItem.TextFilters),
                    this.CreateSeparator(),
                    this.CreateFilterItem(
                        SpreadsheetSpecialFilterMenuItems.Custom, SpreadsheetContextMenuSubItem.TextFilters)
                };

            // Number filters add the ordering operators, Between, Top 10 and the two average
            // filters.
            T[] numberFilterItems = new T[]
                {
                    this.CreateFilterItem(
                        ExcelComparisonOperator.Equal, SpreadsheetContextMenuSubItem.NumberFilters),
                    this.CreateFilterItem(
                        ExcelComparisonOperator.NotEqual, SpreadsheetContextMenuSubItem.NumberFilters),
                    this.CreateSeparator(),
                    this.CreateFilterItem(
                        ExcelComparisonOperator.GreaterThan, SpreadsheetContextMenuSubItem.NumberFilters),
                    this.CreateFilterItem(
                        ExcelComparisonOperator.GreaterThanOrEqual, SpreadsheetContextMenuSubItem.NumberFilters),
                    this.CreateFilterItem(
                        ExcelComparisonOperator.LessThan, SpreadsheetContextMenuSubItem.NumberFilters),
                    this.CreateFilterItem(
                        ExcelComparisonOperator.LessThanOrEqual, SpreadsheetContextMenuSubItem.NumberFilters),
                    this.CreateFilterItem(
                        SpreadsheetSpecialFilterMenuItems.Between, SpreadsheetContextMenuSubItem.NumberFilters),
                    this.CreateSeparator(),
                    this.CreateFilterItem(
                        SpreadsheetSpecialFilterMenuItems.Top10, SpreadsheetContextMenuSubItem.NumberFilters),
                    this.CreateFilterItem(
                        SpreadsheetSpecialFilterMenuItems.AboveAverage, SpreadsheetContextMenuSubItem.NumberFilters),
                    this.CreateFilterItem(
                        SpreadsheetSpecialFilterMenuItems.BelowAverage, SpreadsheetContextMenuSubItem.NumberFilters),
                    this.CreateSeparator(),
                    this.CreateFilterItem(
                        SpreadsheetSpecialFilterMenuItems.Custom, SpreadsheetContextMenuSubItem.NumberFilters)
                };

            // Date filters cover Equal, then Before, After and Between, then day, week, month,
            // quarter and year ranges, each listed as Next, Last, This. Year to Date, the quarter
            // and month submenu, and Custom follow.
            T[] dateFilterItems = new T[]
                {
                    this.CreateFilterItem(
                        ExcelComparisonOperator.Equal, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateSeparator(),
                    this.CreateFilterItem(
                        SpreadsheetSpecialFilterMenuItems.Before, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateFilterItem(
                        SpreadsheetSpecialFilterMenuItems.After, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateFilterItem(
                        SpreadsheetSpecialFilterMenuItems.Between, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateSeparator(),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Day, RelativeDateRangeOffset.Next, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Day, RelativeDateRangeOffset.Last, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Day, RelativeDateRangeOffset.This, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateSeparator(),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Week, RelativeDateRangeOffset.Next, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Week, RelativeDateRangeOffset.Last, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Week, RelativeDateRangeOffset.This, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateSeparator(),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Month, RelativeDateRangeOffset.Next, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Month, RelativeDateRangeOffset.Last, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Month, RelativeDateRangeOffset.This, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateSeparator(),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Quarter, RelativeDateRangeOffset.Next, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Quarter, RelativeDateRangeOffset.Last, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Quarter, RelativeDateRangeOffset.This, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateSeparator(),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Year, RelativeDateRangeOffset.Next, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Year, RelativeDateRangeOffset.Last, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateFilterItem(
                        RelativeDateRangeDuration.Year, RelativeDateRangeOffset.This, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateSeparator(),
                    this.CreateFilterItem(
                        SpreadsheetSpecialFilterMenuItems.YearToDate, SpreadsheetContextMenuSubItem.DateFilters),
                    this.CreateSeparator(),
                    this.CreateSubItem(
                        SpreadsheetContextMenuSubItem.AllDatesInPeriod,
                        new T[] 
                            {
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Quarter, 1, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Quarter, 2, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Quarter, 3, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Quarter, 4, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateSeparator(),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Month, 1, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Month, 2, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Month, 3, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Month, 4, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Month, 5, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Month, 6, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Month, 7, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Month, 8, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Month, 9, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Month, 10, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Month, 11, SpreadsheetContextMenuSubItem.AllDatesInPeriod),
                                this.CreateFilterItem(
                                    DatePeriodFilterType.Month, 12, SpreadsheetContextMenuSubItem.AllDatesInPeriod)
                            }),
                    this.CreateSeparator(),
                    this.CreateFilterItem(SpreadsheetSpecialFilterMenuItems.Custom, SpreadsheetContextMenuSubItem.DateFilters)
                };

            // The top level holds the sort commands and Sort by Color, then Clear Filter, Filter
            // by Color and the three content-type submenus. The array order is the display order.
            return new T[]
                {
                    this.CreateFilterItem(SpreadsheetCommandType.SortAscending),
                    this.CreateFilterItem(SpreadsheetCommandType.SortDescending),
                    this.CreateSubItem(SpreadsheetContextMenuSubItem.SortByColor, sortItem),
                    this.CreateSeparator(),
                    this.CreateFilterItem(SpreadsheetCommandType.ClearFilter),
                    this.CreateSubItem(SpreadsheetContextMenuSubItem.FilterByColor, filterColorItem),
                    this.CreateSubItem(SpreadsheetContextMenuSubItem.TextFilters, textFilterItems),
                    this.CreateSubItem(SpreadsheetContextMenuSubItem.NumberFilters, numberFilterItems),
                    this.CreateSubItem(SpreadsheetContextMenuSubItem.DateFilters, dateFilterItems)
                };
        }

        #endregion

        #region CreateMenuItems

        /// <summary>
        /// Creates context menu items for a particular area of the spreadsheet. 
        /// </summary>
        public T[] CreateMenuItems(SpreadsheetContextMenuArea area)
        {
            // Each call returns a new array of new items. Areas without a case return null, so
            // callers have to handle that result.
            switch (area)
            {
                case SpreadsheetContextMenuArea.TableCell:
                    // Table cells get table-oriented insert, delete and select children.
                    // CreateChildItem receives the parent submenu, which allows composite keys
                    // such as MenuItem_InsertCells_AddTableRow.
                    T[] insertOptions = new[] 
                        { 
                            this.CreateChildItem(SpreadsheetCommandType.InsertTableColumns, SpreadsheetContextMenuSubItem.InsertCells),
                            this.CreateChildItem(SpreadsheetCommandType.AddTableColumn, SpreadsheetContextMenuSubItem.InsertCells),
                            this.CreateChildItem(SpreadsheetCommandType.InsertTableRows, SpreadsheetContextMenuSubItem.InsertCells),
                            this.CreateChildItem(SpreadsheetCommandType.AddTableRow, SpreadsheetContextMenuSubItem.InsertCells)
                        };

                    T[] deleteOptions = new[] 
                        { 
                            this.CreateChildItem(SpreadsheetCommandType.DeleteTableColumns, SpreadsheetContextMenuSubItem.DeleteCells),
                            this.CreateChildItem(SpreadsheetCommandType.DeleteTableRows, SpreadsheetContextMenuSubItem.DeleteCells)
                        };

                    T[] selectionOptions = new[] 
                        { 
                            this.CreateChildItem(SpreadsheetCommandType.SelectTableColumnData, SpreadsheetContextMenuSubItem.Select),
                            this.CreateChildItem(SpreadsheetCommandType.SelectEntireTableColumn, SpreadsheetContextMenuSubItem.Select),
                            this.CreateChildItem(SpreadsheetCommandType.SelectTableRow, SpreadsheetContextMenuSubItem.Select)
                        };

                    // These filter and sort children match the plain cell menu's. Only the table
                    // menu adds the Select and Table submenus.
                    T[] filterOptions = new[] 
                        { 
                            this.CreateChildItem(SpreadsheetCommandType.ClearFilter, SpreadsheetContextMenuSubItem.Filter),
                            this.CreateChildItem(SpreadsheetCommandType.ReapplyFilterAndSort, SpreadsheetContextMenuSubItem.Filter),
                            this.CreateSeparator(),
                            this.CreateChildItem(SpreadsheetCommandType.FilterByCellValue, SpreadsheetContextMenuSubItem.Filter),
                            this.CreateChildItem(SpreadsheetCommandType.FilterByCellColor, SpreadsheetContextMenuSubItem.Filter),
                            this.CreateChildItem(SpreadsheetCommandType.FilterByCellFontColor, SpreadsheetContextMenuSubItem.Filter),
                            this.CreateChildItem(SpreadsheetCommandType.FilterByCellIcon, SpreadsheetContextMenuSubItem.Filter)
                        };

                    T[] sortingOptions = new[] 
                        { 
                            this.CreateChildItem(SpreadsheetCommandType.SortAscending, SpreadsheetContextMenuSubItem.Sort),
                            this.CreateChildItem(SpreadsheetCommandType.SortDescending, SpreadsheetContextMenuSubItem.Sort),
                            this.CreateChildItem(SpreadsheetCommandType.SortByCellColor, SpreadsheetContextMenuSubItem.Sort),
                            this.CreateChildItem(SpreadsheetCommandType.SortByCellFontColor, SpreadsheetContextMenuSubItem.Sort),
                            this.CreateChildItem(SpreadsheetCommandType.SortByCellIcon, SpreadsheetContextMenuSubItem.Sort),
                            this.CreateChildItem(SpreadsheetCommandType.ShowCustomSortDialog, SpreadsheetContextMenuSubItem.Sort)
                        };

                    T[] tableOptions = new[] 
                        { 
                            this.CreateChildItem(SpreadsheetCommandType.ToggleTableTotalRow, SpreadsheetContextMenuSubItem.Table),
                            this.CreateChildItem(SpreadsheetCommandType.ConvertTableToRange, SpreadsheetContextMenuSubItem.Table)
                        };

                    // Clipboard commands come first, then structure, then sort, filter and table,
                    // then formatting and hyperlinks. Initialization hides OpenHyperlink and
                    // RemoveHyperlinks whenever they cannot run.
                    return new[] 
                        { 
                            this.CreateItem(SpreadsheetCommandType.Cut), 
                            this.CreateItem(SpreadsheetCommandType.Copy), 
                            this.CreateItem(SpreadsheetCommandType.Paste),
                            this.CreateSeparator(),
                            this.CreateSubItem(SpreadsheetContextMenuSubItem.InsertCells, insertOptions),
                            this.CreateSubItem(SpreadsheetContextMenuSubItem.DeleteCells, deleteOptions),
                            this.CreateSubItem(SpreadsheetContextMenuSubItem.Select, selectionOptions),
                            this.CreateItem(SpreadsheetCommandType.ClearContents),
                            this.CreateSeparator(),
                            this.CreateSubItem(SpreadsheetContextMenuSubItem.Sort, sortingOptions),
                            this.CreateSubItem(SpreadsheetContextMenuSubItem.Filter, filterOptions),
                            this.CreateSubItem(SpreadsheetContextMenuSubItem.Table, tableOptions),
                            this.CreateSeparator(),
                            this.CreateItem(SpreadsheetCommandType.ShowFormatCellsDialog),
                            this.CreateItem(SpreadsheetCommandType.PickFromDropDownList),
                            this.CreateItem(SpreadsheetCommandType.OpenHyperlink),
                            this.CreateItem(SpreadsheetCommandType.RemoveHyperlinks)
                        };
                case SpreadsheetContextMenuArea.Cell:
                    // Plain cells get insert and delete choices that shift cells, plus whole-row
                    // and whole-column options.
                    T[] insertCellsOptions = new[] 
                        { 
                            this.CreateChildItem(SpreadsheetCommandType.InsertCellsShiftRight, SpreadsheetContextMenuSubItem.InsertCells),
                            this.CreateChildItem(SpreadsheetCommandType.InsertCellsShiftDown, SpreadsheetContextMenuSubItem.InsertCells),
                            this.CreateChildItem(SpreadsheetCommandType.InsertRows, SpreadsheetContextMenuSubItem.InsertCells),
                            this.CreateChildItem(SpreadsheetCommandType.InsertColumns, SpreadsheetContextMenuSubItem.InsertCells)
                        };

                    T[] deleteCellsOptions = new[] 
                        { 
                            this.CreateChildItem(SpreadsheetCommandType.DeleteCellsShiftLeft, SpreadsheetContextMenuSubItem.DeleteCells),
                            this.CreateChildItem(SpreadsheetCommandType.DeleteCellsShiftUp, SpreadsheetContextMenuSubItem.DeleteCells),
                            this.CreateChildItem(SpreadsheetCommandType.DeleteRows, SpreadsheetContextMenuSubItem.DeleteCells),
                            this.CreateChildItem(SpreadsheetCommandType.DeleteColumns, SpreadsheetContextMenuSubItem.DeleteCells)
                        };

                    T[] cellFilterOptions = new[] 
                        { 
                            this.CreateChildItem(SpreadsheetCommandType.ClearFilter, SpreadsheetContextMenuSubItem.Filter),
                            this.CreateChildItem(SpreadsheetCommandType.ReapplyFilterAndSort, SpreadsheetContextMenuSubItem.Filter),
                            this.CreateSeparator(),
                            this.CreateChildItem(SpreadsheetCommandType.FilterByCellValue, SpreadsheetContextMenuSubItem.Filter),
                            this.CreateChildItem(SpreadsheetCommandType.FilterByCellColor, SpreadsheetContextMenuSubItem.Filter),
                            this.CreateChildItem(SpreadsheetCommandType.FilterByCellFontColor, SpreadsheetContextMenuSubItem.Filter),
                            this.CreateChildItem(SpreadsheetCommandType.FilterByCellIcon, SpreadsheetContextMenuSubItem.Filter)
                        };

                    T[] cellSortingOptions = new[] 
                        { 
                            this.CreateChildItem(SpreadsheetCommandType.SortAscending, SpreadsheetContextMenuSubItem.Sort),
                            this.CreateChildItem(SpreadsheetCommandType.SortDescending, SpreadsheetContextMenuSubItem.Sort),
                            this.CreateChildItem(SpreadsheetCommandType.SortByCellColor, SpreadsheetContextMenuSubItem.Sort),
                            this.CreateChildItem(SpreadsheetCommandType.SortByCellFontColor, SpreadsheetContextMenuSubItem.Sort),
                            this.CreateChildItem(SpreadsheetCommandType.SortByCellIcon, SpreadsheetContextMenuSubItem.Sort),
                            this.CreateChildItem(SpreadsheetCommandType.ShowCustomSortDialog, SpreadsheetContextMenuSubItem.Sort)
                        };

                    // Unlike the table menu, Filter comes before Sort here, and there is no Select
                    // or Table submenu.
                    return new[] 
                        { 
                            this.CreateItem(SpreadsheetCommandType.Cut), 
                            this.CreateItem(SpreadsheetCommandType.Copy), 
                            this.CreateItem(SpreadsheetCommandType.Paste),
                            this.CreateSeparator(),
                            this.CreateSubItem(SpreadsheetContextMenuSubItem.InsertCells, insertCellsOptions),
                            this.CreateSubItem(SpreadsheetContextMenuSubItem.DeleteCells, deleteCellsOptions),
                            this.CreateItem(SpreadsheetCommandType.ClearContents),
                            this.CreateSeparator(),
                            this.CreateSubItem(SpreadsheetContextMenuSubItem.Filter, cellFilterOptions),
                            this.CreateSubItem(SpreadsheetContextMenuSubItem.Sort, cellSortingOptions),
                            this.CreateSeparator(),
                            this.CreateItem(SpreadsheetCommandType.ShowFormatCellsDialog),
                            this.CreateItem(SpreadsheetCommandType.PickFromDropDownList),
                            this.CreateItem(SpreadsheetCommandType.OpenHyperlink),
                            this.CreateItem(SpreadsheetCommandType.RemoveHyperlinks)
                        };
                case SpreadsheetContextMenuArea.Column:
                    // Column headers act on whole columns. As top-level items, InsertColumns and
                    // DeleteColumns map to the plain MenuItem_Insert and MenuItem_Delete keys,
                    // while inside the cell submenus they map to keys such as
                    // MenuItem_InsertCells_Column.
                    return new[] 
                        { 
                            this.CreateItem(SpreadsheetCommandType.Cut), 
                            this.CreateItem(SpreadsheetCommandType.Copy), 
                            this.CreateItem(SpreadsheetCommandType.Paste),
                            this.CreateSeparator(),
                            this.CreateItem(SpreadsheetCommandType.InsertColumns), 
                            this.CreateItem(SpreadsheetCommandType.DeleteColumns),
                            this.CreateItem(SpreadsheetCommandType.ClearContents),
                            this.CreateSeparator(),
                            this.CreateItem(SpreadsheetCommandType.ShowFormatCellsDialog),
                            this.CreateItem(SpreadsheetCommandType.HideColumns), 
                            this.CreateItem(SpreadsheetCommandType.UnhideColumns),
                            this.CreateItem(SpreadsheetCommandType.AutoFitColumnWidth),
                            this.CreateSeparator(),
                            this.CreateItem(SpreadsheetCommandType.RemoveHyperlinks)
                        };
                // Both editor areas offer only the three clipboard commands, in the same order.
                case SpreadsheetContextMenuArea.FormulaBarEditor:
                    return new[] 
                        { 
                            this.CreateItem(SpreadsheetCommandType.Cut), 
                            this.CreateItem(SpreadsheetCommandType.Copy), 
                            this.CreateItem(SpreadsheetCommandType.Paste)
                        };
                case SpreadsheetContextMenuArea.InPlaceEditor:
                    return new[] 
                        { 
                            this.CreateItem(SpreadsheetCommandType.Cut), 
                            this.CreateItem(SpreadsheetCommandType.Copy), 
                            this.CreateItem(SpreadsheetCommandType.Paste)
                        };
                case SpreadsheetContextMenuArea.Row:
                    // Rows mirror the Column menu, with HideRows, UnhideRows and AutoFitRowHeight.
                    return new[]
                        { 
                            this.CreateItem(SpreadsheetCommandType.Cut), 
                            this.CreateItem(SpreadsheetCommandType.Copy), 
                            this.CreateItem(SpreadsheetCommandType.Paste),
                            this.CreateSeparator(),
                            this.CreateItem(SpreadsheetCommandType.InsertRows), 
                            this.CreateItem(SpreadsheetCommandType.DeleteRows),
                            this.CreateItem(SpreadsheetCommandType.ClearContents),
                            this.CreateSeparator(),
                            this.CreateItem(SpreadsheetCommandType.ShowFormatCellsDialog),
                            this.CreateItem(SpreadsheetCommandType.HideRows),
                            this.CreateItem(SpreadsheetCommandType.UnhideRows),
                            this.CreateItem(SpreadsheetCommandType.AutoFitRowHeight),
                            this.CreateSeparator(),
                            this.CreateItem(SpreadsheetCommandType.RemoveHyperlinks)
                        };
                case SpreadsheetContextMenuArea.SelectAllButton:
                    // The select-all corner uses the cell-level InsertCells and DeleteCells
                    // commands as single items rather than submenus.
                    return new[]
                        { 
                            this.CreateItem(SpreadsheetCommandType.Cut),
                            this.CreateItem(SpreadsheetCommandType.Copy),
                            this.CreateItem(SpreadsheetCommandType.Paste),
                            this.CreateSeparator(),
                            this.CreateItem(SpreadsheetCommandType.ShowFormatCellsDialog),
                            this.CreateItem(SpreadsheetCommandType.InsertCells), 
                            this.CreateItem(SpreadsheetCommandType.DeleteCells),
                            this.CreateItem(SpreadsheetCommandType.ClearContents),
                            this.CreateSeparator(),
                            this.CreateItem(SpreadsheetCommandType.RemoveHyperlinks)
                        };
                case SpreadsheetContextMenuArea.Tab:
                    // The worksheet tab menu. InsertNewWorksheets and DeleteWorksheets are shown
                    // only when the spreadsheet allows adding or deleting sheets.
                    // UnselectWorksheets is shown only when it can run.
                    return new[] 
                        { 
                            this.CreateItem(SpreadsheetCommandType.InsertNewWorksheets), 
                            this.CreateItem(SpreadsheetCommandType.DeleteWorksheets),
                            this.CreateItem(SpreadsheetCommandType.RenameWorksheet),
                            this.CreateSeparator(),
                            this.CreateItem(SpreadsheetCommandType.SelectAllWorksheets),
                            this.CreateSeparator(),
                            this.CreateItem(SpreadsheetCommandType.UnselectWorksheets)
                        };
                default:
                    return null;
            }
        }

        #endregion CreateMenuItems

        #region InitializeItems

        /// <summary>
        /// Values shared by one initialization pass. They are handed unchanged through the
        /// recursive walk and captured by the color list lambdas.
        /// </summary>
        private class InitializeItemsState
        {
            /// <summary>
            /// A state snapshot reused for every CanExecuteCommand call, so the whole pass sees one
            /// state. The filter id check also tests a bit of its High part.
            /// </summary>
            internal LongValue CurrentState;
            /// <summary>
            /// The cell whose captions, sorting and filtering the menu describes.
            /// </summary>
            internal SpreadsheetCell TargetCell;
            /// <summary>
            /// The table tied to the target. In the filter menu it is null unless the area is a
            /// table column.
            /// </summary>
            internal WorksheetTable TargetTable;
            /// <summary>
            /// Decides which of the Number, Text and Date submenus stay visible and which sort
            /// caption form is used.
            /// </summary>
            internal CellContentType CellContentType;
            /// <summary>
            /// Passed to CanExecuteCommand: null for ordinary menus, and the target cell for the
            /// filter menu.
            /// </summary>
            internal object CommandParameter;
            /// <summary>
            /// The sort and filter area of the target column. Only InitializeFilterItems sets it,
            /// and the six color submenu cases read it.
            /// </summary>
            internal SortFilterAreaBase FilterInfo;
        }

        public void InitializeItems(IEnumerable<T> items)
        {
            // One snapshot, taken with LongValue.All(), serves every item in the walk.
            var currentState = this.Spreadsheet.GetCurrentState(LongValue.All());

            var state = new InitializeItemsState();
            state.CurrentState = currentState;
            state.TargetCell = this.Spreadsheet.ActiveCell;
            state.TargetTable = this.Spreadsheet.ActiveTable;
            // Content type stays Default here, so all three type-specific submenus stay visible
            // and sort captions are computed from the active cell.
            state.CellContentType = CellContentType.Default;
            state.CommandParameter = null;

            InitializeItemsImpl(items, state);
        }

        public void InitializeFilterItems(IEnumerable<T> items, SpreadsheetCell targetCell)
        {
            // State is taken for the target cell, which can differ from the active cell.
            var currentState = this.Spreadsheet.GetCurrentState(LongValue.All(), targetCell);

            // Figure out the SortFilterInfo for the target cell
            var filterInfo = SpreadsheetUtilities.GetSortFilterArea(this.Spreadsheet.ActiveWorksheet, targetCell.Row, targetCell.Column);

            // A Default content type is treated as Text, so such a column keeps only Text Filters
            // visible, and a Date column keeps only Date Filters.
            var sfContentType = filterInfo.ContentType;
            if (sfContentType == CellContentType.Default)
                sfContentType = CellContentType.Text;

            var state = new InitializeItemsState();
            state.TargetCell = targetCell;
            // Only a table area yields a table, taken from its column. Worksheet areas leave
            // TargetTable null.
            state.TargetTable = (filterInfo is TableSortFilterArea) ? ((TableSortFilterArea)filterInfo).Column.Table : null;
            state.CellContentType = sfContentType;
            state.CurrentState = currentState;
            // Command checks in this menu receive the target cell as their parameter.
            // InitializeItems passes null instead.
            state.CommandParameter = targetCell;
            state.FilterInfo = filterInfo;

            InitializeItemsImpl(items, state);
        }

        /// <summary>
        /// Enablement always comes from CanExecuteCommand, with the pass's parameter and snapshot.
        /// Visibility starts as true and is narrowed below for some commands.
        /// </summary>
        private void InitializeItemForAction(T item, SpreadsheetCommandType action, InitializeItemsState state)
        {
            bool isEnabled = this.Spreadsheet.CanExecuteCommand(action, state.CommandParameter, state.CurrentState, true);
            bool isVisible = true;

            switch (action)
            {
                case SpreadsheetCommandType.OpenHyperlink:
                case SpreadsheetCommandType.UnselectWorksheets:
                case SpreadsheetCommandType.RemoveHyperlinks:
                    // These items disappear instead of showing disabled: whenever
                    // CanExecuteCommand rejects, e.g., OpenHyperlink, the item is hidden.
                    isVisible = isEnabled;
                    break;
                case SpreadsheetCommandType.InsertNewWorksheets:
                case SpreadsheetCommandType.AddNewWorksheet:
                    // Add and delete worksheet items follow only the spreadsheet's allow flags, so
                    // they can be visible yet disabled.
                    isVisible = this.Spreadsheet.AllowAddWorksheet;
                    break;
                case SpreadsheetCommandType.DeleteWorksheets:
                    isVisible = this.Spreadsheet.AllowDeleteWorksheet;
                    break;
                case SpreadsheetCommandType.ClearFilter:
                    // Recaptioned for the target cell, which in the filter menu may differ from
                    // the active cell used when the item was built.
                    SetItemCaption(item, GetDefaultCaption(action, state.TargetCell));
                    break;
                // With Default content, as in every ordinary menu, the caption comes from the
                // target cell. Otherwise SpreadsheetUtilities picks a caption for the content
                // type, e.g. for a Number or Date column.
                case SpreadsheetCommandType.SortDescending:
                case SpreadsheetCommandType.SortAscending:
                    {
                        // Adjust captions if this is a number or date column

                        var caption = state.CellContentType == CellContentType.Default
                            ? GetDefaultCaption(action, state.TargetCell)
                            : AdjustMnemonics(SpreadsheetUtilities.GetSortMenuItemCaption(action == SpreadsheetCommandType.SortAscending, this.Spreadsheet, state.CellContentType));

                        SetItemCaption(item, caption);
                        break;
                    }
            }

            // Enabled and visible are set for every command item, including those whose visibility
            // was not narrowed.
            SetIsEnabled(item, isEnabled);
            SetIsVisible(item, isVisible);
        }

        /// <summary>
        /// Walks items depth first. Each item is first updated as a command or filter id, then its
        /// children are visited, and only then do the submenu rules run, so those rules read the
        /// children's new state.
        /// </summary>
        private void InitializeItemsImpl(IEnumerable<T> items, InitializeItemsState state)
        {
            foreach (var item in items)
            {
                var action = GetAction(item);
                if (action != null)
                {
                    InitializeItemForAction(item, action.Value, state);
                }
                else
                {
                    String customAction = GetCustomAction(item);
                    // IndexOf greater than zero requires an underscore after the first character.
                    // A null id, or one without such an underscore, leaves the item unchanged.
                    if (customAction != null && customAction.IndexOf(CustomActionSeparator) > 0)
                    {
                        // An Action_ id needs at least one character after the underscore. For
                        // example, Action_SortAscending yields SortAscending, which is parsed
                        // ignoring case. A name that does not parse leaves the item unchanged.
                        if (customAction.StartsWith(CustomActionId) && customAction.Length > CustomActionId.Length + 1)
                        {
                            // custom action
                            String actionName = customAction.Substring(CustomActionId.Length + 1);
                            SpreadsheetCommandType actionType;

                            if (Enum.TryParse<SpreadsheetCommandType>(actionName, true, out actionType))
                                InitializeItemForAction(item, actionType, state);
                        }
                        else if (customAction.StartsWith(FilterCustomItemId)
                              || customAction.StartsWith(FilterDatePeriodId)
                              || customAction.StartsWith(FilterOperatorId)
                              || customAction.StartsWith(FilterRelativeDateId))
                        {
                            // Filter ids are enabled only while the bit with value 64 in the
                            // snapshot's High part is clear. This branch never changes their
                            // visibility.
                            SetIsEnabled(item, (state.CurrentState.High & 64) == 0);
                        }
                    }
                }

                IEnumerable<T> subItems = GetSubItems(item);

                if (subItems != null)
                {
                    // Recursing first means SortByColor and FilterByColor check children that
                    // CreateSortFilterItems has just filled and enabled.
                    this.InitializeItemsImpl(subItems, state);

                    // After visiting any sub-items, perform some logic specific to sub-item types

                    SpreadsheetContextMenuSubItem? subItemType = GetSubItemType(item);

                    if (subItemType.HasValue)
                    {
                        var contentType = state.CellContentType;

                        switch (subItemType.Value)
                        {
                            // Each content-type submenu shows for its own type or for Default. For
                            // example, content Number shows Number Filters and hides Text and Date
                            // Filters.
                            case SpreadsheetContextMenuSubItem.NumberFilters:
                                SetIsVisible(item, (contentType == CellContentType.Default || contentType == CellContentType.Number));
                                break;
                            case SpreadsheetContextMenuSubItem.TextFilters:
                                SetIsVisible(item, (contentType == CellContentType.Default || contentType == CellContentType.Text));
                                break;
                            case SpreadsheetContextMenuSubItem.DateFilters:
                                SetIsVisible(item, (contentType == CellContentType.Default || contentType == CellContentType.Date));
                                break;
                            case SpreadsheetContextMenuSubItem.SortByColor:
                            case SpreadsheetContextMenuSubItem.FilterByColor:
                                {
                                    // The submenu is enabled as soon as one child is enabled.
                                    // Otherwise it stays visible but disabled.
                                    bool visible = false;

                                    foreach (var subitem in subItems)
                                    {
                                        if (GetIsEnabled(subitem))
                                        {
                                            visible = true;
                                            break;
                                        }
                                    }

                                    SetIsEnabled(item, visible);
                                    
                                    break;
                                }
                            // The six color cases differ only in data source, item factory,
                            // checked test and empty fallback. Sort lists check with IsSortedBy
                            // and filter lists with IsFilteredBy. All of them read
                            // state.FilterInfo.
                            case SpreadsheetContextMenuSubItem.SortByCellColor:
                                CreateSortFilterItems<CellFill>(
                                    item,
                                    false,
                                    var => { state.FilterInfo.ProcessCellColors(var); },
                                    (isFilter, isChecked, color) => { return CreateCellColorMenuItem(isFilter, isChecked, color); },
                                    var => { return state.FilterInfo.IsSortedBy(var); },
                                    CellFill.NoColor);
                                break;
                            case SpreadsheetContextMenuSubItem.SortByFontColor:
                                CreateSortFilterItems<WorkbookColorInfo>(
                                    item,
                                    false,
                                    var => { state.FilterInfo.ProcessFontColors(var); },
                                    (isFilter, isChecked, color) => { return CreateFontColorMenuItem(isFilter, isChecked, color); },
                                    var => { return state.FilterInfo.IsSortedBy(var); },
                                    WorkbookColorInfo.Automatic);
                                break;
                            case SpreadsheetContextMenuSubItem.SortByIcon:
                                CreateSortFilterItems<Tuple<FormatConditionIconSet, int?>>(
                                    item,
                                    false,
                                    var => { state.FilterInfo.ProcessIcons(var); },
                                    (isFilter, isChecked, icon) => { return CreateIconMenuItem(isFilter, isChecked, icon); },
                                    var => { return state.FilterInfo.IsSortedBy(var); },
                                    SpreadsheetUtilities.NoIcon);
                                break;
                            // Filter lists pass isFilter as true, which reaches the item factory,
                            // and they check entries the column is already filtered by.
                            case SpreadsheetContextMenuSubItem.FilterByCellColor:
                                CreateSortFilterItems<CellFill>(
                                    item,
                                    true,
                                    var => { state.FilterInfo.ProcessCellColors(var); },
                                    (isFilter, isChecked, color) => { return CreateCellColorMenuItem(isFilter, isChecked, color); },
                                    var => { return state.FilterInfo.IsFilteredBy(var); },
                                    CellFill.NoColor);
                                break;
                            case SpreadsheetContextMenuSubItem.FilterByFontColor:
                                CreateSortFilterItems<WorkbookColorInfo>(
                                   item,
                                   true,
                                   var => { state.FilterInfo.ProcessFontColors(var); },
                                   (isFilter, isChecked, color) => { return CreateFontColorMenuItem(isFilter, isChecked, color); },
                                   var => { return state.FilterInfo.IsFilteredBy(var); },
                                   WorkbookColorInfo.Automatic);
                                break;
                            case SpreadsheetContextMenuSubItem.FilterByIcon:
                                CreateSortFilterItems<Tuple<FormatConditionIconSet, int?>>(
                                    item,
                                    true,
                                    var => { state.FilterInfo.ProcessIcons(var); },
                                    (isFilter, isChecked, icon) => { return CreateIconMenuItem(isFilter, isChecked, icon); },
                                    var => { return state.FilterInfo.IsFilteredBy(var); },
                                    SpreadsheetUtilities.NoIcon);
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds one color or icon submenu. It clears the submenu, collects the values the area
        /// reports through processItems, appends one item per value and then sets the submenu's
        /// enabled state.
        /// </summary>
        private void CreateSortFilterItems<TArg>(
            T item,
            bool isFilter,
            Action<Action<TArg>> processItems,
            Func<Boolean, Boolean, TArg, T> createItem,
            Func<TArg, Boolean> getIsChecked,
            TArg valueIfEmpty)
        {
            // Clear all child items
            ClearItems(item);

            int checkedItems = 0;

            // Values are kept in the order they are reported. No duplicates are removed here.
            List<TArg> colorList = new List<TArg>();

            //  Get cell color list used in the report
            processItems(
                var =>
                {
                    colorList.Add(var);
                });

            // With no reported values, the fallback (no color, automatic, or no icon) gives the
            // submenu one entry, so it is never empty.
            if (colorList.Count == 0)
            {
                colorList.Add(valueIfEmpty);
            }
            // Add an item for each color 
            foreach (var color in colorList)
            {
                // The checked state comes from the area's current sort or filter.
                bool isChecked = getIsChecked(color);
                T menuItem = createItem(isFilter, isChecked, color);
                if (isChecked)
                    checkedItems++;
                // Examples: two values with none checked leave the submenu enabled. A single
                // unchecked value disables it. A single checked value, such as a checked fallback,
                // enables it.
                AppendChild(item, menuItem);
            }

            // Enable SortByColor submenu if there are at least two colors or at least one of them is checked
            SetIsEnabled(item, colorList.Count > 1 || checkedItems > 0);
        }

        #endregion InitializeItems

        #region InvokeItem

        /// <summary>
        /// Hook that runs a decoded Action_ id. The base version executes the command with the
        /// given parameter.
        /// </summary>
        protected virtual void InvokeCustomAction(SpreadsheetCommandType action, object commandParameter)
        {
            this.Spreadsheet.ExecuteCommand(action, commandParameter);
        }

        private void InvokeCustomAction(String actionStr, object commandParameter)
        {
            // The parse ignores case. Enum.Parse throws for a name that is not a
            // SpreadsheetCommandType member.
            var action = (SpreadsheetCommandType)Enum.Parse(typeof(SpreadsheetCommandType), actionStr, true);
            this.InvokeCustomAction(action, commandParameter);
        }

        internal bool IsFilterAction(String action)
        {
            if (!String.IsNullOrEmpty(action))
            {
                // Only the first segment is tested, exactly and with case. For example,
                // RelDate_Day_Next gives RelDate and returns true, while Cut splits into the
                // single segment Cut and returns false.
                String[] segments = action.Split(new string[] { CustomActionSeparator }, StringSplitOptions.None);

                String actionType = segments[0];
                if (actionType == CustomActionId ||
                    actionType == FilterOperatorId ||
                    actionType == FilterRelativeDateId ||
                    actionType == FilterDatePeriodId ||
                    actionType == FilterCustomItemId)
                {
                    return true;
                }
            }
            return false;
        }

        private void ShowFilterDialog(SortFilterAreaBase sortArea, SpreadsheetFilterDialogOption option)
        {
            // Table areas open the dialog for their table column and worksheet areas for their
            // relative column. Any other area type opens nothing.
            if (sortArea is TableSortFilterArea)
                this.Spreadsheet.ShowFilterDialogForTable(((TableSortFilterArea)sortArea).Column, option);
            else if (sortArea is WorksheetSortFilterArea)
                this.Spreadsheet.ShowFilterDialogForWorksheet(((WorksheetSortFilterArea)sortArea).RelativeColumn, option);
        }

        private void ShowTopOrBottomDialog(SortFilterAreaBase sortArea)
        {
            // Uses the same dispatch as ShowFilterDialog, for the top or bottom dialog.
            if (sortArea is TableSortFilterArea)
                this.Spreadsheet.ShowTopOrBottomDialogForTable(((TableSortFilterArea)sortArea).Column);
            else if (sortArea is WorksheetSortFilterArea)
                this.Spreadsheet.ShowTopOrBottomDialogForWorksheet(((WorksheetSortFilterArea)sortArea).RelativeColumn);
        }

        protected internal virtual void InvokeFilterAction(String action, SpreadsheetCell targetCell)
        {
            if (!String.IsNullOrEmpty(action))
            {
                // Decoding uses the prefix, one value, and for RelDate and DatePeriod a second
                // value. Ids built by the CreateFilterItem overloads carry every segment their
                // branch reads.
                String[] segments = action.Split(new string[] { CustomActionSeparator }, StringSplitOptions.None);

                // The area is found from the target cell's row and column on the active worksheet,
                // as InitializeFilterItems does.
                var sortArea = SpreadsheetUtilities.GetSortFilterArea(this.Spreadsheet.ActiveWorksheet, targetCell.Row, targetCell.Column);

                if (segments.Length > 0)
                {
                    String actionType = segments[0];
                    if (actionType == CustomActionId)
                    {
                        // The target cell itself is passed as the command parameter, as
                        // InitializeFilterItems does when it checks CanExecuteCommand.
                        InvokeCustomAction(segments[1], targetCell);
                    }
                    else if (actionType == FilterOperatorId)
                    {
                        // The operator is cast to SpreadsheetFilterDialogOption by underlying
                        // value, so every operator offered in the menu needs an option with the
                        // same value.
                        var comparisonOperator = (ExcelComparisonOperator)Enum.Parse(
                            typeof(ExcelComparisonOperator), segments[1], true);

                        ShowFilterDialog(sortArea, (SpreadsheetFilterDialogOption)comparisonOperator);
                    }
                    else if (actionType == FilterRelativeDateId)
                    {
                        // The id order is duration then offset, e.g. RelDate_Month_This, but
                        // ApplyRelativeDateRangeFilter takes offset first and duration second.
                        var duration = (RelativeDateRangeDuration)Enum.Parse(
                            typeof(RelativeDateRangeDuration), segments[1], true);
                        var offset = (RelativeDateRangeOffset)Enum.Parse(
                            typeof(RelativeDateRangeOffset), segments[2], true);

                        // Direct filters run inside ExecuteActionWithUndo tagged ApplyFilter, as
                        // do the other filters applied at once below.
                        this.Spreadsheet.ExecuteActionWithUndo(SpreadsheetTransactionOperation.ApplyFilter, () => sortArea.ApplyRelativeDateRangeFilter(offset, duration));
                    }
                    else if (actionType == FilterDatePeriodId)
                    {
                        var type = (DatePeriodFilterType)Enum.Parse(
                            typeof(DatePeriodFilterType), segments[1], true);
                        // For example, DatePeriod_Quarter_3 gives type Quarter and value 3.
                        var value = int.Parse(segments[2]);

                        this.Spreadsheet.ExecuteActionWithUndo(SpreadsheetTransactionOperation.ApplyFilter, () => sortArea.ApplyDatePeriodFilter(type, value));
                    }
                    else if (actionType == FilterCustomItemId)
                    {
                        var item = (SpreadsheetSpecialFilterMenuItems)Enum.Parse(
                            typeof(SpreadsheetSpecialFilterMenuItems), segments[1], true);

                        // Entries that need user input open a dialog, with Before and After mapped
                        // to the LessThan and GreaterThan options and Top10 opening the top or
                        // bottom dialog. The average and year-to-date filters apply at once.
                        switch (item)
                        {
                            case SpreadsheetSpecialFilterMenuItems.Custom:
                                ShowFilterDialog(sortArea, SpreadsheetFilterDialogOption.Custom);
                                break;
                            case SpreadsheetSpecialFilterMenuItems.Before:
                                ShowFilterDialog(sortArea, SpreadsheetFilterDialogOption.LessThan);
                                break;
                            case SpreadsheetSpecialFilterMenuItems.After:
                                ShowFilterDialog(sortArea, SpreadsheetFilterDialogOption.GreaterThan);
                                break;
                            case SpreadsheetSpecialFilterMenuItems.Between:
                                ShowFilterDialog(sortArea, SpreadsheetFilterDialogOption.Between);
                                break;
                            case SpreadsheetSpecialFilterMenuItems.AboveAverage:
                                this.Spreadsheet.ExecuteActionWithUndo(SpreadsheetTransactionOperation.ApplyFilter, () => sortArea.ApplyAverageFilter(AverageFilterType.Above));
                                break;
                            case SpreadsheetSpecialFilterMenuItems.BelowAverage:
                                this.Spreadsheet.ExecuteActionWithUndo(SpreadsheetTransactionOperation.ApplyFilter, () => sortArea.ApplyAverageFilter(AverageFilterType.Below));
                                break;
                            case SpreadsheetSpecialFilterMenuItems.Top10:
                                ShowTopOrBottomDialog(sortArea);
                                break;
                            case SpreadsheetSpecialFilterMenuItems.YearToDate:
                                this.Spreadsheet.ExecuteActionWithUndo(SpreadsheetTransactionOperation.ApplyFilter, () => sortArea.ApplyYearToDateFilter());
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies a value chosen from a color or icon submenu to the target cell's area, as a sort
        /// or a filter. The whole change runs in one ExecuteActionWithUndo call tagged ApplyFilter
        /// or ApplySort.
        /// </summary>
        protected internal void InvokeColorAction(bool isFilter, object colorValue, SpreadsheetCell targetCell)
        {
            var filterArea = SpreadsheetUtilities.GetSortFilterArea(this.Spreadsheet.ActiveWorksheet, targetCell.Row, targetCell.Column);

            var trOp = isFilter ? SpreadsheetTransactionOperation.ApplyFilter : SpreadsheetTransactionOperation.ApplySort;

            Spreadsheet.ExecuteActionWithUndo(trOp, () =>
            {
                // Dispatch is by runtime type: CellFill, then WorkbookColorInfo, then the icon
                // tuple. Each else pairs with the nearest if, so within each type test isFilter
                // chooses between filter and sort condition. A value of any other type changes
                // nothing.
                if (colorValue is CellFill)
                    if (isFilter)
                        filterArea.ApplyCellColorFilter((CellFill)colorValue);
                    else
                        filterArea.SetSortCondition(new FillSortCondition((CellFill)colorValue));
                else
                    if (colorValue is WorkbookColorInfo)
                        if (isFilter)
                            filterArea.ApplyFontColorFilter((WorkbookColorInfo)colorValue);
                        else
                            filterArea.SetSortCondition(new FontColorSortCondition((WorkbookColorInfo)colorValue));
                    else
                        if (colorValue is Tuple<FormatConditionIconSet, int?>)
                        {
                            // Item1, the icon set, and Item2, the nullable int, are handed on
                            // unchanged to the filter or the sort condition.
                            Tuple<FormatConditionIconSet, int?> icon = (Tuple<FormatConditionIconSet, int?>)colorValue;
                            if (isFilter)
                                filterArea.ApplyIconFilter(icon.Item1, icon.Item2);
                            else
                                filterArea.SetSortCondition(new IconSortCondition(icon.Item1, icon.Item2));
                        }
            });
        }

        #endregion InvokeItem 

        #region VerifyVisibility

        /// <summary>
        /// Works through one menu level. Runs of separators collapse to the last one, a separator
        /// with no visible item after it is hidden, and a hidden separator that follows a visible
        /// item and precedes another is shown again. The children of each visible non-separator are
        /// then checked the same way.
        /// </summary>
        public void VerifyMenuSeparatorVisibility(IEnumerable<T> items)
        {
            // lastVisibleItem is the last visible non-separator since the last separator.
            // lastVisibleSeparator is the pending separator that may still be hidden or shown
            // again.
            T lastVisibleItem = null;
            T lastVisibleSeparator = null;
            foreach (T item in items)
            {
                bool testSeparator = IsSeparator(item);
                bool isItemVisible = GetIsVisible(item);

                if (!isItemVisible)
                {
                    // A hidden separator right after a visible item becomes the pending one, so a
                    // later visible item can show it again.
                    if (testSeparator && lastVisibleItem != null && lastVisibleSeparator == null)
                        lastVisibleSeparator = item;

                    continue;
                }

                if (testSeparator)
                {
                    // A visible separator supersedes the pending one, which is hidden. For
                    // example, A, S1, hidden X, S2, B ends with S1 hidden and A, S2, B shown.
                    if (lastVisibleSeparator != null && GetIsVisible(lastVisibleSeparator) == true)
                        SetIsVisible(lastVisibleSeparator, false);

                    lastVisibleSeparator = item;
                    lastVisibleItem = null;
                }
                else
                {
                    // A visible item confirms the pending separator and shows it again if an
                    // earlier pass hid it.
                    if (lastVisibleSeparator != null && GetIsVisible(lastVisibleSeparator) == false)
                        SetIsVisible(lastVisibleSeparator, true);

                    lastVisibleSeparator = null;
                    lastVisibleItem = item;

                    // Only the children of visible items are checked. Hidden items are skipped
                    // whole.
                    IEnumerable<T> subItems = GetSubItems(item);
                    if (subItems != null)
                        VerifyMenuSeparatorVisibility(subItems);
                }
            }

            // A separator still pending at the end has no visible item after it, so it is hidden.
            // The last separator before the first visible item keeps its state.
            if (lastVisibleSeparator != null)
                SetIsVisible(lastVisibleSeparator, false);
        }

        #endregion
    }
}
