// Stand-in for the maker's controls library NORRONEX.Garlevio.Controls, which cannot be had here:
// text boxes that hold a number. Only the members the project calls are written.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace NORRONEX.Garlevio.Controls
{
    /// <summary>
    /// A text box holding one number. Value set from code is clamped to Minimum..Maximum and raises
    /// no event; text the user typed is read when the box is left or Enter is pressed, clamped, and
    /// raises ValueChanged when the value changed; text that is not a number puts the last good
    /// value back.
    /// </summary>
    public abstract class NumberTextBox<T> : TextBox where T : struct, IComparable<T>
    {
        T _value, _minimum, _maximum;

        public event EventHandler ValueChanged;

        protected NumberTextBox(T minimum, T maximum)
        {
            _minimum = minimum;
            _maximum = maximum;
            ShowValue();
        }

        public T Minimum { get { return _minimum; } set { _minimum = value; } }
        public T Maximum { get { return _maximum; } set { _maximum = value; } }

        public T Value
        {
            get { return _value; }
            set
            {
                _value = Clamp(value);
                ShowValue();
            }
        }

        protected abstract bool TryParse(string text, out T number);
        protected abstract string Format(T number);

        T Clamp(T number)
        {
            if (number.CompareTo(_minimum) < 0) return _minimum;
            if (number.CompareTo(_maximum) > 0) return _maximum;
            return number;
        }

        void ShowValue()
        {
            Text = Format(_value);
        }

        void ReadText()
        {
            T number;
            if (!TryParse(Text.Trim().Replace(',', '.'), out number))
            {
                ShowValue();
                return;
            }
            T old = _value;
            Value = number;
            if (!_value.Equals(old) && ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

        protected override void OnLeave(EventArgs e)
        {
            ReadText();
            base.OnLeave(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                ReadText();
                e.SuppressKeyPress = true;
            }
            base.OnKeyDown(e);
        }
    }

    public class DoubleTextBox : NumberTextBox<double>
    {
        public DoubleTextBox() : base(double.MinValue, double.MaxValue) { }

        protected override bool TryParse(string text, out double number)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out number)
                && !double.IsNaN(number);
        }

        protected override string Format(double number)
        {
            return number.ToString("R", CultureInfo.InvariantCulture);
        }
    }

    public class IntegerTextBox : NumberTextBox<int>
    {
        public IntegerTextBox() : base(int.MinValue, int.MaxValue) { }

        protected override bool TryParse(string text, out int number)
        {
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
        }

        protected override string Format(int number)
        {
            return number.ToString(CultureInfo.InvariantCulture);
        }
    }
}
