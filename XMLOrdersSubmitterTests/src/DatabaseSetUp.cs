using System;
using NUnit.Framework;
using XML_Orders_Submitter.Classes;

namespace XML_Orders_Submitter_Tests
{
    /// <summary>
    /// Runs the tests from their own folder (the settings' path "data" is relative) and stores the
    /// connection settings of the test database that test.sh sets up, as the connection dialog does.
    /// </summary>
    [SetUpFixture]
    public class DatabaseSetUp
    {
        [OneTimeSetUp]
        public void SaveConnectionSettings()
        {
            Environment.CurrentDirectory = TestContext.CurrentContext.TestDirectory;
            DBAccess db = new DBAccess(Program.m_Key);
            db.ServerName = "127.0.0.1";
            db.DatabaseName = "xmlorders_test";
            db.Logon = "orders_app";
            db.Password = "orders_pass";
            db.EncryptionKey = Program.m_Key;
            Assert.IsTrue(db.SaveDatabaseSettings());
        }
    }
}
