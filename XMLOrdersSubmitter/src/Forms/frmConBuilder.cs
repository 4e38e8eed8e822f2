/*
 * Edits and tests the SQL Server connection settings that DBAccess loads and stores under the
 * program-wide key. The form runs a small state machine held in m_State. NavState shows the stored
 * values, any edit moves the form to EditState, and the New button moves it to AddState with
 * cleared fields. The same button reads New in NavState and Save otherwise, and its click handler
 * branches on that caption and on m_State. Every edit handler calls ValidateFields, which enables
 * Save and shows Test only when all seven inputs are filled or positive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using XML_Orders_Submitter.Classes;

namespace XML_Orders_Submitter.Forms
{
    /// <summary>
    /// Summary description for frmConBuilder.
    /// </summary>
    public class frmConBuilder : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnTest;
		private System.Windows.Forms.TextBox txtDB;
		private System.Windows.Forms.TextBox txtSvr;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Button btnClose;
		internal System.Windows.Forms.ComboBox cboCmdTimeout;
		internal System.Windows.Forms.ComboBox cboConnTimeout;
		internal System.Windows.Forms.ComboBox cboPkSize;
		private System.Windows.Forms.TextBox txtPwd;
		private System.Windows.Forms.TextBox txtLogon;
		private System.Windows.Forms.Label lblCmdTimeout;
		private System.Windows.Forms.Label lblConnTimeout;
		private System.Windows.Forms.Label lblPacketSize;
		private System.Windows.Forms.Label lblPwd;
		private System.Windows.Forms.Label lblLogon;
		private System.Windows.Forms.Label lblDB;
		private System.Windows.Forms.Label lblSvr;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Passed to every DBAccess this form creates, and set as the encryption key when a new
		/// entry is saved.
		/// </summary>
		internal String m_Key = Program.m_Key;

		/// <summary>
		/// The change handlers only switch to EditState from NavState. Changes made while in
		/// CodeState or AddState therefore leave the state as it is.
		/// </summary>
		public enum FormState: int
		{
			NavState = 0,
			EditState = 1,
			AddState = 2,
			CodeState = 3
		}

		/// <summary>
		/// Starting in CodeState keeps the constructor's own filling of the controls from counting
		/// as a user edit.
		/// </summary>
		internal FormState m_State = FormState.CodeState;
		
	

		public frmConBuilder()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();


			//Create an instance of the DBAccess Class and then populate the control objects
			//with the correct data
			DBAccess objDBAccess = new DBAccess(m_Key);



			//Handle the Packet Size
			cboPkSize.DataSource = objDBAccess.GetPacketSizeList();
			// The combo boxes are bound before the text boxes are filled. That way the
			// ValidateFields calls fired by the text changes read bound selections when they cast
			// SelectedValue to int.
			cboPkSize.DisplayMember = "Name";
			cboPkSize.ValueMember = "Value";
			cboPkSize.SelectedValue = (int)DBAccess.PacketSizes.Default;

			cboConnTimeout.DataSource = objDBAccess.GetTimeoutList();
			cboConnTimeout.DisplayMember = "Value";
			cboConnTimeout.ValueMember = "Value";
			// 10 and 20 are fallback selections; the stored timeouts assigned below replace them.
			cboConnTimeout.SelectedValue = 10;


			//Command timeout is currently the same list as the connection timeout
			cboCmdTimeout.DataSource = objDBAccess.GetTimeoutList();
			cboCmdTimeout.DisplayMember = "Value";
			cboCmdTimeout.ValueMember = "Value";
			cboCmdTimeout.SelectedValue = 20;


			//Set the password to the default value if no password has been saved for the account.
			txtSvr.Text = objDBAccess.ServerName;
			txtDB.Text = objDBAccess.DatabaseName;
			txtLogon.Text = objDBAccess.Logon;
			// The password box is filled through DBAccess by reference rather than from a
			// property.
			objDBAccess.FillPasswordTextbox(ref txtPwd);

			// The value is cast to int, the same type the default above uses.
			cboPkSize.SelectedValue = (int)objDBAccess.PacketSize;
			cboConnTimeout.SelectedValue = objDBAccess.ConnectionTimeout;
			cboCmdTimeout.SelectedValue = objDBAccess.CommandTimeout;

			// Switching to NavState last enables New and shows Test, even if ValidateFields hid
			// them while the fields were being loaded.
			SetFormState(FormState.NavState);
		}


		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


	#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.btnTest = new System.Windows.Forms.Button();
			this.txtDB = new System.Windows.Forms.TextBox();
			this.txtSvr = new System.Windows.Forms.TextBox();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.cboCmdTimeout = new System.Windows.Forms.ComboBox();
			this.cboConnTimeout = new System.Windows.Forms.ComboBox();
			this.cboPkSize = new System.Windows.Forms.ComboBox();
			this.txtPwd = new System.Windows.Forms.TextBox();
			this.txtLogon = new System.Windows.Forms.TextBox();
			this.lblCmdTimeout = new System.Windows.Forms.Label();
			this.lblConnTimeout = new System.Windows.Forms.Label();
			this.lblPacketSize = new System.Windows.Forms.Label();
			this.lblPwd = new System.Windows.Forms.Label();
			this.lblLogon = new System.Windows.Forms.Label();
			this.lblDB = new System.Windows.Forms.Label();
			this.lblSvr = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnTest
			// 
			this.btnTest.Location = new System.Drawing.Point(121, 350);
			this.btnTest.Name = "btnTest";
			this.btnTest.Size = new System.Drawing.Size(50, 23);
			this.btnTest.TabIndex = 40;
			this.btnTest.Text = "&Test";
			this.btnTest.UseVisualStyleBackColor = true;
			this.btnTest.Visible = false;
			this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
			// 
			// txtDB
			// 
			this.txtDB.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtDB.Location = new System.Drawing.Point(1, 64);
			this.txtDB.Name = "txtDB";
			this.txtDB.Size = new System.Drawing.Size(276, 23);
			this.txtDB.TabIndex = 27;
			this.txtDB.TextChanged += new System.EventHandler(this.txtDB_TextChanged);
			// 
			// txtSvr
			// 
			this.txtSvr.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtSvr.Location = new System.Drawing.Point(1, 19);
			this.txtSvr.Name = "txtSvr";
			this.txtSvr.Size = new System.Drawing.Size(276, 23);
			this.txtSvr.TabIndex = 25;
			this.txtSvr.TextChanged += new System.EventHandler(this.txtSvr_TextChanged);
			// 
			// btnNew
			// 
			this.btnNew.Location = new System.Drawing.Point(171, 350);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(50, 23);
			this.btnNew.TabIndex = 39;
			this.btnNew.Text = "&New";
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(222, 350);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(50, 23);
			this.btnClose.TabIndex = 38;
			this.btnClose.Text = "&Exit";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// cboCmdTimeout
			// 
			this.cboCmdTimeout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboCmdTimeout.Location = new System.Drawing.Point(1, 281);
			this.cboCmdTimeout.Name = "cboCmdTimeout";
			this.cboCmdTimeout.Size = new System.Drawing.Size(136, 21);
			this.cboCmdTimeout.TabIndex = 37;
			this.cboCmdTimeout.SelectedIndexChanged += new System.EventHandler(this.cboCmdTimeout_SelectedIndexChanged);
			// 
			// cboConnTimeout
			// 
			this.cboConnTimeout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboConnTimeout.Location = new System.Drawing.Point(1, 239);
			this.cboConnTimeout.Name = "cboConnTimeout";
			this.cboConnTimeout.Size = new System.Drawing.Size(136, 21);
			this.cboConnTimeout.TabIndex = 35;
			this.cboConnTimeout.SelectedIndexChanged += new System.EventHandler(this.cboConnTimeout_SelectedIndexChanged);
			// 
			// cboPkSize
			// 
			this.cboPkSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPkSize.Items.AddRange(new object[] {
			"512",
			"1024",
			"2048",
			"4096",
			"5120"});
			this.cboPkSize.Location = new System.Drawing.Point(1, 197);
			this.cboPkSize.Name = "cboPkSize";
			this.cboPkSize.Size = new System.Drawing.Size(136, 21);
			this.cboPkSize.TabIndex = 33;
			this.cboPkSize.SelectedIndexChanged += new System.EventHandler(this.cboPkSize_SelectedIndexChanged);
			// 
			// txtPwd
			// 
			this.txtPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtPwd.Location = new System.Drawing.Point(1, 153);
			this.txtPwd.Name = "txtPwd";
			this.txtPwd.ShortcutsEnabled = false;
			this.txtPwd.Size = new System.Drawing.Size(201, 23);
			this.txtPwd.TabIndex = 31;
			this.txtPwd.UseSystemPasswordChar = true;
			this.txtPwd.TextChanged += new System.EventHandler(this.txtPwd_TextChanged);
			// 
			// txtLogon
			// 
			this.txtLogon.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtLogon.Location = new System.Drawing.Point(1, 109);
			this.txtLogon.Name = "txtLogon";
			this.txtLogon.Size = new System.Drawing.Size(201, 23);
			this.txtLogon.TabIndex = 29;
			this.txtLogon.TextChanged += new System.EventHandler(this.txtLogon_TextChanged);
			// 
			// lblCmdTimeout
			// 
			this.lblCmdTimeout.AutoSize = true;
			this.lblCmdTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblCmdTimeout.Location = new System.Drawing.Point(1, 262);
			this.lblCmdTimeout.Name = "lblCmdTimeout";
			this.lblCmdTimeout.Size = new System.Drawing.Size(126, 17);
			this.lblCmdTimeout.TabIndex = 36;
			this.lblCmdTimeout.Text = "Co&mmand Timeout";
			// 
			// lblConnTimeout
			// 
			this.lblConnTimeout.AutoSize = true;
			this.lblConnTimeout.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblConnTimeout.Location = new System.Drawing.Point(1, 220);
			this.lblConnTimeout.Name = "lblConnTimeout";
			this.lblConnTimeout.Size = new System.Drawing.Size(134, 17);
			this.lblConnTimeout.TabIndex = 34;
			this.lblConnTimeout.Text = "&Connection Timeout";
			// 
			// lblPacketSize
			// 
			this.lblPacketSize.AutoSize = true;
			this.lblPacketSize.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPacketSize.Location = new System.Drawing.Point(1, 178);
			this.lblPacketSize.Name = "lblPacketSize";
			this.lblPacketSize.Size = new System.Drawing.Size(82, 17);
			this.lblPacketSize.TabIndex = 32;
			this.lblPacketSize.Text = "Packet &Size";
			// 
			// lblPwd
			// 
			this.lblPwd.AutoSize = true;
			this.lblPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblPwd.Location = new System.Drawing.Point(1, 134);
			this.lblPwd.Name = "lblPwd";
			this.lblPwd.Size = new System.Drawing.Size(69, 17);
			this.lblPwd.TabIndex = 30;
			this.lblPwd.Text = "&Password";
			// 
			// lblLogon
			// 
			this.lblLogon.AutoSize = true;
			this.lblLogon.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblLogon.Location = new System.Drawing.Point(1, 90);
			this.lblLogon.Name = "lblLogon";
			this.lblLogon.Size = new System.Drawing.Size(89, 17);
			this.lblLogon.TabIndex = 28;
			this.lblLogon.Text = "&Logon Name";
			// 
			// lblDB
			// 
			this.lblDB.AutoSize = true;
			this.lblDB.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblDB.Location = new System.Drawing.Point(1, 45);
			this.lblDB.Name = "lblDB";
			this.lblDB.Size = new System.Drawing.Size(110, 17);
			this.lblDB.TabIndex = 26;
			this.lblDB.Text = "&Database Name";
			// 
			// lblSvr
			// 
			this.lblSvr.AutoSize = true;
			this.lblSvr.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblSvr.Location = new System.Drawing.Point(1, 0);
			this.lblSvr.Name = "lblSvr";
			this.lblSvr.Size = new System.Drawing.Size(91, 17);
			this.lblSvr.TabIndex = 24;
			this.lblSvr.Text = "&Server Name";
			// 
			// frmConBuilder
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(281, 376);
			this.Controls.Add(this.btnTest);
			this.Controls.Add(this.txtDB);
			this.Controls.Add(this.txtSvr);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.cboCmdTimeout);
			this.Controls.Add(this.cboConnTimeout);
			this.Controls.Add(this.cboPkSize);
			this.Controls.Add(this.txtPwd);
			this.Controls.Add(this.txtLogon);
			this.Controls.Add(this.lblCmdTimeout);
			this.Controls.Add(this.lblConnTimeout);
			this.Controls.Add(this.lblPacketSize);
			this.Controls.Add(this.lblPwd);
			this.Controls.Add(this.lblLogon);
			this.Controls.Add(this.lblDB);
			this.Controls.Add(this.lblSvr);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmConBuilder";
			this.ShowInTaskbar = false;
			this.Text = "Connection Builder";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	#endregion


	#region " Private Methods "
		private void btnClose_Click(object sender, System.EventArgs e)
		{
			// Exit reports OK whether or not anything was saved; unsaved edits are dropped.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			Close();
		}


		private void btnTest_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			//This button will be used to test the database connection.
			try
			{
				// In NavState the fields still hold the stored settings, so the test uses what
				// DBAccess loads itself. In other states it tests the values typed on the form.
				if (m_State == FormState.NavState)
				{
					//Create an instance of the database access class and make the database connection
					DBAccess objDBAccess = new DBAccess(m_Key);
					System.Data.SqlClient.SqlConnection objConn = objDBAccess.GetConnection();

					// Only an open connection counts as success. A closed one returned without an
					// exception gets the offline-server message.
					if (objConn.State == ConnectionState.Open)
					{
						objConn.Close();
						objConn = null;
						this.Cursor = Cursors.Default;
						MessageBox.Show(this, "Connection information is valid. The connection attempt was a success.");
					}
					else
					{
						this.Cursor = Cursors.Default;
						MessageBox.Show(this, "Connection information is invalid. The connection attempt was unsuccessful. Check to see if the server is currently online and is accepting requests.");
					}
				}
				else
				{
					//Create an instance of the database access class and make the database connection
					DBAccess objDBAccess = new DBAccess(m_Key);

					//Set the connection parameters for our test.
					objDBAccess.ServerName = txtSvr.Text;
					objDBAccess.DatabaseName = txtDB.Text;
					objDBAccess.Logon = txtLogon.Text;
					objDBAccess.Password = txtPwd.Text;
					objDBAccess.PacketSize = (DBAccess.PacketSizes)cboPkSize.SelectedValue;
					objDBAccess.ConnectionTimeout = (int)cboConnTimeout.SelectedValue;
					objDBAccess.CommandTimeout = (int)cboCmdTimeout.SelectedValue;

					System.Data.SqlClient.SqlConnection objConn = objDBAccess.GetConnection();


					if (objConn.State == ConnectionState.Open)
					{
						objConn.Close();
						objConn = null;
						this.Cursor = Cursors.Default;
						MessageBox.Show(this, "Connection information is valid. The connection attempt was a success.");
					}
					else
					{
						objConn = null;
						this.Cursor = Cursors.Default;
						MessageBox.Show(this, "Connection information is invalid. The connection attempt was unsuccessful. Check to see if the server is currently online and is accepting requests.");
					}
				}
			}
			catch (Exception er)
			{
				this.Cursor = Cursors.Default;
				// Any exception from building or opening the connection ends here, with the cursor
				// restored.
				MessageBox.Show(this, "Connection information is invalid.\r\n Error Message: " + er.Message);
			}
		}


		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The button caption doubles as the mode flag. New starts an entry, and any other
				// caption (Save) saves according to m_State.
				if (btnNew.Text == "&New")
				{
					//This will prepare the form to add a new entry.
					this.SetFormState(FormState.AddState);
					txtSvr.Text = "";
					txtDB.Text = "";
					txtLogon.Text = "";
					txtPwd.Text = "";
					// SetFormState(AddState) has already cleared these. Repeating them here makes
					// the command timeout end at 30 rather than the 20 that SetFormState picked.
					cboPkSize.SelectedValue = (int)DBAccess.PacketSizes.Default;
					cboConnTimeout.SelectedValue = 10;
					cboCmdTimeout.SelectedValue = 30;
				}
				else
				{
					//These will save the data settings.
					this.Cursor = Cursors.WaitCursor;
					// NavState has no case, but the caption is New in that state, so this branch
					// is not reached there.
					switch(this.m_State)
					{
						case FormState.EditState:
							//Attempt to make a connection to the database
							try
							{
								this.Cursor = Cursors.WaitCursor;

								//Create an instance of the database access class and make the database connection
								DBAccess objDBAccess = new DBAccess(m_Key);

								//Set the connection parameters for our test.
								objDBAccess.ServerName = txtSvr.Text;
								objDBAccess.DatabaseName = txtDB.Text;
								objDBAccess.Logon = txtLogon.Text;
								objDBAccess.Password = txtPwd.Text;
								objDBAccess.PacketSize = (DBAccess.PacketSizes)cboPkSize.SelectedValue;
								objDBAccess.ConnectionTimeout = (int)cboConnTimeout.SelectedValue;
								objDBAccess.CommandTimeout = (int)cboCmdTimeout.SelectedValue;

								System.Data.SqlClient.SqlConnection objConn = objDBAccess.GetConnection();
								// EditState saves only after a live connection opens with the
								// typed values. It then reloads the program-wide settings through
								// Program.SetGlobalVariables.
								if (objConn.State == ConnectionState.Open)
								{
									if(objDBAccess.SaveDatabaseSettings())
									{
										this.Cursor = Cursors.Default;
										Program.SetGlobalVariables();
										MessageBox.Show("Connection parameters saved correctly.");
										// The form stays in EditState after a save, so the button
										// keeps reading Save.
										objConn.Close();
									}
									else
									{
										objConn.Close();
										this.Cursor = Cursors.Default;
										MessageBox.Show("Could not save Connection parameters.");
									}
								}
								else
								{
									this.Cursor = Cursors.Default;
									MessageBox.Show("Connection parameters are incorrect. Could not connect to database " + txtDB.Text + ", on server " + txtSvr.Text + ".");
								}
							}
							catch (Exception er)
							{
								this.Cursor = Cursors.Default;
								MessageBox.Show("The connection information is incorrect. Error Message: " + er.Message);
							}
							break;

						case FormState.AddState:
							//Attempt to make a connection to the database
							this.Cursor = Cursors.WaitCursor;

							//Create an instance of the database access class and make the database connection
						{
							DBAccess objDBAccess = new DBAccess(m_Key);

							//Set the connection parameters for our test.
							objDBAccess.ServerName = txtSvr.Text;
							objDBAccess.DatabaseName = txtDB.Text;
							objDBAccess.Logon = txtLogon.Text;
							objDBAccess.Password = txtPwd.Text;
							objDBAccess.PacketSize = (DBAccess.PacketSizes)cboPkSize.SelectedValue;
							objDBAccess.ConnectionTimeout = (int)cboConnTimeout.SelectedValue;
							objDBAccess.CommandTimeout = (int)cboCmdTimeout.SelectedValue;

							//Confirm appropriate connection parameters
							if (objDBAccess.TestConnectionParams())
							{
								//Set the **NEW** encryption key and save the initial parameters
								objDBAccess.EncryptionKey = m_Key;
								if (objDBAccess.SaveDatabaseSettings())
								{
									//Reset the form state to accept changes and save the initial settings.
									SetFormState(FormState.NavState);
									this.Cursor = Cursors.Default;
								}
								else
								{
									//Throw an error
									throw new Exception("Could not save connection values. Please check your entries and verify that the SQL server is up and running.");
								}
							}
							else
							{
								//Throw an error
								throw new Exception("Could not save connection values. Please check your entries and verify that the SQL server is up and running.");
							}
							break;
						}
					}
				}
			}
			catch (Exception er)
			{
				this.Cursor = Cursors.Default;
				MessageBox.Show(this, er.Message);
			}
		}


		private void txtSvr_TextChanged(object sender, System.EventArgs e)
		{
			// Every edit handler below follows this pattern: the first change from NavState turns
			// on editing, then the inputs are revalidated.
			if (m_State == FormState.NavState)
			{
				this.SetFormState(FormState.EditState);
			}

			ValidateFields();
		}


		private void txtDB_TextChanged(object sender, System.EventArgs e)
		{
			if (m_State == FormState.NavState)
			{
				this.SetFormState(FormState.EditState);
			}

			ValidateFields();
		}


		private void txtLogon_TextChanged(object sender, System.EventArgs e)
		{
			if (m_State == FormState.NavState)
			{
				this.SetFormState(FormState.EditState);
			}

			ValidateFields();
		}


		private void txtPwd_TextChanged(object sender, System.EventArgs e)
		{
			if (m_State == FormState.NavState)
			{
				this.SetFormState(FormState.EditState);
			}

			ValidateFields();
		}


		private void cboPkSize_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_State == FormState.NavState)
			{
				this.SetFormState(FormState.EditState);
			}

			ValidateFields();
		}


		private void cboConnTimeout_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_State == FormState.NavState)
			{
				this.SetFormState(FormState.EditState);
			}

			ValidateFields();
		}


		private void cboCmdTimeout_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (m_State == FormState.NavState)
			{
				this.SetFormState(FormState.EditState);
			}

			ValidateFields();
		}


		/// <summary>
		/// The state is stored before the switch. The change events fired by the field resets in
		/// AddState then see AddState and do not jump to EditState.
		/// </summary>
		private void SetFormState(FormState eNewState)
		{
			//Set the form's new visibility and "misc" state
			m_State = eNewState;

			switch (eNewState)
			{
				case FormState.EditState:
					btnNew.Text = "&Save";

					ValidateFields();
					break;

				case FormState.AddState:
					btnNew.Text = "&Save";
					btnTest.Text = "&Test";
					txtSvr.Text = "";
					txtDB.Text = "";
					txtLogon.Text = "";
					txtPwd.Text = "";
					cboPkSize.SelectedValue = (int)DBAccess.PacketSizes.Default;
					cboConnTimeout.SelectedValue = 10;
					cboCmdTimeout.SelectedValue = 20;
					// Save starts disabled here. The field resets have already run ValidateFields,
					// and the call below settles Enabled from the actual values.
					btnNew.Enabled = false;
					btnTest.Visible = false;

					ValidateFields();
					break;

				case FormState.NavState:
					// NavState enables New and shows Test without calling ValidateFields.
					btnNew.Text = "&New";
					btnNew.Enabled = true;
					btnTest.Visible = true;
					btnTest.Text = "&Test";
					break;
			}
		}


		private bool ValidateFields()
		{
			// Checks stop at the first failure, since each later test runs only while bOK is still
			// true. For example, an empty password leaves New disabled and Test hidden even with
			// server, database and logon filled.
			bool bOK = (txtSvr.TextLength > 0);

			if (bOK) bOK = (txtDB.TextLength > 0);
			if (bOK) bOK = (txtLogon.TextLength > 0);
			if (bOK) bOK = (txtPwd.TextLength > 0);
			// SelectedValue is cast straight to int, which relies on the combo boxes being bound
			// to lists with int values.
			if (bOK) bOK = ((int)cboPkSize.SelectedValue > 0);
			if (bOK) bOK = ((int)cboConnTimeout.SelectedValue > 0);
			if (bOK) bOK = ((int)cboCmdTimeout.SelectedValue > 0);

			if (bOK)
			{
				this.btnNew.Enabled = true;
				this.btnTest.Visible = true;
			}
			else
			{
				this.btnNew.Enabled = false;
				this.btnTest.Visible = false;
			}

			return bOK;
		}

		#endregion


		private void cboSite_SelectedIndexChanged(object sender, EventArgs e)
		{

		}
	}
}
