/*
 * Shapes for server JSON deserialized with Newtonsoft.Json: the full law list, a single update
 * with an optional law payload, and the list of available updates. Property names, as spelled, are
 * the JSON keys, so renaming them stops those values from loading.
 */
namespace ZimbabweLawsApplication.Model.NonEntity
{
    public class JsonRepLawModel
    {
        public Allreplaw[] allRepLaw { get; set; }
    }

    public class Allreplaw
    {
        public int Id { get; set; }
        public string TitleName { get; set; }
        public string TextContent { get; set; }
        public string Category { get; set; }
    }


    public class JsonRepLawUpdateModel
    {
        public Update update { get; set; }
    }

    public class Update
    {
        public string updateNotice { get; set; }
        public string updateDateCreated { get; set; }
        public int updateNumber { get; set; }
        public int updateType { get; set; }
        public Updatereplawobject UpdateRepLawObject { get; set; }
    }

    public class Updatereplawobject
    {
        public string catergory { get; set; }
        public int catergoryId { get; set; }
        public string repLawTitle { get; set; }
        public int repLawId { get; set; }
        public string repLawContent { get; set; }
        public string replaceCatergory { get; set; }
        public string replaceRepLaw { get; set; }
    }




    public class JsonUpdateList
    {
        /// <summary>
        /// Filled by JsonConvert.PopulateObject in UpdatesListActivity.SortData; stays null when
        /// the key is absent.
        /// </summary>
        public Updatelist[] updateList { get; set; }
    }

    public class Updatelist
    {
        /// <summary>
        /// Matched against InstalledUpdates.UpdateNumber to filter out installed updates.
        /// </summary>
        public int updateNumber { get; set; }
        public string updateDate { get; set; }
        public string updateNotice { get; set; }
    }


}
