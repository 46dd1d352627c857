/*
 * Holds the current data model, results and profile index as static state, so every caller in the
 * process shares one copy.
 */
using PET.Model.DataStructure;
using System.Xml.Serialization;

namespace PET.Model.DataStructure {
    public static class Data {
        #region Core data structures

        /// <summary>
        /// Both properties have no initializer and stay null until some caller assigns them.
        /// </summary>
        public static DataModel StoredData { get; set; }
        public static Results ResultsData { get; set; }

        public static int ProfileIndex = 0;
        
        #endregion
    }
}
