/*
 * Saves the shared input model and results to XML files and loads a model back, all through
 * XmlSerializer and the static Data holders. Saving takes a full path, while loading builds its
 * path from DataModelFile.
 */
using System;
using System.IO;
using System.Windows;
using System.Xml.Serialization;
using PET.Model.DataStructure;
using PET.Model.FileIO;

namespace PET.Model.Serialization
{
    public class DataModelSerialization
    {
        // Serialization.
        public static void SerializaeToXml(string fileWithFullPath)
        {
            // Failures are shown in a message box rather than thrown, so the caller cannot tell
            // the save failed.
            try
            {
                var formatter = new XmlSerializer(typeof(DataModel));
                TextWriter TextWriter = new StreamWriter(fileWithFullPath);
                formatter.Serialize(TextWriter, Data.StoredData);
                TextWriter.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Unlike the model save, exceptions here reach the caller.
        /// </summary>
        public static void SaveResultsToXml(string fileWithFullPath)
        {
            var formatter = new XmlSerializer(typeof(Results));
            TextWriter TextWriter = new StreamWriter(fileWithFullPath);
            formatter.Serialize(TextWriter, Data.ResultsData);
            TextWriter.Close();
        }

        // Deserialization.
        public static DataModel DeserializeFromXml()
        {
            var xr = new XmlSerializer(typeof(DataModel));
            // The path is the target folder plus the target name with ".xml" added, so a name of
            // "run1" loads run1.xml.
            TextReader TextReader = new StreamReader(Path.Combine(DataModelFile.TargetFilePath, DataModelFile.TargetFileName + ".xml"));
            var dataModelTrial = (DataModel)xr.Deserialize(TextReader);
            TextReader.Close();

            return dataModelTrial;
        }
    }
}
