/*
 * Lets the user pick a configured instance and then runs the whole update on the UI thread. It
 * checks the instance's licence and presence in the list, loads its configuration into the shared
 * settings, and connects to SQL Server. It then makes sure the log table is set up and updates
 * currency rates. A splash screen runs on a separate thread and is aborted on each exit path. A
 * successful run ends by killing the process. Any other close of this form opens the main menu.
 */
using AktualizatorKursuWalut;
using AktualizatorKursuWalut.Controllers;
using AktualizatorKursuWalut.Models;
using AktualizatorKursuWalut.Views;
using AktualizatorKursówWalut.Controllers;
using AktualizatorKursówWalut.Models;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace AktualizatorKursówWalut.Views
{
    public partial class frmSelectInstance : XtraForm
    {
        public frmSelectInstance()
        {
            InitializeComponent();
        }

        private void selectInstanceBtn_Click(object sender, EventArgs e)
        {
            // The items are the strings added in the Load handler, so the cast yields the instance
            // name, or null when nothing is selected.
            string SelectedInstanceName = instancesComboBox.SelectedItem as string;
            List<string> instanceList = IN_MultiInstance.GetListOfInstances();
            InstanceDto instanceDto = IN_MultiInstance.ReturnDtoByInstanceName(SelectedInstanceName);

            // The DEMO instance is exempt from this activation check. Any other unactivated
            // instance sends the user to instance configuration.
            bool isValid = IN_MultiInstance.CheckFirma(instanceDto);

            if(SelectedInstanceName != "DEMO" && !isValid)
            {
                MessageBox.Show(this, "Instancja nie jest aktywowana, skonfiguruj poprawnie instancję lub użyj instancji DEMO", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                this.Hide();
                frmInstances frm = new frmInstances();
                frm.ShowDialog();
            }

            // A name missing from the configured list also sends the user back to configuration
            // and ends the method.
            if (!instanceList.Contains(SelectedInstanceName))
            {
                MessageBox.Show("Nie podano prawidłowej konfiguracji!", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                frmInstances frm = new frmInstances();
                this.Hide();
                frm.ShowDialog();
                return;
            }

            // The splash screen gets its own thread so it can appear while this thread blocks on
            // configuration and SQL work.
            Thread th = new Thread(new ParameterizedThreadStart(frmSPlash.startForm));
            th.Start("Sprawdzanie konfiguracji...");

            string registerName = IN_MultiInstance.GetRegisterNameByInstanceName(SelectedInstanceName);
            // The configuration must be loaded before the connection is refreshed, so the
            // connection uses the selected instance's settings.
            IN_MultiInstance.LoadConfiguration(registerName);

            SQL.refreshSqlConnection();
            if (!SQL.IsServerConnected())
            {
                th.Abort();
                MessageBox.Show(this, "Instancja nie jest prawidłowo skonfigurowana", "Komunikat", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                frmInstances frm = new frmInstances();
                this.Hide();
                frm.ShowDialog();
                return;
            }

            // Demo mode is decided from the DTO looked up by register name, not from the one built
            // from the combo box name.
            var registeredInstanceDto = IN_MultiInstance.GetInstanceDtoByInstanceName(registerName);
            bool valid = IN_MultiInstance.CheckFirma(registeredInstanceDto);
            if (valid)
            {
                Program.isDemo = false;
            }
            else
            {
                Program.isDemo = true;
            }

            try
            {
                // The connection is opened only when it is Closed. Other states are left as they
                // are.
                if (SQL.SqlConnection.State == ConnectionState.Closed)
                {
                    SQL.SqlConnection.Open();
                    IN_NLog.Info(2, "Połączenie z bazą", "Udalo się nawiązać połączenie z bazą danych: " + LoginModel.SQLdatabase, 0);
                }

                Program.CheckProLog();

                // The check runs only while the log table is not marked as configured. A result of
                // zero or less shows this form again and returns without killing the process.
                if (!SQL.tableLogConfiguration)
                {
                    int resultLog = SQL.checkLogTable();
                    if (!(resultLog > 0))
                    {
                        Console.WriteLine("Błąd z konfiguracją tabeli logów, spróbuj ponownie lub zmień konfigurację");
                        Show();
                        th.Abort();
                        return;
                    }
                    else
                    {
                        Console.WriteLine("Poprawna konfiguracja tabeli ProLog");
                    }
                }

                if (SQL.IsServerConnected())
                {
                    // This removes every task row carrying this one fixed name before the
                    // currencies are added.
                    string queryDeleteCdn = "Delete from cdn.Zadania where Zad_Nazwa = 'Kursy walut zakutalizowane za pomocą Akutalizatora Kursu Walut, firmy Valdavan. Pełna wersja znajduje się na stronie garnetor.pl' ";
                    using (SqlCommand cmdDeleteCdn = new SqlCommand(queryDeleteCdn, SQL.SqlConnection))
                        cmdDeleteCdn.ExecuteNonQuery();


                    Currencies currencies = new Currencies();
                    currencies.AddCurrencies();
                    th.Abort();
                    Hide();

                    frmWal frm = new frmWal(Currencies.ListOfWalMessage);
                    frm.ShowDialog();

                    // The static message list is cleared after the result window closes, so
                    // messages do not pile up across runs.
                    Currencies.ListOfWalMessage.Clear();
                }

            }
            catch (Exception ex)
            {
                // Exceptions from opening the connection, logging, the delete or the currency
                // update all end here. The method returns and the process keeps running.
                IN_NLog.Error(3, "Aktualizacja kursów", ex.Message, -1);
                MessageBox.Show(this, "Nie udalo się nawiązać połączenie z bazą danych. Spróbuj innej konfiguracji", "Błąd");
                th.Abort();
                return;
            }

            // This is reached after a full update, or when the second connection check fails.
            // Killing the process skips the FormClosed handler, so no menu opens.
            Process.GetCurrentProcess().Kill();
        }

        private void frmSelectInstance_Load(object sender, EventArgs e)
        {
            List<string> instanceList = IN_MultiInstance.GetListOfInstances();
            // A null list means there are no instances, so this form closes and the configuration
            // window opens. Closing this form also opens the menu through FormClosed.
            if (instanceList != null)
            {
                foreach (var item in instanceList)
                {
                    instancesComboBox.Properties.Items.Add(item);
                }
                instancesComboBox.SelectedIndex = 0;
            }
            else
            {
                this.Close();
                frmInstances frm = new frmInstances();
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Every close opens the menu modally, including the close triggered from the Load handler.
        /// </summary>
        private void frmSelectInstance_FormClosed(object sender, FormClosedEventArgs e)
        {
            Hide();
            frmMenu frm = new frmMenu();
            frm.ShowDialog();
        }
    }
}
