/*
 * Shows the stored terms text and lets the user accept it before entering MainActivity. The
 * checkbox starts unchecked, and its CheckedChange handler switches the single button between a
 * start label and an exit label. The click handler reads the same Checked state: when ticked it
 * saves AgreedToTerms and opens MainActivity, otherwise it finishes the activity. SplashActivity
 * checks the saved flag to decide whether this screen is shown on later launches. FindViews sets
 * up the header either by hiding the link block or by wiring it to open external pages.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZimbabweLawsApplication.DatabaseR;
using ZimbabweLawsApplication.Helpers;
using ZimbabweLawsApplication.Model;
using static ZimbabweLawsApplication.Helpers.Helper;

namespace ZimbabweLawsApplication
{
    [Activity(Label = "Terms and Conditions", Theme = "@style/CustomActionTheme", ScreenOrientation = ScreenOrientation.Portrait,
        NoHistory = true)]
    public class TermsActivity : Activity
    {
        #region Global Variables

        /// <summary>
        /// Loaded in OnCreate before base.OnCreate. The same instance is changed and written back
        /// when the user accepts, so the other stored fields keep the values read here.
        /// </summary>
        UserSettings currentSettings;

        Button btnAnswer;
        CheckBox ckbxUnderstand;
        TextView lblTerms;
        /// <summary>
        /// Set in OnCreate before FindViews runs, and decides whether FindViews hides the header
        /// links or wires them.
        /// </summary>
        bool hideActionBarGinger = false;

        #endregion

        protected override void OnCreate(Bundle savedInstanceState)
        {
            currentSettings = Database.GetSettings(this);

            if (currentSettings.IsHigherThanJellyBean)
            {
                ActionBar.SetDisplayShowCustomEnabled(true);
                Helper.SetActionBarKitKat(this);
                hideActionBarGinger = true;
            }

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.TermsScreenMain);

            try
            {
                btnAnswer = FindViewById<Button>(Resource.Id.btnAnswer);
                ckbxUnderstand = FindViewById<CheckBox>(Resource.Id.ckbxUnderstand);

                // Forced unchecked, so pressing the button exits unless the user has ticked the
                // box.
                ckbxUnderstand.Checked = false;

                ckbxUnderstand.CheckedChange += delegate
                {
                    if (ckbxUnderstand.Checked)
                    {
                        btnAnswer.Text = "START APPLICATION";
                    }
                    else
                    {
                        btnAnswer.Text = "EXIT APPLICATION";
                    }
                };

                btnAnswer.Click += delegate
                {
                    // Accepting saves the flag before starting MainActivity. Because of NoHistory,
                    // this screen is not kept on the back stack.
                    if (ckbxUnderstand.Checked)
                    {
                        currentSettings.AgreedToTerms = true;
                        Database.UpdateSettings(this, currentSettings);
                        this.StartActivity(typeof(MainActivity));
                    }
                    else
                    {
                        Finish();
                    }
                };

                lblTerms = FindViewById<TextView>(Resource.Id.lblTerms);

                // The terms text comes from the stored settings rather than from a layout string.
                lblTerms.Text = currentSettings.CurrentTermsEng; //get from settings object

                FindViews();
            }
            catch (Exception)
            {
                // Any failure while finding views or wiring handlers ends in a non-cancelable
                // dialog that closes the activity. The settings read at the top of OnCreate sits
                // outside this try.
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

        private void FindViews()
        {
            LinearLayout settingsTwitter = FindViewById<LinearLayout>(Resource.Id.settingsTwitter);
            LinearLayout Title;

            // With the link block gone, the title row's WeightSum becomes 90. Otherwise each of
            // the three link areas opens its web page with an ActionView intent.
            if (hideActionBarGinger)
            {
                settingsTwitter.Visibility = ViewStates.Gone;

                Title = FindViewById<LinearLayout>(Resource.Id.Title);
                Title.WeightSum = 90;
            }
            else
            {
                RelativeLayout fbLayout = FindViewById<RelativeLayout>(Resource.Id.fbLayout);
                fbLayout.Click += delegate
                {
                    Android.Net.Uri facebook = Android.Net.Uri.Parse("https://www.facebook.com/ExampleOrgPage/");
                    Intent i = new Intent(Intent.ActionView, facebook);
                    StartActivity(i);
                };

                RelativeLayout twitterLayout = FindViewById<RelativeLayout>(Resource.Id.twitterLayout);
                twitterLayout.Click += delegate
                {
                    Android.Net.Uri twitter = Android.Net.Uri.Parse("https://twitter.com/ExampleOrg");
                    Intent i = new Intent(Intent.ActionView, twitter);
                    StartActivity(i);
                };

                RelativeLayout otherApps = FindViewById<RelativeLayout>(Resource.Id.otherApps);
                otherApps.Click += delegate
                {
                    Android.Net.Uri otherApp = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=org.example.otherapp");
                    Intent i = new Intent(Intent.ActionView, otherApp);
                    StartActivity(i);
                };
            }
        }
    }
}
