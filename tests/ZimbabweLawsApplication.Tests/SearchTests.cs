/*
 * Tests search through the screens: results ten to a page, paging both ways, opening a result's
 * law, and terms that are too short or not found. Helper.SearchContent is also called directly to
 * check the snippet's shape.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using ZimbabweLawsApplication.Helpers;
using ZimbabweLawsApplication.Model;

namespace ZimbabweLawsApplication.Tests
{
    public class SearchTests : PhoneTest
    {
        private string Search(string term)
        {
            OpenMainMenu();
            Do("tap Main_btnSearch");
            Do("type txtSearchBox " + term);
            return Do("tap btnSearch");
        }

        [Fact]
        public void ResultsComeTenAPageAndOneOpensItsLaw()
        {
            string screen = Search("person");
            // "person" has 21 hits, so the pages are 1-10, 11-20 and 21-21; the first page shows
            // no Previous button.
            Assert.Equal("Displaying 1-10 of 21.", Texts(screen, "lblHeading").Single());
            Assert.Equal(10, Regex.Matches(screen, @"Button ""Open RepLaw""").Count);
            Assert.Equal("EQUALITY AND DIGNITY", Texts(screen, "TextView")[0]);
            // Result texts are uppercased, and each snippet starts and ends with "...".
            Assert.Matches(@"^\.\.\..*EVERY PERSON IS TO BE TREATED.*\.\.\.$", Texts(screen, "TextView")[1]);
            Assert.DoesNotContain("btnPrevious", screen);

            screen = Do("tap btnNext");
            Assert.Equal("Displaying 11-20 of 21.", Texts(screen, "lblHeading").Single());
            Assert.Contains("btnPrevious", screen);
            string title = Texts(screen, "TextView")[0];

            // Taps the "#n" id of the first Open RepLaw button on page two. The opened law's
            // title, uppercased, equals that result's title.
            screen = Do("tap " + Regex.Match(screen, @"(#\d+) Button ""Open RepLaw""").Groups[1].Value);
            Assert.Contains("== RepLaw ==", screen);
            Assert.Equal(title, Texts(screen, "RepLawOffline_lblTitle").Single().ToUpper());

            // Back returns to page two, not page one, so Next gives 21-21.
            Do("back");
            Assert.Equal("Displaying 21-21 of 21.", Texts(Do("tap btnNext"), "lblHeading").Single());
            Assert.Equal("Displaying 11-20 of 21.", Texts(Do("tap btnPrevious"), "lblHeading").Single());
        }

        [Fact]
        public void AShortTermIsRefusedAndAMissingOneSaysSo()
        {
            // "pe" has two characters and is refused. The search box stays on screen, so the next
            // type command goes into it.
            Assert.Contains("Toast: Please enter a search term with 3 or more characters", Search("pe"));
            Do("type txtSearchBox spaceship");
            string screen = Do("tap btnSearch");
            Assert.Contains("Sorry, No results where found for spaceship, try using exact terms", screen);
            Assert.DoesNotContain("Open RepLaw", screen);
        }

        [Fact]
        public void EveryWholeWordOccurrenceGivesAMarkedSnippetAroundIt()
        {
            // The hits sit after 150 'a's and before 150 'b's. Only whole words match, in any
            // case: "person" and "Person" give the 2 results, while "persons" and "personal" give
            // none.
            var law = new RepLaw { Id = 7, Title = "T", Category = "C", ReplawRawContent = new string('a', 150) + " person persons personal Person " + new string('b', 150) };
            var results = Helper.SearchContent(null, "person", law);

            Assert.Equal(2, results.Count);
            Assert.All(results, r => Assert.Equal(7, r.RepLawId));
            string snippet = results[0].SnippetExtract;
            // The snippet keeps at least 97 but under 100 of the uppercased letters before the
            // marked word. Markup and dots included, it stays within 202 characters.
            Assert.Contains(new string('A', 97) + " <b><i><u>PERSON</u></i></b> PERSONS", snippet);
            Assert.StartsWith("...", snippet);
            Assert.EndsWith("...", snippet);
            Assert.DoesNotContain(new string('A', 100), snippet);
            Assert.True(snippet.Length <= 196 + 6);
        }
    }
}
