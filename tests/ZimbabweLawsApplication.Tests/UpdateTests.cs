/*
 * Tests online updates in four ways: a local UpdateServer serving the list, with a tap installing
 * one listed update; the updates of updates.json applied directly through Helper.UpdateProccess; a
 * server that cannot be reached; and a list address whose reply cannot be read. PointAt changes
 * the static MyEnvironment addresses, which later tests keep, and the assembly setting runs the
 * tests one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZimbabweLawsApplication.DatabaseR;
using ZimbabweLawsApplication.Helpers;
using ZimbabweLawsApplication.Model.NonEntity;

namespace ZimbabweLawsApplication.Tests
{
    public class UpdateTests : PhoneTest
    {
        /// <summary>
        /// Binding to port 0 makes the system choose a free port. The probe then stops so the
        /// server or the unreachable address can use that port.
        /// </summary>
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private static void PointAt(int port)
        {
            MyEnvironment.UpdateListUrl = $"http://127.0.0.1:{port}/myrightupdates/update";
            MyEnvironment.UpdateUrl = $"http://127.0.0.1:{port}/myrightupdates/";
        }

        [Fact]
        public void EachListedUpdateInstallsItselfAndLeavesTheList()
        {
            int port = FreePort();
            var server = ZimbabweLaws.UpdateServer.UpdateServer.Start(port);
            try
            {
                PointAt(port);
                OpenMainMenu();
                string screen = Do("tap Main_btnUpdates");
                Assert.Equal("Online Updates", Texts(screen, "lblHeadingUpdate").Single());
                // Each of the four listed updates has an Open RepLaw button; the "#n" ids address
                // them.
                var buttons = Regex.Matches(screen, @"(#\d+) Button ""Open RepLaw""").Select(m => m.Groups[1].Value).ToArray();
                Assert.Equal(4, buttons.Length);

                // the second button installs the second update: a new law in a new category
                Assert.Contains("[Dialog] UPDATE INSTALLED: Your update has been successfully installed", Do("tap " + buttons[1]));
                Assert.Contains("== Main Menu ==", Do("ok"));
                Assert.Equal("Title 12 : Consumers", Texts(Do("tap Main_btnRepLaw"), "AltReplawListItem_NameTextView").Last());
                // Index 4 is the fifth category, the one the update added after the four first-run
                // ones.
                Assert.Equal(new[] { "Fair Dealing" }, Texts(Do("item Category_lstView 4"), "AltReplawListItem_NameTextView"));

                Do("back");
                Do("back");
                screen = Do("tap Main_btnUpdates");
                // Back on Updates, the installed update is gone, leaving three.
                Assert.Equal(3, Regex.Matches(screen, @"Button ""Open RepLaw""").Count);
                Assert.DoesNotContain("Title 12 : Consumers", screen);
            }
            finally
            {
                server.Stop();
            }
        }

        [Fact]
        public void TheFourUpdateTypesAddAddWithCategoryEditAndDelete()
        {
            OpenMainMenu();
            var activity = Phone.Top;
            // Each element of updates.json, copied next to the test binary, is wrapped as
            // {"update": element} to fill a JsonRepLawUpdateModel. The elements are applied in
            // file order on the top activity, with no server.
            foreach (var update in JArray.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "updates.json"))))
            {
                var model = new JsonRepLawUpdateModel();
                JsonConvert.PopulateObject(new JObject { ["update"] = update }.ToString(), model);
                Helper.UpdateProccess(activity, model);
            }

            var laws = Database.GetAllRepLaws(activity);
            Assert.Equal("Title 10 : Labour and Employment", laws.Single(l => l.Title == "Safety at Work").Category);
            Assert.Equal("Title 12 : Consumers", laws.Single(l => l.Title == "Fair Dealing").Category);
            Assert.Equal("Title 12 : Consumers", Database.GetAllCatergories(activity).Last().Name);
            // Law 6 is the edit case; its title and raw content are both replaced.
            var edited = Database.GetRepLawById(activity, 6);
            Assert.Equal("Leave, Rest and Holidays", edited.Title);
            Assert.Contains("== Public Holidays ==", edited.ReplawRawContent);
            Assert.DoesNotContain(laws, l => l.Title == "Freedom of Expression");
            // All four updates are recorded as installed, numbers 1 to 4, and none raises a
            // dialog.
            Assert.Equal(new[] { 1, 2, 3, 4 }, Database.GetInstalledUpdates(activity).Select(u => u.UpdateNumber));
            Assert.DoesNotContain("[Dialog]", Phone.Screen());
        }

        [Fact]
        public void AnUnreachableServerGivesTheErrorAndNoUpdates()
        {
            PointAt(FreePort());
            OpenMainMenu();
            string screen = Do("tap Main_btnUpdates");
            // A failed download shows the data-plan error dialog over a list that shows its empty
            // message; dismissing the dialog returns to the main menu.
            Assert.Contains("[Dialog] ERROR OCCURED: An error occured whilst trying to download a list of available updates, please ensure you have a working data plan.", screen);
            Assert.Contains("\"No Updates have been made available at the moment\"", screen);
            Assert.Contains("== Main Menu ==", Do("ok"));
        }

        [Fact]
        public void AListThatCannotBeReadGivesTheErrorDialog()
        {
            int port = FreePort();
            var server = ZimbabweLaws.UpdateServer.UpdateServer.Start(port);
            try
            {
                PointAt(port);
                // The list address is moved to another path of the same server. The app cannot
                // read that reply as a list, so the generic error dialog shows, not the data-plan
                // one.
                MyEnvironment.UpdateListUrl = MyEnvironment.UpdateUrl + "1";
                OpenMainMenu();
                Assert.Contains("[Dialog] Error Occured: Sorry. If error persists, please try re-downloading the mobile application", Do("tap Main_btnUpdates"));
                Assert.Contains("== Main Menu ==", Do("ok"));
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
