/*
 * Reads and writes named parameters in the local SQLite table SysParms, scoped by a tenant id
 * parsed from StartParam.BranchNo, as the IDbHelper implementation. Loading builds one
 * parameterised IN query from the requested key names and turns the rows into a dictionary. Saving
 * runs one INSERT OR REPLACE per pair inside a single transaction. The two private helpers produce
 * matching index-suffixed SQL text and parameters for that save. The server-side members do no
 * database work: one returns a new empty dictionary, the other returns false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SQLite;
using System.Data;

namespace ViceDisplay
{
    /// <summary>
    /// 后招牌数据处理类
    /// </summary>
    public class TDDbHelper : IDbHelper
    {
        public Dictionary<string, string> LoadParamFromServerDb(List<string> paramNameList)
        {
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// 加载参数
        /// </summary>
        public Dictionary<string, string> LoadParamFromLocalDb(List<string> paramNameList)
        {
            // The dictionary starts empty and is returned on every path, so a null or empty key
            // list, a failed query or no matching rows all give an empty result rather than null.
            DataTable dtParam = new DataTable();
            Dictionary<string, string> resultParam = new Dictionary<string, string>();
            if (paramNameList != null && paramNameList.Count > 0)
            {
                try
                {
                    using (SQLiteConnection Con = new SQLiteConnection(StartParam.LocalConnStr))
                    {
                        Con.Open();
                        using (SQLiteCommand cmd = Con.CreateCommand())
                        {
                            StringBuilder sbSql = new StringBuilder();
                            // For the list ["A","B"], the loop below turns this into "select *
                            // from SysParms where TenantId = @TenantId and KeyId in
                            // (@KeyId_0,@KeyId_1)".
                            sbSql.Append("select * from SysParms where TenantId = @TenantId and KeyId in (");
                            int keyIndex = 0;
                            foreach (string paramName in paramNameList)
                            {
                                sbSql.Append("@KeyId_" + keyIndex.ToString() + ",");
                                cmd.Parameters.Add(new SQLiteParameter("@KeyId_" + keyIndex.ToString(), paramName));
                                keyIndex++;
                            }
                            // Drops the trailing comma after the last placeholder. The list is
                            // known to be non-empty here, so there is always one to remove.
                            sbSql.Remove(sbSql.Length - 1, 1);
                            sbSql.Append(")");
                            cmd.CommandTimeout = 30000;
                            cmd.CommandText = sbSql.ToString();
                            // If BranchNo is not a valid long, long.Parse throws. The catch below
                            // logs the error and the method returns an empty dictionary.
                            cmd.Parameters.Add(new SQLiteParameter("@TenantId", long.Parse(StartParam.BranchNo)));
                            using (SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd))
                            {
                                adapter.Fill(dtParam);
                            }
                        }
                    }
                    if (dtParam != null && dtParam.Rows.Count > 0)
                    {
                        string keyId,keyValue;
                        foreach (DataRow dr in dtParam.Rows)
                        {
                            keyId=SISString.TryToString(dr["KeyId"], string.Empty);
                            keyValue = SISString.TryToString(dr["KeyValue"], string.Empty);
                            // Rows with an empty key are skipped, and if a key appears more than
                            // once, the first row read wins.
                            if (!string.IsNullOrEmpty(keyId) && !resultParam.ContainsKey(keyId))
                            {
                                resultParam.Add(keyId, keyValue);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogWriter.WriteErrLog(ex);
                }
            }
            return resultParam;
        }

        /// <summary>
        /// 保存参数至服务器端
        /// </summary>
        public bool SaveParamToServerDb(Dictionary<string, string> paramData)
        {
            return false;
        }

        /// <summary>
        /// 保存参数至本地
        /// </summary>
        public bool SaveParamToLocalDb(Dictionary<string, string> paramData)
        {
            bool isOk = false;
            SQLiteTransaction trans = null;
            SQLiteConnection localCon = null;
            SQLiteCommand localCmd = null;
            try
            {
                localCon = new SQLiteConnection(StartParam.LocalConnStr);
                localCon.Open();
                localCmd = localCon.CreateCommand();
                // All inserts share one transaction, so either every pair is saved or, after a
                // failure, the rollback leaves none saved.
                trans = localCon.BeginTransaction();
                localCmd.Connection = localCon;
                localCmd.Transaction = trans;
                int index = 0;
                SQLiteParameter[] p;
                long tenantId = long.Parse(StartParam.BranchNo);
                // An empty dictionary commits an empty transaction and returns true. A null
                // dictionary throws here and ends up logged and returning false.
                foreach (KeyValuePair<string, string> keyValue in paramData)
                {
                    // Each pair gets its own statement with a fresh index suffix, and the
                    // parameters are cleared first so names from the previous pair are not left on
                    // the command.
                    localCmd.CommandText = GetInsertSqlForLocalDb(index);
                    p = GetParameterForLocalDb(keyValue.Key, keyValue.Value, tenantId, index);
                    localCmd.Parameters.Clear();
                    foreach (SQLiteParameter parameter in p)
                    {
                        localCmd.Parameters.Add(parameter);
                    }
                    localCmd.ExecuteNonQuery();
                    index++;
                }
                trans.Commit();

                isOk = true;
            }
            catch (Exception ex)
            {
                // The rollback's own errors are swallowed so that the original exception is still
                // the one logged.
                if (trans != null)
                {
                    try
                    {
                        trans.Rollback();
                    }
                    catch (Exception)
                    {
                    }
                }
                LogWriter.WriteErrLog(ex);
            }
            finally
            {
                try
                {
                    // If the connection constructor threw, localCon is still null here. The
                    // resulting exception is swallowed by the empty catch.
                    localCon.Close();
                    localCon.Dispose();
                }
                catch (Exception)
                { 
                }
            }
            return isOk;
        }
        private string GetInsertSqlForLocalDb(int index)
        {
            StringBuilder sbSql = new StringBuilder();
            sbSql.Append("INSERT OR REPLACE INTO SysParms (TenantId,KeyId,KeyValue) ");
            sbSql.Append("values (@TenantId{0},@KeyId{0},@KeyValue{0}) ");
            // Index 2 yields "@TenantId_2", "@KeyId_2" and "@KeyValue_2". These must match the
            // names built in GetParameterForLocalDb.
            return string.Format(sbSql.ToString(), "_" + index.ToString());
        }
        /// <summary>
        /// Builds the three parameters whose names match the placeholders from
        /// GetInsertSqlForLocalDb for the same index. Changing the naming in one of the two methods
        /// requires the same change in the other.
        /// </summary>
        private SQLiteParameter[] GetParameterForLocalDb(string keyId, string keyValue, long tenantId, int index)
        {
            SQLiteParameter[] p = new SQLiteParameter[]
                 {
                      new SQLiteParameter("@TenantId_"+index.ToString(),tenantId)
                     ,new SQLiteParameter("@KeyId_"+index.ToString(),keyId)
                     ,new SQLiteParameter("@KeyValue_"+index.ToString(),keyValue)
                };
            return p;
        }
    }
}
