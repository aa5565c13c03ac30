/*
 * Shows a search box and passes the typed term to SearchResultActivity, refusing terms shorter
 * than three characters with a toast. OnCreate reads the stored settings first. Their
 * IsHigherThanJellyBean flag decides whether the action bar is customised and, later in
 * FindViewsEventHandlers, whether the header's link block is hidden or wired to open external
 * pages. Any exception while finding views or attaching handlers ends in a non-cancelable dialog
 * whose button finishes the activity.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZimbabweLawsApplication.DatabaseR;
using ZimbabweLawsApplication.Helpers;
using ZimbabweLawsApplication.Model;
using ZimbabweLawsApplication.Model.NonEntity;

namespace ZimbabweLawsApplication
{
    [Activity(Label = "Search", Theme = "@style/CustomActionTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SearchActivity : Activity
    {
        #region Global Declarations

        EditText txtSearchBox;
        ImageView btnSearch;
        /// <summary>
        /// Set in OnCreate when the action bar is customised. FindViewsEventHandlers reads it to
        /// choose between hiding the header link block and wiring its click handlers, so OnCreate
        /// must set it before that call.
        /// </summary>
        bool hideActionBarGinger = false;

        UserSettings currentSettings;

        #endregion

        #region EventHandlers

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Settings are read before base.OnCreate so the action bar can be configured before
            // the content view is set.
            currentSettings = Database.GetSettings(this);

            if (currentSettings.IsHigherThanJellyBean)
            {
                ActionBar.SetDisplayShowCustomEnabled(true);
                Helper.SetActionBarKitKat(this);
                hideActionBarGinger = true;
            }

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SearchScreenMain);

            try
            {
                FindViewsEventHandlers();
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

        private void FindViewsEventHandlers()
        {
            LinearLayout settingsTwitter = FindViewById<LinearLayout>(Resource.Id.settingsTwitter);
            // With the link block gone, the title row's WeightSum is set to 90. Otherwise each
            // link area opens its web page through an ActionView intent.
            if (hideActionBarGinger)
            {
                settingsTwitter.Visibility = ViewStates.Gone;

                LinearLayout Title = FindViewById<LinearLayout>(Resource.Id.Title);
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

            txtSearchBox = FindViewById<EditText>(Resource.Id.txtSearchBox);
            btnSearch = FindViewById<ImageView>(Resource.Id.btnSearch);
            btnSearch.Click += delegate
            {
                // The length must be at least 3: "ab" shows the toast, while "abc" starts the
                // results screen. The text is not trimmed, so spaces count toward the length.
                if (txtSearchBox.Text.Length > 2)
                {
                    Intent TakeToActivity = new Intent(this, typeof(SearchResultActivity));
                    // The term travels under the extra key "Id", which SearchResultActivity reads
                    // back with GetStringExtra.
                    TakeToActivity.PutExtra("Id", txtSearchBox.Text);
                    StartActivity(TakeToActivity);
                }
                else
                {
                    Toast.MakeText(this, "Please enter a search term with 3 or more characters", ToastLength.Long).Show();
                }
            };
        }

        #endregion
    }
}
