// Stand-in for IBatisNet's ISqlMapper, written from its callers (001 DACs, 003 HospitalSvc, 004
// IBatisHelper): runs the mapped statements of the sqlMap files on the connection and transaction
// of the session that BeginTransaction opened (or on a connection of its own when none is open).
// #name# in a statement is bound as a parameter from the Hashtable's key or the object's property
// of that name; strings and nulls go as untyped text, so PostgreSQL reads them as the column needs.
// Result columns are set on the caller's result class by property name (case-insensitive), or the
// first column is returned when the result is a simple type. Insert returns the value of the
// statement's <selectKey>, or null. Only the members its callers use are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using IBatisNet.Common;
using Npgsql;
using NpgsqlTypes;

namespace IBatisNet.DataMapper
{
    public interface ISqlMapper
    {
        IDataSource DataSource { get; }
        ISqlMapSession BeginTransaction();
        void CloseConnection();
        T QueryForObject<T>(string statementName, object parameterObject);
        object QueryForObject(string statementName, object parameterObject);
        IList<T> QueryForList<T>(string statementName, object parameterObject);
        object Insert(string statementName, object parameterObject);
        int Update(string statementName, object parameterObject);
        int Delete(string statementName, object parameterObject);
    }

    public class SqlMapper : ISqlMapper
    {
        /// <summary>
        /// Only #name# made of letters, digits and underscores is bound; IBatisNet's #name:type#,
        /// #a.b# and $name$ forms are not handled here.
        /// </summary>
        private static readonly Regex Placeholder = new Regex("#([A-Za-z0-9_]+)#");
        private readonly Dictionary<string, XmlElement> _statements;
        /// <summary>
        /// IBatisNet keeps the open session per thread or web request, but this single field holds
        /// it for every caller of this mapper, so calls from any thread run in the transaction
        /// begun last.
        /// </summary>
        private SqlMapSession _session;

        public SqlMapper(IDataSource dataSource, Dictionary<string, XmlElement> statements)
        {
            DataSource = dataSource;
            _statements = statements;
        }

        public IDataSource DataSource { get; private set; }

        public ISqlMapSession BeginTransaction()
        {
            _session = new SqlMapSession(DataSource.ConnectionString);
            _session.BeginTransaction();
            return _session;
        }

        public void CloseConnection()
        {
            if (_session != null)
            {
                _session.CloseConnection();
                _session = null;
            }
        }

        public T QueryForObject<T>(string statementName, object parameterObject)
        {
            IList<T> list = QueryForList<T>(statementName, parameterObject);
            return list.Count == 0 ? default(T) : list[list.Count - 1];
        }

        public object QueryForObject(string statementName, object parameterObject)
        {
            return QueryForObject<object>(statementName, parameterObject);
        }

        public IList<T> QueryForList<T>(string statementName, object parameterObject)
        {
            return Run(session =>
            {
                List<T> list = new List<T>();
                using (NpgsqlCommand command = Prepare(session, Sql(_statements[statementName]), parameterObject))
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                        list.Add(IsSimple(typeof(T)) ? (T)Convert(reader.GetValue(0), typeof(T)) : MapRow<T>(reader));
                }
                return list;
            });
        }

        public object Insert(string statementName, object parameterObject)
        {
            XmlElement statement = _statements[statementName];
            XmlElement selectKey = (XmlElement)statement.GetElementsByTagName("selectKey")[0];
            return Run(session =>
            {
                object key = null;
                if (selectKey != null && selectKey.GetAttribute("type") == "pre")
                    key = Scalar(session, selectKey, parameterObject);
                Execute(session, statement, parameterObject);
                if (selectKey != null && selectKey.GetAttribute("type") != "pre")
                    key = Scalar(session, selectKey, parameterObject);
                return key;
            });
        }

        public int Update(string statementName, object parameterObject)
        {
            return Run(session => Execute(session, _statements[statementName], parameterObject));
        }

        public int Delete(string statementName, object parameterObject)
        {
            return Update(statementName, parameterObject);
        }

        private R Run<R>(Func<SqlMapSession, R> work)
        {
            if (_session != null)
                return work(_session);
            SqlMapSession session = new SqlMapSession(DataSource.ConnectionString);
            try
            {
                session.OpenConnection();
                return work(session);
            }
            finally
            {
                session.CloseConnection();
            }
        }

        private static int Execute(SqlMapSession session, XmlElement statement, object parameterObject)
        {
            using (NpgsqlCommand command = Prepare(session, Sql(statement), parameterObject))
                return command.ExecuteNonQuery();
        }

        private static object Scalar(SqlMapSession session, XmlElement statement, object parameterObject)
        {
            using (NpgsqlCommand command = Prepare(session, Sql(statement), parameterObject))
                return Convert(command.ExecuteScalar(), typeof(object));
        }

        /// <summary>The statement's own text, without the text of a selectKey inside it.</summary>
        private static string Sql(XmlElement statement)
        {
            StringBuilder sql = new StringBuilder();
            // Only text directly under the statement element is kept, so text inside nested
            // elements such as IBatisNet's dynamic tags is dropped, whereas IBatisNet builds the
            // SQL from them.
            foreach (XmlNode node in statement.ChildNodes)
            {
                if (node is XmlCharacterData && !(node is XmlComment))
                    sql.Append(node.Value);
            }
            return sql.ToString();
        }

        private static NpgsqlCommand Prepare(SqlMapSession session, string sql, object parameterObject)
        {
            NpgsqlCommand command = session.CreateCommand("");
            command.CommandText = Placeholder.Replace(sql, match =>
            {
                string name = "p" + command.Parameters.Count;
                object value = Value(parameterObject, match.Groups[1].Value);
                if (value == null || value is string)
                    command.Parameters.Add(new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = value ?? DBNull.Value });
                else
                    command.Parameters.AddWithValue(name, value);
                return "@" + name;
            });
            return command;
        }

        private static object Value(object parameterObject, string name)
        {
            IDictionary map = parameterObject as IDictionary;
            if (map != null)
                return map[name];
            PropertyInfo property = parameterObject == null ? null : parameterObject.GetType().GetProperty(name);
            return property == null ? null : property.GetValue(parameterObject, null);
        }

        private static bool IsSimple(Type type)
        {
            return !type.IsClass || type == typeof(string) || type == typeof(object) || type.IsArray;
        }

        private static T MapRow<T>(NpgsqlDataReader reader)
        {
            T item = Activator.CreateInstance<T>();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                // Columns are matched to properties by name alone; a statement's resultMap or
                // resultClass attribute is not read here, unlike IBatisNet.
                PropertyInfo property = typeof(T).GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null && !reader.IsDBNull(i))
                    property.SetValue(item, Convert(reader.GetValue(i), property.PropertyType), null);
            }
            return item;
        }

        private static object Convert(object value, Type type)
        {
            if (value == null || value is DBNull)
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type == typeof(object) || type.IsInstanceOfType(value))
                return value;
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }
}
