/*
 * Holds static values read elsewhere: the database path every Database method connects with, a
 * package name, and two update addresses. Static initializers run once, when the class is first
 * used, so ZIMLAWS_UPDATE_SERVER is read only at that moment.
 */
using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Environment = System.Environment;

namespace ZimbabweLawsApplication.DatabaseR
{
    public static class MyEnvironment
    {
        public static string connectionPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "synorixZimLaws.db3");

        public static string PackageName = "zw.co.zimlaws.Zimbabwe_Laws_App";

        // the update server: ZIMLAWS_UPDATE_SERVER (e.g. http://127.0.0.1:8089) when set
        public static string UpdateListUrl = (Environment.GetEnvironmentVariable("ZIMLAWS_UPDATE_SERVER") ?? "http://zw.meltetia.example") + "/myrightupdates/update";

        /// <summary>
        /// Uses the same base as UpdateListUrl but ends with a slash instead of a further path
        /// segment.
        /// </summary>
        public static string UpdateUrl = (Environment.GetEnvironmentVariable("ZIMLAWS_UPDATE_SERVER") ?? "https://updates.example") + "/myrightupdates/";
    }
}
