/*
 * Wraps one SQLite database file with static helpers, and each helper opens its own connection on
 * MyEnvironment.connectionPath and closes it before returning. SetupDatabase is meant to run
 * first. When no UserSettings row exists, it seeds the law and category tables from the bundled
 * RepLawUse.json asset and writes the settings row last. The readers copy whole tables into lists,
 * and the lookups then filter those lists in memory. Writers load a row by primary key and then
 * update or delete it. Most failures are caught, reported through Helper.DialogWithEndActivity,
 * and turned into a fallback value instead of an exception.
 */
using SQLite;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using ZimbabweLawsApplication.Model;
using Newtonsoft.Json;
using System.IO;
using ZimbabweLawsApplication.Model.NonEntity;
using ZimbabweLawsApplication.Helpers;

namespace ZimbabweLawsApplication.DatabaseR
{
    public static class Database
    {
        /// <summary>
        /// Returns true only on the call that finds the InitialLoadTrue table empty and inserts its
        /// first row with the flag set. Every later call returns false, and so does a failure,
        /// after the dialog. CreateTable comes first so that Count works on a fresh database.
        /// </summary>
        public static bool SetInitialText(Activity activity)
        {
            try
            {
                bool returnBoolean = true;

                using (var db = new SQLiteConnection(MyEnvironment.connectionPath))
                {
                    db.CreateTable<InitialLoadTrue>();
                    var settingsTable = db.Table<InitialLoadTrue>();
                    if (settingsTable.Count() == 0)
                    {
                        InitialLoadTrue loadSetting = new InitialLoadTrue();
                        loadSetting.SetInitialText = true;

                        db.Insert(loadSetting, typeof(InitialLoadTrue));

                        returnBoolean = true;
                    }
                    else
                    {
                        returnBoolean = false;
                    }
                }

                return returnBoolean;
            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, "Failed to setup database", "ERROR OCCURED", "Close");
                return false;
            }
        }

        /// <summary>
        /// Loads the InitialLoadTrue row with primary key 1 and clears its flag. Get throws when no
        /// row has that key, for example before SetInitialText has ever run, and that case ends in
        /// the dialog.
        /// </summary>
        public static void UpdateInitialText(Activity activity)
        {
            try
            {
                using (var db = new SQLiteConnection(MyEnvironment.connectionPath))
                {
                    InitialLoadTrue setToFalse = db.Get<InitialLoadTrue>(1);

                    setToFalse.SetInitialText = false;

                    db.Update(setToFalse, typeof(InitialLoadTrue));
                }
            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, "Failed to setup database", "ERROR OCCURED", "Close");
            }
        }


        /// <summary>
        /// An existing UserSettings row is the marker that seeding already finished. With a row
        /// present the method returns true at once; with none it seeds through
        /// InitialDatabaseSetup. Exceptions thrown during seeding also land in this catch, so a
        /// failed seed returns false after the dialog.
        /// </summary>
        public static bool SetupDatabase(Activity activity)
        {
            try
            {
                using (var db = new SQLiteConnection(MyEnvironment.connectionPath))
                {
                    db.CreateTable<UserSettings>();

                    var Table = db.Table<UserSettings>();
                    if (Table.Count() == 0)
                    {
                        return InitialDatabaseSetup(activity, db);
                    }
                    return true;
                }

            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, "Failed to setup database", "ERROR OCCURED", "Close");
                return false;
            }
        }

        /// <summary>
        /// Seeds in a fixed order: create the tables, empty the RepLaw and category tables, parse
        /// the asset, insert the categories, insert the laws, and last of all insert the settings
        /// row. Because the marker row comes last, a failure at any earlier step leaves no marker,
        /// and the next SetupDatabase call starts over. The drop-and-recreate steps then clear rows
        /// left by the partial run, so laws are not inserted twice. Nothing is caught here, so
        /// errors go to the caller's catch.
        /// </summary>
        private static bool InitialDatabaseSetup(Activity activity, SQLiteConnection dbc)
        {
            //create tables.
            dbc.CreateTable<RepLaw>();
            dbc.CreateTable<RepLawCategories>();
            dbc.CreateTable<InstalledUpdates>();
            dbc.CreateTable<HiddenUpdates>();

            var table = dbc.Table<RepLaw>();

            if (table.Count() > 0)
            {
                //drop table if it holds data and create it again
                dbc.DropTable<RepLaw>();

                dbc.CreateTable<RepLaw>();

            }


            var catTable = dbc.Table<RepLawCategories>();

            if (catTable.Count() > 0)
            {
                //drop table if it holds data and create it again
                dbc.DropTable<RepLawCategories>();

                dbc.CreateTable<RepLawCategories>();
            }

            //-----------//parse json and insert data.-------------//

            //read json from assets
            JsonRepLawModel repLawsJson = new JsonRepLawModel();

            string jsonString = "";

            using (StreamReader sr = new StreamReader(activity.Assets.Open("RepLawUse.json")))
            {
                jsonString = sr.ReadToEnd();
            }

            // PopulateObject fills the existing model instance from the text, and its allRepLaw
            // collection drives both the category list and the law rows below.
            JsonConvert.PopulateObject(jsonString, repLawsJson);

            //collect categories and the RepLaws to insert
            var rpLaw = new List<RepLaw>();

            var categories = new List<string>();

            // Each asset entry becomes one RepLaw row, kept in asset order. The categories list
            // keeps only the first occurrence of each distinct category string, compared
            // case-sensitively, so there are never more categories than laws.
            foreach (var law in repLawsJson.allRepLaw)
            {
                if (!categories.Contains(law.Category))
                {
                    categories.Add(law.Category);
                }

                rpLaw.Add(new RepLaw
                {
                    Title = law.TitleName,
                    Category = law.Category,
                    ReplawRawContent = law.TextContent,
                });
            }

            //----fix category names to be in the correct order------//
            string regex = @"Title \d :";

            var replaceVals = new List<string>();

            // Plain string sorting puts "Title 10 : ..." before "Title 2 : ..." because '1' sorts
            // before '2' at the seventh character. The pattern matches a single digit followed by
            // " :" only, so "Title 2 :" becomes "Title 02 :" while two-digit titles are left
            // alone, and "Title 02" then sorts ahead of "Title 10". Only the first match in each
            // name is used, and its padded form is remembered in replaceVals so it can be undone
            // later.
            for (int i = 0; i < categories.Count; i++)
            {
                var match = Regex.Match(categories[i], regex);

                if (match.Success)
                {
                    // Index 6 is the digit itself, right after the six characters of "Title ", so
                    // the zero goes directly in front of it.
                    var newVal = match.Value.Insert(6, "0");

                    categories[i] = categories[i].Replace(match.Value, newVal);
                    replaceVals.Add(newVal);
                }
            }

            categories.Sort();

            //reordering should have taken place at this point

            //need to fix old values and insert categories

            foreach (var cat in categories)
            {

                // Undoes the padding before each insert: Remove(6, 1) drops the added zero, so
                // "Title 02 :" goes back to "Title 2 :". This keeps stored category names matching
                // the Category strings on the laws, which GetRepLawForCategory compares exactly.
                // Names that were never padded pass through unchanged, and the categories go in
                // one by one in the sorted sequence.
                var fixCat = cat;

                foreach (var val in replaceVals)
                {
                    if (fixCat.Contains(val))
                    {
                        var newCatVal = val.Remove(6, 1);
                        fixCat = fixCat.Replace(val, newCatVal);
                    }
                }

                dbc.Insert(new RepLawCategories { Name = fixCat });

            }

            //insert the RepLaws
            foreach (var law in rpLaw)
            {
                dbc.Insert(law, typeof(RepLaw));
            }

            UserSettings setting = new UserSettings();
            setting.AgreedToTerms = false;
            setting.About = "The My Rights - General Version, is an application that contains RepLaw (Repackaged Law - a representation of legislation) that assists the user to quickly reference the RepLaw for the purposes of later searching actual laws. Law's are dynamic and continually change, it is recommended to always use the update feature to update to any other RepLaws that will be made available.\n\nThe General Version is a version of the My Right application that is not targeted at a specific population, it is the version that contains most of the RepLaw. In the near future, we will be releasing specific versions targeted at specific populations, that include but not limited to Children, Women, Workers (In the work environment) and others, that will be more user friendly toward the population being targeted and will have specific RepLaw for the population, including information on common violations experienced by the population and information on how to seek justice. If you would like to participate, you can email info@civiclearningtrust.example\n\nABOUT CIVIC LEARNING TRUST\n\nOur main objective is to educate society of the rights and freedoms they are afforded by the Government, in a bid to bring about and/or sustain a culture of Human Rights, where it exists or where it doesn’t.\n\nHuman rights education is a critical means of instilling the knowledge, skills, attitudes and values that can foster a culture of human rights (Amnesty International, 2012). Hence, we believe willful violations and / or violations committed in ignorance are likely to decrease in a community that knows their rights as well as the rights of others.\n\nWhen people normally talk about human rights violations, they normally picture violent acts that include blood and torture being done to members of the public perhaps from actors such as Government officials, politicians or other authority figures. Whilst these acts indeed are human rights violations and perhaps the worst kind of human rights violation cases, requiring immediate response from everyone to ensure that these violations are dealt with and never happen again, sadly though, these aren’t the only human rights violations that take place.Most often, these type of violations don’t just happen overnight but happen through a process of desensitization, where what is considered “small” offences are committed prior and lead up to a person feeling confident in performing these gross human rights violations.\n\nEleanor Roosevelt, one of the principal drafters of the Universal Declaration of Human Rights said:\n“Where, after all, do universal human rights begin? In small places, close to home, so close and so small that they are the world of the individual person, the neighborhood s/he lives in, the school or college s/he attends, the factory, farm, or office where s/he works…unless these rights have meaning there, they have little meaning anywhere”\n\nCivic Learning Trust looks at human rights from a micro perspective. Violations that normally occur in homes and communities can include aspects such as child labor, neglect, bullying, unfair discrimination (for example, along gender lines), and most often are not classified or even considered as human rights violations yet in the truest form of each violation, a person is still denied their right to exercise a freedom they are entitled to. Some of these violations become common practice and become part and parcel of “acceptable” culture. Some of these violations happen because of a lack of knowledge, unfortunately the damage to victims is much the same.\n\nOur primary tool of choice in fighting human rights violations is education. Educating the community on how to read and understand their rights, in addition to making such rights (be it from the constitution or any other legislature) easily accessible in a convenient and user friendly manner. Knowledge is power over abuse. The United Nations suggests that Human rights education and training is essential for the promotion of universal respect for and observance of all human rights and fundamental freedoms for all (United Nations, 2012) in addition, The World Conference on Human Rights stated in the Vienna Declaration and Programme of Action(cited in Amnesty International, 2012) that human rights education, training and public information were essential for the promotion and achievement of stable and harmonious relations among communities and for fostering mutual understanding, tolerance and peace.\n\nIn summation, human rights education or training is one such solution that can bring about positive human rights characteristics in individuals and a nation.\n\nReferences\nAmnesty International, A. (2012). Becoming a Human Rights Friendly School : A GUIDE FOR SCHOOLS AROUND THE WORLD.London: Amnesty International secretariat.\n\nUnited Nations, U. (2012).United Nations Declaration on Human Rights Education and Training. NewYork: United Nations.\n";

            setting.CurrentTermsEng = "All use of this application is subject to the following Terms and Conditions. If you do not agree with these Terms and Conditions, please do not access or use this application. These terms may be changed by Civic Learning Trust at any time without notice. Your use of this application constitutes your agreement to be bound by these terms. \n\nAll the information and material in this application is RepLaw. RepLaw stands for Repackaged Law. RepLaw is a representation of law however RepLaw is differentiated from the actual law of a country because RepLaw has a number of shortcomings which include, but are not limited to accuracy of information, human error, formatting and outdated information. You agree that you understand that this application contains only RepLaw and nothing else and you agree that you will use any information you get from the RepLaw in this application only for the purpose of getting a reference point whereby you can search actual laws that can be purchased from Government printers. RepLaw does NOT constitute legal advice or any other professional advice. If you require legal advice, you should seek competent legal counsel to advise you. The contents of this application do not necessarily represent the opinions of Civic Learning Trust or its donors/affiliates.  \n\nCivic Learning Trust does not guarantee that this application will be available without interruption, that any defects, errors, omissions  will be corrected.\n\nYou agree that Civic Learning Trust and its donors/ affiliates will have no liability for any damage arising from the misuse of any material and/or information and/or RepLaw provided in this application. Using the information and/or material and/or RepLaw from this application without first cross checking it with actual laws that can be purchased at Government Printers and secondly, without seeking the advice of legal counsel constitutes a misuse of the information and/or material and/or RepLaw found in this application.";
            setting.Copyright = "";


            dbc.Insert(setting);

            return true;
        }

        /// <summary>
        /// Copies every InstalledUpdates row into a new list. On failure it returns whatever was
        /// copied before the exception, normally nothing, after the dialog.
        /// </summary>
        public static List<InstalledUpdates> GetInstalledUpdates(Activity activity)
        {
            var returnList = new List<InstalledUpdates>();

            try
            {
                using (var db = new SQLiteConnection(MyEnvironment.connectionPath))
                {
                    var installedUpdates = db.Table<InstalledUpdates>();

                    if (installedUpdates != null)
                    {
                        if (installedUpdates.Count() > 0)
                        {
                            foreach (var update in installedUpdates)
                            {
                                returnList.Add(update);
                            }
                        }
                    }

                    return returnList;
                }
            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, "Failed to retrieve your current updated list", "ERROR OCCURED", "Close");
                return returnList;
            }
        }

        /// <summary>
        /// Adds one InstalledUpdates row holding updateNumber. It returns true on success and false
        /// after the dialog.
        /// </summary>
        public static bool InsertInstallUpdate(Activity activity, int updateNumber)
        {
            try
            {
                using (var db = new SQLiteConnection(MyEnvironment.connectionPath))
                {
                    InstalledUpdates insertObject = new InstalledUpdates();
                    insertObject.UpdateNumber = updateNumber;

                    db.Insert(insertObject, typeof(InstalledUpdates));

                    return true;
                }
            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, "Failed to insert update record", "ERROR OCCURED", "Close");
                return false;
            }
        }


        /// <summary>
        /// Reads the whole category table into a list. On failure the returned list is empty or
        /// only partly filled.
        /// </summary>
        public static List<RepLawCategories> GetAllCatergories(Activity activity)
        {
            var returnList = new List<RepLawCategories>();

            try
            {
                using (var db = new SQLiteConnection(MyEnvironment.connectionPath))
                {
                    var cat = db.Table<RepLawCategories>();

                    foreach (var c in cat)
                    {
                        returnList.Add(c);
                    }
                }

                return returnList;
            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, "Failed to get category list", "ERROR OCCURED", "Close");
                return returnList;
            }
        }

        /// <summary>
        /// Projects GetAllCatergories onto names, so a read failure shows that method's dialog and
        /// yields an empty or short list here.
        /// </summary>
        public static List<string> GetAllCategoryNames(Activity activity)
        {
            var returnList = new List<string>();

            var dbData = GetAllCatergories(activity);

            foreach (var cat in dbData)
            {
                returnList.Add(cat.Name);
            }

            return returnList;
        }

        /// <summary>
        /// Loads every RepLaw row, content included, into memory, and the lookups below filter this
        /// list instead of querying. On failure the result is never empty: it is a one-item list
        /// holding a placeholder whose Title, Category and content are "Error" and whose Id is 1.
        /// </summary>
        public static List<RepLaw> GetAllRepLaws(Activity activity)
        {
            var returnLaws = new List<RepLaw>();

            try
            {
                using (var db = new SQLiteConnection(MyEnvironment.connectionPath))
                {
                    var laws = db.Table<RepLaw>();

                    foreach (var law in laws)
                    {
                        returnLaws.Add(law);
                    }
                }

                return returnLaws;
            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, "Could not get RepLaws from the database", "ERROR OCCURED", "Close");
                var errorList = new List<RepLaw>();
                errorList.Add(new RepLaw { Title = "Error", Category = "Error", ReplawRawContent = "Error", Id = 1 });
                return errorList;
            }

        }


        /// <summary>
        /// Filters GetAllRepLaws in memory with exact, case-sensitive equality on Category. After a
        /// load failure the only row is the placeholder with Category "Error", so asking for "Title
        /// 2 : Rights" returns zero laws, and only a request for "Error" gets the placeholder.
        /// </summary>
        public static List<RepLaw> GetRepLawForCategory(Activity activity, string categoryName)
        {

            var returnLaws = new List<RepLaw>();

            var dbData = GetAllRepLaws(activity);

            try
            {

                returnLaws = dbData.Where(r => r.Category == categoryName).ToList();
            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, String.Format("Could not get Replaw associated with {0} from the database", categoryName), "ERROR OCCURED", "Close");
                returnLaws.Add(new RepLaw { Title = "Error", ReplawRawContent = "Error", Category = "Error", Id = 1 });
                return returnLaws;
            }

            return returnLaws;
        }

        /// <summary>
        /// Adds the object as a new row. A failure only shows the dialog and does not tell the
        /// caller.
        /// </summary>
        public static void InsertRepLaw(Activity activity, RepLaw repLawToSave)
        {
            try
            {
                using (var db = new SQLiteConnection(MyEnvironment.connectionPath))
                {
                    db.Insert(repLawToSave, typeof(RepLaw));
                }
            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, "Failed To Save RepLaw Update", "ERROR OCCURED", "Close");
            }
        }

        /// <summary>
        /// Searches the in-memory category list with First, which throws InvalidOperationException
        /// when no category has that Id. That exception is not caught here and reaches the caller.
        /// </summary>
        public static string GetCatergoryNameFromId(Activity activity, int catergoryId)
        {
            var dbCatData = GetAllCatergories(activity);

            return dbCatData.First(c => c.Id == catergoryId).Name;
        }

        public static void InsertCatergory(Activity activity, RepLawCategories catergoryToSave)
        {
            try
            {
                using (var db = new SQLiteConnection(MyEnvironment.connectionPath))
                {
                    db.Insert(catergoryToSave, typeof(RepLawCategories));
                }
            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, "Failed to save catergory", "ERROR OCCURED", "Close");
            }
        }


        /// <summary>
        /// Finds the law by Id in the full in-memory list. When nothing matches, First throws and
        /// the method returns a fresh RepLaw with "Error" as its Title and content and the default
        /// Id. After a load failure, Id 1 matches the placeholder and comes back without a second
        /// dialog, while any other Id gets one.
        /// </summary>
        public static RepLaw GetRepLawById(Activity activity, int id)
        {
            var returnObject = new RepLaw();

            var dbData = GetAllRepLaws(activity);

            try
            {
                returnObject = dbData.First(r => r.Id == id);

            }
            catch (Exception)
            {
                returnObject.Title = "Error";
                returnObject.ReplawRawContent = "Error";
                Helper.DialogWithEndActivity(activity, String.Format("Could not get RepLaw with Id {0} from the database", id), "ERROR OCCURED", "Close");
                return returnObject;
            }

            return returnObject;
        }

        /// <summary>
        /// Loads the stored row by Id and copies only Category, content and Title onto it before
        /// saving, so the key stays the same. Get throws when no row has that Id, which ends in the
        /// dialog and leaves the table unchanged.
        /// </summary>
        public static void UpdateRepLaw(Activity activity, RepLaw repLawToEdit)
        {
            try
            {
                using (var db = new SQLiteConnection(MyEnvironment.connectionPath))
                {
                    var laws = db.Get<RepLaw>(repLawToEdit.Id);

                    laws.Category = repLawToEdit.Category;
                    laws.ReplawRawContent = repLawToEdit.ReplawRawContent;
                    laws.Title = repLawToEdit.Title;

                    db.Update(laws, typeof(RepLaw));
                }
            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, "Failed to update RepLaw", "ERROR OCCURED", "Close");
            }
        }

        /// <summary>
        /// Deletes the row as loaded from the database, not the passed object. If the Id does not
        /// exist, Get throws, nothing is deleted, and the dialog appears.
        /// </summary>
        public static void DeleteRepLaw(Activity activity, RepLaw repLawToEdit)
        {
            try
            {
                using (var db = new SQLiteConnection(MyEnvironment.connectionPath))
                {
                    var laws = db.Get<RepLaw>(repLawToEdit.Id);


                    db.Delete(laws);
                }
            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, "Failed to delete RepLaw", "ERROR OCCURED", "Close");
            }
        }

        /// <summary>
        /// Expects the single settings row to have primary key 1. On failure it returns an unsaved
        /// object with both flags false and "Error" as its terms text.
        /// </summary>
        public static UserSettings GetSettings(Activity activity)
        {
            try
            {
                using (var db = new SQLiteConnection(MyEnvironment.connectionPath))
                {
                    return db.Get<UserSettings>(1);
                }
            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, "Could not retrieve user settings", "ERROR OCCURED", "Close");
                return new UserSettings { AgreedToTerms = false, IsHigherThanJellyBean = false, CurrentTermsEng = "Error" };
            }
        }

        public static void UpdateSettings(Activity activity, UserSettings currentSettings)
        {
            try
            {
                using (var db = new SQLiteConnection(MyEnvironment.connectionPath))
                {
                    var setting = db.Get<UserSettings>(1);

                    setting.AgreedToTerms = currentSettings.AgreedToTerms;
                    setting.IsHigherThanJellyBean = currentSettings.IsHigherThanJellyBean;

                    db.Update(setting, typeof(UserSettings));
                }
            }
            catch (Exception)
            {
                Helper.DialogWithEndActivity(activity, "Failed to save settings", "ERROR OCCURED", "Close");
            }
        }
    }
}
