/*
 * Lists the law categories read from the database. When one is tapped, it opens the list of laws
 * for that category by passing the category's name. As in the other screens, settings are loaded
 * first so the action bar choice is made before the views are wired. Here view setup runs without
 * a try block, so any exception leaves OnCreate.
 */
using System;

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
	[Activity (Label = "Select Category", ScreenOrientation = ScreenOrientation.Portrait,Theme="@style/CustomActionTheme")]			
	public class CatergoryActivity : Activity
	{
        /// <summary>
        /// Holds the "Id" extra, which the main menu sets to "Offline". It is read only after the
        /// views are built.
        /// </summary>
        string offOn;
        bool hideActionBarGinger;
        UserSettings currentSettings;
        ListView lstView;
        /// <summary>
        /// Kept so item clicks can map a list position back to its category. The adapter is built
        /// from this same list, so the positions line up.
        /// </summary>
        System.Collections.Generic.List<RepLawCategories> catergories;

        protected override void OnCreate (Bundle savedInstanceState)
		{
            currentSettings = Database.GetSettings(this);
            if (currentSettings.IsHigherThanJellyBean)
            {
                ActionBar.SetDisplayShowCustomEnabled(true);
                Helper.SetActionBarKitKat(this);
                hideActionBarGinger = true;
            }
            
            base.OnCreate(savedInstanceState);
            SetContentView (Resource.Layout.CatergoryView);

		    NewFindViews ();

            offOn = Intent.GetStringExtra("Id");
		}

		void NewFindViews ()
		{

            LinearLayout actionBarGinger = FindViewById<LinearLayout>(Resource.Id.ActionBarLinarLayoutGingerBread);
            // Same fallback bar handling as the other screens: either hide the bar and reset the
            // content weight sum to 90, or wire its three link buttons.
            if (hideActionBarGinger)
            {
                actionBarGinger.Visibility = Android.Views.ViewStates.Gone;
                LinearLayout lnlaAllContent = FindViewById<LinearLayout>(Resource.Id.ActionlnlaAllMainContent);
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

            lstView = FindViewById<ListView>(Resource.Id.Category_lstView);
            
            catergories = Database.GetAllCatergories(this);
            lstView.Adapter = new CatergoriesAdapter(this, catergories);
            lstView.ItemClick += LstView_ItemClick;
        }

        void LstView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            Intent intent = new Intent(this, typeof(ReplawsListActivity));
            // The category Name is sent, not a numeric id. ReplawsListActivity reads it from the
            // "Ids" extra and queries laws by it; for example, position 2 opens the laws of the
            // third category.
            var catId = catergories[e.Position].Name;
            intent.PutExtra("Ids", catId);
            StartActivity(intent);
		}

	}
}
