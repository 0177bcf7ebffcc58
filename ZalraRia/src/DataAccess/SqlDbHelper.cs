/*
 * Runs SQL Server commands for a DataBag that supplies the connection, the transaction and the
 * parameter values. It follows the same path as the Oracle helper: make a connection if the bag
 * has none, build the command, bind parameters, log, then execute. Text commands bind each bag key
 * whose derived '@' name appears in the SQL. For stored procedures the parameter list is read from
 * sp_help, and parameters the bag has no key for are left out of the call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Text;
using System.Collections;
using ZalraRia.Vo;
using ZalraRia.Utility;

namespace ZalraRia.DataAccess
{
	public class SqlDbHelper
	{
		/// <summary>
		/// Needs a non-null bag with its Connection set; a null trx leaves the command without a
		/// transaction.
		/// </summary>
		public static SqlCommand PrepareCommand(SqlTransaction trx, string commandText, CommandType type, DataBag param)
		{
			SqlCommand cmd = (SqlCommand)param.Connection.CreateCommand();
			cmd.CommandText = commandText;
			cmd.CommandType = type;
		
			if (trx != null)
			{
				cmd.Transaction = trx;
			}
			
			AttachParameters(cmd, type, param);
            
            SQLLogging(cmd, param);

			return cmd;
		}

        public static void AttachParameters(SqlCommand command, CommandType type, DataBag param)
        {
            string commandText = command.CommandText;

            if (param != null)
            {
                if (type == CommandType.StoredProcedure)
                {
                    // The lookup runs on the command's own connection and transaction, because
                    // SqlClient rejects a command without the transaction while its connection has
                    // one pending.
                    DataSet _paramDataSet = GetStoredProcedureReport((SqlConnection)command.Connection, (SqlTransaction)command.Transaction, command.CommandText);

                    // The second table holds the procedure's parameters; with fewer than two
                    // tables or no rows the method falls through and adds no parameters.
                    if (_paramDataSet != null
                        && _paramDataSet.Tables.Count >= 2
                        && _paramDataSet.Tables[1].Rows.Count > 0)
                    {
                        DataTable _paramColumnInfo = _paramDataSet.Tables[1];

                        for (int j = 0; j < _paramColumnInfo.Rows.Count; j++)
                        {
                            // Each procedure parameter name, read from the Parameter_Name column,
                            // is matched against the bag; a name with no matching key is left off
                            // the command.
                            string parameterName = (string)_paramColumnInfo.Rows[j]["Parameter_Name"];

                            SqlParameter sp = GetParameter(command, param, parameterName);

                            if (sp != null)
                            {
                                command.Parameters.Add(sp);
                            }
                        }

                        return;
                    }

                }
                else if (type == CommandType.Text)
                {

                    IEnumerator ie = param.GetEnumerator();


                    while (ie.MoveNext())
                    {
                        // The '@' name comes from StringEx.SearchAndConcat; matching is by
                        // substring, so @ID is also added when the SQL holds only @ID2.
                        string paramName = StringEx.SearchAndConcat(ie.Current.ToString(), "@", true);

                        if (commandText.Contains(paramName)) // 쿼리 안에 Parameter이름이 포함되어 있는 경우만 추가 해줌.
                        {
                            command.Parameters.AddWithValue(paramName, param[ie.Current.ToString()]);
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Compares each bag key's '@' name exactly and case-sensitively with paramName and returns
        /// an Input parameter for the first match, carrying the bag's value for that key, or null
        /// when none matches; the parameter is not added to the command.
        /// </summary>
        public static SqlParameter GetParameter(SqlCommand command, DataBag param, string paramName)
        {
            SqlParameter sp = null;

            foreach (string de in param)
            {
                string dalParamName = StringEx.SearchAndConcat(de, "@", true);

                if (paramName.Equals(dalParamName))
                {
                    sp = command.CreateParameter();
                    sp.Direction = ParameterDirection.Input;
                    sp.ParameterName = dalParamName;
                    sp.Value = param[de];
                    break;
                }
            }

            return sp;
        }

        /// <summary>
        /// Returns null for a null connection or an empty name; otherwise fills a DataSet named
        /// StoredProcedure with the result sets sp_help returns for that object.
        /// </summary>
        public static DataSet GetStoredProcedureReport(SqlConnection conn, SqlTransaction trx, string spName)
        {
            DataSet _resultDataSet = null;

            if (conn != null
                && string.IsNullOrEmpty(spName) == false)
            {
                SqlCommand _command = conn.CreateCommand();
                _command.CommandText = "sp_help";
                _command.CommandType = CommandType.StoredProcedure;
                _command.Parameters.Add(new SqlParameter("@objname", spName));

                _resultDataSet = new DataSet("StoredProcedure");

                SqlDataAdapter _sqlAdapter = new SqlDataAdapter(_command);
                if (trx != null)
                {
                    // Set before Fill so the lookup runs inside the caller's pending transaction
                    // instead of failing.
                    _command.Transaction = trx;
                }
                _sqlAdapter.Fill(_resultDataSet);
            }

            return _resultDataSet;
        }

		public static DataSet ExecuteDataSet(SqlTransaction trx, string commandText, CommandType type, DataBag param)
		{
			// Only a missing connection is made; Fill below opens and closes a closed connection
			// by itself.
			if (param.Connection == null)
			{
				param.MakeConnection();
			}

			SqlCommand cmd = PrepareCommand(trx, commandText, type, param);
			DataSet ds = new DataSet();

			SqlDataAdapter adt = new SqlDataAdapter(cmd);
			adt.Fill(ds);

			return ds;
		}
		
		public static DataSet ExecuteDataSet(string commandText, CommandType type, DataBag param)
		{
			DataSet ds;
			try
			{
				// A bag holding a transaction that is not a SqlTransaction fails this cast with
				// InvalidCastException; null passes through as no transaction.
				ds = ExecuteDataSet((SqlTransaction)param.Transaction, commandText, type, param);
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
				ds = ExecuteDataSet((SqlTransaction)param.Transaction, commandText, CommandType.Text, param);
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return ds;

		}
        
		public static int ExecuteNonQuery(SqlTransaction trx, string commandText, CommandType type, DataBag param)
		{
			if (param.Connection == null)
			{
				param.MakeConnection();
			}

			SqlCommand cmd = PrepareCommand(trx, commandText, type, param);
			// ExecuteNonQuery needs an already open connection and returns the affected-row count.
			return cmd.ExecuteNonQuery();
		}

		public static int ExecuteNonQuery(string commandText, CommandType type, DataBag param)
		{
			int result;
			try
			{
				result = ExecuteNonQuery((SqlTransaction)param.Transaction, commandText, type, param);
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
				result = ExecuteNonQuery((SqlTransaction)param.Transaction, commandText, CommandType.Text, param);
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return result;
		}

		public static object ExecuteScalar(SqlTransaction trx, string commandText, CommandType type, DataBag param)
		{
			if (param.Connection == null)
			{
				param.MakeConnection();
			}

			SqlCommand cmd = PrepareCommand(trx, commandText, type, param);
			// Needs an open connection; returns the first column of the first row, or null when
			// there are no rows.
			return cmd.ExecuteScalar();
		}

		public static object ExecuteScalar(string commandText, CommandType type, DataBag param)
		{
			object obj;
			try
			{
				obj = ExecuteScalar((SqlTransaction)param.Transaction, commandText, type, param);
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
				obj = ExecuteScalar((SqlTransaction)param.Transaction, commandText, CommandType.Text, param);
			}
			catch (Exception ex)
			{
				throw ex;
			}

			return obj;
		}

        public static string GetParameterString(SqlParameter[] aParams)
        {
            StringBuilder _sb = new StringBuilder();

            foreach (SqlParameter _p in aParams)
            {
                // One line per parameter as "[name] : value" with each '@' removed, so @ID holding
                // 5 gives "[ID] : 5".
                _sb.AppendLine(
                                string.Format("[{0}] : {1}"
                                , _p.ParameterName.Replace("@","")
                                , _p.Value.ToString()
                                ));
            }

            return _sb.ToString();
        }

        /// <summary>
        /// Logs the command text and the bag's text, or None without a bag, at Debug level; bound
        /// values appear only as far as the bag's ToString shows them.
        /// </summary>
        private static void SQLLogging(SqlCommand cmd, DataBag param)
        {
            StringBuilder _sb = new StringBuilder();

            _sb.AppendLine("[SQL]");
            _sb.AppendLine(cmd.CommandText);
            _sb.AppendLine("[PARAMS]");
            _sb.AppendLine( (param == null) ? "None" : param.ToString());

            Diagnostic.Logger.LoggingHandler.Debug(_sb.ToString());
        }
	}
}
