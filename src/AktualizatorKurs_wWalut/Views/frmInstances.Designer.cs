namespace AktualizatorKursówWalut.Views
{
    partial class frmInstances
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( frmInstances ) );
            this.instanceList = new DevExpress.XtraEditors.ListBoxControl();
            this.instanceLabel = new DevExpress.XtraEditors.LabelControl();
            this.ServerText = new DevExpress.XtraEditors.TextEdit();
            this.ServerLabel = new DevExpress.XtraEditors.LabelControl();
            this.DbLabel = new DevExpress.XtraEditors.LabelControl();
            this.DbText = new DevExpress.XtraEditors.TextEdit();
            this.userLabel = new DevExpress.XtraEditors.LabelControl();
            this.userText = new DevExpress.XtraEditors.TextEdit();
            this.passwordLabel = new DevExpress.XtraEditors.LabelControl();
            this.passwordText = new DevExpress.XtraEditors.TextEdit();
            this.checkPassword = new DevExpress.XtraEditors.CheckEdit();
            this.nipText = new DevExpress.XtraEditors.TextEdit();
            this.NipLabel = new DevExpress.XtraEditors.LabelControl();
            this.closeBtn = new DevExpress.XtraEditors.SimpleButton();
            this.licenceEdit = new DevExpress.XtraEditors.TextEdit();
            this.LicenceLabel = new DevExpress.XtraEditors.LabelControl();
            this.addBtn = new DevExpress.XtraEditors.SimpleButton();
            this.deleteBtn = new DevExpress.XtraEditors.SimpleButton();
            this.saveBtn = new DevExpress.XtraEditors.SimpleButton();
            this.NazwaLabel = new DevExpress.XtraEditors.LabelControl();
            this.nameText = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.numberEdit = new DevExpress.XtraEditors.SpinEdit();
            this.instanceNumberLabel = new DevExpress.XtraEditors.LabelControl();
            this.authenticationCombo = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.TestSqlConnectBtn = new DevExpress.XtraEditors.SimpleButton();
            ( ( System.ComponentModel.ISupportInitialize )( this.instanceList ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.ServerText.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.DbText.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.userText.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.passwordText.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.checkPassword.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.nipText.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.licenceEdit.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.nameText.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.numberEdit.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.authenticationCombo.Properties ) ).BeginInit();
            this.SuspendLayout();
            // 
            // instanceList
            // 
            this.instanceList.Location = new System.Drawing.Point( 17, 37 );
            this.instanceList.Margin = new System.Windows.Forms.Padding( 8 );
            this.instanceList.Name = "instanceList";
            this.instanceList.Size = new System.Drawing.Size( 215, 155 );
            this.instanceList.TabIndex = 1;
            this.instanceList.SelectedIndexChanged += new System.EventHandler( this.instanceList_SelectedIndexChanged );
            // 
            // instanceLabel
            // 
            this.instanceLabel.Appearance.Font = new System.Drawing.Font( "Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238 );
            this.instanceLabel.Appearance.Options.UseFont = true;
            this.instanceLabel.Location = new System.Drawing.Point( 17, 8 );
            this.instanceLabel.Margin = new System.Windows.Forms.Padding( 8 );
            this.instanceLabel.Name = "instanceLabel";
            this.instanceLabel.Size = new System.Drawing.Size( 104, 20 );
            this.instanceLabel.TabIndex = 1;
            this.instanceLabel.Text = "Lista instancji";
            // 
            // ServerText
            // 
            this.ServerText.Location = new System.Drawing.Point( 268, 162 );
            this.ServerText.Margin = new System.Windows.Forms.Padding( 8 );
            this.ServerText.Name = "ServerText";
            this.ServerText.Size = new System.Drawing.Size( 400, 22 );
            this.ServerText.TabIndex = 8;
            // 
            // ServerLabel
            // 
            this.ServerLabel.Location = new System.Drawing.Point( 268, 142 );
            this.ServerLabel.Margin = new System.Windows.Forms.Padding( 8 );
            this.ServerLabel.Name = "ServerLabel";
            this.ServerLabel.Size = new System.Drawing.Size( 173, 16 );
            this.ServerLabel.TabIndex = 3;
            this.ServerLabel.Text = "Nazwa lub adres serwera SQL";
            // 
            // DbLabel
            // 
            this.DbLabel.Location = new System.Drawing.Point( 268, 195 );
            this.DbLabel.Margin = new System.Windows.Forms.Padding( 10 );
            this.DbLabel.Name = "DbLabel";
            this.DbLabel.Size = new System.Drawing.Size( 112, 16 );
            this.DbLabel.TabIndex = 5;
            this.DbLabel.Text = "Nazwa bazy danych";
            // 
            // DbText
            // 
            this.DbText.Location = new System.Drawing.Point( 268, 216 );
            this.DbText.Margin = new System.Windows.Forms.Padding( 10 );
            this.DbText.Name = "DbText";
            this.DbText.Size = new System.Drawing.Size( 400, 22 );
            this.DbText.TabIndex = 9;
            // 
            // userLabel
            // 
            this.userLabel.Location = new System.Drawing.Point( 268, 304 );
            this.userLabel.Margin = new System.Windows.Forms.Padding( 12 );
            this.userLabel.Name = "userLabel";
            this.userLabel.Size = new System.Drawing.Size( 64, 16 );
            this.userLabel.TabIndex = 7;
            this.userLabel.Text = "Użytkownik";
            // 
            // userText
            // 
            this.userText.Location = new System.Drawing.Point( 268, 327 );
            this.userText.Margin = new System.Windows.Forms.Padding( 12 );
            this.userText.Name = "userText";
            this.userText.Size = new System.Drawing.Size( 183, 22 );
            this.userText.TabIndex = 11;
            // 
            // passwordLabel
            // 
            this.passwordLabel.Location = new System.Drawing.Point( 485, 304 );
            this.passwordLabel.Margin = new System.Windows.Forms.Padding( 15 );
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size( 32, 16 );
            this.passwordLabel.TabIndex = 9;
            this.passwordLabel.Text = "Hasło";
            // 
            // passwordText
            // 
            this.passwordText.Location = new System.Drawing.Point( 485, 327 );
            this.passwordText.Margin = new System.Windows.Forms.Padding( 15 );
            this.passwordText.Name = "passwordText";
            this.passwordText.Properties.UseSystemPasswordChar = true;
            this.passwordText.Size = new System.Drawing.Size( 183, 22 );
            this.passwordText.TabIndex = 12;
            // 
            // checkPassword
            // 
            this.checkPassword.Location = new System.Drawing.Point( 572, 367 );
            this.checkPassword.Margin = new System.Windows.Forms.Padding( 8 );
            this.checkPassword.Name = "checkPassword";
            this.checkPassword.Properties.Caption = "Pokaż hasło";
            this.checkPassword.Size = new System.Drawing.Size( 120, 24 );
            this.checkPassword.TabIndex = 13;
            this.checkPassword.CheckedChanged += new System.EventHandler( this.checkPassword_CheckedChanged );
            // 
            // nipText
            // 
            this.nipText.Location = new System.Drawing.Point( 268, 112 );
            this.nipText.Margin = new System.Windows.Forms.Padding( 8 );
            this.nipText.Name = "nipText";
            this.nipText.Size = new System.Drawing.Size( 400, 22 );
            this.nipText.TabIndex = 7;
            // 
            // NipLabel
            // 
            this.NipLabel.Location = new System.Drawing.Point( 268, 89 );
            this.NipLabel.Margin = new System.Windows.Forms.Padding( 8 );
            this.NipLabel.Name = "NipLabel";
            this.NipLabel.Size = new System.Drawing.Size( 19, 16 );
            this.NipLabel.TabIndex = 12;
            this.NipLabel.Text = "NIP";
            // 
            // closeBtn
            // 
            this.closeBtn.Appearance.BackColor = System.Drawing.Color.MidnightBlue;
            this.closeBtn.Appearance.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238 );
            this.closeBtn.Appearance.Options.UseBackColor = true;
            this.closeBtn.Appearance.Options.UseFont = true;
            this.closeBtn.Location = new System.Drawing.Point( 17, 463 );
            this.closeBtn.Margin = new System.Windows.Forms.Padding( 8 );
            this.closeBtn.Name = "closeBtn";
            this.closeBtn.Size = new System.Drawing.Size( 104, 42 );
            this.closeBtn.TabIndex = 4;
            this.closeBtn.Text = "Wyjdź";
            this.closeBtn.Click += new System.EventHandler( this.closeBtn_Click );
            // 
            // licenceEdit
            // 
            this.licenceEdit.Location = new System.Drawing.Point( 268, 410 );
            this.licenceEdit.Margin = new System.Windows.Forms.Padding( 8 );
            this.licenceEdit.Name = "licenceEdit";
            this.licenceEdit.Size = new System.Drawing.Size( 400, 22 );
            this.licenceEdit.TabIndex = 14;
            // 
            // LicenceLabel
            // 
            this.LicenceLabel.Location = new System.Drawing.Point( 268, 388 );
            this.LicenceLabel.Margin = new System.Windows.Forms.Padding( 8 );
            this.LicenceLabel.Name = "LicenceLabel";
            this.LicenceLabel.Size = new System.Drawing.Size( 211, 16 );
            this.LicenceLabel.TabIndex = 15;
            this.LicenceLabel.Text = "Podaj klucz do aktywowania instancji";
            // 
            // addBtn
            // 
            this.addBtn.Appearance.BackColor = System.Drawing.Color.MidnightBlue;
            this.addBtn.Appearance.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238 );
            this.addBtn.Appearance.Options.UseBackColor = true;
            this.addBtn.Appearance.Options.UseFont = true;
            this.addBtn.Location = new System.Drawing.Point( 17, 208 );
            this.addBtn.Margin = new System.Windows.Forms.Padding( 8 );
            this.addBtn.Name = "addBtn";
            this.addBtn.Size = new System.Drawing.Size( 215, 33 );
            this.addBtn.TabIndex = 2;
            this.addBtn.Text = "Dodaj nową instancję";
            this.addBtn.Click += new System.EventHandler( this.addBtn_Click );
            // 
            // deleteBtn
            // 
            this.deleteBtn.Appearance.BackColor = System.Drawing.Color.MidnightBlue;
            this.deleteBtn.Appearance.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238 );
            this.deleteBtn.Appearance.Options.UseBackColor = true;
            this.deleteBtn.Appearance.Options.UseFont = true;
            this.deleteBtn.Location = new System.Drawing.Point( 17, 257 );
            this.deleteBtn.Margin = new System.Windows.Forms.Padding( 8 );
            this.deleteBtn.Name = "deleteBtn";
            this.deleteBtn.Size = new System.Drawing.Size( 215, 33 );
            this.deleteBtn.TabIndex = 3;
            this.deleteBtn.Text = "Usuń instancję";
            this.deleteBtn.Click += new System.EventHandler( this.deleteBtn_Click );
            // 
            // saveBtn
            // 
            this.saveBtn.Appearance.BackColor = System.Drawing.Color.MidnightBlue;
            this.saveBtn.Appearance.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238 );
            this.saveBtn.Appearance.Options.UseBackColor = true;
            this.saveBtn.Appearance.Options.UseFont = true;
            this.saveBtn.ImageOptions.Image = ( ( System.Drawing.Image )( resources.GetObject( "saveBtn.ImageOptions.Image" ) ) );
            this.saveBtn.Location = new System.Drawing.Point( 558, 463 );
            this.saveBtn.Margin = new System.Windows.Forms.Padding( 8 );
            this.saveBtn.Name = "saveBtn";
            this.saveBtn.Size = new System.Drawing.Size( 110, 42 );
            this.saveBtn.TabIndex = 16;
            this.saveBtn.Text = "Zapisz";
            this.saveBtn.Click += new System.EventHandler( this.saveBtn_Click );
            // 
            // NazwaLabel
            // 
            this.NazwaLabel.Location = new System.Drawing.Point( 268, 34 );
            this.NazwaLabel.Margin = new System.Windows.Forms.Padding( 5 );
            this.NazwaLabel.Name = "NazwaLabel";
            this.NazwaLabel.Size = new System.Drawing.Size( 89, 16 );
            this.NazwaLabel.TabIndex = 19;
            this.NazwaLabel.Text = "Nazwa instancji";
            // 
            // nameText
            // 
            this.nameText.Location = new System.Drawing.Point( 268, 60 );
            this.nameText.Margin = new System.Windows.Forms.Padding( 5 );
            this.nameText.Name = "nameText";
            this.nameText.Size = new System.Drawing.Size( 283, 22 );
            this.nameText.TabIndex = 5;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font( "Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238 );
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point( 370, -4 );
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size( 191, 24 );
            this.labelControl1.TabIndex = 20;
            this.labelControl1.Text = "Konfiguracja instancji";
            // 
            // numberEdit
            // 
            this.numberEdit.EditValue = new decimal( new int[] { 0, 0, 0, 0 } );
            this.numberEdit.Location = new System.Drawing.Point( 579, 59 );
            this.numberEdit.Name = "numberEdit";
            this.numberEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
            this.numberEdit.Properties.IsFloatValue = false;
            this.numberEdit.Properties.MaskSettings.Set( "mask", "N00" );
            this.numberEdit.Size = new System.Drawing.Size( 89, 24 );
            this.numberEdit.TabIndex = 6;
            // 
            // instanceNumberLabel
            // 
            this.instanceNumberLabel.Location = new System.Drawing.Point( 579, 37 );
            this.instanceNumberLabel.Name = "instanceNumberLabel";
            this.instanceNumberLabel.Size = new System.Drawing.Size( 89, 16 );
            this.instanceNumberLabel.TabIndex = 22;
            this.instanceNumberLabel.Text = "Numer instancji";
            // 
            // authenticationCombo
            // 
            this.authenticationCombo.Location = new System.Drawing.Point( 266, 271 );
            this.authenticationCombo.Name = "authenticationCombo";
            this.authenticationCombo.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
            this.authenticationCombo.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.authenticationCombo.Size = new System.Drawing.Size( 400, 22 );
            this.authenticationCombo.TabIndex = 10;
            this.authenticationCombo.SelectedIndexChanged += new System.EventHandler( this.authenticationCombo_SelectedIndexChanged );
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point( 268, 249 );
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size( 67, 16 );
            this.labelControl2.TabIndex = 24;
            this.labelControl2.Text = "Autoryzacja";
            // 
            // TestSqlConnectBtn
            // 
            this.TestSqlConnectBtn.Appearance.BackColor = System.Drawing.Color.MidnightBlue;
            this.TestSqlConnectBtn.Appearance.Font = new System.Drawing.Font( "Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 238 );
            this.TestSqlConnectBtn.Appearance.Options.UseBackColor = true;
            this.TestSqlConnectBtn.Appearance.Options.UseFont = true;
            this.TestSqlConnectBtn.Location = new System.Drawing.Point( 268, 463 );
            this.TestSqlConnectBtn.Name = "TestSqlConnectBtn";
            this.TestSqlConnectBtn.Size = new System.Drawing.Size( 183, 42 );
            this.TestSqlConnectBtn.TabIndex = 15;
            this.TestSqlConnectBtn.Text = "Testuj połączenie";
            this.TestSqlConnectBtn.Click += new System.EventHandler( this.TestSqlConnectBtn_Click );
            // 
            // frmInstances
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 7F, 16F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 686, 515 );
            this.Controls.Add( this.TestSqlConnectBtn );
            this.Controls.Add( this.labelControl2 );
            this.Controls.Add( this.authenticationCombo );
            this.Controls.Add( this.instanceNumberLabel );
            this.Controls.Add( this.numberEdit );
            this.Controls.Add( this.labelControl1 );
            this.Controls.Add( this.nameText );
            this.Controls.Add( this.NazwaLabel );
            this.Controls.Add( this.saveBtn );
            this.Controls.Add( this.deleteBtn );
            this.Controls.Add( this.addBtn );
            this.Controls.Add( this.LicenceLabel );
            this.Controls.Add( this.licenceEdit );
            this.Controls.Add( this.closeBtn );
            this.Controls.Add( this.NipLabel );
            this.Controls.Add( this.nipText );
            this.Controls.Add( this.checkPassword );
            this.Controls.Add( this.passwordLabel );
            this.Controls.Add( this.passwordText );
            this.Controls.Add( this.userLabel );
            this.Controls.Add( this.userText );
            this.Controls.Add( this.DbLabel );
            this.Controls.Add( this.DbText );
            this.Controls.Add( this.ServerLabel );
            this.Controls.Add( this.ServerText );
            this.Controls.Add( this.instanceLabel );
            this.Controls.Add( this.instanceList );
            this.IconOptions.Image = ( ( System.Drawing.Image )( resources.GetObject( "frmInstances.IconOptions.Image" ) ) );
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInstances";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Kursy Walut: Ustawienie instancji";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler( this.frmInstances_FormClosed );
            this.Load += new System.EventHandler( this.frmInstances_Load );
            ( ( System.ComponentModel.ISupportInitialize )( this.instanceList ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.ServerText.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.DbText.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.userText.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.passwordText.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.checkPassword.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.nipText.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.licenceEdit.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.nameText.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.numberEdit.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.authenticationCombo.Properties ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.ListBoxControl instanceList;
        private DevExpress.XtraEditors.LabelControl instanceLabel;
        private DevExpress.XtraEditors.TextEdit ServerText;
        private DevExpress.XtraEditors.LabelControl ServerLabel;
        private DevExpress.XtraEditors.LabelControl DbLabel;
        private DevExpress.XtraEditors.TextEdit DbText;
        private DevExpress.XtraEditors.LabelControl userLabel;
        private DevExpress.XtraEditors.TextEdit userText;
        private DevExpress.XtraEditors.LabelControl passwordLabel;
        private DevExpress.XtraEditors.TextEdit passwordText;
        private DevExpress.XtraEditors.CheckEdit checkPassword;
        private DevExpress.XtraEditors.TextEdit nipText;
        private DevExpress.XtraEditors.LabelControl NipLabel;
        private DevExpress.XtraEditors.SimpleButton closeBtn;
        private DevExpress.XtraEditors.TextEdit licenceEdit;
        private DevExpress.XtraEditors.LabelControl LicenceLabel;
        private DevExpress.XtraEditors.SimpleButton addBtn;
        private DevExpress.XtraEditors.SimpleButton deleteBtn;
        private DevExpress.XtraEditors.SimpleButton saveBtn;
        private DevExpress.XtraEditors.LabelControl NazwaLabel;
        private DevExpress.XtraEditors.TextEdit nameText;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SpinEdit numberEdit;
        private DevExpress.XtraEditors.LabelControl instanceNumberLabel;
        private DevExpress.XtraEditors.ComboBoxEdit authenticationCombo;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton TestSqlConnectBtn;
    }
}
