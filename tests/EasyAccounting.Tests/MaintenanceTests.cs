/*
 * Runs DatabaseMaintenance against a fresh test database in a temporary folder. The constructor
 * swaps in that database's connection and the setup values, and Dispose restores the values saved
 * in the field initializers. The tests cover the schema step that records the factor finance
 * debtor setting, listing categories and subjects from manuproject, and building ORDER BY clauses
 * from a SearchFilter. The program shares these static values, so the class runs in the Program
 * state collection.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using Access.Maintenance;
using AppShell;
using CourseCatalog;
using DataAccess;
using SubjectCatalog;
using ValdaLor.Code;
using ValdaLor.Entities;
using Xunit;

namespace EasyAccounting.Tests
{
    /// <summary>DatabaseMaintenance on a database made from data/schema.sql, as the build makes it.</summary>
    [Collection("Program state")]
    public class MaintenanceTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        /// <summary>
        /// Field initializers run before the constructor, so these capture the program's values
        /// before they are replaced.
        /// </summary>
        private readonly OleDbConnection savedConnection = DataHelper.MainConnection;
        private readonly DisplayInfo savedDisplay = Utils.DisplayData;
        private readonly string savedDirectory = AppSetup.ExecutableDirectory, savedFile = AppSetup.WebsiteAddress, savedCompany = AppSetup.CompanyName;

        public MaintenanceTests()
        {
            AppSetup.InitializeSettings();
            DataHelper.MainConnection = TestDatabase.Create(folder);
            AppSetup.ExecutableDirectory = folder + Path.DirectorySeparatorChar;
            AppSetup.WebsiteAddress = "450196";
            AppSetup.CompanyName = "company";
        }

        public void Dispose()
        {
            // The test connection is closed before the folder holding its file is deleted.
            DataHelper.MainConnection.Close();
            DataHelper.MainConnection = savedConnection;
            Utils.DisplayData = savedDisplay;
            AppSetup.ExecutableDirectory = savedDirectory;
            AppSetup.WebsiteAddress = savedFile;
            AppSetup.CompanyName = savedCompany;
            Directory.Delete(folder, true);
        }

        [Fact]
        public void SchemaUpdate_BacksUpFirst_SurvivesAFailingCommand_AndStillRecordsItsSetting()
        {
            Utils.DisplayData = new DisplayInfo();
            Utils.DisplayData.Read();
            // The stored settings hold 2 when the step reads them.
            Utils.DisplayData.FactorFinanceDebtor = 2;
            Utils.DisplayData.Save();

            // Under the hidden-string stand-in its commands fail, which the step swallows.
            DatabaseMaintenance.ApplyFactorFinanceDebtorSetting();

            // The step leaves the connection closed. The folder holds two files named as
            // WebsiteAddress was set in the constructor: the database and the backup the step
            // takes first.
            Assert.Equal("Closed", DataHelper.MainConnection.State.ToString());
            Assert.Equal(2, Directory.GetFiles(folder, "450196", SearchOption.AllDirectories).Length);
            DisplayInfo stored = new DisplayInfo();
            stored.Read();
            // Its commands failed, yet the step still stored 1 in place of the 2 saved above.
            Assert.Equal(1, stored.FactorFinanceDebtor);
        }

        [Fact]
        public void Subjects_AreListedByCategory_WithTheLanguageOfTheirKind()
        {
            // Row 1 is a category (SubMaster 1), and row 2 sits under it through SubMasterID 1.
            // Row 3 has no name and points at SubMasterID 9, which no row has.
            TestDatabase.Execute("INSERT INTO manuproject (SubID, Code, Name, SubMaster, SubMasterID, CreateDate, WhoCreate) VALUES (1, 'C1', 'Goods', 1, 0, '2024-01-02 00:00:00', 'admin')");
            TestDatabase.Execute("INSERT INTO manuproject (SubID, Code, Name, SubMaster, SubMasterID, CreateDate, WhoCreate) VALUES (2, 'S1', 'Pens', 0, 1, '2024-01-03 00:00:00', 'admin')");
            TestDatabase.Execute("INSERT INTO manuproject (SubID, Code, Name, SubMaster, SubMasterID, CreateDate, WhoCreate) VALUES (3, 'S2', '', 0, 9, '2024-01-04 00:00:00', 'clerk')");
            Utils.DisplayData = new DisplayInfo { ShowMobile = 2 };

            List<SubjectItem> categories = DatabaseMaintenance.GetAllCategories();
            Assert.Equal(new[] { "Goods" }, categories.ConvertAll(c => c.ToString()));

            // Category 1 gives only row 2. Its Title is its code and its Remarks is the first
            // sort-letter language.
            List<CourseItem> inGoods = DatabaseMaintenance.GetSubjectsByCategory(1);
            CourseItem pens = Assert.Single(inGoods);
            Assert.Equal(2, pens.SubID);
            Assert.Equal("S1", pens.Title);
            Assert.Equal(Utils.SortLetter1LanguageID, pens.Remarks);

            // Category 0 lists all three rows, and the category row carries the second sort-letter
            // language.
            List<CourseItem> all = DatabaseMaintenance.GetSubjectsByCategory(0);
            Assert.Equal(3, all.Count);
            Assert.Equal(Utils.SortLetter2LanguageID, all.Find(s => s.SubID == 1).Remarks);

            // The list shows the code, and the name after it where names are shown and there is one.
            Assert.Equal(new[] { "C1 - Goods", "S1 - Pens", "S2" }, DatabaseMaintenance.GetAllSubjects().ConvertAll(s => s.ToString()));
            // With ShowMobile at 1 instead of 2, the name is left off and only the code shows.
            Utils.DisplayData.ShowMobile = 1;
            Assert.Equal("C1", DatabaseMaintenance.GetAllSubjects()[0].ToString());
        }

        [Fact]
        public void BuildSortClause_TakesTheDefaultWithoutAFilterSort_AndAddsASecondFieldOnlyWhenItDiffers()
        {
            // The filter has no sort, so the default field is used, and false gives DESC.
            Assert.Equal(" ORDER BY Code DESC", DatabaseMaintenance.BuildSortClause("Code", false, new SearchFilter()));
            // Sort1 without SortAsc1 set comes out ASC. Sort2 differs from Sort1, so it is
            // appended.
            Assert.Equal(" ORDER BY Name ASC, Code DESC", DatabaseMaintenance.BuildSortClause("Code", false, new SearchFilter { Sort1 = "Name", Sort2 = "Code", SortAsc2 = false }));
            // Sort2 equal to Sort1 is dropped rather than repeated.
            Assert.Equal(" ORDER BY Name DESC", DatabaseMaintenance.BuildSortClause("Code", true, new SearchFilter { Sort1 = "Name", SortAsc1 = false, Sort2 = "Name" }));
            // A second field alone is not used.
            Assert.Equal(" ORDER BY Code ASC", DatabaseMaintenance.BuildSortClause("Code", true, new SearchFilter { Sort2 = "Name" }));
        }
    }
}
