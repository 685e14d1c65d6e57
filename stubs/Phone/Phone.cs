// Device stand-in: plays the phone for the app. It starts the app's launcher activity, runs the
// UI thread, takes taps from standard input one a line and prints the screen after each.
using Android.App;
using Android.Content.Res;
using Android.Support.Design.Widget;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Host
{
    public class Phone
    {
        // How long the UI thread waits for work that other threads post
        private const int QuietMilliseconds = 300;
        private readonly Activity activity;
        private readonly Resources resources;

        public Phone(string app)
        {
            Type launcher = Assembly.Load(app).GetTypes().First(type => type.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);
            activity = (Activity)Activator.CreateInstance(launcher);
            resources = new Resources(activity);
            activity.Launch();
            activity.RunPosted(QuietMilliseconds);
        }

        public bool Finished
        {
            get { return activity.Finished; }
        }

        // Taps: menu, nav ID, type ID TEXT, check ID, click ID, back
        public void Tap(string line)
        {
            string[] words = line.Split(' ', 3);
            int id = resources.Id(words.Length > 1 ? words[1] : null);
            View view = activity.FindViewById<View>(id);
            MenuItem item = Navigation().Items.FirstOrDefault(menuItem => menuItem.ItemId == id);
            // Toasts are cleared before each tap, so a screen lists only those the last tap made.
            // On a device a toast stays up for its duration whatever is tapped.
            activity.Toasts.Clear();
            if (words[0] == "menu")
            {
                Views(activity.Content).OfType<Toolbar>().First().NavigationClick?.Invoke();
            }
            else if (words[0] == "nav" && item != null)
            {
                Navigation().Select(item);
            }
            else if (words[0] == "type" && view is EditText editText)
            {
                editText.Text = words.Length > 2 ? words[2] : "";
            }
            else if (words[0] == "check" && view is RadioButton radioButton)
            {
                radioButton.Checked = true;
            }
            else if (words[0] == "click" && view is Button button)
            {
                button.PerformClick();
            }
            else if (words[0] == "back")
            {
                activity.OnBackPressed();
            }
            else
            {
                throw new ArgumentException("cannot tap: " + line);
            }
            // Work posted from other threads runs only here, until none arrives for 300 ms. A
            // device's UI thread keeps taking posts at any time.
            activity.RunPosted(QuietMilliseconds);
        }

        public string Screen()
        {
            StringBuilder screen = new StringBuilder();
            bool open = Views(activity.Content).OfType<DrawerLayout>().First().IsDrawerOpen(GravityCompat.Start);
            screen.AppendLine("drawer: " + (open ? "open" : "closed"));
            foreach (MenuItem item in open ? Navigation().Items : new List<MenuItem>())
            {
                screen.AppendLine("item " + resources.Name("Id", item.ItemId) + ": " + Box(item.Checked) + item.Title);
            }
            foreach (TextView view in Views(activity.Content).OfType<TextView>().Where(textView => textView.Id != 0))
            {
                // An empty field shows its hint; text is shown on one line
                string text = view.Text.Length == 0 && view.Hint != null ? "(" + view.Hint + ")" : string.Join(" | ", view.Text.Split('\n').Select(part => part.Trim()).Where(part => part.Length > 0));
                screen.AppendLine(resources.Name("Id", view.Id) + ": " + (view is RadioButton radioButton ? Box(radioButton.Checked) : "") + text);
            }
            foreach (string toast in activity.Toasts)
            {
                screen.AppendLine("toast: " + toast);
            }
            return screen.ToString();
        }

        private NavigationView Navigation()
        {
            return Views(activity.Content).OfType<NavigationView>().First();
        }

        private static string Box(bool isChecked)
        {
            return isChecked ? "[x] " : "[ ] ";
        }

        private static IEnumerable<View> Views(View view)
        {
            ViewGroup group = view as ViewGroup;
            return new[] { view }.Concat(group == null ? Enumerable.Empty<View>() : group.Children.SelectMany(Views));
        }

        public static void Main()
        {
            Phone phone = new Phone("TaxCalculate");
            Console.Write(phone.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine("> " + line);
                try
                {
                    phone.Tap(line);
                }
                catch (ArgumentException e)
                {
                    Console.WriteLine(e.Message);
                    continue;
                }
                if (phone.Finished)
                {
                    Console.WriteLine("finished");
                    return;
                }
                Console.Write(phone.Screen());
            }
        }
    }
}
