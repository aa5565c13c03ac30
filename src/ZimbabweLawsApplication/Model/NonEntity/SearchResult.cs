/*
 * Plain result record; the updates screen reuses it for update number, date and notice.
 */
namespace ZimbabweLawsApplication.Model.NonEntity
{
    public class SearchResult
    {
        public int RepLawId { get; set; }
        public string ReplawTitle { get; set; }
        public string RepLawCatergory { get; set; }
        public string SnippetExtract { get; set; }
    }
}
