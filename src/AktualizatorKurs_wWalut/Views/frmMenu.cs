using AktualizatorKursówWalut.Views;
using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace AktualizatorKursuWalut
{
    /// <summary>
    /// Menu główne: aktualizacja kursów albo konfiguracja instancji. Zamknięcie menu kończy program.
    /// </summary>
    public partial class frmMenu : XtraForm
    {
        public frmMenu()
        {
            InitializeComponent();
        }

        private void updateBtn_Click(object sender, EventArgs e)
        {
            Hide();
            frmSelectInstance frm = new frmSelectInstance();
            frm.ShowDialog();
        }

        private void configBtn_Click(object sender, EventArgs e)
        {
            Hide();
            frmInstances frm = new frmInstances();
            frm.ShowDialog();
        }

        //Każde inne okno po zamknięciu otwiera menu jako okno modalne, więc zamknięcie menu kończy cały proces
        private void frmMenu_FormClosed(object sender, FormClosedEventArgs e)
        {
            Environment.Exit(0);
        }
    }
}
