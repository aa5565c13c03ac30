/*
 * Displays a single law. It takes the law id from the intent and loads the law from the database
 * on a background task to show its title. It then builds the law's view tree on a second
 * background task, adds it under the root layout and hides the progress bar. The two steps share
 * selectedRepLaw, so ReplawGet must finish before SetLinLayout runs; SetRepLaw keeps that order by
 * awaiting each task in turn. OnCreate is async void and awaits the whole chain inside its try, so
 * an exception from either task surfaces there as the error dialog.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using System;
using System.Threading.Tasks;
using ZimbabweLawsApplication.DatabaseR;
using ZimbabweLawsApplication.Helpers;
using ZimbabweLawsApplication.Model;

namespace ZimbabweLawsApplication
{
    [Activity(Label = "RepLaw", ScreenOrientation = ScreenOrientation.Portrait, Theme = "@style/CustomActionTheme")]
    public class RepLawOfflineActivity : Activity
    {
        ProgressBar progressBar;
        LinearLayout lnlaRoot;
        /// <summary>
        /// Written by ReplawGet on a worker thread and read afterwards by SetLinLayout. It is null
        /// until the first task completes.
        /// </summary>
        RepLaw selectedRepLaw;
        int repLawId;
        TextView lblTitle;
        bool hideActionBarGinger;
        UserSettings currentSettings;
        protected override async void OnCreate(Bundle savedInstanceState)
        {
            currentSettings = Database.GetSettings(this);
            if (currentSettings.IsHigherThanJellyBean)
            {
                ActionBar.SetDisplayShowCustomEnabled(true);
                Helper.SetActionBarKitKat(this);
                hideActionBarGinger = true;
            }


            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.RepLawOffline);
            try
            {
                // Falls back to 358 when no "Id" extra is present. ReplawsListActivity puts the
                // tapped law's Id under this key.
                repLawId = Intent.GetIntExtra("Id", 358);
                await FindViewsSetContent();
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

        async Task FindViewsSetContent()
        {
            LinearLayout actionBarGinger = FindViewById<LinearLayout>(Resource.Id.ActionBarLinarLayoutGingerBread);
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

            progressBar = FindViewById<ProgressBar>(Resource.Id.progressBar);
            // Shown while both background steps run, and hidden only after the built views are
            // attached.
            progressBar.Visibility = Android.Views.ViewStates.Visible;
            lblTitle = FindViewById<TextView>(Resource.Id.RepLawOffline_lblTitle);
            lnlaRoot = FindViewById<LinearLayout>(Resource.Id.RepLawOffline_lnlaRoot);

            await SetRepLaw();
        }

        public async Task SetRepLaw()
        {
            // A task created cold and started explicitly runs on the thread pool. Awaiting it
            // resumes on the UI thread, so the label update below runs there.
            Task<string> taskTitle = new Task<string>(ReplawGet);
            taskTitle.Start();
            string title = await taskTitle;

            // Interim text: a title "X" shows as "Loading X..." until the views arrive, and is
            // then replaced by the bare title.
            lblTitle.Text = string.Format("Loading {0}...", title);

            Task<LinearLayout> getLinLayout = new Task<LinearLayout>(SetLinLayout);
            getLinLayout.Start();

            LinearLayout linearLayout = await getLinLayout;

            // Adding to lnlaRoot and changing the text both happen after the await, back on the UI
            // thread.
            lnlaRoot.AddView(linearLayout);
            lblTitle.Text = title;
            progressBar.Visibility = Android.Views.ViewStates.Gone;
        }

        public string ReplawGet()
        {
            selectedRepLaw = Database.GetRepLawById(this, repLawId);
            return selectedRepLaw.Title;
        }

        public LinearLayout SetLinLayout()
        {
            return ViewsHelper.GetViewsForRepLaw(this, selectedRepLaw);
        }
    }
}
