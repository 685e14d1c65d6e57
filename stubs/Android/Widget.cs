// Stand-in for the Android API: the widgets and containers that the app's layouts hold
using Android.Content;
using Android.Text;
using Android.Views;
using System;
using System.Linq;

namespace Android.Text
{
    public class TextChangedEventArgs : EventArgs
    {
    }
}

namespace Android.Widget
{
    public class TextView : View
    {
        private string text = "";
        internal string Hint;

        public string Text
        {
            get { return text; }
            set
            {
                text = value ?? "";
                OnTextChanged();
            }
        }

        internal virtual void OnTextChanged()
        {
        }
    }

    public class EditText : TextView
    {
        public event EventHandler<TextChangedEventArgs> TextChanged;

        internal override void OnTextChanged()
        {
            TextChanged?.Invoke(this, new TextChangedEventArgs());
        }
    }

    public class Button : TextView
    {
        public event EventHandler Click;

        internal void PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    public class RadioButton : Button
    {
        private bool isChecked;

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                // One radio button checked in a RadioGroup
                if (value && Parent is RadioGroup)
                {
                    foreach (RadioButton other in Parent.Children.OfType<RadioButton>())
                    {
                        other.isChecked = false;
                    }
                }
                isChecked = value;
            }
        }
    }

    public class LinearLayout : ViewGroup
    {
    }

    public class RadioGroup : LinearLayout
    {
    }

    public class FrameLayout : ViewGroup
    {
    }

    public class ScrollView : FrameLayout
    {
    }

    public enum ToastLength
    {
        Short
    }

    public class Toast
    {
        private readonly Context context;
        private readonly string text;

        private Toast(Context context, string text)
        {
            this.context = context;
            this.text = text;
        }

        public static Toast MakeText(Context context, string text, ToastLength duration)
        {
            // The duration is ignored, and Show only adds the text to the context's list. Android
            // shows the toast on screen for that duration.
            return new Toast(context, text);
        }

        public void Show()
        {
            context.Toasts.Add(text);
        }
    }

    public class ShareActionProvider
    {
    }
}
