/*
 * Reads every user table of a .mdb file through OLE DB into an in-memory DataSet, then turns the
 * rows of six known tables into Profile, Filter, GridPlot, Project, ReportList and ViewFields
 * objects collected in a new DataModel. ReadFile is the only entry point. It builds the
 * connection, lists the table names from the provider's schema and fills one DataTable per name.
 * It then walks the DataSet, matching each table by its exact name and reading its columns by
 * position. Database nulls are skipped, so the matching property keeps whatever value a newly
 * constructed object holds. On success the finished model replaces Data.StoredData and an empty
 * string is returned; a connection that cannot be constructed yields a message string instead, and
 * other exceptions reach the caller after the connection is closed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows;
using System.Data.OleDb;
using PET.Model.DataStructure;

namespace PET.Model.FileIO
{
    /// <summary>
    /// Reader the unlock format version of *.mdb facility and push the data into pet model
    /// </summary>
    public class OldPetFileReader
    {
        /// <summary>
        /// The result is an empty string once the model is stored, or an error message when the
        /// connection object cannot be created, so callers must treat any non-empty result as
        /// failure. Exceptions thrown while opening, reading or converting are not caught in this
        /// method. They reach the caller, and Data.StoredData is then left as it was before the
        /// call.
        /// </summary>
        public string ReadFile(string fileWithFullPath)
        {
            // The path is appended directly after Data Source=, and the provider named at the
            // start of the string must be available to the running process before Open can
            // succeed.
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + fileWithFullPath;
            // Declared outside the try so that the Open call and the finally block further down
            // can both reach it once construction has succeeded.
            OleDbConnection myOleDbConnection;
            // Holds one DataTable per source table. Every table in the file is filled into it
            // before any conversion starts, so the whole file is held in memory at once, including
            // tables that are later ignored.
            DataSet myFileDataSet = new DataSet();
            // Created fresh on each call and published to Data.StoredData only at the very end, so
            // an exception part way through leaves no partly filled model in Data.StoredData.
            DataModel dm = new DataModel();
            // Only the constructor is guarded here. A connection string the constructor rejects
            // makes it throw, and that exception is turned into a returned message rather than
            // passed on.
            try
            {
                //create the database connection
                myOleDbConnection = new OleDbConnection(connectionString);
            }
            catch (Exception e)
            {
                // The text returned to the caller is this fixed prefix followed by the exception's
                // own message. On this path the method returns early, so Data.StoredData is not
                // touched.
                string messageString = "Error: Failed to create a database connection. \n{0}" + e.Message;
                // Returning here skips Open, so this path never opens a connection and the finally
                // block further down is never entered.
                return messageString;
            }
            // Open sits before the try. If the file is missing or locked, or the provider cannot
            // be loaded, the exception goes straight to the caller and the closing finally block
            // is not entered.
            myOleDbConnection.Open();
            // Everything from the schema query through the last row conversion runs under this
            // try. The finally can then close the connection even when a column fails to convert
            // half way through a table.
            try
            {
            // In the OLE DB Tables schema rowset the restriction array is catalog, schema, table
            // name, table type. Passing "TABLE" in the fourth slot keeps ordinary user tables and
            // leaves out views and system tables. Null in the other slots means no filtering on
            // them.
            DataTable dataTableSchema = myOleDbConnection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, new object[] { null, null, null, "TABLE" });
            // Stays empty if the provider returns no schema table or no user tables. Both loops
            // below then do nothing, and an empty model is still stored and reported as success.
            List<string> tableNames = new List<string>();
            // In the returned schema rows, column 2 is TABLE_NAME, which is why the projection a
            // few lines down reads row[2].
            if (dataTableSchema != null)
            {
                //add the table names to the List
                tableNames.AddRange(dataTableSchema.Rows.Cast<System.Data.DataRow>().Select(row => row[2].ToString()));
            }
            // Issues one SELECT * per table. The name is wrapped in brackets with every ']'
            // doubled, so a name with spaces or a closing bracket, such as a]b becoming [a]]b], is
            // still read as one identifier. If any single table fails to read, the exception
            // leaves the loop and the import stops.
            foreach (string s in tableNames)
            {
                //read every table from the file
                OleDbCommand myOleDbCommand = new OleDbCommand("SELECT * FROM [" + s.Replace("]", "]]") + "]", myOleDbConnection);
                // The adapter uses the connection that is already open. Fill therefore leaves it
                // open after each table, and only the finally block closes it.
                OleDbDataAdapter adapter = new OleDbDataAdapter(myOleDbCommand);
                // Fill names the new DataTable after the source table, and the name checks below
                // depend on that. Columns arrive in the order SELECT * returns them, which the
                // positional reads below also depend on.
                adapter.Fill(myFileDataSet, s);
            }
            // Tables are visited in the order they were filled. Each one is tested against the
            // known names with separate if statements, and a table matching none of them is simply
            // skipped.
            for (int i = 0; i < myFileDataSet.Tables.Count; i++)
            {
                //loop over the read tables
                var myDataTable = myFileDataSet.Tables[i];

                // The comparison is ordinal and case-sensitive, so a table named TBL_PROFILE would
                // be skipped. Every column of this table is read by position, not by name: the
                // order of the assignments below must match the file's column order exactly, or
                // values land in the wrong properties or fail to convert.
                if (myDataTable.TableName.Equals("tbl_Profile")) //this table is our focus
                {
                    //extract profile by profile
                    for (int j = 0; j <= myDataTable.Rows.Count - 1; j++)
                    {
                        //loop over a row of a profile table
                        int k = 0; //index of value among the values of the profile
                        // k starts at 0 and is pre-incremented before each later read, so each
                        // block reads the next column: KpStart takes column 0, OdIdChoice column 1
                        // and Diameter column 2. Counting on, SMYS is column 10, PipeSectionName
                        // 185, KPEnd 186 and NotesMemo 212. A row therefore needs at least 213
                        // columns, or ItemArray throws IndexOutOfRangeException.
                        var pro = new Profile();
                        //the converted profile object
                        //beware of the Database Null
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[k]))
                        {
                            pro.KpStart = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        // The ++k sits inside the null test, so k advances even when the value is
                        // DBNull and the property is skipped. This keeps every later column
                        // aligned with its property.
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // ToString keeps the column's value as text. If the column is numeric,
                            // the number is formatted with the current culture.
                            pro.OdIdChoice = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 2. When the cell is DBNull the property is not assigned and
                            // keeps whatever a new Profile starts with, so a missing diameter
                            // cannot be told apart from that starting value afterwards.
                            pro.Diameter = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.ThicknessNom = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 4, a number. The unit text read next from column 5 is stored
                            // separately and is not applied to this value here.
                            pro.ThickFabr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 5, kept as text.
                            pro.ThickFabrUnit = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.ThickCorr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Ovality = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 8. A column holding text that is not a number throws
                            // FormatException here, which aborts the whole import after the
                            // connection is closed.
                            pro.GirthWeldFact = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 9, the first text column after the run of numeric ones from
                            // column 2.
                            pro.MaterialGrade = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 10. A Profile's fields are read strictly in column order;
                            // inserting or removing any block above shifts this and every later
                            // index by one.
                            pro.SMYS = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SMTS = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.FyTemp = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.FuTemp = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Emod = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Poiss = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 16. The numeric run that starts at column 10 continues
                            // unbroken up to column 20.
                            pro.SteelMassDensity = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SteelTempExpansion = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.AnisFact = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.HardFact = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.FabrFact = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 21, a text value between two numeric runs.
                            pro.SupplU = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 22, the first of the design and test pressure columns, which
                            // run up to column 28.
                            pro.DesignRefPressure = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.DesignPressHeight = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.DesignMassDens = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.IncDesPresRatio = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.TestRefPress = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.TestPressHeight = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.TestMassDens = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 29, followed by the external density and temperature columns
                            // 30 and 31 and LoadEffFactor in 32.
                            pro.Depth = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.ExtMassDens = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Temperature = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.LoadEffFactor = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Columns 33 to 41 fill the Empty group in the order Mf, Me, Ma, Sf,
                            // Se, Sa, Ef, Ee, Ea. The Design group follows in 42 to 50 and the
                            // Test group in 51 to 59, each in the same order.
                            pro.MfEmpty = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.MeEmpty = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.MaEmpty = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SfEmpty = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SeEmpty = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SaEmpty = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.EfEmpty = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.EeEmpty = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.EaEmpty = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 42, the start of the Design group. Its nine columns mirror
                            // the Empty group's order.
                            pro.MfDesign = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.MeDesign = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.MaDesign = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SfDesign = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SeDesign = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SaDesign = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.EfDesign = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.EeDesign = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.EaDesign = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 51, the start of the Test group, ending with EaTest in column
                            // 59.
                            pro.MfTest = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.MeTest = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.MaTest = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SfTest = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SeTest = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SaTest = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.EfTest = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.EeTest = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.EaTest = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 60. From here the columns come in triples of text, integer,
                            // integer: burst design 60 to 62, burst test 63 to 65, collapse 66 to
                            // 68 and propagation buckling 69 to 71.
                            pro.SCBurstDesign = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Convert.ToInt64 rounds a fractional number to the nearest integer,
                            // with ties going to the even one, so 2.5 gives 2 and 3.5 gives 4.
                            // Text must be a whole number such as 7; 7.5 as text throws
                            // FormatException. A true yes/no value converts to 1.
                            pro.CorrBurstDesign = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 62, the last of the burst design triple, converted with the
                            // same rounding as the column before it.
                            pro.DerateBurstDesign = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SCBurstTest = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CorrBurstTest = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.DerateBurstTest = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SCCollapseEmpty = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CorrCollapseEmpty = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.DerateCollapseEmpty = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SCPropBuEmpty = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CorrPropBuEmpty = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.DeratePropBuEmpty = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 72, a single text value that breaks the triple pattern. The
                            // load-combination triples then resume at 73 to 75 (Empty), 76 to 78
                            // (Design) and 79 to 81 (Test).
                            pro.CondLComb = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SCLCombEmpty = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CorrLCombEmpty = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.DerateLCombEmpty = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SCLCombDesign = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CorrLCombDesign = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.DerateLCombDesign = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 79, the text part of the last triple. The two integer columns
                            // after it close the run at column 81.
                            pro.SCLCombTest = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CorrLCombTest = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.DerateLCombTest = Convert.ToInt64(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 82, the first of the coating columns. Internal coating takes
                            // 82 and 83, the five external coatings take alternating thickness and
                            // density pairs 84 to 93, and concrete takes 94 and 95.
                            pro.ThickIntCoat = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.DensIntCoat = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Thick1ExtCoat = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Dens1ExtCoat = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Thick2ExtCoat = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Dens2ExtCoat = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Thick3ExtCoat = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Dens3ExtCoat = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Thick4ExtCoat = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Dens4ExtCoat = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Thick5ExtCoat = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Dens5ExtCoat = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 94. Its density partner follows in column 95.
                            pro.ThickConcrete = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.DensConcrete = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 96. Despite the percent in the name it is kept as text, so no
                            // numeric parsing or range check happens here.
                            pro.WaterAbsPercent = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.AddWeightDry = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.AddWeightSubm = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.DensFieldCoat = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.LengthJoint = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.LengthCutback = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 102, the first of four soil and uplift values for the 0 set.
                            // The matching 1 set sits much later, in columns 144 to 147.
                            pro.SoilWeight0 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CoverHeight0 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.UpliftCoeffF0 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.UpliftCoeffB0 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 106. Columns 107 to 113 that follow hold the upheaval ratio,
                            // lay tension and reel-related values.
                            pro.Imperfection = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.UpheavalTargetURatio = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.LayTension = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.ReelDiameter = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.ReelWidth = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.HubSize = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.AlignerDiameter = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.MinDiameterBetween = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 114, followed by the friction and hydrodynamic coefficients
                            // in 115 to 119 and the current reference height in 120.
                            pro.GrainSize = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.LateralCoeffFriction = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.AxialCoeffFriction = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.DragCoeff = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.LiftCoeff = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.InertiaCoeff = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CurrRefHeight = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 121. Return-period values come in 001, 010, 100 triples:
                            // current velocity 121 to 123, wave height 124 to 126, wave period 127
                            // to 129 and peak parameter 130 to 132.
                            pro.CurrVel001yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CurrVel010yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CurrVel100yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.WaveHeight001yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.WaveHeight010yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.WaveHeight100yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.WavePeriod001yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.WavePeriod010yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.WavePeriod100yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.PeakParam001yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.PeakParam010yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.PeakParam100yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 133, text. The stability target ratio and content density
                            // follow as numbers in 134 and 135.
                            pro.StabilityLoadComb = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.StabilityTargetURatio = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.StabilityContentDensity = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 136. After the two J-lay values in 136 and 137, the angle
                            // triples follow: current angle 138 to 140 and wave angle 141 to 143.
                            pro.JLayTension = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.JLayAngle = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CurrAngle001yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CurrAngle010yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CurrAngle100yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.WaveAngle001yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.WaveAngle010yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.WaveAngle100yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 144, the start of the 1 set of soil and uplift values, read
                            // in the same order as the 0 set at columns 102 to 105.
                            pro.SoilWeight1 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CoverHeight1 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.UpliftCoeffF1 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.UpliftCoeffB1 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Columns 148 and 149 are the two stability load-combination texts,
                            // separate from the single one at column 133.
                            pro.StabilityLoadComb0 = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.StabilityLoadComb1 = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 150. The columns that follow up to 156 cover reeling, free
                            // span, S-lay and inclination values.
                            pro.ReelingContentDensity = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.ReelingVesselCapacity = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.FreeSpanGapHeight = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.FreeSpanTrenchDepth = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SLayAngle = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.StingerRadius = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SlightInclination = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Columns 157 to 164 fill URatio1 to URatio8 in order, and columns 165
                            // to 172 fill TReq1 to TReq8, so index n of either series sits at a
                            // fixed offset from its first column.
                            pro.URatio1 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.URatio2 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.URatio3 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.URatio4 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.URatio5 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.URatio6 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.URatio7 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.URatio8 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 165, TReq1. TReq8 ends this series at column 172.
                            pro.TReq1 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.TReq2 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.TReq3 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.TReq4 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.TReq5 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.TReq6 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.TReq7 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.TReq8 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 173. The columns after it, up to 178, hold the stability
                            // ratios and lay heights.
                            pro.HorisontalCoeffFriction = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.StabilityTargetURatioLat2 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.StabilityTargetURatioVert = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.JLayTensionerHeight = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SLaySlightInclination = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SLayStingerHeight = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 179, text. The spreading exponent triple for the three return
                            // periods follows in 180 to 182.
                            pro.AxialResistanceType = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SpreadingExponent001yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SpreadingExponent010yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.SpreadingExponent100yr = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 183, text, followed by the clay shear strength as a number in
                            // column 184.
                            pro.SoilType = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.ClayShearStrength = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 185. This text column sits between numeric ones, so a shifted
                            // column order usually shows up as a FormatException on one of its
                            // neighbours.
                            pro.PipeSectionName = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 186, placed far from KpStart in column 0. Nothing here checks
                            // that the end lies after the start.
                            pro.KPEnd = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.UpheavalTargetURatio2 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.TemporaryMassDens = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Backfill = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.Cover = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 191, text. The anode's length, thickness, inner diameter and
                            // airgap follow as numbers in 192 to 195.
                            pro.AnodeMaterial = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.AnodeLength = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.AnodeThickness = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.AnodeInnerDiameter = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.AnodeAirgap = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 196. The coating breakdown a and b pairs for the LP and FJ
                            // sets follow in 197 to 200.
                            pro.DesignLife = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CoatingBreakDown_LP_a = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CoatingBreakDown_LP_b = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CoatingBreakDown_FJ_a = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.CoatingBreakDown_FJ_b = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 201, kept as text rather than converted to a boolean, so
                            // whatever form the file stores it in is copied as is.
                            pro.Buried = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.ContentTemperature = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.AnodeTemperature = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.ElectroChemicalCapacity = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Columns 205 to 210 hold three length and SMYS pairs, alternating
                            // length then SMYS.
                            pro.BALength1 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.BASMYS1 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.BALength2 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.BASMYS2 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.BALength3 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.BASMYS3 = Convert.ToDouble(myDataTable.Rows[j].ItemArray[k]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            // Column 211, text. The memo column read next at 212 is the last one
                            // this reader expects; any columns after it are ignored.
                            pro.Notes = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[++k]))
                        {
                            pro.NotesMemo = (myDataTable.Rows[j].ItemArray[k]).ToString();
                        }
                        // The profile is added even when every column was null, so a blank row
                        // still produces a Profile with its starting values. List order follows
                        // the DataTable's row order.
                        dm.Profile.Add(pro);//add one profile to the list
                    }
                }

                // Unlike the profile table, this table and the others below are read with fixed
                // indexes. Here columns 0 to 2 must exist in each row, and any extra columns are
                // ignored.
                if (myDataTable.TableName.Equals("tblFilter"))
                {
                    // The bound Count - 1 is -1 for an empty table, so the loop body never runs
                    // and nothing is added.
                    for (int j = 0; j <= myDataTable.Rows.Count - 1; j++)
                    {
                        // Each row gives one Filter, with group, name and expression taken from
                        // columns 0, 1 and 2 in that order.
                        var fil = new Filter();
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[0]))
                        {
                            fil.FilterGroup = (myDataTable.Rows[j].ItemArray[0]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[1]))
                        {
                            fil.FilterName = (myDataTable.Rows[j].ItemArray[1]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[2]))
                        {
                            // The expression is copied as raw text; nothing here parses or checks
                            // it.
                            fil.FilterExpression = (myDataTable.Rows[j].ItemArray[2]).ToString();
                        }
                        // Every row is appended, so two rows with the same group and name become
                        // two separate Filter entries.
                        dm.Filter.Add(fil);//add one Filter to the list
                    }
                }

                // Matched by exact, case-sensitive name like the others. A file without this table
                // leaves dm.GridPlot as the new DataModel created it.
                if (myDataTable.TableName.Equals("tblGridPlot"))
                {
                    for (int j = 0; j <= myDataTable.Rows.Count - 1; j++)
                    {
                        // Each row gives one GridPlot from columns 0 to 2, all stored as text.
                        var grid = new GridPlot();
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[0]))
                        {
                            grid.Form = (myDataTable.Rows[j].ItemArray[0]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[1]))
                        {
                            grid.Column = (myDataTable.Rows[j].ItemArray[1]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[2]))
                        {
                            grid.Render = (myDataTable.Rows[j].ItemArray[2]).ToString();
                        }
                        // Rows are appended in DataTable order, with no check for duplicates.
                        dm.GridPlot.Add(grid);//add one GridPlot to the list
                    }
                }
                // Project rows are key and info text pairs from columns 0 and 1. Duplicate keys
                // are kept as separate entries, because nothing here looks keys up.
                if (myDataTable.TableName.Equals("tblProject"))
                {
                    for (int j = 0; j <= myDataTable.Rows.Count - 1; j++)
                    {
                        var project = new Project();
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[0]))
                        {
                            project.Key = (myDataTable.Rows[j].ItemArray[0]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[1]))
                        {
                            project.Info = (myDataTable.Rows[j].ItemArray[1]).ToString();
                        }
                        // A null key is not assigned, so such a project keeps the starting value
                        // of a new Project.
                        dm.Project.Add(project);//add one Project to the list
                    }
                }

                // Report rows take type, name and text from columns 0, 1 and 2.
                if (myDataTable.TableName.Equals("tblReportList"))
                {
                    for (int j = 0; j <= myDataTable.Rows.Count - 1; j++)
                    {
                        var report = new ReportList();
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[0]))
                        {
                            report.Type = (myDataTable.Rows[j].ItemArray[0]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[1]))
                        {
                            report.Name = (myDataTable.Rows[j].ItemArray[1]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[2]))
                        {
                            report.Text = (myDataTable.Rows[j].ItemArray[2]).ToString();
                        }
                        // Rows are appended in DataTable order, with no check for duplicates.
                        dm.ReportList.Add(report);//add one ReportList to the list
                    }
                }

                // This is the widest of the fixed-index tables: each row needs columns 0 to 7. The
                // integer, double and boolean columns among them can throw on text that does not
                // convert.
                if (myDataTable.TableName.Equals("tblViewFields"))
                {
                    for (int j = 0; j <= myDataTable.Rows.Count - 1; j++)
                    {
                        var view = new ViewFields();
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[0]))
                        {
                            view.ViewFieldsGroup = (myDataTable.Rows[j].ItemArray[0]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[1]))
                        {
                            view.ViewFieldsName = (myDataTable.Rows[j].ItemArray[1]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[2]))
                        {
                            view.Field = (myDataTable.Rows[j].ItemArray[2]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[3]))
                        {
                            // Convert.ToInt32 rounds a fractional value with ties to even, so 2.5
                            // becomes 2, and it throws OverflowException for values outside the
                            // Int32 range.
                            view.Position = Convert.ToInt32(myDataTable.Rows[j].ItemArray[3]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[4]))
                        {
                            view.Caption = (myDataTable.Rows[j].ItemArray[4]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[5]))
                        {
                            // A text width is parsed with the current culture, like the profile's
                            // numeric columns.
                            view.Width = Convert.ToDouble(myDataTable.Rows[j].ItemArray[5]);
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[6]))
                        {
                            view.Format = (myDataTable.Rows[j].ItemArray[6]).ToString();
                        }
                        if (!Convert.IsDBNull(myDataTable.Rows[j].ItemArray[7]))
                        {
                            // A yes/no column arrives as a bool and passes straight through. A
                            // numeric column maps 0 to false and any other value to true. Text
                            // must read True or False, in any case, or FormatException is thrown.
                            view.Protected = Convert.ToBoolean(myDataTable.Rows[j].ItemArray[7]);
                        }
                        // Appended without checks, so the list keeps the file's row order even if
                        // the Position values are out of order.
                        dm.ViewFields.Add(view);
                    }
                }
            }

            }
            finally
            {
                // The connection is closed whether or not every table was read and converted
                // without an exception.
                myOleDbConnection.Close();
            }

            // Reached only when nothing threw inside the try. Data.StoredData is then replaced as
            // a whole by a model holding every matched table, and whatever model it held before is
            // no longer referenced from there.
            Data.StoredData = dm;

            // An empty string signals success, which is the counterpart of the message string
            // returned when the connection cannot be created.
            return "";
        }
    }
}
