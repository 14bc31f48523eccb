/*
 * Reads drive model records from the [DriveModels] table through one AccessHelper, whose
 * connection comes from the "Database" app setting. Each query method builds SQL text, runs it
 * with GetDataSet, and returns either one DriveModelsInfo or a whole DataTable. Every method
 * catches its own exceptions, stores the message in ErrorMessage and returns null. Rows whose
 * CompanyFlag_CD is 'C' match whatever company flag the caller passes.
 */
using System;
using System.Data;
using System.Configuration;

using ELLATRO.DatabaseLib;
using ELLATRO.CANopenFirmwareDownloader.Model;

namespace ELLATRO.CANopenFirmwareDownloader.DAL
{
    /// <summary>
    /// 驱动器型号数据库操作类
    /// </summary>
    public class DriveModels
    {
        /// <summary>
        /// Created once per instance and reused by every query method below.
        /// </summary>
        private AccessHelper m_AccessLib;
        /// <summary>
        /// Only the catch blocks write this, and a later successful call does not clear it, so an
        /// old message can remain after a good result.
        /// </summary>
        private string m_ErrorMessage = string.Empty;
        /// <summary>
        /// 构造函数
        /// </summary>
        public DriveModels()
        {
            m_AccessLib = new AccessHelper(ConfigurationManager.AppSettings["Database"]);
        }

        /// <summary>
        /// 获取错误信息
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return m_ErrorMessage;
            }
            set
            {
                m_ErrorMessage = value;
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside its quoted SQL literal, e.g. A'B
        /// becomes A''B; null passes through and string.Format renders it as empty.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 获取驱动器型号设置
        /// </summary>
        /// <returns>驱动器型号设置</returns>
        public DriveModelsInfo GetDriveModelsInfo(string companyFlag, int modelNo, int subModelNo_ID)
        {
            string strSql = string.Empty;
            // A sub model of 0 or less drops the SubModelNo_ID condition, so the first row for the
            // model number is returned whatever its sub model.
            if (subModelNo_ID > 0)
            {
                strSql = string.Format("Select Top 1 * From [DriveModels] Where (CompanyFlag_CD = 'C' Or CompanyFlag_CD = '{0}') And ModelNo_ID = {1} And SubModelNo_ID = {2}", EscapeSql(companyFlag), modelNo, subModelNo_ID);
            }
            else
            {
                strSql = string.Format("Select Top 1 * From [DriveModels] Where (CompanyFlag_CD = 'C' Or CompanyFlag_CD = '{0}') And ModelNo_ID = {1}", EscapeSql(companyFlag), modelNo);
            }

            try
            {
                string strError = string.Empty;

                DataSet ds = m_AccessLib.GetDataSet(strSql, ref strError);

                // Top 1 yields at most one row, so a count of one means a match; no match returns
                // null without setting ErrorMessage.
                if (ds != null && ds.Tables[0].Rows.Count == 1)
                {
                    // Convert.ToString turns a DBNull text column into an empty string, while
                    // Convert.ToInt32 throws on DBNull, which lands in the catch below.
                    DriveModelsInfo oDriveModelsInfo = new DriveModelsInfo()
                    {
                        CompanyFlag_CD = Convert.ToString(ds.Tables[0].Rows[0]["CompanyFlag_CD"]),
                        PartNumber_TX = Convert.ToString(ds.Tables[0].Rows[0]["PartNumber_TX"]),
                        ModelNo_ID = Convert.ToInt32(ds.Tables[0].Rows[0]["ModelNo_ID"]),
                        SubModelNo_ID = Convert.ToInt32(ds.Tables[0].Rows[0]["SubModelNo_ID"])
                    };

                    return oDriveModelsInfo;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                m_ErrorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 获取驱动器型号列表
        /// </summary>
        public DataTable GetDriveModelsList()
        {
            string strSql = "Select * From [DriveModels]";

            // Rows come back sorted by part number.
            strSql += " ORDER BY [PartNumber_TX]";

            try
            {
                string strError = string.Empty;
                DataSet ds = m_AccessLib.GetDataSet(strSql, ref strError);

                // A DataSet with no tables gives null, but an empty table is returned as is, so
                // callers must check both.
                if (ds == null || ds.Tables.Count == 0)
                {
                    return null;
                }

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                m_ErrorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 获取驱动器型号列表
        /// </summary>
        public DataTable GetDriveModelsList(string filter)
        {
            string strSql = "Select * From [DriveModels]";

            // The filter text is inserted as the whole WHERE body, e.g. "ModelNo_ID = 3"; an empty
            // string lists every row.
            if (filter != string.Empty)
            {
                strSql += " Where " + filter;
            }

            strSql += " ORDER BY [PartNumber_TX]";

            try
            {
                string strError = string.Empty;
                DataSet ds = m_AccessLib.GetDataSet(strSql, ref strError);

                if (ds == null || ds.Tables.Count == 0)
                {
                    return null;
                }

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                m_ErrorMessage = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 获取指定公司的驱动器型号列表
        /// </summary>
        public DataTable GetTopDriveModelsList(string companyFlag)
        {
            // Uses the same 'C'-or-caller company rule as GetDriveModelsInfo, but returns all
            // matching rows rather than the first.
            string strSql = string.Format("Select * From [DriveModels] Where ([CompanyFlag_CD] = 'C' Or [CompanyFlag_CD] = '{0}')", EscapeSql(companyFlag));

            strSql += " ORDER BY [PartNumber_TX]";

            try
            {
                string strError = string.Empty;
                DataSet ds = m_AccessLib.GetDataSet(strSql, ref strError);

                if (ds == null || ds.Tables.Count == 0)
                {
                    return null;
                }

                return ds.Tables[0];
            }
            catch (Exception ex)
            {
                m_ErrorMessage = ex.Message;
                return null;
            }
        }
    }
}
