/*
 * Reads and writes named fields on the profile sections in Data.StoredData.Profile by reflection,
 * matching a public property name exactly. The getters treat a null field as inherited: they walk
 * back through earlier sections until one holds a value, so a later section only needs to store
 * what differs. SetValue keeps that scheme by leaving a section null when the new value equals the
 * one it already inherits. The ValueUpdated overloads compare a given value with the effective,
 * inherited one.
 */
using System;
using System.Linq;
using System.Reflection;

namespace PET.Model.DataStructure
{
    public static class ProfileDataOperations
    {
        /// <summary>
        /// Gets data value for specified field
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="profileIndex"></param>
        /// <param name="defaultvalue"></param>
        /// <returns></returns>
        public static double GetDoubleValue(string fieldName, int profileIndex, double defaultvalue = 0)
        {
            // Index -1 ends the backward search: no section from the start index down to 0 held a
            // non-null value, or no property has this name, so the caller's default is returned.
            if (profileIndex == -1)
            {
                return defaultvalue;
            }

            var value = GetFieldValue(fieldName, profileIndex) ?? GetDoubleValue(fieldName, profileIndex - 1, defaultvalue);
            return Convert.ToDouble(value);
        }

        public static string GetStringValue(string fieldName, int profileIndex, string defaultvalue = "")
        {
            if (profileIndex == -1)
            {
                return defaultvalue;
            }

            // Same backward walk as the double getter; Convert.ToString turns whatever object is
            // found into its string form.
            var value = GetFieldValue(fieldName, profileIndex) ?? GetStringValue(fieldName, profileIndex - 1, defaultvalue);
            return Convert.ToString(value);
        }

        /// <summary>
        /// Gets data value for specified field of the current section (Data.ProfileIndex)
        /// </summary>
        public static double GetDoubleValue(string fieldName)
        {
            return GetDoubleValue(fieldName, Data.ProfileIndex);
        }

        public static string GetStringValue(string fieldName)
        {
            return GetStringValue(fieldName, Data.ProfileIndex);
        }

        public static long GetLongValue(string fieldName, int profileIndex)
        {
            if (profileIndex == -1)
            {
                return 0;
            }

            // Same backward fallback as the double and string getters, ending with 0 when no
            // section holds a value.
            var value = GetFieldValue(fieldName, profileIndex) ?? GetLongValue(fieldName, profileIndex - 1);
            return Convert.ToInt64(value);
        }

        public static void SetValue(string fieldName, int profileIndex, object value)
        {
            // A null value is never written, so this method cannot clear a field back to
            // inheriting.
            if (value == null)
            {
                return;
            }

            // Dont set values for profileIndex > 0 for null values or when value is same as used the last time
            if (profileIndex != 0)
            {
                object lastKnownValue = null;
                // Finds the nearest earlier section with a non-null value, which is what the
                // getters would return for this section if it held null.
                for (int i = profileIndex - 1; i >= 0; i--)
                {
                    var valu = GetFieldValue(fieldName, i);
                    if (valu != null)
                    {
                        lastKnownValue = valu;
                        break;
                    }
                }

                var newValue = GetFieldValue(fieldName, profileIndex);

                // The write is skipped only when the value equals the inherited one and this
                // section is still null. For example, with section 0 holding 3.0 and section 1
                // null, writing 3.0 leaves section 1 null. Boxed Equals also compares runtime
                // type, so an int 3 is written even over a stored double 3.0.
                if ((lastKnownValue != null && lastKnownValue.Equals(value)) && newValue == null)
                {
                    return;
                }
            }

            var profile = PET.Model.DataStructure.Data.StoredData.Profile[profileIndex];
            var propertyList = profile.GetType().GetProperties();

            // Only the first property with this exact, case-sensitive name is set; if none
            // matches, nothing is written and no error is raised.
            foreach (PropertyInfo prop in propertyList.Where(prop => prop.Name.Equals(fieldName)))
            {
                prop.SetValue(profile, value, null);
                break;
            }
        }

        /// <summary>
        /// Returns null both when no public property has this name and when the property holds
        /// null, so callers cannot tell the two cases apart and both trigger the backward fallback.
        /// </summary>
        private static object GetFieldValue(string fieldName, int profileIndex)
        {
            var profile = PET.Model.DataStructure.Data.StoredData.Profile[profileIndex];

            var propertyList = profile.GetType().GetProperties();
            return propertyList.Where(prop => prop.Name.Equals(fieldName))
                               .Select(prop => prop.GetValue(profile, null))
                               .FirstOrDefault();

        }

        /// <summary>
        /// Returns true when the effective value, after the backward fallback, equals the given
        /// value.
        /// </summary>
        public static bool ValueUpdated(string fieldName, int profileIndex, double value)
        {
            var thisValue = Convert.ToDouble(GetDoubleValue(fieldName, profileIndex));
            return thisValue.Equals(value);
        }

        public static bool ValueUpdated(string fieldName, int profileIndex, string value)
        {
            var thisValue = Convert.ToString(GetStringValue(fieldName, profileIndex));
            // Ordinal, case-sensitive comparison of the effective string with the given one.
            return thisValue.Equals(value);
        }

        public static bool ValueUpdated(string fieldName, int profileIndex, long value)
        {
            var thisValue = Convert.ToInt64(GetLongValue(fieldName, profileIndex));
            return thisValue.Equals(value);
        }
    }
}
