using DevExpress.XtraEditors;
using System.Threading;
using System.Windows.Forms;

namespace AktualizatorKursuWalut.Views
{
    /// <summary>
    /// Okno informacyjne wyświetlane na osobnym wątku podczas sprawdzania konfiguracji
    /// </summary>
    public partial class frmSPlash : XtraForm
    {
        public frmSPlash(string text)
        {
            InitializeComponent();
            labelControl1.Text = text;
        }

        /// <summary>
        /// Uruchamia okno z podanym tekstem; wątek, który je uruchamia, zamyka je przez Abort
        /// </summary>
        public static void startForm(object text)
        {
            frmSPlash splash = new frmSPlash(text as string);
            try
            {
                Application.Run(splash);
            }
            catch (ThreadAbortException)
            {
                //Okno znika razem z przerwanym wątkiem
                splash.Dispose();
            }
        }
    }
}
