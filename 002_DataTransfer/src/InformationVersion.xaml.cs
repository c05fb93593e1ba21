/*
 * Shows a window over the main window, at its size and position, that closes on any mouse press or
 * once it loses focus.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using DataTransfer.src;

namespace DataTransfer
{
    public partial class InformationVersion : Window
    {
        bool isWindowClosing = false;

        public InformationVersion()
        {
            InitializeComponent();
            Width = MainWindow.MainWindowWidth;
            Height = MainWindow.MainWindowHeight;

            Top = MainWindow.MainWindowTop;
            Left = MainWindow.MainWindowLeft;

        }
        /// <summary>
        /// 当失去焦点时，在主窗口获得焦点后，关闭此窗口
        /// </summary>
        private void Window_Deactivated(object sender, EventArgs e)
        {
            // Closing the window also deactivates it; Window_Closing has set the flag by then, so
            // this returns instead of calling Close again.
            if (isWindowClosing)
            {
                return;
            }
            Close();
        }

        private void Window_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            isWindowClosing = true;

        }
    }
}
