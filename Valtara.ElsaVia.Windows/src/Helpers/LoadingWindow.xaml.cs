/*
 * Modal busy window for background work. CloseDialog ends the dialog with a true result. ID and
 * Term are plain settable properties that nothing here reads.
 */
using System.Windows;

namespace Valtara.ElsaVia.Windows.Helpers
{
    /// <summary>
    /// Interaction logic for LoadingWindow.xaml
    /// </summary>
    public partial class LoadingWindow : Window
    {
        public int ID { get; set; }
        public string Term { get; set; }

        public LoadingWindow()
        {
            InitializeComponent();
        }

        public void CloseDialog()
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
