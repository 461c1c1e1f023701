/*
 * Drives the app through Phone, whose Screen and Do give the current screen as text, against the
 * local server at Server or the dead address Down. Every test starts in the fresh data folder that
 * the Festival constructor creates. Anything a second Phone shows offline, or after a restart, was
 * therefore saved earlier in the same test. Screens are compared as strings: Line locates texts to
 * check their order, and equality of whole screens shows that an action changed nothing.
 */
using System.Linq;
using Xunit;
using ZalnoMex.Stubs;

namespace ZalnoMex.Tests
{
    /// <summary>The app started by the phone against the server stand-in, tapped as a user would.</summary>
    public class AppTests : Festival
    {
        /// <summary>
        /// Tint of the selected menu icon; after a menu tap exactly one screen line may carry it.
        /// </summary>
        const string Red = "tint #D60057";

        /// <summary>
        /// Zero-based index of the first line containing text, found with FindIndex, and -1 when no
        /// line does; comparing two results checks which text sits higher on the screen.
        /// </summary>
        static int Line(string screen, string text) => screen.Split('\n').ToList().FindIndex(l => l.Contains(text));

        [Fact]
        public void StartsOnHomeWithTheMenuBar()
        {
            string screen = new Phone(Server).Screen();

            Assert.Contains("ImageView @drawable/logo", screen);
            Assert.Contains("TextView #tvLabel \"ZalnoMex\" bold", screen);
            foreach (var button in new[] { "imageButton1", "calendarBtn", "mapBtn", "ticketBtn", "infoBtn", "contactBtn" })
                Assert.Contains("ImageButton #" + button, screen);
        }

        [Fact]
        public void TheTappedMenuIconIsRed_HomeClearsIt()
        {
            var phone = new Phone(Server);

            string screen = phone.Do("tap infoBtn");
            Assert.Contains("#infoBtn @drawable/conclusion_icon " + Red, screen);
            // Only the tapped icon is red, and exactly four lines are tinted white.
            Assert.Single(screen.Split('\n'), l => l.Contains(Red));
            Assert.Equal(4, screen.Split('\n').Count(l => l.Contains("tint #FFFFFF")));

            screen = phone.Do("tap imageButton1");
            Assert.DoesNotContain(Red, screen);
            Assert.Contains("#tvLabel \"ZalnoMex\"", screen);
        }

        [Fact]
        public void ProgrammeListsEachStageOnceWithSessionsByStartTime_OfflineTheSavedCopy()
        {
            string screen = new Phone(Server).Do("tap calendarBtn");
            Assert.Single(screen.Split('\n'), l => l.Contains("\"Partner Mainstage\" bold"));
            // Stages come in name order, and within a stage the sessions come by start time: 10:00
            // Ochtendyoga above 12:00 Brunch.
            Assert.True(Line(screen, "\"Muziek Container\" bold") < Line(screen, "\"Partner Mainstage\" bold"));
            Assert.True(Line(screen, "10:00 - 11:00 Ochtendyoga") < Line(screen, "12:00 - 13:00 Brunch"));
            Assert.DoesNotContain("Rondleiding", screen);
            Assert.DoesNotContain("Verrassing", screen);

            // A phone pointed at Down must render the very same screen, from the copy the first
            // phone's fetch saved in this test's data folder.
            Assert.Equal(screen, new Phone(Down).Do("tap calendarBtn"));
        }

        [Fact]
        public void ASessionOpensWithItsParsedDescriptionAndImage()
        {
            var phone = new Phone(Server);
            phone.Do("tap calendarBtn");

            string screen = phone.Do("tap Brunch");
            Assert.Contains("#tvLabel \"Brunch\" bold", screen);
            Assert.Contains("#textView1 \"12:00 - 13:00\"", screen);
            Assert.Contains("#textView2 \"Partner Mainstage\"", screen);
            Assert.Contains("#imageView http://www.city-events.example/img/brunch.jpg", screen);
            // The parse service strips every tag, so text in separate elements runs together, here
            // Brunch and Begin de dag with no space between.
            Assert.Contains("#textView3 \"BrunchBegin de dag met muziek.\"", screen);

            phone.Do("back");
            Assert.Contains("#tvLabel \"Ochtendyoga\"", phone.Do("tap Ochtendyoga"));
        }

        [Fact]
        public void OwnPlanningByStartTime_KeptAcrossRestarts()
        {
            var phone = new Phone(Server);
            phone.Do("tap calendarBtn");
            phone.Do("tap Dare to Disrupt");
            // button1 adds the session to the own planning, and its label then offers the removal.
            Assert.Contains("\"Verwijder uit eigen planning\"", phone.Do("tap button1"));
            phone.Do("back");
            phone.Do("tap Brunch");
            phone.Do("tap button1");
            phone.Do("back");
            string screen = phone.Do("tap ownPlanning");
            // Dare to Disrupt was added first, yet Brunch at 12:00 is listed above it at 14:30:
            // the own planning sorts by start time.
            Assert.True(Line(screen, "12:00 - 13:00 Brunch") < Line(screen, "14:30 - 15:15 Dare to Disrupt"));
            Assert.DoesNotContain("Ochtendyoga", screen);

            // A new Phone on the same data folder acts as a restart; the planning must still hold
            // Brunch.
            phone = new Phone(Server);
            phone.Do("tap calendarBtn");
            Assert.Contains("Brunch", phone.Do("tap ownPlanning"));
            // The detail screen and the screen after button1 are joined, so the add label may show
            // on either; the tap removes Brunch from the planning.
            Assert.Contains("\"Voeg toe aan eigen planning\"", phone.Do("tap Brunch") + phone.Do("tap button1"));
            screen = phone.Do("back");
            Assert.Contains("Dare to Disrupt", screen);
            Assert.DoesNotContain("Brunch", screen);
        }

        [Fact]
        public void MapShowsTheFloorPlanInAPhotoView()
        {
            string screen = new Phone(Server).Do("tap mapBtn");

            Assert.Contains("PhotoView #photoView http://www.festival.example/files/cache/plattegrond-1140-9999-70-0-1667.png", screen);
            Assert.Contains("#tvLabel \"Plattegrond\" bold", screen);
        }

        [Fact]
        public void TicketsOpenOutsideTheApp_PageAndTintStay()
        {
            var phone = new Phone(Server);
            string map = phone.Do("tap mapBtn");

            string screen = phone.Do("tap ticketBtn");

            // Tickets open outside the app: the screen is the map screen unchanged, with one line
            // appended naming the opened address.
            Assert.Equal(map + "opened outside the app: http://www.city-events.example\n", screen);
        }

        [Fact]
        public void InfoHasOneButtonPerTab_ContentWithoutImages_OfflineTheSavedTabs()
        {
            var phone = new Phone(Server);
            string screen = phone.Do("tap infoBtn");
            Assert.True(Line(screen, "Button \"Over\" bold") < Line(screen, "Button \"Partners\" bold"));
            Assert.True(Line(screen, "Button \"Partners\" bold") < Line(screen, "Button \"Vragen\" bold"));
            Assert.Contains("WebView #webView data <h2>ZalnoMex</h2>", screen);
            Assert.Contains("WebView #webView data <p>Onze partners</p><p>Dank!</p>", phone.Do("tap Partners"));

            // Offline, a new phone shows the same tabs from the copy saved by the first.
            Assert.Equal(screen, new Phone(Down).Do("tap infoBtn"));
        }

        [Fact]
        public void ContactHasBoldLabels_RouteMapOpensDirections_ParkingInfoToggles()
        {
            var phone = new Phone(Server);
            string screen = phone.Do("tap contactBtn");
            Assert.Contains("#tvNaam \"ZalnoMex festival\" bold", screen);
            Assert.Contains("#tvAdres \"Voorbeeldweg 1, Voorbeeldstad\" bold", screen);
            Assert.Contains("#imgviewMapRoute http://maps.googleapis.com/maps/api/staticmap?", screen);
            // Parking info starts hidden, so its line ends in gone; each tap below toggles it.
            Assert.EndsWith("gone", screen.Split('\n').Single(l => l.Contains("#tvParkingInfo")).Trim());

            Assert.DoesNotContain("gone", phone.Do("tap Parkeerinformatie"));
            Assert.Contains("gone", phone.Do("tap Parkeerinformatie"));
            Assert.Contains("opened outside the app: https://www.google.com/maps/place/", phone.Do("tap imgviewMapRoute"));
        }

        [Fact]
        public void AWebExtraOpensThePageInTheApp_EmptyIsIgnored()
        {
            var phone = new Phone(Server);

            string screen = phone.Do("intent Web http://www.festival.example/nieuws");
            Assert.Contains("WebView #webView url http://www.festival.example/nieuws", screen);
            Assert.Contains("ProgressBar #pbWebProgress progress 100 gone", screen);

            // A Web intent without an address leaves the screen as it was.
            Assert.Equal(screen, phone.Do("intent Web"));
        }

        [Fact]
        public void BackIsSwallowedOnTopPages_ReturnsFromADetailOrWebPage()
        {
            var phone = new Phone(Server);
            string home = phone.Screen();
            Assert.Equal(home, phone.Do("back"));

            string programme = phone.Do("tap calendarBtn");
            phone.Do("tap Brunch");
            // From a session detail, back returns to the programme; a second back there is
            // swallowed.
            Assert.Equal(programme, phone.Do("back"));
            Assert.Equal(programme, phone.Do("back"));

            phone.Do("intent Web http://www.festival.example/nieuws");
            // The web page opened by an intent returns to the page under it, here the programme.
            Assert.Equal(programme, phone.Do("back"));
        }

        [Fact]
        public async System.Threading.Tasks.Task AKnownBeaconPostsItsMessageOnce_ABookBeaconIsCounted()
        {
            var phone = new Phone(Server);
            const string ns = "beacon f7826da6bc5b71e0893e ";

            // The first sighting of a known beacon posts notification 1; the same beacon again
            // posts nothing, and neither does an unknown instance.
            Assert.Contains("notification 1: ZalnoMex: Dare to Disrupt!", phone.Do(ns + "4379354e7278"));
            Assert.DoesNotContain("notification", phone.Do(ns + "4379354e7278"));
            Assert.DoesNotContain("notification", phone.Do(ns + "000000000000"));

            // countBook asks the server's counter, which adds one on every request, so this read
            // raises it too; the sighting below adds one more, and the saved entry must hold count
            // + 1.
            int count = await Beacon.beacons()[5].countBook();
            Assert.Contains("Musk Mania", phone.Do(ns + "67653839546d"));
            Assert.Equal(count + 1, Beacon.getSavedContent().Single(b => b.minor == 6).bookNumber);

            // After stop and start, another known beacon still notifies while the one already seen
            // stays silent, so the seen beacons outlive the restart.
            phone.Do("stop");
            phone.Do("start");
            Assert.Contains("TRIO VOORBEELD", phone.Do(ns + "627454656241"));
            Assert.DoesNotContain("notification", phone.Do(ns + "4379354e7278"));
        }
    }
}
