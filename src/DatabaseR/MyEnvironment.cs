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
    }
}
