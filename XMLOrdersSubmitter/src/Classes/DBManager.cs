/*
 * Wraps stored procedures for an order database behind static calls that turn names into numeric
 * codes, IDs or GUIDs and back, plus a few calls that read, delete or update orders. Each method
 * builds a stored-procedure SqlCommand with the DBAccess command timeout, fills a DataTable
 * through a SqlDataAdapter and reads the first row, if any. Methods without a SqlConnection
 * argument open and dispose their own connection from DBAccess.GetConnection; the others run on
 * whatever connection the caller passes. Database errors are shown in a message box and swallowed,
 * so callers get the same fallback (0, 2, empty string, Guid.Empty, null, false or an empty table)
 * as when no row matches. GetProductCodes and GetProdID share a code prefix: the first adds it to
 * its keys and the second strips it before the lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;

namespace XML_Orders_Submitter.Classes
{
    public class DBManager
    {

        /// <summary>
        /// Maps an order status name to its numeric code with the GetOrdStatusCode procedure. It
        /// returns 0 when no row matches, the Code column is DBNull or the query fails, and
        /// SaveOrderStatus treats 0 as an unknown status.
        /// </summary>
        public static int GetOrdStatusCode(DBAccess oConn, string status)
        {
            // Created before the try so that after a caught error it is still an empty table, and
            // the row-count check below falls through to the default.
            DataTable res = new DataTable();

            try
            {
                // Fill opens a closed connection for the call and restores its state afterward,
                // and the using disposes the connection when the block ends.
                using (SqlConnection conn = oConn.GetConnection())
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    // Every command in this class takes its timeout from the DBAccess instance, so
                    // one setting there governs all of these calls.
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "GetOrdStatusCode";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@Name", status));

                    SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                    adpt.Fill(res);
                    adpt = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_GetOrdStatusCode...");
            }

            // Only the first row is read; if the procedure returns several matches, the rest are
            // ignored.
            if (res.Rows.Count > 0)
            {
                DataRow row = res.Rows[0];

                // DBNull is tested by type because unboxing DBNull.Value to int would throw. The
                // cast is outside the try, so a Code column of another type, such as bigint,
                // throws to the caller instead of showing a message.
                if (row["Code"].GetType() != typeof(System.DBNull))
                {
                    return (int)row["Code"];
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        
        }

        /// <summary>
        /// Performs the same name-to-code lookup for payment status, but on the caller's connection
        /// and with 2 rather than 0 as the fallback for no row, DBNull or a failed query. A result
        /// of 2 may therefore be either a stored code or a miss.
        /// </summary>
        public static int GetPaymentStatusCode(DBAccess oConn, SqlConnection con, string paymentStatus)
        {
            DataTable res = new DataTable();

            try
            {

                // There is no using here because the connection belongs to the caller and is
                // neither opened nor disposed. Fill opens it for the call if it is closed and
                // closes it again, or leaves it open if it was already open.
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = con;
                sqlCmd.CommandTimeout = oConn.CommandTimeout;

                sqlCmd.CommandText = "GetPayStatusCode";
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.Add(new SqlParameter("@Name", paymentStatus));

                SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                adpt.Fill(res);
                adpt = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in DBManager_GetPaymentStatusCode...");
            }

            if (res.Rows.Count > 0)
            {
                DataRow row = res.Rows[0];
                if (row["Code"].GetType() != typeof(System.DBNull))
                {
                    return (int)row["Code"];
                }
                else
                {
                    // This is the fallback for a DBNull Code; the same 2 is returned below when no
                    // row comes back.
                    return 2;
                }
            }
            else
            {
                return 2;
            }

        }

        /// <summary>
        /// Maps a billing method name to its payment-via code on the caller's connection; 0 signals
        /// no match, DBNull or an error.
        /// </summary>
        public static int GetPayViaCode(DBAccess oConn, SqlConnection con, string billingMethod)
        {
            DataTable res = new DataTable();

            try
            {
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = con;
                sqlCmd.CommandTimeout = oConn.CommandTimeout;

                sqlCmd.CommandText = "GetPayViaCode";
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.Add(new SqlParameter("@Name", billingMethod));

                SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                adpt.Fill(res);

                adpt = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in DBManager_GetPayViaCode...");
            }

            if (res.Rows.Count > 0)
            {
                DataRow row = res.Rows[0];
                if (row["Code"].GetType() != typeof(System.DBNull))
                {
                    return (int)row["Code"];
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        
        }

        /// <summary>
        /// Maps a shipping method name to its ship-via code on the caller's connection, returning 0
        /// on no match, DBNull or an error.
        /// </summary>
        public static int GetShipViaCode(DBAccess oConn, SqlConnection con, string selectedShippingMethod)
        {
            // Removes "Best Method " wherever it appears before the lookup, so "Best Method X"
            // becomes "X". This runs before the try, so a null name throws NullReferenceException
            // to the caller instead of showing a message.
            if (selectedShippingMethod.Contains("Best Method "))
            {
                selectedShippingMethod = selectedShippingMethod.Replace("Best Method ", "");
            }
            DataTable res = new DataTable();

            try
            {
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = con;
                sqlCmd.CommandTimeout = oConn.CommandTimeout;

                sqlCmd.CommandText = "GetShipViaCode";
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.Add(new SqlParameter("@Name", selectedShippingMethod));

                SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                adpt.Fill(res);

                adpt = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_GetShipViaCode...");
            }

            if (res.Rows.Count > 0)
            {
                DataRow row = res.Rows[0];
                if (row["Code"].GetType() != typeof(System.DBNull))
                {
                    return (int)row["Code"];
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Looks up a country's numeric ID from the given country string, reading the ID column
        /// rather than Code; 0 means no match, DBNull or an error.
        /// </summary>
        public static int GetCountryID(DBAccess oConn, SqlConnection con, string country)
        {
            DataTable res = new DataTable();

            try
            {
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = con;
                sqlCmd.CommandTimeout = oConn.CommandTimeout;

                sqlCmd.CommandText = "GetCountryID";
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.Add(new SqlParameter("@Country", country));

                // Replaces the table created above; both are empty, so the fallback after a
                // failure is unchanged.
                res = new DataTable();
                SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                adpt.Fill(res);

                adpt = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_GetCountryID...");
            }

            if (res.Rows.Count > 0)
            {
                DataRow row = res.Rows[0];
                if (row["ID"].GetType() != typeof(System.DBNull))
                {
                    return (int)row["ID"];
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }

        }

        /// <summary>
        /// Returns the first product row for the GUID, or null when nothing matches or the query
        /// fails, so callers must check for null before reading columns.
        /// </summary>
        public static DataRow GetProductData(DBAccess oConn, Guid prodID)
        {
            DataRow res = null;
            DataTable dt = new DataTable();

            try
            {
                using (SqlConnection conn = oConn.GetConnection())
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "GetProductByID";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@ID", prodID));

                    SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                    adpt.Fill(dt);
                    adpt = null;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_GetProductData...");
            }

            if (dt.Rows.Count > 0)
            {
                // The row stays readable after the connection is disposed because the DataTable
                // holds its data in memory.
                res = dt.Rows[0];
            }

            return res;
        }

        /// <summary>
        /// Reverses GetShipViaCode, turning a ship-via code into its Name and returning an empty
        /// string for no row, DBNull or an error.
        /// </summary>
        public static string GetSelectedShippingMethod(DBAccess oConn, int code)
        {
            DataTable res = new DataTable();

            try
            {
                using (SqlConnection conn = oConn.GetConnection())
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "GetShipViaMethod";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@Code", code));

                    SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                    adpt.Fill(res);

                    adpt = null;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_GetSelectedShippingMethod...");
            }

            if (res.Rows.Count > 0)
            {
                DataRow row = res.Rows[0];
                // The Name column is cast to string, so it must hold character data; DBNull is
                // caught here and turned into "".
                if (row["Name"].GetType() != typeof(System.DBNull))
                {
                    return (string)row["Name"];
                }
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// Turns a payment status code into its Name via GetPayStatusByID, with an empty string on
        /// no row, DBNull or an error.
        /// </summary>
        public static string GetPayStatus(DBAccess oConn, int statusCode)
        {
            DataTable res = new DataTable();

            try
            {
                using (SqlConnection conn = oConn.GetConnection())
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "GetPayStatusByID";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@Code", statusCode));

                    SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                    adpt.Fill(res);

                    adpt = null;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  We_CyroNiaManager_GetPayStatus...");
            }

            if (res.Rows.Count > 0)
            {
                DataRow row = res.Rows[0];
                if (row["Name"].GetType() != typeof(System.DBNull))
                {
                    return (string)row["Name"];
                }
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// Turns an order status code back into its name, the reverse of GetOrdStatusCode, with an
        /// empty string when nothing usable comes back.
        /// </summary>
        public static string GetOrdStatus(DBAccess oConn, int statusCode)
        {
            DataTable res = new DataTable();

            try
            {
                using (SqlConnection conn = oConn.GetConnection())
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "GetOrdStatusByID";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@Code", statusCode));

                    SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                    adpt.Fill(res);

                    adpt = null;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_GetOrdStatus...");
            }

            if (res.Rows.Count > 0)
            {
                DataRow row = res.Rows[0];
                if (row["Name"].GetType() != typeof(System.DBNull))
                {
                    return (string)row["Name"];
                }
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// Returns the Code2 column for a country ID, the reverse direction of GetCountryID, with
        /// "" as the fallback.
        /// </summary>
        public static string GetCountryCodeByID(DBAccess oConn, int countryID)
        {
            DataTable res = new DataTable();

            try
            {
                using (SqlConnection conn = oConn.GetConnection())
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "GetCountryCodeByID";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@ID", countryID));

                    SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                    adpt.Fill(res);
                    adpt = null;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_GetCountryCodeByID...");
            }

            if (res.Rows.Count > 0)
            {
                DataRow row = res.Rows[0];
                // Code2 is read here, not Code, and it must be character data for the string cast.
                if (row["Code2"].GetType() != typeof(System.DBNull))
                {
                    return (string)row["Code2"];
                }
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// Converts the status name to a code and runs SaveOrderStatus with it for the given order.
        /// Nothing is returned, so failures show up only as message boxes.
        /// </summary>
        public static void SaveOrderStatus(DBAccess oConn, string orderID, string status)
        {
            DataTable res = new DataTable();

            try
            {
                using (SqlConnection conn = oConn.GetConnection())
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "SaveOrderStatus";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@OrderID", orderID));
                    // GetOrdStatusCode opens its own connection from oConn, so this lookup runs on
                    // a second connection while conn is still in scope. A result of 0 means the
                    // name is unknown or the lookup failed, and the check below stops before the
                    // procedure runs.
                    int code = GetOrdStatusCode(oConn, status);

                    if (code == 0)
                    {
                        MessageBox.Show("Unknown order status code in DBManager_SaveOrderStatus, status : " + status);
                        // Returning inside the using still disposes conn, and no update is sent
                        // for an unknown status.
                        return;
                    }

                    sqlCmd.Parameters.Add(new SqlParameter("@OrdStatus", GetOrdStatusCode(oConn, status)));

                    SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                    // Fill is what executes the procedure here; if the procedure returns no result
                    // set, the table stays empty and is discarded.
                    adpt.Fill(res);
                    adpt = null;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_SaveOrderStatus...");
            }
        }

        /// <summary>
        /// Runs DeleteOrderItems for an order GUID on the caller's connection, then closes that
        /// connection.
        /// </summary>
        public static void ClearOrderItems(DBAccess oConn, SqlConnection con, Guid orderID)
        {
            try
            {
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = con;
                sqlCmd.CommandTimeout = oConn.CommandTimeout;

                sqlCmd.CommandText = "DeleteOrderItems";
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.Add(new SqlParameter("@OrdID", orderID));


                DataTable dt = new DataTable();
                SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                adpt.Fill(dt);
                adpt = null;

                // Closes the caller's connection, so a caller that reuses con for later commands
                // must open it again or rely on Fill to do so.
                sqlCmd.Connection.Close();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_ClearOrderItems...");
            }
        }
 
        /// <summary>
        /// Returns the order's item rows as a DataTable. On an error the table is empty, so the
        /// caller sees the same result as for an order with no items.
        /// </summary>
        public static DataTable GetOrderItems(DBAccess oConn, Guid orderGuid)
        {
            List<Guid> orderItems = new List<Guid>();
            DataTable dt = new DataTable();

            try
            {
                using (SqlConnection conn = oConn.GetConnection())
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "GetOrderItems";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@OrdID", orderGuid));

                    SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                    adpt.Fill(dt);
                    adpt = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_GetOrderItems...");
            }
            return dt;
        }

        /// <summary>
        /// Turns a payment-via code into its Name, the reverse of GetPayViaCode, with "" on no row,
        /// DBNull or an error.
        /// </summary>
        public static string GetPaymentMethod(DBAccess oConn, int code)
        {
            DataTable res = new DataTable();

            try
            {
                using (SqlConnection conn = oConn.GetConnection())
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "GetPayViaMethod";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@Code", code));

                    SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                    adpt.Fill(res);

                    adpt = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_GetPaymentMethod...");
            }

            if (res.Rows.Count > 0)
            {
                DataRow row = res.Rows[0];
                if (row["Name"].GetType() != typeof(System.DBNull))
                {
                    return (string)row["Name"];
                }
                else
                    return "";
            }
            else
                return "";


        }

        /// <summary>
        /// Turns a currency code into its Name, with "" when nothing usable comes back.
        /// </summary>
        public static string GetCurrency(DBAccess oConn, int currencyCode)
        {
            DataTable res = new DataTable();

            try
            {

                using (SqlConnection conn = oConn.GetConnection())
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "GetCurrency";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@Code", currencyCode));

                    SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                    adpt.Fill(res);

                    adpt = null;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  We_CyroNiaManager_GetCurrency...");
            }


            if (res.Rows.Count > 0)
            {
                DataRow row = res.Rows[0];
                if (row["Name"].GetType() != typeof(System.DBNull))
                {
                    return (string)row["Name"];
                }
                else
                    return "";
            }
            else
                return "";
        }

        /// <summary>
        /// Reports whether CheckCustID returns any row for the customer ID on the caller's
        /// connection. Columns are not inspected, and an error yields false.
        /// </summary>
        public static bool CustIDExists(DBAccess oConn, SqlConnection con, string custId)
        {
            DataTable res = new DataTable();

            try
            {
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = con;
                sqlCmd.CommandTimeout = oConn.CommandTimeout;

                sqlCmd.CommandText = "CheckCustID";
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.Add(new SqlParameter("@CustID", custId));

                res = new DataTable();
                SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                adpt.Fill(res);

                adpt = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_CustIDExists...");
            }

            // Any row counts as a match, even one whose columns are all DBNull.
            if (res.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }

        }

        /// <summary>
        /// Finds the product GUID for a product code on the caller's connection; Guid.Empty means
        /// no match, DBNull or an error.
        /// </summary>
        public static Guid GetProdID(DBAccess oConn, SqlConnection con, string productCode)
        {
            DataTable res = new DataTable();

            try
            {
                // Strips the prefix that GetProductCodes adds to its keys, so those keys can be
                // passed straight in: "2980-A1" becomes "A1". Replace removes every occurrence,
                // not only a leading one. This sits inside the try, so a null code shows a message
                // and returns Guid.Empty.
                if (productCode.Contains("2980-"))
                {
                    productCode = productCode.Replace("2980-", "");
                }
                SqlCommand sqlCmd = new SqlCommand();
                sqlCmd.Connection = con;
                sqlCmd.CommandTimeout = oConn.CommandTimeout;

                sqlCmd.CommandText = "GetProdID";
                sqlCmd.CommandType = CommandType.StoredProcedure;
                sqlCmd.Parameters.Add(new SqlParameter("@ProdCode", productCode));

                res = new DataTable();
                SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                adpt.Fill(res);

                adpt = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  We_CyroNiaManager_GetProdID...");
            }

            if (res.Rows.Count > 0)
            {
                DataRow row = res.Rows[0];
                if (row["ID"].GetType() != typeof(System.DBNull))
                {
                    // The ID column must be uniqueidentifier for the unboxing to Guid to succeed,
                    // and this cast is outside the try.
                    return (Guid)row["ID"];
                }
                else
                {
                    return Guid.Empty;
                }
            }
            else
            {
                return Guid.Empty;
            }
        }

        /// <summary>
        /// Maps a currency name to its code, the reverse of GetCurrency, returning 0 when nothing
        /// usable comes back.
        /// </summary>
        public static int GetCurrencyCode(DBAccess oConn, string currency)
        {
            DataTable res = new DataTable();

            try
            {

                using (SqlConnection conn = oConn.GetConnection())
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "GetCurrencyCode";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@Name", currency));

                    SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                    adpt.Fill(res);
                    adpt = null;

                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_GetCurrencyCode...");
            }


            if (res.Rows.Count > 0)
            {
                DataRow row = res.Rows[0];
                if (row["Code"].GetType() != typeof(System.DBNull))
                {
                    return (int)row["Code"];
                }
                else
                    return 0;
            }
            else
                return 0;
        }

        /// <summary>
        /// Reports whether GetOrderById returns any row for the order ID string; on an error it
        /// returns false directly from the catch.
        /// </summary>
        public static bool CheckOrderExists(DBAccess oConn, string id)
        {
            DataTable res = new DataTable();

            try
            {
                using (SqlConnection conn = oConn.GetConnection())
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "GetOrderById";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@OrderID", id));

                    res = new DataTable();
                    SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                    adpt.Fill(res);

                    adpt = null;
                    sqlCmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_CheckOrderExits...");
                // Returning false here means a failed query and a missing order look the same to
                // the caller.
                return false;
            }

            if (res.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Builds a map from prefixed product code to product name for one business ID, using the
        /// rows from GetProductLstByBusID.
        /// </summary>
        public static Dictionary<string, string> GetProductCodes(DBAccess oConn,int busID)
        {
            DataTable res = new DataTable();
            SqlCommand sqlCmd;
            SqlDataAdapter adpt;
            try
            {
                using (SqlConnection conn = oConn.GetConnection())
                {
                    sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "GetProductLstByBusID";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@BusID",busID));

                    adpt = new SqlDataAdapter(sqlCmd);
                    adpt.Fill(res);
                    adpt = null;

                    sqlCmd.Connection.Close();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in  DBManager_GetProductCodes...");
            }

            Dictionary<string, string> returnList = new Dictionary<string, string>();
            string sCode, sName;
            // After a failed query res is still empty, so the loop is skipped and an empty
            // dictionary is returned.
            foreach (DataRow row in res.Rows)
            {
                sCode = "";
                if (row["ProdCode"].GetType() != typeof(System.DBNull))
                    sCode = (string)row["ProdCode"];
                // Every key gets the "2980-" prefix, which GetProdID removes again, so ProdCode
                // "A1" becomes key "2980-A1". A DBNull code still yields the bare prefix as a key.
                sCode = sCode.Insert(0, "2980-");
                sName = "";
                if (row["ProdName"].GetType() != typeof(System.DBNull))
                    sName = (string)row["ProdName"];
                // The first row for a code wins, and later rows with the same prefixed code are
                // skipped rather than making Add throw. Two DBNull codes therefore collapse into
                // the single bare-prefix key.
                if (!returnList.ContainsKey(sCode))
                {
                    returnList.Add(sCode, sName); //adding code as key and name as value
                }
            }
            return returnList;
        }

        /// <summary>
        /// Runs the DeleteOrder procedure for the order ID string on its own connection. Errors
        /// only show a message, so the caller is not told whether anything was deleted.
        /// </summary>
        public static void DeleteOrder(DBAccess oConn, string orderID)
        {
            DataTable res;
            try
            {
                using (SqlConnection conn = oConn.GetConnection())
                {
                    SqlCommand sqlCmd = new SqlCommand();
                    sqlCmd.Connection = conn;
                    sqlCmd.CommandTimeout = oConn.CommandTimeout;

                    sqlCmd.CommandText = "DeleteOrder";
                    sqlCmd.CommandType = CommandType.StoredProcedure;
                    sqlCmd.Parameters.Add(new SqlParameter("@OrderID", orderID));

                    res = new DataTable();
                    SqlDataAdapter adpt = new SqlDataAdapter(sqlCmd);
                    adpt.Fill(res);

                    adpt = null;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error Occured in DBManager_DeleteOrder...");
            }

        }
    }
}
