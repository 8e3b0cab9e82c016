/*
 * A TextBox that edits a nullable date, held in the DateValue dependency property, through the
 * fixed text dd.MM.yyyy, overwriting one character at a time. The text is always rebuilt from
 * DateValue. A typed digit replaces one character in a copy of the text; the copy is parsed, a
 * date that parses is stored, and the text is re-rendered, so an invalid digit leaves the text as
 * it was. Arrow keys move a two-character selection between the day, month and year fields, or
 * step the selected field up or down. Any change to DateValue, or a change of DataContext,
 * re-renders the text through UpdateTextFromValue.
 */
namespace WpfUtils.CustomControls.Standard
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;

    public class DatePickerTextBox : TextBox
    {
        /// <summary>
        /// Field under the caret. Day covers indexes 0-2, month 3-5 and year 6 onward, as
        /// GetCurrentCursorArea computes.
        /// </summary>
        private enum Area
        {
            Days,
            Months,
            Years,
        }
        /// <summary>
        /// The default value is a non-null 1 January 2000, which matches DEFAULT_TEXT.
        /// DateValueChanged re-renders the text on every change.
        /// </summary>
        public static readonly DependencyProperty DateValueProperty = DependencyProperty.Register(
          "DateValue",
          typeof(DateTime?),
          typeof(DatePickerTextBox),
          new UIPropertyMetadata(new DateTime(2000, 1, 1), DateValueChanged));

        /// <summary>
        /// Shown whenever DateValue is null. It is ten characters long, the length
        /// OnPreviewTextInput requires before it edits anything.
        /// </summary>
        private const string DEFAULT_TEXT = "01.01.2000";
        private const string DATE_FORMAT = "dd.MM.yyyy";

        public DatePickerTextBox()
        {
            this.TextAlignment = TextAlignment.Center;
            this.Text = DEFAULT_TEXT;

            this.PreviewTextInput += this.OnPreviewTextInput;
            this.PreviewKeyDown += this.OnPreviewKeyDown;

            this.DataContextChanged += this.OnDataContextChanged;
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            this.UpdateTextFromValue();
        }

        private void OnPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Delete and Backspace are swallowed, so characters can never be removed and the fixed
            // layout is kept.
            if (e.Key == Key.Delete || e.Key == Key.Back)
                e.Handled = true;

            switch (e.Key)
            {
                // Left moves to the previous field and stays on days when already there; Right
                // works the same way and stays on years.
                case Key.Left:
                    var not_selected_area = this.GetCurrentCursorArea();

                    switch (not_selected_area)
                    {
                        case Area.Days:
                            this.SelectArea(Area.Days);
                            break;
                        case Area.Months:
                            this.SelectArea(Area.Days);
                            break;
                        case Area.Years:
                            this.SelectArea(Area.Months);
                            break;
                    }

                    break;
                case Key.Right:
                    not_selected_area = this.GetCurrentCursorArea();

                    switch (not_selected_area)
                    {
                        case Area.Days:
                            this.SelectArea(Area.Months);
                            break;
                        case Area.Months:
                            this.SelectArea(Area.Years);
                            break;
                        case Area.Years:
                            this.SelectArea(Area.Years);
                            break;
                    }

                    break;
                // Up adds one unit to the selected field using full date arithmetic, so other
                // fields roll over. For example, 31.01.2000 plus a month gives 29.02.2000, and
                // 31.12.2000 plus a day gives 01.01.2001. The field is selected again after the
                // re-render.
                case Key.Up:
                    var selected_area = this.GetCurrentCursorArea();

                    // When DateValue is null the key is left unhandled and nothing changes.
                    if (!this.DateValue.HasValue)
                        return;

                    switch (selected_area)
                    {
                        case Area.Days:
                            this.DateValue = this.DateValue.Value.AddDays(1);
                            break;
                        case Area.Months:
                            this.DateValue = this.DateValue.Value.AddMonths(1);
                            break;
                        case Area.Years:
                            this.DateValue = this.DateValue.Value.AddYears(1);
                            break;
                    }

                    this.SelectArea(selected_area);
                    break;
                // Down subtracts one unit the same way; for example, 01.03.2000 minus a day gives
                // 29.02.2000.
                case Key.Down:
                    selected_area = this.GetCurrentCursorArea();

                    if (!this.DateValue.HasValue)
                        return;
 
                    switch (selected_area)
                    {
                        case Area.Days:
                            this.DateValue = this.DateValue.Value.AddDays(-1);
                            break;
                        case Area.Months:
                            this.DateValue = this.DateValue.Value.AddMonths(-1);
                            break;
                        case Area.Years:
                            this.DateValue = this.DateValue.Value.AddYears(-1);
                            break;
                    }

                    this.SelectArea(selected_area);
                    break;
            }
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Every text input is marked handled, so the TextBox never inserts text itself and
            // every edit goes through DateValue.
            e.Handled = true;

            // If the text has somehow taken a different length, it is only restored from DateValue
            // and the typed character is dropped.
            if (this.Text.Length != 10)
            {
                this.UpdateTextFromValue();

                return;
            }

            var input_str = e.Text;
            if (!this.ValidateInput(input_str, out var input_char))
                return;

            // A caret on a separator or past the end is pulled back to the start of its field: 2
            // goes to 0, 5 to 3, and 10 or more to 6.
            if (this.CaretIndex == 2)
                this.CaretIndex = 0;

            if (this.CaretIndex == 5)
                this.CaretIndex = 3;

            if (this.CaretIndex >= 10)
                this.CaretIndex = 6;

            var index_before_modified = this.CaretIndex;
            // The digit at the caret is overwritten in a copy; for example, 15.06.2000 with the
            // caret at 1 and input 9 gives 19.06.2000.
            var text_builder = new System.Text.StringBuilder(this.Text);

            //Изменение входящего текста
            text_builder[this.CaretIndex] = input_char;
              
            //Обновление данных
            var modified_text = text_builder.ToString();
            // A copy that does not parse, such as 45.06.2000, is discarded, and re-rendering the
            // unchanged DateValue brings back the old text.
            if (this.TryParseInput(modified_text, out var date))
            {
                if (date.Ticks >= 0)
                    this.DateValue = date;
            }

            //Обновление текста из данных
            this.UpdateTextFromValue();

            //Перемещение курсора на следующую позицию
            this.CaretIndex = (index_before_modified + 1) < this.Text.Length ? index_before_modified + 1 : this.Text.Length - 2;

            // After the caret moves on by one, the same clamps apply. Typing at index 1 gives 2,
            // which wraps back to 0, so the caret stays in the day field. Typing at index 9 falls
            // to Length - 2, which is 8.
            if (this.CaretIndex == 2)
                this.CaretIndex = 0;

            if (this.CaretIndex == 5)
                this.CaretIndex = 3;

            if (this.CaretIndex >= 10)
                this.CaretIndex = 6;

            // Selects the one character at the caret so the next digit visibly replaces it.
            this.Select(this.CaretIndex, 1);
        }

        /// <summary>
        /// The separator after a field counts as part of that field, so index 2 is still days and
        /// index 5 is still months.
        /// </summary>
        private Area GetCurrentCursorArea()
        {
            if (this.CaretIndex < 3)
                return Area.Days;

            if (this.CaretIndex < 6)
                return Area.Months;

            return Area.Years;
        }

        /// <summary>
        /// The caret is set at once, so GetCurrentCursorArea sees the new field right away; the
        /// visible selection is set later.
        /// </summary>
        private void SelectArea(Area area)
        {
            switch (area)
            {
                case Area.Days:
                    this.CaretIndex = 0;
                    this.SetSelectionAsync(0);
                    break;
                case Area.Months:
                    this.CaretIndex = 3;
                    this.SetSelectionAsync(3);
                    break;
                case Area.Years:
                    this.CaretIndex = 6;
                    this.SetSelectionAsync(6);
                    break;
            }
        }

        /// <summary>
        /// Posted at Background priority, so focusing and selecting two characters run after the
        /// current key handling and the text re-render have finished.
        /// </summary>
        private void SetSelectionAsync(int caret_index)
        {
            this.Dispatcher.BeginInvoke(new Action(() =>
            {
                this.Focus();
                this.Select(caret_index, 2);

            }), DispatcherPriority.Background);
        }

        /// <summary>
        /// Parsing with the invariant culture needs two-digit day and month, a four-digit year and
        /// dots. Any exception gives false and a placeholder date that the caller ignores.
        /// </summary>
        private bool TryParseInput(string text, out DateTime date)
        {
            try
            {
                date = DateTime.ParseExact(text, DATE_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                date = new DateTime(2000, 1, 1);
                return false;
            }
        }

        /// <summary>
        /// Public so callers can force a re-render; a null DateValue shows DEFAULT_TEXT. Setting
        /// Text here does not write back to DateValue.
        /// </summary>
        public void UpdateTextFromValue()
        {
            this.Text = this.DateValue?.ToString(DATE_FORMAT) ?? DEFAULT_TEXT;
        }

        /// <summary>
        /// Accepts exactly one character for which char.IsNumber holds; input_char stays '\0' when
        /// the length is different.
        /// </summary>
        private bool ValidateInput(string text, out char input_char)
        {
            input_char = '\0';

            if (text.Length != 1)
                return false;

            input_char = Convert.ToChar(text);
            return char.IsNumber(input_char);
        }

        /// <summary>
        /// Runs for every DateValue change, whether it comes from a binding, from code or from the
        /// key handlers.
        /// </summary>
        private static void DateValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(sender is DatePickerTextBox source))
                return;

            source.UpdateTextFromValue();
        }

        /// <summary>
        /// Setting this wrapper calls DateValueChanged, which rewrites Text.
        /// </summary>
        public DateTime? DateValue
        {
            get => (DateTime?)this.GetValue(DateValueProperty);
            set => this.SetValue(DateValueProperty, value);
        }
    } // class 
} 
