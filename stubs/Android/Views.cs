// Stand-in for the Android API: views and the inflater that builds them from the app's layouts
using Android.Content;
using Android.Content.Res;
using Android.Support.Design.Widget;
using Android.Widget;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Android.Views
{
    public class View
    {
        public int Id { get; set; }
        internal ViewGroup Parent;

        public T FindViewById<T>(int id) where T : View
        {
            return Find(id) as T;
        }

        internal virtual View Find(int id)
        {
            return Id == id ? this : null;
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public void AddView(View child)
        {
            // There is no check for a child that already has a parent, whereas Android throws
            // IllegalStateException.
            child.Parent = this;
            Children.Add(child);
        }

        public void RemoveAllViews()
        {
            // Removed children keep their Parent here, while Android clears it.
            Children.Clear();
        }

        internal override View Find(int id)
        {
            return Id == id ? this : Children.Select(child => child.Find(id)).FirstOrDefault(view => view != null);
        }
    }

    public interface IMenuItem
    {
        int ItemId { get; }
        IMenuItem SetChecked(bool @checked);
    }

    // An item of a menu whose items are checkable as a single group
    internal class MenuItem : IMenuItem
    {
        private readonly List<MenuItem> group;
        internal readonly string Title;
        internal bool Checked;

        internal MenuItem(List<MenuItem> group, int itemId, string title)
        {
            this.group = group;
            ItemId = itemId;
            Title = title;
        }

        public int ItemId { get; }

        public IMenuItem SetChecked(bool @checked)
        {
            if (@checked)
            {
                group.ForEach(item => item.Checked = false);
            }
            Checked = @checked;
            return this;
        }
    }

    public class LayoutInflater
    {
        private static readonly XNamespace Android = "http://schemas.android.com/apk/res/android";
        private static readonly XNamespace App = "http://schemas.android.com/apk/res-auto";
        private readonly Resources resources;

        private LayoutInflater(Context context)
        {
            resources = new Resources(context);
        }

        public static LayoutInflater From(Context context)
        {
            return new LayoutInflater(context);
        }

        public View Inflate(int resource, ViewGroup root)
        {
            View view = Create(resources.Xml("layout", resources.Name("Layout", resource)).Root);
            // The inflated view is returned even when a root is given, whereas Android's Inflate
            // with a root attaches the view to it and returns the root.
            root?.AddView(view);
            return view;
        }

        private View Create(XElement element)
        {
            // An element names the view's class, in full or by its simple name
            string name = element.Name.LocalName.Split('.').Last();
            View view = (View)Activator.CreateInstance(typeof(View).Assembly.GetTypes().First(type => type.Name == name && typeof(View).IsAssignableFrom(type)));
            view.Id = resources.Id(Reference(element.Attribute(Android + "id")));
            if (view is TextView textView)
            {
                textView.Text = (string)element.Attribute(Android + "text");
                textView.Hint = (string)element.Attribute(Android + "hint");
            }
            if (view is RadioButton radioButton)
            {
                radioButton.Checked = (string)element.Attribute(Android + "checked") == "true";
            }
            if (view is NavigationView navigationView)
            {
                foreach (XElement item in resources.Xml("menu", Reference(element.Attribute(App + "menu"))).Descendants("item"))
                {
                    navigationView.Items.Add(new MenuItem(navigationView.Items, resources.Id(Reference(item.Attribute(Android + "id"))), (string)item.Attribute(Android + "title")));
                }
            }
            foreach (XElement child in element.Elements())
            {
                ((ViewGroup)view).AddView(Create(child));
            }
            return view;
        }

        // The name in a reference such as @+id/name or @menu/name
        private static string Reference(XAttribute attribute)
        {
            return attribute?.Value.Split('/').Last();
        }
    }
}
