/*
 * Checks that DBSettings.xml written through the connection dialog's key is read back under
 * Program.m_Key. Each test saves the existing file's text first and puts it back afterwards, so
 * the settings used by other runs are left as they were.
 */
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using XML_Orders_Submitter.Classes;
using XML_Orders_Submitter.Forms;

namespace XML_Orders_Submitter_Tests
{
    [TestFixture]
    public class ConnectionSettingsTests
    {
        [Test]
        public void SettingsSavedByTheDialogAreReadBackByProgram()
        {
            string file = Path.Combine(TestContext.CurrentContext.TestDirectory, "DBSettings.xml");
            // null means there was no file before, so the finally block deletes the one this test
            // creates.
            string before = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                string dialogKey;
                using (frmConBuilder dialog = new frmConBuilder())
                    dialogKey = dialog.m_Key;
                // The file is saved with the dialog's key and read with Program.m_Key, so the
                // round trip only succeeds when the two keys are equal.
                DBAccess saved = new DBAccess(dialogKey);
                saved.ServerName = "127.0.0.1,14330";
                saved.DatabaseName = "orders";
                saved.Logon = "orders_app";
                saved.Password = "s3cret";
                saved.PacketSize = DBAccess.PacketSizes.Large;
                saved.ConnectionTimeout = 15;
                saved.CommandTimeout = 60;
                saved.EncryptionKey = dialogKey;
                Assert.IsTrue(saved.SaveDatabaseSettings());

                DBAccess read = new DBAccess(Program.m_Key);
                TextBox password = new TextBox();
                read.FillPasswordTextbox(ref password);
                Assert.AreEqual("s3cret", password.Text);
                Assert.AreEqual("127.0.0.1,14330", read.ServerName);
                Assert.AreEqual("orders", read.DatabaseName);
                Assert.AreEqual("orders_app", read.Logon);
                Assert.AreEqual(DBAccess.PacketSizes.Large, read.PacketSize);
                Assert.AreEqual(15, read.ConnectionTimeout);
                Assert.AreEqual(60, read.CommandTimeout);

                // With a different key, decryption fails before any field is read, so ServerName
                // keeps its "" default.
                Assert.AreEqual("", new DBAccess("another key").ServerName);
            }
            finally
            {
                if (before == null) File.Delete(file); else File.WriteAllText(file, before);
            }
        }

        [Test, Timeout(120000)]
        public void NewSettingsAreCheckedAndSavedByTheDialog()
        {
            string file = Path.Combine(TestContext.CurrentContext.TestDirectory, "DBSettings.xml");
            // Unlike the first test, this one reads the file without checking, so a DBSettings.xml
            // must already exist.
            string before = File.ReadAllText(file);
            try
            {
                using (FormDriver driver = new FormDriver())
                using (frmConBuilder dialog = new frmConBuilder())
                {
                    dialog.Show();
                    // The first click starts a new entry. The second click, after the fields are
                    // filled in, checks the connection and saves it.
                    FormDriver.Click(dialog, "btnNew");
                    FormDriver.Get<TextBox>(dialog, "txtSvr").Text = "127.0.0.1";
                    FormDriver.Get<TextBox>(dialog, "txtDB").Text = "xmlorders";
                    FormDriver.Get<TextBox>(dialog, "txtLogon").Text = "orders_app";
                    FormDriver.Get<TextBox>(dialog, "txtPwd").Text = "orders_pass";
                    FormDriver.Click(dialog, "btnNew");
                    Assert.IsEmpty(driver.Messages);
                    // The cursor is back to Default once the check has finished.
                    Assert.AreEqual(Cursors.Default, dialog.Cursor);
                }
                // A new DBAccess reads the database name straight from the saved file.
                Assert.AreEqual("xmlorders", new DBAccess(Program.m_Key).DatabaseName);
            }
            finally
            {
                File.WriteAllText(file, before);
            }
        }
    }
}
