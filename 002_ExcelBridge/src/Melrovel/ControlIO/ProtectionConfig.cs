/*
 * An immutable snapshot of worksheet protection settings: whether the sheet was protected, four
 * protect flags, and eleven Allow* permissions. One constructor copies the Allow* values from a
 * live Protection object, and the other takes every value as an optional argument, defaulting to
 * full protection with no permissions. All fields are readonly and set only by the constructors.
 */
using Microsoft.Office.Interop.Excel;

namespace Melrovel.ControlIO
{
    public class ProtectionConfig
    {
        /// <summary>
        /// The only public field; the other settings are internal, so only code in this assembly
        /// can read them.
        /// </summary>
        public readonly bool WorksheetWasProtected;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool DrawingObjects;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool Contents;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool Scenarios;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool UserInterfaceOnly;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool AllowFormattingCells;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool AllowFormattingColumns;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool AllowFormattingRows;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool AllowInsertingColumns;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool AllowInsertingRows;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool AllowInsertingHyperlinks;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool AllowDeletingColumns;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool AllowDeletingRows;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool AllowSorting;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool AllowFiltering;
        ///<summary>See Microsoft.Office.Interop.Excel.Protection</summary>
        internal readonly bool AllowUsingPivotTables;
        /// <summary>
        /// Copies the eleven Allow* values from protection when the object is built, so later
        /// changes to the sheet's protection do not alter this object. The four protect flags come
        /// from the arguments, and a null protection throws NullReferenceException at the first
        /// Allow* read.
        /// </summary>
        public ProtectionConfig(bool worksheetWasProtected,
            bool drawingObjects,
            bool contents,
            bool scenarios,
            bool userInterfaceOnly,
            Microsoft.Office.Interop.Excel.Protection protection)
        {
            this.WorksheetWasProtected = worksheetWasProtected;
            this.DrawingObjects = drawingObjects;
            this.Contents = contents;
            this.Scenarios = scenarios;
            this.UserInterfaceOnly = userInterfaceOnly;
            this.AllowFormattingCells = protection.AllowFormattingCells;
            this.AllowFormattingColumns = protection.AllowFormattingColumns;
            this.AllowFormattingRows = protection.AllowFormattingRows;
            this.AllowInsertingColumns = protection.AllowInsertingColumns;
            this.AllowInsertingRows = protection.AllowInsertingRows;
            this.AllowInsertingHyperlinks = protection.AllowInsertingHyperlinks;
            this.AllowDeletingColumns = protection.AllowDeletingColumns;
            this.AllowDeletingRows = protection.AllowDeletingRows;
            this.AllowSorting = protection.AllowSorting;
            this.AllowFiltering = protection.AllowFiltering;
            this.AllowUsingPivotTables = protection.AllowUsingPivotTables;
        }
        /// <summary>
        /// new ProtectionConfig() gives a protected sheet with all four flags true and every Allow*
        /// false; new ProtectionConfig(allowSorting: true) keeps those defaults but permits
        /// sorting.
        /// </summary>
        public ProtectionConfig(
            bool worksheetWasProtected = true,
            bool drawingObjects = true,
            bool contents = true,
            bool scenarios = true,
            bool userInterfaceOnly = true,
            bool allowFormattingCells = false,
            bool allowFormattingColumns = false,
            bool allowFormattingRows = false,
            bool allowInsertingColumns = false,
            bool allowInsertingRows = false,
            bool allowInsertingHyperlinks = false,
            bool allowDeletingColumns = false,
            bool allowDeletingRows = false,
            bool allowSorting = false,
            bool allowFiltering = false,
            bool allowUsingPivotTables = false)
        {
            this.WorksheetWasProtected = worksheetWasProtected;
            this.DrawingObjects = drawingObjects;
            this.Contents = contents;
            this.Scenarios = scenarios;
            this.UserInterfaceOnly = userInterfaceOnly;
            this.AllowFormattingCells = allowFormattingCells;
            this.AllowFormattingColumns = allowFormattingColumns;
            this.AllowFormattingRows = allowFormattingRows;
            this.AllowInsertingColumns = allowInsertingColumns;
            this.AllowInsertingRows = allowInsertingRows;
            this.AllowInsertingHyperlinks = allowInsertingHyperlinks;
            this.AllowDeletingColumns = allowDeletingColumns;
            this.AllowDeletingRows = allowDeletingRows;
            this.AllowSorting = allowSorting;
            this.AllowFiltering = allowFiltering;
            this.AllowUsingPivotTables = allowUsingPivotTables;
        }


    }
}
