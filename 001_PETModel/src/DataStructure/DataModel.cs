/*
 * Groups lists of profiles, filters, grid plots, projects, report lists and view fields with one
 * ComboBoxSettings record, and the constructor fills every member.
 */
using System.Collections.Generic;

namespace PET.Model.DataStructure {
    public class DataModel {
        public List<Profile> Profile;
        public List<Filter> Filter;
        public List<GridPlot> GridPlot;
        public List<Project> Project;
        public List<ReportList> ReportList;
        public List<ViewFields> ViewFields;
        
        public ComboBoxSettings ComboBoxSettings;

        /// <summary>
        /// Each list starts empty rather than null, so callers can add to or enumerate a new model
        /// at once; the fields stay public and may still be replaced later.
        /// </summary>
        public DataModel() {
            Profile = new List<Profile>();
            Filter = new List<Filter>();
            GridPlot = new List<GridPlot>();
            Project = new List<Project>();
            ReportList = new List<ReportList>();
            ViewFields = new List<ViewFields>();
            ComboBoxSettings = new ComboBoxSettings();
        }
    }
}
