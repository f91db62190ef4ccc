/*
 * Manages the instance list kept by IN_MultiInstance. The list box shows every instance, and
 * SetFields copies the selected one into the edit fields and records its name in
 * CurrentInstanceName. Saving first validates the fields, writes them into the static LoginModel
 * and tests the connection through SQL. It then asks for confirmation, checks any licence key and
 * passes a new LoginModelDto to UpdateInstance. Instance number 0 gets special handling: its name,
 * number, NIP and licence fields are disabled, it skips the name, number and NIP checks, and it
 * cannot be deleted. Closing the form by button or by the window hides it and opens frmMenu
 * modally.
 */
using AktualizatorKursówWalut.Controllers;
using AktualizatorKursówWalut.Models;
using AktualizatorKursuWalut;
using AktualizatorKursuWalut.Controllers;
using AktualizatorKursuWalut.Models;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static AktualizatorKursówWalut.Models.LoginModelDto;


//Formularz do aktualizatora dotyczący zarządzania instancjami. Znajdują się tutaj pola do wyświetlania instancji
//w liście tak samo jak i pola do zapisu i odczytu danych instancji oraz
//odpytania servera i bazy danych na połączenie.
namespace AktualizatorKursówWalut.Views
{
    public partial class frmInstances : XtraForm
    {
        //Zmienna do przechowywania nazwy instancji w celu walidacji dotycząca poprawności wpisywanej nazwy podczas zapisu nowej nazwy
        private static string CurrentInstanceName;

        //Konstruktor 
        public frmInstances()
        {
            // The designer must create the controls before InitializeToolTips attaches tooltips to
            // them.
            InitializeComponent();
            InitializeToolTips();
        }


        //Funkcja do dodawania nowej instancji - pobiera wolny numer na nową instancję i tworzy instancję o tym numerze
        private void addBtn_Click( object sender, EventArgs e )
        {
            // The number comes from IN_MultiInstance; for example, 3 yields the default name
            // "Instancja3".
            string number = IN_MultiInstance.GetNumberToNewInstance().ToString();
            string name = "Instancja" + number;

            // The instance is created with empty values in all seven remaining arguments, so the
            // user must fill them in and save before it can connect.
            IN_MultiInstance.CreateInstanceInRegistry( name, number, "", "", "", "", "", "", "" );

            MessageBox.Show( "Instancja została dodana do listy, uzupełnij instancję", "Komunikat" );
            // Reloading replaces the list box's data source, so the new instance becomes visible.
            RefreshListOfInstances();

            // The cast relies on RefreshListOfInstances having just set a List<LoginModelDto> as
            // the data source.
            List<LoginModelDto> logins = instanceList.DataSource as List<LoginModelDto>;
            int count = logins.Count;

            // Selects the last entry of the reloaded list, which fires SelectedIndexChanged and
            // fills the fields; with 4 entries after adding, index 3 is selected.
            instanceList.SelectedIndex = count - 1;

        }


        //Funkcja dla checkboxa, który jest włączony wyświetla hasło - po wyłączeniu znów je zakrywa
        private void checkPassword_CheckedChanged( object sender, EventArgs e )
        {
            // Unchecked masks the password; checked shows it as plain text.
            if ( !checkPassword.Checked )
            {
                passwordText.Properties.UseSystemPasswordChar = true;
            }
            else passwordText.Properties.UseSystemPasswordChar = false;
        }


        //Funkcja ładowania formularza - Odpowiednie akcje podczas załadowania formularza takie jak: odczyt instancji demo,odczyt listy, uzupełnienie pól,odczyt aktywnej instancji
        private void frmInstances_Load( object sender, EventArgs e )
        {
            // Ensures instance number 0 exists before the list is loaded, so the list is never
            // empty on first start.
            IN_MultiInstance.CreateDemoInstanceIfNotExist();
            RefreshListOfInstances();

            LoginModelDto selectedInstance = instanceList.SelectedItem as LoginModelDto;
            // The combo order matters: index 0 is SQL authentication and index 1 is Windows
            // authentication, matching the casts between SelectedIndex and the Authentication enum
            // used elsewhere.
            List<string> authentifcations = new List<string>() { "Uwierzytelnianie SQL", "Uwierzytelnianie Windows" };
            authenticationCombo.Properties.Items.AddRange( authentifcations );
            // Defaults to SQL authentication until an instance's own setting is applied below.
            authenticationCombo.SelectedIndex = 0;
            // SetFields runs only after the combo has its items, because it sets the combo's
            // SelectedIndex from the instance's authentication value.
            if ( selectedInstance != null )
                SetFields( selectedInstance );
        }



        //Funkcja dla zmiany wyboru listboxa przycisku - wyświetla pola do edycji dla danej instancji
        private void getBtn_Click( object sender, EventArgs e )
        {
            // The cast yields null when nothing is selected, which the check below skips.
            LoginModelDto selectedInstance = ( instanceList.SelectedItem as LoginModelDto );
            if ( selectedInstance != null )
                SetFields( selectedInstance );
        }

        //Funkcja zamykająca forma do konfiguracji i przejście do formularza pokazującego wszystkie waluty i kursy w celu wyboru waluut do wysłania
        private void closeBtn_Click( object sender, EventArgs e )
        {
            // The form is hidden, not closed, and ShowDialog blocks this handler until frmMenu is
            // closed.
            this.Hide();
            frmMenu frmMenu = new frmMenu();
            frmMenu.ShowDialog();
        }


        //Funckaj zapisująca dane dla instancji - przed zapisem następują odpowiednie walidacje
        private void saveBtn_Click( object sender, EventArgs e )
        {
            LoginModelDto selectedInstance = instanceList.SelectedItem as LoginModelDto;

            // The position is captured now because RefreshListOfInstances replaces the data
            // source, and the same row is reselected after saving.
            int indexOfSelectedItem = instanceList.SelectedIndex;

            if ( selectedInstance == null )
            {
                MessageBox.Show( "Nie wybrałeś instancji, wybierz instancję aby zapisać na niej zmiany", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            else
            {
                // Instance 0 only needs connection fields, because its name, number, NIP and
                // licence fields are disabled.
                if ( selectedInstance.IndexOfInstance == 0 )
                {
                    //Walidacja pól do zapisu - wszystkie muszą być wypełnione, aby instancja Demo poprawnie mogła się połączyć z bazą
                    if ( ( string.IsNullOrWhiteSpace( ServerText.Text ) || string.IsNullOrWhiteSpace( DbText.Text ) || string.IsNullOrWhiteSpace( userText.Text ) || string.IsNullOrWhiteSpace( passwordText.Text ) ) && ( authenticationCombo.SelectedIndex == 0 ) )
                    {
                        // Under SQL authentication (index 0), the server, database, user and
                        // password must all be non-blank.
                        var missingRequiredField = "Pola: " + ServerLabel.Text + ", " + DbLabel.Text + ", " + userLabel.Text + ", " + passwordLabel.Text + " są wymagane!";

                        MessageBox.Show( missingRequiredField, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error );
                        return;
                    }
                    // Under Windows authentication (index 1), only the server and database are
                    // required, since the credential fields are disabled.
                    if ( ( string.IsNullOrWhiteSpace( ServerText.Text ) || string.IsNullOrWhiteSpace( DbText.Text ) ) && ( authenticationCombo.SelectedIndex == 1 ) )
                    {
                        var missingRequiredField = "Pola: " + ServerLabel.Text + ", " + DbLabel.Text + "są wymagane!";

                        MessageBox.Show( missingRequiredField, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error );
                        return;
                    }

                }
                else
                {
                    //Walidacja pól do zapisu - wszystkie muszą być wypełnione, aby instancja poprawnie mogła się połączyć z bazą
                    if ( ( string.IsNullOrWhiteSpace( nipText.Text ) || string.IsNullOrWhiteSpace( ServerText.Text ) || string.IsNullOrWhiteSpace( DbText.Text ) || string.IsNullOrWhiteSpace( userText.Text ) || string.IsNullOrWhiteSpace( passwordText.Text ) || string.IsNullOrWhiteSpace( nameText.Text ) ) && ( authenticationCombo.SelectedIndex == 0 ) )
                    {
                        // Other instances also require a name and NIP on top of the connection
                        // fields.
                        var missingRequiredField = "Pola: " + NazwaLabel.Text + ", " + NipLabel.Text + ", " + ServerLabel.Text + ", " + DbLabel.Text + ", " + userLabel.Text + ", " + passwordLabel.Text + " są wymagane!";

                        MessageBox.Show( missingRequiredField, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error );
                        return;
                    }
                    if ( ( string.IsNullOrWhiteSpace( nipText.Text ) || string.IsNullOrWhiteSpace( ServerText.Text ) || string.IsNullOrWhiteSpace( DbText.Text ) || string.IsNullOrWhiteSpace( nameText.Text ) ) && ( authenticationCombo.SelectedIndex == 1 ) )
                    {
                        var missingRequiredField = "Pola: " + NazwaLabel.Text + ", " + NipLabel.Text + ", " + ServerLabel.Text + ", " + DbLabel.Text + "są wymagane!";

                        MessageBox.Show( missingRequiredField, "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error );
                        return;
                    }
                    // If the text does not parse, currentInstance becomes 0.
                    int.TryParse( numberEdit.Text, out int currentInstance );
                    //Jeżeli numer instancji został zmieniony, sprawdza czy taki numer nie jest już zajęty
                    if ( selectedInstance.IndexOfInstance != currentInstance )
                    {
                        // The lookup runs only when the number was changed, so an instance is
                        // never rejected for clashing with its own number; for example, instance 2
                        // edited to 5 checks whether 5 is taken.
                        bool isNumberExistInList = IN_MultiInstance.IsNumberExist( numberEdit.Text );
                        if ( isNumberExistInList )
                        {
                            MessageBox.Show( "Instancja o takim numerze już istnieje, podaj inny numer", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error );
                            return;
                        }

                    }
                    //Jeżeli nazwa instancji jest inna niż ta wyświetlona w formularzu to wyszuka czy taka nazwa już istnieje
                    if ( CurrentInstanceName != nameText.Text )
                    {
                        // CurrentInstanceName holds the name last loaded by SetFields; it is
                        // static, so all frmInstances objects share it. An unchanged name skips
                        // the lookup so the instance does not match itself.
                        if ( IN_MultiInstance.IsNameExist( nameText.Text ) )
                        {
                            MessageBox.Show( "Instancja o takiej nazwie już istnieje, podaj inną nazwę", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error );
                            return;
                        }
                    }
                    //Walidacja poprawności wpisanego NIP - powinien mieć 10 znaków
                    if ( nipText.Text.Length != 10 )
                    {
                        // Only the character count is checked.
                        MessageBox.Show( "Nip jest nieprawidłowy, Nip musi mieć 10 znaków", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error );
                        return;
                    }

                }

                //Przypisanie wpisywanych wartości do pól w klasie statycznej
                LoginModel.Authentication = ( Authentication )authenticationCombo.SelectedIndex;
                // The typed values go into the shared static LoginModel before
                // refreshSqlConnection, so the connection test uses them rather than the stored
                // ones.
                LoginModel.SQLserver = ServerText.Text;
                LoginModel.SQLdatabase = DbText.Text;
                LoginModel.loginSQL = userText.Text;
                // The password is held here in plain text; it is encrypted only when the login is
                // stored below.
                LoginModel.passwordSQL = passwordText.Text;
                LoginModel.NIP = nipText.Text;

                //Podanie zmienionych danych przez użytkownika do połączenia sqlowego
                SQL.refreshSqlConnection();

                //Zapytanie servera czy łączność po wprowadzeniu poprawek się uda
                bool isServerConnectedTest = SQL.IsServerConnected();
                // On failure nothing is stored, but LoginModel keeps the values typed above.
                if ( !isServerConnectedTest )
                {
                    MessageBox.Show( "Błąd połączenia z serverem, dane nie zostaną zapisane", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
                else
                {
                    // The question is asked before the licence check, and the instance is shown
                    // through its string form.
                    DialogResult dialogResult = MessageBox.Show( $"Czy zapisać zmiany dla  instancji: {selectedInstance} ?", "Komunikat", MessageBoxButtons.YesNo );
                    //Sprawdzenie czy wprowadzony numer licencji zgadza się z wartoścmi dotyczącymi nazwy instancji i numeru
                    var response = false;
                    // The licence is checked only when a key was entered; a blank key leaves
                    // response false, which gives the demo message.
                    if ( !string.IsNullOrWhiteSpace( licenceEdit.Text ) )
                    {
                        InstanceDto instance = new InstanceDto( nameText.Text, numberEdit.Text, licenceEdit.Text );
                        // CheckFirma receives the typed name, number and key together, so changing
                        // the name or number affects whether the key is accepted.
                        response = IN_MultiInstance.CheckFirma( instance );
                    }
                    string messageLicence;
                    if ( !response )
                    {
                        messageLicence = "Instancja nie została aktywowana, aplikacja będzie działać w wersji demo na tej instancji";
                        // Clearing the field means the Licence built from it below is stored empty
                        // when the key is rejected; the field is cleared even if the user then
                        // answers No.
                        licenceEdit.Text = "";
                    }
                    else messageLicence = "Instancja została aktywowana do pełnej wersji";

                    //Po akceptacji zapisu rekordów wprowadzonych danych do miejsc gdzie są trzymane
                    if ( dialogResult == DialogResult.Yes )
                    {
                        // The number from before editing identifies which stored instance
                        // UpdateInstance replaces, while login.IndexOfInstance carries the
                        // possibly changed number.
                        int selectedInstanceNumber = selectedInstance.IndexOfInstance;

                        LoginModelDto login = new LoginModelDto()
                        {
                            Name = nameText.Text,
                            NIP = nipText.Text,
                            Server = ServerText.Text,
                            Database = DbText.Text,
                            Licence = licenceEdit.Text
                        };

                        // For instance 0 the disabled number field still holds "0" from SetFields,
                        // so its number stays 0.
                        int.TryParse( numberEdit.Text, out int instanceNumber );
                        login.IndexOfInstance = instanceNumber;

                        if ( authenticationCombo.SelectedIndex == 0 )
                        {
                            // Credentials are stored encrypted with AES.EncryptString using
                            // LoginModel.keyAes.
                            login.User = AES.EncryptString( LoginModel.keyAes, userText.Text );
                            login.Password = AES.EncryptString( LoginModel.keyAes, passwordText.Text );
                            login.AuthenticationFiled = Authentication.UwierzytelnianieSql;
                        }
                        else if ( authenticationCombo.SelectedIndex == 1 )
                        {
                            // Windows authentication stores empty credentials, whatever the
                            // disabled fields contain.
                            login.User = "";
                            login.Password = "";
                            login.AuthenticationFiled = Authentication.UwierzytelnianieWindows;
                        }

                        IN_MultiInstance.UpdateInstance( login, selectedInstanceNumber );
                        MessageBox.Show( messageLicence, "Komunikat" );

                        RefreshListOfInstances();
                        // Reselects the saved row by its earlier position, which fires
                        // SelectedIndexChanged and reloads the fields from the stored data.
                        instanceList.SelectedIndex = indexOfSelectedItem;
                    }
                    else return;
                }

            }
        }

        //Funkcja do usunięcia instancji
        private void deleteBtn_Click( object sender, EventArgs e )
        {
            LoginModelDto selectedInstance = instanceList.SelectedItem as LoginModelDto;

            if ( selectedInstance == null )
            {
                MessageBox.Show( "Wybierz instancję, którą chcesz usunąć", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error );
            }
            else
            {
                // Instance 0 is refused here, matching the check made at startup.
                if ( selectedInstance.IndexOfInstance == 0 )
                {
                    MessageBox.Show( "Nie możesz usunąć instancji DEMO", "Błąd", MessageBoxButtons.OK, MessageBoxIcon.Error );
                }
                else
                {
                    DialogResult dialogResult = MessageBox.Show( $"Czy usunąć instancję: {selectedInstance} ?", "Komunikat", MessageBoxButtons.YesNo );
                    if ( dialogResult == DialogResult.Yes )
                    {
                        int indexInstance = selectedInstance.IndexOfInstance;
                        // Deletion goes by instance number, not by list position.
                        IN_MultiInstance.DeleteInstance( indexInstance );
                        // The list is reloaded so the deleted instance disappears from the list
                        // box.
                        RefreshListOfInstances();
                    }
                    else return;
                }
            }

		}



        //Funkcja służąca do odświeżania listy instancji
        private void RefreshListOfInstances()
        {
            List<LoginModelDto> loginsUpdated = IN_MultiInstance.GetAllInstances();
            // Each call binds a fresh list from IN_MultiInstance, so edits made elsewhere in
            // IN_MultiInstance appear after the next refresh.
            instanceList.DataSource = loginsUpdated;
            instanceList.Refresh();
        }

        //Funkcja do uzupełniania pól wartościami
        private void SetFields( LoginModelDto selectedItem )
        {
            // Instance 0 keeps its name, number, NIP and licence fixed by disabling those fields
            // and their labels.
            if ( selectedItem.IndexOfInstance == 0 )
            {
                nameText.Enabled = false;
                NazwaLabel.Enabled = false;
                numberEdit.Enabled = false;
                instanceNumberLabel.Enabled = false;
                NipLabel.Enabled = false;
                nipText.Enabled = false;
                LicenceLabel.Enabled = false;
                licenceEdit.Enabled = false;
            }
            else
            {
                // Every other instance re-enables the same controls, undoing the disabled state
                // left by an earlier selection of instance 0.
                nameText.Enabled = true;
                NazwaLabel.Enabled = true;
                numberEdit.Enabled = true;
                instanceNumberLabel.Enabled = true;
                NipLabel.Enabled = true;
                nipText.Enabled = true;
                LicenceLabel.Enabled = true;
                licenceEdit.Enabled = true;
            }
            nameText.Text = selectedItem.Name;
            numberEdit.Text = selectedItem.IndexOfInstance.ToString();
            nipText.Text = selectedItem.NIP;
            // The enum value becomes the combo index, which relies on the enum order matching the
            // combo items added in frmInstances_Load.
            authenticationCombo.SelectedIndex = (int)selectedItem.AuthenticationFiled;
            ServerText.Text = selectedItem.Server;
            DbText.Text = selectedItem.Database;
            // The user and password are shown exactly as returned by GetAllInstances.
            userText.Text = selectedItem.User;
            passwordText.Text = selectedItem.Password;
            licenceEdit.Text = selectedItem.Licence;
            //Zapis nazwy instancji na przyszłość do walidacji podczas próby jej zmiany
            CurrentInstanceName = selectedItem.Name;
        }

        //Zdarzenie - dotyczące zmiany wyboru -> po wyborze w liście danej instancji: funkcja odpowiedzialna za wyświetlanie danych w odpowiednich polach w formularzu
        private void instanceList_SelectedIndexChanged( object sender, EventArgs e )
        {
            // SelectedItem can be null, for example while the list is empty, so the fields are
            // only filled for a real selection.
            LoginModelDto selectedInstance = instanceList.SelectedItem as LoginModelDto;
            if ( selectedInstance != null )
                SetFields( selectedInstance );
        }

        //Funkcja generująca etykiety z podpowiedzami dotyczącymi poszczególnych pól w interfejsie
        private void InitializeToolTips()
        {
            // One ToolTip component serves all the controls listed below.
            ToolTip tip = new ToolTip();
            tip.SetToolTip( instanceLabel, "Lista dostępnych instancji" );
            tip.SetToolTip( instanceList, "Lista dostępnych instancji" );
            tip.SetToolTip( deleteBtn, "Usuń wybraną instancję" );
            tip.SetToolTip( saveBtn, "Zapisz zmiany w wybranej instancji" );
            tip.SetToolTip( addBtn, "Dodaj nową instancję" );
            tip.SetToolTip( NazwaLabel, "Nazwa instancji" );
            tip.SetToolTip( NipLabel, "Nip firmy" );
            tip.SetToolTip( ServerLabel, "Adres serwera SQL" );
            tip.SetToolTip( DbLabel, "Baza danych na której ma działać instancja" );
            tip.SetToolTip( userLabel, "Użytkownik SQL" );
            tip.SetToolTip( passwordLabel, "Hasło SQL" );
            tip.SetToolTip( checkPassword, "Wyświetl podane hasło" );
            tip.SetToolTip( closeBtn, "Wyjdź z panelu zarządzania instancjami" );
            tip.SetToolTip( instanceNumberLabel, "Unikalny numer instancji" );
            tip.SetToolTip( TestSqlConnectBtn, "Przetestuj połączenie z serverem SQL" );
            // Tells the user that the licence key must be requested from its issuer.
            tip.SetToolTip( LicenceLabel, "Licencja generowana przez firmę Valdavan, w celu aktywowania instancji skontaktuj się z obsługą firmy Valdavan" );

        }

        //Zdarzenie - zamknięcia formularza - przejście do menu formularza ze wszystkimi walutami
        private void frmInstances_FormClosed( object sender, FormClosedEventArgs e )
        {
            // Runs for any close of this form and, like closeBtn_Click, blocks in ShowDialog until
            // frmMenu closes.
            this.Hide();
            frmMenu frmMenu = new frmMenu();
            frmMenu.ShowDialog();
        }

        //Zdarzenie - zmiana wyboru uwierzytelnienia w połączeniu - w zależości od wyboru łączy z instancją SQL lub Windows
        private void authenticationCombo_SelectedIndexChanged( object sender, EventArgs e )
        {
            // Windows authentication disables the user, password and show-password controls, since
            // they are not used in that mode.
            if ( authenticationCombo.SelectedIndex == 1 )
            {
                userText.Enabled = false;
                passwordText.Enabled = false;
                checkPassword.Enabled = false;
                userLabel.Enabled = false;
                passwordLabel.Enabled = false;
            }
            else if ( authenticationCombo.SelectedIndex == 0 )
            {
                userText.Enabled = true;
                passwordText.Enabled = true;
                checkPassword.Enabled = true;
                userLabel.Enabled = true;
                passwordLabel.Enabled = true;
            }
        }

        //Zdarzenie - naciśnięcia przycisku testowego połączenia do servera, odpowiedzialny za odpytanie właściwości połączenia do servera
        private void TestSqlConnectBtn_Click( object sender, EventArgs e )
        {
            // Only LoginModel is changed here; nothing is stored for the instance.
            if ( authenticationCombo.SelectedIndex == 0 )
            {
                LoginModel.SQLserver = ServerText.Text;
                LoginModel.SQLdatabase = DbText.Text;
                LoginModel.loginSQL = userText.Text;
                LoginModel.passwordSQL = passwordText.Text;
                LoginModel.Authentication = Authentication.UwierzytelnianieSql;
            }
            else if ( authenticationCombo.SelectedIndex == 1 )
            {
                // Under Windows authentication the login and password already in LoginModel are
                // left untouched.
                LoginModel.SQLserver = ServerText.Text;
                LoginModel.SQLdatabase = DbText.Text;
                LoginModel.Authentication = Authentication.UwierzytelnianieWindows;

            }


            // The connection is rebuilt from the values just copied into LoginModel, so it
            // reflects the fields as currently typed.
            SQL.refreshSqlConnection();
            bool Sqlconnection = SQL.IsServerConnected();

            // The result is only reported to the user.
            if ( Sqlconnection )
            {
                MessageBox.Show( "Połączenie z sql serverem jest poprawne", "Komunikat" );
            }
            else MessageBox.Show( "Połączenie z sql serverem jest niepoprawne, sprawdź konfigurację", "Błąd połączenia", MessageBoxButtons.OK, MessageBoxIcon.Error );

        }
    }
}
