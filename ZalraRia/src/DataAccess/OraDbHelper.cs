/*
 * Runs Oracle commands for a DataBag, which supplies the connection, the transaction and the
 * parameter values. Each Execute method makes a connection when the bag has none. PrepareCommand
 * then builds the command, AttachParameters binds values from the bag, and the SQL is logged with
 * the bag's text at Debug level before the command runs. Text commands get one bind for each bag
 * key whose derived ':' name occurs in the SQL, while stored procedures have their parameters
 * derived from the database and filled from the bag. The shorter overloads read the transaction
 * from the bag and default the command type to Text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OracleClient;
using System.Collections;
using System.Diagnostics;
using System.Text;
using ZalraRia.Vo;
using ZalraRia.Utility;

namespace ZalraRia.DataAccess
{
    public class OraDbHelper
    {

        /// <summary>
        /// Needs a non-null bag whose Connection is already set, since it is dereferenced first;
        /// the Execute methods see to that. Transaction is assigned even when trx is null, which
        /// leaves the command outside any transaction.
        /// </summary>
        public static OracleCommand PrepareCommand(OracleTransaction trx, string commandText, CommandType type, DataBag param)
        {
            OracleCommand cmd = (OracleCommand)param.Connection.CreateCommand();
            cmd.CommandText = commandText;
            cmd.CommandType = type;            
            cmd.Transaction = trx;
            
            // Parameters are bound before logging, but the log prints the bag's text rather than
            // the bound parameters.
            AttachParameters(cmd, type, param);

            SQLLogging(cmd, param);

            return cmd;
        }

        /// <summary>
        /// A null bag adds nothing, and so does any command type other than StoredProcedure or
        /// Text.
        /// </summary>
        public static void AttachParameters(OracleCommand command, CommandType type, DataBag param)
        {
            string commandText = command.CommandText;

            if (param != null)
            {
                if (type == CommandType.StoredProcedure)
                {
                    // DeriveParameters needs an open connection; the flag records whether this
                    // method opened it, so it is closed again only in that case and a caller's
                    // open connection is left as found.
                    bool connOpenState = false;
                    if (command.Connection.State == ConnectionState.Closed)
                    {
                        command.Connection.Open();
                        connOpenState = true;
                    }

                    System.Data.OracleClient.OracleCommandBuilder.DeriveParameters(command);

                    if (connOpenState == true)
                    {
                        command.Connection.Close();
                    }

                    // Every derived parameter, including return and output ones, takes its value
                    // from the bag's indexer by parameter name, whether or not the bag holds that
                    // key.
                    foreach (OracleParameter op in command.Parameters)
                    {
                        if (ContainDatabagKey(op.ParameterName, param) == true)
                        {
                            op.Value = param[op.ParameterName];
                        }
                        else
                        {
                            op.Value = param[op.ParameterName];    // 존재하지 않는 parameter의 경우 DBNull이 입력됨.
                        }
                    }

                    return;
                }
                else if (type == CommandType.Text)
                {

                    IEnumerator ie = param.GetEnumerator();

                    while (ie.MoveNext())
                    {
                        // Matching against the SQL is by substring, so a derived name that is a
                        // prefix of a longer bind name in the text, such as :ID inside :ID2, is
                        // added as well.
                        string paramName = StringEx.SearchAndConcat(ie.Current.ToString(), ":", true);

                        if (commandText.Contains(paramName)) // 쿼리 안에 Parameter이름이 포함되어 있는 경우만 추가 해줌.
                        {
                            command.Parameters.AddWithValue(paramName, param[ie.Current.ToString()]);
                        }
                    }
                }
 
            }
        }

        /// <summary>
        /// Exact, case-sensitive search of the bag's keys; an empty bag gives false.
        /// </summary>
        public static bool ContainDatabagKey(string findKey, DataBag param)
        {
            foreach (string key in param.AllKeys)
            {
                if (key == findKey)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns an Input parameter for the first bag entry, in enumeration order, whose ':' name
        /// occurs in the command text, or null when none does; the parameter is created but not
        /// added to the command.
        /// </summary>
        public static OracleParameter GetParameter(OracleCommand command, DataBag param, string paramName)
        {   
            OracleParameter op = null;

            string commandText = command.CommandText;

            foreach (DictionaryEntry de in param)
            {
                string oracleParamName = StringEx.SearchAndConcat(de.Key.ToString(), ":", true);

                if (commandText.Contains(oracleParamName))
                {
                    op = command.CreateParameter();
                    op.Direction = ParameterDirection.Input;
                    op.ParameterName = oracleParamName;
                    op.Value = de.Value;                        

                    break;
                }
            }

            return op;
        }
        
        /// <summary>
        /// Returns null for a null connection or an empty name; otherwise it calls the stored
        /// procedure "sp_help" with the name as :objname and fills a DataSet named StoredProcedure
        /// with the result sets it returns.
        /// </summary>
        public static DataSet GetStoredProcedureReport(OracleConnection conn, string spName)
        {
            DataSet _resultDataSet = null;

            if (conn != null 
                && string.IsNullOrEmpty(spName) == false)
            {                                
                OracleCommand _command = conn.CreateCommand();
                _command.CommandText = "sp_help";
                _command.CommandType = CommandType.StoredProcedure;
                _command.Parameters.Add(new OracleParameter(":objname", spName));

                _resultDataSet = new DataSet("StoredProcedure");

                OracleDataAdapter _sqlAdapter = new OracleDataAdapter(_command);
                _sqlAdapter.Fill(_resultDataSet);
            }

            return _resultDataSet;
        }

        public static DataSet ExecuteDataSet(OracleTransaction trx, string commandText, CommandType type, DataBag param)
        {
            // Only a missing connection is made here; an existing one is reused as it is.
            if (param.Connection == null)
            {
                param.MakeConnection();
            }

            OracleCommand cmd = PrepareCommand(trx, commandText, type, param);
            DataSet ds = new DataSet();

            // Fill opens a closed connection for the call and closes it again, so this path works
            // whether or not the bag's connection is open.
            OracleDataAdapter adt = new OracleDataAdapter(cmd);
            adt.Fill(ds);

            return ds;
        }

        public static DataSet ExecuteDataSet(string commandText, CommandType type, DataBag param)
        {
            DataSet ds;
            try
            {
                // The transaction comes from the bag; a bag holding another provider's transaction
                // fails this cast with InvalidCastException, while null passes through.
                ds = ExecuteDataSet((OracleTransaction)param.Transaction, commandText, type, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ds;
        }

        public static DataSet ExecuteDataSet(string commandText, DataBag param)
        {
            DataSet ds;
            try
            {
                ds = ExecuteDataSet((OracleTransaction)param.Transaction, commandText, CommandType.Text, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return ds;

        }




        public static int ExecuteNonQuery(OracleTransaction trx, string commandText, CommandType type, DataBag param)
        {
            if (param.Connection == null)
            {
                param.MakeConnection();
            }

            OracleCommand cmd = PrepareCommand(trx, commandText, type, param);
            // Unlike Fill, ExecuteNonQuery does not open the connection itself, so the bag's
            // connection must already be open; the result is the affected-row count.
            return cmd.ExecuteNonQuery();
        }

        public static int ExecuteNonQuery(string commandText, CommandType type, DataBag param)
        {
            int result;
            try
            {
                result = ExecuteNonQuery((OracleTransaction)param.Transaction, commandText, type, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        public static int ExecuteNonQuery(string commandText, DataBag param)
        {
            int result;
            try
            {
                result = ExecuteNonQuery((OracleTransaction)param.Transaction, commandText, CommandType.Text, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return result;
        }

        public static object ExecuteScalar(OracleTransaction trx, string commandText, CommandType type, DataBag param)
        {
            if (param.Connection == null)
            {
                param.MakeConnection();
            }

            OracleCommand cmd = PrepareCommand(trx, commandText, type, param);
            // Returns the first column of the first row, or null when the query yields no rows;
            // the connection must already be open here too.
            return cmd.ExecuteScalar();
        }

        public static object ExecuteScalar(string commandText, CommandType type, DataBag param)
        {
            object obj;
            try
            {
                obj = ExecuteScalar((OracleTransaction)param.Transaction, commandText, type, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return obj;
        }

        public static object ExecuteScalar(string commandText, DataBag param)
        {
            object obj;
            try
            {
                obj = ExecuteScalar((OracleTransaction)param.Transaction, commandText, CommandType.Text, param);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return obj;
        }

        public static object ExecuteScalar(string commandText, CommandType type)
        {
            object obj;
            try
            {
                obj = ExecuteScalar(null, commandText, type, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return obj;
        }

        public static object ExecuteScalar(string commandText)
        {
            object obj;
            try
            {
                obj = ExecuteScalar(null, commandText, CommandType.Text, null);
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return obj;
        }

        public static string GetParameterString(OracleParameter[] aParams)
        {
            StringBuilder _sb = new StringBuilder();

            foreach (OracleParameter _p in aParams)
            {
                // One line per parameter as "[name] : value" with every ':' removed from the name,
                // so :ID holding 5 becomes "[ID] : 5".
                _sb.AppendLine(string.Format("[{0}] : {1}", _p.ParameterName.Replace(":", ""), _p.Value.ToString()));
            }

            return _sb.ToString();
        }

        /// <summary>
        /// Writes the SQL and the bag's own text, or None without a bag, to LoggingHandler at Debug
        /// level.
        /// </summary>
        private static void SQLLogging(OracleCommand cmd, DataBag param)
        {
            StringBuilder _sb = new StringBuilder();

            _sb.AppendLine("[SQL]");
            _sb.AppendLine(cmd.CommandText);
            _sb.AppendLine("[PARAMS]");
            _sb.AppendLine((param == null) ? "None" : param.ToString());

            Diagnostic.Logger.LoggingHandler.Debug(_sb.ToString());
        }

    }

}
