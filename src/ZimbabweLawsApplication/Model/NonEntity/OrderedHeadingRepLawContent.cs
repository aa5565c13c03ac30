/*
 * Records one heading found in a law's text: its kind, its text and its start position.
 */
using ZimbabweLawsApplication.Helpers;

namespace ZimbabweLawsApplication.Model.NonEntity
{
    public class OrderedHeadingRepLawContent
    {
        public int StartPositionOfHeading { get; set; }
        public TypesOfRepLawHeading TypesOfHeading { get; set; }
        public string Heading { get; set; }
    }
}
