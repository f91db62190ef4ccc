namespace AktualizatorKursuWalut
{
    partial class frmMenu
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
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.updateBtn = new DevExpress.XtraEditors.SimpleButton();
            this.configBtn = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new System.Drawing.Point(24, 18);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(300, 24);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Aktualizator kursów walut";
            // 
            // updateBtn
            // 
            this.updateBtn.Appearance.BackColor = System.Drawing.Color.MidnightBlue;
            this.updateBtn.Appearance.Options.UseBackColor = true;
            this.updateBtn.Location = new System.Drawing.Point(24, 60);
            this.updateBtn.Name = "updateBtn";
            this.updateBtn.Size = new System.Drawing.Size(300, 42);
            this.updateBtn.TabIndex = 1;
            this.updateBtn.Text = "Aktualizuj kursy walut";
            this.updateBtn.Click += new System.EventHandler(this.updateBtn_Click);
            // 
            // configBtn
            // 
            this.configBtn.Appearance.BackColor = System.Drawing.Color.MidnightBlue;
            this.configBtn.Appearance.Options.UseBackColor = true;
            this.configBtn.Location = new System.Drawing.Point(24, 114);
            this.configBtn.Name = "configBtn";
            this.configBtn.Size = new System.Drawing.Size(300, 42);
            this.configBtn.TabIndex = 2;
            this.configBtn.Text = "Konfiguracja instancji";
            this.configBtn.Click += new System.EventHandler(this.configBtn_Click);
            // 
            // frmMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(348, 180);
            this.Controls.Add(this.configBtn);
            this.Controls.Add(this.updateBtn);
            this.Controls.Add(this.labelControl1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMenu";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Kursy Walut: Menu";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmMenu_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton updateBtn;
        private DevExpress.XtraEditors.SimpleButton configBtn;
    }
}
