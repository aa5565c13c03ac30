/*
 * Lists the laws of one category. The category name arrives in the "Ids" extra and the matching
 * laws are read from the database into repLaws. Tapping a row opens RepLawOfflineActivity for that
 * law's Id. Settings are loaded first so the fallback action bar is hidden or wired before the
 * list is built. Any failure while reading the extra or building the list shows a blocking error
 * dialog that closes the screen.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using ZimbabweLawsApplication.Adapter;
using ZimbabweLawsApplication.DatabaseR;
using ZimbabweLawsApplication.Helpers;
using ZimbabweLawsApplication.Model;

namespace ZimbabweLawsApplication
{
	[Activity (Label = "List of RepLaw", ScreenOrientation = ScreenOrientation.Portrait,Theme="@style/CustomActionTheme")]			
	public class ReplawsListActivity : Activity
	{
        /// <summary>
        /// The category Name sent by CatergoryActivity, passed unchanged to the database query.
        /// </summary>
        string intentInfo;
        ListView lstView;
        /// <summary>
        /// Backs both the adapter and the click handler, so a row's position indexes straight into
        /// it.
        /// </summary>
        List<RepLaw> repLaws;
        bool hideActionBarGinger;
        UserSettings currentSettings;
        protected override void OnCreate (Bundle savedInstanceState)
		{
            currentSettings = Database.GetSettings(this);
            if (currentSettings.IsHigherThanJellyBean)
            {
                ActionBar.SetDisplayShowCustomEnabled(true);
                Helper.SetActionBarKitKat(this);
                hideActionBarGinger = true;
            }

            base.OnCreate (savedInstanceState);
			SetContentView (Resource.Layout.ReplawsListView);

            try
            {
                // Read inside the try, so a failure here also ends in the error dialog. If the
                // extra is absent, GetStringExtra returns null and that null is what reaches the
                // query.
                intentInfo = Intent.GetStringExtra("Ids");
                FindViewsEventHandlers();
            }
            catch (Exception)
            {
                Android.App.AlertDialog.Builder dialog = new Android.App.AlertDialog.Builder(this);
                dialog.SetMessage("Sorry. If error persists, please try re-downloading the mobile application");
                dialog.SetTitle("Error Occured");
                dialog.SetCancelable(false);
                dialog.SetNeutralButton("Close", (o, e) => Finish());
                dialog.Show();
            }

		}

		void FindViewsEventHandlers ()
		{
            LinearLayout actionBarGinger = FindViewById<LinearLayout>(Resource.Id.ActionBarLinarLayoutGingerBread);
            // When the system action bar is used, this hides the fallback bar and resets the
            // content weight sum to 90. Otherwise each of the fallback bar's three buttons opens a
            // fixed web page through a view intent.
            if (hideActionBarGinger)
            {
                actionBarGinger.Visibility = Android.Views.ViewStates.Gone;
                LinearLayout lnlaAllContent = FindViewById<LinearLayout>(Resource.Id.ActionlnlaAllMainContent);
                lnlaAllContent.WeightSum = 90f;
            }
            else
            {
                RelativeLayout btnFacebook = FindViewById<RelativeLayout>(Resource.Id.ActionBarGinger_btnFacebook);
                btnFacebook.Click += (o, e) =>
                {
                    var uri = Android.Net.Uri.Parse("https://www.facebook.com/MelteTia/");
                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                    StartActivity(intent);
                };

                RelativeLayout btnTwitter = FindViewById<RelativeLayout>(Resource.Id.ActionBarGinger_btnTwitter);
                btnTwitter.Click += (o, e) =>
                {
                    var uri = Android.Net.Uri.Parse("https://twitter.com/VelnoNor");
                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                    StartActivity(intent);
                };

                RelativeLayout btnPsc = FindViewById<RelativeLayout>(Resource.Id.ActionBarGinger_btnPsc);
                btnPsc.Click += (o, e) =>
                {
                    var uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=org.meltetia.period_and_school_calender");
                    var intent = new Android.Content.Intent(Android.Content.Intent.ActionView, uri);
                    StartActivity(intent);
                };
            }

            lstView = FindViewById<ListView>(Resource.Id.ReplawsList_lstView);
            repLaws = Database.GetRepLawForCategory(this, intentInfo);
            RepLawsListAdapter listAdapter = new RepLawsListAdapter(this, repLaws);
            lstView.Adapter = listAdapter;
            lstView.ItemClick += LstView_ItemClick;
        }

        void LstView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Intent intent = new Intent(this, typeof(RepLawOfflineActivity));
            // The law's Id goes under "Id", which RepLawOfflineActivity reads as an int. For
            // example, tapping the first row sends repLaws[0].Id.
            intent.PutExtra("Id", repLaws[e.Position].Id);
            StartActivity(intent);
        }

	}
}
