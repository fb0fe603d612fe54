/*
 * Moves data between typed objects and loosely typed forms by reflection: filtered lists,
 * DataTable rows, name-value dictionaries, UPDATE statements, JSON text and binary copies. Values
 * written by the fill, update and table methods pass through UpdatePropertyValue, which applies a
 * few name-based special cases and otherwise coerces to the property's type through ChangeTo,
 * whose failed conversions fall back to the target type's default. The table builders derive
 * columns from the declared type T, and the SQL builders escape and quote each value after mapping
 * it through GetValue. Many methods return null or an empty result on missing input instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Data;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

namespace ZalreNex.Utils
{
    /// <summary>
    /// 对象处理工具
    /// </summary>
    public class ModelHandler
    {
        /// <summary>
        /// 获取一个集合中以key, value为条件的集合数据
        /// </summary>
        /// <typeparam name="T">model类型</typeparam>
        /// <param name="dataSource">数据集合源</param>
        /// <param name="keys">查询条件</param>
        /// <param name="models">数据集合</param>
        public static void GetModel<T>(ref List<T> dataSource, Dictionary<string, object> keys, out List<T> models)
        {
            // A row is kept only when every key names a property found by a case-sensitive lookup
            // and that property's text equals the key value's text; a null or empty key set or a
            // null source leaves the result empty, and the source list is only read.
            models = new List<T>();
            if (dataSource != null && keys != null && keys.Count > 0)
            {
                foreach (T d in dataSource)
                {
                    if (d == null)
                    {
                        continue;
                    }
                    // Starts false, but since keys is non-empty the inner loop always sets it, and
                    // the first failing key breaks out with it false.
                    bool getFlag = false;
                    foreach (KeyValuePair<string, object> item in keys)
                    {
                        PropertyInfo info = d.GetType().GetProperty(item.Key);
                        getFlag = info != null;
                        if (!getFlag)
                        {
                            break;
                        }
                        object objValue = info.GetValue(d, null);
                        // Compares as strings so values of different types can match, e.g. int 3
                        // and string '3'; a null property value fails, and the null-conditional
                        // makes a null key value fail instead of throwing.
                        getFlag = objValue == null ? false : objValue.ToString().Equals(item.Value?.ToString());
                        if (!getFlag)
                        {
                            break;
                        }
                    }
                    if (getFlag)
                        models.Add(d);
                }
            }
        }

        /// <summary>
        /// 更新对象包含的属性
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="model">需更新的对象</param>
        /// <param name="keyValues">包含与对象匹配的属性数据对象</param>
        /// <returns>更新的结果</returns>
        public static bool UpdateModel<T>(ref T model, Dictionary<string, object> keyValues)
        {
            // Each key is compared with every writable public property using a current-culture
            // case-insensitive match; the value is coerced by UpdatePropertyValue and then
            // assigned. Keys with no matching property are ignored, yet the method still returns
            // true whenever a model and a non-empty dictionary are given, so false only means
            // nothing was attempted. Conversion or assignment exceptions are not caught here.
            if (model != null && keyValues != null && keyValues.Count > 0)
            {
                foreach (var kv in keyValues)
                {
                    string propertyName = kv.Key;
                    object objVal = kv.Value;

                    foreach (var info in model.GetType().GetProperties())
                    {
                        if (info != null && string.Equals(info.Name, propertyName, StringComparison.CurrentCultureIgnoreCase) && info.CanWrite)
                        {
                            // objVal is coerced in place, so if two properties match the same key
                            // ignoring case, the second receives the already converted value.
                            UpdatePropertyValue(info, ref objVal);
                            info.SetValue(model, objVal, null);
                        }
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Reads raw values, without coercion, into a dictionary keyed by the caller's spelling of
        /// each name; matching ignores case, names with no property are absent, null or empty names
        /// are skipped, and null is returned when the model or name list is missing or empty.
        /// </summary>
        public static Dictionary<string, object> GetPropertyValue<T>(T model, List<string> propertyNames)
        {
            if (model!=null && propertyNames!=null && propertyNames.Count>0)
            {
                Dictionary<string, object> res = new Dictionary<string, object>();
                foreach (var propertyName in propertyNames)
                {
                    if (string.IsNullOrEmpty(propertyName))
                    {
                        continue;
                    }

                    foreach (var info in model.GetType().GetProperties())
                    {
                        if (info != null && string.Equals(info.Name, propertyName, StringComparison.CurrentCultureIgnoreCase))
                        {
                            // If two properties differ only by case, the later one in reflection
                            // order overwrites the entry.
                            res[propertyName] = info.GetValue(model, null);
                        }
                    }
                }
                return res;
            }
            return null;
        }
        /// <summary>
        /// 更新对象包含的属性
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="model">需更新的对象</param>
        /// <param name="keyValues">包含与对象匹配的属性数据对象</param>
        /// <returns>更新的结果</returns>
        public static bool UpdateModel<T>(T model, Dictionary<string, object> keyValues)
        {
            // Same steps as the ref overload; a call written with ref binds to that one and a
            // plain call to this one.
            if (model != null && keyValues != null && keyValues.Count > 0)
            {
                foreach (var kv in keyValues)
                {
                    string propertyName = kv.Key;
                    object objVal = kv.Value;

                    foreach (var info in model.GetType().GetProperties())
                    {
                        if (info != null && string.Equals(info.Name, propertyName, StringComparison.CurrentCultureIgnoreCase) && info.CanWrite)
                        {
                            UpdatePropertyValue(info, ref objVal);
                            info.SetValue(model, objVal, null);
                        }
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// 将表数据转为指定对象集合
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="dt">数据表</param>
        /// <returns>对象集合</returns>
        public static List<T> FillModel<T>(DataTable dt)
        {
            // Returns null, not an empty list, for a null or row-less table. Each row creates a
            // fresh T and copies every column whose name matches a writable property
            // case-sensitively; DBNull cells leave the property at its default.
            if (dt == null || dt.Rows.Count == 0)
            {
                return null;
            }

            List<T> modelList = new List<T>();
            foreach (DataRow dr in dt.Rows)
            {
                // Activator.CreateInstance needs a public parameterless constructor and throws
                // otherwise, before any row is filled.
                T model = (T)Activator.CreateInstance(typeof(T));
                for (int i = 0; i < dr.Table.Columns.Count; i++)
                {
                    PropertyInfo propertyInfo = model.GetType().GetProperty(dr.Table.Columns[i].ColumnName);
                    if (propertyInfo != null && dr[i] != DBNull.Value && propertyInfo.CanWrite)
                    {
                        // A failed conversion or assignment is swallowed per column, so one bad
                        // cell, such as unparsable Guid text, leaves only that property at its
                        // default and the row is still added.
                        try
                        {
                            object objValue = dr[i];
                            UpdatePropertyValue(propertyInfo, ref objValue);
                            propertyInfo.SetValue(model, objValue, null);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                modelList.Add(model);
            }
            return modelList;
        }

        /// <summary>
        /// Formats a byte array as 0x followed by uppercase hex pairs without separators, e.g.
        /// {0x01, 0xAB} gives '0x01AB' and an empty array gives '0x'. A non-array argument becomes
        /// null through the as cast, BitConverter throws, and the catch returns an empty string.
        /// </summary>
        public static string ConvertToTimeSpanString(object objTs)
        {
            try
            {
                return "0x" + BitConverter.ToString(objTs as byte[]).Replace("-", "");
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Coerces value in place to suit the property; a null info or value leaves it untouched.
        /// Four property names, compared after upper-casing, get special handling. Any other
        /// property is converted by its exact type through ChangeTo, so an unconvertible value
        /// becomes 0 for plain numeric types and null for nullable ones, while types not listed,
        /// such as enums or arrays, pass through unchanged.
        /// </summary>
        public static void UpdatePropertyValue(PropertyInfo info, ref object value)
        {
            if (info == null || value == null) return;
            if (info.Name.ToUpper().Equals("FXPNO"))
            {
                if (value != null)
                {
                    // Non-positive or unparsable values become null: '5' becomes 5, while '0' or
                    // 'abc', for which ChangeTo yields 0, becomes null.
                    if (ChangeTo<int>(value) <= 0)
                        value = null;
                    else
                        value = ChangeTo<int?>(value);
                }
            }
            else if (info.Name.ToUpper().Equals("FVERSION"))
            {
                if (value != null)
                {
                    // Byte arrays become hex text via ConvertToTimeSpanString; anything else goes
                    // through DateTime, staying a DateTime for DateTime properties and otherwise
                    // becoming 'yyyy-MM-dd HH:mm:ss' text, with unparsable input turning into
                    // DateTime.MinValue, i.e. '0001-01-01 00:00:00'.
                    if (value is byte[])
                    {
                        value = ConvertToTimeSpanString(value);
                    }
                    else
                    {
                        DateTime d = ChangeTo<DateTime>(value);
                        if (info.PropertyType == typeof(DateTime))
                            value = d;
                        else
                            value = d.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    return;
                }
            }
            else if (info.Name.ToUpper().Equals("F_ISMUST"))
            {
                if (value != null)
                {
                    // Stored as the int 1 or 0; Convert.ChangeType treats the number 1 or the text
                    // 'True' as true, while the text '1' fails to parse and becomes 0.
                    value = ChangeTo<bool>(value) ? 1 : 0;
                }
            }
            else if (info.Name.ToUpper().Equals("FORMULAMATERIALS"))
            {
                // Values for this property are left exactly as given.
                return;
            }
            else
            {
                // new Guid throws on malformed text and nothing here catches it, so the exception
                // reaches the calling fill or update method.
                if (info.PropertyType == typeof(Guid))
                    value = new Guid(value.ToString());
                else if (info.PropertyType == typeof(DateTime))
                    value = ChangeTo<DateTime>(value);
                else if (info.PropertyType == typeof(string))
                    value = value.ToString();
                else if (info.PropertyType == typeof(bool))
                    value = ChangeTo<bool>(value);
                else if (info.PropertyType == typeof(sbyte))
                    value = ChangeTo<sbyte>(value);
                else if (info.PropertyType == typeof(byte))
                    value = ChangeTo<byte>(value);
                else if (info.PropertyType == typeof(short))
                    value = ChangeTo<short>(value);
                else if (info.PropertyType == typeof(ushort))
                    value = ChangeTo<ushort>(value);
                else if (info.PropertyType == typeof(int))
                    value = ChangeTo<int>(value);
                else if (info.PropertyType == typeof(uint))
                    value = ChangeTo<uint>(value);
                else if (info.PropertyType == typeof(long))
                    value = ChangeTo<long>(value);
                else if (info.PropertyType == typeof(ulong))
                    value = ChangeTo<ulong>(value);
                else if (info.PropertyType == typeof(char))
                    value = ChangeTo<char>(value);
                else if (info.PropertyType == typeof(float))
                    value = ChangeTo<float>(value);
                else if (info.PropertyType == typeof(double))
                    value = ChangeTo<double>(value);
                else if (info.PropertyType == typeof(decimal))
                    value = ChangeTo<decimal>(value);

                else if (info.PropertyType == typeof(bool?))
                    value = ChangeTo<bool?>(value);
                else if (info.PropertyType == typeof(sbyte?))
                    value = ChangeTo<sbyte?>(value);
                else if (info.PropertyType == typeof(byte?))
                    value = ChangeTo<byte?>(value);
                else if (info.PropertyType == typeof(short?))
                    value = ChangeTo<short?>(value);
                else if (info.PropertyType == typeof(ushort?))
                    value = ChangeTo<ushort?>(value);
                else if (info.PropertyType == typeof(int?))
                    value = ChangeTo<int?>(value);
                else if (info.PropertyType == typeof(uint?))
                    value = ChangeTo<uint?>(value);
                else if (info.PropertyType == typeof(long?))
                    value = ChangeTo<long?>(value);
                else if (info.PropertyType == typeof(ulong?))
                    value = ChangeTo<ulong?>(value);
                else if (info.PropertyType == typeof(char?))
                    value = ChangeTo<char?>(value);
                else if (info.PropertyType == typeof(float?))
                    value = ChangeTo<float?>(value);
                else if (info.PropertyType == typeof(double?))
                    value = ChangeTo<double?>(value);
                else if (info.PropertyType == typeof(decimal?))
                    value = ChangeTo<decimal?>(value);
            }
        }

        /// <summary>
        /// 将单行表数据转为指定对象
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="dr">数据行</param>
        /// <returns>对象</returns>
        public static T FillSigleModel<T>(DataRow dr)
        {
            // Unlike FillModel, always returns an instance: a null row yields a T with all
            // defaults. The try covers lookup, conversion and assignment, so a failing column is
            // skipped silently.
            T model = (T)Activator.CreateInstance(typeof(T));

            if (dr != null)
            {
                for (int i = 0; i < dr.Table.Columns.Count; i++)
                {
                    try
                    {
                        PropertyInfo propertyInfo = model.GetType().GetProperty(dr.Table.Columns[i].ColumnName);
                        if (propertyInfo != null && dr[i] != DBNull.Value && propertyInfo.CanWrite)
                        {
                            object objValue = dr[i];
                            UpdatePropertyValue(propertyInfo, ref objValue);
                            propertyInfo.SetValue(model, objValue, null);
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// 将属性数据转为指定对象
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="keyValues">属性数据</param>
        /// <returns>对象</returns>
        public static T FillSigleModel<T>(Dictionary<string, object> keyValues)
        {
            // Keys must match property names case-sensitively and null values are skipped. There
            // is no try block, so a failed Guid parse or an incompatible assignment throws to the
            // caller.
            T model = (T)Activator.CreateInstance(typeof(T));

            if (keyValues != null && keyValues.Count > 0)
            {
                foreach (var kv in keyValues)
                {
                    PropertyInfo propertyInfo = model.GetType().GetProperty(kv.Key);
                    if (propertyInfo != null && kv.Value != null && propertyInfo.CanWrite)
                    {
                        object objValue = kv.Value;
                        UpdatePropertyValue(propertyInfo, ref objValue);
                        propertyInfo.SetValue(model, objValue, null);
                    }
                }
            }
            return model;
        }

        /// <summary>
        /// 将对象集合转化为表数据
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="modelList">对象集合</param>
        /// <param name="tableName">表名</param>
        /// <returns>表</returns>
        public static DataTable FillDataTable<T>(List<T> modelList, string tableName = null, List<string> removePropertyNameLst = null)
        {
            // Returns null for a null or empty list. Columns come from the public properties of
            // the declared type T rather than the items' runtime types, and null items are
            // skipped. Each cell value is coerced by UpdatePropertyValue first, so a value that is
            // null afterwards, e.g. an FXPNO of 0, leaves the cell empty.
            if (modelList == null || modelList.Count == 0)
            {
                return null;
            }

            // Columns depend on T alone, so a null first item still produces the full schema.
            DataTable dt = CreateDataTable(modelList[0], tableName, removePropertyNameLst);

            foreach (T model in modelList)
            {
                if (model == null)
                {
                    continue;
                }

                DataRow dataRow = dt.NewRow();
                foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
                {
                    // Exclusion names are compared case-sensitively, matching how columns were
                    // excluded when the schema was built.
                    if (propertyInfo != null && (removePropertyNameLst == null || !removePropertyNameLst.Contains(propertyInfo.Name)))
                    {
                        if (dt.Columns.Contains(propertyInfo.Name))
                        {
                            object objValue = propertyInfo.GetValue(model, null);
                            UpdatePropertyValue(propertyInfo, ref objValue);
                            // Nulls are not written, leaving the new row's DBNull default in that
                            // cell.
                            if (objValue != null)
                                dataRow[propertyInfo.Name] = objValue;
                        }
                    }
                }
                dt.Rows.Add(dataRow);
            }
            return dt;
        }

        /// <summary>
        /// 将对象集合转化为表数据
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="modelList">对象集合</param>
        /// <param name="tableName">表名</param>
        /// <returns>表</returns>
        public static DataTable FillDataTable2<T>(List<T> modelList, string tableName, List<string> updatePropertyNameLst)
        {
            // Like FillDataTable, but only properties named in updatePropertyNameLst become
            // columns and cells; a null or empty name list returns null rather than an empty
            // table.
            if ((modelList == null || modelList.Count == 0) || updatePropertyNameLst == null || updatePropertyNameLst.Count <= 0)
            {
                return null;
            }

            DataTable dt = CreateDataTable2(modelList[0], tableName, updatePropertyNameLst);

            foreach (T model in modelList)
            {
                if (model == null)
                {
                    continue;
                }

                DataRow dataRow = dt.NewRow();
                foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
                {
                    if (propertyInfo != null && updatePropertyNameLst.Contains(propertyInfo.Name))
                    {
                        if (dt.Columns.Contains(propertyInfo.Name))
                        {
                            object objValue = propertyInfo.GetValue(model, null);
                            UpdatePropertyValue(propertyInfo, ref objValue);
                            if (objValue != null)
                                dataRow[propertyInfo.Name] = objValue;
                        }
                    }
                }
                dt.Rows.Add(dataRow);
            }
            return dt;
        }

        /// <summary>
        ///  将对象转化为表数据
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="model">对象</param>
        /// <returns>表</returns>
        public static DataRow FillDataRow<T>(T model, List<string> removePropertyNameLst = null)
        {
            if (model == null)
            {
                return null;
            }

            // Builds a throwaway table with this model's columns; the returned row uses that
            // schema but is never added to the table's Rows, so it stays in the Detached state.
            DataTable dt = CreateDataTable(model, null, removePropertyNameLst);

            DataRow dataRow = dt.NewRow();
            foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
            {
                if (propertyInfo != null && (removePropertyNameLst == null || !removePropertyNameLst.Contains(propertyInfo.Name)))
                {
                    if (dt.Columns.Contains(propertyInfo.Name))
                    {
                        object objValue = propertyInfo.GetValue(model, null);
                        UpdatePropertyValue(propertyInfo, ref objValue);
                        if (objValue != null)
                            dataRow[propertyInfo.Name] = objValue;
                    }
                }
            }

            return dataRow;
        }

        private static DataTable CreateDataTable<T>(T model, string tableName = null, List<string> removePropertyNameLst = null)
        {
            DataTable dt = new DataTable();
            if (!string.IsNullOrEmpty(tableName))
                dt.TableName = tableName;

            foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
            {
                if (removePropertyNameLst == null || !removePropertyNameLst.Contains(propertyInfo.Name))
                {
                    Type t = propertyInfo.PropertyType;
                    // DataColumn does not accept Nullable<T> as a column type, so nullable
                    // properties use their underlying type; an int? property yields an Int32
                    // column that holds DBNull when empty.
                    if (propertyInfo.PropertyType.IsGenericType && propertyInfo.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        t = propertyInfo.PropertyType.GetGenericArguments()[0];
                    }
                    dt.Columns.Add(new DataColumn(propertyInfo.Name, t));
                }
            }

            return dt;
        }

        private static DataTable CreateDataTable2<T>(T model, string tableName, List<string> updatePropertyNameLst)
        {
            if (updatePropertyNameLst == null || updatePropertyNameLst.Count <= 0)
            {
                return null;
            }

            DataTable dt = new DataTable();
            if (!string.IsNullOrEmpty(tableName))
                dt.TableName = tableName;

            foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
            {
                if (updatePropertyNameLst.Contains(propertyInfo.Name))
                {
                    Type t = propertyInfo.PropertyType;
                    if (propertyInfo.PropertyType.IsGenericType && propertyInfo.PropertyType.GetGenericTypeDefinition() == typeof(Nullable<>))
                    {
                        t = propertyInfo.PropertyType.GetGenericArguments()[0];
                    }
                    dt.Columns.Add(new DataColumn(propertyInfo.Name, t));
                }
            }

            return dt;
        }

        /// <summary>
        /// 获取update sql
        /// </summary>
        public static string GetUpdateSql<T>(T model, string tableName, List<string> keyLst, List<string> removePropertyNameLst = null)
        {
            // Returns null when the model, table name or key list is missing. Each public property
            // not excluded is read outside the try, so a getter exception propagates; its text
            // gets backslashes and single quotes doubled, GetValue maps it, and the result is
            // single-quoted or written as null. Key properties form the where clause and the rest
            // form the set list. Example: Id=7, Name=A'b, key Id, table T gives ' update T set
            // Name='A''b' where Id='7'  ;'.
            if (model == null || string.IsNullOrEmpty(tableName) || keyLst == null || keyLst.Count <= 0)
                return null;

            StringBuilder sbSetValues = new StringBuilder();
            string whereClause = "";

            // The table name is inserted as given, and each set pair appended below ends with a
            // comma.
            sbSetValues.Append(string.Format(" update {0} set ", tableName));
            foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
            {
                string propertyName = propertyInfo.Name;
                if (string.IsNullOrEmpty(propertyName))
                    continue;

                if (removePropertyNameLst != null && removePropertyNameLst.Contains(propertyName))
                    continue;

                object objValue = propertyInfo.GetValue(model, null);
                // Any exception in this block, such as Enum.Parse rejecting the text, drops this
                // property from both clauses without failing the statement.
                try
                {
                    if (objValue != null)
                    {
                        // Values are turned into culture-formatted text here, so numbers, dates
                        // and bools are also sent quoted, e.g. true becomes 'True'.
                        string ss = objValue.ToString();
                        if (ss.Contains("'") || ss.Contains("\\"))
                            ss = ss.Replace("\\", "\\\\").Replace("'", "''");

                        objValue = ss;
                    }

                    // 获取属性类型
                    Type type = propertyInfo.PropertyType;

                    object tmpVal = GetValue(type, objValue);
                    string valueSql = tmpVal == null ? "null" : "'" + tmpVal + "'";
                    // Key membership is case-sensitive; a key name that matches no property
                    // contributes nothing, and if none match the method returns null.
                    if (keyLst.Contains(propertyName))
                    {
                        // The first key opens with where and later keys append and, giving ' where
                        // A='1'   and B='2'  ' for two keys.
                        if(whereClause.Contains("where"))
                            whereClause += string.Format(" and {0}={1}  ", propertyName, valueSql);
                        else
                            whereClause += string.Format(" where {0}={1}  ", propertyName, valueSql);
                    }
                    else
                    {
                        sbSetValues.Append(string.Format(" {0}={1},", propertyName, valueSql));
                    }
                }
                catch (Exception)
                {
                }
            }

            string setClause = sbSetValues.ToString();
            if (string.IsNullOrEmpty(setClause))
                return null;

            // Removes the comma left by the last set pair.
            if (setClause.EndsWith(","))
                setClause = setClause.Substring(0, setClause.Length - 1);

            // Returning null here keeps an update with no where clause from being produced.
            if (string.IsNullOrEmpty(whereClause))
                return null;

            return setClause + whereClause+";";
        }

        /// <summary>
        /// 获取update sql
        /// </summary>
        public static string GetUpdateSql2<T>(T model, string tableName, List<string> keyLst, List<string> updatePropertyNameLst)
        {
            // Same construction as GetUpdateSql, but only properties named in keyLst or
            // updatePropertyNameLst are considered; a name in both lists is treated as a key and
            // lands only in the where clause. All four inputs must be present with non-empty
            // lists, else null.
            if (model == null || string.IsNullOrEmpty(tableName) || keyLst == null || keyLst.Count <= 0 || updatePropertyNameLst == null || updatePropertyNameLst.Count <= 0)
                return null;

            StringBuilder sbSetValues = new StringBuilder();
            string whereClause = "";

            sbSetValues.Append(string.Format(" update {0} set ", tableName));
            foreach (PropertyInfo propertyInfo in typeof(T).GetProperties())
            {
                string propertyName = propertyInfo.Name;
                if (string.IsNullOrEmpty(propertyName))
                    continue;

                // Properties outside both lists are skipped before their getters run.
                if (!keyLst.Contains(propertyName) && !updatePropertyNameLst.Contains(propertyName))
                    continue;

                object objValue = propertyInfo.GetValue(model, null);
                try
                {
                    if (objValue != null)
                    {
                        string ss = objValue.ToString();
                        if (ss.Contains("'") || ss.Contains("\\"))
                            ss = ss.Replace("\\", "\\\\").Replace("'", "''");

                        objValue = ss;
                    }

                    // 获取属性类型
                    Type type = propertyInfo.PropertyType;

                    object tmpVal = GetValue(type, objValue);
                    string valueSql = tmpVal == null ? "null" : "'" + tmpVal + "'";
                    if (keyLst.Contains(propertyName))
                    {
                        if (whereClause.Contains("where"))
                            whereClause += string.Format(" and {0}={1}  ", propertyName, valueSql);
                        else
                            whereClause += string.Format(" where {0}={1}  ", propertyName, valueSql);
                    }
                    else
                    {
                        sbSetValues.Append(string.Format(" {0}={1},", propertyName, valueSql));
                    }
                }
                catch (Exception)
                {
                }
            }

            string setClause = sbSetValues.ToString();
            if (string.IsNullOrEmpty(setClause))
                return null;

            if (setClause.EndsWith(","))
                setClause = setClause.Substring(0, setClause.Length - 1);

            if (string.IsNullOrEmpty(whereClause))
                return null;

            return setClause + whereClause + ";";
        }

        /// <summary>
        /// 判断是不是数字类型
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static bool IsNumber(Type type)
        {
            // True for enums and the built-in numeric types, counting char; nullable forms return
            // false.
            return
                type.IsEnum ||
                type == typeof(sbyte) ||
                type == typeof(byte) ||
                type == typeof(short) ||
                type == typeof(ushort) ||
                type == typeof(int) ||
                type == typeof(uint) ||
                type == typeof(long) ||
                type == typeof(ulong) ||
                type == typeof(char) ||
                type == typeof(float) ||
                type == typeof(double) ||
                type == typeof(decimal);
        }

        /// <summary>
        /// Maps a value already turned into text to what the update builders quote. Null stays
        /// null. Enum text is parsed back to the member and converted to Int32, so an enum property
        /// is written as its number; the parse throws for text that names no member, which the
        /// callers catch. The listed collection and array types, checked by the declared property
        /// type, return null so the column is set to SQL null, and everything else passes through.
        /// </summary>
        private static object GetValue(Type type, object value)
        {
            if (value == null)
                return value;

            // 枚举类型
            if (type.IsEnum)
                return Convert.ToInt32(Enum.Parse(type, value.ToString()));

            // 支持数字类型的集合
            if (type == typeof(IList<double>) || type == typeof(List<double>) || type == typeof(double[]) ||
                type == typeof(IList<int>) || type == typeof(List<int>) || type == typeof(int[]) || 
                type == typeof(IList<string>) || type == typeof(List<string>) || type == typeof(string[]) ||
                type == typeof(IList<sbyte>) || type == typeof(List<sbyte>) || type == typeof(sbyte[]) ||
                type == typeof(IList<byte>) || type == typeof(List<byte>) || type == typeof(byte[]) ||
                type == typeof(IList<short>) || type == typeof(List<short>) || type == typeof(short[]) ||
                type == typeof(IList<ushort>) || type == typeof(List<ushort>) || type == typeof(ushort[]) ||
                type == typeof(IList<uint>) || type == typeof(List<uint>) || type == typeof(uint[]) ||
                type == typeof(IList<long>) || type == typeof(List<long>) || type == typeof(long[]) ||
                type == typeof(IList<ulong>) || type == typeof(List<ulong>) || type == typeof(ulong[]) ||
                type == typeof(IList<char>) || type == typeof(List<char>) || type == typeof(char[]) ||
                type == typeof(IList<float>) || type == typeof(List<float>) || type == typeof(float[]) ||
                type == typeof(IList<decimal>) || type == typeof(List<decimal>) || type == typeof(decimal[]) ||
                type == typeof(IList<double>) || type == typeof(List<double>) || type == typeof(double[]) ||
                type == typeof(IList<object>) || type == typeof(List<object>) || type == typeof(object[])
                )
            {
                //由于数据库中的字段有的无法使用Text类型，所以不支持数字类型的集合
                return null;
            }

            return value;
        }

        /// <summary>
        /// 将集合转化为字符
        /// </summary>
        /// <param name="objLst">集合</param>
        /// <param name="separator">分隔符</param>
        /// <returns></returns>
        public static string JoinToStr<T>(IList<T> objLst, string separator)
        {
            // Skips null elements and returns null when the list is null, empty or only nulls.
            // Enum elements are unboxed to int, which throws InvalidCastException for enums with
            // another underlying type; other elements use ToString. Example: ['a', null, 'b'] with
            // ', ' gives 'a, b'.
            if (objLst == null || objLst.Count <= 0)
                return null;

            List<string> strLst = new List<string>();
            foreach (var obj in objLst)
            {
                if (obj == null)
                    continue;

                string str = typeof(T).IsEnum ? ((int)((object)obj)).ToString() : obj.ToString();
                strLst.Add(str);
            }

            if (strLst == null || strLst.Count <= 0)
                return null;

            return string.Join(separator, strLst.ToArray());
        }

        /// <summary>
        /// 将集合转化为字符
        /// </summary>
        /// <param name="objLst">集合</param>
        /// <param name="separator">分隔符</param>
        /// <returns></returns>
        public static string JoinToStr<T>(List<T> objLst, string separator)
        {
            // Same join as the IList overload; a List<T> argument binds here as the more specific
            // match.
            if (objLst == null || objLst.Count <= 0)
                return null;

            List<string> strLst = new List<string>();
            foreach (var obj in objLst)
            {
                if (obj == null)
                    continue;

                string str = typeof(T).IsEnum ? ((int)((object)obj)).ToString() : obj.ToString();
                strLst.Add(str);
            }

            if (strLst == null || strLst.Count <= 0)
                return null;

            return string.Join(separator, strLst.ToArray());
        }

        /// <summary>
        /// 将集合转化为字符
        /// </summary>
        /// <param name="objLst">集合</param>
        /// <param name="separator">分隔符</param>
        /// <returns></returns>
        public static string JoinToStr<T>(T[] objLst, string separator)
        {
            // Array form of the same join; FilterCondition uses it to join escaped column names
            // with ', '.
            if (objLst == null || objLst.Length == 0)
                return null;

            List<string> strLst = new List<string>();
            foreach (var obj in objLst)
            {
                if (obj == null)
                    continue;

                string str = typeof(T).IsEnum ? ((int)((object)obj)).ToString() : obj.ToString();
                strLst.Add(str);
            }

            if (strLst == null || strLst.Count <= 0)
                return null;

            return string.Join(separator, strLst.ToArray());
        }

        /// <summary>
        /// 将字符串转换成指定类型的值
        /// </summary>
        /// <typeparam name="T">指定类型</typeparam>
        /// <param name="str">字符串</param>
        /// <returns>指定类型的值</returns>
        public static T ChangeTo<T>(string str)
        {
            // Null or empty text returns default(T) without calling Convert.ChangeType; text that
            // fails to convert, e.g. 'x' for int, also yields default(T), so 0 can mean either
            // zero or failure.
            try
            {
                if (string.IsNullOrEmpty(str))
                {
                    return default(T);
                }

                return (T)Convert.ChangeType(str, typeof(T));
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// 将对象转换成指定类型的值
        /// </summary>
        /// <typeparam name="T">指定类型</typeparam>
        /// <param name="obj">对象</param>
        /// <returns>指定类型值</returns>
        public static T ChangeTo<T>(object obj)
        {
            // For Nullable<U>, a null input returns null and other inputs convert to U, which then
            // unboxes into T; any failure returns default(T). With an object holding '12', int?
            // gives 12; holding 'x', int? gives null and int gives 0. A null input for a
            // non-nullable value type also ends in default(T) through the catch.
            try
            {
                Type type = typeof(T);
                if (type.IsGenericType && type.GetGenericTypeDefinition().Equals(typeof(Nullable<>)))
                {
                    if (obj == null)
                        return default(T);

                    // Convert.ChangeType cannot target Nullable<U> itself, so the plain underlying
                    // type is used.
                    type = Nullable.GetUnderlyingType(type);
                }

                return (T)Convert.ChangeType(obj, type);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>
        /// 获取指定页的集合
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="datas"></param>
        /// <param name="pageNum"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static List<T> GetPageData<T>(List<T> datas, int pageNum, int pageSize)
        {
            // pageNum is zero-based: the start is pageNum * pageSize and the end is clamped to the
            // list length. Example: 25 items, page 2, size 10 gives start 20 and end 30 clamped to
            // 25, so items 20 to 24 are returned. A page past the end or a null list gives an
            // empty list; a negative page or non-positive size gives null.
            if (pageNum < 0 || pageSize <= 0)
                return null;

            List<T> datasPad = new List<T>();
            int fromIndex = pageNum * pageSize; //从第几个开始
            int toIndex = fromIndex + pageSize; //到第几个
            // write is the exclusive end index: the smaller of toIndex and the list length, or 0
            // when there is no list.
            int write = datas == null ? 0 : (toIndex > datas.Count ? datas.Count : toIndex); //小于总条数写总条数，超过总条数写toIndex
            if (datas != null)
            {
                for (int i = fromIndex; i < write; i++)
                {
                    if (datas.Count < i)
                    {
                        break;
                    }
                    else
                    {
                        datasPad.Add(datas[i]);
                    }
                }
            }

            return datasPad;
        }

        /// <summary>
        /// Copies each writable destination property from the same-named source property, looked up
        /// case-sensitively, when the destination type can take the source type with any Nullable
        /// wrapper removed. Both objects must be non-null; destination properties without a
        /// compatible source stay unchanged. Values are assigned as they are, so reference-type
        /// properties end up shared between the two objects.
        /// </summary>
        public static void EntityToEntity(object objectsrc, object objectdest, params string[] excludeFields)
        {
            Type objSrcTp = objectsrc.GetType();
            Type objDestTp = objectdest.GetType();
            var propertyObjects = objDestTp.GetProperties();
            foreach (var item in propertyObjects)
            {
                // Exclusions compare names ignoring case; entries must be non-null since each is
                // upper-cased, and an empty list excludes nothing.
                if (excludeFields.Any(x => x.ToUpper() == item.Name.ToUpper()))
                        continue;
                var proSrcObject = objSrcTp.GetProperty(item.Name);
                if (proSrcObject != null && item.CanWrite && item.PropertyType.IsAssignableFrom(Nullable.GetUnderlyingType(proSrcObject.PropertyType) ?? proSrcObject.PropertyType))
                    //设置
                    item.SetValue(objectdest, proSrcObject.GetValue(objectsrc, null), null);
            }
        }

        /// <summary>
        /// 使用序列化来克隆对象.
        /// </summary>
        /// <typeparam name="T">对象类型.</typeparam>
        /// <param name="cloneObject">克隆的对象.</param>
        /// <returns>一个克隆的对象.</returns>
        public static T Clone<T>(T cloneObject)
        {
            // Deep-copies by serializing with BinaryFormatter into memory and reading it back, so
            // every object in the graph must be serializable; the Clone streaming context lets
            // custom serialization code know a copy is being made. Serialization errors propagate
            // to the caller.
            BinaryFormatter bFormatter = new BinaryFormatter(null, new System.Runtime.Serialization.StreamingContext(System.Runtime.Serialization.StreamingContextStates.Clone));

            MemoryStream ms = new MemoryStream();

            // 序列化
            bFormatter.Serialize(ms, cloneObject);
            // Rewinds the stream so deserialization reads from the first byte written.
            ms.Position = 0;

            // 反序列化
            T viewStateCopy = (T)bFormatter.Deserialize(ms);

            // 关闭流
            ms.Close();

            return viewStateCopy;
        }

        /// <summary>
        /// Returns Newtonsoft.Json text, or an empty string both for null input and for any
        /// serialization error, so callers cannot tell those cases apart.
        /// </summary>
        public static string SerializeObject(object obj)
        {
            try
            {
                if (obj == null)
                    return "";

                return Newtonsoft.Json.JsonConvert.SerializeObject(obj);
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// Null or empty text and any parse error both yield default(T), which is null for
        /// reference types.
        /// </summary>
        public static T DeserializeObject<T>(string jsonStr)
        {
            try
            {
                if (string.IsNullOrEmpty(jsonStr))
                    return default(T);

                return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(jsonStr);
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}
