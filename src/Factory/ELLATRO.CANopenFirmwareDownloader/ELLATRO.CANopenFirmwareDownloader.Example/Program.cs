/*
 * Console demo of the drive-model data layer: from a company flag, model and sub-model number and
 * an optional filter, it prints the matching record, the top list for the flag and the full or
 * filtered list, adding the layer's error message when a call gives null.
 */
using System;
using System.Data;

using ELLATRO.CANopenFirmwareDownloader.DAL;
using ELLATRO.CANopenFirmwareDownloader.Model;

namespace ELLATRO.CANopenFirmwareDownloader.Example
{
    /// <summary>
    /// 示例：companyFlag modelNo subModelNo [filter]
    /// </summary>
    public class Program
    {
        /// <summary>
        /// 程序入口
        /// </summary>
        public static void Main(string[] args)
        {
            DriveModels oDriveModels = new DriveModels();
            // Fewer than three arguments throws IndexOutOfRangeException, and non-numeric model
            // numbers throw FormatException.
            DriveModelsInfo oDriveModelsInfo = oDriveModels.GetDriveModelsInfo(args[0], Convert.ToInt32(args[1]), Convert.ToInt32(args[2]));
            Console.WriteLine(oDriveModelsInfo == null ? "Info: none found " + oDriveModels.ErrorMessage : string.Format("Info: {0} {1} {2} {3}", oDriveModelsInfo.CompanyFlag_CD, oDriveModelsInfo.PartNumber_TX, oDriveModelsInfo.ModelNo_ID, oDriveModelsInfo.SubModelNo_ID));
            // C# evaluates arguments left to right, so ErrorMessage is read after the list call
            // and reflects it.
            Print("Top", oDriveModels.GetTopDriveModelsList(args[0]), oDriveModels.ErrorMessage);
            Print("List", args.Length > 3 ? oDriveModels.GetDriveModelsList(args[3]) : oDriveModels.GetDriveModelsList(), oDriveModels.ErrorMessage);
        }

        private static void Print(string strTitle, DataTable dt, string strError)
        {
            if (dt == null)
            {
                Console.WriteLine(strTitle + ": null " + strError);
                return;
            }

            foreach (DataRow dr in dt.Rows)
            {
                Console.WriteLine(strTitle + ": " + dr["PartNumber_TX"]);
            }
        }
    }
}
