using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;

namespace PrisaTia.Common
{
    public static class DataTableHandleClass
    {
        /// <summary>
        /// A table with a column per public property of T and a row per item; a null list gives
        /// the columns only.
        /// </summary>
        public static DataTable ToDataTable<T>(List<T> items)
        {
            DataTable table = new DataTable(typeof(T).Name);
            PropertyInfo[] properties = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (PropertyInfo property in properties)
            {
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                table.Columns.Add(property.Name, type);
            }
            foreach (T item in items ?? new List<T>())
            {
                DataRow row = table.NewRow();
                foreach (PropertyInfo property in properties)
                {
                    row[property.Name] = property.GetValue(item, null) ?? DBNull.Value;
                }
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
