// Stand-in for Android (Mono.Android): Android.Content and Android.Content.Res.
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content.Res;
using Android.Graphics.Drawables;
using Android.Host;

namespace Android.Content
{
    /// <summary>
    /// Context, Intent and Resources look assets, layouts and resource ids up in the app's output
    /// folder through Phone.Current.
    /// </summary>
    public class Context : Java.Lang.Object
    {
        public AssetManager Assets { get; } = new AssetManager();

        public Resources Resources { get; } = new Resources();

        public virtual void StartActivity(Type type) => StartActivity(new Intent(this, type));

        public virtual void StartActivity(Intent intent) => Phone.Current.StartActivity(intent);
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";

        private readonly Dictionary<string, object> extras = new Dictionary<string, object>();

        public Intent(string action, Android.Net.Uri uri)
        {
            Action = action;
            Data = uri;
        }

        /// <summary>
        /// packageContext is ignored.
        /// </summary>
        public Intent(Context packageContext, Type type)
        {
            Component = type;
        }

        public string Action { get; }
        public Android.Net.Uri Data { get; }
        internal Type Component { get; }

        public Intent PutExtra(string name, string value) => Put(name, value);
        public Intent PutExtra(string name, int value) => Put(name, value);
        public Intent PutExtra(string name, string[] value) => Put(name, value);

        public string GetStringExtra(string name) => extras.TryGetValue(name, out var value) ? value as string : null;

        public int GetIntExtra(string name, int defaultValue) => extras.TryGetValue(name, out var value) && value is int i ? i : defaultValue;

        private Intent Put(string name, object value)
        {
            extras[name] = value;
            return this;
        }
    }

    public class DialogClickEventArgs : EventArgs
    {
    }
}

namespace Android.Content.Res
{
    public class AssetManager : Java.Lang.Object
    {
        // the APK's assets: Assets/<name> in the app's output
        public Stream Open(string fileName) => File.OpenRead(Path.Combine(Phone.Current.AppDirectory, "Assets", fileName));
    }

    public class Resources : Java.Lang.Object
    {
        /// <summary>
        /// defPackage is ignored; defType picks the nested class of the app's Resource type.
        /// </summary>
        public int GetIdentifier(string name, string defType, string defPackage) =>
            Phone.Current.ResourceId(char.ToUpper(defType[0]) + defType.Substring(1), name) ?? 0;

        public Drawable GetDrawable(int id)
        {
            Phone.Current.DrawableFile(id);
            return new Drawable();
        }

        public class NotFoundException : Exception
        {
            public NotFoundException(string message) : base(message)
            {
            }
        }
    }
}
