// Stand-in for Android (Mono.Android): Android.OS and the other small namespaces the app imports.
using Android.Host;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
    }

    public enum BuildVersionCodes
    {
        JellyBean = 16
    }

    public static class Build
    {
        public static class VERSION
        {
            // the phone's API level
            public static BuildVersionCodes SdkInt => (BuildVersionCodes)Phone.Current.ApiLevel;
        }
    }
}

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>
        /// Does nothing in this stub; in Mono.Android it refreshes the app's generated resource id
        /// values.
        /// </summary>
        public static void UpdateIdValues()
        {
        }
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation
    {
        Portrait = 1
    }
}

namespace Android.Webkit
{
    public class WebViewClient : Java.Lang.Object
    {
    }
}

namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        private readonly string uriString;

        private Uri(string uriString)
        {
            this.uriString = uriString;
        }

        public static Uri Parse(string uriString) => new Uri(uriString);

        public override string ToString() => uriString;
    }
}
