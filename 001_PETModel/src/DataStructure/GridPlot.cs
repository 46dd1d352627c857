/*
 * Declares two plain records of string properties, Filter with a group, name and expression, and
 * GridPlot with form, column and render values, all starting null.
 */
namespace PET.Model.DataStructure {
    public class Filter {
        
        public string FilterGroup { get; set; }
        public string FilterName { get; set; }
        public string FilterExpression { get; set; }

    }

    public class GridPlot {

        public string Form { get; set; }
        public string Column { get; set; }
        public string Render { get; set; }

    }
}
