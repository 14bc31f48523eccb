// 替身：代替 Windows 专用的 OLE DB 提供程序与 Jet 引擎，只含项目调用的成员；
// 数据库是带内联架构的 DataSet XML 文件，条件与排序由 DataTable.Select 计算。
using System.Data.Common;
using System.Linq;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    /// <summary>
    /// OLE DB 数据适配器
    /// </summary>
    public class OleDbDataAdapter
    {
        private static readonly Regex m_Query = new Regex(@"^Select\s+(?:Top\s+(\d+)\s+)?\*\s+From\s+\[?(\w+)\]?(?:\s+Where\s+(.+?))?(?:\s+ORDER\s+BY\s+(.+))?$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private string m_SelectCommandText;
        private string m_ConnectionString;

        /// <summary>
        /// 构造函数
        /// </summary>
        public OleDbDataAdapter(string selectCommandText, string selectConnectionString)
        {
            m_SelectCommandText = selectCommandText;
            m_ConnectionString = selectConnectionString;
        }

        /// <summary>
        /// 执行查询，把结果作为新表加入数据集，返回行数
        /// </summary>
        public int Fill(DataSet dataSet)
        {
            Match oMatch = m_Query.Match(m_SelectCommandText);
            DbConnectionStringBuilder oBuilder = new DbConnectionStringBuilder() { ConnectionString = m_ConnectionString };
            DataSet dsDatabase = new DataSet();
            dsDatabase.ReadXml(Convert.ToString(oBuilder["Data Source"]).Replace("|DataDirectory|", AppContext.BaseDirectory));

            DataTable dtSource = dsDatabase.Tables[oMatch.Groups[2].Value];
            if (dtSource == null)
            {
                // A missing table throws InvalidOperationException here; the real adapter throws
                // OleDbException.
                throw new InvalidOperationException("Table not found: " + oMatch.Groups[2].Value);
            }

            DataRow[] drs = dtSource.Select(oMatch.Groups[3].Value, oMatch.Groups[4].Value);
            if (oMatch.Groups[1].Success)
            {
                drs = drs.Take(Convert.ToInt32(oMatch.Groups[1].Value)).ToArray();
            }

            DataTable dt = dtSource.Clone();
            foreach (DataRow dr in drs)
            {
                dt.ImportRow(dr);
            }
            // The added table keeps the source table's name; the real adapter names it "Table".
            dataSet.Tables.Add(dt);
            return dt.Rows.Count;
        }
    }
}
