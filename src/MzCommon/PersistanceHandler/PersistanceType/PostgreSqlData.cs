/*
 * Maps T onto a table by reflection, with names quoted and values sent as numbered parameters.
 * Each public method builds an NpgsqlCommand, appends SQL text while AddParameter adds the
 * matching parameters in the same order, and hands both to Execute, which opens a fresh connection
 * for that one call. Reads create T with new T() and fill every public property from the column of
 * the same name, so each property needs such a column. Get goes through List and so shares its
 * filtering.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MzDataAccess;
using Npgsql;

namespace MzCommon.PersistanceHandler.PersistanceType
{
    /// <summary>
    /// Stores T in the PostgreSQL table named as the class, one column a public property and "Id" a
    /// serial key; every value goes in as a parameter.
    /// </summary>
    public class PostgreSqlData<T> : Data<T> where T : class, new()
    {
        /// <summary>
        /// Indexed by the operator enum's int value: Equal 0 gives "=", GreaterOrEqual 1 gives
        /// "&gt;=", LessOrEqual 2 gives "&lt;=". This order must match the enum declaration.
        /// </summary>
        private static readonly string[] Operators = { "=", ">=", "<=" };
        /// <summary>
        /// Static fields are computed once for each closed type, for example once for
        /// PostgreSqlData&lt;User&gt;.
        /// </summary>
        private static readonly string Table = Quote(typeof(T).Name);
        private static readonly PropertyInfo[] Properties = typeof(T).GetProperties();
        /// <summary>
        /// Leaving out Id means Create never sends one and Update never changes one.
        /// </summary>
        private static readonly PropertyInfo[] Columns = Properties.Where(p => p.Name != "Id").ToArray();

        private readonly string connectionString;

        public PostgreSqlData(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public override int Create(T businessObject)
        {
            NpgsqlCommand command = new NpgsqlCommand();
            string sql = "INSERT INTO " + Table + " (" + string.Join(", ", Columns.Select(p => Quote(p.Name))) +
                ") VALUES (" + string.Join(", ", Columns.Select(p => AddParameter(command, p.GetValue(businessObject)))) +
                ") RETURNING \"Id\"";
            // RETURNING makes the new key the single value that ExecuteScalar yields.
            return (int)Execute(command, sql, c => c.ExecuteScalar());
        }

        public override T Get(int id)
        {
            DataWhereFilter whereFilter = new DataWhereFilter();
            whereFilter.AddFilterItem(DataWhereFilter.DataWhereFilterItemType.Normal, "Id",
                DataWhereFilter.DataWhereFilterOperator.Equal, id);
            // Returns null when no row that is not deleted has this id.
            return List(whereFilter).FirstOrDefault();
        }

        public override int Update(int id, T businessObject)
        {
            NpgsqlCommand command = new NpgsqlCommand();
            // With n columns, the SET values take @p0 to @p(n-1) and the id takes @pn, because the
            // id parameter is added last.
            string sql = "UPDATE " + Table + " SET " +
                string.Join(", ", Columns.Select(p => Quote(p.Name) + " = " + AddParameter(command, p.GetValue(businessObject)))) +
                " WHERE \"Id\" = " + AddParameter(command, id);
            // Returns the number of rows changed, so 0 means that no row had this id.
            return Execute(command, sql, c => c.ExecuteNonQuery());
        }

        public override int MarkDeleted(int id)
        {
            NpgsqlCommand command = new NpgsqlCommand();
            // Only the flag changes; the row stays in the table but drops out of List and Get.
            string sql = "UPDATE " + Table + " SET \"Deleted\" = true WHERE \"Id\" = " + AddParameter(command, id);
            return Execute(command, sql, c => c.ExecuteNonQuery());
        }

        public override List<T> List(
            DataWhereFilter whereFilter = null, DataLikeFilter likeFilter = null,
            DataOrderByFilter orderByFilter = null, int initialRecord = -1, int numRecords = -1)
        {
            NpgsqlCommand command = new NpgsqlCommand();
            // The base condition lets every later condition start with AND.
            string sql = "SELECT * FROM " + Table + " WHERE NOT \"Deleted\"";
            if (whereFilter != null)
                foreach (var item in whereFilter.Items)
                    sql += " AND " + Quote(item.Field) + " " + Operators[(int)item.Operator] + " " + AddParameter(command, item.Value);
            if (likeFilter != null)
                foreach (var item in likeFilter.Items)
                    sql += " AND " + Quote(item.Field) + " LIKE " + AddParameter(command, "%" + item.Value + "%");
            if (orderByFilter != null && orderByFilter.Fields.Count > 0)
                sql += " ORDER BY " + string.Join(", ", orderByFilter.Fields.Select(Quote));
            if (initialRecord >= 0)
                sql += " OFFSET " + AddParameter(command, initialRecord);
            if (numRecords >= 0)
                sql += " LIMIT " + AddParameter(command, numRecords);

            return Execute(command, sql, c =>
            {
                List<T> list = new List<T>();
                using NpgsqlDataReader reader = c.ExecuteReader();
                while (reader.Read())
                {
                    T businessObject = new T();
                    foreach (PropertyInfo property in Properties)
                    {
                        // Throws if the result has no column for a property.
                        object value = reader[property.Name];
                        // DBNull becomes null so that nullable properties such as DateTime? read
                        // back as null.
                        property.SetValue(businessObject, value == DBNull.Value ? null : value);
                    }
                    list.Add(businessObject);
                }
                return list;
            });
        }

        private TResult Execute<TResult>(NpgsqlCommand command, string sql, Func<NpgsqlCommand, TResult> run)
        {
            using NpgsqlConnection connection = new NpgsqlConnection(connectionString);
            connection.Open();
            // The command the caller built is disposed here, after run returns.
            using (command)
            {
                command.Connection = connection;
                command.CommandText = sql;
                return run(command);
            }
        }

        private static string AddParameter(NpgsqlCommand command, object value)
        {
            // Names follow the current count, @p0, @p1 and so on, so they are unique within one
            // command and follow the order they were added.
            string name = "@p" + command.Parameters.Count;
            // A null value is sent as DBNull, which the database receives as SQL NULL.
            command.Parameters.AddWithValue(name, value ?? DBNull.Value);
            return name;
        }

        private static string Quote(string identifier)
        {
            // Embedded quotes are doubled: a"b becomes "a""b".
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }
    }
}
