using System.Windows;
using System.Windows.Input;

namespace DataTransfer
{
    /// <summary>
    /// Shows one of three panels: connecting, success or failure. A click on the success or
    /// failure panel closes it.
    /// </summary>
    public partial class ConnectionWindow : Window
    {
        public ConnectionWindow()
        {
            InitializeComponent();
        }

        public void SelectGridVisible(bool visible)
        {
            Select_Grid.Visibility = visible ? Visibility.Visible : Visibility.Collapsed;
        }

        private void Panel_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void OK_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
