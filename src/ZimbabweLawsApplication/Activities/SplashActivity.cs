/*
 * Launch screen that prepares the database once and records whether the device runs Jelly Bean or
 * later. It then routes to MainActivity or TermsActivity, depending on whether the terms were
 * accepted. OnCreate only finds and hides the progress bar and the initial-load label, and the
 * work starts on the first OnResume. StartApp runs on a background task and returns null when
 * database setup fails, which ends in an error dialog. Otherwise UpdateInitialText runs, or a
 * three-second pause passes, before navigation.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZimbabweLawsApplication.DatabaseR;
using System.Threading.Tasks;
using ZimbabweLawsApplication.Model;
using ZimbabweLawsApplication.Helpers;

namespace ZimbabweLawsApplication
{
    [Activity(Label = "Zimbabwe Laws App", NoHistory = true, Theme = "@style/CustomActionTheme", MainLauncher = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class SplashActivity : Activity
    {
        #region Global Varibales

        /// <summary>
        /// Cleared at the start of the first OnResume. Later resumes, including one while setup is
        /// still being awaited, therefore never repeat setup or start a second navigation.
        /// </summary>
        bool hasNotBeenRun = true;

        ProgressBar progressBar;

        TextView lblInitialLoadText;

        #endregion

        #region Event Handlers

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The title feature is requested before base.OnCreate and SetContentView, because
            // window features must be requested before content is added.
            RequestWindowFeature(WindowFeatures.NoTitle);
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SplashScreenMain);

            try
            {
                progressBar = FindViewById<ProgressBar>(Resource.Id.progressBar);
                progressBar.Visibility = ViewStates.Invisible;

                lblInitialLoadText = FindViewById<TextView>(Resource.Id.initialText);
                lblInitialLoadText.Visibility = ViewStates.Invisible;
            }
            catch (Exception)
            {
                AlertDialog.Builder errorMsg = new AlertDialog.Builder(this);
                errorMsg.SetMessage("Sorry. If error persists, please try re-downloading the mobile application");
                errorMsg.SetTitle("Error Occured");
                errorMsg.SetCancelable(false);
                errorMsg.SetNeutralButton("Close", delegate
                {
                    Finish();
                });

                errorMsg.Show();
            }
        }
        protected override async void OnResume()
        {
            base.OnResume();

            if (hasNotBeenRun)
            {
                hasNotBeenRun = false;
                // When SetInitialText returns true, the progress bar and label are shown for the
                // whole setup. The same flag later picks UpdateInitialText over the fixed pause.
                bool setText = Database.SetInitialText(this);
                if (setText)
                {
                    progressBar.Visibility = ViewStates.Visible;
                    lblInitialLoadText.Visibility = ViewStates.Visible;
                }

                Task<UserSettings> startApp = new Task<UserSettings>(() =>
                {
                    return StartApp();
                });

                startApp.Start();

                UserSettings currentSettings = await startApp;

                // Null means SetupDatabase failed. The dialog ends the activity and no navigation
                // happens.
                if (currentSettings == null)
                {
                    string msg = "Please restart the application. If the problem persists, try un-installing the application then re-downloading and reinstalling";
                    Helper.DialogWithEndActivity(this, msg, "ERROR OCCURED", "Close");
                    return;
                }

                if (setText)
                {
                    progressBar.Visibility = ViewStates.Invisible;
                    lblInitialLoadText.Visibility = ViewStates.Invisible;
                }

                Task delay = new Task(() =>
                {
                    if (setText)
                    {
                        Database.UpdateInitialText(this);
                    }
                    else
                    {
                        // Without initial-text work, the splash is simply held for 3000 ms.
                        System.Threading.Thread.Sleep(3000);
                    }
                });

                delay.Start();

                await delay;

                // NoHistory on this activity removes it from the back stack once the next screen
                // starts.
                if (currentSettings.AgreedToTerms)
                {
                    this.StartActivity(typeof(MainActivity));
                }
                else
                {
                    this.StartActivity(typeof(TermsActivity));
                }
            }
        }

        private UserSettings StartApp()
        {
            // Settings are read and updated only after a successful setup. This refreshes
            // IsHigherThanJellyBean on every launch so the other activities can read it.
            var setup = Database.SetupDatabase(this);
            if (setup)
            {
                UserSettings currentSettings = Database.GetSettings(this);

                // API level 16 or above sets the flag, and older versions clear it.
                if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.JellyBean)
                {
                    currentSettings.IsHigherThanJellyBean = true;
                }
                else
                {
                    currentSettings.IsHigherThanJellyBean = false;
                }

                Database.UpdateSettings(this, currentSettings);
                return currentSettings;
            }
            else { return null; }
        }

        public override void OnBackPressed()
        {
            // Back is blocked only while the progress bar shows, which happens during setup when
            // SetInitialText returned true. During the plain three-second pause, back works
            // normally.
            if (progressBar.Visibility == ViewStates.Visible)
            {
                Toast.MakeText(this, "Please wait until current process is completed", ToastLength.Long).Show();
            }
            else
            {
                base.OnBackPressed();
            }
        }
        #endregion
    }
}
