/*
 * Plays short feedback clips from the app's raw resources. Each Play method creates a MediaPlayer
 * for one clip on the given context, starts it, and attaches a Completion handler that releases
 * and disposes that same player when the clip ends. The methods share three static fields: player2
 * belongs to PlayCorrect2, player3 to PlayWrong, and player1 to every other method. A new call
 * therefore overwrites its field while the earlier clip keeps playing, and that earlier player is
 * still freed by its own handler. DisposeAll releases whatever the three fields hold at that
 * moment, so it reaches only the latest player in each field.
 */
using System;
using System.IO;
using Java.Security;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Media;
using Android.Views.Animations;
using Android.Widget;
using Android.Support.V7.App;
using Android.Graphics;
using Android.Util;
using AlertDialog = Android.App.AlertDialog;

namespace BirdWatch
{
    //Static class for playing short sound effects, each released once it has finished playing
    public static class MyPlayer
    {
        /// <summary>
        /// Each field keeps only the most recently created player for its methods. Older players
        /// stay reachable only through their own Completion handlers, which is why those handlers
        /// use sender rather than the field.
        /// </summary>
        static MediaPlayer player1, player2,player3;

        /// <summary>
        /// Returns as soon as playback starts, because the clip plays asynchronously and the player
        /// frees itself on completion, so callers need no cleanup.
        /// </summary>
        public static void PlayCorrect(Context cont)
        {
            // MediaPlayer.Create also prepares the player, which is why Start can follow at once
            // without a Prepare call.
            player1 = MediaPlayer.Create(cont, Resource.Raw.rightchoice);
            player1.Start();
            // The handler releases the player whose clip ended, which another clip may already
            // have replaced in player1.
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };

        }

        public static void PlayCorrect2(Context cont)
        {
            player2 = MediaPlayer.Create(cont, Resource.Raw.right2);
            player2.Start();
            // Using sender rather than player2 keeps this handler tied to the player it was
            // attached to, even after a later PlayCorrect2 call reassigns the field.
            player2.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };

        }

        /// <summary>
        /// Only this method writes player3, so the third release in DisposeAll reaches the last
        /// clip started here.
        /// </summary>
        public static void PlayWrong(Context cont)
        {
            player3 = MediaPlayer.Create(cont, Resource.Raw.wrong2);
            player3.Start();
            player3.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }

        /// <summary>
        /// Meant for shutdown: it releases the player each field holds now, not clips started
        /// earlier whose players were overwritten in the same field.
        /// </summary>
        public static void DisposeAll()
        {
            // Each release has its own try, so a failure on one field, such as a
            // NullReferenceException when its Play method never ran, does not skip the others; the
            // caught exception is discarded.
            try { player1.Release(); }
            catch (Exception)
            { }
            try { player2.Release(); }
            catch (Exception)
            { }
            try { player3.Release(); }
            catch (Exception)
            { }
        }



        /// <summary>
        /// From here on, methods come in groups of four that differ only in the raw resource
        /// loaded, one per suffix EN, GR, RO and IT, and all of them share player1 with
        /// PlayCorrect.
        /// </summary>
        public static void PlayCorrectEN(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.right);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
        public static void PlayCorrectGR(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.rightGR);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
        public static void PlayCorrectRO(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.rightRO);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
        public static void PlayCorrectIT(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.rightIT);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }

        /// <summary>
        /// These are the wrong-answer clips, one per suffix. Like the others they overwrite
        /// player1, so a correct-answer clip still sounding keeps playing and is freed only by its
        /// own handler.
        /// </summary>
        public static void PlayWrongEN(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.wrong1);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
        public static void PlayWrongGR(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.wrongGR);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
        public static void PlayWrongRO(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.wrongRO);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
        public static void PlayWrongIT(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.wrongIT);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }


        /// <summary>
        /// The Cong group follows the same create, start and self-release pattern, with one clip
        /// per suffix.
        /// </summary>
        public static void PlayCongEN(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.congratulations);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
        public static void PlayCongGR(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.congGR);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
        public static void PlayCongRO(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.congRO);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
        public static void PlayCongIT(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.CongIT);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
        /// <summary>
        /// The level-complete group is the last set of four and, like the rest, leaves only its
        /// newest player in player1 for DisposeAll.
        /// </summary>
        public static void PlayLevelCompleteEN(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.LevelComplete);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
        public static void PlayLevelCompleteGR(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.LevelGR);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
        public static void PlayLevelCompleteRO(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.LevelRO);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
        public static void PlayLevelCompleteIT(Context cont)
        {
            player1 = MediaPlayer.Create(cont, Resource.Raw.LevelIT);
            player1.Start();
            player1.Completion += (sender, e) =>
            {
                ((MediaPlayer)sender).Release();
                ((MediaPlayer)sender).Dispose();
            };
        }
    }
}
