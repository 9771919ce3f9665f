#pragma warning disable 1591

namespace Welvevio.DataLayerGenerator.UI
{
    partial class PickDatabase
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///  Required method for Designer support - do not modify
        ///  the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PickDatabase));
            this.cbxDontUseIntegrated = new System.Windows.Forms.CheckBox();
            this.textBoxUserName = new System.Windows.Forms.TextBox();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.txtCatalog = new System.Windows.Forms.TextBox();
            this.lblCatalog = new System.Windows.Forms.Label();
            this.lblInstance = new System.Windows.Forms.Label();
            this.cboInstances = new System.Windows.Forms.ComboBox();
            this.cboServers = new System.Windows.Forms.ComboBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.rdbConnectionBuilder = new System.Windows.Forms.RadioButton();
            this.rdbConnectionString = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.labelConnectionString = new System.Windows.Forms.Label();
            this.lblLiveConnection = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxSavedConnections = new System.Windows.Forms.ComboBox();
            this.tabPageGenerate = new System.Windows.Forms.Button();
            this.tabPageTables = new System.Windows.Forms.Button();
            this.tabPageConnection = new System.Windows.Forms.Button();
            this.cmdTestConnect = new System.Windows.Forms.Button();
            this.cmdExit = new System.Windows.Forms.Button();
            this.cmdNext = new System.Windows.Forms.Button();
            this.cmdViewMetaData = new System.Windows.Forms.Button();
            this.lnkCopyConnectionString = new System.Windows.Forms.LinkLabel();
            this.lblVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // cbxDontUseIntegrated
            // 
            this.cbxDontUseIntegrated.AutoSize = true;
            this.cbxDontUseIntegrated.BackColor = System.Drawing.Color.Transparent;
            this.cbxDontUseIntegrated.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbxDontUseIntegrated.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(49)))), ((int)(((byte)(92)))));
            this.cbxDontUseIntegrated.Location = new System.Drawing.Point(482, 263);
            this.cbxDontUseIntegrated.Name = "cbxDontUseIntegrated";
            this.cbxDontUseIntegrated.Size = new System.Drawing.Size(202, 17);
            this.cbxDontUseIntegrated.TabIndex = 58;
            this.cbxDontUseIntegrated.Text = "Do Not Use Integrated Security";
            this.cbxDontUseIntegrated.UseVisualStyleBackColor = false;
            this.cbxDontUseIntegrated.CheckedChanged += new System.EventHandler(this.cbxDontUseIntegrated_CheckedChanged);
            // 
            // textBoxUserName
            // 
            this.textBoxUserName.Location = new System.Drawing.Point(565, 294);
            this.textBoxUserName.Name = "textBoxUserName";
            this.textBoxUserName.Size = new System.Drawing.Size(146, 20);
            this.textBoxUserName.TabIndex = 54;
            this.textBoxUserName.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxUserName_MouseClick);
            this.textBoxUserName.TextChanged += new System.EventHandler(this.textBoxUserName_TextChanged);
            // 
            // lblUserName
            // 
            this.lblUserName.BackColor = System.Drawing.Color.Transparent;
            this.lblUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblUserName.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(49)))), ((int)(((byte)(92)))));
            this.lblUserName.Location = new System.Drawing.Point(488, 294);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(71, 21);
            this.lblUserName.TabIndex = 56;
            this.lblUserName.Text = "User Name:";
            this.lblUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPassword
            // 
            this.lblPassword.BackColor = System.Drawing.Color.Transparent;
            this.lblPassword.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(49)))), ((int)(((byte)(92)))));
            this.lblPassword.Location = new System.Drawing.Point(488, 319);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(71, 21);
            this.lblPassword.TabIndex = 57;
            this.lblPassword.Text = "Password:";
            this.lblPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(565, 320);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(146, 20);
            this.textBoxPassword.TabIndex = 55;
            this.textBoxPassword.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBoxPassword_MouseClick);
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            // 
            // txtCatalog
            // 
            this.txtCatalog.Location = new System.Drawing.Point(159, 317);
            this.txtCatalog.Name = "txtCatalog";
            this.txtCatalog.Size = new System.Drawing.Size(146, 20);
            this.txtCatalog.TabIndex = 50;
            this.txtCatalog.Text = "NorthWind";
            this.txtCatalog.MouseClick += new System.Windows.Forms.MouseEventHandler(this.txtCatalog_MouseClick);
            this.txtCatalog.TextChanged += new System.EventHandler(this.txtCatalog_TextChanged);
            // 
            // lblCatalog
            // 
            this.lblCatalog.BackColor = System.Drawing.Color.Transparent;
            this.lblCatalog.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCatalog.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(49)))), ((int)(((byte)(92)))));
            this.lblCatalog.Location = new System.Drawing.Point(93, 315);
            this.lblCatalog.Name = "lblCatalog";
            this.lblCatalog.Size = new System.Drawing.Size(60, 21);
            this.lblCatalog.TabIndex = 53;
            this.lblCatalog.Text = "Catalog:";
            this.lblCatalog.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblInstance
            // 
            this.lblInstance.BackColor = System.Drawing.Color.Transparent;
            this.lblInstance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInstance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(49)))), ((int)(((byte)(92)))));
            this.lblInstance.Location = new System.Drawing.Point(93, 289);
            this.lblInstance.Name = "lblInstance";
            this.lblInstance.Size = new System.Drawing.Size(60, 21);
            this.lblInstance.TabIndex = 52;
            this.lblInstance.Text = "Instance:";
            this.lblInstance.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboInstances
            // 
            this.cboInstances.FormattingEnabled = true;
            this.cboInstances.Location = new System.Drawing.Point(159, 290);
            this.cboInstances.Name = "cboInstances";
            this.cboInstances.Size = new System.Drawing.Size(146, 21);
            this.cboInstances.TabIndex = 49;
            this.cboInstances.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboInstances_MouseClick);
            this.cboInstances.SelectedIndexChanged += new System.EventHandler(this.cboInstances_SelectedIndexChanged);
            this.cboInstances.TextChanged += new System.EventHandler(this.cboInstances_TextChanged);
            // 
            // cboServers
            // 
            this.cboServers.FormattingEnabled = true;
            this.cboServers.Location = new System.Drawing.Point(159, 263);
            this.cboServers.Name = "cboServers";
            this.cboServers.Size = new System.Drawing.Size(146, 21);
            this.cboServers.TabIndex = 48;
            this.cboServers.MouseClick += new System.Windows.Forms.MouseEventHandler(this.cboServers_MouseClick);
            this.cboServers.SelectedIndexChanged += new System.EventHandler(this.cboServers_SelectedIndexChanged);
            this.cboServers.TextChanged += new System.EventHandler(this.cboServers_TextChanged);
            // 
            // lblServer
            // 
            this.lblServer.BackColor = System.Drawing.Color.Transparent;
            this.lblServer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblServer.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(13)))), ((int)(((byte)(49)))), ((int)(((byte)(92)))));
            this.lblServer.Location = new System.Drawing.Point(93, 262);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(60, 21);
            this.lblServer.TabIndex = 51;
            this.lblServer.Text = "Server:";
            this.lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rdbConnectionBuilder
            // 
            this.rdbConnectionBuilder.AutoSize = true;
            this.rdbConnectionBuilder.BackColor = System.Drawing.Color.Transparent;
            this.rdbConnectionBuilder.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbConnectionBuilder.Location = new System.Drawing.Point(75, 233);
            this.rdbConnectionBuilder.Name = "rdbConnectionBuilder";
            this.rdbConnectionBuilder.Size = new System.Drawing.Size(167, 17);
            this.rdbConnectionBuilder.TabIndex = 47;
            this.rdbConnectionBuilder.TabStop = true;
            this.rdbConnectionBuilder.Text = "Enter Server Information";
            this.rdbConnectionBuilder.UseVisualStyleBackColor = false;
            this.rdbConnectionBuilder.CheckedChanged += new System.EventHandler(this.rdbConnectionBuilder_CheckedChanged);
            // 
            // rdbConnectionString
            // 
            this.rdbConnectionString.AutoSize = true;
            this.rdbConnectionString.BackColor = System.Drawing.Color.Transparent;
            this.rdbConnectionString.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rdbConnectionString.Location = new System.Drawing.Point(75, 112);
            this.rdbConnectionString.Name = "rdbConnectionString";
            this.rdbConnectionString.Size = new System.Drawing.Size(158, 17);
            this.rdbConnectionString.TabIndex = 46;
            this.rdbConnectionString.TabStop = true;
            this.rdbConnectionString.Text = "Enter Connection String";
            this.rdbConnectionString.UseVisualStyleBackColor = false;
            this.rdbConnectionString.CheckedChanged += new System.EventHandler(this.rdbConnectionString_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Red;
            this.label5.Location = new System.Drawing.Point(91, 169);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(282, 13);
            this.label5.TabIndex = 45;
            this.label5.Text = "You can type the connection string if it is not listed above";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(72, 401);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(145, 13);
            this.label6.TabIndex = 44;
            this.label6.Text = "ConnctionString Builder :";
            // 
            // labelConnectionString
            // 
            this.labelConnectionString.AutoSize = true;
            this.labelConnectionString.BackColor = System.Drawing.Color.Transparent;
            this.labelConnectionString.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelConnectionString.Location = new System.Drawing.Point(72, 419);
            this.labelConnectionString.Name = "labelConnectionString";
            this.labelConnectionString.Size = new System.Drawing.Size(383, 13);
            this.labelConnectionString.TabIndex = 43;
            this.labelConnectionString.Text = "Connection String XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            // 
            // lblLiveConnection
            // 
            this.lblLiveConnection.AutoSize = true;
            this.lblLiveConnection.BackColor = System.Drawing.Color.Transparent;
            this.lblLiveConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLiveConnection.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLiveConnection.ForeColor = System.Drawing.Color.Red;
            this.lblLiveConnection.Location = new System.Drawing.Point(72, 478);
            this.lblLiveConnection.Name = "lblLiveConnection";
            this.lblLiveConnection.Size = new System.Drawing.Size(446, 13);
            this.lblLiveConnection.TabIndex = 42;
            this.lblLiveConnection.Text = "Connection String XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
            this.lblLiveConnection.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(72, 454);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(182, 13);
            this.label7.TabIndex = 41;
            this.label7.Text = "Current Live ConnectionString :";
            this.label7.Visible = false;
            // 
            // comboBoxSavedConnections
            // 
            this.comboBoxSavedConnections.DisplayMember = "connectionString";
            this.comboBoxSavedConnections.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.comboBoxSavedConnections.FormattingEnabled = true;
            this.comboBoxSavedConnections.Location = new System.Drawing.Point(75, 139);
            this.comboBoxSavedConnections.Name = "comboBoxSavedConnections";
            this.comboBoxSavedConnections.Size = new System.Drawing.Size(669, 21);
            this.comboBoxSavedConnections.TabIndex = 40;
            this.comboBoxSavedConnections.MouseClick += new System.Windows.Forms.MouseEventHandler(this.comboBoxSavedConnections_MouseClick);
            this.comboBoxSavedConnections.SelectedIndexChanged += new System.EventHandler(this.comboBoxSavedConnections_SelectedIndexChanged);
            this.comboBoxSavedConnections.TextChanged += new System.EventHandler(this.comboBoxSavedConnections_TextChanged);
            // 
            // tabPageGenerate
            // 
            this.tabPageGenerate.BackColor = System.Drawing.Color.Transparent;
            this.tabPageGenerate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPageGenerate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabPageGenerate.FlatAppearance.BorderSize = 0;
            this.tabPageGenerate.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.tabPageGenerate.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.tabPageGenerate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tabPageGenerate.Location = new System.Drawing.Point(431, 28);
            this.tabPageGenerate.Name = "tabPageGenerate";
            this.tabPageGenerate.Size = new System.Drawing.Size(146, 44);
            this.tabPageGenerate.TabIndex = 39;
            this.tabPageGenerate.UseVisualStyleBackColor = false;
            this.tabPageGenerate.Click += new System.EventHandler(this.tabPageGenerate_Click);
            // 
            // tabPageTables
            // 
            this.tabPageTables.BackColor = System.Drawing.Color.Transparent;
            this.tabPageTables.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPageTables.Cursor = System.Windows.Forms.Cursors.Hand;
            this.tabPageTables.FlatAppearance.BorderSize = 0;
            this.tabPageTables.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.tabPageTables.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.tabPageTables.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tabPageTables.Location = new System.Drawing.Point(202, 28);
            this.tabPageTables.Name = "tabPageTables";
            this.tabPageTables.Size = new System.Drawing.Size(223, 44);
            this.tabPageTables.TabIndex = 38;
            this.tabPageTables.UseVisualStyleBackColor = false;
            this.tabPageTables.Click += new System.EventHandler(this.tabPageTables_Click);
            // 
            // tabPageConnection
            // 
            this.tabPageConnection.BackColor = System.Drawing.Color.Transparent;
            this.tabPageConnection.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.tabPageConnection.Cursor = System.Windows.Forms.Cursors.Default;
            this.tabPageConnection.FlatAppearance.BorderSize = 0;
            this.tabPageConnection.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.tabPageConnection.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.tabPageConnection.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.tabPageConnection.Location = new System.Drawing.Point(12, 28);
            this.tabPageConnection.Name = "tabPageConnection";
            this.tabPageConnection.Size = new System.Drawing.Size(184, 44);
            this.tabPageConnection.TabIndex = 37;
            this.tabPageConnection.UseVisualStyleBackColor = false;
            this.tabPageConnection.Click += new System.EventHandler(this.tabPageConnection_Click);
            // 
            // cmdTestConnect
            // 
            this.cmdTestConnect.BackColor = System.Drawing.Color.Transparent;
            this.cmdTestConnect.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cmdTestConnect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdTestConnect.FlatAppearance.BorderSize = 0;
            this.cmdTestConnect.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cmdTestConnect.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cmdTestConnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdTestConnect.Location = new System.Drawing.Point(633, 396);
            this.cmdTestConnect.Name = "cmdTestConnect";
            this.cmdTestConnect.Size = new System.Drawing.Size(137, 24);
            this.cmdTestConnect.TabIndex = 36;
            this.cmdTestConnect.UseVisualStyleBackColor = false;
            this.cmdTestConnect.Click += new System.EventHandler(this.cmdTestConnect_Click);
            // 
            // cmdExit
            // 
            this.cmdExit.BackColor = System.Drawing.Color.Transparent;
            this.cmdExit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cmdExit.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdExit.FlatAppearance.BorderSize = 0;
            this.cmdExit.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cmdExit.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cmdExit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdExit.Location = new System.Drawing.Point(675, 523);
            this.cmdExit.Name = "cmdExit";
            this.cmdExit.Size = new System.Drawing.Size(95, 25);
            this.cmdExit.TabIndex = 35;
            this.cmdExit.UseVisualStyleBackColor = false;
            this.cmdExit.Click += new System.EventHandler(this.cmdExit_Click);
            // 
            // cmdNext
            // 
            this.cmdNext.BackColor = System.Drawing.Color.Transparent;
            this.cmdNext.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cmdNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdNext.FlatAppearance.BorderSize = 0;
            this.cmdNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cmdNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cmdNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdNext.Location = new System.Drawing.Point(576, 523);
            this.cmdNext.Name = "cmdNext";
            this.cmdNext.Size = new System.Drawing.Size(93, 25);
            this.cmdNext.TabIndex = 34;
            this.cmdNext.UseVisualStyleBackColor = false;
            this.cmdNext.Click += new System.EventHandler(this.cmdNext_Click);
            // 
            // cmdViewMetaData
            // 
            this.cmdViewMetaData.BackColor = System.Drawing.Color.Transparent;
            this.cmdViewMetaData.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.cmdViewMetaData.Cursor = System.Windows.Forms.Cursors.Hand;
            this.cmdViewMetaData.FlatAppearance.BorderSize = 0;
            this.cmdViewMetaData.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.cmdViewMetaData.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.cmdViewMetaData.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmdViewMetaData.Location = new System.Drawing.Point(65, 523);
            this.cmdViewMetaData.Name = "cmdViewMetaData";
            this.cmdViewMetaData.Size = new System.Drawing.Size(253, 25);
            this.cmdViewMetaData.TabIndex = 33;
            this.cmdViewMetaData.UseVisualStyleBackColor = false;
            this.cmdViewMetaData.Click += new System.EventHandler(this.cmdViewMetaData_Click);
            // 
            // lnkCopyConnectionString
            // 
            this.lnkCopyConnectionString.AutoSize = true;
            this.lnkCopyConnectionString.BackColor = System.Drawing.Color.Transparent;
            this.lnkCopyConnectionString.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lnkCopyConnectionString.Location = new System.Drawing.Point(654, 426);
            this.lnkCopyConnectionString.Name = "lnkCopyConnectionString";
            this.lnkCopyConnectionString.Size = new System.Drawing.Size(120, 13);
            this.lnkCopyConnectionString.TabIndex = 59;
            this.lnkCopyConnectionString.TabStop = true;
            this.lnkCopyConnectionString.Text = "Copy Connection String";
            this.lnkCopyConnectionString.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCopyConnectionString_LinkClicked);
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(669, 56);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(51, 16);
            this.lblVersion.TabIndex = 60;
            this.lblVersion.Text = "Version";
            // 
            // PickDatabase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(833, 651);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lnkCopyConnectionString);
            this.Controls.Add(this.cbxDontUseIntegrated);
            this.Controls.Add(this.textBoxUserName);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.txtCatalog);
            this.Controls.Add(this.lblCatalog);
            this.Controls.Add(this.lblInstance);
            this.Controls.Add(this.cboInstances);
            this.Controls.Add(this.cboServers);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.rdbConnectionBuilder);
            this.Controls.Add(this.rdbConnectionString);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.labelConnectionString);
            this.Controls.Add(this.lblLiveConnection);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboBoxSavedConnections);
            this.Controls.Add(this.tabPageGenerate);
            this.Controls.Add(this.tabPageTables);
            this.Controls.Add(this.tabPageConnection);
            this.Controls.Add(this.cmdTestConnect);
            this.Controls.Add(this.cmdExit);
            this.Controls.Add(this.cmdNext);
            this.Controls.Add(this.cmdViewMetaData);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "PickDatabase";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Welvevio Software - Data Layer Generator";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PickDatabase_FormClosing);
            this.Load += new System.EventHandler(this.PickDatabase_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.CheckBox cbxDontUseIntegrated;
        private System.Windows.Forms.TextBox textBoxUserName;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.TextBox txtCatalog;
        private System.Windows.Forms.Label lblCatalog;
        private System.Windows.Forms.Label lblInstance;
        private System.Windows.Forms.ComboBox cboInstances;
        private System.Windows.Forms.ComboBox cboServers;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.RadioButton rdbConnectionBuilder;
        private System.Windows.Forms.RadioButton rdbConnectionString;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label labelConnectionString;
        private System.Windows.Forms.Label lblLiveConnection;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxSavedConnections;
        private System.Windows.Forms.Button tabPageGenerate;
        private System.Windows.Forms.Button tabPageTables;
        private System.Windows.Forms.Button tabPageConnection;
        private System.Windows.Forms.Button cmdTestConnect;
        private System.Windows.Forms.Button cmdExit;
        private System.Windows.Forms.Button cmdNext;
        private System.Windows.Forms.Button cmdViewMetaData;
        private System.Windows.Forms.LinkLabel lnkCopyConnectionString;
        private System.Windows.Forms.Label lblVersion;
    }
}

#pragma warning restore 1591
