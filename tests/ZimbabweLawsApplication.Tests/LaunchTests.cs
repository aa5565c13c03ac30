/*
 * Tests the start of the app: the first-run setup behind the splash, the terms screen and its
 * checkbox, what a later start shows, and the social links at two API levels. Phone.Run returns
 * the screen output produced by the calls made inside it. Each new Android.Host.Phone here keeps
 * the database path PhoneTest set, so it acts as a later start of the same installed app.
 */
using System.Linq;
using System.Reflection;
using Xunit;

namespace ZimbabweLawsApplication.Tests
{
    public class LaunchTests : PhoneTest
    {
        [Fact]
        public void FirstLaunchSetsUpTheDatabaseShowsTermsAndAgreeingOpensTheMainMenu()
        {
            // back while the first-run setup is still loading: the splash asks to wait
            string screen = Phone.Run(() =>
            {
                Phone.StartApp(App);
                // Back is pressed right after the start, while the setup still runs; the toast
                // comes first and the terms follow once setup ends.
                Phone.Back();
            });
            Assert.Contains("Toast: Please wait until current process is completed", screen);
            Assert.Contains("== Terms and Conditions ==", screen);
            Assert.Contains("All use of this application is subject to the following Terms and Conditions", screen);

            // Each check toggles the box, and the button text follows it: checked gives START,
            // unchecked gives EXIT. The third check leaves it checked, so the tap agrees.
            Assert.Contains("btnAnswer \"START APPLICATION\"", Do("check ckbxUnderstand"));
            Assert.Contains("btnAnswer \"EXIT APPLICATION\"", Do("check ckbxUnderstand"));
            Do("check ckbxUnderstand");
            screen = Do("tap btnAnswer");
            Assert.Contains("== Main Menu ==", screen);
            // At the default API level 19 the menu has four buttons and no well-wishers button.
            Assert.Equal(new[] { "REPLAW", "SEARCH", "UPDATES", "ABOUT" }, new[] { "Main_btnRepLaw", "Main_btnSearch", "Main_btnUpdates", "Main_btnAbout" }.Select(id => Texts(screen, id).Single()));
            Assert.DoesNotContain("Main_btnWellWishers", screen);

            // splash and terms keep no history
            Assert.Contains("(app closed)", Do("back"));

            // the next start goes straight to the main menu
            screen = new Android.Host.Phone().Launch(App);
            Assert.Contains("== Main Menu ==", screen);
            Assert.DoesNotContain("Terms and Conditions", screen);

            // leaving and coming back to the splash while it waits: the main menu opens once
            Phone = new Android.Host.Phone();
            Phone.Run(() =>
            {
                Phone.StartApp(App);
                typeof(Android.App.Activity).GetMethod("Resume", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Phone.Top, null);
            });
            Assert.Contains("(app closed)", Do("back"));
        }

        [Fact]
        public void NotAgreeingClosesTheAppAndTheTermsComeBackNextTime()
        {
            Phone.Launch(App);
            // Without checking the box the button reads EXIT, so the tap closes the app. Nothing
            // is stored, and the terms show again on the next start.
            Assert.Contains("(app closed)", Do("tap btnAnswer"));

            Assert.Contains("== Terms and Conditions ==", new Android.Host.Phone().Launch(App));
        }

        [Fact]
        public void SocialLinksOpenInTheBrowserFromTheActionBarOrTheInlineBar()
        {
            OpenMainMenu();
            Assert.Contains("Browser: https://www.facebook.com/ExampleMovementPage/", Do("tap facebook"));
            Assert.Contains("Browser: https://twitter.com/ExampleMovementPage", Do("tap twitter"));
            Assert.Contains("Browser: https://play.google.com/store/apps/details?id=org.example.period_and_school_calender", Do("tap calanderButton"));

            // Level 10 is below 4.4 (level 19), and the phone gets a new database. The action bar
            // facebook button is gone, the inline bar buttons take its place with their own links,
            // and Updates is refused with a toast.
            NewPhone(apiLevel: 10);
            string screen = OpenMainMenu();
            Assert.DoesNotContain(" facebook", screen);
            Assert.Contains("Browser: https://www.facebook.com/MelteTia/", Do("tap ActionBarGinger_btnFacebook"));
            Assert.Contains("Browser: https://twitter.com/VelnoNor", Do("tap ActionBarGinger_btnTwitter"));
            Assert.Contains("Browser: https://play.google.com/store/apps/details?id=org.meltetia.period_and_school_calender", Do("tap ActionBarGinger_btnPsc"));
            Assert.Contains("Toast: Sorry, Option available for Android 4.4 (KitKat) and higher", Do("tap Main_btnUpdates"));
        }
    }
}
