using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.Host;
using Xunit;
using ZimbabweLawsApplication.DatabaseR;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZimbabweLawsApplication.Tests
{
    // Each test drives the real activities on the stand-in phone, with its own database file.
    public abstract class PhoneTest : IDisposable
    {
        protected static readonly Assembly App = typeof(Resource).Assembly;
        protected Phone Phone;

        protected PhoneTest() => NewPhone();

        protected void NewPhone(int apiLevel = 19)
        {
            // A new GUID per phone keeps each test's database apart. The path is a static field,
            // which is why parallel test runs are turned off for the assembly.
            MyEnvironment.connectionPath = Path.Combine(Path.GetTempPath(), "zimlaws-test-" + Guid.NewGuid() + ".db3");
            Phone = new Phone(apiLevel);
        }

        protected string Do(string command) => Phone.Command(command);

        protected string OpenMainMenu()
        {
            Phone.Launch(App);
            Do("check ckbxUnderstand");
            return Do("tap btnAnswer");
        }

        // the texts of the views with that id, in screen order
        protected static string[] Texts(string screen, string id) =>
            Regex.Matches(screen, $@" {id} ""([^""]*)""").Select(m => m.Groups[1].Value).ToArray();

        /// <summary>
        /// File.Delete does nothing when the file was never created, so a test that never touched
        /// the database still disposes cleanly.
        /// </summary>
        public void Dispose() => File.Delete(MyEnvironment.connectionPath);
    }
}
