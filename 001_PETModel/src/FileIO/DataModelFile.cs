/*
 * Loads a data file given by full path into the model and returns an empty string on success or a
 * message otherwise. The path is split into directory, bare name and extension. These are stored
 * in the static properties, with source and target given the same values, before the file is
 * checked, so the properties change even when loading fails. The extension then picks the loader:
 * .pet files go to OldPetFileReader, and .xml files go to DataModelSerialization, whose result
 * replaces Data.StoredData. Any exception inside the try becomes a message instead of propagating.
 */
using System;
using System.IO;
using PET.Model.Serialization;
using PET.Model.DataStructure;

namespace PET.Model.FileIO
{
    public static class DataModelFile
    {
        public static string SourceFileName { get; set; }
        public static string SourceFilePath { get; set; }
        public static string TargetFileName { get; set; }
        public static string TargetFilePath { get; set; }
        public static string FileExtention { get; set; }

        public static string OpenDataFile(string fileNameWithFullPath)
        {
            string fileName = Path.GetFileNameWithoutExtension(fileNameWithFullPath);
            string ext = Path.GetExtension(fileNameWithFullPath);
            string pathName = Path.GetDirectoryName(fileNameWithFullPath);

            try
            {
                var path = pathName;

                TargetFilePath = path;
                SourceFilePath = path;

                var fileNameTemp = fileName;

                TargetFileName = fileNameTemp;
                SourceFileName = fileNameTemp;

                FileExtention = ext;

                if (File.Exists(fileNameWithFullPath))
                {
                    // The extension test ignores case; other extensions return a message.
                    if (ext.Equals(".pet", StringComparison.OrdinalIgnoreCase))
                    {
                        if (pathName != null)
                        {
                            var oldFileRead = new OldPetFileReader();

                            // The path is rebuilt from its three parts. The reader reports failure
                            // by returning a non-empty message, which is passed straight back.
                            var message = oldFileRead.ReadFile(Path.Combine(pathName, fileName + ext));

                            if (!message.Equals(""))
                                return message;
                        }
                    }
                    else if (ext.Equals(".xml", StringComparison.OrdinalIgnoreCase))
                    {
                        // DeserializeFromXml receives no path from this method; the static path
                        // and name properties have already been set above.
                        var storedData = DataModelSerialization.DeserializeFromXml();
                        Data.StoredData = storedData;
                    }
                    else
                    {
                        return "Unsupported file type!";
                    }
                }
                else
                {
                    return "File does not exist!";
                }
            }
            catch (Exception ex)
            {
                return "Could not read file. Original error: " + ex.Message;
            }
            return "";
        }
    }
}
