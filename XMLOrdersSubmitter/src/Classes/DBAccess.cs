/*
 * Keeps the SQL Server connection settings in DBSettings.xml in the program's base directory. The
 * constructor starts from defaults and overwrites them from the file if the given key can decrypt
 * its Password element. GetConnection builds a connection string from the current values and opens
 * it. TestConnectionParams and IsOpen report whether that open succeeds. SaveDatabaseSettings
 * writes every value back, encrypting the password with EncryptionKey, so the file can only be
 * read by a DBAccess made with that same key.
 */
using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using XmlEncrypt;

namespace XML_Orders_Submitter.Classes
{
    /// <summary>
    /// The database connection settings, kept in DBSettings.xml beside the program with the
    /// password encrypted by the key the caller gives.
    /// </summary>
    public class DBAccess
    {
        /// <summary>
        /// Sizes in bytes, passed straight to SqlConnectionStringBuilder.PacketSize. 32767 is the
        /// largest packet size SQL Server accepts.
        /// </summary>
        public enum PacketSizes : int
        {
            Small = 4096,
            Default = 8192,
            Large = 16384,
            Max = 32767
        }

        /// <summary>
        /// For the test runner the base directory is the test output directory, which is why the
        /// tests back up DBSettings.xml there.
        /// </summary>
        private static readonly string m_SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DBSettings.xml");

        private string m_Password = "";

        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string Logon { get; set; }
        /// <summary>
        /// Write-only. FillPasswordTextbox is the only way to read the value back out.
        /// </summary>
        public string Password { set { m_Password = value; } }
        public PacketSizes PacketSize { get; set; }
        public int ConnectionTimeout { get; set; }
        public int CommandTimeout { get; set; }
        /// <summary>
        /// Only SaveDatabaseSettings reads the key. The constructor sets it from its key argument.
        /// </summary>
        public string EncryptionKey { private get; set; }

        /// <summary>
        /// Loads the stored settings, if any; a file the key can't read counts as none.
        /// </summary>
        public DBAccess(string key)
        {
            EncryptionKey = key;
            ServerName = "";
            DatabaseName = "";
            Logon = "";
            PacketSize = PacketSizes.Default;
            ConnectionTimeout = 10;
            CommandTimeout = 20;
            if (!File.Exists(m_SettingsFile)) return;
            try
            {
                XElement settings = XDocument.Load(m_SettingsFile).Root;
                // The password is decrypted first, so a wrong key throws before any other field is
                // set, and every field keeps its default. For example, new DBAccess("another
                // key").ServerName stays "".
                m_Password = Encryptor.Decrypt((string)settings.Element("Password"), key);
                ServerName = (string)settings.Element("ServerName");
                DatabaseName = (string)settings.Element("DatabaseName");
                Logon = (string)settings.Element("Logon");
                // The explicit XElement-to-int conversions throw when an element is missing or not
                // a number, and control then goes to the catch.
                PacketSize = (PacketSizes)(int)settings.Element("PacketSize");
                ConnectionTimeout = (int)settings.Element("ConnectionTimeout");
                CommandTimeout = (int)settings.Element("CommandTimeout");
            }
            catch (Exception)
            {
                // Only the password is cleared here. If a later element fails, the fields already
                // read keep their file values.
                m_Password = "";
            }
        }

        /// <summary>
        /// True when the stored settings open a connection.
        /// </summary>
        public bool IsOpen
        {
            // Every read opens, and then closes, a real connection.
            get { return TestConnectionParams(); }
        }

        /// <summary>
        /// Returns a new connection, already open; throws when it can't be opened.
        /// </summary>
        public SqlConnection GetConnection()
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = ServerName;
            builder.InitialCatalog = DatabaseName;
            builder.UserID = Logon;
            builder.Password = m_Password;
            builder.PacketSize = (int)PacketSize;
            // CommandTimeout is not part of the connection string. In this class it is only loaded
            // and saved.
            builder.ConnectTimeout = ConnectionTimeout;
            SqlConnection con = new SqlConnection(builder.ConnectionString);
            // Open throws if the server cannot be reached or the login fails. The caller owns the
            // returned open connection and must dispose it.
            con.Open();
            return con;
        }

        public bool TestConnectionParams()
        {
            // An empty password is allowed, but server, database and logon must all be filled in.
            if (ServerName == "" || DatabaseName == "" || Logon == "") return false;
            try
            {
                // The using block closes the test connection straight away. Only whether it opened
                // matters.
                using (SqlConnection con = GetConnection())
                {
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public bool SaveDatabaseSettings()
        {
            try
            {
                // The element names must match the ones the constructor reads. If saving throws,
                // for example because the folder cannot be written, the method returns false.
                new XElement("DBSettings",
                    new XElement("ServerName", ServerName),
                    new XElement("DatabaseName", DatabaseName),
                    new XElement("Logon", Logon),
                    new XElement("Password", Encryptor.Encrypt(m_Password, EncryptionKey)),
                    new XElement("PacketSize", (int)PacketSize),
                    new XElement("ConnectionTimeout", ConnectionTimeout),
                    new XElement("CommandTimeout", CommandTimeout)).Save(m_SettingsFile);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void FillPasswordTextbox(ref TextBox textBox)
        {
            textBox.Text = m_Password;
        }

        /// <summary>
        /// Returns one anonymous Name/Value pair per packet size, for binding. For example, Large
        /// gives Name "16384" and Value 16384.
        /// </summary>
        public object GetPacketSizeList()
        {
            return Enum.GetValues(typeof(PacketSizes)).Cast<PacketSizes>()
                .Select(size => new { Name = ((int)size).ToString(), Value = (int)size }).ToList();
        }

        public object GetTimeoutList()
        {
            // Timeout choices in seconds, each wrapped as an object with a Value property.
            return new[] { 5, 10, 15, 20, 30, 60, 120 }.Select(seconds => new { Value = seconds }).ToList();
        }
    }
}
