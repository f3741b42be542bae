/*
 * Checks the static MyPlayer sound methods through the test host. A data-driven theory calls each
 * method by reflection and expects its clip as the last recorded event. A timed test plays two
 * clips in turn on the same player and checks that both are recorded in order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Android.Content;
using AndroidHost;
using Xunit;

namespace BirdWatch.Tests
{
    public class MyPlayerTests
    {
        /// <summary>
        /// Each row pairs a public MyPlayer method name with the clip it must record; nameof keeps
        /// the rows in step with method renames.
        /// </summary>
        public static IEnumerable<object[]> Clips => new[]
        {
            new object[] { nameof(MyPlayer.PlayCorrect), "rightchoice" },
            new object[] { nameof(MyPlayer.PlayCorrect2), "right2" },
            new object[] { nameof(MyPlayer.PlayWrong), "wrong2" },
            new object[] { nameof(MyPlayer.PlayCorrectEN), "right" },
            new object[] { nameof(MyPlayer.PlayCorrectGR), "rightGR" },
            new object[] { nameof(MyPlayer.PlayCorrectRO), "rightRO" },
            new object[] { nameof(MyPlayer.PlayCorrectIT), "rightIT" },
            new object[] { nameof(MyPlayer.PlayWrongEN), "wrong1" },
            new object[] { nameof(MyPlayer.PlayWrongGR), "wrongGR" },
            new object[] { nameof(MyPlayer.PlayWrongRO), "wrongRO" },
            new object[] { nameof(MyPlayer.PlayWrongIT), "wrongIT" },
            new object[] { nameof(MyPlayer.PlayCongEN), "congratulations" },
            new object[] { nameof(MyPlayer.PlayCongGR), "congGR" },
            new object[] { nameof(MyPlayer.PlayCongRO), "congRO" },
            new object[] { nameof(MyPlayer.PlayCongIT), "CongIT" },
            new object[] { nameof(MyPlayer.PlayLevelCompleteEN), "LevelComplete" },
            new object[] { nameof(MyPlayer.PlayLevelCompleteGR), "LevelGR" },
            new object[] { nameof(MyPlayer.PlayLevelCompleteRO), "LevelRO" },
            new object[] { nameof(MyPlayer.PlayLevelCompleteIT), "LevelIT" },
        };

        [Theory]
        [MemberData(nameof(Clips))]
        public void PlayMethodPlaysItsClip(string method, string clip)
        {
            Game.Start();
            // Each method is static and takes a Context, so null is the target and the current
            // activity is the single argument.
            typeof(MyPlayer).GetMethod(method).Invoke(null, new object[] { Host.Current });
            Assert.Equal("sound: " + clip, Game.Lines.Last());
        }

        /// <summary>
        /// Two clips on player1, one after the other: the first one's end releases the first,
        /// and the second plays to its own end.
        /// </summary>
        [Fact]
        public void FinishedClipReleasesItsOwnPlayer()
        {
            Game.Start();
            Context context = Host.Current;
            MyPlayer.PlayWrongEN(context);
            // The second clip starts 300 ms into the first, while the first is still playing.
            Thread.Sleep(300);
            MyPlayer.PlayWrongGR(context);
            // Waits long enough for both clips to end, so any release or replay they trigger
            // appears in the record before the check.
            Thread.Sleep(2000);

            // Exactly these two lines after the start line: neither clip is recorded twice, and
            // ending the first does not stop the second from being recorded.
            Assert.Equal(new[] { "sound: wrong1", "sound: wrongGR" }, Game.Lines[1..]);
        }
    }
}
