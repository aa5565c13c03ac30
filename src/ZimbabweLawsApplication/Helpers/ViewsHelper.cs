/*
 * Builds Android views in code for the law-reading screens: text views, linear layouts and blue
 * buttons with fixed styling. GetTextView and GetLinearLayout turn a width/height pair of
 * Helper.LayoutParamsHelp values into LinearLayout parameters, and the composite builders stack
 * these into a document view for a RepLaw or a card for a SearchResult. Buttons either open
 * another activity, passing ids as intent extras, or start an update download. The update path
 * passes state through two static fields that one click handler writes just before the download
 * handler reads them, so the order of the handlers matters.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using ZimbabweLawsApplication.Model.NonEntity;
using System.Collections.Generic;
using Android.Graphics;
using Android.Graphics.Drawables;
using ZimbabweLawsApplication.Model;
using ZimbabweLawsApplication.DatabaseR;
using Android.Text;

namespace ZimbabweLawsApplication.Helpers
{
    public static class ViewsHelper
    {
        /// <summary>
        /// Product id of the last clicked update button, stored as text; written by the first click
        /// handler in GetButton and read once by Button_ClickForUpdateCalling. Every update button
        /// shares it, so only the latest click's value is held.
        /// </summary>
        private static string idForProductGlobal;
        /// <summary>
        /// Activity of the last clicked update button, used for the update and its dialogs; also
        /// read by the completion handler in DownloadStringUpdate.
        /// </summary>
        private static Activity activityGlobal;
        //this gets me a text view with relevant properties
        public static TextView GetTextView(Context context, string content, Color textColor, Helper.LayoutParamsHelp widthLayoutParms, Helper.LayoutParamsHelp heightLayoutParms, bool isBold = false, List<int> margins = null, bool useHtmlFomart = false)
        {
            // Maps the requested width and height to LinearLayout parameters. Only MatchParent and
            // WrapContent are recognised: any other width, or any other height, falls back to
            // WrapContent on both axes, so width MatchParent with an unrecognised height yields a
            // wrap-content width.
            LinearLayout.LayoutParams layoutParams;
            switch(widthLayoutParms)
            {
                case Helper.LayoutParamsHelp.MatchParent:
                    switch (heightLayoutParms)
                    {
                        case Helper.LayoutParamsHelp.MatchParent:
                            layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                            break;
                        case Helper.LayoutParamsHelp.WrapContent:
                            layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                            break;
                        default:
                            layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                            break;
                    }
                    break;
                case Helper.LayoutParamsHelp.WrapContent:
                    switch (heightLayoutParms)
                    {
                        case Helper.LayoutParamsHelp.MatchParent:
                            layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
                            break;
                        case Helper.LayoutParamsHelp.WrapContent:
                            layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                            break;
                        default:
                            layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                            break;
                    }
                    break;
                default:
                    layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                    break;
            }
            // Margins are applied only when exactly four values are given, in the order left, top,
            // right, bottom, as pixels; a null list or one of any other length keeps the default
            // margins. For example { 0, 35, 0, 0 } adds 35 above the view.
            if (margins != null && margins.Count == 4)
            {
                layoutParams.SetMargins(margins[0], margins[1], margins[2], margins[3]);
            }
            TextView text = new TextView(context)
            {
                LayoutParameters = layoutParams,
            };
            // With HTML on, Html.FromHtml parses the content into styled text so tags such as bold
            // or line breaks take effect; otherwise the string is shown literally, tags included.
            switch (useHtmlFomart)
            {
                case true:
                    text.TextFormatted = Html.FromHtml(content);
                    break;
                case false:
                    text.Text = content;
                    break;
            }
            text.SetTextColor(textColor);
            // Bold is applied by swapping the typeface; with isBold false the TextView keeps its
            // default face.
            if(isBold == true)
            {
                text.SetTypeface(Typeface.DefaultBold, TypefaceStyle.Bold);
            }
            return text;
        }

        //this method creates a linear layout than helps at the creation of large views
        public static LinearLayout GetLinearLayout(Activity activity, Helper.LayoutParamsHelp widthLayoutParms, Helper.LayoutParamsHelp heightLayoutParms, bool oriantaionVertical = true, string backgroundColor = "", List<int> margins = null) 
        {
            LinearLayout linearLayout = new LinearLayout(activity);
            LinearLayout.LayoutParams layparms;

            // Same width/height table as GetTextView, with the same WrapContent fallback for
            // unrecognised values.
            switch (widthLayoutParms)
            {
                case Helper.LayoutParamsHelp.MatchParent:
                    switch (heightLayoutParms) { 
                        case Helper.LayoutParamsHelp.MatchParent:
                            layparms = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                            break;
                        case Helper.LayoutParamsHelp.WrapContent:
                            layparms = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                            break;
                        default:
                            layparms = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                            break;
                    }
                    break;
                case Helper.LayoutParamsHelp.WrapContent:
                    switch (heightLayoutParms)
                    {
                        case Helper.LayoutParamsHelp.MatchParent:
                            layparms = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.MatchParent);
                            break;
                        case Helper.LayoutParamsHelp.WrapContent:
                            layparms = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                            break;
                        default:
                            layparms = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                            break;
                    }
                    break;
                default:
                    layparms = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent, ViewGroup.LayoutParams.WrapContent);
                    break;
            }
            if(margins != null && margins.Count == 4)
            {
                layparms.SetMargins(margins[0],margins[1], margins[2], margins[3]);
            }
            linearLayout.LayoutParameters = layparms;
            // True gives a vertical stack, false a horizontal row.
            switch (oriantaionVertical)
            {
                case true:
                    linearLayout.Orientation = Orientation.Vertical;
                    break;
                default:
                    linearLayout.Orientation = Orientation.Horizontal;
                    break;
            }
            // An empty string means no background is set; otherwise the value goes to
            // Color.ParseColor, which takes forms such as "#044750" and throws on text it can't
            // parse.
            if(backgroundColor != "")
            {
                linearLayout.SetBackgroundColor(Color.ParseColor(backgroundColor));
            }
            return linearLayout;
        }

        //this method gets me a linear layout thats properly formatted because i am able to parse the tiles from the talelikely using the MarkupHelp
        public static LinearLayout GetViewsForRepLaw(Activity activity, RepLaw repLaw)
        {
            // The container fills its parent and stacks entries vertically in the order the
            // ordered sequence returns them.
            LinearLayout layout = GetLinearLayout(activity, Helper.LayoutParamsHelp.MatchParent, Helper.LayoutParamsHelp.MatchParent, true);
            // The raw wiki-style content is first split into lines with markup removed, then
            // Helper.GetOrderedSequence classifies each entry by heading level using both those
            // lines and the raw text.
            List<List<string>> unParsedLines = Helper.WikiMarkUpRemove(repLaw.ReplawRawContent);
            List<OrderedHeadingRepLawContent> ordered = Helper.GetOrderedSequence(activity, unParsedLines, repLaw.ReplawRawContent);
            // If no entries come back, the empty container is still returned.
            if(ordered.Count>0)
            {
                foreach(OrderedHeadingRepLawContent heading in ordered)
                {
                    // Each heading level gets its own style: main headings are bold black at full
                    // width with 35 pixels above, subheadings bold brown, sub-subheadings plain
                    // black, and normal text plain white. An entry of any other type adds nothing.
                    if (heading.TypesOfHeading == TypesOfRepLawHeading.MainHeading)
                    {
                        layout.AddView(GetTextView(activity, heading.Heading, Color.Black, Helper.LayoutParamsHelp.MatchParent, Helper.LayoutParamsHelp.WrapContent, true, new List<int> { 0, 35, 0, 0 }, false));
                        continue;
                    }
                    if(heading.TypesOfHeading == TypesOfRepLawHeading.SubHeading)
                    {
                        layout.AddView(GetTextView(activity, heading.Heading, Color.Rgb(149,115,81), Helper.LayoutParamsHelp.WrapContent, Helper.LayoutParamsHelp.WrapContent, true, null, false));
                        continue;
                    }
                    if(heading.TypesOfHeading == TypesOfRepLawHeading.SubSubHeading)
                    {
                        layout.AddView(GetTextView(activity, heading.Heading, Color.Black, Helper.LayoutParamsHelp.WrapContent, Helper.LayoutParamsHelp.WrapContent, false, null, false));
                        continue;
                    }
                    if(heading.TypesOfHeading == TypesOfRepLawHeading.Normal)
                    {
                        layout.AddView(GetTextView(activity, heading.Heading, Color.White, Helper.LayoutParamsHelp.WrapContent, Helper.LayoutParamsHelp.WrapContent, false, null, false));
                        continue;
                    }
                }
            }
            return layout;
        }

        //the following methods provide buttons, incase there would be many ways to represent buttons this becomes my button generator.
        public static Button GetButton(Activity activity, string buttonName, string offOnline = "Offline", bool isCatergoryCalling = true, int idForProduct= 0, bool isUpdateCalling = false)
        {
            // The button is full width, wrap-content height and centered vertically, with white
            // text on the no-padding blue drawable.
            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            layoutParams.Gravity = GravityFlags.CenterVertical;
            Button button = new Button(activity);
            button.Text = buttonName;
            button.LayoutParameters = layoutParams;
            button.SetBackgroundResource(Resource.Drawable.button_blue_nopadding);
            button.SetTextColor(Color.White);
            // Exactly one click mode is wired. The category flag wins over the update flag, so
            // isUpdateCalling has an effect only when isCatergoryCalling is false.
            if(isCatergoryCalling)
            {
                button.Click += (o, e) =>
                {
                    // The list activity receives an "Ids" string array of two items: the button's
                    // label and the offOnline value, e.g. { label, "Offline" } with the defaults.
                    Intent intent = new Intent(activity, typeof(ReplawsListActivity));
                    string[] ids = { buttonName, offOnline };
                    intent.PutExtra("Ids", ids);
                    activity.StartActivity(intent);
                };
            }
            else if (isUpdateCalling)
            {
                // Handlers run in the order they were added, so this one records the id and
                // activity in the static fields before Button_ClickForUpdateCalling reads them.
                // Swapping the two subscriptions would make the download use the previous click's
                // values.
                button.Click += (o, e) =>
                {
                    idForProductGlobal = idForProduct.ToString();
                    activityGlobal = activity;
                };
                button.Click += Button_ClickForUpdateCalling;
            }
            else
            {
                button.Click += (o, e) =>
                {
                    // The offline reader receives the product id as an int extra named "Id".
                    Intent intent = new Intent(activity, typeof(RepLawOfflineActivity));
                    intent.PutExtra("Id", idForProduct);
                    activity.StartActivity(intent);
                };
            }
            return button;
        }

        private static async void Button_ClickForUpdateCalling(object sender, System.EventArgs e)
        {
            // The shared fields are copied into locals at once, before the first await, so a later
            // click on another update button can't change which id this run downloads or which
            // activity it reports to.
            Activity activity = activityGlobal;
            string idForProduct = idForProductGlobal;
            try
            {
                // The blocking download runs as a started Task on the thread pool so the click
                // doesn't block the UI thread; the code after the await runs on the context
                // captured at the click.
                System.Threading.Tasks.Task<string> downloadTask = new System.Threading.Tasks.Task<string>(() => DownloadStringUpdate(idForProduct));
                downloadTask.Start();
                string jsonFeed = await downloadTask;
                JsonRepLawUpdateModel data = new JsonRepLawUpdateModel();
                // The JSON is filled into a fresh model and handed to Helper.UpdateProccess. The
                // success dialog shows only if parsing and the update both return without
                // throwing.
                Newtonsoft.Json.JsonConvert.PopulateObject(jsonFeed, data);
                Helper.UpdateProccess(activity, data);
                Helper.DialogWithEndActivity(activity, "Your update has been successfully installed", "UPDATE INSTALLED", "Close");
            }
            catch (System.Exception)
            {
                // Any failure in the download, the parsing or the update lands here and shows one
                // generic error dialog; the exception itself is discarded.
                Helper.DialogWithEndActivity(activity, "Failed to retrieve update", "ERROR OCCURED", "Close");
            }
        }

        public static string DownloadStringUpdate(string idForProduct)
        {
            string jsonFeed = "";
            using (System.Net.WebClient client = new System.Net.WebClient())
            {
                // The id is appended as is to MyEnvironment.UpdateUrl, with no separator or
                // encoding; System.Uri throws if the combined text isn't a valid URI.
                string url = MyEnvironment.UpdateUrl + idForProduct;
                System.Uri URL = new System.Uri(url);
                client.DownloadStringCompleted += (x, y) =>
                {
                    if (y.Cancelled == false && y.Error == null && y.Result != null && y.Result.Length > 0)
                    {
                        string Result = y.Result;
                        JsonRepLawUpdateModel data = new JsonRepLawUpdateModel();
                        Newtonsoft.Json.JsonConvert.PopulateObject(Result, data);
                        if(data.update != null)
                        {
                            Helper.UpdateProccess(activityGlobal, data);
                        }
                    }
                };
                // DownloadString blocks until the whole body arrives and throws a WebException on
                // failure, which propagates to the caller. The using block disposes the client
                // either way.
                jsonFeed = client.DownloadString(URL);
            }
            return jsonFeed;
        }

        /// <summary>
        /// Offers the same two navigation modes as GetButton but no update mode, on the padded blue
        /// drawable with a scales icon at the left. Min height 70 and padding 10 are pixel values.
        /// </summary>
        public static Button BlueButtonGenaratorNoPadding(Context context, string buttonName, string offOnline = "Offline", bool isCatergoryCalling = true, int idForProduct = 0)
        {
            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            layoutParams.Gravity = GravityFlags.CenterVertical;
            // The icon is looked up by resource name in MyEnvironment.PackageName; if the name
            // isn't found, GetIdentifier returns 0 and GetDrawable then throws.
            int resID = context.Resources.GetIdentifier("ui_icon_scaleswhite", "drawable", MyEnvironment.PackageName);
            Drawable myDrawable = context.Resources.GetDrawable(resID);
            Button button = new Button(context);
            button.Text = buttonName;
            button.LayoutParameters = layoutParams;
            button.SetBackgroundResource(Resource.Drawable.button_blue);
            button.SetTextColor(Color.White);
            // Intrinsic bounds draw the icon at its own size to the left of the text.
            button.SetCompoundDrawablesWithIntrinsicBounds(myDrawable, null, null, null);
            button.SetMinHeight(70);
            button.SetMinWidth(25);
            button.SetPadding(10, 10, 10, 10);
            if (isCatergoryCalling)
            {
                // Same two-item "Ids" extra as in GetButton.
                button.Click += (o, e) =>
                {
                    Intent intent = new Intent(context, typeof(ReplawsListActivity));
                    string[] ids = { buttonName, offOnline };
                    intent.PutExtra("Ids", ids);
                    context.StartActivity(intent);
                };
            }
            else
            {
                button.Click += (o, e) =>
                {
                    Intent intent = new Intent(context, typeof(RepLawOfflineActivity));
                    intent.PutExtra("Id", idForProduct);
                    context.StartActivity(intent);
                };
            }
           return button;
        }

        /// <summary>
        /// Differs from BlueButtonGenaratorNoPadding only in layout: margins of 25 on the left,
        /// right and bottom with none on top, and a taller minimum height of 125.
        /// </summary>
        public static Button BlueButtonGenaratorWithPadding(Context context, string buttonName, string offOnline = "Offline", bool isCatergoryCalling = true, int idForProduct = 0)
        {
            LinearLayout.LayoutParams layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            layoutParams.Gravity = GravityFlags.CenterVertical;
            layoutParams.SetMargins(25, 0, 25, 25);
            int resID = context.Resources.GetIdentifier("ui_icon_scaleswhite", "drawable", MyEnvironment.PackageName);
            Drawable myDrawable = context.Resources.GetDrawable(resID);
            Button button = new Button(context);
            button.Text = buttonName;
            button.LayoutParameters = layoutParams;
            button.SetBackgroundResource(Resource.Drawable.button_blue);
            button.SetTextColor(Color.White);
            button.SetCompoundDrawablesWithIntrinsicBounds(myDrawable, null, null, null);
            button.SetMinHeight(125);
            button.SetMinWidth(25);
            button.SetPadding(10,10,10,10);
            if (isCatergoryCalling)
            {
                button.Click += (o, e) =>
                {
                    Intent intent = new Intent(context, typeof(ReplawsListActivity));
                    string[] ids = { buttonName, offOnline };
                    intent.PutExtra("Ids", ids);
                    context.StartActivity(intent);
                };
            }
            else
            {
                button.Click += (o, e) =>
                {
                    Intent intent = new Intent(context, typeof(RepLawOfflineActivity));
                    intent.PutExtra("Id", idForProduct);
                    context.StartActivity(intent);
                };
            }
            return button;
        }

        //this representation gets me the view to represent a search result
        public static LinearLayout GetViewsForSearchResult(Activity activity, SearchResult searchResult, bool isUpdateCalling = false)
        {
            // The title is upper-cased for display, so searchResult.ReplawTitle must be non-null
            // here.
            string title = searchResult.ReplawTitle.ToUpper();
            string snippend = searchResult.SnippetExtract;

            // Card structure: a white vertical outer layout with 20 pixels below to separate
            // cards, then a dark teal title band, the snippet, and an open button.
            LinearLayout layOut = GetLinearLayout(activity, Helper.LayoutParamsHelp.MatchParent, Helper.LayoutParamsHelp.WrapContent, true, "#FFFFFF", new List<int> { 0, 0, 0, 20 });
            LinearLayout titleLayOut = GetLinearLayout(activity, Helper.LayoutParamsHelp.MatchParent, Helper.LayoutParamsHelp.WrapContent, true, "#044750");
            titleLayOut.AddView(GetTextView(activity, title, Color.Rgb(171, 178, 179), Helper.LayoutParamsHelp.MatchParent, Helper.LayoutParamsHelp.WrapContent, false, new List<int> { 15, 20, 15, 20 }, false));
            layOut.AddView(titleLayOut);
            // The snippet is rendered as HTML so markup in the extract shows styled. Its colour
            // Rgb(4, 71, 80) is the same as the title band's "#044750" (0x04=4, 0x47=71, 0x50=80).
            layOut.AddView(GetTextView(activity, snippend, Color.Rgb(4, 71, 80), Helper.LayoutParamsHelp.MatchParent, Helper.LayoutParamsHelp.WrapContent, false, new List<int> { 15, 20, 15, 20 }, true));
            // Both branches pass the result's RepLawId. The normal one opens the offline reader;
            // the update one makes the button download and install the update for that id instead.
            if (!isUpdateCalling)
            {
                layOut.AddView(GetButton(activity, "Open RepLaw", "Offline", false, searchResult.RepLawId));
            }
            else
            {
                layOut.AddView(GetButton(activity, "Open RepLaw", "Offline", false, searchResult.RepLawId, true));
            }
            return layOut;
        }
    }
}
