/*
 * SQLite table mappings for the app's local database: law texts with their category, category
 * names, user settings, installed and hidden update numbers, and a flag row. Classes marked
 * PrimaryKey and AutoIncrement get database-assigned ids.
 */
using SQLite;

namespace ZimbabweLawsApplication.Model
{
    /// <summary>
    /// One law: its title, raw text and category name as a plain string.
    /// </summary>
    [Table("RepLaw")]
    public class RepLaw
    {

        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }
        public string Title { get; set; }
        public string ReplawRawContent { get; set; }
        public string Category { get; set; }


    }

    [Table("HiddenUpdates")]
    public class HiddenUpdates
    {
        public int Id { get; set; }
        public int HiddenUpdatesIds { get; set; }
    }


    [Table("InitialLoadTrue")]
    public class InitialLoadTrue
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }

        public bool SetInitialText { get; set; }
    }


    [Table("InstalledUpdates")]
    public class InstalledUpdates
    {
        public int Id { get; set; }
        /// <summary>
        /// Compared with each feed entry's updateNumber in UpdatesListActivity.SortData; a match
        /// hides that update from the online list.
        /// </summary>
        public int UpdateNumber { get; set; }
    }

    [Table("RepLawCategories")]
    public class RepLawCategories
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }
        public string Name { get; set; }
    }

    [Table("Settings")]
    public class UserSettings
    {
        [PrimaryKey, AutoIncrement, Column("Id")]
        public int Id { get; set; }
        public int PreferedLanguage { get; set; }
        public string CurrentTermsEng { get; set; }
        public string CurrentTermsNdebele { get; set; }
        public string CurrentTermsShona { get; set; }
        /// <summary>
        /// Read in UpdatesListActivity.OnCreate to choose the action bar setup.
        /// </summary>
        public bool IsHigherThanJellyBean { get; set; }
       
        public string Copyright { get; set; }
        public bool AgreedToTerms { get; set; }

        public bool ForcedDownload { get; set; }

        public string About { get; set; }

    }

}
