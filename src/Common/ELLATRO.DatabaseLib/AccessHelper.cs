/*
 * Runs a query through OLE DB on the connection string given at construction, returning the filled
 * DataSet, or null with the exception message in strError.
 */
using System;
using System.Data;
using System.Data.OleDb;

namespace ELLATRO.DatabaseLib
{
    /// <summary>
    /// Access 数据库操作类
    /// </summary>
    public class AccessHelper
    {
        private string m_ConnectionString;

        /// <summary>
        /// 构造函数
        /// </summary>
        public AccessHelper(string connectionString)
        {
            m_ConnectionString = connectionString;
        }

        /// <summary>
        /// 执行查询，返回数据集
        /// </summary>
        public DataSet GetDataSet(string strSql, ref string strError)
        {
            try
            {
                OleDbDataAdapter da = new OleDbDataAdapter(strSql, m_ConnectionString);
                DataSet ds = new DataSet();
                da.Fill(ds);
                return ds;
            }
            catch (Exception ex)
            {
                // strError is left unchanged on success, so callers test the result for null
                // rather than the string.
                strError = ex.Message;
                return null;
            }
        }
    }
}
