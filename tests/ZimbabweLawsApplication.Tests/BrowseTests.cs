/*
 * Tests browsing RepLaw by category, reading one law split into pieces, the error for a law with
 * no text, the About screen, and Helper.GetOrderedSequence called directly. The screen tests start
 * from OpenMainMenu on the fresh database PhoneTest gives each test. They send commands through Do
 * and pick view texts out of the printed screen with Texts.
 */
using System;
using System.Linq;
using Xunit;
using ZimbabweLawsApplication.DatabaseR;
using ZimbabweLawsApplication.Helpers;
using ZimbabweLawsApplication.Model;
using ZimbabweLawsApplication.Model.NonEntity;

namespace ZimbabweLawsApplication.Tests
{
    public class BrowseTests : PhoneTest
    {
        [Fact]
        public void CategoriesInTitleOrderThenTheLawsOfOneThenALawInPieces()
        {
            OpenMainMenu();
            string screen = Do("tap Main_btnRepLaw");
            // The categories come in title-number order 1, 2, 5, 10; plain string order would put
            // "Title 10" before "Title 2".
            Assert.Equal(new[] { "Title 1 : Children", "Title 2 : Rights and Freedoms", "Title 5 : Courts and Justice", "Title 10 : Labour and Employment" },
                Texts(screen, "AltReplawListItem_NameTextView"));

            // Index 1 opens the second category, "Title 2 : Rights and Freedoms".
            screen = Do("item Category_lstView 1");
            Assert.Equal(new[] { "Equality and Dignity", "Freedom of Expression", "Right to Personal Liberty" }, Texts(screen, "AltReplawListItem_NameTextView"));

            screen = Do("item ReplawsList_lstView 0");
            Assert.Equal("Equality and Dignity", Texts(screen, "RepLawOffline_lblTitle").Single());
            // Every heading and text piece of the law is its own TextView: first the intro text
            // that stands before the first heading, then that heading. There are seven pieces in
            // all, and none keeps the "=" heading marks.
            var pieces = Texts(screen, "TextView");
            Assert.Equal(new[] { "This RepLaw sets out, in plain words, how every person is to be treated as an equal.", "Equal Treatment" }, pieces.Take(2));
            Assert.Equal(7, pieces.Length);
            Assert.DoesNotContain(pieces, p => p.Contains("="));

            // Back walks the history one screen at a time: law, then list, then categories.
            Assert.Contains("== List of RepLaw ==", Do("back"));
            Assert.Contains("== Select Category ==", Do("back"));
        }

        [Fact]
        public void ALawThatCannotBeShownGivesTheErrorDialog()
        {
            OpenMainMenu();
            // The law has a title and a category but no ReplawRawContent. It is written straight
            // into the database, so its row is then found by title.
            Database.InsertRepLaw(Phone.Top, new RepLaw { Title = "Without Text", Category = "Title 1 : Children" });
            Do("tap Main_btnRepLaw");
            // Index 0 is "Title 1 : Children", the category the law was given.
            int row = Array.IndexOf(Texts(Do("item Category_lstView 0"), "AltReplawListItem_NameTextView"), "Without Text");

            string screen = Do("item ReplawsList_lstView " + row);
            // Opening it gives the error dialog, not the law. Dismissing the dialog leaves the law
            // list on screen.
            Assert.Contains("[Dialog] Error Occured: Sorry. If error persists, please try re-downloading the mobile application", screen);
            Assert.Contains("== List of RepLaw ==", Do("ok"));
        }

        [Fact]
        public void AboutShowsTheStoredTextWithTheTermsLinkHidden()
        {
            OpenMainMenu();
            string screen = Do("tap Main_btnAbout");
            Assert.StartsWith("The My Rights - General Version, is an application that contains RepLaw", Texts(screen, "About_lblAboutText").Single());
            // The terms link view is left off the About screen altogether.
            Assert.DoesNotContain("About_lblTermsAndConditions", screen);
            Assert.Contains("== Main Menu ==", Do("back"));
        }

        /// <summary>
        /// Two "=" marks give a MainHeading, three a SubHeading and four a SubSubHeading. Text
        /// before the first heading becomes a Normal piece. In the last case, headings repeat by
        /// name at the same or another level, and each must still come at its own place in the
        /// text.
        /// </summary>
        [Theory]
        [InlineData("Intro text here.\n== First Heading ==\nBody one.", "Normal:Intro text here.|MainHeading:First Heading|Normal:Body one.")]
        [InlineData("== Only Heading ==\nThe body of the law.", "MainHeading:Only Heading|Normal:The body of the law.")]
        [InlineData("== Part One ==\nText A.\n=== Section One ===\nText B.\n==== Detail One ====\nText C.\n== Part Two ==\nText D.",
            "MainHeading:Part One|Normal:Text A.|SubHeading:Section One|Normal:Text B.|SubSubHeading:Detail One|Normal:Text C.|MainHeading:Part Two|Normal:Text D.")]
        [InlineData("== Part ==\nText A.\n=== Rights ===\nText B.\n== Rights ==\nText C.\n== Part ==\nText D.",
            "MainHeading:Part|Normal:Text A.|SubHeading:Rights|Normal:Text B.|MainHeading:Rights|Normal:Text C.|MainHeading:Part|Normal:Text D.")]
        public void HeadingsAndTextComeInTheOrderOfTheText(string content, string expected)
        {
            // Called with a null activity, the stripped text and the raw text.
            var ordered = Helper.GetOrderedSequence(null, content.WikiMarkUpRemove(), content);
            Assert.Equal(expected, string.Join("|", ordered.Select(o => o.TypesOfHeading + ":" + o.Heading)));
        }
    }
}
