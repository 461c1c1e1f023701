/*
 * Calls the core directly against the local server, and switches to Down with Phone.UseServer to
 * test the saved copies. TegelAPI covers the programme, session details and own planning,
 * TabRepository the info tabs, and Beacon the seen beacons and book counter. Each test has its own
 * data folder, so a saved copy comes only from a call earlier in the same test.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;
using ZalnoMex.Stubs;

namespace ZalnoMex.Tests
{
    /// <summary>The core as the app calls it, against the server stand-in.</summary>
    public class CoreTests : Festival
    {
        [Fact]
        public async Task Programme_HasOneStagePerName_SortedWithEachSessionsMoment()
        {
            var stages = await TegelAPI.getBlocks();

            Assert.Equal(new[] { "Muziek Container", "Partner Mainstage" }, stages.Select(s => s.name));
            var mainstage = stages[1].timeblocks;
            // Within a stage the core keeps name order, with Ochtendyoga last; the programme
            // screen orders by start time instead.
            Assert.Equal(new[] { "Brunch", "Dare to Disrupt", "Ochtendyoga" }, mainstage.Select(b => b.name));
            Assert.Equal(new[] { "Middag", "Middag", "Avond" }, mainstage.Select(b => b.moment));
            // 00:00 and unparsable sessions are left out.
            Assert.Equal(4, stages.Sum(s => s.timeblocks.Count));
            // A second fetch still gives two stages, not a doubled list.
            Assert.Equal(2, (await TegelAPI.getBlocks()).Count);
        }

        [Fact]
        public async Task Programme_ServerDown_GivesTheSavedCopy()
        {
            // This first fetch saves the copy that the offline call reads.
            await TegelAPI.getBlocks();
            Phone.UseServer(Down);

            var stages = await TegelAPI.getBlocks();

            Assert.Equal(new[] { "Muziek Container", "Partner Mainstage" }, stages.Select(s => s.name));
            Assert.Equal(3, stages[1].timeblocks.Count);
        }

        [Fact]
        public async Task SessionDetail_HasParsedDescriptionAndImage_AlsoForALinkWithAmpersand()
        {
            var sessions = (await TegelAPI.getBlocks()).SelectMany(s => s.timeblocks).ToList();

            var brunch = await TegelAPI.GetBlock(sessions.Single(b => b.name == "Brunch"));
            var disrupt = await TegelAPI.GetBlock(sessions.Single(b => b.name == "Dare to Disrupt"));

            // Tags are stripped, so text from separate elements runs together; the Dare to Disrupt
            // link with an ampersand must still resolve to its page.
            Assert.Equal("BrunchBegin de dag met muziek.", brunch.description);
            Assert.Equal("http://www.city-events.example/img/brunch.jpg", brunch.imageUrl);
            Assert.Equal("Praktische tips om te disrupten.", disrupt.description);
            Assert.Equal("http://www.city-events.example/img/disrupt.jpg", disrupt.imageUrl);
        }

        [Fact]
        public async Task InfoTabs_InOrderWithoutImages_FetchedOnEveryCall_SavedWhenDown()
        {
            var tabs = await new TabRepository().getTabs();
            Assert.Equal(new[] { "Over", "Partners", "Vragen" }, tabs.Select(t => t.button));
            Assert.Equal("<p>Onze partners</p><p>Dank!</p>", tabs[1].content);

            // Emptying the saved file changes nothing while the server is up, so getTabs fetches
            // on every call instead of reading the copy.
            File.WriteAllText(DataFile("savedtabs.json"), "[]");
            Assert.Equal(3, (await new TabRepository().getTabs()).Count);

            Phone.UseServer(Down);
            // Offline, the contents match the first fetch, read from the copy a fetch saved.
            Assert.Equal(tabs.Select(t => t.content), (await new TabRepository().getTabs()).Select(t => t.content));
        }

        [Fact]
        public void OwnPlanning_IsSavedAndLoaded_OncePerName()
        {
            var first = new timeBlock("Brunch", "12:00", "13:00");
            // Brunch appears twice; only the first, at 12:00, is kept, and the names keep their
            // saved order.
            TegelAPI.saveBlocks(new List<timeBlock> { first, new timeBlock("Brunch", "20:00", "21:00"), new timeBlock("Yoga", "10:00", "11:00") });

            var saved = TegelAPI.getSavedBlocks();

            Assert.Equal(new[] { "Brunch", "Yoga" }, saved.Select(b => b.name));
            Assert.Equal(first.startTime, saved[0].startTime);
        }

        [Fact]
        public void SeenBeacons_AreSavedAndLoaded()
        {
            // A fresh data folder has no seen beacons.
            Assert.Empty(Beacon.getSavedContent());
            Beacon.saveContent(Beacon.beacons().Take(2).ToList());

            Assert.Equal(new[] { "65386f6e6655", "4379354e7278" }, Beacon.getSavedContent().Select(b => b.instanceId));
        }

        [Fact]
        public async Task BookCounter_CountsUpPerBeacon_DownGivesZero()
        {
            var book = Beacon.beacons()[5];
            var other = Beacon.beacons()[6];
            int count = await book.countBook();
            int otherCount = await other.countBook();

            // Each call adds one on the server and stores the answer in bookNumber; each beacon is
            // counted separately.
            Assert.Equal(count + 1, await book.countBook());
            Assert.Equal(count + 1, book.bookNumber);
            Assert.Equal(otherCount + 1, await other.countBook());

            Phone.UseServer(Down);
            // With the server down, countBook answers 0 but leaves bookNumber at its last count.
            Assert.Equal(0, await book.countBook());
            Assert.Equal(count + 1, book.bookNumber);
        }
    }
}
