/*
 * xUnit tests that pin the rows the drive-model data layer returns for lookups, full and filtered
 * lists and the top list, comparing part numbers in order.
 */
using System.Data;
using System.Linq;

using ELLATRO.CANopenFirmwareDownloader.DAL;
using Xunit;

namespace ELLATRO.CANopenFirmwareDownloader.Tests
{
    public class DriveModelsTests
    {
        /// <summary>
        /// xUnit builds a new test-class instance for each test, so every test gets its own
        /// DriveModels.
        /// </summary>
        private DriveModels m_DriveModels = new DriveModels();

        /// <summary>
        /// Joins part numbers in row order, so assertions check order too; a null table throws
        /// NullReferenceException instead of failing an assertion.
        /// </summary>
        private static string PartNumbers(DataTable dt)
        {
            return string.Join(",", dt.Rows.Cast<DataRow>().Select(dr => (string)dr["PartNumber_TX"]));
        }

        [Fact]
        public void GetDriveModelsInfo()
        {
            Assert.Equal("ED3-2001", m_DriveModels.GetDriveModelsInfo("A", 2, 2).PartNumber_TX);
            Assert.Equal(2, m_DriveModels.GetDriveModelsInfo("A", 2, 0).ModelNo_ID);
            Assert.Equal("A", m_DriveModels.GetDriveModelsInfo("A", 1, 1).CompanyFlag_CD);
            Assert.Null(m_DriveModels.GetDriveModelsInfo("A", 3, 0));
        }

        [Fact]
        public void GetDriveModelsList()
        {
            Assert.Equal("ED3-1000,ED3-2000,ED3-2001,ED3-3000", PartNumbers(m_DriveModels.GetDriveModelsList()));
        }

        [Fact]
        public void GetDriveModelsListWithFilter()
        {
            Assert.Equal("ED3-2000,ED3-2001", PartNumbers(m_DriveModels.GetDriveModelsList("[ModelNo_ID] = 2")));
            // A filter naming an unknown column yields null, not an exception.
            Assert.Null(m_DriveModels.GetDriveModelsList("Foo = 1"));
        }

        [Fact]
        public void GetTopDriveModelsList()
        {
            Assert.Equal("ED3-1000,ED3-2000,ED3-2001", PartNumbers(m_DriveModels.GetTopDriveModelsList("A")));
            Assert.Equal("ED3-2000,ED3-2001", PartNumbers(m_DriveModels.GetTopDriveModelsList("A' Or 'x'='x")));
        }
    }
}
