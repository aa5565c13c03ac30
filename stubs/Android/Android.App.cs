// Stand-in for Android (Mono.Android): Android.App.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Host;
using Android.OS;
using Android.Views;

namespace Android.App
{
    /// <summary>
    /// Activities, their action bar and dialogs report to Phone.Current, which keeps the stack,
    /// screens and shown dialog.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool MainLauncher { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
    }

    public class Activity : Context
    {
        public Activity()
        {
            ActionBar = new ActionBar(this);
        }

        public ActionBar ActionBar { get; }

        public Intent Intent { get; set; }

        internal View ContentView { get; private set; }

        /// <summary>
        /// Empty, so a subclass that skips base.OnCreate still runs, where Android throws
        /// SuperNotCalledException.
        /// </summary>
        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        protected virtual void OnResume()
        {
        }

        public virtual void OnBackPressed() => Finish();

        public virtual void Finish() => Phone.Current.Finish(this);

        /// <summary>
        /// Accepts any feature at any time and keeps the action bar, whereas on Android NoTitle
        /// leaves ActionBar null.
        /// </summary>
        public bool RequestWindowFeature(WindowFeatures featureId) => true;

        public void SetContentView(int layoutResID) => ContentView = LayoutInflater.From(this).Inflate(layoutResID, null, false);

        public T FindViewById<T>(int id) where T : View => (T)(ActionBar.CustomView?.Find(id) ?? ContentView?.Find(id));

        internal void Create() => OnCreate(null);

        internal void Resume() => OnResume();
    }

    public class ActionBar : Java.Lang.Object
    {
        private readonly Activity activity;

        internal ActionBar(Activity activity)
        {
            this.activity = activity;
        }

        internal View CustomView { get; private set; }
        internal bool ShowCustom { get; private set; }

        public void SetDisplayShowCustomEnabled(bool showCustom) => ShowCustom = showCustom;

        public void SetDisplayShowTitleEnabled(bool showTitle)
        {
        }

        // the custom view is inflated into the window, so the activity finds its views
        public void SetCustomView(int resId) => CustomView = LayoutInflater.From(activity).Inflate(resId, null, false);
    }

    public class AlertDialog : Java.Lang.Object
    {
        internal string Title, Message, NeutralText;
        internal EventHandler<DialogClickEventArgs> Neutral;

        public class Builder : Java.Lang.Object
        {
            private readonly AlertDialog dialog = new AlertDialog();

            public Builder(Context context)
            {
            }

            public Builder SetMessage(string message)
            {
                dialog.Message = message;
                return this;
            }

            public Builder SetTitle(string title)
            {
                dialog.Title = title;
                return this;
            }

            public Builder SetCancelable(bool cancelable) => this;

            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler)
            {
                dialog.NeutralText = text;
                dialog.Neutral = handler;
                return this;
            }

            public AlertDialog Show()
            {
                Phone.Current.Dialog = dialog;
                return dialog;
            }
        }
    }
}
