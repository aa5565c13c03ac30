// Stand-in for Android (Mono.Android): Android.Views.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Host;
using Android.Widget;

namespace Android.Views
{
    /// <summary>
    /// Views form a plain tree whose Find searches depth first; LayoutInflater builds that tree
    /// from the app's .axml files by reflection on this assembly.
    /// </summary>
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public enum WindowFeatures
    {
        NoTitle = 1
    }

    [Flags]
    public enum GravityFlags
    {
        CenterVertical = 16
    }

    public class View : Java.Lang.Object
    {
        public View(Context context)
        {
        }

        public int Id { get; set; }
        public ViewStates Visibility { get; set; }
        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public event EventHandler Click;

        public virtual bool PerformClick()
        {
            Click?.Invoke(this, EventArgs.Empty);
            return Click != null;
        }

        public T FindViewById<T>(int id) where T : View => (T)Find(id);

        internal virtual View Find(int id) => Id == id ? this : null;

        // as on Android, a drawable that isn't packaged can't be set
        public void SetBackgroundResource(int resid) => Phone.Current.DrawableFile(resid);

        /// <summary>
        /// Accepted and dropped, as are padding and the layout parameters' sizes and margins.
        /// </summary>
        public void SetBackgroundColor(Color color)
        {
        }

        public void SetPadding(int left, int top, int right, int bottom)
        {
        }
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public ViewGroup(Context context) : base(context)
        {
        }

        public int ChildCount => Children.Count;

        public void AddView(View child) => Children.Add(child);

        public void RemoveAllViews() => Children.Clear();

        internal override View Find(int id) => base.Find(id) ?? Children.Select(c => c.Find(id)).FirstOrDefault(v => v != null);

        public class LayoutParams : Java.Lang.Object
        {
            public const int MatchParent = -1;
            public const int WrapContent = -2;

            public LayoutParams(int width, int height)
            {
            }
        }

        public class MarginLayoutParams : LayoutParams
        {
            public MarginLayoutParams(int width, int height) : base(width, height)
            {
            }

            public void SetMargins(int left, int top, int right, int bottom)
            {
            }
        }
    }

    public class LayoutInflater : Java.Lang.Object
    {
        private static readonly XNamespace android = "http://schemas.android.com/apk/res/android";
        private readonly Context context;

        private LayoutInflater(Context context)
        {
            this.context = context;
        }

        public static LayoutInflater From(Context context) => new LayoutInflater(context);

        // reads Resources/layout/<Name>.axml of the app's package: an element is a widget, @+id/x is Resource.Id.x
        public View Inflate(int resource, ViewGroup root, bool attachToRoot)
        {
            var view = Build(XDocument.Load(Phone.Current.LayoutFile(resource)).Root);
            if (attachToRoot)
            {
                root.AddView(view);
            }
            return view;
        }

        private View Build(XElement element)
        {
            string name = element.Name.LocalName;
            var type = typeof(View).Assembly.GetType(name.Contains('.') ? name : "Android.Widget." + name) ?? typeof(View).Assembly.GetType("Android.Views." + name)
                ?? throw new InvalidOperationException("Binary XML file: error inflating class " + name);
            var view = (View)Activator.CreateInstance(type, context);
            string id = (string)element.Attribute(android + "id");
            if (id != null)
            {
                string idName = id.Substring(id.IndexOf('/') + 1);
                view.Id = Phone.Current.ResourceId("Id", idName) ?? throw new InvalidOperationException("No resource found for id " + idName);
            }
            // Only android:id and android:text are read; every other attribute, including
            // visibility and layout sizes, is dropped.
            if (view is TextView text && element.Attribute(android + "text") != null)
            {
                text.Text = (string)element.Attribute(android + "text");
            }
            foreach (var child in element.Elements())
            {
                ((ViewGroup)view).AddView(Build(child));
            }
            return view;
        }
    }
}
