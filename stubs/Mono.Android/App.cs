// Stand-in for the Android framework: activities and their attribute. Not Android's code.
// An activity lives on the host's one UI thread (see Host).
using System;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidHost;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public Android.Content.PM.ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : Context
    {
        internal View Content { get; private set; }

        internal void Create() => OnCreate(null);

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        /// <summary>Finishes this activity and shows the one below it.</summary>
        public virtual void OnBackPressed() => Host.Finish(this);

        public void SetContentView(int layoutResID) => Content = Host.Inflate(layoutResID);

        public T FindViewById<T>(int id) where T : View => (T)Content?.Find(id);

        public void StartActivity(Type type) => Host.StartActivity(type);

        /// <summary>Throws, as Android does, when either animation is missing.</summary>
        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
            Host.ResourceFile("Animation", enterAnim);
            Host.ResourceFile("Animation", exitAnim);
        }

        public void RunOnUiThread(Action action) => Host.RunOnUiThread(action);
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.App.Activity { }
}
