namespace ELLATRO.CANopenFirmwareDownloader.Model
{
    /// <summary>
    /// 驱动器型号信息
    /// </summary>
    public class DriveModelsInfo
    {
        /// <summary>
        /// 公司标志
        /// </summary>
        public string CompanyFlag_CD { get; set; }

        /// <summary>
        /// 料号
        /// </summary>
        public string PartNumber_TX { get; set; }

        /// <summary>
        /// 型号编号
        /// </summary>
        public int ModelNo_ID { get; set; }

        /// <summary>
        /// 子型号编号
        /// </summary>
        public int SubModelNo_ID { get; set; }
    }
}
