/*
 * Holds a project's key and info text as two settable string properties.
 */
using System.Xml.Serialization;

namespace PET.Model.DataStructure
{
    public class Project
    {
        public string Key { set; get; }
        public string Info { set; get; }
    }
}
