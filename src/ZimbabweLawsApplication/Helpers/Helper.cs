/*
 * Splits a law's raw wiki-style text into ordered body and heading segments, searches that text,
 * applies downloaded update records to the local database, and sets up a custom action bar. On the
 * heading path, WikiMarkUpRemove collects heading strings by level, and GetOrderedSequence takes
 * lists in that same order, finds each heading in the raw text and cuts the text into alternating
 * body and heading entries. SearchContent builds highlighted snippets and passes them through
 * WikiMarkUpReplaceNewLine, which turns equals-sign markup into line breaks. GetJsonWeb fetches
 * text and UpdateProccess writes one update through Database. Download and heading failures go to
 * DialogWithEndActivity, which closes the activity. The class keeps no state between calls.
 */
using Android.App;
using Android.Content;
using Android.Net;
using System;
using Newtonsoft.Json;
using ZimbabweLawsApplication.Model;
using System.Text.RegularExpressions;
using ZimbabweLawsApplication.Model.NonEntity;
using System.Collections.Generic;
using ZimbabweLawsApplication.DatabaseR;
using Android.Widget;
using System.Linq;
using Android.Views;
using System.Net;

namespace ZimbabweLawsApplication.Helpers
{
    /// <summary>
    /// Static helpers, several written as extension methods on Activity or string; no fields are
    /// shared, so calls need no particular order.
    /// </summary>
    public static class Helper
    {
        public enum LayoutParamsHelp
        {
            MatchParent = 0,
            WrapContent = 1
        }

        /// <summary>
        /// The dialog cannot be cancelled by back or an outside touch, so its button, which
        /// finishes the activity, is the only way out. Show returns at once, so the caller keeps
        /// running and must return its own fallback, as GetOrderedSequence does with null and
        /// GetJsonWeb with an empty string.
        /// </summary>
        public static void DialogWithEndActivity(this Activity activity, string message, string title = "ERROR OCCURED", string buttonText = "Close")
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(activity);
            builder.SetMessage(message)
                .SetTitle(title)
                .SetCancelable(false)
                .SetNeutralButton(buttonText, (o, e) => { activity.Finish(); });
            builder.Show();
        }


        /// <summary>
        /// Nothing is stripped from the returned strings: the result holds three lists of heading
        /// strings with their equals signs, at index 0 main titles, 1 subtitles and 2
        /// sub-subtitles. A heading needs an equals run, a space, 3 to 150 characters on one line,
        /// a space and the closing run, so "== Part ==" qualifies but "== A ==" does not.
        /// </summary>
        public static List<List<string>> WikiMarkUpRemove(this string stringWithMarkup)
        {
            List<List<string>> markupRemoveResult = new List<List<string>>();

            string modifiedMarkup = stringWithMarkup;
            string expTitleMarkupCount = "(==) .{3,150} ==";
            string expSubTitleMarkupCount = "(===) .{3,150} ===";
            string expSubSubTitleMarkupCount = "(====) .{3,150} ====";

            List<string> titleMatches = new List<string>();
            List<string> subTitleMatches = new List<string>();
            List<string> subSubTitleMatches = new List<string>();

            //find all matches by subsubtitles
            MatchCollection matchViewSubScollection = Regex.Matches(modifiedMarkup, expSubSubTitleMarkupCount);
            if (matchViewSubScollection.Count > 0)
            {
                foreach (Match match in matchViewSubScollection)
                {
                    subSubTitleMatches.Add(match.Value);
                    // Cutting each sub-subtitle out of the working copy stops the three-equals
                    // pattern from matching inside it; in "==== Part ====" it would otherwise find
                    // "=== Part ===" one character in. Replace removes every copy, but the matches
                    // were collected first, so a repeated heading is still listed once per
                    // occurrence.
                    modifiedMarkup = modifiedMarkup.Replace(match.Value, "");
                }
            }


            //find all matches by subtitles
            MatchCollection matchViewScollection = Regex.Matches(modifiedMarkup, expSubTitleMarkupCount);
            if (matchViewScollection.Count > 0)
            {
                foreach (Match match in matchViewScollection)
                {
                    subTitleMatches.Add(match.Value);
                    // Same cut for subtitles, so the two-equals pass below sees only main titles.
                    modifiedMarkup = modifiedMarkup.Replace(match.Value, "");
                }
            }


            //find all matches by title
            MatchCollection matchViewTitleScollection = Regex.Matches(modifiedMarkup, expTitleMarkupCount);
            if (matchViewTitleScollection.Count > 0)
            {
                foreach (Match match in matchViewTitleScollection)
                {
                    // Main titles are not cut, since no later pass reads the working copy.
                    titleMatches.Add(match.Value);
                }
            }




            // The order of these three adds fixes the indexes GetOrderedSequence reads.
            markupRemoveResult.Add(titleMatches);

            markupRemoveResult.Add(subTitleMatches);

            markupRemoveResult.Add(subSubTitleMatches);


            return markupRemoveResult;
        }

        /// <summary>
        /// Returns a position-ordered list that alternates Normal body text with headings, the
        /// headings trimmed and stripped of equals signs. Any exception, such as a heading listed
        /// more often than it occurs in the text or fewer than three lists, shows the closing
        /// dialog and returns null. With no headings at all the loop never runs and an empty list
        /// comes back, with no body entry.
        /// </summary>
        internal static List<OrderedHeadingRepLawContent> GetOrderedSequence(Activity activity, List<List<string>> markupOccurancesForTitles, string replawRawContent)
        {
            try
            {
                List<OrderedHeadingRepLawContent> fullList = new List<OrderedHeadingRepLawContent>();
                if (markupOccurancesForTitles[0].Count > 0)
                {
                    foreach (string heading in markupOccurancesForTitles[0])
                    {
                        OrderedHeadingRepLawContent headingRepLawContent = new OrderedHeadingRepLawContent();
                        headingRepLawContent.Heading = heading;
                        headingRepLawContent.TypesOfHeading = TypesOfRepLawHeading.MainHeading;
                        // The lookarounds stop a heading being found inside a longer equals run.
                        // The count of identical headings already added picks the occurrence: the
                        // second "== Part ==" in the list takes the second match's index. Strings
                        // from the other levels start with a different number of equals signs, so
                        // they never add to this count.
                        headingRepLawContent.StartPositionOfHeading = Regex.Matches(replawRawContent, "(?<!=)" + Regex.Escape(heading) + "(?!=)")[fullList.Count(h => h.Heading == heading)].Index;
                        fullList.Add(headingRepLawContent);
                    }
                }


                if (markupOccurancesForTitles[1].Count > 0)
                {
                    foreach (string heading in markupOccurancesForTitles[1])
                    {
                        OrderedHeadingRepLawContent headingRepLawContent = new OrderedHeadingRepLawContent();
                        headingRepLawContent.Heading = heading;
                        headingRepLawContent.TypesOfHeading = TypesOfRepLawHeading.SubHeading;
                        // Same lookup for subtitles; an occurrence missing from the text makes the
                        // indexer throw into the outer catch.
                        headingRepLawContent.StartPositionOfHeading = Regex.Matches(replawRawContent, "(?<!=)" + Regex.Escape(heading) + "(?!=)")[fullList.Count(h => h.Heading == heading)].Index;
                        fullList.Add(headingRepLawContent);
                    }
                }


                if (markupOccurancesForTitles[2].Count > 0)
                {
                    foreach (string heading in markupOccurancesForTitles[2])
                    {
                        OrderedHeadingRepLawContent headingRepLawContent = new OrderedHeadingRepLawContent();
                        headingRepLawContent.Heading = heading;
                        headingRepLawContent.TypesOfHeading = TypesOfRepLawHeading.SubSubHeading;
                        headingRepLawContent.StartPositionOfHeading = Regex.Matches(replawRawContent, "(?<!=)" + Regex.Escape(heading) + "(?!=)")[fullList.Count(h => h.Heading == heading)].Index;
                        fullList.Add(headingRepLawContent);
                    }
                }

                // Sorting by position merges the three levels back into document order.
                List<OrderedHeadingRepLawContent> orderedHeadingRepLawContents = fullList.OrderBy(o => o.StartPositionOfHeading).ToList<OrderedHeadingRepLawContent>();

                List<OrderedHeadingRepLawContent> finalList = new List<OrderedHeadingRepLawContent>();

                // Only the length of checkPoint is used. It acts as a cursor into the raw text,
                // grown by exactly the body text and raw heading consumed so far, so it must match
                // the raw content character for character.
                string checkPoint = "";
                bool isFirstTime = true;
                for (int i = 0; i < orderedHeadingRepLawContents.Count; i++)
                {
                    // Equals signs are dropped only from the copy placed in finalList; the raw
                    // heading, signs included, is what advances the cursor.
                    string removedEqualSigns = orderedHeadingRepLawContents[i].Heading.Replace("=", "");
                    removedEqualSigns = removedEqualSigns.Trim();

                    // Example: for "Intro\nPart" written as "Intro\n== Part ==\nBody", the only
                    // heading sits at 6. This branch adds Normal "Intro" at 0 and heading "Part"
                    // at 6, and the cursor becomes 6 + 10 = 16. The last-item step then adds
                    // Normal "Body" at -1.
                    if (isFirstTime)
                    {
                        // Text that opens with a heading gets no leading body entry.
                        if (orderedHeadingRepLawContents[i].StartPositionOfHeading == 0)
                        {
                            OrderedHeadingRepLawContent newReplawOrderedHeading = new OrderedHeadingRepLawContent()
                            { Heading = removedEqualSigns, TypesOfHeading = orderedHeadingRepLawContents[i].TypesOfHeading, StartPositionOfHeading = orderedHeadingRepLawContents[i].StartPositionOfHeading };
                            finalList.Add(newReplawOrderedHeading);
                            checkPoint += orderedHeadingRepLawContents[i].Heading;

                        }
                        else
                        {
                            string subbedString = replawRawContent.Substring(0, orderedHeadingRepLawContents[i].StartPositionOfHeading);
                            OrderedHeadingRepLawContent newReplawOrderedHeadingFirstItem = new OrderedHeadingRepLawContent()
                            { Heading = subbedString.Trim(), TypesOfHeading = TypesOfRepLawHeading.Normal, StartPositionOfHeading = 0 };
                            finalList.Add(newReplawOrderedHeadingFirstItem);

                            OrderedHeadingRepLawContent newReplawOrderedHeadingSecond = new OrderedHeadingRepLawContent()
                            { Heading = removedEqualSigns, TypesOfHeading = orderedHeadingRepLawContents[i].TypesOfHeading, StartPositionOfHeading = orderedHeadingRepLawContents[i].StartPositionOfHeading };
                            finalList.Add(newReplawOrderedHeadingSecond);

                            checkPoint += subbedString;
                            checkPoint += orderedHeadingRepLawContents[i].Heading;
                        }
                        isFirstTime = false;
                    }
                    else
                    {
                        // A gap between the cursor and the next heading is body text and becomes a
                        // Normal entry ahead of the heading, recorded at the cursor minus one.
                        // Equal values mean the headings sit back to back. If the next heading
                        // starts before the cursor, the negative length makes Substring throw into
                        // the outer catch.
                        if (checkPoint.Length != orderedHeadingRepLawContents[i].StartPositionOfHeading)
                        {
                            string subbedString = replawRawContent.Substring(checkPoint.Length, orderedHeadingRepLawContents[i].StartPositionOfHeading - checkPoint.Length);
                            OrderedHeadingRepLawContent newReplawOrderedHeadingFirst = new OrderedHeadingRepLawContent()
                            { Heading = subbedString.Trim(), StartPositionOfHeading = checkPoint.Length - 1, TypesOfHeading = TypesOfRepLawHeading.Normal };
                            finalList.Add(newReplawOrderedHeadingFirst);

                            OrderedHeadingRepLawContent newReplawOrderedHeadingSecond = new OrderedHeadingRepLawContent()
                            { Heading = removedEqualSigns, TypesOfHeading = orderedHeadingRepLawContents[i].TypesOfHeading, StartPositionOfHeading = orderedHeadingRepLawContents[i].StartPositionOfHeading };
                            finalList.Add(newReplawOrderedHeadingSecond);

                            checkPoint += subbedString;
                            checkPoint += orderedHeadingRepLawContents[i].Heading;


                        }
                        else
                        {
                            OrderedHeadingRepLawContent newReplawOrderedHeading = new OrderedHeadingRepLawContent()
                            { Heading = removedEqualSigns, TypesOfHeading = orderedHeadingRepLawContents[i].TypesOfHeading, StartPositionOfHeading = orderedHeadingRepLawContents[i].StartPositionOfHeading };
                            finalList.Add(newReplawOrderedHeading);

                            checkPoint += orderedHeadingRepLawContents[i].Heading;
                        }
                    }

                        // After the last heading, whatever follows the cursor becomes a final
                        // Normal entry at position -1. Nothing is added when the text ends with a
                        // heading, and a Substring failure here is swallowed so the list built so
                        // far is still returned.
                        if (i + 1 == orderedHeadingRepLawContents.Count)
                        {
                            try
                            {
                                string finalSubbedString = replawRawContent.Substring(checkPoint.Length);
                                if (finalSubbedString != null && finalSubbedString.Length > 0)
                                {
                                    checkPoint += finalSubbedString;
                                    OrderedHeadingRepLawContent finalNewReplawOrderedHeading = new OrderedHeadingRepLawContent()
                                    { Heading = finalSubbedString.Trim(), TypesOfHeading = TypesOfRepLawHeading.Normal, StartPositionOfHeading = -1 };
                                    finalList.Add(finalNewReplawOrderedHeading);
                                }

                            }
                            catch (Exception)
                            {

                            }
                        }



                }


                return finalList;
            }
            catch (Exception)
            {
                DialogWithEndActivity(activity, "Failed to arrange headings for the RepLaw", "ERROR OCCURED", "Close");
                return null;
            }
        }

        /// <summary>
        /// Applies one downloaded update by its updateType. Type 1 adds a law whose category name
        /// is looked up from an id, and 2 adds a law plus a new category with the given name. Type
        /// 3 overwrites title, category and content of the law fetched by id, and any other value
        /// deletes the law matching both title and category. Each branch records updateNumber as
        /// installed after its write, except a delete that finds no match, which records nothing.
        /// </summary>
        public static void UpdateProccess(Activity activity, JsonRepLawUpdateModel jsonRepLawUpdateModel)
        {
            if (jsonRepLawUpdateModel.update.updateType == 1)
            {
                RepLaw newRepLaw = new RepLaw();
                newRepLaw.Title = jsonRepLawUpdateModel.update.UpdateRepLawObject.repLawTitle;
                newRepLaw.ReplawRawContent = jsonRepLawUpdateModel.update.UpdateRepLawObject.repLawContent;
                newRepLaw.Category = Database.GetCatergoryNameFromId(activity, jsonRepLawUpdateModel.update.UpdateRepLawObject.catergoryId);
                Database.InsertRepLaw(activity, newRepLaw);

                Database.InsertInstallUpdate(activity, jsonRepLawUpdateModel.update.updateNumber);

            }
            else if (jsonRepLawUpdateModel.update.updateType == 2)
            {
                RepLaw newRepLaw = new RepLaw();
                newRepLaw.Title = jsonRepLawUpdateModel.update.UpdateRepLawObject.repLawTitle;
                newRepLaw.ReplawRawContent = jsonRepLawUpdateModel.update.UpdateRepLawObject.repLawContent;
                newRepLaw.Category = jsonRepLawUpdateModel.update.UpdateRepLawObject.catergory;
                Database.InsertRepLaw(activity, newRepLaw);

                RepLawCategories replawCatergory = new RepLawCategories();
                replawCatergory.Name = jsonRepLawUpdateModel.update.UpdateRepLawObject.catergory;
                Database.InsertCatergory(activity, replawCatergory);

                Database.InsertInstallUpdate(activity, jsonRepLawUpdateModel.update.updateNumber);

            }
            else if (jsonRepLawUpdateModel.update.updateType == 3)
            {
                // The stored record is loaded and changed rather than rebuilt, so fields not set
                // here, such as Id, keep their stored values.
                RepLaw editedRepLaw = Database.GetRepLawById(activity, jsonRepLawUpdateModel.update.UpdateRepLawObject.repLawId);
                editedRepLaw.Category = jsonRepLawUpdateModel.update.UpdateRepLawObject.catergory;
                editedRepLaw.Title = jsonRepLawUpdateModel.update.UpdateRepLawObject.repLawTitle;
                editedRepLaw.ReplawRawContent = jsonRepLawUpdateModel.update.UpdateRepLawObject.repLawContent;
                Database.UpdateRepLaw(activity, editedRepLaw);

                Database.InsertInstallUpdate(activity, jsonRepLawUpdateModel.update.updateNumber);
            }
            else
            {
                var replawTitle = jsonRepLawUpdateModel.update.UpdateRepLawObject.repLawTitle;
                var categoryName = jsonRepLawUpdateModel.update.UpdateRepLawObject.catergory;
                // Title and category must both be equal with case counted, and only the first
                // matching law is deleted.
                RepLaw repLaw = Database.GetAllRepLaws(activity).FirstOrDefault(r => (r.Title == replawTitle && r.Category == categoryName));
                if (repLaw != null)
                {
                    Database.DeleteRepLaw(activity, repLaw);
                    Database.InsertInstallUpdate(activity, jsonRepLawUpdateModel.update.updateNumber);
                }
            }
        }

        /// <summary>
        /// Returns one result per whole-word hit, each with the law's id, category and title. The
        /// snippet holds up to 196 characters between ellipses around the hit, with the hit wrapped
        /// in bold, italic and underline tags and equals markup turned into line breaks. Content
        /// and term are uppercased first, so snippets show uppercase text.
        /// </summary>
        public static List<SearchResult> SearchContent(Activity activity, string searchTerm, RepLaw RepLawContentToSearch)
        {
            List<SearchResult> returnResults = new List<SearchResult>();
            string contentToSearch = RepLawContentToSearch.ReplawRawContent.ToUpper();
            string termToSearch = searchTerm.ToUpper().Trim();
            // Escaping makes the term literal, and the word boundaries keep it from matching
            // inside longer words, so LAW does not hit LAWFUL.
            string processedExpression = string.Format(@"\b{0}\b", Regex.Escape(termToSearch));
            Match m = Regex.Match(contentToSearch, processedExpression, RegexOptions.IgnoreCase);

            if (m.Success)
            {
                while (m.Success)
                {
                    int index = m.Index;

                    //the start index of
                    int startIndex = index - 98;

                    // end index of
                    int endIndex = index + 98;

                    // Clamping keeps the window inside the text: a hit at index 10 in 500
                    // characters gives 0 to 108 instead of -88 to 108.
                    if ((startIndex) < 0)
                    {
                        startIndex = 0;
                    }

                    if (endIndex > (contentToSearch.Length))
                    {
                        endIndex = (contentToSearch.Length);
                    }

                    string snippet = contentToSearch;
                    // The closing tag goes in first, after the hit, so index still marks the hit's
                    // start for the opening tag. The window is then cut from the tagged text with
                    // untagged positions, so up to 21 tag characters take room inside it. The end
                    // stays in range because the tagged text is longer than the clamp limit.
                    snippet = snippet.Insert((index + termToSearch.Length), "</u></i></b>");
                    snippet = snippet.Insert(index, "<b><i><u>");
                    string fullsnippet = String.Format("...{0}...", snippet.Substring(startIndex, (endIndex - startIndex)));
                    // The snippet may hold only part of a heading, which the lone-run and
                    // single-sign stages still clean up.
                    fullsnippet = WikiMarkUpReplaceNewLine(fullsnippet);

                    returnResults.Add(new SearchResult()
                    {
                        SnippetExtract = fullsnippet,
                        RepLawId = RepLawContentToSearch.Id,
                        RepLawCatergory = RepLawContentToSearch.Category,
                        ReplawTitle = RepLawContentToSearch.Title
                    });

                    m = m.NextMatch();
                }

            }

            return returnResults;
        }

        /// <summary>
        /// Turns equals-sign markup into line breaks in three stages, longest run first so "===="
        /// is never read as two "==". The stages handle paired runs up to 140 characters apart,
        /// then lone runs, then any single sign left over.
        /// </summary>
        public static string WikiMarkUpReplaceNewLine(this string markupToSort)
        {
            // markup that has no markup points at the start and end - to be replaced by a new line - allows for bigger spacing
            string forExpSubSubTitleMarkupCount = @"====.{0,140}====";
            string forexpSubTiltleMarkupCount = @"===.{0,140}===";
            string forexpTitleMarkupCount = @"==.{0,140}==";

            //find all matches by subsubtitles
            MatchCollection forMatchViewSubScollection = Regex.Matches(markupToSort, forExpSubSubTitleMarkupCount);
            if (forMatchViewSubScollection.Count > 0)
            {
                foreach (Match match in forMatchViewSubScollection)
                {
                    string modifictionString = match.Value.Replace("====", "");
                    modifictionString = modifictionString.Insert(0, "\n");
                    // Example: "==== Part ====" becomes " Part ", then "\n Part ", then a second
                    // newline goes before the last character, giving "\n Part\n ". Replace swaps
                    // every copy of the matched text, so later identical matches find nothing
                    // left. The pattern is greedy, so two headings on one line within 140
                    // characters form one match.
                    modifictionString = modifictionString.Insert((modifictionString.Length - 1), "\n");
                    markupToSort = markupToSort.Replace(match.Value, modifictionString);
                }
            }


            //find all matches by subtitles
            MatchCollection forMatchViewScollection = Regex.Matches(markupToSort, forexpSubTiltleMarkupCount);
            if (forMatchViewScollection.Count > 0)
            {
                foreach (Match match in forMatchViewScollection)
                {
                    string modifictionString = match.Value.Replace("===", "");
                    modifictionString = modifictionString.Insert(0, "\n");
                    modifictionString = modifictionString.Insert((modifictionString.Length - 1), "\n");
                    markupToSort = markupToSort.Replace(match.Value, modifictionString);
                }
            }


            //find all matches by title
            MatchCollection forMatchViewTitleScollection = Regex.Matches(markupToSort, forexpTitleMarkupCount);
            if (forMatchViewTitleScollection.Count > 0)
            {
                foreach (Match match in forMatchViewTitleScollection)
                {
                    string modifictionString = match.Value.Replace("==", "");
                    modifictionString = modifictionString.Insert(0, "\n");
                    modifictionString = modifictionString.Insert((modifictionString.Length - 1), "\n");
                    markupToSort = markupToSort.Replace(match.Value, modifictionString);
                }
            }




            // markup that only has one at the start - only needs to insert one new line to line up all the text
            string oneForExpSubSubTitleMarkupCount = "====";
            string oneForexpSubTiltleMarkupCount = "===";
            string oneForexpTitleMarkupCount = "==";

            //find all matches by subsubtitles
            MatchCollection oneForMatchViewSubScollection = Regex.Matches(markupToSort, oneForExpSubSubTitleMarkupCount);
            if (oneForMatchViewSubScollection.Count > 0)
            {
                foreach (Match match in oneForMatchViewSubScollection)
                {
                    // Leftover runs, such as an unpaired run or one cut at a snippet edge, each
                    // become one newline. The match is always the literal run, so the first
                    // Replace handles every copy.
                    string modifictionString = match.Value.Replace("====", "");
                    modifictionString = modifictionString.Insert(0, "\n");

                    markupToSort = markupToSort.Replace(match.Value, modifictionString);
                }
            }


            //find all matches by subtitles
            MatchCollection oneForMatchViewScollection = Regex.Matches(markupToSort, oneForexpSubTiltleMarkupCount);
            if (oneForMatchViewScollection.Count > 0)
            {
                foreach (Match match in oneForMatchViewScollection)
                {
                    string modifictionString = match.Value.Replace("===", "");
                    modifictionString = modifictionString.Insert(0, "\n");
                    markupToSort = markupToSort.Replace(match.Value, modifictionString);
                }
            }


            //find all matches by title
            MatchCollection oneForMatchViewTitleScollection = Regex.Matches(markupToSort, oneForexpTitleMarkupCount);
            if (oneForMatchViewTitleScollection.Count > 0)
            {
                foreach (Match match in oneForMatchViewTitleScollection)
                {
                    string modifictionString = match.Value.Replace("==", "");
                    modifictionString = modifictionString.Insert(0, "\n");

                    markupToSort = markupToSort.Replace(match.Value, modifictionString);
                }
            }

            // Removes any equals sign that survived, including the one left from a run of five and
            // any sign in ordinary text.
            if (markupToSort.Contains("="))
            {
                markupToSort = markupToSort.Replace("=", "");
            }
            return markupToSort;
        }

        /// <summary>
        /// Downloads the URL's body as a string, blocking the calling thread until it finishes. Any
        /// failure, including a malformed URL, shows the closing dialog and returns an empty
        /// string, so callers must treat an empty result as failure; an empty body looks the same.
        /// </summary>
        public static string GetJsonWeb(Activity activity, string url)
        {
            string repLawNamesJson = "";
            try
            {
                using (WebClient client = new WebClient())
                {
                    System.Uri uri = new System.Uri(url);
                    repLawNamesJson = client.DownloadString(uri);
                }

                return repLawNamesJson;
            }
            catch (Exception)
            {
                DialogWithEndActivity(activity, "An error occured whilst trying to download a list of available updates, please ensure you have a working data plan.");
                return "";
            }
        }

        /// <summary>
        /// Puts the ActionBar layout in place of the title and wires three views from it to open
        /// external web pages through view intents. All three ids must be found once the custom
        /// view is set; otherwise FindViewById returns null and attaching the handler throws.
        /// </summary>
        public static void SetActionBarKitKat(Activity activity)
        {

            activity.ActionBar.SetCustomView(Resource.Layout.ActionBar);

            activity.ActionBar.SetDisplayShowTitleEnabled(false);

            RelativeLayout fb = activity.FindViewById<RelativeLayout>(Resource.Id.facebook);
            fb.Click += (o, e) =>
            {
                // Facebook code
                Android.Net.Uri uri = Android.Net.Uri.Parse("https://www.facebook.com/ExampleMovementPage/");
                // A view intent with a web URI lets the system choose the app that opens the page.
                Intent intent = new Intent(Intent.ActionView, uri);
                activity.StartActivity(intent);
            };
            RelativeLayout twit = activity.FindViewById<RelativeLayout>(Resource.Id.twitter);
            twit.Click += (o, e) =>
            {
                // Twitter code
                Android.Net.Uri uri = Android.Net.Uri.Parse("https://twitter.com/ExampleMovementPage");
                Intent intent = new Intent(Intent.ActionView, uri);
                activity.StartActivity(intent);
            };
            RelativeLayout calBtn = activity.FindViewById<RelativeLayout>(Resource.Id.calanderButton);
            calBtn.Click += (o, e) =>
            {
                Android.Net.Uri uri = Android.Net.Uri.Parse("https://play.google.com/store/apps/details?id=org.example.period_and_school_calender");
                Intent intent = new Intent(Intent.ActionView, uri);
                activity.StartActivity(intent);
            };
        }
    }
}
