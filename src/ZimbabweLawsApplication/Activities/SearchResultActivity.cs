/*
 * Runs the search term received from SearchActivity against every stored law and pages the matches
 * ten at a time. OnCreate reads the settings and the term, then FindViewsEventhandlers wires the
 * header, the paging buttons and the result container before starting SearchRepLaws. SearchRepLaws
 * runs Searching on a background task, then shows either the first page through DisplayTenResults
 * or a no-results message. Paging state lives in lastIndexDisplayed and subtractIndex, and the
 * Next and Previous handlers and the heading all rely on these two fields staying in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using ZimbabweLawsApplication.Helpers;
using ZimbabweLawsApplication.Model;
using ZimbabweLawsApplication.Model.NonEntity;
using static ZimbabweLawsApplication.Helpers.Helper;
using Android.Content;
using ZimbabweLawsApplication.DatabaseR;

namespace ZimbabweLawsApplication
{
    [Activity(Label = "Search Results", Theme = "@style/CustomActionTheme", ScreenOrientation = ScreenOrientation.Portrait)]
    public class SearchResultActivity : Activity
    {
        #region Global Declarations

        /// <summary>
        /// Holds the text from the "Id" extra. It is passed to Helper.SearchContent for every law
        /// and echoed in the no-results message.
        /// </summary>
        String searchTerm = "";

        ProgressBar progressBar;
        LinearLayout lnlaRoot;
        ScrollView scrRoot;
        Button btnNext;
        Button btnPrevious;
        TextView lblHeading;
        /// <summary>
        /// Filled by SearchRepLaws and stays empty until the background search completes. Both
        /// paging buttons start invisible, so they cannot call DisplayTenResults before the list
        /// exists.
        /// </summary>
        List<SearchResult> searchResults;
        /// <summary>
        /// Index of the next result to show. After a page is drawn it equals the number of results
        /// shown up to the end of that page.
        /// </summary>
        int lastIndexDisplayed;
        /// <summary>
        /// Number of results on the page just drawn, from 0 to 10. Previous uses it to step back
        /// correctly over a short final page.
        /// </summary>
        int subtractIndex;
        bool hideActionBarGinger = false;

        UserSettings currentSettings;

        #endregion

        #region Event Handlers

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // Settings are read before base.OnCreate so the action bar is configured before the
            // content view is set.
            currentSettings = Database.GetSettings(this);

            if (currentSettings.IsHigherThanJellyBean)
            {
                ActionBar.SetDisplayShowCustomEnabled(true);
                Helper.SetActionBarKitKat(this);
                hideActionBarGinger = true;
            }

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.SearchResultsScreenMain);

            try
            {
                //Get search term
                searchTerm = Intent.GetStringExtra("Id");

                FindViewsEventhandlers();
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

        private void FindViewsEventhandlers()
        {
            LinearLayout settingsTwitter = FindViewById<LinearLayout>(Resource.Id.settingsTwitter);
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

            //Find Progressbar
            progressBar = FindViewById<ProgressBar>(Resource.Id.progressBar);
            // The progress bar stays visible from here until SearchRepLaws finishes, whichever
            // branch it takes.
            progressBar.Visibility = ViewStates.Visible;

            //Find scroll root view
            scrRoot = FindViewById<ScrollView>(Resource.Id.scrollRoot);

            //Find views for displaying stuffs
            lblHeading = FindViewById<TextView>(Resource.Id.lblHeading);
            lblHeading.Text = "LOADING RESULTS...";

            btnNext = FindViewById<Button>(Resource.Id.btnNext);
            btnNext.Click += delegate
            {
                // Next simply continues from lastIndexDisplayed, which already points past the
                // current page.
                DisplayTenResults();
            };
            btnNext.Visibility = ViewStates.Invisible;

            btnPrevious = FindViewById<Button>(Resource.Id.btnPrevious);
            btnPrevious.Click += delegate
            {
                // Rewinds by the current page size plus ten, landing on the start of the previous
                // page. With 25 results on the last page (items 21-25), lastIndexDisplayed is 25
                // and subtractIndex is 5, so 25 - 15 = 10 and items 11-20 are redrawn.
                lastIndexDisplayed -= (10 + subtractIndex);
                DisplayTenResults();
            };
            btnPrevious.Visibility = ViewStates.Invisible;

            lnlaRoot = FindViewById<LinearLayout>(Resource.Id.mainLinear);

            //Search
            SearchRepLaws();
        }

        private async void SearchRepLaws()
        {
            searchResults = new List<SearchResult>();

            // The law scan runs on a thread-pool task so it does not block the UI thread. Awaiting
            // it from this async method resumes on the activity's context before any views are
            // touched.
            Task<List<SearchResult>> task = new Task<List<SearchResult>>(() =>
            {
                return Searching();
            });
            task.Start();
            searchResults = await task;

            // An empty list, including the case where every law returned null or no matches, leads
            // to the message branch instead of paging.
            if (searchResults.Count > 0)
            {
                lastIndexDisplayed = 0;
                DisplayTenResults();
                progressBar.Visibility = ViewStates.Gone;
            }
            else
            {
                progressBar.Visibility = ViewStates.Gone;
                lblHeading.Text = "SEARCH RESULTS";
                lnlaRoot.AddView(
                    ViewsHelper.GetTextView(this, string.Format("Sorry, No results where found for {0}, try using exact terms", searchTerm), Color.White, Helper.LayoutParamsHelp.WrapContent, Helper.LayoutParamsHelp.WrapContent,
                                                false, new List<int>() { 10, 10, 10, 10 }, false));
            }
        }

        /// <summary>
        /// Calls Helper.SearchContent once for each law from Database.GetAllRepLaws, drops per-law
        /// lists that are null or empty, and flattens the rest into one list in law order. It runs
        /// on the task started in SearchRepLaws.
        /// </summary>
        private List<SearchResult> Searching()
        {
            List<RepLaw> repLaws = Database.GetAllRepLaws(this);
            List<List<SearchResult>> initial = new List<List<SearchResult>>();

            foreach (var repLaw in repLaws)
            {
                initial.Add(Helper.SearchContent(this, searchTerm, repLaw));
            }

            // Null lists are skipped here, so the flattening loop below never sees one.
            List<List<SearchResult>> filteredWithData = new List<List<SearchResult>>();
            foreach (var lawResults in initial)
            {
                if (lawResults != null)
                {
                    if (lawResults.Count > 0)
                    {
                        filteredWithData.Add(lawResults);
                    }
                }
            }

            List<SearchResult> finalSerachResult = new List<SearchResult>();
            if (filteredWithData.Count > 0)
            {
                foreach (var lawResults in filteredWithData)
                {
                    if (lawResults.Count > 0)
                    {
                        foreach (var item in lawResults)
                        {
                            finalSerachResult.Add(item);
                        }
                    }
                }
            }

            return finalSerachResult;
        }

        private void DisplayTenResults()
        {
            // Scrolls back to the top so each new page starts at its first result.
            scrRoot.SmoothScrollTo(0, 0);

            // The container holds only one page at a time, so earlier rows are cleared first.
            if (lnlaRoot.ChildCount > 0) { lnlaRoot.RemoveAllViews(); }

            // Reset here and incremented for each row added, so it ends equal to this page's size.
            // The heading's first number is lastIndexDisplayed - subtractIndex + 1; for the last
            // page of 25 results that gives "Displaying 21-25 of 25."
            subtractIndex = 0;
            for (int i = 0; i < 10; i++)
            {
                // Stops early on a short page: with 25 results, the third page adds only indexes
                // 20 to 24.
                if (lastIndexDisplayed == searchResults.Count)
                {
                    break;
                }

                lnlaRoot.AddView(ViewsHelper.GetViewsForSearchResult(this, searchResults[lastIndexDisplayed], false));
                lastIndexDisplayed++;
                subtractIndex++;
            }

            //Show navigation
            if (lastIndexDisplayed > 10 && searchResults.Count > 10)
            {
                // Previous appears only when the page ends past the tenth result, meaning an
                // earlier page exists. With 10 or fewer results it stays hidden.
                btnPrevious.Visibility = ViewStates.Visible;
            }
            else
            {
                btnPrevious.Visibility = ViewStates.Invisible;
            }

            // Next is shown while results remain beyond lastIndexDisplayed. With exactly 20
            // results, it hides after the second page.
            if (searchResults.Count - lastIndexDisplayed > 0)
            {
                btnNext.Visibility = ViewStates.Visible;
            }
            else
            {
                btnNext.Visibility = ViewStates.Invisible;
            }

            //Set the heading text
            lblHeading.Text = string.Format("Displaying {0}-{1} of {2}.", (lastIndexDisplayed - subtractIndex) + 1, lastIndexDisplayed, searchResults.Count);
        }

        #endregion
    }
}
