/*
 * A grid text column whose edit box drops any typed text that does not convert to a 32-bit
 * integer, so cells accept digits only.
 */
using System;
using System.Windows.Controls;
using System.Windows;

namespace TMS
{
    public class DataGridNumericColumn : DataGridTextColumn
    {
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            TextBox textBox = editingElement as TextBox;

            textBox.PreviewTextInput += new System.Windows.Input.TextCompositionEventHandler(OnPreviewTextInput);

            return base.PrepareCellForEdit(editingElement, editingEventArgs);
        }

        private void OnPreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            try
            {
                // Convert.ToInt32 throws on text such as "a" or "-", which marks the input as
                // handled and keeps it out of the box.
                Convert.ToInt32(e.Text);
            }
            catch
            {
                e.Handled = true;
            }
        }
    }
}
