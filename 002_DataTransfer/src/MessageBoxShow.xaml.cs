using System.Windows;

using DataTransfer.src;

namespace DataTransfer
{
    /// <summary>
    /// Asks whether to receive a file: Accept sets SomeMethods.Result, Refuse leaves it false.
    /// </summary>
    public partial class MessageBoxShow : Window
    {
        public MessageBoxShow()
        {
            InitializeComponent();
            textblock_Content.Text = SomeMethods.Label_Conetent;
        }

        private void Accept_Click(object sender, RoutedEventArgs e)
        {
            SomeMethods.Result = true;
            Close();
        }

        private void Refuse_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
