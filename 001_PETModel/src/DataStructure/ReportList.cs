/*
 * Holds a report entry's type, name and text as settable strings.
 */
using System;

namespace PET.Model.DataStructure
{
    public class ReportList
    {
        public string Type { set; get; }
        public string Name { set; get; }
        public string Text { set; get; }
    }
}
