// Stand-in for IBatisNet's ISqlMapSession, written from its callers (004 IBatisHelper and BizBase,
// 003 HospitalSvc): one Npgsql connection and the transaction begun on it.
using System.Data;
using Npgsql;

namespace IBatisNet.DataMapper
{
    /// <summary>
    /// Unlike IBatisNet's session, which can also roll back, this interface has no rollback member;
    /// CloseConnection only disposes a transaction that was not committed.
    /// </summary>
    public interface ISqlMapSession
    {
        IDbConnection Connection { get; }
        IDbTransaction Transaction { get; }
        void OpenConnection();
        void CommitTransaction();
        void CloseConnection();
    }

    public class SqlMapSession : ISqlMapSession
    {
        private readonly NpgsqlConnection _connection;
        private NpgsqlTransaction _transaction;

        public SqlMapSession(string connectionString)
        {
            _connection = new NpgsqlConnection(connectionString);
        }

        public IDbConnection Connection { get { return _connection; } }
        public IDbTransaction Transaction { get { return _transaction; } }

        public void OpenConnection()
        {
            if (_connection.State != ConnectionState.Open)
                _connection.Open();
        }

        public void BeginTransaction()
        {
            OpenConnection();
            _transaction = _connection.BeginTransaction();
        }

        public void CommitTransaction()
        {
            _transaction.Commit();
            _transaction.Dispose();
            _transaction = null;
        }

        public void CloseConnection()
        {
            if (_transaction != null)
            {
                _transaction.Dispose();
                _transaction = null;
            }
            _connection.Close();
        }

        public NpgsqlCommand CreateCommand(string sql)
        {
            return new NpgsqlCommand(sql, _connection, _transaction);
        }
    }
}
