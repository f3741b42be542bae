/*
 * Drives the main menu through the test host and checks that each tap moves to the right screen or
 * sets the matching shared MyValues setting. Game.Lines records screen and sound events in order,
 * so each test can check side effects as well as state.
 */
using Android.Widget;
using AndroidHost;
using Xunit;

namespace BirdWatch.Tests
{
    public class MenuTests
    {
        [Fact]
        public void LauncherOpensTheMenuAndPlayOpensLevel1bw1()
        {
            Game.Start();
            // Game.Start opens the launcher screen, so the menu is the current activity before any
            // tap.
            Assert.IsType<MainActivity>(Host.Current);

            Assert.True(Host.Tap("PlayTXT"));
            Assert.IsType<Level1bw1>(Host.Current);
            // Each screen change adds one line to the record, so these are the only two events.
            Assert.Equal(new[] { "screen: MainActivity", "screen: Level1bw1" }, Game.Lines);
        }

        [Fact]
        public void EachSettingsControlSetsItsValue()
        {
            // Starts with sound off, so no music line is recorded until SoundTXT turns it on.
            Game.Start(volume: 0);
            string[] languages = { "EnglishTXT", "GreekTXT", "RomanianTXT", "ItalianTXT" };
            // Every language control is tapped once, and each tap must set its own index and leave
            // that control fully opaque.
            for (int language = 3; language >= 0; language--)
            {
                Host.Tap(languages[language]);
                Assert.Equal(language, MyValues.MyLanguage);
                Assert.Equal(1, Host.View(languages[language]).Alpha);
            }
            Host.Tap("GreekTXT");
            // The Play label takes the selected language's wording at once.
            Assert.Equal("Παίξε!", ((TextView)Host.View("PlayTXT")).Text);

            Host.Tap("GirlTXT");
            Assert.Equal(2, MyValues.MyChar);
            Host.Tap("BoyTXT");
            Assert.Equal(1, MyValues.MyChar);

            // TimedTXT toggles MyDiff between 1 and 0, the value Level3bw1 checks before starting
            // its countdown.
            Host.Tap("TimedTXT");
            Assert.Equal(1, MyValues.MyDiff);
            Host.Tap("TimedTXT");
            Assert.Equal(0, MyValues.MyDiff);

            Host.Tap("SoundTXT");
            Assert.Equal(1, MyValues.MyVolume);
            Host.Tap("SoundTXT");
            Assert.Equal(0, MyValues.MyVolume);
            // Lines[1..] skips the opening screen line; turning sound on then off records exactly
            // one start and one stop of the menu music.
            Assert.Equal(new[] { "sound: veryepic", "sound stopped: veryepic" }, Game.Lines[1..]);
        }
    }
}
