/*
 * Shows the online law updates that are not yet installed on the device. OnCreate picks the action
 * bar style from stored settings and then awaits FindViews. FindViews binds the views and fetches
 * the update-list JSON on a background task. It turns that JSON into SearchResult items, minus
 * those already recorded as installed, and adds their views to the main layout, or adds a
 * no-updates message instead. The fields jsonStringUpdateListData, installedUpdates and
 * updateListAsSearchResult carry data between these steps, so each must be set before the task
 * that reads it starts. Any exception escaping FindViews ends in an error dialog that closes the
 * screen.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using System.Collections.Generic;
using Newtonsoft.Json;
using ZimbabweLawsApplication.Model;
using System.Threading.Tasks;
using ZimbabweLawsApplication.Helpers;
using ZimbabweLawsApplication.DatabaseR;
using ZimbabweLawsApplication.Model.NonEntity;
using Java.Lang;
using Android.Content.PM;
using Android.Views;
using Android.Webkit;
using Android.Net;
using Android.Graphics;
using System;
using System.Linq;
using Android.Text;
namespace ZimbabweLawsApplication
{
    [Activity(Label = "Updates", Theme = "@style/CustomActionTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class UpdatesListActivity : Activity
    {
        private ScrollView scrRoot;
        private LinearLayout lnlaRoot;
        private TextView lblHeading;
        private Button btnNext;
        private Button btnPrevious;
        private List<InstalledUpdates> installedUpdates;
        List<SearchResult> updateListAsSearchResult;
        private ProgressBar progressBar;
        private string jsonStringUpdateListData;
        /// <summary>
        /// True only when settings report a version above Jelly Bean; FindViews then hides the
        /// layout's own action bar row instead of wiring its buttons.
        /// </summary>
        private bool hideActionBarGinger;
        private UserSettings currentSettings;

        protected override async void OnCreate(Bundle savedInstanceState)
        {
            // Settings are read before base.OnCreate because the action bar branch below depends
            // on IsHigherThanJellyBean.
            currentSettings = Database.GetSettings(this);

            if (currentSettings.IsHigherThanJellyBean)
            {
                ActionBar.SetDisplayShowCustomEnabled(true);
                Helper.SetActionBarKitKat(this);
                hideActionBarGinger = true;
            }

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.UpdatesList);

            try
            {
                // Awaiting here routes exceptions from FindViews, and from the tasks it awaits,
                // into the catch below. Continuations resume on the UI thread, so views can be
                // touched after each await.
                await FindViews();
            }
            catch
            {
                var myAlert = new AlertDialog.Builder(this);
                myAlert.SetMessage("Sorry. If error persists, please try re-downloading the mobile application");
                myAlert.SetTitle("Error Occured");
                // Not cancelable, so the only way out is Close, which finishes the activity rather
                // than leaving a half-built screen.
                myAlert.SetCancelable(false);
                myAlert.SetNeutralButton("Close", (o, e) =>
                {
                    this.Finish();
                });
                myAlert.Show();
            }
        }

        private string GetdataString()
        {
            // Blocking network call; callers wrap it in a started Task so it runs off the UI
            // thread. A null or empty result is treated as no updates.
            return Helper.GetJsonWeb(this, MyEnvironment.UpdateListUrl);

        }



        /// <summary>
        /// Repeats the fetch, parse and display steps of FindViews without binding any views, so
        /// lnlaRoot, lblHeading and progressBar must already be set before it runs.
        /// </summary>
        private async void DownloadStringData()
        {
            updateListAsSearchResult = new List<SearchResult>();
            installedUpdates = Database.GetInstalledUpdates(this);
            jsonStringUpdateListData = "";
            var data = new Task<string>(GetdataString);
            data.Start();
            jsonStringUpdateListData = await data;

            if (jsonStringUpdateListData != null && jsonStringUpdateListData.Length > 0)
            {
                updateListAsSearchResult = new List<SearchResult>();
                var list = new Task<List<SearchResult>>(SortData);
                list.Start();
                updateListAsSearchResult = await list;

                if (updateListAsSearchResult.Count > 0)
                {
                    var viewsFromLinLayout = new Task<LinearLayout>(SetLinLayout);
                    viewsFromLinLayout.Start();
                    // Kick off background work using await
                    LinearLayout linearLayout = await viewsFromLinLayout;
                    lnlaRoot.AddView(linearLayout);

                } else
                {
                    lnlaRoot.AddView(ViewsHelper.GetTextView(this, "No Updates have been made available at the moment", Color.White, Helper.LayoutParamsHelp.MatchParent, Helper.LayoutParamsHelp.WrapContent, false, new List<int> { 10, 10, 10, 10 }, false));
                }
                lblHeading.Text = "Online Updates";
                progressBar.Visibility = ViewStates.Gone;

            } else
            {

                lnlaRoot.AddView(ViewsHelper.GetTextView(this, "No Updates have been made available at the moment", Color.White, Helper.LayoutParamsHelp.MatchParent, Helper.LayoutParamsHelp.WrapContent, false, new List<int> { 10, 10, 10, 10 }, false));

            }

        }

        /// <summary>
        /// Wraps one view per item of updateListAsSearchResult in a new LinearLayout, in list
        /// order; an empty list gives an empty layout.
        /// </summary>
        private LinearLayout SetLinLayout()
        {

            LinearLayout currentLinLayout = new LinearLayout(this);

            foreach (var searchResult in updateListAsSearchResult)
            {
                currentLinLayout.AddView(ViewsHelper.GetViewsForSearchResult(this, searchResult, true));
            }

            return currentLinLayout;
        }


        /// <summary>
        /// Parses jsonStringUpdateListData into a JsonUpdateList and maps each entry to a
        /// SearchResult: number to RepLawId, date to ReplawTitle, notice to SnippetExtract. It then
        /// drops entries already installed. Example: feed numbers 4, 5 and 6 with installed update
        /// 5 yield 4 and 6.
        /// </summary>
        private List<SearchResult> SortData()
        {

            var searchResults = new List<SearchResult>();
            var jsonUpdateList = new JsonUpdateList();
            JsonConvert.PopulateObject(jsonStringUpdateListData, jsonUpdateList);

            // A payload with no updateList array leaves it null, and Count() throws; inside
            // FindViews that exception reaches the error dialog in OnCreate.
            if (jsonUpdateList.updateList.Count() > 0)
            {
                foreach (var item in jsonUpdateList.updateList)
                {
                    searchResults.Add(new SearchResult { RepLawId = item.updateNumber, ReplawTitle = item.updateDate, SnippetExtract = item.updateNotice });
                }



                if (installedUpdates.Count > 0)
                {
                    foreach (var installedUpdate in installedUpdates)
                    {
                        // Removes only the first entry with a matching number for each installed
                        // row. When none matches, FirstOrDefault gives null and Remove(null)
                        // changes nothing.
                        searchResults.Remove(searchResults.FirstOrDefault(u => u.RepLawId == installedUpdate.UpdateNumber));
                    }
                }
            }

            return searchResults;
        }

        private async Task FindViews()
        {
            var actionBarLayout = FindViewById<LinearLayout>(Resource.Id.ActionBar);


            // When true, the in-layout action bar row is hidden and the sibling layout's WeightSum
            // is set to 90. Otherwise the row's three buttons each open an external page through
            // an ActionView intent.
            if (hideActionBarGinger)
            {
                actionBarLayout.Visibility = ViewStates.Gone;
                var lnlaRootGinger = FindViewById<LinearLayout>(Resource.Id.updateListGingerSoda);

                lnlaRootGinger.WeightSum = 90;
            } else
            {
                var facebookPage = FindViewById<RelativeLayout>(Resource.Id.btnFaceBookRepLaw);
                var twitterPage = FindViewById<RelativeLayout>(Resource.Id.btnTwitterRepLaw);
                var btnDownloadRepLaw = FindViewById<RelativeLayout>(Resource.Id.btnDownloadRepLaw);
                facebookPage.Click += (o, e) =>
                {
                    var uri = Android.Net.Uri.Parse("https://www.facebook.com/MelteTia/");
                    var intent = new Intent(Intent.ActionView, uri);
                    StartActivity(intent);
                };

                twitterPage.Click += (o, e) =>
                {
                    var uri = Android.Net.Uri.Parse("https://twitter.com/MelteTia");
                    var intent = new Intent(Intent.ActionView, uri);
                    StartActivity(intent);
                };

                btnDownloadRepLaw.Click += (o, e) =>
                {
                    var uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=org.meltetia.period_and_school_calender");
                    var intent = new Intent(Intent.ActionView, uri);
                    StartActivity(intent);
                };
            }

            progressBar = FindViewById<ProgressBar>(Resource.Id.progressPdfList);
            // The progress bar and the connecting text show while loading; both are reset once a
            // response arrives.
            progressBar.Visibility = ViewStates.Visible;
            scrRoot = FindViewById<ScrollView>(Resource.Id.scrlaMain);
            lnlaRoot = FindViewById<LinearLayout>(Resource.Id.lnlaMain);
            lblHeading = FindViewById<TextView>(Resource.Id.lblHeadingUpdate);
            lblHeading.Text = "Connecting to the Internet, Please wait";
            btnNext = FindViewById<Button>(Resource.Id.btnNextRepLaw);
            // Paging buttons stay hidden; the whole list goes into one scrollable layout.
            btnNext.Visibility = ViewStates.Gone;
            btnPrevious = FindViewById<Button>(Resource.Id.btnPreviousRepLaw);
            btnPrevious.Visibility = ViewStates.Gone;
            updateListAsSearchResult = new List<SearchResult>();
            // Installed updates must be loaded before SortData runs, since it filters against this
            // list.
            installedUpdates = Database.GetInstalledUpdates(this);
            jsonStringUpdateListData = "";
            var data = new Task<string>(GetdataString);
            data.Start();
            // GetdataString runs on a thread-pool task; await returns to the UI thread with its
            // result.
            jsonStringUpdateListData = await data;

            if (jsonStringUpdateListData != null && jsonStringUpdateListData.Length > 0)
            {
                updateListAsSearchResult = new List<SearchResult>();
                var list = new Task<List<SearchResult>>(SortData);
                list.Start();
                // SortData reads the two fields assigned above, so they are set before this task
                // starts.
                updateListAsSearchResult = await list;

                // Zero items can mean an empty feed or that every listed update is already
                // installed; both cases show the same message.
                if (updateListAsSearchResult.Count > 0)
                {
                    var viewsFromLinLayout = new Task<LinearLayout>(SetLinLayout);
                    viewsFromLinLayout.Start();
                    // Kick off background work using await
                    LinearLayout linearLayout = await viewsFromLinLayout;
                    lnlaRoot.AddView(linearLayout);

                } else
                {
                    lnlaRoot.AddView(ViewsHelper.GetTextView(this, "No Updates have been made available at the moment", Color.White, Helper.LayoutParamsHelp.MatchParent, Helper.LayoutParamsHelp.WrapContent, false, new List<int> { 10, 10, 10, 10 }, false));
                }
                lblHeading.Text = "Online Updates";
                progressBar.Visibility = ViewStates.Gone;
            }
            else
            {
                // A null or empty response shows the no-updates message and ends the loading
                // state.
                lnlaRoot.AddView(ViewsHelper.GetTextView(this, "No Updates have been made available at the moment", Color.White, Helper.LayoutParamsHelp.MatchParent, Helper.LayoutParamsHelp.WrapContent, false, new List<int> { 10, 10, 10, 10 }, false));
                lblHeading.Text = "Online Updates";
                progressBar.Visibility = ViewStates.Gone;
            }





        }
    }


}
