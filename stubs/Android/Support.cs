// Stand-in for the Android Support libraries (v4, v7 AppCompat and Design) that the app calls
using Android.App;
using Android.Support.V4.View;
using Android.Support.V4.Widget;
using Android.Support.V7.Widget;
using Android.Views;
using Android.Widget;
using System;
using System.Collections.Generic;

namespace Android.Support.V4.View
{
    public static class GravityCompat
    {
        public const int Start = 8388611;
    }
}

namespace Android.Support.V4.Widget
{
    public class DrawerLayout : ViewGroup
    {
        private bool open;

        public interface IDrawerListener
        {
        }

        // The stand-in draws no sliding, so a listener has nothing to follow
        public void SetDrawerListener(IDrawerListener listener)
        {
        }

        /// <summary>
        /// Gravity is ignored here; Android checks the drawer at that edge.
        /// </summary>
        public bool IsDrawerOpen(int drawerGravity)
        {
            return open;
        }

        internal void OpenDrawer(int gravity)
        {
            open = true;
        }

        public void CloseDrawer(int gravity)
        {
            open = false;
        }

        public void CloseDrawers()
        {
            open = false;
        }
    }
}

namespace Android.Support.V7.Widget
{
    public class Toolbar : ViewGroup
    {
        // What the navigation button does when tapped
        internal Action NavigationClick;
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Activity
    {
        // The toolbar stays where the layout puts it
        public void SetSupportActionBar(Toolbar toolbar)
        {
        }
    }

    public class ActionBarDrawerToggle : DrawerLayout.IDrawerListener
    {
        public ActionBarDrawerToggle(Activity activity, DrawerLayout drawerLayout, Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
        {
            // A tap here only opens the drawer; Android's toggle closes an open one.
            toolbar.NavigationClick = () => drawerLayout.OpenDrawer(GravityCompat.Start);
        }

        // The stand-in draws no drawer icon to keep in step
        public void SyncState()
        {
        }
    }
}

namespace Android.Support.Design.Widget
{
    public class NavigationView : FrameLayout
    {
        // The items of the menu that the layout names
        internal readonly List<MenuItem> Items = new List<MenuItem>();

        public event EventHandler<NavigationItemSelectedEventArgs> NavigationItemSelected;

        internal void Select(MenuItem item)
        {
            NavigationItemSelected?.Invoke(this, new NavigationItemSelectedEventArgs(item));
        }

        public class NavigationItemSelectedEventArgs : EventArgs
        {
            internal NavigationItemSelectedEventArgs(IMenuItem menuItem)
            {
                MenuItem = menuItem;
            }

            public IMenuItem MenuItem { get; }
        }
    }
}
