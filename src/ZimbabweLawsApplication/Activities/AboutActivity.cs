using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Widget;
using System;


using ZimbabweLawsApplication.DatabaseR;
using ZimbabweLawsApplication.Helpers;
using ZimbabweLawsApplication.Model;

namespace ZimbabweLawsApplication
{
	[Activity (Label = "About Us", ScreenOrientation=ScreenOrientation.Portrait,Theme="@style/CustomActionTheme")]			
	public class AboutActivity : Activity
	{
        TextView lblAbout;
        TextView lblTerms;
        TextView lblCopyright;

        UserSettings currentSettings;
        /// <summary>
        /// True only when the settings flag for newer platforms is set. In that case the system
        /// action bar is used and the fallback bar is hidden; otherwise the fallback bar's link
        /// buttons are wired.
        /// </summary>
        bool hideActionBarGinger;
        protected override void OnCreate (Bundle savedInstanceState)
		{
            // Settings are read before base.OnCreate so the action bar choice is made before the
            // content is set up. This call is outside the try, so a failure here does not reach
            // the dialog below.
            currentSettings = Database.GetSettings(this);
            if (currentSettings.IsHigherThanJellyBean)
            {
                ActionBar.SetDisplayShowCustomEnabled(true);
                Helper.SetActionBarKitKat(this);
                hideActionBarGinger = true;
            }


            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.AboutView);
            // Only the view lookup is wrapped, so a missing view or setting raises the dialog
            // instead of ending the process.
            try
            {
                FindviewsEventhandlers();
            }
            catch (Exception)
            {
                Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(this);
                dialog.SetMessage("Sorry. If error persists, please try re-downloading the mobile application");
                dialog.SetTitle("Error Occurred");
                // Back cannot dismiss the dialog, so the user must press Close, which finishes the
                // activity.
                dialog.SetCancelable(false);
                dialog.SetNeutralButton("Close", (o, e) => Finish());
                dialog.Show();
            }
        }

        private void FindviewsEventhandlers()
        {
            LinearLayout actionBarGinger = FindViewById<LinearLayout>(Resource.Id.ActionBarLinarLayoutGingerBread);
            // Once the fallback bar is gone, the content container's weight sum becomes 90, and
            // its children's layout weights are measured against that total.
            if (hideActionBarGinger)
            {
                actionBarGinger.Visibility = Android.Views.ViewStates.Gone;
                LinearLayout lnlaAllContent = FindViewById<LinearLayout>(Resource.Id.ActionlnlaAllMainContent);
                lnlaAllContent.WeightSum=90f;
            }
            else
            {
                // Each fallback button opens its fixed web address through a view intent, handled
                // by whichever app accepts it.
                RelativeLayout btnFacebook = FindViewById<RelativeLayout>(Resource.Id.ActionBarGinger_btnFacebook);
                btnFacebook.Click += (o, e) => {
                    var uri = Android.Net.Uri.Parse("https://www.facebook.com/MelteTia/");
                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                    StartActivity(intent);
                };

                RelativeLayout btnTwitter = FindViewById<RelativeLayout>(Resource.Id.ActionBarGinger_btnTwitter);
                btnTwitter.Click += (o, e) => {
                    var uri = Android.Net.Uri.Parse("https://twitter.com/VelnoNor");
                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                    StartActivity(intent);
                };

                RelativeLayout btnPsc = FindViewById<RelativeLayout>(Resource.Id.ActionBarGinger_btnPsc);
                btnPsc.Click += (o, e) => {
                    var uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=org.meltetia.period_and_school_calender");
                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                    StartActivity(intent);
                };
            }
            lblAbout = FindViewById<TextView>(Resource.Id.About_lblAboutText);
            lblAbout.Text = currentSettings.About;

            lblCopyright = FindViewById<TextView>(Resource.Id.Global_Copyright);
            lblCopyright.Text = currentSettings.Copyright;

            lblTerms = FindViewById<TextView>(Resource.Id.About_lblTermsAndConditions);
            lblTerms.Click += (o, e) =>
            {
            };
            // Gone takes the terms label out of the layout entirely, including the space it would
            // have taken.
            lblTerms.Visibility = Android.Views.ViewStates.Gone;
        }

    }
}
