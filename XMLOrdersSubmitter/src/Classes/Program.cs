/*
 * Holds the application's startup code and shared state. Main fills four lookup tables that map
 * SQL Server and VB6 type codes to .NET types and SqlDbType values. It then records the Windows
 * user, machine and domain, loads the employee's IDs and the site's shipping settings from the
 * database into static fields, and runs MainForm. The rest of the program reads those fields
 * through the static properties. The other static helpers turn loosely formatted text (numbers,
 * dates, phones, postal codes, emails, comma-separated lines) into fixed forms, and look up
 * exchange rates, state codes and country codes through stored procedures on DBAccess connections.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using XML_Orders_Submitter.Forms;
using XmlEncrypt;

namespace XML_Orders_Submitter.Classes
{
    static class Program
    {
        #region global vars

        internal static string m_ImpPath = "";
        internal static string m_ExpPath = "";
        internal static string m_Site = "";
        internal static string m_User = "";
        internal static string m_Server = "";
        internal static string m_CurrentDomain = "";
        /// <summary>
        /// Passed to every DBAccess constructed in this class, including the rebuilt one after the
        /// connection dialog.
        /// </summary>
        internal static string m_Key = "YOUR_ENCRYPTION_KEY";
        internal static int m_BusID = 0;
        internal static int m_OrdID = 0;
        internal static int m_EmpID = 0;
        internal static int m_SiteID = 0;
        /// <summary>
        /// These three defaults stay in effect when the site lookup returns no row, throws, or
        /// never runs because the connection dialog was cancelled.
        /// </summary>
        internal static int m_ShipFromCountry = 2;
        internal static int m_TradeDirect = 1;
        internal static int m_WorldShip = 1;

        /// <summary>
        /// All four tables are keyed by an int type code and filled once at the top of Main, before
        /// any form exists; the Convert*Type methods below only read them.
        /// </summary>
        internal static System.Collections.Hashtable dbTypeTable;
        internal static System.Collections.Hashtable dbTypeToSQLTable;
        internal static System.Collections.Hashtable dbVBTypeTable;
        internal static System.Collections.Hashtable dbVBtoSQLDBType;

        #endregion

        #region Enums
        /// <summary>
        /// Flag values are distinct powers of two, so they combine with |: ShipTo | BillTo is 3,
        /// and (value &amp; OrdParty) != 0 tests one flag.
        /// </summary>
        public enum AddressBits
        {
            ShipTo = 1,
            BillTo = 2,
            OrdParty = 4,
            OldAdrs = 8
        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            #region Fill dbTypeTable...
            // Maps a SqlDbType code to the .NET type used for a DataTable column; read by
            // ConvertToColumnType.
            dbTypeTable = new System.Collections.Hashtable();
            dbTypeTable.Add((int)SqlDbType.BigInt, System.Type.GetType("System.Int64"));
            dbTypeTable.Add((int)SqlDbType.Bit, System.Type.GetType("System.Boolean"));
            dbTypeTable.Add((int)SqlDbType.Char, System.Type.GetType("System.Char"));
            dbTypeTable.Add((int)SqlDbType.DateTime, System.Type.GetType("System.DateTime"));
            dbTypeTable.Add((int)SqlDbType.Decimal, System.Type.GetType("System.Decimal"));
            dbTypeTable.Add((int)SqlDbType.Float, System.Type.GetType("System.Double"));
            dbTypeTable.Add((int)SqlDbType.Int, System.Type.GetType("System.Int32"));
            dbTypeTable.Add((int)SqlDbType.UniqueIdentifier, System.Type.GetType("System.Guid"));
            dbTypeTable.Add((int)SqlDbType.SmallInt, System.Type.GetType("System.Int16"));
            dbTypeTable.Add((int)SqlDbType.VarChar, System.Type.GetType("System.String"));
            dbTypeTable.Add((int)SqlDbType.VarBinary, System.Type.GetType("System.Byte[]"));
            #endregion
            #region Fill dbTypeToSQLTable...
            // Every entry maps a SqlDbType code to itself except Float, which maps to Decimal.
            dbTypeToSQLTable = new System.Collections.Hashtable();
            dbTypeToSQLTable.Add((int)SqlDbType.BigInt, SqlDbType.BigInt);
            dbTypeToSQLTable.Add((int)SqlDbType.Bit, SqlDbType.Bit);
            dbTypeToSQLTable.Add((int)SqlDbType.Char, SqlDbType.Char);
            dbTypeToSQLTable.Add((int)SqlDbType.DateTime, SqlDbType.DateTime);
            dbTypeToSQLTable.Add((int)SqlDbType.Decimal, SqlDbType.Decimal);
            dbTypeToSQLTable.Add((int)SqlDbType.Float, SqlDbType.Decimal);
            dbTypeToSQLTable.Add((int)SqlDbType.Int, SqlDbType.Int);
            dbTypeToSQLTable.Add((int)SqlDbType.UniqueIdentifier, SqlDbType.UniqueIdentifier);
            dbTypeToSQLTable.Add((int)SqlDbType.SmallInt, SqlDbType.SmallInt);
            dbTypeToSQLTable.Add((int)SqlDbType.VarChar, SqlDbType.VarChar);
            dbTypeToSQLTable.Add((int)SqlDbType.VarBinary, SqlDbType.VarBinary);
            #endregion
            #region Fill dbVBTypeTable...
            // VB6 codes to .NET types; note that vbDouble maps to Decimal and vbString to Char,
            // while vbVarChar gives String.
            dbVBTypeTable = new System.Collections.Hashtable();
            dbVBTypeTable.Add((int)VB6.vbDataTypes.vbInteger, System.Type.GetType("System.Int16"));
            dbVBTypeTable.Add((int)VB6.vbDataTypes.vbLong, System.Type.GetType("System.Int32"));
            dbVBTypeTable.Add((int)VB6.vbDataTypes.vbSingle, System.Type.GetType("System.Single"));
            dbVBTypeTable.Add((int)VB6.vbDataTypes.vbDouble, System.Type.GetType("System.Decimal"));
            dbVBTypeTable.Add((int)VB6.vbDataTypes.vbCurrency, System.Type.GetType("System.Decimal"));
            dbVBTypeTable.Add((int)VB6.vbDataTypes.vbBoolean, System.Type.GetType("System.Boolean"));
            dbVBTypeTable.Add((int)VB6.vbDataTypes.vbNumeric, System.Type.GetType("System.Decimal"));
            dbVBTypeTable.Add((int)VB6.vbDataTypes.vbBigInt, System.Type.GetType("System.Int64"));
            dbVBTypeTable.Add((int)VB6.vbDataTypes.vbString, System.Type.GetType("System.Char"));
            dbVBTypeTable.Add((int)VB6.vbDataTypes.vbDate, System.Type.GetType("System.DateTime"));
            dbVBTypeTable.Add((int)VB6.vbDataTypes.vbVarChar, System.Type.GetType("System.String"));
            #endregion
            #region Fill dbVBtoSQLDBType...
            // VB6 codes to SqlDbType, read by ConvertVBtoSQLDBColType; here vbSingle maps to Float
            // while vbDouble maps to Decimal.
            dbVBtoSQLDBType = new System.Collections.Hashtable();
            dbVBtoSQLDBType.Add((int)VB6.vbDataTypes.vbInteger, SqlDbType.SmallInt);
            dbVBtoSQLDBType.Add((int)VB6.vbDataTypes.vbLong, SqlDbType.Int);
            dbVBtoSQLDBType.Add((int)VB6.vbDataTypes.vbSingle, SqlDbType.Float);
            dbVBtoSQLDBType.Add((int)VB6.vbDataTypes.vbDouble, SqlDbType.Decimal);
            dbVBtoSQLDBType.Add((int)VB6.vbDataTypes.vbCurrency, SqlDbType.Decimal);
            dbVBtoSQLDBType.Add((int)VB6.vbDataTypes.vbBoolean, SqlDbType.Bit);
            dbVBtoSQLDBType.Add((int)VB6.vbDataTypes.vbNumeric, SqlDbType.Decimal);
            dbVBtoSQLDBType.Add((int)VB6.vbDataTypes.vbBigInt, SqlDbType.BigInt);
            dbVBtoSQLDBType.Add((int)VB6.vbDataTypes.vbString, SqlDbType.Char);
            dbVBtoSQLDBType.Add((int)VB6.vbDataTypes.vbDate, SqlDbType.DateTime);
            dbVBtoSQLDBType.Add((int)VB6.vbDataTypes.vbVarChar, SqlDbType.VarChar);
            #endregion

            // Both calls must come before the first window is created, which is why they precede
            // SetGlobalVariables, since it may show the connection dialog.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Captured before SetGlobalVariables because its employee query is built from
            // m_CurrentDomain and m_User.
            m_User = SystemInformation.UserName;
            m_Server = Environment.MachineName;
            m_CurrentDomain = Environment.UserDomainName;
            // If this returns early (dialog cancelled or a query failed), the defaults remain and
            // MainForm still starts.
            SetGlobalVariables();

            // Blocks until MainForm closes; the application then exits.
            Application.Run(new MainForm());

        }

        /// <summary>
        /// Fills m_EmpID, m_BusID and m_SiteID from the Employee table, then m_ShipFromCountry,
        /// m_TradeDirect and m_WorldShip from GetSiteByID for that site. Failures show a MessageBox
        /// and leave the fields at whatever they held.
        /// </summary>
        public static void SetGlobalVariables()
        {
            #region Get Configuration Info From ...
            DBAccess db = new DBAccess(m_Key);
            // When the first connection can't open, the user builds one in frmConBuilder; OK
            // rebuilds DBAccess with the same key, while any other result returns with all
            // defaults unchanged.
            if(!db.IsOpen)
            {
                frmConBuilder f = new frmConBuilder();
                DialogResult dlgR = f.ShowDialog();
                f = null;
                if(dlgR == DialogResult.OK)
                {
                    db = new DBAccess(m_Key);   // Use New Connection
                }
                else
                {
                    return;
                }
            }
            
            SqlCommand cmd = new SqlCommand();
            SqlDataAdapter adp;

            DataTable dt = new DataTable();
            DataTable dtSt = new DataTable();

            try
            {
                using(SqlConnection con = db.GetConnection())
                {
                    cmd.Connection = con;
                    cmd.CommandTimeout = db.CommandTimeout;
                    cmd.CommandType = CommandType.Text;

                    cmd.CommandText = 
                        "SELECT ID, BusID, Site FROM Employee WHERE UserID = @UserID";  //employee table id value
                    cmd.Parameters.AddWithValue("@UserID", m_CurrentDomain + "\\" + m_User);
                    adp = new SqlDataAdapter(cmd);
                    adp.Fill(dt);
                    // Fallback matches any UserID containing the user name in any domain. For
                    // example, "jsmith" matches both "CORP\jsmith" and "LAB\jsmith2", and the
                    // first row returned wins. dt is still empty here, so the second Fill is the
                    // only source of rows.
                    if(dt.Rows.Count == 0)
                    {
                        cmd.CommandText =
                            "SELECT ID, BusID, Site FROM Employee WHERE UserID LIKE @UserID";  //employee table id value
                        // The same @UserID parameter is reused, so only its value changes for the
                        // LIKE query.
                        cmd.Parameters["@UserID"].Value = "%" + m_User + "%";
                        adp = new SqlDataAdapter(cmd);
                        adp.Fill(dt);
                    }
                    if(dt.Rows.Count > 0)
                    {
                        // Only the first matching row is used.
                        m_EmpID = Convert.ToInt32(dt.Rows[0]["ID"]);
                        m_BusID = Convert.ToInt32(dt.Rows[0]["BusID"]);   //employee table id value
                        m_SiteID = Convert.ToInt32(dt.Rows[0]["Site"]);   //employee table id value
                    }
                    else
                    {
                        // EmpID, BusID and SiteID stay 0 in this case.
                        MessageBox.Show("Unable to get the Domain '" + m_CurrentDomain + "' and user name '" + m_User + "' to match a database entry.", "Invalid User...");
                    }

                    // The site lookup runs even when no employee matched, in which case SiteID is
                    // still 0. It runs on the same connection, closed with the using block.
                    cmd = new SqlCommand();
                    cmd.CommandText = "GetSiteByID";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = db.CommandTimeout;
                    cmd.Connection = con;
                    // Sent as 0 when no employee matched, so the site lookup then reports
                    // "SiteID=0".
                    cmd.Parameters.Add("@site_id", SqlDbType.Int).Value = m_SiteID;
                    cmd.Parameters["@site_id"].Direction = ParameterDirection.Input;

                    adp = new SqlDataAdapter(cmd);
                    adp.Fill(dtSt);
                    cmd.Connection.Close();
                    if(dtSt.Rows.Count > 0)
                    {
                        // Only the first row is read; its CountryID, TradeDirect and WorldShip
                        // columns must convert to int.
                        m_ShipFromCountry = Convert.ToInt32(dtSt.Rows[0]["CountryID"]);
                        m_TradeDirect = Convert.ToInt32(dtSt.Rows[0]["TradeDirect"]);
                        m_WorldShip = Convert.ToInt32(dtSt.Rows[0]["WorldShip"]);
                    }
                    else
                        MessageBox.Show("There is no SiteID=" + m_SiteID.ToString() + " in 'GetSiteByID'", "Error In Program.cs Line 174");
                }
            }
            catch(Exception ex)
            {
                // One catch covers both queries, so any value assigned before the failure is kept.
                MessageBox.Show(ex.Message, "Error in static Main() Method...");
                return;
            }
            #endregion
        }

        #region String Methods

        /// <summary>
        /// decimal.Parse uses the current culture. The comparison holds for every decimal, so the
        /// result is true exactly when parsing succeeds: "1,234.5" gives true under en-US, and
        /// "12abc" gives false. A null obj throws inside the try and gives false.
        /// </summary>
        public static bool IsNumeric(Object obj)
        {   // Will return false if obj is null !
            bool bRtn = false;

            try
            {
                decimal dcm = decimal.Parse(obj.ToString());
                if(dcm >= 0 || dcm <= 0)
                    bRtn = true;
                else
                    bRtn = false;

                return bRtn;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Everything up to and including the first '$' is dropped before parsing. "$1,234.50"
        /// becomes "1,234.50", which parses to 1234.50. Text that doesn't parse, and null (caught),
        /// give 0.
        /// </summary>
        public static decimal ToDecimal(object obj)
        {
            decimal dcm = 0;

            try
            {
                if(obj.ToString().IndexOf('$') < 0)
                {
                    if(decimal.TryParse(obj.ToString(), out dcm))
                        dcm = decimal.Parse(obj.ToString());
                    else
                        dcm = 0;
                }
                else
                {
                    if(decimal.TryParse(obj.ToString().Substring(obj.ToString().IndexOf('$') + 1), out dcm))
                        dcm = decimal.Parse(obj.ToString().Substring(obj.ToString().IndexOf('$') + 1));
                    else
                        dcm = 0;
                }
            }
            catch
            {
                dcm = 0;
            }

            return dcm;
        }

        /// <summary>
        /// A '.' after the first character sends the text through decimal and truncates toward
        /// zero: "12.7" gives 12 and "-3.9" gives -3. ".5" (dot at index 0) goes to
        /// Convert.ToInt32, throws and gives 0. Empty, null, overflow and non-numeric input also
        /// give 0.
        /// </summary>
        public static int ToInt(string obj)
        {
            int i = 0;

            try
            {
                if(obj.ToString().Length == 0)
                    return i;
                if(obj.ToString().IndexOf('.') > 0)
                    i = decimal.ToInt32(Convert.ToDecimal(obj.ToString()));
                else
                    i = Convert.ToInt32(obj.ToString());
            }
            catch
            {
                i = 0;
            }

            return i;
        }

        /// <summary>
        /// Parses with the current culture; unparsable text gives 0, and null throws inside the
        /// try, which also gives 0.
        /// </summary>
        public static double ToDouble(object obj)
        {
            double dbl = 0;

            try
            {
                if(!double.TryParse(obj.ToString(), out dbl))
                    dbl = 0;
            }
            catch
            {
                dbl = 0;
            }

            return dbl;
        }

        /// <summary>
        /// obj.ToString() runs before the try, so a null obj throws NullReferenceException here
        /// rather than returning false.
        /// </summary>
        public static bool IsDate(object obj)
        {   // Will return false if obj is null !
            string strDate = obj.ToString();
            try
            {
                DateTime dt = DateTime.Parse(strDate);
                // A string that parses to exactly DateTime.MinValue or MaxValue, such as
                // "1/1/0001", still counts as not a date.
                if(dt != DateTime.MinValue && dt != DateTime.MaxValue)
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Other Methods

        public static decimal CurExchange(decimal dcmAmount, string sCurFrom, string sCurTo, ref DBAccess db)
        {
            decimal dcmRtn = 0;
            try
            {
                SqlCommand dbCmd = new SqlCommand("GetExchange");
                dbCmd.CommandType = CommandType.StoredProcedure;
                dbCmd.CommandTimeout = db.CommandTimeout;
                using (SqlConnection con = db.GetConnection())
                {
                    dbCmd.Connection = con;
                    dbCmd.Parameters.Add("@Value", SqlDbType.Decimal).Value = dcmAmount;
                    dbCmd.Parameters["@Value"].Direction = ParameterDirection.Input;
                    dbCmd.Parameters.Add("@CurFrom", SqlDbType.VarChar, 3).Value = sCurFrom;
                    dbCmd.Parameters["@CurFrom"].Direction = ParameterDirection.Input;
                    dbCmd.Parameters.Add("@CurTo", SqlDbType.VarChar, 3).Value = sCurTo;
                    dbCmd.Parameters["@CurTo"].Direction = ParameterDirection.Input;
                    // The output parameter is declared decimal(18,4), matching the Precision and
                    // Scale set on the next two lines.
                    dbCmd.Parameters.Add("@rtnvar", SqlDbType.Decimal).Direction = ParameterDirection.Output;
                    dbCmd.Parameters["@rtnvar"].Precision = 18;
                    dbCmd.Parameters["@rtnvar"].Scale = 4;

                    dbCmd.ExecuteNonQuery();

                    // If the procedure leaves @rtnvar NULL, Convert.ToDecimal throws on DBNull and
                    // the catch returns 0.
                    dcmRtn = Convert.ToDecimal(dbCmd.Parameters["@rtnvar"].Value);
                    dbCmd.Connection.Close();
                }

                return dcmRtn;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error in static CurExchange Method...");
                return dcmRtn;
            }
        }

        /// <summary>
        /// An unknown code yields null, because the Hashtable indexer returns null for a missing
        /// key and casting null to Type doesn't throw. The String fallback is reached only when the
        /// lookup itself throws, for example if dbTypeTable has not been filled yet.
        /// </summary>
        public static Type ConvertToColumnType(int t)
        {   //this function takes the CommonSchema column Type as the
            //input and returns the equalent C# type so it can be stored
            //in a DataTabled
            Type retType;
            try
            {
                retType = (Type)dbTypeTable[t];
            }
            catch
            {
                retType = Type.GetType("System.String");
            }
            return retType;
        }

        /// <summary>
        /// Same rules as ConvertToColumnType, but against the VB6 table: unknown codes give null,
        /// and String is used only if the lookup throws.
        /// </summary>
        public static Type ConvertToVBColumnType(int t)
        {   //this function takes the CommonSchema column Type as the
            //input and returns the equalent C# type so it can be stored
            //in a DataTabled
            Type retType;
            try
            {
                retType = (Type)dbVBTypeTable[t];
            }
            catch
            {
                retType = Type.GetType("System.String");
            }
            return retType;
        }

        /// <summary>
        /// Unlike the Type lookups, a missing key here unboxes null into a SqlDbType, which throws,
        /// so any unknown code falls back to VarChar.
        /// </summary>
        public static SqlDbType ConvertToSQLColType(int t)
        {
            //this function takes the CommonSchema column Type as the
            // input and returns the equalent SqlDbType
            SqlDbType retType;
            try
            {
                retType = (SqlDbType)dbTypeToSQLTable[t];
            }
            catch
            {
                retType = SqlDbType.VarChar;
            }
            return retType;
        }

        /// <summary>
        /// As with ConvertToSQLColType, an unknown VB6 code makes the unboxing throw and returns
        /// VarChar.
        /// </summary>
        public static SqlDbType ConvertVBtoSQLDBColType(int t)
        {
            //this function takes the VB column Type as the
            // input and returns the equalent SqlDbType
            SqlDbType retType;
            try
            {
                retType = (SqlDbType)dbVBtoSQLDBType[t];
            }
            catch
            {
                retType = SqlDbType.VarChar;
            }
            return retType;
        }

        public static string ImpPath
        {
            get
            {
                return m_ImpPath;
            }
            set
            {
                m_ImpPath = value;
            }
        }

        public static string ExpPath
        {
            get
            {
                return m_ExpPath;
            }
            set
            {
                m_ExpPath = value;
            }
        }

        public static string Site
        {
            get
            {
                return m_Site;
            }
            set
            {
                m_Site = value;
            }
        }

        public static int BusID
        {
            get
            {
                return m_BusID;
            }
            set
            {
                m_BusID = value;
            }
        }

        public static int SiteID
        {
            get
            {
                return m_SiteID;
            }
            set
            {
                m_SiteID = value;
            }
        }

        public static int OrdID
        {
            get
            {
                return m_OrdID;
            }
            set
            {
                m_OrdID = value;
            }
        }

        /// <summary>
        /// EmpID, CurrentUser, CurrentComputer and CurrentDomain have no setter; their fields are
        /// written in Main and SetGlobalVariables.
        /// </summary>
        public static int EmpID
        {
            get
            {
                return m_EmpID;
            }
        }

        public static string CurrentUser
        {
            get
            {
                return m_User;
            }
        }

        public static string CurrentComputer
        {
            get
            {
                return m_Server;
            }
        }

        public static string CurrentDomain
        {
            get
            {
                return m_CurrentDomain;
            }
        }

        public static int ShipFromCountry
        {
            get
            {
                return m_ShipFromCountry;
            }
            set
            {
                m_ShipFromCountry = value;
            }
        }

        public static int TradeDirect
        {
            get
            {
                return m_TradeDirect;
            }
            set
            {
                m_TradeDirect = value;
            }
        }

        public static int WorldShip
        {
            get
            {
                return m_WorldShip;
            }
            set
            {
                m_WorldShip = value;
            }
        }

        /// <summary>
        /// Computes a whole-number billable weight: the actual weight rounded up, or a dimensional
        /// weight from the box volume when the delivery mode is 3 or the volume exceeds 5184. The
        /// larger of the two is returned. Errors show a MessageBox and return 0.
        /// </summary>
        public static double BillableWt(double dLength, double dWidth, double dHeight, double dWeight, int lDelmode, int lShipToCountry)
        {
            try
            {
                int dim = 0;
                int actual_wt = 0;
                int bill_wt;
                double cube_wt = 0;
                // The volume goes through ToInt, which truncates: 10.5 x 10 x 10 = 1050 stays
                // 1050, and 10.2 x 10 x 10 = 1020 (or its double equivalent) truncates to an
                // integer.
                cube_wt = dLength * dWidth * dHeight;
                dim = ToInt(cube_wt.ToString());         //convert to integer
                // Adding 0.999 and truncating rounds up any fraction of at least 0.001: 4.2
                // becomes 5.199, giving 5, while 5.0 becomes 5.999 and stays 5.
                actual_wt = ToInt((dWeight + 0.999).ToString());  //round up to whole number
                // Mode 3 always uses the dimensional weight: divide by 194 when the destination
                // country is 1, otherwise by 166. For a 12x10x8 box (960) going to country 2:
                // 960/166 = 5.78, plus 0.9999 gives 6.78, truncated to 6.
                if(lDelmode == 3)
                {
                    if(lShipToCountry == 1)
                        bill_wt = ToInt((dim / 194.0 + 0.9999).ToString());
                    else
                        bill_wt = ToInt((dim / 166.0 + 0.9999).ToString());
                }
                else if(dim > 5184)       // Special handling for large boxes
                {
                    if(lShipToCountry == 2)
                        bill_wt = ToInt((dim / 194.0 + 0.9999).ToString());
                    else
                        bill_wt = ToInt((dim / 166.0 + 0.9999).ToString());
                }
                else
                    bill_wt = actual_wt;
                // Ensures the billed weight is never below the rounded-up actual weight, whichever
                // branch produced it.
                if(bill_wt < actual_wt)
                    bill_wt = actual_wt;

                return bill_wt;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in BillableWt Method...");
                return 0;
            }
        }

        /// <summary>
        /// Both two-argument overloads delegate to the four-argument form with ',' and '"'.
        /// iElementCount fixes the length of the returned array.
        /// </summary>
        public static string[] ITLSplit(string sVal, int iElementCount)
        {   // COMMA-SEPARATed(Delimited) String To String Aray Method...
            // Return a string[] of the separated elements
            // Delimiter character may not be a space...
            //
            // Handle strings that have a comma in the middle.
            // ex: "M.D., J.D., Sec-Grp. Pres."  <<-- Line Breaks Expected And Removed
            //
            return ITLSplit(sVal, ',', '"', ref iElementCount);
        }

        public static string[] ITLSplit(string sVal, ref int iElementCount)
        {   // COMMA-SEPARATed(Delimited) String To String Aray Method...
            // Return a string[] of the separated elements
            // Delimiter character may not be a space...
            //
            // Handle strings that have a comma in the middle.
            // ex: "M.D., J.D., Sec-Grp. Pres."  <<-- Line Breaks Expected And Removed
            //
            return ITLSplit(sVal, ',', '"', ref iElementCount);
        }

        /// <summary>
        ///  ITLSplit... see above for details.
        /// </summary>
        /// <param name="sVal"></param>
        /// <param name="cDlimChar"></param>
        /// <param name="cEscpChar"></param>
        /// <param name="iElementCount"></param>
        /// <returns></returns>
        public static string[] ITLSplit(string sVal, char cDlimChar, char cEscpChar, ref int iElementCount)
        {
            // Splits at commas, taking one field per slot until iElementCount slots are filled. A
            // field that starts with '"' runs to the next "\"," pair, so commas inside quotes
            // survive. Missing trailing fields become "", and text past the last slot is dropped:
            // "a,b,c" with a count of 2 gives {"a","b"}.
            try
            {
                int i = 0;
                int j = 0;  // used to prevent an e out of range
                // Strips one trailing carriage return, as left when "\r\n" text is split on '\n'.
                if(sVal.EndsWith("\r"))
                    sVal = sVal.Substring(0, sVal.Length - 1);
                string[] sArry = new string[iElementCount];
                do
                {
                    // With no comma left, the whole remainder fills this slot; every later slot
                    // then gets "" because sVal is emptied.
                    if(sVal.IndexOf(',') == -1)
                    {
                        sArry[i] = sVal;
                        sVal = "";
                    }
                    else if(sVal.Substring(0, 1) == "\"")
                    {
                        // For "\"Smith, J.\",42,NY", j is 10. Substring(1, j) gives "Smith, J.\""
                        // (the quote is removed below), and sVal continues at "42,NY".
                        j = sVal.IndexOf("\",");
                        if(j > -1)
                        {
                            sArry[i] = sVal.Substring(1, j);
                            sVal = sVal.Substring(j + 2);
                        }
                        else
                        {
                            // A quoted last field with no following "\"," loses its first and last
                            // characters.
                            sArry[i] = sVal.Substring(1, sVal.Length - 2);
                            sVal = "";
                        }
                    }
                    else
                    {
                        j = sVal.IndexOf(',');
                        sArry[i] = sVal.Substring(0, j);
                        sVal = sVal.Substring(j + 1);
                    }
                    // Every '"' is removed from the field, including the closing quote kept by the
                    // quoted branch above.
                    if(sArry[i].IndexOf('"') > -1)
                        sArry[i] = sArry[i].Replace("\"", "");
                    i++;
                }
                while(i < iElementCount);
                return sArry;
            }
            catch(Exception ex)
            {
                // Reached, for example, when iElementCount is 0: the do-while writes slot 0 of an
                // empty array. The caller then gets a one-element array holding "".
                MessageBox.Show(ex.Message, "Error In ITLSplit Method...");
                return new string[] { "" };
            }
        }

        /// <summary>
        /// Reads the country's postal-code pattern from GetPostCodeFormatByCountryID, using the
        /// first column of the first row. When there is no row, or the pattern is "00000-####", US
        /// ZIP rules apply here; any other pattern goes to FormatPostCode. Database errors are not
        /// caught.
        /// </summary>
        public static string FormatPostCodeDB(string sPCode, int lCountry)
        {
            string sRtn = "";
            string stemp = "";
            int x = 0;

            DBAccess db = new DBAccess(m_Key);
            DataTable dt = new DataTable();
            SqlDataReader rdr;
            SqlCommand cmd;

            using(SqlConnection c = db.GetConnection())
            {
                cmd = new SqlCommand();
                cmd.Connection = c;
                cmd.CommandTimeout = db.CommandTimeout;
                cmd.CommandText = "GetPostCodeFormatByCountryID";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Parameters.Add("@CountryID", SqlDbType.Int).Value = lCountry;
                cmd.Parameters["@CountryID"].Direction = ParameterDirection.Input;
                rdr = cmd.ExecuteReader();
                if(rdr.HasRows)
                {
                    rdr.Read();
                    sRtn = rdr.GetValue(0).ToString();
                }
                else
                    sRtn = "00000-####";
                cmd.Connection.Close();
                cmd = null;

                // ZIP rules: "12345" and "12345-6789" pass unchanged, "123456789" becomes
                // "12345-6789", and "123" is padded to "00123". A 7-character "1234567" is padded
                // to "001234567" and gives "00123-4567". Lengths over 9 that don't fit the first
                // case leave the result "".
                if(sRtn == "00000-####")
                {
                    if((sPCode.Length == 10 && sPCode.IndexOf('-') == 5) || sPCode.Length == 5)
                    {
                        stemp = sPCode;
                    }
                    else if(sPCode.Length == 9 && sPCode.IndexOf('-') == -1)
                    {
                        stemp = sPCode.Substring(0, 5) + "-" + sPCode.Substring(5, 4);
                    }
                    else
                    {
                        if(sPCode.Length < 5)
                        {
                            x = 5 - sPCode.Length;
                            stemp = sPCode;
                            for(int i = 0; i < x; i++)
                            {
                                stemp = "0" + stemp;
                            }
                        }
                        else if(sPCode.Length < 9)
                        {
                            x = 9 - sPCode.Length;
                            for(int i = 0; i < x; i++)
                            {
                                sPCode = "0" + sPCode;
                            }
                            stemp = sPCode.Substring(0, 5) + "-" + sPCode.Substring(5, 4);
                        }
                    }
                }
                else
                {
                    stemp = Program.FormatPostCode(sPCode, sRtn);
                }
            }
            return stemp;
        }

        /// <summary>
        /// Walks the pattern one character at a time. 'A' copies an input character uppercased, and
        /// '0' copies it as is. A ' ' or '-' in the pattern is always written, and j counts the
        /// ones the input lacks so the input index i - j falls behind. Pattern "A0A 0A0" with
        /// "k1a0b1" gives "K1A 0B1".
        /// </summary>
        public static string FormatPostCode(string sPostCode, string sFormat)
        {
            string sRtn = "";
            int j = 0;
            char tchar = 'a';
            char[] cArry = sPostCode.ToCharArray();
            // Empty input gives "". Input already the pattern's length with its space at the same
            // index (or no space in either) is returned untouched, without uppercasing.
            if(sPostCode.Length == 0)
            {
                return "";
            }
            else if(sPostCode.Length == sFormat.Length && sPostCode.IndexOf(' ') == sFormat.IndexOf(' '))
            {
                return sPostCode;
            }
            for(int i = 0; i < sFormat.Length; i++)
            {
                // Stops when the input runs out, so short input gives a short result; input longer
                // than the pattern is cut at the pattern's length.
                if((i - j) < cArry.Length)
                    tchar = cArry[i - j];
                else
                    break;
                // Pattern characters other than A, 0, space and dash use up an input character
                // without writing anything.
                switch(sFormat.Substring(i, 1))
                {
                    case "A":
                        sRtn += tchar.ToString().ToUpper();
                        break;
                    case "0":
                        sRtn += tchar.ToString();
                        break;
                    case " ":
                        if(tchar != ' ')
                        {
                            sRtn += " ";
                            j++;
                        }
                        else
                            sRtn += " ";
                        break;
                    case "-":
                        if(tchar != '-')
                        {
                            sRtn += "-";
                            j++;
                        }
                        else
                            sRtn += "-";
                        break;
                }
            }
            return sRtn;
        }

        /// <summary>
        /// Removes spaces, parentheses, dashes and dots, keeps anything past the tenth character as
        /// an extension, and formats the first ten as ###-###-####. "(555) 123-4567 x89" gives
        /// "555-123-4567 x89". A trailing space is added even when there is no extension.
        /// Non-numeric digit parts come back stripped but unformatted.
        /// </summary>
        public static string FormatPhone(string sPhone)
        {
            string stemp = sPhone;
            string sext = "";
            try
            {
                stemp = sPhone.ToString().Replace(" ", "").Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "").Replace(".", "");

                if(stemp.Length > 10)
                {
                    sext = stemp.Substring(10);
                    stemp = stemp.Substring(0, 10);
                    {
                        if(!(IsNumeric(stemp)))
                            return stemp;
                    }
                }
                else
                {
                    if(!(IsNumeric(stemp)))
                        return stemp;
                }

                // Going through Int64 drops leading zeros, and the # placeholders don't restore
                // them.
                if(stemp.Length > 0)
                    stemp = Convert.ToInt64(stemp).ToString("###-###-####");
                return stemp + " " + sext;
            }
            catch
            {
                return sPhone;
            }
        }

        /// <summary>
        /// Always aims for exactly ten digits. "1-555-123-4567 ext 9" is stripped to
        /// "15551234567ext9", loses its leading 1, keeps only digits ("55512345679"), and is cut to
        /// "5551234567".
        /// </summary>
        public static string FormatPhoneFMT10(string sPhone)
        {   // Strip off all symbols leaving a string of numbers that is less than or equal to 10 digets !
            string stemp = sPhone;
            string sext = "";
            int i = 0;
            try
            {
                stemp = sPhone.ToString().Trim().Replace(" ", "").Replace("(", "").Replace(")", "").Replace(" ", "").Replace("-", "").Replace(".", "");
                // Empty or null input throws on Substring or ToString, and the catch returns the
                // input unchanged.
                if(stemp.Substring(0, 1) == "1")
                    stemp = stemp.Substring(1, stemp.Length - 1);
                // The scan reuses sext as the digit buffer; each single character is tested with
                // IsNumeric.
                if(!(IsNumeric(stemp)))
                {
                    for(i = 0; i < stemp.Length; i++)
                    {
                        if(IsNumeric(stemp.Substring(i, 1)))
                            sext = sext + stemp.Substring(i, 1);
                    }
                    stemp = sext;
                }
                // More than ten digits keeps the first ten. Fewer are left-padded with zeros:
                // "1234567" becomes "0001234567". The "0000000000" format keeps those zeros after
                // the Int64 round trip.
                if(stemp.Length > 10)
                    stemp = stemp.Substring(0, 10);
                else if(stemp.Length < 10)
                {
                    sext = "";
                    for(i = 0; i < (10 - stemp.Length); i++)
                        sext = sext + "0";
                    stemp = sext + stemp;
                }

                if(stemp.Length > 0)
                    stemp = Convert.ToInt64(stemp).ToString("0000000000");

                return stemp;
            }
            catch
            {
                return sPhone;
            }
        }

        public static string GetStateCode(string sProvState)
        {
            try
            {
                //If value is more than 2 characters, we need to get the 2 character
                //value.  Otherwise, we just leave it and return it as is.
                if(sProvState.Length > 2)
                {
                    // 1. Instatiate a new instance of our DBAccess class:
                    DBAccess db = new DBAccess(m_Key);

                    SqlCommand cmd = new SqlCommand("dbo.GetStateCode");
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.CommandTimeout = db.CommandTimeout;
                    using (SqlConnection con = db.GetConnection())
                    {
                        cmd.Connection = con;
                        cmd.Parameters.Add("@state", SqlDbType.VarChar, 50).Direction = ParameterDirection.Input;
                        cmd.Parameters.Add("@rtn_code", SqlDbType.VarChar, 50).Direction = ParameterDirection.Output;
                        cmd.Parameters["@state"].Value = sProvState;
                        cmd.ExecuteNonQuery();
                        sProvState = cmd.Parameters["@rtn_code"].Value.ToString();
                    }
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error In GetStateCode...");
            }
            return sProvState;
        }

        /// <summary>
        /// Returns the Code2 column of the first row that GetCountryByProv yields for the state or
        /// province code. The result is "" when there are no rows or on any error, which is shown
        /// in a MessageBox.
        /// </summary>
        public static string GetCountryCode(string s2DigitProvState)
        {
            string sRtn = "";
            try
            {
                DBAccess db;
                DataTable dt;
                SqlCommand cmd;
                SqlDataAdapter adp;
                bool bOpened = false;

                // 1. Instatiate a new instance of our DBAccess class:
                db = new DBAccess(m_Key);
                dt = new DataTable();
                cmd = new SqlCommand("[dbo].[GetCountryByProv]");
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = db.CommandTimeout;
                using (SqlConnection con = db.GetConnection())
                {
                    cmd.Connection = con;
                    cmd.Parameters.Add("@Prov", SqlDbType.VarChar, 20).Direction = ParameterDirection.Input;
                    cmd.Parameters["@Prov"].Value = s2DigitProvState;
                    adp = new SqlDataAdapter(cmd);
                    adp.Fill(dt);
                    if(dt.Rows.Count > 0)
                        sRtn = dt.Rows[0]["Code2"].ToString();
                    cmd.Connection.Close();
                }

                cmd = null;
                adp = null;
                db = null;
                dt = null;
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error In GetCountryCode...");
            }

            return sRtn;
        }

        /// <summary>
        /// Capitalises each space-separated word and lowercases the rest of it. Empty pieces from
        /// repeated spaces are skipped, so "  NEW   YORK " gives "New York". A null sVal throws.
        /// </summary>
        public static string GetTitleText(string sVal)
        {
            string sRtn = "";
            string sChar = "";
            string[] sArry = null;

            sArry = sVal.Split(' ');

            for(int i = 0; i < sArry.Length; i++)
            {
                if(sArry[i].Length > 0)
                {
                    sChar = sArry[i].Substring(0, 1);
                    if(sArry[i].Length > 1)
                        sRtn = sRtn + sChar.ToUpper() + sArry[i].Substring(1).ToLowerInvariant() + " ";
                    else
                        sRtn = sRtn + sChar.ToUpper() + " ";
                }
            }

            return sRtn.Trim();
        }

        private static string ParseBody(string sBody)
        {
            string FirstName = "";
            string LastName = "";
            string Company = "";
            string Addr1 = "";
            string Addr2 = "";
            string City = "";
            string State = "";
            string PostCode = "";
            string Country = "";
            string DelType = "";
            string Ph1 = "";
            string strID = "";
            string[] arryID = new string[4];
            string[] arrySt = { "", "", "", "", "" };
            string[] fields = new string[10];
            int i = 0;
            string[] lines = null;
            char[] myChar = { '\r', '\n' };
            int j = 0;
            string tstr = "";
            string strShipMethod = "";
            int z = 0;

            lines = sBody.Split(myChar, StringSplitOptions.RemoveEmptyEntries);

            // The "> 0" test means a body that starts with "First Name" is not parsed.
            if(sBody.IndexOf("First Name", 0, StringComparison.CurrentCultureIgnoreCase) > 0)
            {
                for(i = 0; i < lines.Count(); i++)
                {
                    if(lines[i].IndexOf("First Name", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                    {
                        FirstName = lines[i].ToUpper().Replace("FIRST NAME", "").Replace(":", "").Trim();
                        // An empty value after the label sets z to 1, so every field below reads
                        // the line after its label instead of the label line itself.
                        if(FirstName == "")
                            z = 1;
                        break;
                    }
                }

                for(i = 0; i < lines.Count(); i++)
                {
                    if(lines[i].IndexOf("Ship To:", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                    {
                        j = i;
                    }
                    else if(lines[i].IndexOf("First Name", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                        FirstName = GetTitleText(lines[i + z].ToUpper().Replace("FIRST NAME", "").Replace(":", "").Trim());
                    else if(lines[i].IndexOf("Last Name", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                        LastName = GetTitleText(lines[i + z].ToUpper().Replace("LAST NAME", "").Replace(":", "").Trim());
                    else if(lines[i].IndexOf("Shipping method", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                        strShipMethod = GetTitleText(lines[i + z].ToUpper().Replace("SHIPPING METHOD", "").Replace(":", "").Trim());
                    else if(lines[i].IndexOf("Company", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                        Company = GetTitleText(lines[i + z].ToUpper().Replace("COMPANY", "").Replace(":", "").Trim());
                    else if(lines[i].IndexOf("Address", 0, StringComparison.CurrentCultureIgnoreCase) > -1 && lines[i].IndexOf("Address (line 2)", 0, StringComparison.CurrentCultureIgnoreCase) == -1 && lines[i].IndexOf("Residential Address", 0, StringComparison.CurrentCultureIgnoreCase) == -1)
                        Addr1 = GetTitleText(lines[i + z].ToUpper().Replace("ADDRESS", "").Replace(":", "").Trim());
                    else if(lines[i].IndexOf("Address (line 2)", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                        Addr2 = GetTitleText(lines[i + z].ToUpper().Replace("ADDRESS (LINE 2)", "").Replace(":", "").Trim());
                    else if(lines[i].IndexOf("City", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                        City = GetTitleText(lines[i + z].ToUpper().Replace("CITY", "").Replace(":", "").Trim());
                    else if(lines[i].IndexOf("State", 0, StringComparison.CurrentCultureIgnoreCase) > -1 && lines[i].IndexOf("United States", 0, StringComparison.CurrentCultureIgnoreCase) == -1)
                        State = GetTitleText(lines[i + z].ToUpper().Replace("STATE", "").Replace(":", "").Trim());
                    else if(lines[i].IndexOf("Zip/Postal Code", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                        PostCode = GetTitleText(lines[i + z].ToUpper().Replace("ZIP/POSTAL CODE", "").Replace(":", "").Trim());
                    else if(lines[i].IndexOf("Country", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                    {
                        Country = GetTitleText(lines[i + z].ToUpper().Replace("COUNTRY", "").Replace(":", "").Trim());
                        if(Country == "")
                        {
                            // The country is derived from State only if the State line appeared
                            // earlier in the body, because State is filled in line order.
                            if(State.Length > 0)
                                Country = GetCountryCode(State);
                        }
                    }
                    else if(lines[i].IndexOf("Delivery Type", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                    {
                        DelType = GetTitleText(lines[i + z].ToUpper().Replace("DELIVERY TYPE", "").Replace(":", "").Trim());
                        if(DelType.ToUpper().IndexOf("COMMERCIAL") > -1)
                            DelType = "C";
                        else
                            DelType = "R";
                    }
                    else if(lines[i].IndexOf("Phone", 0, StringComparison.CurrentCultureIgnoreCase) > -1 || lines[i].IndexOf("PH#", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                        Ph1 = FormatPhoneFMT10(lines[i + z]);
                    else if(lines[i].IndexOf("PO#", 0, StringComparison.CurrentCultureIgnoreCase) > -1)
                        tstr = Country = lines[i].Replace("PO#", "").Replace(":", "").Trim();
                }
                strID = FirstName + " " + LastName;
            }

            return "done";
        }

        /// <summary>
        /// Opens the file for read/write with no sharing and reports any IOException as in use.
        /// Because FileNotFoundException and DirectoryNotFoundException are IOExceptions, a missing
        /// file also returns true. Other exceptions, such as access denied, propagate to the
        /// caller.
        /// </summary>
        public static bool IsFileInUse(string sFile)
        {
            FileStream fs = null;
            try
            {
                fs = File.Open(sFile, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            }
            catch(IOException)
            {
                return true;
            }
            finally
            {
                if(fs != null)
                    fs.Close();
            }
            return false;
        }

        public static string FormatEmail(string sEmail)
        {
            string stmp = sEmail.Trim();
            sEmail = stmp;
            try
            {
                if(sEmail.Substring(sEmail.Length - 1, 1) == "." || sEmail.Substring(sEmail.Length - 1, 1) == "-" || sEmail.Substring(sEmail.Length - 1, 1) == "/" || sEmail.Substring(sEmail.Length - 1, 1) == ",")
                    stmp = sEmail.Substring(0, sEmail.Length - 1);
                return stmp;
            }
            catch
            {
                return sEmail;
            }
        }
        #endregion
    }
}
