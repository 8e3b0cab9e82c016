/*
 * Sets up an Xceed DateTimePicker to show dates as day.month.year, with no drop-down button and no
 * keyboard focus. It filters typed text so that only a single digit, colon, dot or space reaches
 * the control.
 */
using Xceed.Wpf.Toolkit;

namespace WpfUtils.CustomControls.Standard
{
    using System;
    using System.Windows;
    using System.Windows.Input;

    [Obsolete]
    public class CustomDateTimePicker : DateTimePicker
    {
        public CustomDateTimePicker()
        {
            this.Format = DateTimeFormat.Custom;
            this.FormatString = "dd.MM.yyyy";
            this.ShowDropDownButton = false;

            this.TextAlignment = TextAlignment.Left;

            this.Focusable = false;

            this.PreviewTextInput += this.OnPreviewTextInput;
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            var input_str = e.Text;
            // Input that carries no character or several characters is swallowed whole instead of
            // being checked character by character.
            if (input_str.Length != 1)
            {
                e.Handled = true;
                return;
            }

            var input_char = Convert.ToChar(input_str);

            if (input_char == ':')
                return;

            if (input_char == '.')
                return;

            if (input_char == ' ')
                return;

            e.Handled = !char.IsNumber(input_char);
        }
    } // class
} 
