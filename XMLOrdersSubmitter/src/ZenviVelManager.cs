/*
 * Moves orders between a SQL Server database and a remote JSON order service.
 * GetOrderRequestsFromDB reads stored orders by ID and builds request objects from the order row,
 * its two contacts, its items and DBManager code lookups. SubmitOrder serializes one such request,
 * saves a copy to disk and posts it. CreateOrder and UpdateOrder go the other way: they write an
 * order through stored procedures, resolving or updating its billing and shipping customers first
 * and writing its items after. Every command gets its connection and timeout from the shared
 * oConn, and errors surface as message boxes, with the private helpers that rethrow stopping the
 * public method that called them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using XML_Orders_Submitter.Classes;
using Freelance_Job_Alerts;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace XML_Orders_Submitter
{
	/// <summary>
	/// Instances keep no per-order state between calls, so the public methods can be called in any
	/// order. UpdateOrder needs an order whose guid, client_ref and contact IDs are already filled,
	/// as GetOrderRequestsFromDB fills them.
	/// </summary>
	public class ZenviVelManager
	{
		/// <summary>
		/// Supplies every SqlConnection and CommandTimeout used here, and is the handle passed to
		/// each DBManager lookup; it is built from Program.m_Key when the manager is constructed.
		/// </summary>
		private DBAccess oConn = new DBAccess(Program.m_Key);
		SqlDataAdapter da;
		SqlCommand oCmd;
		DataTable dt = new DataTable();

		/// <summary>
		/// Serializes the request, writes a copy of the JSON to ZenviVelOut.txt in the configured
		/// folder, then posts it; the file is overwritten on each call, so only the latest request
		/// is kept.
		/// </summary>
		public ZenviVelResponse SubmitOrder(ZenviVelOrderRequest request)
		{
			string _response = "";

			// Starting with an empty response instead of null means a failed call still returns an
			// object, so callers cannot use null to detect failure.
			ZenviVelResponse submitResponse = new ZenviVelResponse();
			try
			{
				string jsonRequest = JSONHelper.Serialize(request);
				// The file name is fixed and only the folder comes from settings, so each call
				// replaces the previous file.
				string sWorksFile = Path.Combine(Properties.Settings.Default.path, "ZenviVelOut.txt");
				// The copy is written before the post, so a missing folder or locked file throws
				// here, is caught below, and the request is never sent.
				StreamWriter oWriter = new StreamWriter(sWorksFile);
				oWriter.AutoFlush = true;
				oWriter.Write(jsonRequest);
				oWriter.Close();
				oWriter = null;

				// The same JSON string that was saved is posted, with the user name and password
				// from settings passed to HttpHelper alongside the URL and content type.
				_response = HttpHelper.HttpPostRequest(Properties.Settings.Default.zenviVelURL, jsonRequest, "application/json", Properties.Settings.Default.zenviVelUserName, Properties.Settings.Default.zenviVelPassword);

				//Result Processing
				submitResponse = JSONHelper.Deserialize<ZenviVelResponse>(_response);
			}
			catch (Exception ex)
			{
				// After the message the method falls through and returns the empty response from
				// above, whether serialization, the file write, the post or deserialization
				// failed.
				MessageBox.Show(ex.Message);
			}
			return submitResponse;
		}

		public Guid CreateOrder(ZenviVelOrder order)
		{
			// new Guid() is Guid.Empty; it stays that way when InsOrder returns no row or a DBNull
			// first column.
			Guid newOrderID = new Guid();
			try
			{
				// One connection serves the contact lookups, any customer inserts, the order
				// insert and all item inserts, and the using block disposes it at the end even
				// after an exception.
				using (SqlConnection con = oConn.GetConnection())
				{
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = con;
					cmd.CommandTimeout = oConn.CommandTimeout;
					// Parameters are collected in order, but the contact lookups and inserts
					// between them run on the same connection first; InsOrder itself runs only at
					// the Fill further down.
					cmd.CommandText = "InsOrder";
					cmd.CommandType = CommandType.StoredProcedure;
					// The external client_ref is stored as the OrderID, while the database's own
					// GUID for the order comes back from InsOrder.
					cmd.Parameters.Add(new SqlParameter("@OrderID", order.client_ref));
					cmd.Parameters.Add(new SqlParameter("@BusID", 2));
					cmd.Parameters.Add(new SqlParameter("@PONumber", DBNull.Value));
					cmd.Parameters.Add(new SqlParameter("@CreateDate", order.date_placed));
					// Status, payment, ship-via and currency text are turned into database codes
					// by DBManager before being stored.
					cmd.Parameters.Add(new SqlParameter("@OrdStatus", DBManager.GetOrdStatusCode(oConn, order.order_status)));
					// A zero from the lookup means no stored customer matched, so a new customer
					// is inserted and its new ID is used instead.
					int billToID = LookupCustomerData(oConn, con, order.BillingContact);
					if (billToID == 0) billToID = SaveBillingContact(con, order.BillingContact);
					cmd.Parameters.Add(new SqlParameter("@BillToID", billToID));

					int shipToID = LookupCustomerData(oConn, con, order.ShippingContact);
					if (shipToID == 0) shipToID = SaveShippingContact(con, order.ShippingContact);
					cmd.Parameters.Add(new SqlParameter("@ShipToID", shipToID));
					cmd.Parameters.Add(new SqlParameter("@PayStatus", DBManager.GetPaymentStatusCode(oConn, con, order.payment_status)));
					cmd.Parameters.Add(new SqlParameter("@PayVia", DBManager.GetPayViaCode(oConn, con, order.billing_method)));
					cmd.Parameters.Add(new SqlParameter("@PayRefNo", order.billing_method_number));
					// The expiry date is stored only when both strings are non-empty; each field
					// is compared against "" alone, so any other value must parse as a number.
					if (order.billing_method_exp_year != "" && order.billing_method_exp_month != "")
					{
						// The expiry becomes the first day of that month, so a year of 2030 and a
						// month of 4 give the first of April 2030. Non-numeric text or a month
						// outside 1 to 12 throws here, and because InsOrder has not run yet, no
						// order row is written.
						DateTime expDate = new DateTime(int.Parse(order.billing_method_exp_year), int.Parse(order.billing_method_exp_month), 1);
						cmd.Parameters.Add(new SqlParameter("@PayRefDate", expDate));
					}
					else
					{
						cmd.Parameters.Add(new SqlParameter("@PayRefDate", DBNull.Value));
					}
					cmd.Parameters.Add(new SqlParameter("@ShipVia", DBManager.GetShipViaCode(oConn, con, order.selected_shipping_method)));
					// int.Parse("0") always yields 0, so the best-ship-method flag is always
					// stored as zero.
					cmd.Parameters.Add(new SqlParameter("@BestShipMethod", int.Parse("0")));
					cmd.Parameters.Add(new SqlParameter("@ServiceType", DBNull.Value));
					cmd.Parameters.Add(new SqlParameter("@ShipAcct", DBNull.Value));
					cmd.Parameters.Add(new SqlParameter("@ShipNotes", ""));
					cmd.Parameters.Add(new SqlParameter("@TrackingNo", order.tracking_no));
					cmd.Parameters.Add(new SqlParameter("@ShipDate", order.shipping_date));
					cmd.Parameters.Add(new SqlParameter("@URLRef", order.referringurl));
					cmd.Parameters.Add(new SqlParameter("@FirstPage", order.firstpageurl));
					cmd.Parameters.Add(new SqlParameter("@SubTotal", order.subtotal));
					cmd.Parameters.Add(new SqlParameter("@Amount", order.total_amount));
					cmd.Parameters.Add(new SqlParameter("@ShippingCharge", order.postage_cost));
					cmd.Parameters.Add(new SqlParameter("@Cur", DBManager.GetCurrencyCode(oConn, order.currency)));
					// The employee number is zero-padded to twelve decimal digits and used as the
					// GUID's last group, so employee 42 becomes
					// 00000000-0000-0000-0000-000000000042. A number longer than twelve digits
					// makes the string too long and the Guid constructor throws.
					Guid EmpUid = new Guid(String.Format("00000000-0000-0000-0000-{0:000000000000}", Program.m_EmpID));
					cmd.Parameters.Add(new SqlParameter("@LastModBy", EmpUid));
					DataTable dt = new DataTable();
					SqlDataAdapter da = new SqlDataAdapter(cmd);
					// Fill opens and runs InsOrder, whose first returned row is expected to carry
					// the new order's GUID in its first column.
					da.Fill(dt);
					da = null;
					if (dt.Rows.Count > 0)
					{
						DataRow dr = dt.Rows[0];
						// The DBNull check keeps the cast below from throwing when the procedure
						// returns a row with no ID.
						Type datatype = dr[0].GetType();
						if (datatype != typeof(System.DBNull))
						{
							// The unboxing cast needs the column to be a uniqueidentifier; any
							// other type throws an InvalidCastException that is caught below.
							newOrderID = (Guid)dr[0];
						}
					}

					// Items are written only after the order row exists, using the GUID just
					// returned. If one item fails, CreateOrderItem rethrows, the remaining items
					// are skipped, and the order row stays in the database.
					foreach (ZenviVelItem item in order.items)
					{
						CreateOrderItem(con, newOrderID, item);
					}
					cmd.Connection.Close();
				}

			}
			catch (Exception ex)
			{
				// Any failure is shown and swallowed, so the caller gets Guid.Empty, or a real
				// GUID if the failure came after InsOrder had run.
				MessageBox.Show(ex.Message, "Error Occured in  We_FullFillITManager_CreateOrder...");
			}
			return newOrderID;
		}

		/// <summary>
		/// Returns the ID of a stored customer that matches the billing contact, or zero.
		/// LookupCustomerData receives both the derived CustID and the email, and each returned row
		/// is compared on its address fields.
		/// </summary>
		private int LookupCustomerData(DBAccess dbAccess, SqlConnection con, ZenviVelBillingContact addressInfo)
		{
			ZenviVelBillingContact zenviVelBillingContact = new ZenviVelBillingContact();
			// CustID is built the same way SaveBillingContact builds it, so a customer inserted
			// earlier can be found again by this key.
			string CustID = GetCustId(addressInfo);
			string Email = addressInfo.email;
			DataTable dt = new DataTable();
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = con;
				cmd.CommandTimeout = oConn.CommandTimeout;
				cmd.CommandText = "LookupCustomerData";
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add(new SqlParameter("@CustID", CustID));
				cmd.Parameters.Add(new SqlParameter("@Email", Email));
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(dt);
				da = null;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error Occured in  ZenviVelManager_LookupCustomerData...");
				// Rethrowing makes CreateOrder's outer handler abandon the order before InsOrder
				// runs, after this message has already been shown once.
				throw;
			}
			if (dt.Rows.Count > 0)
			{
				foreach (DataRow rowData in dt.Rows)
				{
					// Each row gets a fresh contact, but the ID found so far is carried over. The
					// returned ID is therefore the one from the last matching row, and a later row
					// that does not match does not clear it.
					zenviVelBillingContact = new ZenviVelBillingContact { ID = zenviVelBillingContact.ID };
					if (rowData["Address1"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.address = (string)rowData["Address1"];
					if (rowData["Address2"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.address_contd = (string)rowData["Address2"];
					if (rowData["City"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.city = (string)rowData["City"];
					if (rowData["County"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.county = (string)rowData["County"];
					// Country is stored as a numeric ID and turned back into a country code for
					// each row.
					if (rowData["Country"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.country = DBManager.GetCountryCodeByID(oConn, (int)rowData["Country"]);
					if (rowData["Prov"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.State = (string)rowData["Prov"];
					if (rowData["Company"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.company = (string)rowData["Company"];
					if (rowData["PostalCode"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.postcode = (string)rowData["PostalCode"];
					if (rowData["Email"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.email = (string)rowData["Email"];
					if (rowData["FName"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.FName = (string)rowData["FName"];
					if (rowData["LName"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.LName = (string)rowData["LName"];
					// The display name is rebuilt from first and last name, so a missing part
					// leaves a leading or trailing space.
					zenviVelBillingContact.name = zenviVelBillingContact.FName + " " + zenviVelBillingContact.LName;
					if (rowData["DayPh"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.phone = (string)rowData["DayPh"];
					if (rowData["EveningPh"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.EveningPhone = (string)rowData["EveningPh"];
					// A row counts as a match only when Address1, Address2 and PostalCode equal
					// the incoming contact's values exactly, using case-sensitive string equality.
					// A column that is DBNull leaves the field at its default, which then has to
					// equal the incoming value.
					if (zenviVelBillingContact.address == addressInfo.address && zenviVelBillingContact.address_contd == addressInfo.address_contd && zenviVelBillingContact.postcode == addressInfo.postcode)
					{
						if (rowData["ID"].GetType() != typeof(System.DBNull)) zenviVelBillingContact.ID = (int)rowData["ID"];
					}

				}
			}

			// Zero means no matching row was found, and CreateOrder reads zero as the signal to
			// insert a new customer; a failed lookup is thrown on, so CreateOrder stops instead.
			return zenviVelBillingContact.ID;

		}

		/// <summary>
		/// Shipping-contact version of the billing lookup above. It uses the same procedure, the
		/// same key and the same matching rule, and it also returns zero when nothing matches.
		/// </summary>
		private int LookupCustomerData(DBAccess dbAccess, SqlConnection con, ZenviVelShippingContact addressInfo)
		{
			ZenviVelShippingContact zenviVelShippingContact = new ZenviVelShippingContact();

			string CustID = GetCustId(addressInfo);
			string Email = addressInfo.email;

			DataTable dt = new DataTable();
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = con;
				cmd.CommandTimeout = oConn.CommandTimeout;
				cmd.CommandText = "LookupCustomerData";
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add(new SqlParameter("@CustID", CustID));
				cmd.Parameters.Add(new SqlParameter("@Email", Email));
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(dt);
				da = null;
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error Occured in  ZenviVelManager_LookupCustomerData...");
				throw;
			}
			if (dt.Rows.Count > 0)
			{
				foreach (DataRow rowData in dt.Rows)
				{
					zenviVelShippingContact = new ZenviVelShippingContact { ID = zenviVelShippingContact.ID };
					if (rowData["Address1"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.address = (string)rowData["Address1"];
					if (rowData["Address2"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.address_contd = (string)rowData["Address2"];
					if (rowData["City"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.city = (string)rowData["City"];
					if (rowData["County"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.county = (string)rowData["County"];
					if (rowData["Country"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.country = DBManager.GetCountryCodeByID(oConn, (int)rowData["Country"]);
					if (rowData["Prov"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.State = (string)rowData["Prov"];
					if (rowData["Company"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.company = (string)rowData["Company"];
					if (rowData["PostalCode"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.postcode = (string)rowData["PostalCode"];
					if (rowData["Email"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.email = (string)rowData["Email"];
					if (rowData["FName"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.FName = (string)rowData["FName"];
					if (rowData["LName"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.LName = (string)rowData["LName"];
					zenviVelShippingContact.name = zenviVelShippingContact.FName + " " + zenviVelShippingContact.LName;
					if (rowData["DayPh"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.phone = (string)rowData["DayPh"];
					if (rowData["EveningPh"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.EveningPhone = (string)rowData["EveningPh"];
					// Same three-field exact match as the billing overload; only the ID of the
					// last matching row survives the loop.
					if (zenviVelShippingContact.address == addressInfo.address && zenviVelShippingContact.address_contd == addressInfo.address_contd && zenviVelShippingContact.postcode == addressInfo.postcode)
					{
						if (rowData["ID"].GetType() != typeof(System.DBNull)) zenviVelShippingContact.ID = (int)rowData["ID"];
					}

				}
			}
			return zenviVelShippingContact.ID;

		}

		/// <summary>
		/// Builds a lookup key from the first letter of the last name, the last four digits of the
		/// phone and a trailing 0. For example, last name Adams and phone 555 1234 give A12340, and
		/// an empty last name gives 12340.
		/// </summary>
		private static string GetCustId(ZenviVelBillingContact addressInfo)
		{
			string custID = "";

			if (addressInfo.LName.Length > 0)
			{
				custID = addressInfo.LName.Substring(0, 1);
			}

			// The pattern needs four digits at the very end of the phone string. A phone ending in
			// a letter, a space or an extension marker, or with fewer than four trailing digits,
			// falls back to 0000.
			Match m = Regex.Match(addressInfo.phone, @"(\d\d\d\d)$");
			if (m.Success)
			{
				custID += m.Groups[1].Value;
			}
			else
			{
				custID += "0000";
			}
			// The trailing 0 matches the custID + iPos suffix that the Save*Contact methods store,
			// where iPos is 0.
			custID += "0";
			return custID;
		}
		/// <summary>
		/// Identical key rule for shipping contacts, so a billing and a shipping contact with the
		/// same last name and phone share one CustID.
		/// </summary>
		private static string GetCustId(ZenviVelShippingContact addressInfo)
		{
			string custID = "";

			if (addressInfo.LName.Length > 0)
			{
				custID = addressInfo.LName.Substring(0, 1);
			}

			Match m = Regex.Match(addressInfo.phone, @"(\d\d\d\d)$");
			if (m.Success)
			{
				custID += m.Groups[1].Value;
			}
			else
			{
				custID += "0000";
			}
			custID += "0";
			return custID;
		}

		/// <summary>
		/// Rewrites an existing order from a ZenviVelOrder. Its contacts are updated in place by
		/// their IDs, the order row is updated by client_ref, and its items are replaced through
		/// order.guid.
		/// </summary>
		public void UpdateOrder(ZenviVelOrder order)
		{
			try
			{
				using (SqlConnection con = oConn.GetConnection())
				{
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = con;
					cmd.CommandTimeout = oConn.CommandTimeout;
					cmd.CommandText = "UpdateOrder";
					cmd.CommandType = CommandType.StoredProcedure;
					// The order row is found by client_ref here, while items below are cleared and
					// reinserted through order.guid, so both values must refer to the same order.
					cmd.Parameters.Add(new SqlParameter("@OrderID", order.client_ref));
					cmd.Parameters.Add(new SqlParameter("@PONumber", DBNull.Value));
					cmd.Parameters.Add(new SqlParameter("@OrdStatus", DBManager.GetOrdStatusCode(oConn, order.order_status)));
					// The contacts are updated before the order procedure runs. Their own errors
					// are shown but not rethrown, so the order update goes ahead even if a contact
					// update fails.
					UpdateBillingContact(con, order.BillingContact);
					UpdateShippingContact(con, order.ShippingContact);
					cmd.Parameters.Add(new SqlParameter("@PayStatus", DBManager.GetPaymentStatusCode(oConn, con, order.payment_status)));
					cmd.Parameters.Add(new SqlParameter("@PayVia", DBManager.GetPayViaCode(oConn, con, order.billing_method)));
					cmd.Parameters.Add(new SqlParameter("@PayRefNo", order.billing_method_number));
					if (order.billing_method_exp_year != "" && order.billing_method_exp_month != "")
					{
						DateTime expDate = new DateTime(int.Parse(order.billing_method_exp_year), int.Parse(order.billing_method_exp_month), 1);
						cmd.Parameters.Add(new SqlParameter("@PayRefDate", expDate));
					}
					else
					{
						cmd.Parameters.Add(new SqlParameter("@PayRefDate", DBNull.Value));
					}
					cmd.Parameters.Add(new SqlParameter("@ShipVia", DBManager.GetShipViaCode(oConn, con, order.selected_shipping_method)));
					cmd.Parameters.Add(new SqlParameter("@BestShipMethod", int.Parse("0")));
					cmd.Parameters.Add(new SqlParameter("@ServiceType", DBNull.Value));
					cmd.Parameters.Add(new SqlParameter("@ShipAcct", DBNull.Value));
					cmd.Parameters.Add(new SqlParameter("@TrackingNo", order.tracking_no));
					cmd.Parameters.Add(new SqlParameter("@ShipDate", order.shipping_date));
					cmd.Parameters.Add(new SqlParameter("@ShipNotes", ""));
					cmd.Parameters.Add(new SqlParameter("@URLRef", order.referringurl));
					cmd.Parameters.Add(new SqlParameter("@FirstPage", order.firstpageurl));
					cmd.Parameters.Add(new SqlParameter("@SubTotal", order.subtotal));
					cmd.Parameters.Add(new SqlParameter("@Amount", order.total_amount));
					cmd.Parameters.Add(new SqlParameter("@ShippingCharge", order.postage_cost));
					cmd.Parameters.Add(new SqlParameter("@Cur", DBManager.GetCurrencyCode(oConn, order.currency)));
					// Same twelve-digit employee GUID as in CreateOrder.
					Guid EmpUid = new Guid(String.Format("00000000-0000-0000-0000-{0:000000000000}", Program.m_EmpID));
					cmd.Parameters.Add(new SqlParameter("@LastModBy", EmpUid));
					DataTable dt = new DataTable();
					SqlDataAdapter da = new SqlDataAdapter(cmd);
					da.Fill(dt);
					da = null;
					// Items are removed and reinserted rather than matched, so the order ends with
					// exactly the items in the list; a failed insert stops the update with an error,
					// and the items stay in memory for the next save.
					DBManager.ClearOrderItems(oConn, con, order.guid);
					foreach (ZenviVelItem item in order.items)
					{
						CreateOrderItem(con, order.guid, item);
					}

					cmd.Connection.Close();
				}
			}
			catch (Exception ex)
			{
				// Failures from the order procedure or from any item insert end up here and are
				// shown; nothing is rethrown to the caller.
				MessageBox.Show(ex.Message, "Error Occured in  ZenviVelManager_UodateOrder...");
			}
		}


		/// <summary>
		/// Inserts one order line under the given order GUID, turning the item's client_ref into a
		/// product ID through DBManager.
		/// </summary>
		private void CreateOrderItem(SqlConnection con, Guid orderID, ZenviVelItem item)
		{
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = con;
				cmd.CommandTimeout = oConn.CommandTimeout;
				cmd.CommandText = "InsOrderItem";
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add(new SqlParameter("@OrdID", orderID));
				// The product is looked up by the item's client_ref code on the shared connection.
				cmd.Parameters.Add(new SqlParameter("@ProdID", DBManager.GetProdID(oConn, con, item.client_ref)));
				cmd.Parameters.Add(new SqlParameter("@Qty", item.quantity));
				cmd.Parameters.Add(new SqlParameter("@Amount", item.price));
				Guid EmpUid = new Guid(String.Format("00000000-0000-0000-0000-{0:000000000000}", Program.m_EmpID));
				cmd.Parameters.Add(new SqlParameter("@LastModBy", EmpUid));
				DataTable dt = new DataTable();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(dt);
				da = null;
				// This closes the caller's shared connection, but the next Fill on it opens the
				// connection again, because SqlDataAdapter opens a closed connection for the call
				// and closes it afterwards.
				cmd.Connection.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error Occured in ZenviVelManager_CreateOrderItem...");
				// Rethrowing stops the caller's item loop, so the user sees this message and then
				// the caller's own.
				throw;
			}
		}
		/// <summary>
		/// Inserts a new customer and returns its ID; a failed insert is thrown on to CreateOrder,
		/// which then writes no order.
		/// </summary>
		private int SaveBillingContact(SqlConnection con, ZenviVelBillingContact addressInfo)
		{
			int newBillingContactID = 0;
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = con;
				cmd.CommandTimeout = oConn.CommandTimeout;
				cmd.CommandText = "InsCustomer";
				cmd.CommandType = CommandType.StoredProcedure;
				// custID is the same first-letter plus last-four-digits key as GetCustId, with
				// iPos supplying its trailing 0, so LookupCustomerData can find this customer
				// later.
				string custID = "";
				int iPos = 0;
				if (addressInfo.LName.Length > 0)
				{
					custID = addressInfo.LName.Substring(0, 1);
				}

				Match m = Regex.Match(addressInfo.phone, @"(\d\d\d\d)$");
				if (m.Success)
				{
					custID += m.Groups[1].Value;
				}
				else
				{
					custID += "0000";
				}

				// Customers are written with BusID 1, while CreateOrder writes orders with BusID
				// 2.
				cmd.Parameters.Add(new SqlParameter("@BusID", 1));
				cmd.Parameters.Add(new SqlParameter("@CustID", custID + iPos));
				cmd.Parameters.Add(new SqlParameter("@FName", addressInfo.FName));
				cmd.Parameters.Add(new SqlParameter("@LName", addressInfo.LName));
				cmd.Parameters.Add(new SqlParameter("@DisplayName", addressInfo.name));
				cmd.Parameters.Add(new SqlParameter("@Company", addressInfo.company));
				cmd.Parameters.Add(new SqlParameter("@Address1", addressInfo.address));
				cmd.Parameters.Add(new SqlParameter("@Address2", addressInfo.address_contd));
				cmd.Parameters.Add(new SqlParameter("@City", addressInfo.city));
				cmd.Parameters.Add(new SqlParameter("@County", addressInfo.county));
				cmd.Parameters.Add(new SqlParameter("@Prov", addressInfo.State));
				cmd.Parameters.Add(new SqlParameter("@PostalCode", addressInfo.postcode));
				cmd.Parameters.Add(new SqlParameter("@Country", DBManager.GetCountryID(oConn, con, addressInfo.country)));
				cmd.Parameters.Add(new SqlParameter("@DayPh", addressInfo.phone));
				cmd.Parameters.Add(new SqlParameter("@EveningPh", addressInfo.EveningPhone));
				cmd.Parameters.Add(new SqlParameter("@Email", addressInfo.email));
				// CreateDate is the local machine time at insert, not the order's date_placed.
				cmd.Parameters.Add(new SqlParameter("@CreateDate", DateTime.Now));
				Guid EmpUid = new Guid(String.Format("00000000-0000-0000-0000-{0:000000000000}", Program.m_EmpID));
				cmd.Parameters.Add(new SqlParameter("@LastModBy", EmpUid));
				DataTable dt = new DataTable();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(dt);
				da = null;
				if (dt.Rows.Count > 0)
				{
					DataRow dr = dt.Rows[0];
					Type datatype = dr[0].GetType();
					if (datatype != typeof(System.DBNull))
					{
						// The new ID comes back as a decimal and is narrowed to int; a value
						// outside the int range throws an OverflowException that goes to the catch
						// and is rethrown.
						newBillingContactID = (int)(decimal)dr[0];
					}
				}
				cmd.Connection.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error Occured in  ZenviVelManager_SaveBillingContact...");
				throw;
			}
			return newBillingContactID;
		}

		/// <summary>
		/// Shipping twin of SaveBillingContact: it calls the same InsCustomer procedure with the
		/// same key rule and parameters, and it also returns zero when no ID comes back.
		/// </summary>
		private int SaveShippingContact(SqlConnection con, ZenviVelShippingContact addressInfo)
		{
			int newShippingContactID = 0;
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = con;
				cmd.CommandTimeout = oConn.CommandTimeout;
				cmd.CommandText = "InsCustomer";
				cmd.CommandType = CommandType.StoredProcedure;
				string custID = "";
				int iPos = 0;
				if (addressInfo.LName.Length > 0)
				{
					custID = addressInfo.LName.Substring(0, 1);
				}

				Match m = Regex.Match(addressInfo.phone, @"(\d\d\d\d)$");
				if (m.Success)
				{
					custID +=  m.Groups[1].Value;
				}
				else
				{
					custID += "0000";
				}

				cmd.Parameters.Add(new SqlParameter("@BusID", 1));
				cmd.Parameters.Add(new SqlParameter("@CustID", custID + iPos));
				cmd.Parameters.Add(new SqlParameter("@FName", addressInfo.FName));
				cmd.Parameters.Add(new SqlParameter("@LName", addressInfo.LName));
				cmd.Parameters.Add(new SqlParameter("@DisplayName", addressInfo.name));
				cmd.Parameters.Add(new SqlParameter("@Company", addressInfo.company));
				cmd.Parameters.Add(new SqlParameter("@Address1", addressInfo.address));
				cmd.Parameters.Add(new SqlParameter("@Address2", addressInfo.address_contd));
				cmd.Parameters.Add(new SqlParameter("@City", addressInfo.city));
				cmd.Parameters.Add(new SqlParameter("@County", addressInfo.county));
				cmd.Parameters.Add(new SqlParameter("@Prov", addressInfo.State));
				cmd.Parameters.Add(new SqlParameter("@PostalCode", addressInfo.postcode));
				cmd.Parameters.Add(new SqlParameter("@Country", DBManager.GetCountryID(oConn, con, addressInfo.country)));
				cmd.Parameters.Add(new SqlParameter("@DayPh", addressInfo.phone));
				cmd.Parameters.Add(new SqlParameter("@EveningPh", addressInfo.EveningPhone));
				cmd.Parameters.Add(new SqlParameter("@Email", addressInfo.email));
				cmd.Parameters.Add(new SqlParameter("@CreateDate", DateTime.Now));
				Guid EmpUid = new Guid(String.Format("00000000-0000-0000-0000-{0:000000000000}", Program.m_EmpID));
				cmd.Parameters.Add(new SqlParameter("@LastModBy", EmpUid));
				DataTable dt = new DataTable();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(dt);
				da = null;
				if (dt.Rows.Count > 0)
				{
					DataRow dr = dt.Rows[0];
					Type datatype = dr[0].GetType();
					if (datatype != typeof(System.DBNull))
					{
						// Same decimal-to-int narrowing as the billing insert.
						newShippingContactID = (int)(decimal)dr[0];
					}
				}
				cmd.Connection.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error Occured in  ZenviVelManager_SaveShippingContact...");
				throw;
			}
			return newShippingContactID;
		}

		/// <summary>
		/// Updates the stored customer with zenviVelContact.ID, so the ID must already be set, as
		/// GetOrderRequestsFromDB sets it. An ID of 0 is still sent to the procedure.
		/// </summary>
		private void UpdateBillingContact(SqlConnection con, ZenviVelBillingContact zenviVelContact)
		{
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = con;
				cmd.CommandTimeout = oConn.CommandTimeout;
				cmd.CommandText = "UpdateCustomer";
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add(new SqlParameter("@ID", zenviVelContact.ID));
				cmd.Parameters.Add(new SqlParameter("@BusID", 1));
				cmd.Parameters.Add(new SqlParameter("@FName", zenviVelContact.FName));
				cmd.Parameters.Add(new SqlParameter("@LName", zenviVelContact.LName));
				cmd.Parameters.Add(new SqlParameter("@DisplayName", zenviVelContact.name));
				cmd.Parameters.Add(new SqlParameter("@Company", zenviVelContact.company));
				cmd.Parameters.Add(new SqlParameter("@Address1", zenviVelContact.address));
				cmd.Parameters.Add(new SqlParameter("@Address2", zenviVelContact.address_contd));
				cmd.Parameters.Add(new SqlParameter("@City", zenviVelContact.city));
				cmd.Parameters.Add(new SqlParameter("@County", zenviVelContact.county));
				cmd.Parameters.Add(new SqlParameter("@Prov", zenviVelContact.State));
				cmd.Parameters.Add(new SqlParameter("@PostalCode", zenviVelContact.postcode));
				// The country code is turned back into its numeric ID before storing, which is the
				// reverse of the lookup on read.
				cmd.Parameters.Add(new SqlParameter("@Country", DBManager.GetCountryID(oConn, con, zenviVelContact.country)));
				cmd.Parameters.Add(new SqlParameter("@DayPh", zenviVelContact.phone));
				cmd.Parameters.Add(new SqlParameter("@EveningPh", zenviVelContact.EveningPhone));
				cmd.Parameters.Add(new SqlParameter("@Email", zenviVelContact.email));
				Guid EmpUid = new Guid(String.Format("00000000-0000-0000-0000-{0:000000000000}", Program.m_EmpID));
				cmd.Parameters.Add(new SqlParameter("@LastModBy", EmpUid));
				DataTable dt = new DataTable();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(dt);
				da = null;
				cmd.Connection.Close();
			}
			catch (Exception ex)
			{
				// The error is shown and swallowed, so UpdateOrder carries on with the order row
				// and items.
				MessageBox.Show(ex.Message, "Error Occured in  We_FullFillITManager_UpdateBillingContact...");
			}
		}

		/// <summary>
		/// Shipping twin of UpdateBillingContact, with the same procedure, parameters and swallowed
		/// errors.
		/// </summary>
		private void UpdateShippingContact(SqlConnection con, ZenviVelShippingContact zenviVelContact)
		{
			try
			{
				SqlCommand cmd = new SqlCommand();
				cmd.Connection = con;
				cmd.CommandTimeout = oConn.CommandTimeout;
				cmd.CommandText = "UpdateCustomer";
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add(new SqlParameter("@ID", zenviVelContact.ID));
				cmd.Parameters.Add(new SqlParameter("@BusID", 1));
				cmd.Parameters.Add(new SqlParameter("@FName", zenviVelContact.FName));
				cmd.Parameters.Add(new SqlParameter("@LName", zenviVelContact.LName));
				cmd.Parameters.Add(new SqlParameter("@DisplayName", zenviVelContact.name));
				cmd.Parameters.Add(new SqlParameter("@Company", zenviVelContact.company));
				cmd.Parameters.Add(new SqlParameter("@Address1", zenviVelContact.address));
				cmd.Parameters.Add(new SqlParameter("@Address2", zenviVelContact.address_contd));
				cmd.Parameters.Add(new SqlParameter("@City", zenviVelContact.city));
				cmd.Parameters.Add(new SqlParameter("@County", zenviVelContact.county));
				cmd.Parameters.Add(new SqlParameter("@Prov", zenviVelContact.State));
				cmd.Parameters.Add(new SqlParameter("@PostalCode", zenviVelContact.postcode));
				cmd.Parameters.Add(new SqlParameter("@Country", DBManager.GetCountryID(oConn, con, zenviVelContact.country)));
				cmd.Parameters.Add(new SqlParameter("@DayPh", zenviVelContact.phone));
				cmd.Parameters.Add(new SqlParameter("@EveningPh", zenviVelContact.EveningPhone));
				cmd.Parameters.Add(new SqlParameter("@Email", zenviVelContact.email));
				Guid EmpUid = new Guid(String.Format("00000000-0000-0000-0000-{0:000000000000}", Program.m_EmpID));
				cmd.Parameters.Add(new SqlParameter("@LastModBy", EmpUid));
				DataTable dt = new DataTable();
				SqlDataAdapter da = new SqlDataAdapter(cmd);
				da.Fill(dt);
				da = null;
				cmd.Connection.Close();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error Occured in  We_FullFillITManager_UpdateShippingContact...");
			}
		}
		/// <summary>
		/// Builds one request per order ID that can be read, keeping the input order. An ID whose
		/// read fails or returns no row is skipped, so the list can be shorter than orderIDs.
		/// </summary>
		public List<ZenviVelOrderRequest> GetOrderRequestsFromDB(List<string> orderIDs)
		{
			List<ZenviVelOrderRequest> requestList = new List<ZenviVelOrderRequest>();
			foreach (string orderID in orderIDs)
			{
				DataTable dtOrder = new DataTable();
				try
				{
					// Each order is read on its own connection, opened and disposed within this
					// loop pass.
					using (SqlConnection con = oConn.GetConnection())
					{
						SqlCommand cmd = new SqlCommand();
						cmd.Connection = con;
						cmd.CommandTimeout = oConn.CommandTimeout;
						cmd.CommandText = "GetOrderById";
						cmd.CommandType = CommandType.StoredProcedure;
						cmd.Parameters.Add(new SqlParameter("@OrderID", orderID));
						SqlDataAdapter da = new SqlDataAdapter(cmd);
						da.Fill(dtOrder);
						da = null;
						cmd.Connection.Close();
					}
				}
				catch (Exception ex)
				{
					// After the message, dtOrder is still empty, so the check below skips this ID
					// and the loop moves on.
					MessageBox.Show(ex.Message, "Error Occured in  We_FullFillITManager_GetOrderRequestsFromDB...");
				}
				// Only the first returned row is used if the procedure returns several.
				if (dtOrder.Rows.Count > 0)
				{
					DataRow orderRow = dtOrder.Rows[0];
					ZenviVelOrderRequest zenviVelOrderRequest = new ZenviVelOrderRequest();
					// Every request gets the API key from settings and the same fixed flags: not a
					// test, pre-orders allowed, stock to be updated.
					zenviVelOrderRequest.api_key = Properties.Settings.Default.APIKey;
					zenviVelOrderRequest.test = false;
					zenviVelOrderRequest.allow_preorder = true;
					zenviVelOrderRequest.update_stock = true;
					ZenviVelOrder zenviVelOrder = new ZenviVelOrder();
					// Both guid and client_ref are filled, which UpdateOrder needs when this
					// object is later written back.
					if (orderRow["ID"].GetType() != typeof(System.DBNull)) zenviVelOrder.guid = (Guid)orderRow["ID"];
					if (orderRow["OrderID"].GetType() != typeof(System.DBNull)) zenviVelOrder.client_ref = (string)orderRow["OrderID"];
					if (orderRow["URLRef"].GetType() != typeof(System.DBNull)) zenviVelOrder.referringurl = (string)orderRow["URLRef"];
					if (orderRow["FirstPage"].GetType() != typeof(System.DBNull)) zenviVelOrder.firstpageurl = (string)orderRow["FirstPage"];
					if (orderRow["PayStatus"].GetType() != typeof(System.DBNull)) zenviVelOrder.payment_status = DBManager.GetPayStatus(oConn, (int)orderRow["PayStatus"]);
					if (orderRow["OrdStatus"].GetType() != typeof(System.DBNull)) zenviVelOrder.order_status = DBManager.GetOrdStatus(oConn, (int)orderRow["OrdStatus"]);
					if (orderRow["TrackingNo"].GetType() != typeof(System.DBNull)) zenviVelOrder.tracking_no = (string)orderRow["TrackingNo"];
					if (orderRow["ShipDate"].GetType() != typeof(System.DBNull)) zenviVelOrder.shipping_date = (DateTime)orderRow["ShipDate"];
					if (orderRow["CreateDate"].GetType() != typeof(System.DBNull))
					{
						zenviVelOrder.create_date = (DateTime)orderRow["CreateDate"];
						// date_placed is the creation time formatted with the invariant culture as
						// two-digit month, day and year plus 24-hour time. CreateOrder stores this
						// string as the order's CreateDate.
						zenviVelOrder.date_placed = zenviVelOrder.create_date.ToString("MM/dd/yy HH:mm:ss", CultureInfo.InvariantCulture);
					}
					if (orderRow["SubTotal"].GetType() != typeof(System.DBNull)) zenviVelOrder.subtotal = (decimal)orderRow["SubTotal"];
					if (orderRow["Amount"].GetType() != typeof(System.DBNull)) zenviVelOrder.total_amount = (decimal)orderRow["Amount"];
					if (orderRow["ShippingCharge"].GetType() != typeof(System.DBNull)) zenviVelOrder.postage_cost = (decimal)orderRow["ShippingCharge"];
					if (orderRow["Cur"].GetType() != typeof(System.DBNull)) zenviVelOrder.currency = DBManager.GetCurrency(oConn, (int)orderRow["Cur"]);

					zenviVelOrder.ShippingContact = new ZenviVelShippingContact();
					int ShippingID = 0;
					// A missing or zero ShipToID leaves an empty contact with ID 0.
					if (orderRow["ShipToID"].GetType() != typeof(System.DBNull)) ShippingID = (int)orderRow["ShipToID"];
					if (ShippingID != 0)
					{
						zenviVelOrder.ShippingContact = GetShippingContact(ShippingID);
						// The ID is set here because GetShippingContact fills only the address
						// fields from the row, and UpdateShippingContact needs the ID to find the
						// customer.
						zenviVelOrder.ShippingContact.ID = ShippingID;
					}

					zenviVelOrder.BillingContact = new ZenviVelBillingContact();
					int BillingID = 0;
					if (orderRow["BillToID"].GetType() != typeof(System.DBNull)) BillingID = (int)orderRow["BillToID"];
					if (BillingID != 0)
					{
						zenviVelOrder.BillingContact = GetBillingContact(BillingID);
						// As with shipping, the ID has to be copied in here for
						// UpdateBillingContact to use later.
						zenviVelOrder.BillingContact.ID = BillingID;
					}

					if (orderRow["ShipVia"].GetType() != typeof(System.DBNull))
					{
						// The ship-via code becomes the method text, and the text then decides the
						// postage speed.
						zenviVelOrder.selected_shipping_method = DBManager.GetSelectedShippingMethod(oConn, (int)orderRow["ShipVia"]);
						zenviVelOrder.postage_speed = GetPostageSpeed(zenviVelOrder.selected_shipping_method);
					}

					zenviVelOrder.items = new List<ZenviVelItem>();
					int i = 0;
					Guid OrdID = new Guid();
					if (orderRow["ID"].GetType() != typeof(System.DBNull))
					{
						OrdID = (Guid)orderRow["ID"];
					}
					// Items are fetched by the order's GUID; if ID was DBNull, the lookup uses
					// Guid.Empty.
					DataTable dtItems = DBManager.GetOrderItems(oConn, OrdID);
					foreach (DataRow itemRow in dtItems.Rows)
					{
						ZenviVelItem zenviVelItem = new ZenviVelItem();

						if (itemRow["Qty"].GetType() != typeof(System.DBNull)) zenviVelItem.quantity = (int)itemRow["Qty"];
						if (itemRow["Amount"].GetType() != typeof(System.DBNull)) zenviVelItem.price = (decimal)itemRow["Amount"];
						Guid ProdID = new Guid();
						if (itemRow["ProdID"].GetType() != typeof(System.DBNull)) ProdID = (Guid)itemRow["ProdID"];
						// Product code and name come from a separate product lookup for each item
						// row; the code becomes the item's client_ref, which CreateOrderItem later
						// uses to find the product again.
						DataRow productData = DBManager.GetProductData(oConn, ProdID);
						if (productData["ProdCode"].GetType() != typeof(System.DBNull)) zenviVelItem.client_ref = (string)productData["ProdCode"];
						if (productData["ProdName"].GetType() != typeof(System.DBNull)) zenviVelItem.Name = (string)productData["ProdName"];
						zenviVelOrder.items.Add(zenviVelItem);
						i++;
					}
					// Payment method and reference are read last but are not order-dependent; the
					// expiry fields are not filled from the row here.
					if (orderRow["PayVia"].GetType() != typeof(System.DBNull)) zenviVelOrder.billing_method = DBManager.GetPaymentMethod(oConn, (int)orderRow["PayVia"]);
					if (orderRow["PayRefNo"].GetType() != typeof(System.DBNull)) zenviVelOrder.billing_method_number = (string)orderRow["PayRefNo"];


					zenviVelOrderRequest.order = zenviVelOrder;
					requestList.Add(zenviVelOrderRequest);
				}

			}


			return requestList;
		}


		/// <summary>
		/// Maps the shipping method text to a numeric speed: Royal Mail gives 2 and Courier gives
		/// 1. The comparison is exact and case-sensitive.
		/// </summary>
		public int GetPostageSpeed(string value)
		{
			switch (value)
			{
				case "Royal Mail":
					return 2;
				case "Courier":
					return 1;
			}
			// Any other text, including null or a different casing, falls through to speed 2, the
			// same as Royal Mail.
			return 2;

		}
		/// <summary>
		/// Reads one customer by ID on its own connection. A failed read is shown and leaves an
		/// empty contact, and the contact's ID is left for the caller to set.
		/// </summary>
		private ZenviVelShippingContact GetShippingContact(int ID)
		{
			ZenviVelShippingContact zenviVelContact = new ZenviVelShippingContact();

			DataTable dt = new DataTable();
			try
			{
				using (SqlConnection con = oConn.GetConnection())
				{
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = con;
					cmd.CommandTimeout = oConn.CommandTimeout;
					cmd.CommandText = "GetCustomerDataById";
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add(new SqlParameter("@ID", ID));
					SqlDataAdapter da = new SqlDataAdapter(cmd);
					da.Fill(dt);
					da = null;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error Occured in  We_FullFillITManager_GetShippingContact...");
			}
			// Only the first row is read, and each DBNull column leaves the matching field at its
			// default.
			if (dt.Rows.Count > 0)
			{
				DataRow rowData = dt.Rows[0];
				if (rowData["Address1"].GetType() != typeof(System.DBNull)) zenviVelContact.address = (string)rowData["Address1"];
				if (rowData["Address2"].GetType() != typeof(System.DBNull)) zenviVelContact.address_contd = (string)rowData["Address2"];
				if (rowData["City"].GetType() != typeof(System.DBNull)) zenviVelContact.city = (string)rowData["City"];
				if (rowData["County"].GetType() != typeof(System.DBNull)) zenviVelContact.county = (string)rowData["County"];
				if (rowData["Country"].GetType() != typeof(System.DBNull)) zenviVelContact.country = DBManager.GetCountryCodeByID(oConn, (int)rowData["Country"]);
				if (rowData["Prov"].GetType() != typeof(System.DBNull)) zenviVelContact.State = (string)rowData["Prov"];
				if (rowData["Company"].GetType() != typeof(System.DBNull)) zenviVelContact.company = (string)rowData["Company"];
				if (rowData["PostalCode"].GetType() != typeof(System.DBNull)) zenviVelContact.postcode = (string)rowData["PostalCode"];
				if (rowData["Email"].GetType() != typeof(System.DBNull)) zenviVelContact.email = (string)rowData["Email"];
				if (rowData["FName"].GetType() != typeof(System.DBNull)) zenviVelContact.FName = (string)rowData["FName"];
				if (rowData["LName"].GetType() != typeof(System.DBNull)) zenviVelContact.LName = (string)rowData["LName"];
				zenviVelContact.name = zenviVelContact.FName + " " + zenviVelContact.LName;
				if (rowData["DayPh"].GetType() != typeof(System.DBNull)) zenviVelContact.phone = (string)rowData["DayPh"];
				if (rowData["EveningPh"].GetType() != typeof(System.DBNull)) zenviVelContact.EveningPhone = (string)rowData["EveningPh"];
			}
			return zenviVelContact;
		}
		/// <summary>
		/// Billing twin of GetShippingContact, with the same procedure, fields and empty result on
		/// error.
		/// </summary>
		private ZenviVelBillingContact GetBillingContact(int ID)
		{
			ZenviVelBillingContact zenviVelContact = new ZenviVelBillingContact();

			DataTable dt = new DataTable();
			try
			{
				using (SqlConnection con = oConn.GetConnection())
				{
					SqlCommand cmd = new SqlCommand();
					cmd.Connection = con;
					cmd.CommandTimeout = oConn.CommandTimeout;
					cmd.CommandText = "GetCustomerDataById";
					cmd.CommandType = CommandType.StoredProcedure;
					cmd.Parameters.Add(new SqlParameter("@ID", ID));
					SqlDataAdapter da = new SqlDataAdapter(cmd);
					da.Fill(dt);
					da = null;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error Occured in  We_FullFillITManager_GetBillingContact...");
			}
			if (dt.Rows.Count > 0)
			{
				DataRow rowData = dt.Rows[0];
				if (rowData["Address1"].GetType() != typeof(System.DBNull)) zenviVelContact.address = (string)rowData["Address1"];
				if (rowData["Address2"].GetType() != typeof(System.DBNull)) zenviVelContact.address_contd = (string)rowData["Address2"];
				if (rowData["City"].GetType() != typeof(System.DBNull)) zenviVelContact.city = (string)rowData["City"];
				if (rowData["County"].GetType() != typeof(System.DBNull)) zenviVelContact.county = (string)rowData["County"];
				if (rowData["Country"].GetType() != typeof(System.DBNull)) zenviVelContact.country = DBManager.GetCountryCodeByID(oConn, (int)rowData["Country"]);
				if (rowData["Prov"].GetType() != typeof(System.DBNull)) zenviVelContact.State = (string)rowData["Prov"];
				if (rowData["Company"].GetType() != typeof(System.DBNull)) zenviVelContact.company = (string)rowData["Company"];
				if (rowData["PostalCode"].GetType() != typeof(System.DBNull)) zenviVelContact.postcode = (string)rowData["PostalCode"];
				if (rowData["Email"].GetType() != typeof(System.DBNull)) zenviVelContact.email = (string)rowData["Email"];
				if (rowData["FName"].GetType() != typeof(System.DBNull)) zenviVelContact.FName = (string)rowData["FName"];
				if (rowData["LName"].GetType() != typeof(System.DBNull)) zenviVelContact.LName = (string)rowData["LName"];
				zenviVelContact.name = zenviVelContact.FName + " " + zenviVelContact.LName;
				if (rowData["DayPh"].GetType() != typeof(System.DBNull)) zenviVelContact.phone = (string)rowData["DayPh"];
				if (rowData["EveningPh"].GetType() != typeof(System.DBNull)) zenviVelContact.EveningPhone = (string)rowData["EveningPh"];
			}
			return zenviVelContact;
		}
		/// <summary>
		/// Passes the order ID straight to DBManager.DeleteOrder on this manager's connection
		/// settings, with no error handling of its own.
		/// </summary>
		public void DeleteOrder(string orderID)
		{
			DBManager.DeleteOrder(oConn, orderID);
		}
	}



}
