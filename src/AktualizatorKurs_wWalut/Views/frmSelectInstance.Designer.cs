namespace AktualizatorKursówWalut.Views
{
    partial class frmSelectInstance
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectInstance));
            this.instancesComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.selectInstanceBtn = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.instancesComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // instancesComboBox
            // 
            this.instancesComboBox.Location = new System.Drawing.Point(26, 182);
            this.instancesComboBox.Name = "instancesComboBox";
            this.instancesComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.instancesComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.instancesComboBox.Size = new System.Drawing.Size(239, 22);
            this.instancesComboBox.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::AktualizatorKursówWalut.Properties.Resources.Valdavan;
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(432, 125);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(77, 151);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(137, 21);
            this.labelControl1.TabIndex = 2;
            this.labelControl1.Text = "Wybierz instancję:";
            // 
            // selectInstanceBtn
            // 
            this.selectInstanceBtn.Location = new System.Drawing.Point(301, 178);
            this.selectInstanceBtn.Name = "selectInstanceBtn";
            this.selectInstanceBtn.Size = new System.Drawing.Size(143, 29);
            this.selectInstanceBtn.TabIndex = 3;
            this.selectInstanceBtn.Text = "Zatwierdź";
            this.selectInstanceBtn.Click += new System.EventHandler(this.selectInstanceBtn_Click);
            // 
            // frmSelectInstance
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(456, 237);
            this.Controls.Add(this.selectInstanceBtn);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.instancesComboBox);
            this.IconOptions.Image = ((System.Drawing.Image)(resources.GetObject("frmSelectInstance.IconOptions.Image")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSelectInstance";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wybór instancji";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSelectInstance_FormClosed);
            this.Load += new System.EventHandler(this.frmSelectInstance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.instancesComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.ComboBoxEdit instancesComboBox;
        private System.Windows.Forms.PictureBox pictureBox1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton selectInstanceBtn;
    }
}
