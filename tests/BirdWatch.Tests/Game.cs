using System;
using System.Linq;
using AndroidHost;
using BirdWatch;
using Xunit;

// One app, one UI thread and MyValues for all: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BirdWatch.Tests
{
    /// <summary>Starts the game afresh with the given settings and reads what it reported since.</summary>
    static class Game
    {
        static int mark;

        public static void Start(Type screen = null, int language = 0, int character = 1, int volume = 1, int timed = 0)
        {
            MyValues.MyLanguage = language;
            MyValues.MyChar = character;
            MyValues.MyVolume = volume;
            MyValues.MyDiff = timed;
            mark = Host.Lines.Count;
            Host.Start(screen);
        }

        /// <summary>The lines reported since Start.</summary>
        public static string[] Lines => Host.Lines.Skip(mark).ToArray();

        public static int Count(string line) => Lines.Count(l => l == line);

        /// <summary>Waits for the intro to end: the scene is shown once the first bird is.</summary>
        public static void WaitForScene(string bird) => Host.WaitUntil(() => Host.View(bird).Alpha == 1, 15);
    }
}
