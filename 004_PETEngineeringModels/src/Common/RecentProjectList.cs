using System;
using System.Collections.Generic;
using System.Reflection;
using Microsoft.Win32;

namespace PET.EngineeringModels.Common
{
    /// <summary>
    /// Keeps the most recent project paths for the user, with the most recent first, and leaves
    /// storage to a pluggable persister.
    /// </summary>
    public class RecentProjectList
    {
        /// <summary>
        /// RecentProjectList
        /// </summary>
        public RecentProjectList.IPersist Persister { get; set; }
                

        /// <summary>
        /// Use Windows registry as the peristing device
        /// </summary>
        public void UseRegistryPersister()
        {
            // Use registry persister, which uses the company and product names of the entry assembly
            Persister = new RegistryPersister();
        }

        /// <summary>
        /// Use Windows registry as the peristing device
        /// </summary>
        public void UseRegistryPersister(string key)
        {
            // Use the registry device - store the recentProjects inside the supplied key
            Persister = new RegistryPersister(key);
        }

        /// <summary>
        /// The maximum amount of recent projects proposed to the user, normally 5-9
        /// </summary>
        public int MaxNumberOfProjects { get; set; }


        /// <summary>
        /// Defines the max path lenght of the file-path, including the file name.
        /// Files with longer path will not be entered into the list.
        /// </summary>
        public int MaxPathLength { get; set; }


        #region Ctor
        /// <summary>
        /// Creates a new list of recent projects using the registry as peristing device.
        /// </summary>
        public RecentProjectList()
        {
            // Use registry persister, which uses the company and product names of the entry assembly
            Persister = new RegistryPersister();

            // max length of list
            MaxNumberOfProjects = 9;

            // max length of file-path
            MaxPathLength = 100;
        }
        #endregion

        #region Get / Set / Insert

        /// <summary>
        /// Return the list of the most recent projects
        /// </summary>
        public List<string> RecentProjects => Persister.RecentProjects(MaxNumberOfProjects);

        /// <summary>
        /// Removes a project from the list
        /// </summary>
        /// <param name="filepath"></param>
        ///
        public void RemoveProject(string filepath)
        {
            // Entries after the removed one move up a rank, so the list stays packed from rank 00.
            Persister.Remove(filepath, MaxNumberOfProjects);
        }

        /// <summary>
        /// Insert a new file name at the first index of the list, removes any old occurance of the filename
        /// </summary>
        /// <param name="filepath"></param>
        public void InsertProject(string filepath)
        {
            // MaxPathLength is not passed here, so longer paths are still stored.
            Persister.Insert(filepath, MaxNumberOfProjects);
        }


        /// <summary>
        /// Returns the input.tmp file for current version of PET
        /// </summary>
        /// <returns></returns>
        public string DefaultInputFile()
        {
            // Get the registry path for the current version
            var curVersion = ApplicationAttributes.Version;
            int dotIndex = curVersion.LastIndexOf('.');
            if (dotIndex < 0) return "";
            // The key path is fixed here and does not use the company or product names that the
            // registry persister reads.
            string regkey = "Software\\GALDALOR\\PET\\" + curVersion.Remove(dotIndex);

            // Open the relevant key in the registry
            using(var rk = Registry.CurrentUser.OpenSubKey(regkey))
            {
                // Read the input file path from the registry values
                if(rk != null)
                {
                    var defaultinput = (string)rk.GetValue("inputfile");
                    return defaultinput;
                }
            }

            // An empty string means no key exists for this version; a key that exists but lacks
            // the "inputfile" value returns null instead.
            return "";
        }
        #endregion
        /// <summary>
        /// An interface of all the methods a persistence class must implement
        /// </summary>
        public interface IPersist
        {
            /// <summary>
            /// Persisters receive the maximum count on every call; they hold no limit of their own.
            /// </summary>
            List<string> RecentProjects(int max);
            void Insert(string filePath, int max);
            void Remove(string filePath, int max);
        }

        /// <summary>
        /// Read once from the entry assembly. Any attribute that is missing leaves its value as an
        /// empty string and not null.
        /// </summary>
        private static class ApplicationAttributes
        {
            private static readonly AssemblyTitleAttribute _Title;
            private static readonly AssemblyCompanyAttribute _Company;
            private static readonly AssemblyCopyrightAttribute _Copyright;
            private static readonly AssemblyProductAttribute _Product;
            private static Version _Version;

            private static string Title { get; set; }
            public static string CompanyName { get; set; }
            private static string Copyright { get; set; }
            public static string ProductName { get; set; }
            public static string Version { get; set; }

            #region Constructors (1)

            /// <summary>
            /// Initializes static members of the ApplicationAttributes class.
            /// </summary>
            static ApplicationAttributes()
            {
                // Any reflection failure is swallowed, so the empty defaults set below remain in
                // place.
                try
                {
                    Title = string.Empty;
                    CompanyName = string.Empty;
                    Copyright = string.Empty;
                    ProductName = string.Empty;
                    Version = string.Empty;

                    // GetEntryAssembly returns null when managed code is hosted from unmanaged
                    // code; every value then stays empty.
                    Assembly app = Assembly.GetEntryAssembly();
                    if (app != null)
                    {
                        object[] attributes = app.GetCustomAttributes(false);
                        foreach (object attribute in attributes)
                        {
                            Type type = attribute.GetType();
                            if (type == typeof(AssemblyTitleAttribute))
                            {
                                _Title = (AssemblyTitleAttribute)attribute;
                            }
                            if (type == typeof(AssemblyCompanyAttribute))
                            {
                                _Company = (AssemblyCompanyAttribute)attribute;
                            }
                            if (type == typeof(AssemblyCopyrightAttribute))
                            {
                                _Copyright = (AssemblyCopyrightAttribute)attribute;
                            }
                            if (type == typeof(AssemblyProductAttribute))
                            {
                                _Product = (AssemblyProductAttribute)attribute;
                            }
                        }

                        // The version comes from the assembly name rather than from any version
                        // attribute.
                        _Version = app.GetName().Version;
                    }

                    if (_Title != null)
                    {
                        Title = _Title.Title;
                    }
                    if (_Company != null)
                    {
                        CompanyName = _Company.Company;
                    }
                    if (_Copyright != null)
                    {
                        Copyright = _Copyright.Copyright;
                    }
                    if (_Product != null)
                    {
                        ProductName = _Product.Product;
                    }
                    if (_Version != null)
                    {
                        Version = _Version.ToString();
                    }
                }
                catch
                {
                }
            }
            #endregion Constructors
        }

        /// <summary>
        /// Stores rank i under the value name Key(i) in a key under HKEY_CURRENT_USER. The ranks
        /// must be contiguous from 00, because reading stops at the first gap.
        /// </summary>
        private class RegistryPersister : IPersist
        {
            private string RegistryKey { get; set; }
            #region Ctor
            /// <summary>
            /// Creates a new peristing device which uses registry of the current user.
            /// </summary>
            public RegistryPersister()
            {
                // If both names are empty, this gives "Software\\\\\\RecentProjects".
                RegistryKey = @"Software\" + ApplicationAttributes.CompanyName + @"\" + ApplicationAttributes.ProductName + @"\RecentProjects";
            }

            /// <summary>
            /// Creates a new Windows registry based IPersist device.
            /// </summary>
            /// <param name="key">The key in which the values shall be stored.</param>
            public RegistryPersister(string key)
            {
                RegistryKey = key;
            }
            #endregion
            #region Methods & Functions

            /// <summary>
            /// Pads to two digits, so 3 becomes "03". Index 100 or higher gives three digits.
            /// </summary>
            private string Key(int i)
            {
                return i.ToString("00");
            }

            /// <summary>
            /// Returns a list of the most recent projects
            /// </summary>
            /// <param name="max"></param>
            /// <returns></returns>
            public List<string> RecentProjects(int max)
            {
                // Creates the key the first time it is read, so a fresh user gets an empty list
                // rather than a null key.
                var rk = Registry.CurrentUser.OpenSubKey(RegistryKey) ?? Registry.CurrentUser.CreateSubKey(RegistryKey);
                List<string> list = new List<string>(max);

                for (int i = 0; i < max; i++)
                {
                    if (rk != null)
                    {
                        var projectSettings = (string)rk.GetValue(Key(i));
                        if (string.IsNullOrEmpty(projectSettings))
                        {
                            // A missing or empty value marks the end of the list; any later ranks
                            // are never read.
                            break;
                        }
                        list.Add(projectSettings);
                    }
                }

                return list;
            }

            /// <summary>
            /// Inserts the path at rank 00 and pushes the rest down. Whatever was at rank max-1 is
            /// overwritten and lost.
            /// </summary>
            public void Insert(string path, int max)
            {
                // get the regkey, possibly create if it does not exists
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(RegistryKey);
                // The handle from CreateSubKey is not kept, because the key is reopened below with
                // write access.
                if (rk == null)
                {
                    Registry.CurrentUser.CreateSubKey(RegistryKey);
                }

                // open key for writing
                rk = Registry.CurrentUser.OpenSubKey(RegistryKey, true);

                // first remove it if it exists, then all the values will shift one rank down
                Remove(path, max);

                // iterate through all the values, inserting the value down one rank
                for (int i = max - 2; i >= 0; i--)
                {
                    // Walks from the bottom rank upward so that no entry is overwritten before it
                    // has been copied.
                    var currentKey = Key(i);
                    var nextKey = Key(i + 1);

                    if (rk != null)
                    {
                        var value = rk.GetValue(currentKey);
                        if(value != null)
                            rk.SetValue(nextKey, value);
                    }
                }

                // Ranks 00 and 01 now hold the same value, so this overwrite completes the shift.
                if (rk != null) rk.SetValue(Key(0), path);
            }

            /// <summary>
            /// Matching ignores case, and every matching rank is removed, so duplicates are cleared
            /// too.
            /// </summary>
            public void Remove(string path, int max)
            {
                var rk = Registry.CurrentUser.OpenSubKey(RegistryKey);

                if (rk == null)
                {
                    return;
                }

                for (int i = 0; i < max; i++)
                {
                    string val = (string)rk.GetValue(Key(i));
                    if (val != null && val.Equals(path, StringComparison.CurrentCultureIgnoreCase))
                    {
                        RemoveProject(i, max);
                        // the following values have moved up, so check the same rank again
                        i--;
                    }
                }
            }

            /// <summary>
            /// The key opened by Remove is read-only, so a writable handle is opened here.
            /// </summary>
            private void RemoveProject(int index, int max)
            {
                var rk = Registry.CurrentUser.OpenSubKey(RegistryKey, true);

                if (rk == null)
                {
                    return;
                }

                // first remove the project
                rk.DeleteValue(Key(index), false);

                // start with the removed rank, and move up
                for (int i = index; i < max - 1; i++)
                {
                    // name of previous values
                    string currKey = Key(i);
                    // Each step copies the next entry up and deletes its old slot, so no gap is
                    // left behind.
                    string nextKey = Key(i + 1);

                    // get the value from next
                    object val = rk.GetValue(nextKey);
                    // When the next rank is empty, the tail has already been compacted.
                    if (val == null)
                    {
                        return;
                    }

                    // write the next value to the current
                    rk.SetValue(currKey, val);

                    // delete the value which we have set to current
                    rk.DeleteValue(nextKey);
                }
            }
            #endregion
        }
    }
}
