// Stand-in for the Android API: activities, fragments and the UI thread
using Android.Content;
using Android.OS;
using Android.Views;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Android.OS
{
    public class Bundle
    {
    }
}

namespace Android.Content
{
    public abstract class Context
    {
        // Toasts shown, for the device to display
        internal readonly List<string> Toasts = new List<string>();
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
    }

    public class Activity : Context
    {
        private readonly BlockingCollection<Action> posted = new BlockingCollection<Action>();
        private Thread uiThread;
        internal View Content;
        internal bool Finished;

        /// <summary>
        /// Each get makes a new manager, while Android returns the activity's one manager every
        /// time.
        /// </summary>
        public FragmentManager FragmentManager
        {
            get { return new FragmentManager(this); }
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public void SetContentView(int layoutResID)
        {
            Content = LayoutInflater.From(this).Inflate(layoutResID, null);
        }

        public T FindViewById<T>(int id) where T : View
        {
            return Content.FindViewById<T>(id);
        }

        public void RunOnUiThread(Action action)
        {
            if (Thread.CurrentThread == uiThread)
            {
                action();
            }
            else
            {
                posted.Add(action);
            }
        }

        public virtual void OnBackPressed()
        {
            Finished = true;
        }

        // The device launches the activity on the thread that becomes its UI thread
        internal void Launch()
        {
            uiThread = Thread.CurrentThread;
            OnCreate(null);
        }

        // Runs on the UI thread what other threads post, until none comes for a while
        internal void RunPosted(int quietMilliseconds)
        {
            Action action;
            while (posted.TryTake(out action, quietMilliseconds))
            {
                action();
            }
        }
    }

    public class Fragment
    {
        public Activity Activity { get; internal set; }

        public virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        public virtual View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return null;
        }

        // The stand-in's toolbar shows no options menu
        public void SetHasOptionsMenu(bool hasMenu)
        {
        }
    }

    public class FragmentManager
    {
        private readonly Activity activity;

        internal FragmentManager(Activity activity)
        {
            this.activity = activity;
        }

        public FragmentTransaction BeginTransaction()
        {
            return new FragmentTransaction(activity);
        }
    }

    public class FragmentTransaction
    {
        private readonly Activity activity;
        private int containerViewId;
        private Fragment fragment;

        internal FragmentTransaction(Activity activity)
        {
            this.activity = activity;
        }

        public FragmentTransaction Replace(int containerViewId, Fragment fragment)
        {
            this.containerViewId = containerViewId;
            this.fragment = fragment;
            return this;
        }

        // Creates the fragment's view and puts it into the container in place of the one there
        public int Commit()
        {
            // Here the view is built and swapped in at once, and only OnCreate and OnCreateView
            // are called. Android schedules a commit to run later on the main thread and drives
            // the full fragment lifecycle.
            if (fragment != null)
            {
                ViewGroup container = activity.FindViewById<ViewGroup>(containerViewId);
                fragment.Activity = activity;
                fragment.OnCreate(null);
                View view = fragment.OnCreateView(LayoutInflater.From(activity), container, null);
                container.RemoveAllViews();
                container.AddView(view);
            }
            return -1;
        }
    }
}
