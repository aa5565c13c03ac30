/*
 * Names four heading levels, from MainHeading down through SubSubHeading to Normal.
 */
using Android.Content;

namespace ZimbabweLawsApplication.Model.NonEntity
{
    public enum TypesOfRepLawHeading
    {
        MainHeading,
        SubHeading,
        SubSubHeading,
        Normal
    }

}
