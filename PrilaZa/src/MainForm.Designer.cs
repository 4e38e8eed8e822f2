namespace PrilaZa
{
	partial class MainForm
	{
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.Button importXMLButton;
		private System.Windows.Forms.Label ordersCountLabel;
		private System.Windows.Forms.TextBox billingNameTextBox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button nextButton;
        private System.Windows.Forms.Button previousButton;
		private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.DataGridView itemsGridView;
        private System.Data.DataSet itemsDataSet;
        private System.Data.DataTable itemsDataTable;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox billingAddress1TextBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox billingAddress2TextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox billingCountyTextBox;
        private System.Windows.Forms.TextBox billingCityTextBox;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox billingCompanyTextBox;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox billingCountryTextBox;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox billingEmailTextBox;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox billingPhoneTextBox;
        private System.Windows.Forms.TextBox billingPostcodeTextBox;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox shippingCompanyTextBox;
        private System.Windows.Forms.TextBox shippingPhoneTextBox;
        private System.Windows.Forms.TextBox shippingPostcodeTextBox;
        private System.Windows.Forms.TextBox shippingCountryTextBox;
        private System.Windows.Forms.TextBox shippingCountyTextBox;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox shippingCityTextBox;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox shippingAddress2TextBox;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox shippingAddress1TextBox;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox shippingEmailTextBox;
        private System.Windows.Forms.TextBox shippingNameTextBox;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox clientRefTextBox;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox datePlacedTextBox;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox postageSpeedTextBox;
        private System.Windows.Forms.TextBox postageCostTextBox;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox totalAmountTextBox;
        private System.Windows.Forms.Button submitAllButton;
        private System.Windows.Forms.Button submitOrderButton;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TextBox resultsTextBox;
        private System.Windows.Forms.Label paymentStatusLabel;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox testComboBox;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label orderStatusLabel;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
            this.importXMLButton = new System.Windows.Forms.Button();
            this.ordersCountLabel = new System.Windows.Forms.Label();
            this.billingNameTextBox = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.billingCompanyTextBox = new System.Windows.Forms.TextBox();
            this.billingPhoneTextBox = new System.Windows.Forms.TextBox();
            this.billingPostcodeTextBox = new System.Windows.Forms.TextBox();
            this.billingCountryTextBox = new System.Windows.Forms.TextBox();
            this.billingCountyTextBox = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.billingCityTextBox = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.billingAddress2TextBox = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.billingAddress1TextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.billingEmailTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.nextButton = new System.Windows.Forms.Button();
            this.previousButton = new System.Windows.Forms.Button();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.resultsTextBox = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.shippingCompanyTextBox = new System.Windows.Forms.TextBox();
            this.shippingPhoneTextBox = new System.Windows.Forms.TextBox();
            this.shippingPostcodeTextBox = new System.Windows.Forms.TextBox();
            this.shippingCountryTextBox = new System.Windows.Forms.TextBox();
            this.shippingCountyTextBox = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.shippingCityTextBox = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.shippingAddress2TextBox = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.shippingAddress1TextBox = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.shippingEmailTextBox = new System.Windows.Forms.TextBox();
            this.shippingNameTextBox = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.itemsGridView = new System.Windows.Forms.DataGridView();
            this.label26 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label30 = new System.Windows.Forms.Label();
            this.orderStatusLabel = new System.Windows.Forms.Label();
            this.paymentStatusLabel = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.clientRefTextBox = new System.Windows.Forms.TextBox();
            this.datePlacedTextBox = new System.Windows.Forms.TextBox();
            this.postageCostTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.postageSpeedTextBox = new System.Windows.Forms.TextBox();
            this.totalAmountTextBox = new System.Windows.Forms.TextBox();
            this.testComboBox = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.submitAllButton = new System.Windows.Forms.Button();
            this.submitOrderButton = new System.Windows.Forms.Button();
            this.itemsDataSet = new System.Data.DataSet();
            this.itemsDataTable = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsGridView)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDataTable)).BeginInit();
            this.SuspendLayout();
            // 
            // importXMLButton
            // 
            this.importXMLButton.Location = new System.Drawing.Point(23, 89);
            this.importXMLButton.Name = "importXMLButton";
            this.importXMLButton.Size = new System.Drawing.Size(93, 23);
            this.importXMLButton.TabIndex = 1;
            this.importXMLButton.Text = "Import Xml File";
            this.importXMLButton.UseVisualStyleBackColor = true;
            this.importXMLButton.Click += new System.EventHandler(this.ImportXMLButtonClick);
            // 
            // ordersCountLabel
            // 
            this.ordersCountLabel.AutoSize = true;
            this.ordersCountLabel.Location = new System.Drawing.Point(42, 155);
            this.ordersCountLabel.Name = "ordersCountLabel";
            this.ordersCountLabel.Size = new System.Drawing.Size(54, 13);
            this.ordersCountLabel.TabIndex = 2;
            this.ordersCountLabel.Text = "Order # / ";
            // 
            // billingNameTextBox
            // 
            this.billingNameTextBox.Location = new System.Drawing.Point(71, 18);
            this.billingNameTextBox.Name = "billingNameTextBox";
            this.billingNameTextBox.Size = new System.Drawing.Size(287, 20);
            this.billingNameTextBox.TabIndex = 3;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.billingCompanyTextBox);
            this.groupBox1.Controls.Add(this.billingPhoneTextBox);
            this.groupBox1.Controls.Add(this.billingPostcodeTextBox);
            this.groupBox1.Controls.Add(this.billingCountryTextBox);
            this.groupBox1.Controls.Add(this.billingCountyTextBox);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.billingCityTextBox);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.billingAddress2TextBox);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.billingAddress1TextBox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.billingEmailTextBox);
            this.groupBox1.Controls.Add(this.billingNameTextBox);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(13, 16);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(380, 286);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Billing Contact";
            // 
            // billingCompanyTextBox
            // 
            this.billingCompanyTextBox.Location = new System.Drawing.Point(71, 252);
            this.billingCompanyTextBox.Name = "billingCompanyTextBox";
            this.billingCompanyTextBox.Size = new System.Drawing.Size(288, 20);
            this.billingCompanyTextBox.TabIndex = 3;
            // 
            // billingPhoneTextBox
            // 
            this.billingPhoneTextBox.Location = new System.Drawing.Point(71, 226);
            this.billingPhoneTextBox.Name = "billingPhoneTextBox";
            this.billingPhoneTextBox.Size = new System.Drawing.Size(288, 20);
            this.billingPhoneTextBox.TabIndex = 3;
            // 
            // billingPostcodeTextBox
            // 
            this.billingPostcodeTextBox.Location = new System.Drawing.Point(71, 200);
            this.billingPostcodeTextBox.Name = "billingPostcodeTextBox";
            this.billingPostcodeTextBox.Size = new System.Drawing.Size(288, 20);
            this.billingPostcodeTextBox.TabIndex = 3;
            // 
            // billingCountryTextBox
            // 
            this.billingCountryTextBox.Location = new System.Drawing.Point(71, 174);
            this.billingCountryTextBox.Name = "billingCountryTextBox";
            this.billingCountryTextBox.Size = new System.Drawing.Size(288, 20);
            this.billingCountryTextBox.TabIndex = 3;
            // 
            // billingCountyTextBox
            // 
            this.billingCountyTextBox.Location = new System.Drawing.Point(71, 148);
            this.billingCountyTextBox.Name = "billingCountyTextBox";
            this.billingCountyTextBox.Size = new System.Drawing.Size(288, 20);
            this.billingCountyTextBox.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(15, 230);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(38, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Phone";
            // 
            // billingCityTextBox
            // 
            this.billingCityTextBox.Location = new System.Drawing.Point(71, 122);
            this.billingCityTextBox.Name = "billingCityTextBox";
            this.billingCityTextBox.Size = new System.Drawing.Size(287, 20);
            this.billingCityTextBox.TabIndex = 4;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(15, 204);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(53, 13);
            this.label10.TabIndex = 0;
            this.label10.Text = "PostCode";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(15, 256);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 13);
            this.label7.TabIndex = 0;
            this.label7.Text = "Company";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(15, 178);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(43, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "Country";
            // 
            // billingAddress2TextBox
            // 
            this.billingAddress2TextBox.Location = new System.Drawing.Point(71, 96);
            this.billingAddress2TextBox.Name = "billingAddress2TextBox";
            this.billingAddress2TextBox.Size = new System.Drawing.Size(288, 20);
            this.billingAddress2TextBox.TabIndex = 3;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 152);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(40, 13);
            this.label6.TabIndex = 0;
            this.label6.Text = "County";
            // 
            // billingAddress1TextBox
            // 
            this.billingAddress1TextBox.Location = new System.Drawing.Point(71, 70);
            this.billingAddress1TextBox.Name = "billingAddress1TextBox";
            this.billingAddress1TextBox.Size = new System.Drawing.Size(287, 20);
            this.billingAddress1TextBox.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 126);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(24, 13);
            this.label5.TabIndex = 0;
            this.label5.Text = "City";
            // 
            // billingEmailTextBox
            // 
            this.billingEmailTextBox.Location = new System.Drawing.Point(71, 44);
            this.billingEmailTextBox.Name = "billingEmailTextBox";
            this.billingEmailTextBox.Size = new System.Drawing.Size(287, 20);
            this.billingEmailTextBox.TabIndex = 3;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(15, 100);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(51, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "Address2";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(32, 13);
            this.label9.TabIndex = 0;
            this.label9.Text = "Email";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 74);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(51, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Address1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Name";
            // 
            // nextButton
            // 
            this.nextButton.Location = new System.Drawing.Point(23, 187);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(93, 23);
            this.nextButton.TabIndex = 5;
            this.nextButton.Text = "Next Order";
            this.nextButton.UseVisualStyleBackColor = true;
            this.nextButton.Click += new System.EventHandler(this.NextButtonClick);
            // 
            // previousButton
            // 
            this.previousButton.Location = new System.Drawing.Point(23, 222);
            this.previousButton.Name = "previousButton";
            this.previousButton.Size = new System.Drawing.Size(93, 23);
            this.previousButton.TabIndex = 5;
            this.previousButton.Text = "Previous Order";
            this.previousButton.UseVisualStyleBackColor = true;
            this.previousButton.Click += new System.EventHandler(this.PreviousButtonClick);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.AutoScroll = true;
            this.splitContainer1.Panel1.Controls.Add(this.label28);
            this.splitContainer1.Panel1.Controls.Add(this.label27);
            this.splitContainer1.Panel1.Controls.Add(this.resultsTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox2);
            this.splitContainer1.Panel1.Controls.Add(this.itemsGridView);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1.Controls.Add(this.label26);
            this.splitContainer1.Panel1.Controls.Add(this.label24);
            this.splitContainer1.Panel1.Controls.Add(this.label23);
            this.splitContainer1.Panel1.Controls.Add(this.label22);
            this.splitContainer1.Panel1.Controls.Add(this.groupBox3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.testComboBox);
            this.splitContainer1.Panel2.Controls.Add(this.label29);
            this.splitContainer1.Panel2.Controls.Add(this.submitAllButton);
            this.splitContainer1.Panel2.Controls.Add(this.submitOrderButton);
            this.splitContainer1.Panel2.Controls.Add(this.ordersCountLabel);
            this.splitContainer1.Panel2.Controls.Add(this.previousButton);
            this.splitContainer1.Panel2.Controls.Add(this.importXMLButton);
            this.splitContainer1.Panel2.Controls.Add(this.nextButton);
            this.splitContainer1.Size = new System.Drawing.Size(967, 621);
            this.splitContainer1.SplitterDistance = 817;
            this.splitContainer1.TabIndex = 6;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(65, 464);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(81, 13);
            this.label28.TabIndex = 8;
            this.label28.Text = "Payment Status";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label27.Location = new System.Drawing.Point(14, 489);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(78, 24);
            this.label27.TabIndex = 7;
            this.label27.Text = "Results";
            // 
            // resultsTextBox
            // 
            this.resultsTextBox.BackColor = System.Drawing.Color.WhiteSmoke;
            this.resultsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.resultsTextBox.Location = new System.Drawing.Point(13, 516);
            this.resultsTextBox.Multiline = true;
            this.resultsTextBox.Name = "resultsTextBox";
            this.resultsTextBox.ReadOnly = true;
            this.resultsTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.resultsTextBox.Size = new System.Drawing.Size(788, 101);
            this.resultsTextBox.TabIndex = 6;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.shippingCompanyTextBox);
            this.groupBox2.Controls.Add(this.shippingPhoneTextBox);
            this.groupBox2.Controls.Add(this.shippingPostcodeTextBox);
            this.groupBox2.Controls.Add(this.shippingCountryTextBox);
            this.groupBox2.Controls.Add(this.shippingCountyTextBox);
            this.groupBox2.Controls.Add(this.label12);
            this.groupBox2.Controls.Add(this.shippingCityTextBox);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.shippingAddress2TextBox);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.shippingAddress1TextBox);
            this.groupBox2.Controls.Add(this.label17);
            this.groupBox2.Controls.Add(this.shippingEmailTextBox);
            this.groupBox2.Controls.Add(this.shippingNameTextBox);
            this.groupBox2.Controls.Add(this.label18);
            this.groupBox2.Controls.Add(this.label19);
            this.groupBox2.Controls.Add(this.label20);
            this.groupBox2.Controls.Add(this.label21);
            this.groupBox2.Location = new System.Drawing.Point(421, 16);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(380, 286);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Shipping Contact";
            // 
            // shippingCompanyTextBox
            // 
            this.shippingCompanyTextBox.Location = new System.Drawing.Point(71, 252);
            this.shippingCompanyTextBox.Name = "shippingCompanyTextBox";
            this.shippingCompanyTextBox.Size = new System.Drawing.Size(288, 20);
            this.shippingCompanyTextBox.TabIndex = 3;
            // 
            // shippingPhoneTextBox
            // 
            this.shippingPhoneTextBox.Location = new System.Drawing.Point(71, 226);
            this.shippingPhoneTextBox.Name = "shippingPhoneTextBox";
            this.shippingPhoneTextBox.Size = new System.Drawing.Size(288, 20);
            this.shippingPhoneTextBox.TabIndex = 3;
            // 
            // shippingPostcodeTextBox
            // 
            this.shippingPostcodeTextBox.Location = new System.Drawing.Point(71, 200);
            this.shippingPostcodeTextBox.Name = "shippingPostcodeTextBox";
            this.shippingPostcodeTextBox.Size = new System.Drawing.Size(288, 20);
            this.shippingPostcodeTextBox.TabIndex = 3;
            // 
            // shippingCountryTextBox
            // 
            this.shippingCountryTextBox.Location = new System.Drawing.Point(71, 174);
            this.shippingCountryTextBox.Name = "shippingCountryTextBox";
            this.shippingCountryTextBox.Size = new System.Drawing.Size(288, 20);
            this.shippingCountryTextBox.TabIndex = 3;
            // 
            // shippingCountyTextBox
            // 
            this.shippingCountyTextBox.Location = new System.Drawing.Point(71, 148);
            this.shippingCountyTextBox.Name = "shippingCountyTextBox";
            this.shippingCountyTextBox.Size = new System.Drawing.Size(288, 20);
            this.shippingCountyTextBox.TabIndex = 3;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 230);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(38, 13);
            this.label12.TabIndex = 0;
            this.label12.Text = "Phone";
            // 
            // shippingCityTextBox
            // 
            this.shippingCityTextBox.Location = new System.Drawing.Point(71, 122);
            this.shippingCityTextBox.Name = "shippingCityTextBox";
            this.shippingCityTextBox.Size = new System.Drawing.Size(288, 20);
            this.shippingCityTextBox.TabIndex = 3;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 204);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 0;
            this.label13.Text = "PostCode";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(15, 256);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(51, 13);
            this.label14.TabIndex = 0;
            this.label14.Text = "Company";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 178);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(43, 13);
            this.label15.TabIndex = 0;
            this.label15.Text = "Country";
            // 
            // shippingAddress2TextBox
            // 
            this.shippingAddress2TextBox.Location = new System.Drawing.Point(71, 96);
            this.shippingAddress2TextBox.Name = "shippingAddress2TextBox";
            this.shippingAddress2TextBox.Size = new System.Drawing.Size(288, 20);
            this.shippingAddress2TextBox.TabIndex = 3;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(15, 152);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(40, 13);
            this.label16.TabIndex = 0;
            this.label16.Text = "County";
            // 
            // shippingAddress1TextBox
            // 
            this.shippingAddress1TextBox.Location = new System.Drawing.Point(71, 70);
            this.shippingAddress1TextBox.Name = "shippingAddress1TextBox";
            this.shippingAddress1TextBox.Size = new System.Drawing.Size(287, 20);
            this.shippingAddress1TextBox.TabIndex = 3;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(15, 126);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(24, 13);
            this.label17.TabIndex = 0;
            this.label17.Text = "City";
            // 
            // shippingEmailTextBox
            // 
            this.shippingEmailTextBox.Location = new System.Drawing.Point(71, 44);
            this.shippingEmailTextBox.Name = "shippingEmailTextBox";
            this.shippingEmailTextBox.Size = new System.Drawing.Size(287, 20);
            this.shippingEmailTextBox.TabIndex = 3;
            // 
            // shippingNameTextBox
            // 
            this.shippingNameTextBox.Location = new System.Drawing.Point(71, 18);
            this.shippingNameTextBox.Name = "shippingNameTextBox";
            this.shippingNameTextBox.Size = new System.Drawing.Size(287, 20);
            this.shippingNameTextBox.TabIndex = 3;
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(15, 100);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(51, 13);
            this.label18.TabIndex = 0;
            this.label18.Text = "Address2";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 48);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(32, 13);
            this.label19.TabIndex = 0;
            this.label19.Text = "Email";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(15, 74);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(51, 13);
            this.label20.TabIndex = 0;
            this.label20.Text = "Address1";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(15, 22);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(35, 13);
            this.label21.TabIndex = 0;
            this.label21.Text = "Name";
            // 
            // itemsGridView
            // 
            this.itemsGridView.AllowUserToAddRows = false;
            this.itemsGridView.AllowUserToDeleteRows = false;
            this.itemsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.itemsGridView.Location = new System.Drawing.Point(421, 360);
            this.itemsGridView.Name = "itemsGridView";
            this.itemsGridView.Size = new System.Drawing.Size(358, 117);
            this.itemsGridView.TabIndex = 5;
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(41, 439);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(70, 13);
            this.label26.TabIndex = 0;
            this.label26.Text = "Total Amount";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(41, 388);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(70, 13);
            this.label24.TabIndex = 0;
            this.label24.Text = "Postage Cost";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(43, 362);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(66, 13);
            this.label23.TabIndex = 0;
            this.label23.Text = "Date Placed";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(55, 335);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(43, 13);
            this.label22.TabIndex = 0;
            this.label22.Text = "Order #";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label30);
            this.groupBox3.Controls.Add(this.orderStatusLabel);
            this.groupBox3.Controls.Add(this.paymentStatusLabel);
            this.groupBox3.Controls.Add(this.label25);
            this.groupBox3.Controls.Add(this.clientRefTextBox);
            this.groupBox3.Controls.Add(this.datePlacedTextBox);
            this.groupBox3.Controls.Add(this.postageCostTextBox);
            this.groupBox3.Controls.Add(this.label2);
            this.groupBox3.Controls.Add(this.postageSpeedTextBox);
            this.groupBox3.Controls.Add(this.totalAmountTextBox);
            this.groupBox3.Location = new System.Drawing.Point(13, 308);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(788, 178);
            this.groupBox3.TabIndex = 10;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Order Data";
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.Location = new System.Drawing.Point(219, 156);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(66, 13);
            this.label30.TabIndex = 8;
            this.label30.Text = "Order Status";
            // 
            // orderStatusLabel
            // 
            this.orderStatusLabel.AutoSize = true;
            this.orderStatusLabel.Location = new System.Drawing.Point(303, 156);
            this.orderStatusLabel.Name = "orderStatusLabel";
            this.orderStatusLabel.Size = new System.Drawing.Size(0, 13);
            this.orderStatusLabel.TabIndex = 9;
            // 
            // paymentStatusLabel
            // 
            this.paymentStatusLabel.AutoSize = true;
            this.paymentStatusLabel.Location = new System.Drawing.Point(162, 156);
            this.paymentStatusLabel.Name = "paymentStatusLabel";
            this.paymentStatusLabel.Size = new System.Drawing.Size(0, 13);
            this.paymentStatusLabel.TabIndex = 9;
            // 
            // label25
            // 
            this.label25.AutoSize = true;
            this.label25.Location = new System.Drawing.Point(8, 97);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(117, 26);
            this.label25.TabIndex = 0;
            this.label25.Text = "Postage Speed \r\n(2: Standard, 1: Priority)";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // clientRefTextBox
            // 
            this.clientRefTextBox.Location = new System.Drawing.Point(159, 26);
            this.clientRefTextBox.Name = "clientRefTextBox";
            this.clientRefTextBox.Size = new System.Drawing.Size(200, 20);
            this.clientRefTextBox.TabIndex = 3;
            // 
            // datePlacedTextBox
            // 
            this.datePlacedTextBox.Location = new System.Drawing.Point(159, 52);
            this.datePlacedTextBox.Name = "datePlacedTextBox";
            this.datePlacedTextBox.Size = new System.Drawing.Size(200, 20);
            this.datePlacedTextBox.TabIndex = 3;
            // 
            // postageCostTextBox
            // 
            this.postageCostTextBox.Location = new System.Drawing.Point(159, 78);
            this.postageCostTextBox.Name = "postageCostTextBox";
            this.postageCostTextBox.Size = new System.Drawing.Size(200, 20);
            this.postageCostTextBox.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(426, 29);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(32, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "Items";
            // 
            // postageSpeedTextBox
            // 
            this.postageSpeedTextBox.Location = new System.Drawing.Point(159, 104);
            this.postageSpeedTextBox.Name = "postageSpeedTextBox";
            this.postageSpeedTextBox.Size = new System.Drawing.Size(200, 20);
            this.postageSpeedTextBox.TabIndex = 3;
            // 
            // totalAmountTextBox
            // 
            this.totalAmountTextBox.Location = new System.Drawing.Point(159, 130);
            this.totalAmountTextBox.Name = "totalAmountTextBox";
            this.totalAmountTextBox.Size = new System.Drawing.Size(200, 20);
            this.totalAmountTextBox.TabIndex = 3;
            // 
            // testComboBox
            // 
            this.testComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.testComboBox.FormattingEnabled = true;
            this.testComboBox.Items.AddRange(new object[] {
            "True",
            "False"});
            this.testComboBox.Location = new System.Drawing.Point(23, 367);
            this.testComboBox.Name = "testComboBox";
            this.testComboBox.Size = new System.Drawing.Size(93, 21);
            this.testComboBox.TabIndex = 7;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(55, 341);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(28, 13);
            this.label29.TabIndex = 4;
            this.label29.Text = "Test";
            // 
            // submitAllButton
            // 
            this.submitAllButton.Location = new System.Drawing.Point(23, 293);
            this.submitAllButton.Name = "submitAllButton";
            this.submitAllButton.Size = new System.Drawing.Size(93, 23);
            this.submitAllButton.TabIndex = 6;
            this.submitAllButton.Text = "Submit All";
            this.submitAllButton.UseVisualStyleBackColor = true;
            this.submitAllButton.Click += new System.EventHandler(this.submitAllButton_Click);
            // 
            // submitOrderButton
            // 
            this.submitOrderButton.Location = new System.Drawing.Point(23, 264);
            this.submitOrderButton.Name = "submitOrderButton";
            this.submitOrderButton.Size = new System.Drawing.Size(93, 23);
            this.submitOrderButton.TabIndex = 6;
            this.submitOrderButton.Text = "Submit Order";
            this.submitOrderButton.UseVisualStyleBackColor = true;
            this.submitOrderButton.Click += new System.EventHandler(this.submitOrderButton_Click);
            // 
            // itemsDataSet
            // 
            this.itemsDataSet.DataSetName = "NewDataSet";
            this.itemsDataSet.Tables.AddRange(new System.Data.DataTable[] {
            this.itemsDataTable});
            // 
            // itemsDataTable
            // 
            this.itemsDataTable.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3});
            this.itemsDataTable.TableName = "itemsDataTable";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "Price";
            this.dataColumn1.DataType = typeof(float);
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "Quantity";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "Reference";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(965, 627);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "MainForm";
            this.Text = "ZenviVel XMLToREST";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsGridView)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.itemsDataTable)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
