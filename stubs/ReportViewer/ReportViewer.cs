// Stand-in for the report renderer control (Microsoft.Reporting.WinForms), which can't be had here.
// It renders no report layout: it keeps the report's parameters and, on RefreshReport, lists the report's
// name and each parameter's name and value. Only the members Program calls.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly ListView _list = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public ReportViewer()
        {
            _list.Columns.Add("Name", 250);
            _list.Columns.Add("Value", 400);
            Controls.Add(_list);
        }

        public LocalReport LocalReport { get; } = new LocalReport();

        public void RefreshReport()
        {
            _list.Items.Clear();
            _list.Items.Add(new ListViewItem(new[] { "Report", LocalReport.ReportEmbeddedResource }));
            foreach (var parameter in LocalReport.Parameters)
            {
                _list.Items.Add(new ListViewItem(new[] { parameter.Name, string.Join(", ", parameter.Values) }));
            }
        }
    }

    public class LocalReport
    {
        public string ReportEmbeddedResource { get; set; }

        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        internal List<ReportParameter> Parameters { get; } = new List<ReportParameter>();

        /// <summary>Stores the parameters; one of the same name replaces the earlier one.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (var parameter in parameters)
            {
                Parameters.RemoveAll(p => p.Name == parameter.Name);
                Parameters.Add(parameter);
            }
        }
    }

    public class ReportDataSource
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Values.Add(value);
        }

        public string Name { get; set; }
        public List<string> Values { get; } = new List<string>();
    }
}
