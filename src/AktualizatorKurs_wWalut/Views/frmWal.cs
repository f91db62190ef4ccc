/*
 * Shows the messages produced by the rate update, with the update date added to the header label.
 * Both closing the window and pressing OK lead to the main menu.
 */
using AktualizatorKursuWalut;
using AktualizatorKursuWalut.Controllers;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AktualizatorKursówWalut.Views
{
    public partial class frmWal : XtraForm
    {
        public frmWal(List<string> listOfWal)
        {
            InitializeComponent();
            // The list is bound by reference, and the caller clears it after this window closes.
            walList.DataSource = listOfWal;
            // The date is appended to the text set in the designer.
            labelControl1.Text += " " + CurrencyReader.CurrencyDateTimeNow.ToString();
        }

        private void frmWal_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// This runs when the window is closed directly rather than through the OK button.
        /// </summary>
        private void frmWal_FormClosed(object sender, FormClosedEventArgs e)
        {
            Hide();
            frmMenu frm = new frmMenu();
            frm.ShowDialog();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            //Menu otwiera już ten przycisk, więc zamknięcie ukrytego okna nie otwiera go drugi raz
            FormClosed -= frmWal_FormClosed;
            Hide();
            frmMenu frm = new frmMenu();
            frm.ShowDialog();
        }
    }
}
