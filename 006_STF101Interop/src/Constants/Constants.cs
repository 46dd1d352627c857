/*
 * Lets any constant container list its workbook names by reflection, so a new constant is picked
 * up without being registered anywhere. COMMONCONSTANTS holds shared display text and help file
 * names.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Policy;
using Microsoft.Office.Interop.Excel;

namespace STF101.Interop.Constants
{
    /// <summary>
    /// Has no members; implementing it is what makes Names and Addresses callable on a container
    /// instance.
    /// </summary>
    public interface IExcelNameContainer
    {
    }

    [ComVisible(false)]
    public static class ExcelNameContainerExtensions
    {
        public static List<string> Names(this IExcelNameContainer obj)
        {
            var names = new List<string>();
            var fields = obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            // IsLiteral together with not IsInitOnly keeps const fields and drops static readonly
            // ones; OfType<string> then drops any non-string constant.
            names.AddRange(fields.Where(fi => fi.IsLiteral && !fi.IsInitOnly).Select(x => x.GetRawConstantValue()).OfType<string>());
            
            return names;
        }

        public static Dictionary<string, string> Addresses(this IExcelNameContainer obj, Worksheet sheet)
        {
            var d = new Dictionary<string, string>();
            var fields = obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
            foreach (var fi in fields)
            {
                if (fi.IsLiteral && !fi.IsInitOnly)
                {
                    var value = (string)fi.GetRawConstantValue();

                    // Keys are the C# field names and values are the address Excel reports for
                    // each defined name on the given sheet.
                    d.Add(fi.Name, sheet.Range[value].Address);
                }
            }

            return d;
        }
    }
    
    public static class COMMONCONSTANTS
    {
        public const string NOTAPPLICABLE = "-";
        public const string ReleaseNotesFileName = "ST-F101 Release Notes.pdf";
        public const string UserManualFileName = "ST-F101 User Manual.pdf";
    }
}
