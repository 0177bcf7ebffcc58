/*
 * Combines a name/value collection with one database connection and at most one transaction. The
 * named constructor reads the DBMS type, connection string and timeout from the DataBagList
 * configuration section. MakeConnection opens a SqlConnection or OracleConnection only when none
 * is held. BeginTransaction starts a transaction on that connection, and CommitTransaction,
 * RollbackTranaction, CloseConnection or Dispose finish it, all steered by the shared
 * _isInTransaction and _isUserRollback flags. CloseConnection commits pending work unless
 * IsUserRollback is set, whereas Dispose always rolls it back.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Data.OracleClient;
using System.Data.SqlClient;
using ZalraRia.Exceptions;

namespace ZalraRia.Vo
{
    /// <summary>
    /// 컨테이너와 Service 간의 데이터 교환을 위한 DataBag
    /// </summary>
    public class DataBag : UIDataCollector, IDisposable
    {
        #region enums

        /// <summary>
        /// RDBMS Type
        /// </summary>
        public enum DBMSTypes
        {
            /// <summary>
            /// SQL
            /// </summary>
            SQL,
            /// <summary>
            /// Oracle
            /// </summary>
            Oracle
        }
        #endregion

        #region Fields
        /// <summary>
        /// Created lazily by MakeConnection and set back to null by CloseConnection; Dispose
        /// releases it but leaves the reference in place.
        /// </summary>
        private DbConnection _connection;
        /// <summary>
        /// Stays non-null after CommitTransaction or RollbackTranaction; only CloseConnection and
        /// the Connection setter clear it.
        /// </summary>
        private DbTransaction _transaction;
        /// <summary>
        /// When true, CommitTransaction and CloseConnection roll back instead of committing; only
        /// CommitTransaction resets it, and only after passing its early-return checks.
        /// </summary>
        private bool _isUserRollback;
        /// <summary>
        /// True from BeginTransaction until the transaction is committed or rolled back, so no path
        /// finishes the same transaction twice.
        /// </summary>
        private bool _isInTransaction;
        #endregion

        #region Constructor

        /// <summary>
        /// 기본 생성자
        /// </summary>
        public DataBag(){}
        
        /// <summary>
        /// 데이터베이스 설정정보를 읽어 DataBag을 초기에 생성한다.
        /// </summary>
        /// <param name="dataBagName"></param>
        public DataBag(string dataBagName)
        {
            this.Name = dataBagName;

            // Requires a section registered as DataBagList, whose DataBags collection is keyed by
            // each element's name attribute.
            DataBagConfigSection section =
                ConfigurationManager.GetSection("DataBagList") as DataBagConfigSection;

            if (section.DataBags[this.Name] == null)
            {
                throw new FrameworkException("err_databag_config_element_not_found", "DataBagList", "dataBagName");
            }

            // Enum.Parse here is case-sensitive, so the setting must be exactly "SQL" or "Oracle",
            // or a numeric string such as "1", which parses to Oracle; any other value throws
            // ArgumentException.
            this.DBMSType = (DBMSTypes)Enum.Parse(typeof(DBMSTypes), section.DataBags[this.Name].DBMSType);
            this.ConnectionString = section.DataBags[this.Name].ConnectionString;
            this.CommandTimeout = section.DataBags[this.Name].CommandTimeout; 	
        }
        #endregion

        #region properties

        /// <summary>
        /// DataBag Name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// DataBag ConnectionString
        /// </summary>
        public string ConnectionString { get; set; }

        /// <summary>
        /// ExcuteTimeout
        /// </summary>
        public int CommandTimeout { get; set; }

        /// <summary>
        /// RDBMS Type
        /// </summary>
        public DBMSTypes DBMSType { get; set; }

        /// <summary>
        /// Connection
        /// </summary>
        public DbConnection Connection
        {
            get
            {
                return _connection;
            }
            // Replacing the connection rolls back an active transaction and closes the old
            // connection if it is open, then clears the transaction state; the old connection and
            // transaction are not disposed here, and null is accepted.
            set 
            {
                if (_connection != null)
                {
                    if (_connection.State == ConnectionState.Open)
                    {
                        if (_transaction != null && _isInTransaction == true)
                        {
                            _transaction.Rollback();
                        }
                        _connection.Close();
                    }
                }

                _transaction = null;
                _isInTransaction = false;
                _connection = value;
            }
        }

        /// <summary>
        /// Transaction
        /// </summary>
        public DbTransaction Transaction
        {
            get { return _transaction; }
        }

        /// <summary>
        /// this transaction is rollbacked or not.
        /// </summary>
        public bool IsUserRollback
        {
            get { return _isUserRollback; }
            set { _isUserRollback = value; }
        }

        /// <summary>
        /// this databag connected or not.
        /// </summary>
        public bool IsConnected
        {
            get 
            {
                if (_connection != null)
                {
                    // True only when a connection object exists and its state is Open; a held but
                    // closed connection reports false.
                    if (this.Connection.State == ConnectionState.Open)
                    {
                        return true;
                    }
                    else 
                    {
                        return false;
                    }
                }
                else 
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// is in transaction?
        /// </summary>
        public bool IsInTransaction 
        {
            // After CommitTransaction or RollbackTranaction the transaction object is still held,
            // but this returns false because the flag has been cleared.
            get 
            {
                if (_transaction == null)
                {
                    return false;
                }
                else
                {
                    return _isInTransaction;
                }
            }
        }
        #endregion

        #region method

        /// <summary>
        /// ConnectionString,DBMSType에 의한 connection을 만든다.
        /// </summary>
        public void MakeConnection()
        {
            try
            {
                if (this.DBMSType == DBMSTypes.SQL)
                {
                    // A connection already held is kept even if it is closed, so this call then
                    // opens nothing. If Open throws, the unopened connection remains assigned, and
                    // a later BeginTransaction is what discards and recreates it.
                    if (_connection == null)
                    {
                        _connection = new SqlConnection(this.ConnectionString);
                        _connection.Open();
                    }
                }
                else if (this.DBMSType == DBMSTypes.Oracle)
                {
                    if (_connection == null)
                    {
                        _connection = new OracleConnection(this.ConnectionString);
                        _connection.Open();
                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// DBMSType에 따라 매개변수로 전달한 connectionString으로
        /// connection을 만든다.
        /// </summary>
        public void MakeConnection(string connectionString)
        {
            // Uses the argument only; the ConnectionString property is left unchanged, so a later
            // reconnect through BeginTransaction uses the configured string instead.
            if (this.DBMSType == DBMSTypes.SQL)
            {
                if (_connection == null)
                {
                    _connection = new SqlConnection(connectionString);
                    _connection.Open();
                }
            }
            else if (this.DBMSType == DBMSTypes.Oracle)
            {
                if (_connection == null)
                {
                    _connection = new OracleConnection(connectionString);
                    _connection.Open();
                }
            }
        }

        /// <summary>
        /// connection을 닫음.
        /// </summary>
        public void CloseConnection()
        {
            // Order matters: the transaction is finished and disposed while the connection is
            // still open, then the connection is closed and cleared, so MakeConnection opens a
            // new one.
            if (_transaction != null)
            {
                if (_isInTransaction == true)
                {
                    // A pending transaction is committed here unless IsUserRollback was set, for
                    // example after an error that the caller flagged.
                    if (_isUserRollback == true)
                    {
                        _transaction.Rollback();
                    }
                    else
                    {
                        _transaction.Commit();
                    }
                }

                _transaction.Dispose();
                _transaction = null;
                _isInTransaction = false;
            }

            if (_connection != null)
            {
                if (_connection.State == ConnectionState.Open)
                {
                    _connection.Close();
                }

                _connection.Dispose();
                _connection = null;
            }
        }

        /// <summary>
        /// transaction을 시작.
        /// </summary>
        public void BeginTransaction()
        {
            // Ensures an open connection before beginning; a connection that exists but is not
            // Open is disposed and rebuilt from ConnectionString.
            if (_connection == null)
            {
                this.MakeConnection();
            }
            else if(_connection.State != ConnectionState.Open)
            {
                _connection.Dispose();
                _connection = null;
                this.MakeConnection();  
            }

            // Expects no transaction in progress; the previously held object is replaced, so
            // finish it first with CommitTransaction or RollbackTranaction.
            _transaction = _connection.BeginTransaction();
            _isInTransaction = true;
        }

        /// <summary>
        /// transaction 진행중 상황을 롤백시킴.
        /// </summary>
        public void RollbackTranaction()
        {
            // Each guard returns silently, so calling this with no connection, a closed connection
            // or no transaction is a no-op.
            if (_connection == null)
            {
                return;
            }

            if (_connection.State == ConnectionState.Closed)
            {
                return;
            }

            if (_transaction == null)
            {
                return;
            }

            if (_isInTransaction == true)
            {
                _transaction.Rollback();
            }

            // The transaction object is kept and IsUserRollback is left as is; a following
            // CommitTransaction therefore does nothing to the database, but it still resets that
            // flag.
            _isInTransaction = false;
        }

        /// <summary>
        /// transaction을 종료.
        /// </summary>
        /// <remarks>
        /// IsUserRollback=true 이면 상황을 롤백시킴, 또는 Commit시킴.
        /// </remarks>
        public void CommitTransaction()
        {
            if (_connection == null)
            {
                return;
            }

            if (_connection.State == ConnectionState.Closed)
            {
                return;
            }

            if (_transaction == null)
            {
                return;
            }

            // For example, with IsUserRollback true and a transaction active, the work is rolled
            // back and the flag resets to false, so the next transaction commits by default.
            if (_isUserRollback == true)
            {
                if (_isInTransaction == true)
                {
                    _transaction.Rollback();
                }
            }
            else
            {
                if (_isInTransaction == true)
                {
                    _transaction.Commit();
                }
            }

            _isUserRollback = false;
            _isInTransaction = false;
        }

        /// <summary>
        /// transaction과 connection을 모두 dispose 시킴.
        /// </summary>
        public void Dispose()
        {
            // Unlike CloseConnection, a pending transaction is always rolled back here, whatever
            // IsUserRollback says; the fields are not nulled afterward.
            if (_transaction != null)
            {
                if (_isInTransaction == true)
                {
                    _transaction.Rollback();
                }

                _transaction.Dispose();
            }

            if (_connection != null)
            {
                if (_connection.State == ConnectionState.Open)
                {
                    _connection.Close();
                }

                _connection.Dispose();
            }
        }
        #endregion
    }
}
