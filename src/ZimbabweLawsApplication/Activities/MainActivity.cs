using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ZimbabweLawsApplication.DatabaseR;
using ZimbabweLawsApplication.Helpers;
using ZimbabweLawsApplication.Model;

namespace ZimbabweLawsApplication
{
	[Activity (Label = "Main Menu",Icon = "@drawable/icon", ScreenOrientation=ScreenOrientation.Portrait,Theme="@style/CustomActionTheme")]			
	public class MainActivity : Activity
	{
        TextView lblCopyright;

        Button btnAbout;
        Button btnRepLaw;
        Button btnUpdate;
        Button btnWellWishers;
        Button btnSearch;

        UserSettings currentSettings;

        /// <summary>
        /// Set in OnCreate before FindViewsEventHandlers reads it to decide which action bar to
        /// show.
        /// </summary>
        bool hideActionBarGinger;

        protected override void OnCreate (Bundle bundle)
		{
            // Read before base.OnCreate and outside the try, so a database failure here does not
            // produce the dialog.
            currentSettings = Database.GetSettings(this);
            if (currentSettings.IsHigherThanJellyBean)
            {
                ActionBar.SetDisplayShowCustomEnabled(true);
                Helper.SetActionBarKitKat(this);
                hideActionBarGinger = true;
            }
            

            base.OnCreate(bundle);
			SetContentView (Resource.Layout.MainView);

            try
            {
                FindViewsEventHandlers();
            }
            catch (Exception)
            {
                Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(this);
                dialog.SetMessage("Sorry. If error persists, please try re-downloading the mobile application");
                dialog.SetTitle("Error Occured");
                dialog.SetCancelable(false);
                // Close finishes the menu activity. SetCancelable(false) stops the back key from
                // dismissing the dialog any other way.
                dialog.SetNeutralButton("Close", (o, e) => Finish());
                dialog.Show();
            }
        }

        void FindViewsEventHandlers()
        {

            LinearLayout actionBarGinger = FindViewById<LinearLayout>(Resource.Id.ActionBarLinarLayoutGingerBread);
            if (hideActionBarGinger)
            {
                actionBarGinger.Visibility = Android.Views.ViewStates.Gone;
                LinearLayout lnlaAllContent = FindViewById<LinearLayout>(Resource.Id.ActionlnlaAllMainContent);
                // The weight sum of 90 is applied only once the fallback bar is gone, so the
                // children's weights are measured against that total.
                lnlaAllContent.WeightSum = 90f;
            }
            else
            {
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

            lblCopyright = FindViewById<TextView>(Resource.Id.Global_Copyright);
            lblCopyright.Text = currentSettings.Copyright;


            btnAbout = FindViewById<Button>(Resource.Id.Main_btnAbout);
            btnAbout.Click += (o, e) =>
            {
                StartActivity(typeof(AboutActivity));
            };

            btnRepLaw = FindViewById<Button>(Resource.Id.Main_btnRepLaw);
            btnRepLaw.Click += (o, e) =>
            {

                // "Offline" goes under the "Id" key that CatergoryActivity reads.
                Intent intent = new Intent(this, typeof(CatergoryActivity));
                intent.PutExtra("Id","Offline");
                StartActivity(intent);
            };

            btnUpdate = FindViewById<Button>(Resource.Id.Main_btnUpdates);
            btnUpdate.Click += (o, e) =>
            {
                // Reads the same settings flag that set hideActionBarGinger, so the updates screen
                // opens exactly when the system action bar is in use. Otherwise a long toast
                // explains that the option is unavailable.
                if (currentSettings.IsHigherThanJellyBean)
                {
                    Intent intent = new Intent(this, typeof(UpdatesListActivity));
                    intent.PutExtra("Id", "Online");
                    StartActivity(intent);
                }
                else
                    Toast.MakeText(this, "Sorry, Option available for Android 4.4 (KitKat) and higher", ToastLength.Long).Show();
            };

            btnWellWishers = FindViewById<Button>(Resource.Id.Main_btnWellWishers);
            // The well-wishers button stays in the layout but is hidden and gets no click handler.
            btnWellWishers.Visibility = Android.Views.ViewStates.Gone;

            btnSearch = FindViewById<Button>(Resource.Id.Main_btnSearch);
            btnSearch.Click += (o, e) =>
            {
                StartActivity(typeof(SearchActivity));
            };
        }
        
    }
}
