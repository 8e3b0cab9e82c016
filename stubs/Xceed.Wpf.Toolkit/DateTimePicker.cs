// Заглушка Xceed.Wpf.Toolkit (пакет Extended.Wpf.Toolkit): пакет не раздаётся ни одним реестром,
// доступным при сборке. Написана по вызовам CustomDateTimePicker и CustomTimePicker, а не по исходникам Xceed,
// и содержит только используемые ими члены: значение Value показывается текстом по FormatString.
namespace Xceed.Wpf.Toolkit
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public enum DateTimeFormat
    {
        Custom,
    }

    public class DateTimePicker : TextBox
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(DateTime?),
            typeof(DateTimePicker),
            new UIPropertyMetadata(null, ValueChanged));

        /// <summary>
        /// These plain properties cannot take bindings; Xceed declares them as dependency
        /// properties.
        /// </summary>
        public DateTimeFormat Format { get; set; }

        public string FormatString { get; set; }

        public bool ShowDropDownButton { get; set; }

        public DateTime? Value
        {
            get => (DateTime?)this.GetValue(ValueProperty);
            set => this.SetValue(ValueProperty, value);
        }

        private static void ValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var source = (DateTimePicker)sender;
            source.Text = source.Value?.ToString(source.FormatString) ?? string.Empty;
        }
    } // class

    public class TimePicker : DateTimePicker
    {
    } // class
}
