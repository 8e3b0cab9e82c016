/*
 * A TextBox that edits a nullable time of day, held in the TimeValue dependency property, through
 * the fixed text hh:mm:ss. The text is always rebuilt from TimeValue. A typed digit overwrites one
 * character of a copy; the copy is parsed, a result that parses is stored, and the text is
 * re-rendered, so an invalid digit leaves it unchanged. Arrow keys move a two-character selection
 * among hours, minutes and seconds, or add or subtract one unit of the selected field while
 * keeping the value inside one day. Changes to TimeValue and to DataContext re-render the text.
 */
namespace WpfUtils.CustomControls.Standard
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;

    public class TimePickerTextBox : TextBox
    {
        /// <summary>
        /// Field under the caret. Hours cover indexes 0-2, minutes 3-5 and seconds 6 onward.
        /// </summary>
        private enum Area
        {
            Hours,
            Minutes,
            Seconds,
        }

        /// <summary>
        /// The default value TimeSpan.Zero matches DEFAULT_TEXT, and TimeValueChanged re-renders
        /// the text on every change.
        /// </summary>
        public static readonly DependencyProperty TimeValueProperty = DependencyProperty.Register(
            "TimeValue",
            typeof(TimeSpan?),
            typeof(TimePickerTextBox),
            new UIPropertyMetadata(TimeSpan.Zero, TimeValueChanged));

        private const string DEFAULT_TEXT = "00:00:00";
        /// <summary>
        /// Escaped colons are literal characters. hh shows only the hours component, so any days
        /// part of a bound value is not shown and the text stays eight characters long.
        /// </summary>
        private const string TIME_FORMAT = @"hh\:mm\:ss";

        public TimePickerTextBox()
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
            // Delete and Backspace are swallowed, so the eight-character layout can never shrink.
            if (e.Key == Key.Delete || e.Key == Key.Back)
                e.Handled = true;

            switch (e.Key)
            {
                // Left moves to the previous field and stays on hours at the start; Right moves to
                // the next field and stays on seconds at the end.
                case Key.Left:
                    var not_selected_area = this.GetCurrentCursorArea();

                    switch (not_selected_area)
                    {
                        case Area.Hours:
                            this.SelectArea(Area.Hours);
                            break;
                        case Area.Minutes:
                            this.SelectArea(Area.Hours);
                            break;
                        case Area.Seconds:
                            this.SelectArea(Area.Minutes);
                            break;
                    }

                    break;
                case Key.Right:
                    not_selected_area = this.GetCurrentCursorArea();

                    switch (not_selected_area)
                    {
                        case Area.Hours:
                            this.SelectArea(Area.Minutes);
                            break;
                        case Area.Minutes:
                            this.SelectArea(Area.Seconds);
                            break;
                        case Area.Seconds:
                            this.SelectArea(Area.Seconds);
                            break;
                    }

                    break;
                // Up adds one unit to the selected field. A result of one day or more is dropped,
                // so 23:30:00 plus an hour stays 23:30:00, while 10:59:59 plus a second becomes
                // 11:00:00.
                case Key.Up:
                    var selected_area = this.GetCurrentCursorArea();

                    // A null TimeValue leaves the key unhandled and changes nothing.
                    if (!this.TimeValue.HasValue)
                        return;

                    var modificate_time_up = this.TimeValue.Value + this.CalculateTimeIncrement(selected_area); // нельзя изменить время на минуты, чтобы значение часов или минут стало выше допустимого

                    if (modificate_time_up.Ticks < TimeSpan.TicksPerDay)
                        this.TimeValue = modificate_time_up;

                    this.SelectArea(selected_area);
                    break;
                // Down subtracts one unit, and a result below zero is dropped; for example,
                // 00:00:30 minus a minute stays 00:00:30.
                case Key.Down:
                    selected_area = this.GetCurrentCursorArea();

                    if (!this.TimeValue.HasValue)
                        return;

                    var modificate_time_down = this.TimeValue.Value - this.CalculateTimeIncrement(selected_area); //нельзя изменить время на минуты, чтобы значение часов или минут стало ниже допустимого

                    if (modificate_time_down.Ticks >= 0)
                        this.TimeValue = modificate_time_down;

                    this.SelectArea(selected_area);
                    break;
            }
        }

        /// <summary>
        /// The separator after a field counts as part of that field, so index 2 is still hours and
        /// index 5 is still minutes.
        /// </summary>
        private Area GetCurrentCursorArea()
        {
            if (this.CaretIndex < 3)
                return Area.Hours;

            if (this.CaretIndex < 6)
                return Area.Minutes;

            return Area.Seconds;
        }

        private void OnPreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Every text input is marked handled, so all edits go through TimeValue and never
            // through the TextBox itself.
            e.Handled = true;
            
            // Text of the wrong length is only restored from TimeValue, and the typed character is
            // dropped.
            if (this.Text.Length != 8)
            {
                this.UpdateTextFromValue();

                return;
            }
            
            var input_str = e.Text;
            if (!this.ValidateInput(input_str, out var input_char))
                return;
            
            // A caret on a separator or at the end is moved back to the start of its field: 2 goes
            // to 0, 5 to 3, and 8 or more to 6.
            if (this.CaretIndex == 2)
                this.CaretIndex = 0;

            if (this.CaretIndex == 5)
                this.CaretIndex = 3;

            if (this.CaretIndex >= 8)
                this.CaretIndex = 6;
            
            var index_before_modified = this.CaretIndex;
            // The digit at the caret is overwritten in a copy; for example, 12:34:56 with the
            // caret at 3 and input 0 gives 12:04:56.
            var text_builder = new System.Text.StringBuilder(this.Text);

            //Изменение входящего текста
            text_builder[this.CaretIndex] = input_char;

            //Обновление данных
            var modified_text = text_builder.ToString();
            // A copy that does not parse, such as 12:75:00, is ignored, and re-rendering brings
            // back the previous text.
            if (this.TryParseInput(modified_text, out var time))
            {
                if (time.Ticks >= 0)
                    this.TimeValue = time;
            }

            //Обновление текста из данных
            this.UpdateTextFromValue();

            //Перемещение курсора на следующую позицию
            this.CaretIndex = (index_before_modified + 1) < this.Text.Length ? index_before_modified + 1 : this.Text.Length - 2;

            // The caret cycles within its field. Typing at 1 gives 2, which is clamped to 0;
            // typing at 4 gives 5, which is clamped to 3; typing at 7 falls to Length - 2, which
            // is 6.
            if (this.CaretIndex == 2)
                this.CaretIndex = 0;

            if (this.CaretIndex == 5)
                this.CaretIndex = 3;

            if (this.CaretIndex >= 8)
                this.CaretIndex = 6; 

            // Selects the single character at the caret so the next digit replaces it.
            this.Select(this.CaretIndex, 1);
        }
        
        /// <summary>
        /// Выделить часть ввода текста
        /// </summary>
        private void SelectArea(Area area)
        {
            // The caret is set at once so that later key presses see the new field; the
            // two-character selection is applied afterwards.
            switch (area)
            {
                case Area.Hours:
                    this.CaretIndex = 0;
                    this.SetSelectionAsync(0);
                    break;
                case Area.Minutes:
                    this.CaretIndex = 3;
                    this.SetSelectionAsync(3);
                    break;
                case Area.Seconds:
                    this.CaretIndex = 6;
                    this.SetSelectionAsync(6);
                    break;
            }
        } 

        /// <summary>
        /// Background priority defers focusing and selecting until the current input handling and
        /// the text re-render are done.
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
        /// Any area other than hours or minutes falls through to one second.
        /// </summary>
        private TimeSpan CalculateTimeIncrement(Area selected_area)
        {
            switch (selected_area)
            {
                case Area.Hours:
                    return TimeSpan.FromHours(1);
                case Area.Minutes:
                    return TimeSpan.FromMinutes(1);
                default:
                    return TimeSpan.FromSeconds(1);
            }
        }

        /// <summary>
        /// Parsing uses the invariant culture and the exact hh:mm:ss layout. Any exception gives
        /// false and a zero time that the caller ignores.
        /// </summary>
        private bool TryParseInput(string text, out TimeSpan time)
        {
            try
            {
                time = TimeSpan.ParseExact(text, TIME_FORMAT, System.Globalization.CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception)
            {
                time = TimeSpan.Zero;
                return false;
            }
        }

        /// <summary>
        /// Public so callers can force a re-render; a null TimeValue shows DEFAULT_TEXT. Setting
        /// Text here does not update TimeValue.
        /// </summary>
        public void UpdateTextFromValue()
        {
            this.Text = this.TimeValue?.ToString(TIME_FORMAT) ?? DEFAULT_TEXT; 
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
        /// Runs for every TimeValue change, including those made by the key and text handlers.
        /// </summary>
        private static void TimeValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            if (!(sender is TimePickerTextBox source))
                return;

            source.UpdateTextFromValue();
        }

        /// <summary>
        /// Setting this wrapper calls TimeValueChanged, which rewrites Text.
        /// </summary>
        public TimeSpan? TimeValue
        {
            get => (TimeSpan?)this.GetValue(TimeValueProperty);
            set => this.SetValue(TimeValueProperty, value);
        }
    } // class
}
