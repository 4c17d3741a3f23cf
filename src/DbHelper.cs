/*
 * Reads and writes rows of the t_sys_system key/value table for the current branch, against either
 * a SQL Server database (StartParam.ServerConnStr) or a local SQLite database
 * (StartParam.LocalConnStr). The two load methods build one parameterised IN query from the
 * requested names and fold the rows into a dictionary. The two save methods run one upsert
 * statement per dictionary entry inside a single transaction, using SQL text and parameters built
 * by the matching private helpers with the same numeric suffix. Errors are logged through
 * LogWriter rather than thrown, so callers get an empty dictionary or false instead of an
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace ViceDisplay {
	public class DbHelper : IDbHelper {

		#region 实现接口
		/// <summary>
		/// Returns a map from sys_var_id to sys_var_value for the requested names that have a row
		/// for StartParam.PosId. Names with no row are simply absent. A null or empty list, or any
		/// error, yields an empty dictionary.
		/// </summary>
		public Dictionary<string, string> LoadParamFromServerDb(List<string> paramNameList) {
			DataTable dtRe = new DataTable();
			Dictionary<string, string> paramData = new Dictionary<string, string>();
			if (paramNameList != null && paramNameList.Count > 0) {//设定读取的参数存在
				try {
					using (SqlConnection conn = new SqlConnection(StartParam.ServerConnStr)) {
						conn.Open();
						using (SqlCommand cmd = conn.CreateCommand()) {
							StringBuilder sb = new StringBuilder();
							sb.Append("select * from t_sys_system where branch_no = @branch_no and sys_var_id in (");
							// Each name gets its own numbered placeholder; for example, three
							// names build "in (@sys_var_id_0,@sys_var_id_1,@sys_var_id_2," before
							// the trailing comma is removed.
							int paramIndex = 0;
							foreach (string item in paramNameList) {
								string paramName = "@sys_var_id_" + paramIndex++;
								sb.Append(paramName);
								sb.Append(",");
								// A null name is sent as an empty string so that every placeholder
								// has a value.
								cmd.Parameters.Add(new SqlParameter(paramName, item ?? string.Empty));
							}
							// Drops the comma left after the last placeholder; the list is known
							// to be non-empty here, so at least one comma exists.
							sb.Remove(sb.Length - 1, 1);
							sb.Append(")");
							cmd.CommandText = sb.ToString();
							cmd.Parameters.Add(new SqlParameter("@branch_no", StartParam.PosId));
							using (SqlDataAdapter adpt = new SqlDataAdapter(cmd)) {
								adpt.Fill(dtRe); //查询显示结果;
							}
						}
					}
					foreach (DataRow dr in dtRe.Rows) {
						string sys_var_id = SISString.TryToString(dr["sys_var_id"], string.Empty);
						string sys_var_value = SISString.TryToString(dr["sys_var_value"], string.Empty);
						// Rows with an empty id are skipped, and for a repeated id the first row
						// read wins, so Add never throws on a duplicate key.
						if (!string.IsNullOrEmpty(sys_var_id) && !paramData.ContainsKey(sys_var_id)) {
							paramData.Add(sys_var_id, sys_var_value);
						}
					}
				} catch (Exception ex) {
					// Failures are only logged, so a caller cannot tell a failed read from a name
					// that has no row.
					LogWriter.WriteErrLog(ex);
				}
			}
			return paramData;
		}

		/// <summary>
		/// Same query and result rules as LoadParamFromServerDb, but run against the local SQLite
		/// database.
		/// </summary>
		public Dictionary<string, string> LoadParamFromLocalDb(List<string> paramNameList) {
			DataTable dtRe = new DataTable();
			Dictionary<string, string> paramData = new Dictionary<string, string>();
			if (paramNameList != null && paramNameList.Count > 0) {//设定读取的参数存在
				try {
					using (SQLiteConnection conn = new SQLiteConnection(StartParam.LocalConnStr)) {
						conn.Open();
						using (SQLiteCommand cmd = conn.CreateCommand()) {
							StringBuilder sb = new StringBuilder();
							sb.Append("select * from t_sys_system where branch_no = @branch_no and sys_var_id in (");
							int paramIndex = 0;
							foreach (string item in paramNameList) {
								string paramName = "@sys_var_id_" + paramIndex++;
								sb.Append(paramName);
								sb.Append(",");
								cmd.Parameters.Add(new SQLiteParameter(paramName, item ?? string.Empty));
							}
							sb.Remove(sb.Length - 1, 1);
							sb.Append(")");
							cmd.CommandTimeout = 30000;
							cmd.CommandText = sb.ToString();
							cmd.Parameters.Add(new SQLiteParameter("@branch_no", StartParam.PosId));
							using (SQLiteDataAdapter adpt = new SQLiteDataAdapter(cmd)) {
								adpt.Fill(dtRe); //查询显示结果;
							}
						}
					}
					foreach (DataRow dr in dtRe.Rows) {
						string sys_var_id = SISString.TryToString(dr["sys_var_id"], string.Empty);
						string sys_var_value = SISString.TryToString(dr["sys_var_value"], string.Empty);
						if (!string.IsNullOrEmpty(sys_var_id) && !paramData.ContainsKey(sys_var_id)) {
							paramData.Add(sys_var_id, sys_var_value);
						}
					}
				} catch (Exception ex) {
					LogWriter.WriteErrLog(ex);
				}
			}
			return paramData;
		}

		/// <summary>
		/// Upserts every entry of paramData for the current branch and operator in one transaction.
		/// Returns true only when every statement ran and the commit succeeded; on any error it
		/// rolls back, logs and returns false. An empty dictionary commits nothing and returns
		/// true, while a null one throws in the loop and returns false.
		/// </summary>
		public bool SaveParamToServerDb(Dictionary<string, string> paramData) {
			bool isOk = false;
			SqlTransaction tran = null;
			SqlConnection conn = null;
			SqlCommand cmd = null;
			try {
				conn = new SqlConnection(StartParam.ServerConnStr);
				conn.Open();
				cmd = conn.CreateCommand();
				// The transaction is started before any statement runs, so a failure on a later
				// entry also undoes the earlier ones.
				tran = conn.BeginTransaction();
				cmd.Connection = conn;
				cmd.Transaction = tran;
				int i = 0;
				SqlParameter[] para = null;
				string posId = StartParam.PosId;
				string operId = StartParam.OperId;
				foreach (var item in paramData) {
					// The command text and the parameter names share the index i, so statement i
					// refers only to the parameters created for entry i.
					cmd.CommandText = GetInsertSqlForServerDb(i);
					para = GetParameterForServerDb(item.Key, item.Value, posId, operId, i);
					// Clearing first means each execution carries only the current entry's
					// parameters.
					cmd.Parameters.Clear();
					foreach (var item2 in para) {
						cmd.Parameters.Add(item2);
					}
					cmd.ExecuteNonQuery();
					i++;
				}
				tran.Commit();
				isOk = true;
			} catch (Exception ex) {
				if (tran != null) {
					try {
						// Rollback errors are swallowed so that the original exception is the one
						// that gets logged.
						tran.Rollback();
					} catch (Exception) {
					}
				}
				LogWriter.WriteErrLog(ex);
			} finally {
				try {
					conn.Close();
					conn.Dispose();
				} catch (Exception) {
				}
			}
			return isOk;
		}

		private string GetInsertSqlForServerDb(int index) {
			StringBuilder sb = new StringBuilder();
			sb.Append("if exists(SELECT sys_var_id FROM t_sys_system where branch_no = @branch_no{0} and sys_var_id =@sys_var_id{0}) ");
			sb.Append(" begin ");
			// The update touches only the value and operator, so an existing row keeps its
			// sys_var_name and memo.
			sb.Append("Update t_sys_system set sys_var_value = @sys_var_value{0},oper_id = @oper_id{0} where sys_var_id = @sys_var_id{0} and branch_no = @branch_no{0}");
			sb.Append(" end ");
			sb.Append("else ");
			sb.Append(" begin ");
			sb.Append("insert into t_sys_system(sys_var_id,sys_var_name,sys_var_value,memo,branch_no,oper_id");
			sb.Append(") values (");
			sb.Append("@sys_var_id{0},@sys_var_name{0},@sys_var_value{0},@memo{0},@branch_no{0},@oper_id{0}");
			sb.Append(") ");
			sb.Append(" end ");
			return string.Format(sb.ToString(), "_" + index);
		}

		/// <summary>
		/// Supplies the six parameters referenced by the statement for the same index; the name and
		/// memo are always empty strings.
		/// </summary>
		private SqlParameter[] GetParameterForServerDb(string sys_var_id, string sys_var_value, string posId, string operId, int index) {
			SqlParameter[] sps = new SqlParameter[]{
					new SqlParameter("@sys_var_id_"+index , sys_var_id),
					new SqlParameter("@sys_var_name_"+index , ""),
					new SqlParameter("@sys_var_value_"+index , sys_var_value),
					new SqlParameter("@memo_"+index , ""),
					new SqlParameter("@branch_no_"+index , posId),
					new SqlParameter("@oper_id_"+index , operId)
			};
			return sps;
		}
		
		/// <summary>
		/// Local counterpart of SaveParamToServerDb, with the same transaction, rollback and return
		/// rules, using SQLite.
		/// </summary>
		public bool SaveParamToLocalDb(Dictionary<string, string> paramData) {
			bool isOk = false;
			SQLiteTransaction tran = null;
			SQLiteConnection conn = null;
			SQLiteCommand cmd = null;
			try {
				conn = new SQLiteConnection(StartParam.LocalConnStr);
				conn.Open();
				cmd = conn.CreateCommand();
				tran = conn.BeginTransaction();
				cmd.Connection = conn;
				cmd.Transaction = tran;
				int i = 0;
				SQLiteParameter[] para = null;
				string posId = StartParam.PosId;
				string operId = StartParam.OperId;
				foreach (var item in paramData) {
					cmd.CommandText = GetInsertSqlForLocalDb(i);
					para = GetParameterForLocalDb(item.Key, item.Value, posId, operId, i);
					cmd.Parameters.Clear();
					foreach (var item2 in para) {
						cmd.Parameters.Add(item2);
					}
					cmd.ExecuteNonQuery();
					i++;
				}
				tran.Commit();
				isOk = true;
			} catch (Exception ex) {
				if (tran != null) {
					try {
						tran.Rollback();
					} catch (Exception) {
					}
				}
				LogWriter.WriteErrLog(ex);
			} finally {
				try {
					conn.Close();
					conn.Dispose();
				} catch (Exception) {
				}
			}
			return isOk;
		}

		/// <summary>
		/// Uses SQLite INSERT OR REPLACE, so a row that conflicts on the table's unique key is
		/// replaced by these values. Which columns form that key is defined by the table, not here.
		/// Placeholders carry the same "_" + index suffix.
		/// </summary>
		private string GetInsertSqlForLocalDb(int index) {
			StringBuilder sb = new StringBuilder();
			sb.Append("INSERT OR REPLACE INTO t_sys_system (sys_var_id,sys_var_name,sys_var_value,memo,branch_no,oper_id) ");
			sb.Append("values (@sys_var_id{0},@sys_var_name{0},@sys_var_value{0},@memo{0},@branch_no{0},@oper_id{0}) ");
			return string.Format(sb.ToString(), "_" + index);
		}

		/// <summary>
		/// Builds the parameter set for entry index with the same "_" + index suffix as
		/// GetInsertSqlForLocalDb. Branch and operator come from the caller.
		/// </summary>
		private SQLiteParameter[] GetParameterForLocalDb(string sys_var_id, string sys_var_value, string posId, string operId, int index) {
			SQLiteParameter[] sps = new SQLiteParameter[]{
					new SQLiteParameter("@sys_var_id_"+index , sys_var_id),
					new SQLiteParameter("@sys_var_name_"+index , ""),
					new SQLiteParameter("@sys_var_value_"+index , sys_var_value),
					new SQLiteParameter("@is_changed_"+index , "否"),
					new SQLiteParameter("@sys_var_desc_"+index , DBNull.Value),
					new SQLiteParameter("@sys_ver_flag_"+index , "1"),
					new SQLiteParameter("@sys_inited_"+index , DBNull.Value),
					new SQLiteParameter("@memo_"+index , ""),
					new SQLiteParameter("@branch_no_"+index , posId),
					new SQLiteParameter("@oper_id_"+index , operId)
			};
			return sps;
		}
		#endregion
	}
}
