using System;

namespace Welvevio.DataLayerGenerator.DataLayer
{
    /// <summary>
    /// Represents the Utility class for the Name of Entities in the 
    /// Business Layer.
    /// </summary>
    public static class NameUtility
    {
        const string IES = "ies";
        const string S = "s";
        const string ADDRESSES = "Addresses";
        const string NEWS = "News";


        /// <summary>
        /// Returns the property name for the specified table column name
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>The property name for the specified table column name</returns>
        public static string GetPropertyName(string columnName)
        {
            return GetItemName(columnName);
        }

        /// <summary>
        /// Returns the persistent name for the specified table name
        /// </summary>
        /// <param name="entityName">Name of the table.</param>
        /// <param name="singleCase">If set to <c>true</c> [single case].</param>
        /// <returns>The persistent name for the specified table name</returns>
        public static string GetPersistentName(string entityName, bool singleCase)
        {
            string tableName = GetItemName(entityName);

            if (singleCase)
            {
                return ConvertToSingleCase(tableName);
            }

            return tableName;
        }

        /// <summary>
        /// Returns the default object instance field name for the specified column name
        /// </summary>
        /// <param name="columnName">Name of the column.</param>
        /// <returns>
        /// The default object instance field name for the specified column name
        /// </returns>
        public static string GetObjectFieldName(string columnName)
        {
            string itemName = GetItemName(columnName);
            if (itemName.Length <= 2)
                return itemName.ToLower();
            else
                return string.Format("{0}{1}", itemName[0].ToString().ToLower(), itemName.Substring(1));
        }

        private static string ConvertToSingleCase(string objectName)
        {
            if (objectName == ADDRESSES)
            {
                return objectName.Substring(0, objectName.Length - 2);
            }
            else if (objectName == NEWS)
            {
                return objectName;
            }
            else if (objectName.EndsWith(IES))
            {
                return objectName.Substring(0, objectName.Length - IES.Length) + "y";
            }
            else if (objectName.EndsWith(S))
            {
                return objectName.Substring(0, objectName.Length - S.Length);
            }
            else
            {
                return objectName;
            }
        }

        /// <summary>
        /// Correctly converts names that are coded using underscore (_) convention to the one of Pascal and Camel which is the standard used for C#
        /// </summary>
        /// <param name="itemName"></param>
        /// <returns>Given a string, correctly converts names that are coded using underscore (_) convention to the one of Pascal and Camel</returns>
        private static string GetItemName(string itemName)
        {
            if (itemName == null)
                throw new ArgumentNullException("itemName", "ItemName is null.");

            if (itemName.Length == 0)
                throw new ArgumentException("ItemName is 0 characters long. Not allowed.");

            if (itemName.ToUpper() != itemName && itemName.ToLower() != itemName)
            {
                return itemName.Replace(" ", "");
            }

            if (itemName.Length == 2)
                return itemName;

            string name = string.Empty;
            for (int i = 0; i < itemName.Length; i++)
            {
                char c = itemName[i];
                if (c == '_' || c == ' ')
                {
                    i++;
                    if (i >= itemName.Length)
                        break;
                    if (i + 2 == itemName.Length)
                    {
                        name += itemName.Substring(i, 2).ToUpper();
                        i += 2;
                    }
                    else
                        name += itemName[i].ToString().ToUpper();
                }
                else
                {
                    if (i == 0)
                        name += c.ToString().ToUpper();
                    else
                        name += c.ToString().ToLower();
                }
            }
            return name;
        }
    }
}
