using System;
using System.Collections.Generic;
using Android.Widget;
using AndroidHost;
using Xunit;

namespace BirdWatch.Tests
{
    public class LevelTests
    {
        /// <summary>
        /// Each level screen: its view id prefix, its instructions, a wrong target, its three
        /// correct birds, its end text and Continue, and the screen that Continue opens.
        /// </summary>
        public static IEnumerable<object[]> Levels => new[]
        {
            new object[] { typeof(Level1bw1), "", "InstText", "Bird2", new[] { 1, 3, 4 }, "EndLevelText", "ContinueNext", typeof(Level1bw2) },
            new object[] { typeof(Level1bw2), "_", "InstText", "_Bird4", new[] { 1, 2, 3 }, "EndLevelText", "ContinueBTN", typeof(Level1bw3) },
            new object[] { typeof(Level1bw3), "_", "InstText", "_Bird2", new[] { 1, 3, 5 }, "_EndLevelText", "ContinueTXT", typeof(Level2bw1) },
            new object[] { typeof(Level2bw1), "_", "InstText", "_Bird1", new[] { 2, 4, 5 }, "_EndLevelText", "ContinueTXT", typeof(Level2bw2) },
            new object[] { typeof(Level2bw2), "", "InstText", "Bird4", new[] { 1, 2, 3 }, "EndLevelText", "ContinueTXT", typeof(Level2bw3) },
            new object[] { typeof(Level2bw3), "", "InstructionText", "Bird2", new[] { 1, 4, 5 }, "EndLevelText", "ContinueTXT", typeof(Level3bw1) },
            new object[] { typeof(Level3bw1), "", "InstText", "Bird1", new[] { 2, 3, 5 }, "EndLevelText", "ContinueTXT", typeof(Level3bw3) },
            new object[] { typeof(Level3bw3), "", "tvInst", "itm2", new[] { 1, 3, 4 }, "EndLevelText", "Continue", typeof(MainActivity) },
        };

        /// <summary>
        /// The instructions shown with the scene. A wrong target: the walk, the retry hint and its
        /// clip, the targets unlocked with nothing counted; tapped again, the hint and clip again
        /// without a walk. Then three correct birds, each photographed and faded, a photographed
        /// bird tapped again counting no more, the end text, the congratulations, and Continue.
        /// </summary>
        [Theory]
        [MemberData(nameof(Levels))]
        public void LevelPlaysToItsContinue(Type screen, string prefix, string instructions, string wrong, int[] correct, string end, string continueId, Type nextScreen)
        {
            Game.Start(screen);
            Game.WaitForScene(prefix + "Bird1");
            Assert.Equal(1, Host.View(instructions).Alpha);
            var hint = Host.View(prefix + "TakePhotosText");
            var character = Host.View(prefix + "mainchar");
            float x = character.GetX();

            Assert.True(Host.Tap(wrong));
            Host.WaitUntil(() => hint.Alpha == 1 && Game.Count("sound: wrong1") == 1, 6);
            Assert.NotEqual(x, character.GetX());
            Host.WaitUntil(() => hint.Alpha == 0 && Host.View(wrong).Clickable, 6);

            x = character.GetX();
            Assert.True(Host.Tap(wrong));
            Host.WaitUntil(() => hint.Alpha == 1 && Game.Count("sound: wrong1") == 2, 2);
            Assert.Equal(x, character.GetX());

            for (int found = 1; found <= 3; found++)
            {
                var bird = Host.View(prefix + "Bird" + correct[found - 1]);
                Host.WaitUntil(() => bird.Clickable, 10);
                if (found > 1) Host.Tap(prefix + "Bird" + correct[found - 2]);
                Assert.True(Host.Tap(prefix + "Bird" + correct[found - 1]));
                Host.WaitUntil(() => Game.Count("sound: right") == found && bird.Alpha == 0, 10);
            }
            Host.WaitUntil(() => Host.View(end).Alpha == 1 && Game.Count("sound: congratulations") == 1, 10);
            var next = (TextView)Host.View(continueId);
            Host.WaitUntil(() => next.Clickable && next.Alpha == 1, 10);
            Assert.Equal("Continue!", next.Text);

            Assert.True(Host.Tap(continueId));
            Assert.IsType(nextScreen, Host.Current);
            Assert.DoesNotContain(Game.Lines, line => line.StartsWith("crash"));
        }

        /// <summary>
        /// At 0 play stops: a correct bird can no longer be tapped, and TRY AGAIN? restarts the
        /// level.
        /// </summary>
        [Theory]
        [InlineData(typeof(Level1bw1), "Bird1", "ContinueNext")]
        [InlineData(typeof(Level2bw1), "_Bird2", "ContinueTXT")]
        [InlineData(typeof(Level2bw3), "Bird1", "ContinueTXT")]
        public void TimedModeCountsDownAndItsTryAgainRestartsTheLevel(Type screen, string bird, string retryId)
        {
            Game.Start(screen, timed: 1);
            var timer = (TextView)Host.View("TimerWithInst");
            Host.WaitUntil(() => timer.Text == "Find the correct bird!\nTime remaining: 188", 3);
            var level = Host.Current;

            var retry = (TextView)Host.View(retryId);
            Host.WaitUntil(() => retry.Clickable && retry.Alpha == 1, 200);
            Assert.Equal("TRY AGAIN?", retry.Text);
            Assert.Equal(0, Host.View(bird).Alpha);
            Assert.False(Host.Tap(bird));

            Assert.True(Host.Tap(retryId));
            Assert.IsType(screen, Host.Current);
            Assert.NotSame(level, Host.Current);
        }

        /// <summary>
        /// Back during a walk to a correct bird: the menu, and the level's timers stopped, so its
        /// photo clip never plays.
        /// </summary>
        [Theory]
        [InlineData(typeof(Level1bw1), "Bird1")]
        [InlineData(typeof(Level1bw2), "_Bird1")]
        [InlineData(typeof(Level1bw3), "_Bird1")]
        [InlineData(typeof(Level2bw1), "_Bird2")]
        [InlineData(typeof(Level2bw2), "Bird1")]
        [InlineData(typeof(Level2bw3), "Bird1")]
        [InlineData(typeof(Level3bw1), "Bird2")]
        [InlineData(typeof(Level3bw3), "Bird1")]
        public void BackOnALevelOpensTheMenuWithTheSettingsChosen(Type screen, string bird)
        {
            Game.Start(screen, language: 3, character: 2);
            Game.WaitForScene(bird);
            Assert.True(Host.Tap(bird));
            Host.Back();

            Assert.IsType<MainActivity>(Host.Current);
            Assert.Equal("Gioca!", ((TextView)Host.View("PlayTXT")).Text);
            Assert.Equal(1, Host.View("ItalianTXT").Alpha);
            Assert.Equal(1, Host.View("GirlTXT").Alpha);
            Assert.Equal(0.5f, Host.View("BoyTXT").Alpha);
            System.Threading.Thread.Sleep(3500);
            Assert.Equal(0, Game.Count("sound: rightIT"));
        }

        /// <summary>The texts and the voice clips of a Greek game, in a first-commit level and in the new one.</summary>
        [Theory]
        [InlineData(typeof(Level1bw1), "Επίπεδο 1\nBird Watching 1", "Bird2")]
        [InlineData(typeof(Level3bw1), "Επίπεδο 3\nBird Watching 1", "Bird4")]
        public void GreekGameShowsGreekTextsAndPlaysGreekClips(Type screen, string title, string wrong)
        {
            Game.Start(screen, language: 1);
            Assert.Equal(title, ((TextView)Host.View("LevelTextC")).Text);

            Assert.True(Host.Tap(wrong));
            Host.WaitUntil(() => Game.Count("sound: wrongGR") == 1, 5);
            Assert.Equal(0, Game.Count("sound: wrong1"));
        }

        [Fact]
        public void SecondCharacterWalksWithTheSecondSpriteSet()
        {
            Game.Start(typeof(Level1bw1), character: 2);
            Host.WaitUntil(() => System.Text.RegularExpressions.Regex.IsMatch(Host.Show(), @"mainchar ImageView [^\n]* image=ph2(1|2)?\b"), 3);
        }

        /// <summary>
        /// On 1920 x 1080, a layout drawn for 2000 x 1200 moves by 0.96 and 0.9; the level leaves
        /// its Continue panel where it is.
        /// </summary>
        [Theory]
        [InlineData(typeof(Level2bw1), "_")]
        [InlineData(typeof(Level2bw2), "")]
        public void ToScale2FitsTheViewsToTheScreen(Type screen, string prefix)
        {
            Game.Start(screen);
            var bird = Host.View(prefix + "Bird1");
            Host.WaitUntil(() => bird.GetX() == 192 && bird.GetY() == 225, 3);
            var panel = Host.View("LLContinue");
            Assert.Equal((800f, 550f), (panel.GetX(), panel.GetY()));
        }

        /// <summary>
        /// Level3bw3: an item tapped while the character walks to a correct bird is locked, and the
        /// photographed bird is still faded out.
        /// </summary>
        [Fact]
        public void Level3bw3LocksItsItemsDuringAWalk()
        {
            Game.Start(typeof(Level3bw3));
            Game.WaitForScene("Bird1");

            Assert.True(Host.Tap("Bird1"));
            Assert.False(Host.Tap("itm1"));
            Host.WaitUntil(() => Host.View("Bird1").Alpha == 0 && Host.View("itm1").Clickable, 10);
        }
    }
}
