// Stand-in for IBatisNet's DomSqlMapBuilder and IDataSource, written from their callers (004
// IBatisHelper, 003 HospitalSvc): reads a sqlMapConfig document (the dataSource's name and
// connection string, and the sqlMap files named by <sqlMap resource="..."/>, relative to the
// application's base folder) and builds a SqlMapper. Other settings of the document are not read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using IBatisNet.Common;

namespace IBatisNet.DataMapper.Configuration
{
    public class DomSqlMapBuilder
    {
        public ISqlMapper Configure(XmlDocument document)
        {
            XmlElement source = (XmlElement)document.GetElementsByTagName("dataSource")[0];
            var statements = new Dictionary<string, XmlElement>();
            foreach (XmlElement map in document.GetElementsByTagName("sqlMap"))
            {
                XmlDocument mapDoc = new XmlDocument();
                mapDoc.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, map.GetAttribute("resource")));
                foreach (XmlNode node in mapDoc.GetElementsByTagName("statements")[0].ChildNodes)
                {
                    XmlElement statement = node as XmlElement;
                    if (statement != null)
                        statements.Add(statement.GetAttribute("id"), statement);
                }
            }
            return new SqlMapper(new DataSource(source.GetAttribute("name"), source.GetAttribute("connectionString")), statements);
        }
    }
}

namespace IBatisNet.Common
{
    public interface IDataSource
    {
        string Name { get; }
        string ConnectionString { get; }
    }

    public class DataSource : IDataSource
    {
        public DataSource(string name, string connectionString)
        {
            Name = name;
            ConnectionString = connectionString;
        }

        public string Name { get; private set; }
        public string ConnectionString { get; private set; }
    }
}
