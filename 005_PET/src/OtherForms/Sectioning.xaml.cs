/*
 * Lets the user reshape pipe profile sections in two grids: a read-only copy of StoredData.Profile
 * and an editable working array, _editingTableDatas, which merge, split and cell edits either
 * replace or change in place. Typing a section number into the merge or split box fills in
 * proposed names, data sources and a split KP. The Merge and Split buttons then build a new
 * working array one row shorter or longer and rebind the grid to it. Start KP edits keep
 * neighbouring sections touching by moving the previous row's end with the edited start. Save
 * copies, for each working row, the stored profile named by its DataSourceSectionName, stamps the
 * row's name and KP range on the copy, and replaces StoredData.Profile with these copies in row
 * order.
 */
namespace PET.OtherForms
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using System.Windows.Threading;

    using PET.Model.DataStructure;
    using static PET.Model.DataStructure.Data;

    /// <summary>
    /// Defines the <see cref="Sectioning" />
    /// </summary>
    public partial class Sectioning : Window
    {
        /// <summary>
        /// Struct for representing the GUI table.
        /// </summary>
        private struct TableData
        {
            /// <summary>
            /// One-based position shown in the grid; merge and split rebuild the rows after the
            /// changed one with this number shifted by one.
            /// </summary>
            public int Number { get; set; }

            /// <summary>
            /// Section name; on save it becomes the PipeSectionName of the copied profile, and cell
            /// edits reject a name already used by another working row.
            /// </summary>
            public string Name { get; set; }

            /// <summary>
            /// Start KP; a cell edit must keep it above the previous row's Start and below this
            /// row's End.
            /// </summary>
            public double Start { get; set; }

            /// <summary>
            /// End KP; when a stored profile has no KPEnd it is filled in as KpStart + 10.
            /// </summary>
            public double End { get; set; }

            /// <summary>
            /// Kept equal to End minus Start by every place that sets either value; e.g. Start 10
            /// and End 25 give 15.
            /// </summary>
            public double Length { get; set; }

            /// <summary>
            /// The SectionName that should be moved to this line.
            /// </summary>
            public string DataSourceSectionName { get; set; }

            /// <summary>
            /// List of all sectionNames. This will be needed for the combobox list when selecting sections to be merged.
            /// </summary>
            public List<string> SectionNames { get; set; }
        }

        /// <summary>
        /// data table used for manipulating profile properties.
        /// </summary>
        private TableData[] _editingTableDatas;

        /// <summary>
        /// Set once by LoadTables to the number of stored sections; the merge, split and edit
        /// handlers here do not update it.
        /// </summary>
        public int NewSectionSize;

        /// <summary>
        /// Initializes a new instance of the <see cref="Sectioning"/> class.
        /// </summary>
        public Sectioning()
        {
            // Must run first so that the grids and text boxes named in LoadTables exist before
            // their ItemsSource and Text are set.
            this.InitializeComponent();
            // Fills both grids from the current StoredData.Profile when the window is created.
            this.LoadTables();
        }

        /// <summary>
        /// Method for loading and initializing tables.
        /// </summary>
        private void LoadTables()
        {
            // Updating existing section table
            var tableDatas = new TableData[StoredData.Profile.Count];
            // Allocated here with one slot per stored profile and filled by InitNewSectionTable,
            // so it has to exist before that call below.
            this._editingTableDatas = new TableData[StoredData.Profile.Count];
            // Builds the display rows for the read-only grid, one per stored profile and in the
            // same order.
            for (var i = 0; i < StoredData.Profile.Count; i++)
            {
                // A missing KPEnd is replaced by a section 10 long; e.g. KpStart 5 with no KPEnd
                // shows End 15 and Length 10.
                var kpEnd = StoredData.Profile[i].KPEnd ?? (StoredData.Profile[i].KpStart + 10);
                tableDatas[i] = new TableData
                                    {
                                        Number = i + 1,
                                        Name = StoredData.Profile[i].PipeSectionName,
                                        Start = StoredData.Profile[i].KpStart,
                                        End = kpEnd,
                                        Length = kpEnd - StoredData.Profile[i].KpStart
                                    };
            }

            // The read-only grid gets its own array, so merges, splits and edits on the working
            // array never change what it shows.
            this.ExistingSections.ItemsSource = tableDatas;

            // Updating new section table
            this.InitNewSectionTable();

            // Records the number of rows in the read-only table.
            this.NewSectionSize = tableDatas.Length;
        }

        /// <summary>
        /// The InitNewSectionTable
        /// </summary>
        private void InitNewSectionTable()
        {
            // One list of stored section names is shared by every working row as the choices for
            // its data-source combobox.
            var sectionNames = StoredData.Profile.Select(profile => profile.PipeSectionName).ToList();
            // Builds the working rows with the same values as the read-only rows, plus a data
            // source and the combobox list.
            for (var i = 0; i < StoredData.Profile.Count; i++)
            {
                // Same fallback as in LoadTables, so the working rows start with exactly the
                // values shown in the read-only grid.
                var kpEnd = StoredData.Profile[i].KPEnd ?? (StoredData.Profile[i].KpStart + 10);
                // Each row starts as its own data source, so saving without edits copies each
                // profile back under its own name, with KPEnd set to the shown End (KpStart + 10
                // where it was missing).
                this._editingTableDatas[i] = new TableData
                                                 {
                                                     Number = i + 1,
                                                     Name = StoredData.Profile[i].PipeSectionName,
                                                     Start = StoredData.Profile[i].KpStart,
                                                     End = kpEnd,
                                                     Length = kpEnd - StoredData.Profile[i].KpStart,
                                                     DataSourceSectionName = StoredData.Profile[i].PipeSectionName,
                                                     SectionNames = sectionNames
                                                 };
            }

            // Binds the editable grid to the working array; later handlers rebind it after
            // replacing or changing that array.
            this.NewSections.ItemsSource = this._editingTableDatas;
            this.UpdateNewSectionsTable();
        }

        /// <summary>
        /// The Cancel_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Closes without writing anything; only Save_Click changes StoredData.Profile.
            this.Close();
        }

        /// <summary>
        /// The SectionNumberMerge0_TextChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="TextChangedEventArgs"/></param>
        private void SectionNumberMerge0_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every keystroke, so text such as "-" or "a" makes Convert.ToInt32 throw and
            // the catch shows the generic message.
            try
            {
                // An emptied box, including the clearing done after a merge, leaves the other
                // merge fields as they are.
                if (this.SectionNumberMerge0.Text.Equals(""))
                {
                    return;
                }

                // The box holds the one-based row number, so row index is sectionNumber - 1.
                var sectionNumber = Convert.ToInt32(this.SectionNumberMerge0.Text);
                // Numbers outside 1 to the row count are ignored quietly; the last row passes here
                // even though it has no partner to merge with.
                if (sectionNumber < 1 || sectionNumber > this._editingTableDatas.Length)
                {
                    return;
                }

                // Both the shown name and the proposed merged name start as the first section's
                // name, which the user may then overwrite.
                this.SectionNameMerge0.Text = this._editingTableDatas[sectionNumber - 1].Name;
                this.NewSectionNameMerge.Text = this._editingTableDatas[sectionNumber - 1].Name;
                // The merge combobox offers the stored section names, which are the names
                // FindProfileBySectionName can find when saving.
                var sectionNames = StoredData.Profile.Select(profile => profile.PipeSectionName).ToList();
                this.ComboBoxMerge.ItemsSource = sectionNames;
                // Preselects the first section's current data source as the source for the merged
                // section.
                this.ComboBoxMerge.SelectedItem = this._editingTableDatas[sectionNumber - 1].DataSourceSectionName;

                // Cleared before the last-row check so that choosing the last section leaves no
                // partner left over from an earlier entry.
                this.SectionNumberMerge1.Text = this.SectionNameMerge1.Text = string.Empty;
                // The last row has no following row, so the partner fields stay empty for it.
                if (sectionNumber >= this._editingTableDatas.Length)
                {
                    return;
                }

                // The partner is always the next row, index sectionNumber, whose Number is
                // sectionNumber + 1; e.g. entering 2 shows row 3.
                this.SectionNumberMerge1.Text = string.Empty + this._editingTableDatas[sectionNumber].Number;
                this.SectionNameMerge1.Text = this._editingTableDatas[sectionNumber].Name;
            }
            catch
            {
                // Covers any parse or indexing error from the steps above.
                MessageBox.Show("Error found. Check input.");
            }
        }

        /// <summary>
        /// The Merge_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void Merge_Click(object sender, RoutedEventArgs e)
        {
            // All failures in this handler end in the generic message shown by the catch at its
            // end.
            try
            {
                // The result is one row shorter; with an empty working array the size would be -1,
                // which throws and goes to the catch.
                var tableDatas = new TableData[this._editingTableDatas.Length - 1];

                // Check selected
                if (string.IsNullOrEmpty(this.SectionNumberMerge0.Text))
                {
                    // Caught by the bare catch below, so the user sees the generic message rather
                    // than this text.
                    throw new ApplicationException("Select sections to be merged.");
                }

                // Non-numeric text throws here and also goes to the catch.
                var toBeMerged = Convert.ToInt32(this.SectionNumberMerge0.Text);
                // The last row has nothing after it to absorb, so toBeMerged must be below the row
                // count; e.g. with 4 rows only 1 to 3 are accepted.
                if (toBeMerged >= 1 && toBeMerged < this._editingTableDatas.Length)
                {
                    // Unlike the merge combobox, these names come from the working rows, not from
                    // StoredData.Profile.
                    var sectionNames = this._editingTableDatas.Select(tableData => tableData.Name).ToList();
                    // With 4 rows and toBeMerged = 2: i = 0 copies row 1, i = 1 builds the merged
                    // row, i = 2 is skipped, and i = 3 moves old row 4 to index 2 as Number 3.
                    for (var i = 0; i < this._editingTableDatas.Length; i++)
                    {
                        // Rows before the pair are copied unchanged; TableData is a struct, so
                        // each assignment copies the row.
                        if (i < (toBeMerged - 1))
                        {
                            tableDatas[i] = this._editingTableDatas[i];
                        }

                        // The second section of the pair is absorbed into the merged row and gets
                        // no slot of its own.
                        if (i == toBeMerged)
                        {
                            continue;
                        }

                        // The merged row takes the pair's first slot and number.
                        if (i == (toBeMerged - 1))
                        {
                            // Spans from the first section's Start to the second section's End,
                            // e.g. 0..10 and 10..25 become 0..25 with Length 25, and takes its
                            // data source from the merge combobox text.
                            tableDatas[i] = new TableData
                                                {
                                                    Number = toBeMerged,
                                                    Name = this.NewSectionNameMerge.Text,
                                                    Start = this._editingTableDatas[toBeMerged - 1].Start,
                                                    End = this._editingTableDatas[toBeMerged].End,
                                                    Length = this._editingTableDatas[toBeMerged].End
                                                             - this._editingTableDatas[toBeMerged - 1].Start,
                                                    DataSourceSectionName = this.ComboBoxMerge.Text
                                                };
                        }

                        // Rows after the pair move up one slot and one number so the numbering
                        // stays continuous.
                        if (i > toBeMerged)
                        {
                            tableDatas[i - 1] = this._editingTableDatas[i];
                            // Assigning to the array element changes the copy stored in
                            // tableDatas, because array elements of a struct type are changed in
                            // place.
                            tableDatas[i - 1].Number = this._editingTableDatas[i].Number - 1;
                        }

                        // The new array is one shorter, so the last i has no matching slot to give
                        // the name list to.
                        if (i < tableDatas.Length)
                        {
                            tableDatas[i].SectionNames = sectionNames;
                        }
                    }

                    // Setting the text to empty raises SectionNumberMerge0_TextChanged, which
                    // returns at once on empty text.
                    this.SectionNumberMerge0.Text = string.Empty;
                    this.SectionNumberMerge1.Text = string.Empty;

                    this.SectionNameMerge0.Text = string.Empty;
                    this.SectionNameMerge1.Text = string.Empty;
                    this.NewSectionNameMerge.Text = string.Empty;
                    this.ComboBoxMerge.Text = string.Empty;

                    // The grid is rebound to the new array, because it was bound to the old array
                    // object.
                    this._editingTableDatas = tableDatas;
                    this.NewSections.ItemsSource = this._editingTableDatas;
                }
                else
                {
                    // Shown for numbers below 1 or for the last row.
                    MessageBox.Show("Selected section can not be merged.");
                }
            }
            catch
            {
                // Also reached for the empty-selection exception thrown above.
                MessageBox.Show("Error found. Check input.");
            }
        }

        /// <summary>
        /// The Save_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void Save_Click(object sender, RoutedEventArgs e)
        {
            // Make pipe section updates.
            try
            {
                // Copies are gathered in a separate list before StoredData.Profile is cleared,
                // because FindProfileBySectionName reads the stored list by index.
                var profiles = new List<Profile>();
                foreach (var editingTableData in this._editingTableDatas)
                {
                    // Returns a new Profile each time, so two rows naming the same data source get
                    // separate copies; a name with no stored match gives a new Profile with only
                    // the three values set below.
                    var profile = FindProfileBySectionName(editingTableData.DataSourceSectionName);
                    // Name and KP range come from the working row; every other field comes from
                    // the data-source profile.
                    profile.PipeSectionName = editingTableData.Name;
                    profile.KpStart = editingTableData.Start;
                    profile.KPEnd = editingTableData.End;
                    profiles.Add(profile);
                }

                // Reached only when every row was copied, so a failure above leaves
                // StoredData.Profile with its old contents.
                StoredData.Profile.Clear();
                // The new list order is the working-row order, which merges and splits have
                // already renumbered.
                foreach (var profile in profiles)
                {
                    StoredData.Profile.Add(profile);
                }
            }
            catch (Exception ex)
            {
                // The exception text is appended straight after the message, without a separator.
                MessageBox.Show("Something wrong with the data saving." + ex.Message);
            }

            // Closes whether saving succeeded or not.
            this.Close();
        }

        /// <summary>
        /// The FindProfileBySectionName
        /// </summary>
        /// <param name="sectionName">The sectionName<see cref="string"/></param>
        /// <returns>The <see cref="Profile"/></returns>
        private static Profile FindProfileBySectionName(string sectionName)
        {
            // Returned as created when no stored profile carries the given name.
            var profile = new Profile();
            // Scans the stored profiles in order; the first one whose name matches is copied and
            // the loop stops.
            for (var i = 0; i < StoredData.Profile.Count; i++)
            {
                // Exact, case-sensitive comparison; a stored profile with a null PipeSectionName
                // would throw a NullReferenceException here.
                if (!StoredData.Profile[i].PipeSectionName.Equals(sectionName))
                {
                    continue;
                }

                // Every field of the matching stored row i is read by its property name through
                // ProfileDataOperations and set on the new Profile, so Save can change name and KP
                // range on the copy.
                profile.KpStart = ProfileDataOperations.GetDoubleValue("KpStart", i, 0.0);
                profile.OdIdChoice = ProfileDataOperations.GetStringValue("OdIdChoice", i, "");
                profile.Diameter = ProfileDataOperations.GetDoubleValue("Diameter", i, 0.0);
                profile.ThicknessNom = ProfileDataOperations.GetDoubleValue("ThicknessNom", i, 0.0);
                profile.ThickFabr = ProfileDataOperations.GetDoubleValue("ThickFabr", i, 0.0);
                profile.ThickFabrUnit = ProfileDataOperations.GetStringValue("ThickFabrUnit", i, "");
                profile.ThickCorr = ProfileDataOperations.GetDoubleValue("ThickCorr", i, 0.0);
                profile.Ovality = ProfileDataOperations.GetDoubleValue("Ovality", i, 0.0);
                profile.GirthWeldFact = ProfileDataOperations.GetDoubleValue("GirthWeldFact", i, 0.0);
                profile.MaterialGrade = ProfileDataOperations.GetStringValue("MaterialGrade", i, "");
                profile.SMYS = ProfileDataOperations.GetDoubleValue("SMYS", i, 0.0);
                profile.SMTS = ProfileDataOperations.GetDoubleValue("SMTS", i, 0.0);
                profile.FyTemp = ProfileDataOperations.GetDoubleValue("FyTemp", i, 0.0);
                profile.FuTemp = ProfileDataOperations.GetDoubleValue("FuTemp", i, 0.0);
                profile.Emod = ProfileDataOperations.GetDoubleValue("Emod", i, 0.0);
                profile.Poiss = ProfileDataOperations.GetDoubleValue("Poiss", i, 0.0);
                profile.SteelMassDensity = ProfileDataOperations.GetDoubleValue("SteelMassDensity", i, 0.0);
                profile.SteelTempExpansion = ProfileDataOperations.GetDoubleValue("SteelTempExpansion", i, 0.0);
                profile.AnisFact = ProfileDataOperations.GetDoubleValue("AnisFact", i, 0.0);
                profile.HardFact = ProfileDataOperations.GetDoubleValue("HardFact", i, 0.0);
                profile.FabrFact = ProfileDataOperations.GetDoubleValue("FabrFact", i, 0.0);
                profile.SupplU = ProfileDataOperations.GetStringValue("SupplU", i, "");
                profile.Luder = ProfileDataOperations.GetStringValue("Luder", i, "");
                profile.DesignRefPressure = ProfileDataOperations.GetDoubleValue("DesignRefPressure", i, 0.0);
                profile.DesignPressHeight = ProfileDataOperations.GetDoubleValue("DesignPressHeight", i, 0.0);
                profile.DesignMassDens = ProfileDataOperations.GetDoubleValue("DesignMassDens", i, 0.0);
                profile.IncDesPresRatio = ProfileDataOperations.GetDoubleValue("IncDesPresRatio", i, 0.0);
                profile.TestRefPress = ProfileDataOperations.GetDoubleValue("TestRefPress", i, 0.0);
                profile.TestPressHeight = ProfileDataOperations.GetDoubleValue("TestPressHeight", i, 0.0);
                profile.TestMassDens = ProfileDataOperations.GetDoubleValue("TestMassDens", i, 0.0);
                profile.Depth = ProfileDataOperations.GetDoubleValue("Depth", i, 0.0);
                profile.ExtMassDens = ProfileDataOperations.GetDoubleValue("ExtMassDens", i, 0.0);
                profile.Temperature = ProfileDataOperations.GetDoubleValue("Temperature", i, 0.0);
                profile.LoadEffFactor = ProfileDataOperations.GetDoubleValue("LoadEffFactor", i, 0.0);
                profile.MfEmpty = ProfileDataOperations.GetDoubleValue("MfEmpty", i, 0.0);
                profile.MeEmpty = ProfileDataOperations.GetDoubleValue("MeEmpty", i, 0.0);
                profile.MaEmpty = ProfileDataOperations.GetDoubleValue("MaEmpty", i, 0.0);
                profile.SfEmpty = ProfileDataOperations.GetDoubleValue("SfEmpty", i, 0.0);
                profile.SeEmpty = ProfileDataOperations.GetDoubleValue("SeEmpty", i, 0.0);
                profile.SaEmpty = ProfileDataOperations.GetDoubleValue("SaEmpty", i, 0.0);
                profile.EfEmpty = ProfileDataOperations.GetDoubleValue("EfEmpty", i, 0.0);
                profile.EeEmpty = ProfileDataOperations.GetDoubleValue("EeEmpty", i, 0.0);
                profile.EaEmpty = ProfileDataOperations.GetDoubleValue("EaEmpty", i, 0.0);
                profile.MfDesign = ProfileDataOperations.GetDoubleValue("MfDesign", i, 0.0);
                profile.MeDesign = ProfileDataOperations.GetDoubleValue("MeDesign", i, 0.0);
                profile.MaDesign = ProfileDataOperations.GetDoubleValue("MaDesign", i, 0.0);
                profile.SfDesign = ProfileDataOperations.GetDoubleValue("SfDesign", i, 0.0);
                profile.SeDesign = ProfileDataOperations.GetDoubleValue("SeDesign", i, 0.0);
                profile.SaDesign = ProfileDataOperations.GetDoubleValue("SaDesign", i, 0.0);
                profile.EfDesign = ProfileDataOperations.GetDoubleValue("EfDesign", i, 0.0);
                profile.EeDesign = ProfileDataOperations.GetDoubleValue("EeDesign", i, 0.0);
                profile.EaDesign = ProfileDataOperations.GetDoubleValue("EaDesign", i, 0.0);
                profile.MfTest = ProfileDataOperations.GetDoubleValue("MfTest", i, 0.0);
                profile.MeTest = ProfileDataOperations.GetDoubleValue("MeTest", i, 0.0);
                profile.MaTest = ProfileDataOperations.GetDoubleValue("MaTest", i, 0.0);
                profile.SfTest = ProfileDataOperations.GetDoubleValue("SfTest", i, 0.0);
                profile.SeTest = ProfileDataOperations.GetDoubleValue("SeTest", i, 0.0);
                profile.SaTest = ProfileDataOperations.GetDoubleValue("SaTest", i, 0.0);
                profile.EfTest = ProfileDataOperations.GetDoubleValue("EfTest", i, 0.0);
                profile.EeTest = ProfileDataOperations.GetDoubleValue("EeTest", i, 0.0);
                profile.EaTest = ProfileDataOperations.GetDoubleValue("EaTest", i, 0.0);
                profile.SCBurstDesign = ProfileDataOperations.GetStringValue("SCBurstDesign", i, "");
                // The long-valued fields are read with no third argument, unlike the double and
                // string readers.
                profile.CorrBurstDesign = ProfileDataOperations.GetLongValue("CorrBurstDesign", i);
                profile.DerateBurstDesign = ProfileDataOperations.GetLongValue("DerateBurstDesign", i);
                profile.SCBurstTest = ProfileDataOperations.GetStringValue("SCBurstTest", i, "");
                profile.CorrBurstTest = ProfileDataOperations.GetLongValue("CorrBurstTest", i);
                profile.DerateBurstTest = ProfileDataOperations.GetLongValue("DerateBurstTest", i);
                profile.SCCollapseEmpty = ProfileDataOperations.GetStringValue("SCCollapseEmpty", i, "");
                profile.CorrCollapseEmpty = ProfileDataOperations.GetLongValue("CorrCollapseEmpty", i);
                profile.DerateCollapseEmpty = ProfileDataOperations.GetLongValue("DerateCollapseEmpty", i);
                profile.SCPropBuEmpty = ProfileDataOperations.GetStringValue("SCPropBuEmpty", i, "");
                profile.CorrPropBuEmpty = ProfileDataOperations.GetLongValue("CorrPropBuEmpty", i);
                profile.DeratePropBuEmpty = ProfileDataOperations.GetLongValue("DeratePropBuEmpty", i);
                profile.CondLComb = ProfileDataOperations.GetStringValue("CondLComb", i, "");
                profile.SCLCombEmpty = ProfileDataOperations.GetStringValue("SCLCombEmpty", i, "");
                profile.CorrLCombEmpty = ProfileDataOperations.GetLongValue("CorrLCombEmpty", i);
                profile.DerateLCombEmpty = ProfileDataOperations.GetLongValue("DerateLCombEmpty", i);
                profile.SCLCombDesign = ProfileDataOperations.GetStringValue("SCLCombDesign", i, "");
                profile.CorrLCombDesign = ProfileDataOperations.GetLongValue("CorrLCombDesign", i);
                profile.DerateLCombDesign = ProfileDataOperations.GetLongValue("DerateLCombDesign", i);
                profile.SCLCombTest = ProfileDataOperations.GetStringValue("SCLCombTest", i, "");
                profile.CorrLCombTest = ProfileDataOperations.GetLongValue("CorrLCombTest", i);
                profile.DerateLCombTest = ProfileDataOperations.GetLongValue("DerateLCombTest", i);
                profile.ThickIntCoat = ProfileDataOperations.GetDoubleValue("ThickIntCoat", i, 0.0);
                profile.DensIntCoat = ProfileDataOperations.GetDoubleValue("DensIntCoat", i, 0.0);
                profile.Thick1ExtCoat = ProfileDataOperations.GetDoubleValue("Thick1ExtCoat", i, 0.0);
                profile.Dens1ExtCoat = ProfileDataOperations.GetDoubleValue("Dens1ExtCoat", i, 0.0);
                profile.Thick2ExtCoat = ProfileDataOperations.GetDoubleValue("Thick2ExtCoat", i, 0.0);
                profile.Dens2ExtCoat = ProfileDataOperations.GetDoubleValue("Dens2ExtCoat", i, 0.0);
                profile.Thick3ExtCoat = ProfileDataOperations.GetDoubleValue("Thick3ExtCoat", i, 0.0);
                profile.Dens3ExtCoat = ProfileDataOperations.GetDoubleValue("Dens3ExtCoat", i, 0.0);
                profile.Thick4ExtCoat = ProfileDataOperations.GetDoubleValue("Thick4ExtCoat", i, 0.0);
                profile.Dens4ExtCoat = ProfileDataOperations.GetDoubleValue("Dens4ExtCoat", i, 0.0);
                profile.Thick5ExtCoat = ProfileDataOperations.GetDoubleValue("Thick5ExtCoat", i, 0.0);
                profile.Dens5ExtCoat = ProfileDataOperations.GetDoubleValue("Dens5ExtCoat", i, 0.0);
                profile.ThickConcrete = ProfileDataOperations.GetDoubleValue("ThickConcrete", i, 0.0);
                profile.DensConcrete = ProfileDataOperations.GetDoubleValue("DensConcrete", i, 0.0);
                profile.WaterAbsPercent = ProfileDataOperations.GetStringValue("WaterAbsPercent", i, "");
                profile.AddWeightDry = ProfileDataOperations.GetDoubleValue("AddWeightDry", i, 0.0);
                profile.AddWeightSubm = ProfileDataOperations.GetDoubleValue("AddWeightSubm", i, 0.0);
                profile.DensFieldCoat = ProfileDataOperations.GetDoubleValue("DensFieldCoat", i, 0.0);
                profile.LengthJoint = ProfileDataOperations.GetDoubleValue("LengthJoint", i, 0.0);
                profile.LengthCutback = ProfileDataOperations.GetDoubleValue("LengthCutback", i, 0.0);
                profile.SoilWeight0 = ProfileDataOperations.GetDoubleValue("SoilWeight0", i, 0.0);
                profile.CoverHeight0 = ProfileDataOperations.GetDoubleValue("CoverHeight0", i, 0.0);
                profile.UpliftCoeffF0 = ProfileDataOperations.GetDoubleValue("UpliftCoeffF0", i, 0.0);
                profile.UpliftCoeffB0 = ProfileDataOperations.GetDoubleValue("UpliftCoeffB0", i, 0.0);
                profile.Imperfection = ProfileDataOperations.GetDoubleValue("Imperfection", i, 0.0);
                profile.UpheavalTargetURatio = ProfileDataOperations.GetDoubleValue("UpheavalTargetURatio", i, 0.0);
                profile.LayTension = ProfileDataOperations.GetDoubleValue("LayTension", i, 0.0);
                profile.ReelDiameter = ProfileDataOperations.GetDoubleValue("ReelDiameter", i, 0.0);
                profile.ReelWidth = ProfileDataOperations.GetDoubleValue("ReelWidth", i, 0.0);
                profile.HubSize = ProfileDataOperations.GetDoubleValue("HubSize", i, 0.0);
                profile.AlignerDiameter = ProfileDataOperations.GetDoubleValue("AlignerDiameter", i, 0.0);
                profile.MinDiameterBetween = ProfileDataOperations.GetDoubleValue("MinDiameterBetween", i, 0.0);
                profile.GrainSize = ProfileDataOperations.GetDoubleValue("GrainSize", i, 0.0);
                profile.LateralCoeffFriction = ProfileDataOperations.GetDoubleValue("LateralCoeffFriction", i, 0.0);
                profile.AxialCoeffFriction = ProfileDataOperations.GetDoubleValue("AxialCoeffFriction", i, 0.0);
                profile.DragCoeff = ProfileDataOperations.GetDoubleValue("DragCoeff", i, 0.0);
                profile.LiftCoeff = ProfileDataOperations.GetDoubleValue("LiftCoeff", i, 0.0);
                profile.InertiaCoeff = ProfileDataOperations.GetDoubleValue("InertiaCoeff", i, 0.0);
                profile.CurrRefHeight = ProfileDataOperations.GetDoubleValue("CurrRefHeight", i, 0.0);
                profile.CurrVel001yr = ProfileDataOperations.GetDoubleValue("CurrVel001yr", i, 0.0);
                profile.CurrVel010yr = ProfileDataOperations.GetDoubleValue("CurrVel010yr", i, 0.0);
                profile.CurrVel100yr = ProfileDataOperations.GetDoubleValue("CurrVel100yr", i, 0.0);
                profile.WaveHeight001yr = ProfileDataOperations.GetDoubleValue("WaveHeight001yr", i, 0.0);
                profile.WaveHeight010yr = ProfileDataOperations.GetDoubleValue("WaveHeight010yr", i, 0.0);
                profile.WaveHeight100yr = ProfileDataOperations.GetDoubleValue("WaveHeight100yr", i, 0.0);
                profile.WavePeriod001yr = ProfileDataOperations.GetDoubleValue("WavePeriod001yr", i, 0.0);
                profile.WavePeriod010yr = ProfileDataOperations.GetDoubleValue("WavePeriod010yr", i, 0.0);
                profile.WavePeriod100yr = ProfileDataOperations.GetDoubleValue("WavePeriod100yr", i, 0.0);
                profile.PeakParam001yr = ProfileDataOperations.GetDoubleValue("PeakParam001yr", i, 0.0);
                profile.PeakParam010yr = ProfileDataOperations.GetDoubleValue("PeakParam010yr", i, 0.0);
                profile.PeakParam100yr = ProfileDataOperations.GetDoubleValue("PeakParam100yr", i, 0.0);
                profile.StabilityLoadComb = ProfileDataOperations.GetStringValue("StabilityLoadComb", i, "");
                profile.StabilityTargetURatio = ProfileDataOperations.GetDoubleValue("StabilityTargetURatio", i, 0.0);
                profile.StabilityContentDensity = ProfileDataOperations.GetDoubleValue("StabilityContentDensity", i, 0.0);
                profile.t_storm = ProfileDataOperations.GetDoubleValue("t_storm", i, 0.0);
                profile.BottomRoughness = ProfileDataOperations.GetDoubleValue("BottomRoughness", i, 0.0);
                profile.SubmergedUnitSoilWeight = ProfileDataOperations.GetDoubleValue("SubmergedUnitSoilWeight", i, 0.0);
                profile.DryUnitSoilWeight = ProfileDataOperations.GetDoubleValue("DryUnitSoilWeight", i, 0.0);
                profile.gamma = ProfileDataOperations.GetDoubleValue("gamma", i, 0.0);
                profile.BoundaryLayer = ProfileDataOperations.GetStringValue("BoundaryLayer", i, "");
                profile.JLayTension = ProfileDataOperations.GetDoubleValue("JLayTension", i, 0.0);
                profile.JLayAngle = ProfileDataOperations.GetDoubleValue("JLayAngle", i, 0.0);
                profile.CurrAngle001yr = ProfileDataOperations.GetDoubleValue("CurrAngle001yr", i, 0.0);
                profile.CurrAngle010yr = ProfileDataOperations.GetDoubleValue("CurrAngle010yr", i, 0.0);
                profile.CurrAngle100yr = ProfileDataOperations.GetDoubleValue("CurrAngle100yr", i, 0.0);
                profile.WaveAngle001yr = ProfileDataOperations.GetDoubleValue("WaveAngle001yr", i, 0.0);
                profile.WaveAngle010yr = ProfileDataOperations.GetDoubleValue("WaveAngle010yr", i, 0.0);
                profile.WaveAngle100yr = ProfileDataOperations.GetDoubleValue("WaveAngle100yr", i, 0.0);
                profile.SoilWeight1 = ProfileDataOperations.GetDoubleValue("SoilWeight1", i, 0.0);
                profile.CoverHeight1 = ProfileDataOperations.GetDoubleValue("CoverHeight1", i, 0.0);
                profile.UpliftCoeffF1 = ProfileDataOperations.GetDoubleValue("UpliftCoeffF1", i, 0.0);
                profile.UpliftCoeffB1 = ProfileDataOperations.GetDoubleValue("UpliftCoeffB1", i, 0.0);
                profile.StabilityLoadComb0 = ProfileDataOperations.GetStringValue("StabilityLoadComb0", i, "");
                profile.StabilityLoadComb1 = ProfileDataOperations.GetStringValue("StabilityLoadComb1", i, "");
                profile.ReelingContentDensity = ProfileDataOperations.GetDoubleValue("ReelingContentDensity", i, 0.0);
                profile.ReelingVesselCapacity = ProfileDataOperations.GetDoubleValue("ReelingVesselCapacity", i, 0.0);
                profile.FreeSpanGapHeight = ProfileDataOperations.GetDoubleValue("FreeSpanGapHeight", i, 0.0);
                profile.FreeSpanTrenchDepth = ProfileDataOperations.GetDoubleValue("FreeSpanTrenchDepth", i, 0.0);
                profile.SLayAngle = ProfileDataOperations.GetDoubleValue("SLayAngle", i, 0.0);
                profile.StingerRadius = ProfileDataOperations.GetDoubleValue("StingerRadius", i, 0.0);
                profile.SlightInclination = ProfileDataOperations.GetDoubleValue("SlightInclination", i, 0.0);
                profile.URatio1 = ProfileDataOperations.GetDoubleValue("URatio1", i, 0.0);
                profile.URatio2 = ProfileDataOperations.GetDoubleValue("URatio2", i, 0.0);
                profile.URatio3 = ProfileDataOperations.GetDoubleValue("URatio3", i, 0.0);
                profile.URatio4 = ProfileDataOperations.GetDoubleValue("URatio4", i, 0.0);
                profile.URatio5 = ProfileDataOperations.GetDoubleValue("URatio5", i, 0.0);
                profile.URatio6 = ProfileDataOperations.GetDoubleValue("URatio6", i, 0.0);
                profile.URatio7 = ProfileDataOperations.GetDoubleValue("URatio7", i, 0.0);
                profile.URatio8 = ProfileDataOperations.GetDoubleValue("URatio8", i, 0.0);
                profile.TReq1 = ProfileDataOperations.GetDoubleValue("TReq1", i, 0.0);
                profile.TReq2 = ProfileDataOperations.GetDoubleValue("TReq2", i, 0.0);
                profile.TReq3 = ProfileDataOperations.GetDoubleValue("TReq3", i, 0.0);
                profile.TReq4 = ProfileDataOperations.GetDoubleValue("TReq4", i, 0.0);
                profile.TReq5 = ProfileDataOperations.GetDoubleValue("TReq5", i, 0.0);
                profile.TReq6 = ProfileDataOperations.GetDoubleValue("TReq6", i, 0.0);
                profile.TReq7 = ProfileDataOperations.GetDoubleValue("TReq7", i, 0.0);
                profile.TReq8 = ProfileDataOperations.GetDoubleValue("TReq8", i, 0.0);
                profile.HorisontalCoeffFriction = ProfileDataOperations.GetDoubleValue("HorisontalCoeffFriction", i, 0.0);
                profile.StabilityTargetURatioLat2 = ProfileDataOperations.GetDoubleValue("StabilityTargetURatioLat2", i, 0.0);
                profile.StabilityTargetURatioVert = ProfileDataOperations.GetDoubleValue("StabilityTargetURatioVert", i, 0.0);
                profile.JLayTensionerHeight = ProfileDataOperations.GetDoubleValue("JLayTensionerHeight", i, 0.0);
                profile.SLaySlightInclination = ProfileDataOperations.GetDoubleValue("SLaySlightInclination", i, 0.0);
                profile.SLayStingerHeight = ProfileDataOperations.GetDoubleValue("SLayStingerHeight", i, 0.0);
                profile.AxialResistanceType = ProfileDataOperations.GetStringValue("AxialResistanceType", i, "");
                profile.SpreadingExponent001yr = ProfileDataOperations.GetDoubleValue("SpreadingExponent001yr", i, 0.0);
                profile.SpreadingExponent010yr = ProfileDataOperations.GetDoubleValue("SpreadingExponent010yr", i, 0.0);
                profile.SpreadingExponent100yr = ProfileDataOperations.GetDoubleValue("SpreadingExponent100yr", i, 0.0);
                profile.SoilType = ProfileDataOperations.GetStringValue("SoilType", i, "");
                profile.ClayShearStrength = ProfileDataOperations.GetDoubleValue("ClayShearStrength", i, 0.0);
                // PipeSectionName, KpStart and KPEnd are copied too, but Save_Click overwrites all
                // three from the working row.
                profile.PipeSectionName = ProfileDataOperations.GetStringValue("PipeSectionName", i, "");
                profile.KPEnd = ProfileDataOperations.GetDoubleValue("KPEnd", i, 0.0);
                profile.UpheavalTargetURatio2 = ProfileDataOperations.GetDoubleValue("UpheavalTargetURatio2", i, 0.0);
                profile.TemporaryMassDens = ProfileDataOperations.GetDoubleValue("TemporaryMassDens", i, 0.0);
                profile.Backfill = ProfileDataOperations.GetStringValue("Backfill", i, "");
                profile.Cover = ProfileDataOperations.GetStringValue("Cover", i, "");
                profile.AnodeMaterial = ProfileDataOperations.GetStringValue("AnodeMaterial", i, "");
                profile.AnodeLength = ProfileDataOperations.GetDoubleValue("AnodeLength", i, 0.0);
                profile.AnodeThickness = ProfileDataOperations.GetDoubleValue("AnodeThickness", i, 0.0);
                profile.AnodeInnerDiameter = ProfileDataOperations.GetDoubleValue("AnodeInnerDiameter", i, 0.0);
                profile.AnodeAirgap = ProfileDataOperations.GetDoubleValue("AnodeAirgap", i, 0.0);
                profile.DesignLife = ProfileDataOperations.GetDoubleValue("DesignLife", i, 0.0);
                profile.CoatingBreakDown_LP_a = ProfileDataOperations.GetDoubleValue("CoatingBreakDown_LP_a", i, 0.0);
                profile.CoatingBreakDown_LP_b = ProfileDataOperations.GetDoubleValue("CoatingBreakDown_LP_b", i, 0.0);
                profile.CoatingBreakDown_FJ_a = ProfileDataOperations.GetDoubleValue("CoatingBreakDown_FJ_a", i, 0.0);
                profile.CoatingBreakDown_FJ_b = ProfileDataOperations.GetDoubleValue("CoatingBreakDown_FJ_b", i, 0.0);
                profile.Buried = ProfileDataOperations.GetStringValue("Buried", i, "");
                profile.ContentTemperature = ProfileDataOperations.GetDoubleValue("ContentTemperature", i, 0.0);
                profile.AnodeTemperature = ProfileDataOperations.GetDoubleValue("AnodeTemperature", i, 0.0);
                profile.ElectroChemicalCapacity = ProfileDataOperations.GetDoubleValue("ElectroChemicalCapacity", i, 0.0);
                profile.BALength1 = ProfileDataOperations.GetDoubleValue("BALength1", i, 0.0);
                profile.BASMYS1 = ProfileDataOperations.GetDoubleValue("BASMYS1", i, 0.0);
                profile.BALength2 = ProfileDataOperations.GetDoubleValue("BALength2", i, 0.0);
                profile.BASMYS2 = ProfileDataOperations.GetDoubleValue("BASMYS2", i, 0.0);
                profile.BALength3 = ProfileDataOperations.GetDoubleValue("BALength3", i, 0.0);
                profile.BASMYS3 = ProfileDataOperations.GetDoubleValue("BASMYS3", i, 0.0);
                profile.Notes = ProfileDataOperations.GetStringValue("Notes", i, "");
                profile.NotesMemo = ProfileDataOperations.GetStringValue("NotesMemo", i, "");
                // Only the first match is copied; later profiles with the same name are never
                // read.
                break;
            }

            // Either the filled copy or, if nothing matched, the empty Profile created at the top.
            return profile;
        }

        /// <summary>
        /// The SectionNumberSplit_TextChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="TextChangedEventArgs"/></param>
        private void SectionNumberSplit_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Like the merge box, this runs on every keystroke and sends parse errors to the
            // generic message.
            try
            {
                // An emptied box, including the clearing done after a split, changes nothing.
                if (this.SectionNumberSplit.Text.Equals(""))
                {
                    return;
                }

                // The split comboboxes get the stored names before the range check, so they are
                // filled even when the number is out of range.
                var sectionNames = StoredData.Profile.Select(profile => profile.PipeSectionName).ToList();
                this.ComboBoxSplit1.ItemsSource = sectionNames;
                this.ComboBoxSplit2.ItemsSource = sectionNames;

                var sectionNumber = Convert.ToInt32(this.SectionNumberSplit.Text);
                // Accepts 1 to the row count; the last row is allowed here because a split needs
                // no following row.
                if (sectionNumber < 1 || sectionNumber >= this._editingTableDatas.Length + 1)
                {
                    return;
                }

                // The first half keeps the original name in the proposal.
                this.SectionNameSplit.Text = this._editingTableDatas[sectionNumber - 1].Name;
                this.NewSectionNameSplit1.Text = this._editingTableDatas[sectionNumber - 1].Name;
                this.ComboBoxSplit1.SelectedItem = this._editingTableDatas[sectionNumber - 1].DataSourceSectionName;

                double splitKp;
                // The last row has no next row, so the proposed split point is the middle of its
                // own range; e.g. 40..60 gives 50.
                if (sectionNumber == this._editingTableDatas.Length)
                {
                    splitKp = this._editingTableDatas[sectionNumber - 1].Start
                              + ((this._editingTableDatas[sectionNumber - 1].End
                                  - this._editingTableDatas[sectionNumber - 1].Start) / 2);
                }
                else
                {
                    // Other rows use the middle between their Start and the next row's Start; e.g.
                    // Start 10 with the next Start at 30 gives 20.
                    splitKp = this._editingTableDatas[sectionNumber - 1].Start
                              + ((this._editingTableDatas[sectionNumber].Start
                                  - this._editingTableDatas[sectionNumber - 1].Start) / 2);
                }

                // The proposed KP is shown as editable text; Split_Click reads it back from this
                // box.
                this.NewSplitKp.Text = string.Empty + splitKp;
                // The second half is proposed with the original name plus the suffix " -- B".
                this.NewSectionNameSplit2.Text = this._editingTableDatas[sectionNumber - 1].Name + " -- B";
                // Both halves default to the original row's data source, so both would copy the
                // same stored profile on save.
                this.ComboBoxSplit2.SelectedItem = this._editingTableDatas[sectionNumber - 1].DataSourceSectionName;
            }
            catch
            {
                // Covers parse errors and out-of-range indexing from the steps above.
                MessageBox.Show("Error found. Check input.");
            }
        }

        /// <summary>
        /// The Split_Click
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="RoutedEventArgs"/></param>
        private void Split_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Uniqueness is checked against the stored names only, not against names given to
                // working rows by earlier edits.
                var sectionNames = StoredData.Profile.Select(profile => profile.PipeSectionName).ToList();
                // The second half needs a name that no stored profile already uses.
                if (sectionNames.Contains(this.NewSectionNameSplit2.Text))
                {
                    MessageBox.Show("Giva a new unique section name.");
                    return;
                }

                // The result is one row longer than the working array.
                var tableDatas = new TableData[this._editingTableDatas.Length + 1];

                // Check selected
                if (string.IsNullOrEmpty(this.SectionNumberSplit.Text))
                {
                    // Nothing has changed at this point, so returning leaves the table as it was.
                    MessageBox.Show("Select section to be split.");
                    return;
                }

                // Non-numeric text throws here and goes to the generic message in the catch.
                var toBeSplit = Convert.ToInt32(this.SectionNumberSplit.Text);
                // The section number must be 1 to row count, and the split KP must lie strictly
                // inside the selected section.
                if (toBeSplit >= 1 && toBeSplit <= this._editingTableDatas.Length
                    && Convert.ToDouble(this.NewSplitKp.Text) > this._editingTableDatas[toBeSplit - 1].Start
                    && Convert.ToDouble(this.NewSplitKp.Text) < this._editingTableDatas[toBeSplit - 1].End)
                {
                    // With 3 rows, splitting row 2 (10..20) at 15: i = 0 copies row 1, i = 1
                    // writes 10..15 as Number 2 and 15..20 as Number 3, and i = 2 moves old row 3
                    // to index 3 as Number 4.
                    for (var i = 0; i < this._editingTableDatas.Length; i++)
                    {
                        // Rows before the split are copied unchanged and given the stored name
                        // list for their combobox.
                        if (i < toBeSplit - 1)
                        {
                            tableDatas[i] = this._editingTableDatas[i];
                            tableDatas[i].SectionNames = sectionNames;
                        }
                        else if (i == toBeSplit - 1)
                        {
                            // The first half keeps the row's current Name and Start, ends at the
                            // split KP and takes its data source from the first split combobox.
                            tableDatas[i] = new TableData
                                                {
                                                    Number = toBeSplit,
                                                    Name = this._editingTableDatas[toBeSplit - 1].Name,
                                                    Start = this._editingTableDatas[toBeSplit - 1].Start,
                                                    End = Convert.ToDouble(this.NewSplitKp.Text),
                                                    Length = Convert.ToDouble(this.NewSplitKp.Text)
                                                             - this._editingTableDatas[toBeSplit - 1].Start,
                                                    DataSourceSectionName = this.ComboBoxSplit1.Text,
                                                    SectionNames = sectionNames
                                                };
                            // The second half fills the extra slot, starting at the split KP and
                            // ending at the original End, with its own name and data source.
                            tableDatas[i + 1] = new TableData
                                                    {
                                                        Number = toBeSplit + 1,
                                                        Name = this.NewSectionNameSplit2.Text,
                                                        Start = Convert.ToDouble(this.NewSplitKp.Text),
                                                        End = this._editingTableDatas[toBeSplit - 1].End,
                                                        Length = this._editingTableDatas[toBeSplit - 1].End
                                                                 - Convert.ToDouble(this.NewSplitKp.Text),
                                                        DataSourceSectionName = this.ComboBoxSplit2.Text,
                                                        SectionNames = sectionNames
                                                    };
                        }
                        else if (i >= toBeSplit)
                        {
                            // Rows after the split move down one slot and one number.
                            tableDatas[i + 1] = this._editingTableDatas[i];
                            tableDatas[i + 1].Number = this._editingTableDatas[i].Number + 1;
                            tableDatas[i + 1].SectionNames = sectionNames;
                        }
                    }

                    // Clearing the number box raises SectionNumberSplit_TextChanged, which returns
                    // at once on empty text.
                    this.SectionNumberSplit.Text = string.Empty;

                    this.SectionNameSplit.Text = string.Empty;
                    this.NewSectionNameSplit1.Text = string.Empty;
                    this.ComboBoxSplit1.Text = string.Empty;
                    this.ComboBoxSplit2.Text = string.Empty;
                    this.NewSplitKp.Text = string.Empty;
                    this.NewSectionNameSplit2.Text = string.Empty;

                    // The grid is rebound to the new, longer array.
                    this._editingTableDatas = tableDatas;
                    this.NewSections.ItemsSource = this._editingTableDatas;
                }
                else
                {
                    // Shown for numbers outside 1 to the row count, or a split KP not strictly
                    // between the row's Start and End.
                    MessageBox.Show("Selected section can not be split.");
                }
            }
            catch
            {
                // Catches parse errors in the number or the split KP.
                MessageBox.Show("Error found. Check input.");
            }
        }

        /// <summary>
        /// The UpdateNewSectionsTable
        /// </summary>
        private void UpdateNewSectionsTable()
        {
        }

        /// <summary>
        /// The NewSections_CellEditEnding
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="DataGridCellEditEndingEventArgs"/></param>
        private void NewSections_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            // The edited column and row are used to find which field and which working row the
            // edit applies to.
            var column = e.Column;
            var row = e.Row;

            // Get the row index that contains the cell
            var rowIndex = ((DataGrid)sender).ItemContainerGenerator.IndexFromContainer(row);
            // DisplayIndex is the column's on-screen position: 1 is Name, 2 is Start, 3 is End and
            // 5 is the data source, so reordering columns in the view would change which branch
            // runs.
            var columIndex = column.DisplayIndex;

            // Any exception in the edit handling, such as a failed cast of the editing element, is
            // ignored without a message.
            try
            {
                // Name column: the new name must differ from the Name of every other working row.
                if (columIndex == 1)
                {
                    // The row's own current name is skipped, so re-entering the same name is
                    // accepted.
                    if (this._editingTableDatas.Where((t, i) => rowIndex != i)
                        .Any(t => t.Name.Equals(((TextBox)e.EditingElement).Text)))
                    {
                        // Putting the old name back into the editor undoes the typed value.
                        MessageBox.Show("Give a unique section name.");
                        ((TextBox)e.EditingElement).Text = this._editingTableDatas[rowIndex].Name;
                        return;
                    }

                    // Indexing the array changes the stored struct itself; a copy held in a local
                    // variable would not reach the array.
                    this._editingTableDatas[rowIndex].Name = ((TextBox)e.EditingElement).Text;
                }

                // Start column: the edit also moves the previous row's End so that neighbouring
                // sections stay touching.
                if (columIndex == 2)
                {
                    double newStartValue;
                    // Text that does not parse as a double is ignored and leaves the working row
                    // unchanged.
                    if (!double.TryParse(((TextBox)e.EditingElement).Text, out newStartValue))
                    {
                        return;
                    }

                    // The new start must stay above the previous row's Start, so the previous
                    // section keeps a positive length.
                    if ((rowIndex > 0) && (newStartValue <= this._editingTableDatas[rowIndex - 1].Start))
                    {
                        MessageBox.Show(
                            "The given value is less than or equal to the start value for the previous section, please update this first.");
                        ((TextBox)e.EditingElement).Text = string.Empty + this._editingTableDatas[rowIndex].Start;
                        return;
                    }

                    // The new start must stay below this row's own End.
                    if (newStartValue >= this._editingTableDatas[rowIndex].End)
                    {
                        MessageBox.Show(
                            "The given value is greater than or equal to the start value for the next section, please update this first.");
                        ((TextBox)e.EditingElement).Text = string.Empty + this._editingTableDatas[rowIndex].Start;
                        return;
                    }

                    // E.g. rows 0..10 and 10..20 with row 2's start set to 12 become 0..12 (Length
                    // 12) and 12..20 (Length 8).
                    if (rowIndex > 0)
                    {
                        this._editingTableDatas[rowIndex - 1].End = newStartValue;
                        this._editingTableDatas[rowIndex - 1].Length =
                            newStartValue - this._editingTableDatas[rowIndex - 1].Start;
                    }

                    // The first row has no previous row, so only its own Start and Length change.
                    this._editingTableDatas[rowIndex].Start = newStartValue;
                    this._editingTableDatas[rowIndex].Length =
                        this._editingTableDatas[rowIndex].End - newStartValue;
                }

                // End column: only this row changes; AlterRow enables this cell on the last row
                // only, where no next row depends on it.
                if (columIndex == 3)
                {
                    double newEndValue;
                    if (!double.TryParse(((TextBox)e.EditingElement).Text, out newEndValue))
                    {
                        return;
                    }

                    // The end must be strictly greater than the row's Start, so lengths stay
                    // positive.
                    if (newEndValue <= this._editingTableDatas[rowIndex].Start)
                    {
                        MessageBox.Show("KP end cannot be smaller than KP Start for the same section.");
                        ((TextBox)e.EditingElement).Text = string.Empty + this._editingTableDatas[rowIndex].End;
                        return;
                    }

                    // The next row's Start is not changed here.
                    this._editingTableDatas[rowIndex].End = newEndValue;
                    this._editingTableDatas[rowIndex].Length =
                        newEndValue - this._editingTableDatas[rowIndex].Start;
                }

                // Data-source column: the name is stored as typed, and the early return skips the
                // rebind below.
                if (columIndex == 5)
                {
                    this._editingTableDatas[rowIndex].DataSourceSectionName = ((TextBox)e.EditingElement).Text;
                    return;
                }

                // Trigger an table update
                this.NewSections.ItemsSource = null;
                // Rows are structs with no change notification, so the grid is detached and
                // reattached to redraw the recalculated Start, End and Length values.
                this.NewSections.ItemsSource = this._editingTableDatas;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The LoadingRow
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="DataGridRowEventArgs"/></param>
        private void NewSections_LoadingRow(object sender, DataGridRowEventArgs e)
        {
            // AlterRow is queued at Render priority rather than called now, so that the row's
            // cells have been generated by the time GetCell looks for them.
            this.Dispatcher.BeginInvoke(DispatcherPriority.Render, new Action(() => { AlterRow(e); }));
        }

        /// <summary>
        /// Method for Editing rows. Only the kp end value of the last section can be edited directly. By
        /// editing any of the other kp end values will force the next sections kp start value to be updated.
        /// </summary>
        /// <param name="e">The e<see cref="DataGridRowEventArgs"/></param>
        private void AlterRow(DataGridRowEventArgs e)
        {
            // Column 3 is the End column in the cell generator's order.
            var cell = GetCell(this.NewSections, e.Row, 3);
            // Rows whose cells cannot be found are left with their default look.
            if (cell == null)
            {
                return;
            }

            var index = e.Row.GetIndex();
            // Only the last section's End can be typed directly; the others follow from the next
            // section's Start.
            if (index == (this._editingTableDatas.Length - 1))
            {
                // Yellow marks the one editable End cell.
                cell.Background = Brushes.Yellow;
                cell.IsEnabled = true;
            }
            else
            {
                // Reset explicitly, since rows can be reused when the grid is rebound after
                // merges, splits and edits.
                cell.Background = Brushes.White;
                cell.IsEnabled = false;
            }
        }

        /// <summary>
        /// The GetRow
        /// </summary>
        /// <param name="grid">The grid<see cref="DataGrid"/></param>
        /// <param name="index">The index<see cref="int"/></param>
        /// <returns>The <see cref="DataGridRow"/></returns>
        public static DataGridRow GetRow(DataGrid grid, int index)
        {
            // Returns the row container for the item at index, or null if it is not generated.
            var row = grid.ItemContainerGenerator.ContainerFromIndex(index) as DataGridRow;
            if (row == null)
            {
                // A virtualized row has no container until it is scrolled into view, so the lookup
                // is tried once more after scrolling.
                grid.ScrollIntoView(grid.Items[index]);
                row = (DataGridRow)grid.ItemContainerGenerator.ContainerFromIndex(index);
            }

            return row;
        }

        /// <summary>
        /// The GetVisualChild
        /// </summary>
        /// <param name="parent">The parent<see cref="Visual"/></param>
        /// <typeparam name="T"></typeparam>
        /// <returns>The <see cref="T"/></returns>
        public static T GetVisualChild<T>(Visual parent) where T : Visual
        {
            // Stays null when no descendant of type T exists.
            var visualChild = default(T);
            // Searches depth first: each child is checked, then its subtree, before moving to the
            // next sibling.
            var numVisuals = VisualTreeHelper.GetChildrenCount(parent);
            for (var i = 0; i < numVisuals; i++)
            {
                var child = (Visual)VisualTreeHelper.GetChild(parent, i);
                // The first match found in this order is returned and the search stops.
                visualChild = child as T ?? GetVisualChild<T>(child);
                if (visualChild != null)
                {
                    break;
                }
            }

            return visualChild;
        }

        /// <summary>
        /// The GetCell
        /// </summary>
        /// <param name="host">The host<see cref="DataGrid"/></param>
        /// <param name="row">The row<see cref="DataGridRow"/></param>
        /// <param name="columnIndex">The columnIndex<see cref="int"/></param>
        /// <returns>The <see cref="DataGridCell"/></returns>
        public static DataGridCell GetCell(DataGrid host, DataGridRow row, int columnIndex)
        {
            // A row without a container has no cells to return.
            if (row == null)
            {
                return null;
            }

            // The cells live inside the row's DataGridCellsPresenter, found by searching its
            // visual tree.
            var presenter = GetVisualChild<DataGridCellsPresenter>(row);
            // The presenter is missing until the row's template has been applied.
            if (presenter == null)
            {
                return null;
            }

            // try to get the cell but it may possibly be virtualized
            var cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);
            // A virtualized cell has no container yet, so the column is scrolled into view and the
            // lookup is tried once more.
            if (cell == null)
            {
                // now try to bring into view and retreive the cell
                host.ScrollIntoView(row, host.Columns[columnIndex]);
                // May still be null, and callers such as AlterRow check for that.
                cell = (DataGridCell)presenter.ItemContainerGenerator.ContainerFromIndex(columnIndex);
            }

            return cell;
        }

        /// <summary>
        /// The ComboBox_SelectionChanged
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/></param>
        /// <param name="e">The e<see cref="SelectionChangedEventArgs"/></param>
        private void ComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Get current selected sections
            var cmbContainer = sender as ComboBox;
            // Ignores events from other senders and selections cleared to nothing.
            if (cmbContainer == null || cmbContainer.SelectedItem == null)
            {
                return;
            }

            // The selected item is one of the section names given to the combobox.
            var sectionName = cmbContainer.SelectedItem.ToString();

            var selectedIndex = -1;
            // Finds the grid row that holds this combobox, so the choice is written to the
            // matching working row.
            var row = (DataGridRow)this.NewSections.ContainerFromElement(cmbContainer);
            if (row != null)
            {
                // The row index in the grid matches the index in _editingTableDatas, because the
                // grid is bound to that array.
                selectedIndex = row.GetIndex();
            }

            // A combobox outside any grid row changes nothing.
            if (selectedIndex != -1)
            {
                // Sets which stored profile Save_Click will copy for this row; the name and KP
                // range stay as they are.
                this._editingTableDatas[selectedIndex].DataSourceSectionName = sectionName;
            }
        }
    }
}
