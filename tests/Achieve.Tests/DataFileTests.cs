/*
 * Round-trips a small DataSet through DataSetCacheFile. Each test saves the set to a temporary
 * file, opens the file with a fresh instance and compares the loaded rows with the originals.
 * Unencrypted files load with LoadDefault. Encrypted ones need Load with a hash computed from the
 * same path and password that were used when saving.
 */
using System.Data;
using System.IO;
using Xunit;

namespace Achieve.Tests
{
    public class DataFileTests
    {
        /// <summary>
        /// One Tasks table keyed by a Guid column, with one row holding a date and one holding
        /// DBNull, so null values must survive the round trip too.
        /// </summary>
        private static DataSet MakeDataSet()
        {
            DataSet ds = new DataSet("Doc");
            DataTable table = ds.Tables.Add("Tasks");
            DataColumn id = table.Columns.Add("Id", typeof(System.Guid));
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Due", typeof(System.DateTime));
            table.PrimaryKey = new[] { id };
            table.Rows.Add(System.Guid.NewGuid(), "Write report", new System.DateTime(2024, 5, 1));
            table.Rows.Add(System.Guid.NewGuid(), "Call Anna", System.DBNull.Value);
            return ds;
        }

        /// <summary>
        /// The using block closes the stream before Open reads the file. With a password, the file
        /// is written encrypted with a hint and a hash built from the path, which a later Load must
        /// reproduce.
        /// </summary>
        private static DataSetCacheFile SaveAndOpen(string path, DataSet ds, string password)
        {
            DataSetCacheFile file = new DataSetCacheFile();
            using (FileStream fs = File.Create(path))
            {
                if (password == null)
                    file.Save(fs, ds);
                else
                    file.SaveWithEncryption(fs, ds, true, DataSetCacheFile.ComputeFileHash(path, password), "hint");
            }
            DataSetCacheFile opened = new DataSetCacheFile();
            Assert.True(opened.Open(path));
            return opened;
        }

        private static void AssertSameRows(DataSet expected, DataSet actual)
        {
            // Comparing ItemArray covers every column, DBNull included, and the single primary key
            // column must be restored as well.
            DataTable a = expected.Tables["Tasks"], b = actual.Tables["Tasks"];
            Assert.Equal(a.Rows.Count, b.Rows.Count);
            for (int i = 0; i < a.Rows.Count; i++)
                Assert.Equal(a.Rows[i].ItemArray, b.Rows[i].ItemArray);
            Assert.Single(b.PrimaryKey);
        }

        [Fact]
        public void DataSetSavedWithoutPasswordLoadsBackEqual()
        {
            string path = Path.GetTempFileName();
            DataSet ds = MakeDataSet();
            DataSetCacheFile opened = SaveAndOpen(path, ds, null);
            Assert.False(opened.IsPasswordProtected());
            Assert.True(opened.LoadDefault());
            AssertSameRows(ds, opened.GetDataSet());
            File.Delete(path);
        }

        [Fact]
        public void DataSetSavedWithPasswordLoadsOnlyWithThatPassword()
        {
            string path = Path.GetTempFileName();
            DataSet ds = MakeDataSet();
            DataSetCacheFile opened = SaveAndOpen(path, ds, "secret");
            Assert.True(opened.IsPasswordProtected());
            // A hash from the wrong password must not load, while the right one loads the same
            // rows.
            Assert.False(opened.Load(DataSetCacheFile.ComputeFileHash(path, "wrong"), false));
            Assert.True(opened.Load(DataSetCacheFile.ComputeFileHash(path, "secret"), false));
            AssertSameRows(ds, opened.GetDataSet());
            File.Delete(path);
        }

        [Fact]
        public void DataSetWithShortColumnLoadsBackEqual()
        {
            string path = Path.GetTempFileName();
            DataSet ds = MakeDataSet();
            ds.Tables["Tasks"].Columns.Add("Order", typeof(short));
            // The negative value checks that the short column keeps its sign.
            ds.Tables["Tasks"].Rows[0]["Order"] = (short)-2;
            ds.Tables["Tasks"].Rows[1]["Order"] = (short)7;
            DataSetCacheFile opened = SaveAndOpen(path, ds, null);
            Assert.True(opened.LoadDefault());
            AssertSameRows(ds, opened.GetDataSet());
            File.Delete(path);
        }
    }
}
