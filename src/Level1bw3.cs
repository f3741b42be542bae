/*
 * Runs one timed round of a bird-photo game on a landscape screen: the player taps birds, a
 * character walks toward the tapped bird, and photos of three correct birds end the round. Almost
 * all flow is driven by System.Timers.Timer instances whose Elapsed handlers run off the UI thread
 * and post view changes through RunOnUiThread. OnCreate wires and arms the timers, and StartTimer
 * steps through an intro before the play area fades in. BirdClick starts a walk, MoveMainChar
 * judges it on arrival, and HideCorrect or HideWrong then unlock input again. BusyMoving locks
 * input from a walk's start to its end, while BirdClicked and CorrectBird carry the walk's bird
 * and result to those timers. A third correct photo leads through Level2Timer and StartLevel2 to a
 * Continue button that opens Level2bw1, while the difficulty-1 countdown reaching zero turns the
 * same button into a restart of this screen.
 */
using System;
using System.Collections.Generic;
using Android;
using Android.App;
using Android.Content;
using Android.Util;
using Android.Views;
using Android.Widget;
using System.Timers;
using System.Threading;
using Android.Media;

namespace BirdWatch
{
    /// <summary>
    /// NoHistory drops this activity from the back stack once the user leaves it, which is why
    /// every way out, back press or ContinueTXT, starts a new activity rather than returning to
    /// one.
    /// </summary>
    [Activity(Label = "level1bw3", Theme = "@style/Theme.AppCompat.Light.NoActionBar", ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape, NoHistory = true)]
    public class Level1bw3 : Activity
    {
        /// <summary>
        /// View fields, all looked up in OnCreate from the level1bw3 layout. The code hides and
        /// shows them only by animating alpha and changing z order, so a hidden view keeps its
        /// place and size in the layout.
        /// </summary>
        LinearLayout LLInst;
        LinearLayout LLTryAgain;
        TextView ContinueTXT;
        LinearLayout LLContinue;
        LinearLayout LLCorrect;
        TextView InstText;
        TextView _LevelTextC;
        TextView _TakePhotosText;
        ImageView _BirdToSpot;
        /// <summary>
        /// The eleven _ToHide views get no handlers; they only fade in with the play area, sit
        /// below the birds in z order and fade out at the end or on timeout.
        /// </summary>
        ImageView _ToHide1;
        ImageView _ToHide2;
        ImageView _ToHide3;
        ImageView _ToHide4;
        ImageView _ToHide5;
        ImageView _ToHide6;
        ImageView _ToHide7;
        ImageView _ToHide8;
        ImageView _ToHide9;
        ImageView _ToHide10;
        ImageView _ToHide11;
        /// <summary>
        /// The five tappable birds. The last argument each Click handler passes to BirdClick marks
        /// 1, 3 and 5 as correct and 2 and 4 as wrong.
        /// </summary>
        ImageView _Bird1;
        ImageView _Bird2;
        ImageView _Bird3;
        ImageView _Bird4;
        ImageView _Bird5;
        /// <summary>
        /// The walking character: PipeTimer cycles its image, BirdClick moves and rotates it.
        /// </summary>
        ImageView _mainchar;
        /// <summary>
        /// Appears together with _TakePhotosText, first as the intro prompt and later as the
        /// message after a wrong bird.
        /// </summary>
        ImageView _BirdToSpot2;
        /// <summary>
        /// Shown after a correct photo; ChangeLang gives it a drawable that depends on the
        /// language.
        /// </summary>
        ImageView _correctbird;
        TextView _EndLevelText;
        /// <summary>
        /// Countdown label at difficulty 1, a fixed prompt otherwise (see StartTimerIf1).
        /// </summary>
        TextView TimerWithInst;
        /// <summary>
        /// One-shot at 10 s that rewrites the prompt into its try-again form after the intro has
        /// already faded it out.
        /// </summary>
        System.Timers.Timer ChangeTextBirdTimer = new System.Timers.Timer();
        /// <summary>
        /// Step of the intro run by StartTimer_Elapsed; values 1, 2 and 3 each start one step, and
        /// later values do nothing.
        /// </summary>
        int TimerCounter = 1;
        /// <summary>
        /// Index 1 to 4 of the character's frame in PipeTimer_Elapsed.
        /// </summary>
        int PipeCounter = 1;
        /// <summary>
        /// Chooses which of the two _BirdToSpot images BlinkSearching shows next; it only ever
        /// holds 1 or 2.
        /// </summary>
        int BirdGlowCounter = 1;
        /// <summary>
        /// Number 1 to 5 of the bird the latest walk went to, 0 before the first walk. _Bird2_Click
        /// and _Bird4_Click compare it to detect a repeated tap, and HideCorrect_Elapsed uses it to
        /// pick the bird to remove.
        /// </summary>
        int BirdClicked = 0;
        /// <summary>
        /// Set to 2 or 4 by a repeated tap on a wrong bird and read by HideMessageOnBird_Elapsed.
        /// </summary>
        int RepeatedBird = 0;
        /// <summary>
        /// Set only when the countdown runs out; it makes ContinueTXT_Click reopen this screen
        /// instead of going on to Level2bw1.
        /// </summary>
        bool RestartLevel = false;
        /// <summary>
        /// Countdown start in seconds. TimeTick decrements it on each of the first 189 ticks, so
        /// the timeout branch runs on tick 190. The countdown starts in OnCreate, not when the
        /// birds appear, so that is about 190 s after creation.
        /// </summary>
        int SecondsRemaining = 189;
        /// <summary>
        /// One-shot that runs ToScale2 200 ms after creation.
        /// </summary>
        System.Timers.Timer scaleTimer = new System.Timers.Timer();
        /// <summary>
        /// One-shot that runs LevelEnd 2 s after the third correct photo has been cleared.
        /// </summary>
        System.Timers.Timer Level2Timer = new System.Timers.Timer();
        /// <summary>
        /// One-shot that fades out the instructions 14 s after creation.
        /// </summary>
        System.Timers.Timer inttimer = new System.Timers.Timer();
        System.Timers.Timer BirdAnimationTimer = new System.Timers.Timer();
        /// <summary>
        /// Countdown tick, once a second, enabled only at difficulty 1.
        /// </summary>
        System.Timers.Timer TimeTick = new System.Timers.Timer();
       
        /// <summary>
        /// Result of the walk in progress, written by BirdClick and read by MoveMainChar_Elapsed
        /// when the walk ends.
        /// </summary>
        bool CorrectBird = false;
        /// <summary>
        /// One-shot that shows the Continue button 4 s after Level2Timer.
        /// </summary>
        System.Timers.Timer StartLevel2 = new System.Timers.Timer();
        /// <summary>
        /// Drives the three-step intro; its Interval is changed inside its own handler between
        /// steps.
        /// </summary>
        System.Timers.Timer StartTimer = new System.Timers.Timer();
        System.Timers.Timer GameTimer = new System.Timers.Timer();
        System.Timers.Timer HideTimer = new System.Timers.Timer();
        /// <summary>
        /// Clears a correct bird and unlocks input 4 s after the walk to it ends.
        /// </summary>
        System.Timers.Timer HideCorrect = new System.Timers.Timer();
        /// <summary>
        /// Fires when a walk ends; BirdClick sets its interval to the walk's 3 s.
        /// </summary>
        System.Timers.Timer MoveMainChar = new System.Timers.Timer();
        /// <summary>
        /// Character frame timer, 750 ms per frame.
        /// </summary>
        System.Timers.Timer PipeTimer = new System.Timers.Timer();
        /// <summary>
        /// Makes _BirdToSpot alternate between two images once play starts.
        /// </summary>
        System.Timers.Timer BlinkSearching = new System.Timers.Timer();
        /// <summary>
        /// Hides the wrong-bird message and unlocks input 4 s after a wrong walk ends.
        /// </summary>
        System.Timers.Timer HideWrong = new System.Timers.Timer();
        /// <summary>
        /// Hides the message shown by a repeated tap on a wrong bird after 2 s.
        /// </summary>
        System.Timers.Timer HideMessageOnBird = new System.Timers.Timer();
        /// <summary>
        /// Count of correct photos; HideCorrect_Elapsed ends the level when it reaches 3.
        /// </summary>
        int CorrectBirdsFound = 0;
        /// <summary>
        /// True from the start of a walk until HideCorrect or HideWrong finishes with it. While it
        /// is set, taps neither start a walk nor change BirdClicked.
        /// </summary>
        bool BusyMoving = false;
        /// <summary>
        /// Base is not called, so leaving happens only by starting MainActivity, and with NoHistory
        /// this screen is not kept behind it. The timers are stopped first so they stop firing on
        /// its views.
        /// </summary>
        public override void OnBackPressed()
        {
            StopAllTimers();
            StartActivity(typeof(MainActivity));
            OverridePendingTransition(Resource.Animation.do_nothing, Resource.Animation.slide_down);
        }
        /// <summary>
        /// Stops every timer of this screen, so that none of them fires on it once it is left or
        /// its time has run out.
        /// </summary>
        private void StopAllTimers()
        {
            // The array lists each of the 16 timer fields, so a timer added as a field has to be
            // added here too to be stopped on exit.
            foreach (var timer in new[] { ChangeTextBirdTimer, scaleTimer, Level2Timer, inttimer, BirdAnimationTimer, TimeTick, StartLevel2,
                StartTimer, GameTimer, HideTimer, HideCorrect, MoveMainChar, PipeTimer, BlinkSearching, HideWrong, HideMessageOnBird })
            {
                timer.Stop();
            }
        }
        /// <summary>
        /// Timers are wired and configured first, then views are looked up and handlers attached,
        /// play views are hidden, and only then is StartTimer armed, so the intro starts from a
        /// blank screen.
        /// </summary>
        protected override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.level1bw3);

            // The timers armed in this block (inttimer, ChangeTextBirdTimer, scaleTimer,
            // PipeTimer) start counting before the views below are looked up. Their handlers use
            // those views, so OnCreate has to finish within the shortest interval, 200 ms for
            // scaleTimer.
            inttimer.Elapsed += Inttimer_Elapsed;
            // At 14 s after creation: the instructions fade in at about 8.75 s (see
            // StartTimer_Elapsed), are fully shown by about 10.75 s and start fading here.
            inttimer.Interval = 14000;
            inttimer.AutoReset = false;
            inttimer.Enabled = true;

            BirdAnimationTimer.Elapsed += BirdAnimationTimer_Elapsed;
            BirdAnimationTimer.Interval = 500;
            BirdAnimationTimer.AutoReset = true;
            BirdAnimationTimer.Enabled = false;

            // Left disabled here; StartTimerIf1 turns it on at difficulty 1 once the views exist.
            TimeTick.Elapsed += TimeTick_Elapsed;
            TimeTick.Interval = 1000;
            TimeTick.AutoReset = true;
            TimeTick.Enabled = false;

            // Handlers for the remaining timers; their intervals and modes are set further down.
            scaleTimer.Elapsed += ScaleTimer_Elapsed;

            StartLevel2.Elapsed += StartLevel2_Elapsed;

            Level2Timer.Elapsed += Level2Timer_Elapsed;

            HideMessageOnBird.Elapsed += HideMessageOnBird_Elapsed;

            HideWrong.Elapsed += HideWrong_Elapsed;

            StartTimer.Elapsed += StartTimer_Elapsed;

            GameTimer.Elapsed += GameTimer_Elapsed;

            HideTimer.Elapsed += HideTimer_Elapsed;

            HideCorrect.Elapsed += HideCorrect_Elapsed;

            MoveMainChar.Elapsed += MoveMainChar_Elapsed;

            PipeTimer.Elapsed += PipeTimer_Elapsed;

            BlinkSearching.Elapsed += BlinkSearching_Elapsed;

            ChangeTextBirdTimer.Elapsed += ChangeTextBirdTimer_Elapsed;
            // At 10 s the intro prompt, shown from 1.25 s and faded from 6.25 s over 2.5 s, is
            // already invisible, so only later showings of _TakePhotosText carry the new wording.
            ChangeTextBirdTimer.Interval = 10000;
            ChangeTextBirdTimer.AutoReset = false;
            ChangeTextBirdTimer.Enabled = true;

            StartLevel2.Enabled = false;
            // 4 s after Level2Timer, long enough for the 2 s fade-in of the end text.
            StartLevel2.Interval = 4000;
            StartLevel2.AutoReset = false;

            Level2Timer.Enabled = false;
            // 2 s after HideCorrect_Elapsed sees the third photo, so the last bird's fade-out can
            // play before everything is hidden.
            Level2Timer.Interval = 2000;
            Level2Timer.AutoReset = false;

            HideMessageOnBird.Enabled = false;
            HideMessageOnBird.AutoReset = false;
            HideMessageOnBird.Interval = 2000;

            // Single run 200 ms after creation. The views are still at alpha 0, and the 2.5 s
            // rescale ends well before the play area fades in at about 8.75 s.
            scaleTimer.Interval = 200;
            scaleTimer.AutoReset = false;
            scaleTimer.Enabled = true;

            HideWrong.Enabled = false;
            HideWrong.AutoReset = false;
            HideWrong.Interval = 4000;

            MoveMainChar.Enabled = false;
            MoveMainChar.AutoReset = false;
            // 4.5 s here, but BirdClick sets 3 s before each walk.
            MoveMainChar.Interval = 4500;

            // Repeats every 1.25 s; with two images, one full blink takes 2.5 s.
            BlinkSearching.Interval = 1250;
            BlinkSearching.AutoReset = true;
            BlinkSearching.Enabled = false;

            // First intro step after 1.25 s; StartTimer_Elapsed sets the later intervals.
            StartTimer.Interval = 1250;
            StartTimer.AutoReset = false;
            StartTimer.Enabled = false;
            StartTimer.Stop();

            GameTimer.Elapsed += GameTimer_Elapsed;
            GameTimer.Interval = 1750;
            GameTimer.AutoReset = false;
            GameTimer.Enabled = false;

            HideTimer.Enabled = false;
            HideTimer.Elapsed += HideTimer_Elapsed;
            HideTimer.Interval = 2500;
            HideTimer.AutoReset = false;

            HideCorrect.Elapsed += HideCorrect_Elapsed;
            // AutoReset is left at its default of true, so HideCorrect_Elapsed disables the timer
            // itself.
            HideCorrect.Interval = 4000;
            HideCorrect.Enabled = false;

            // Runs from creation; four frames at 750 ms give a 3 s cycle until LevelEnd or
            // StopAllTimers stops it.
            PipeTimer.Interval = 750;
            PipeTimer.AutoReset = true;
            PipeTimer.Enabled = true;

            ContinueTXT = FindViewById<TextView>(Resource.Id.ContinueTXT);

            LLInst = FindViewById<LinearLayout>(Resource.Id.LLInst);
            LLTryAgain = FindViewById<LinearLayout>(Resource.Id.LLTryAgain);
            LLContinue = FindViewById<LinearLayout>(Resource.Id.LLContinue);
            LLCorrect = FindViewById<LinearLayout>(Resource.Id.LLCorrect);

            InstText = FindViewById<TextView>(Resource.Id.InstText);
            _LevelTextC = FindViewById<TextView>(Resource.Id._LevelTextC);
            _TakePhotosText = FindViewById<TextView>(Resource.Id._TakePhotosText);
            _BirdToSpot = FindViewById<ImageView>(Resource.Id._BirdToSpot);
            _ToHide1 = FindViewById<ImageView>(Resource.Id._ToHide1);
            _ToHide2 = FindViewById<ImageView>(Resource.Id._ToHide2);
            _ToHide3 = FindViewById<ImageView>(Resource.Id._ToHide3);
            _ToHide4 = FindViewById<ImageView>(Resource.Id._ToHide4);
            _ToHide5 = FindViewById<ImageView>(Resource.Id._ToHide5);
            _ToHide6 = FindViewById<ImageView>(Resource.Id._ToHide6);
            _ToHide7 = FindViewById<ImageView>(Resource.Id._ToHide7);
            _ToHide8 = FindViewById<ImageView>(Resource.Id._ToHide8);
            _ToHide9 = FindViewById<ImageView>(Resource.Id._ToHide9);
            _ToHide10 = FindViewById<ImageView>(Resource.Id._ToHide10);
            _ToHide11 = FindViewById<ImageView>(Resource.Id._ToHide11);
            _Bird1 = FindViewById<ImageView>(Resource.Id._Bird1);
            _Bird2 = FindViewById<ImageView>(Resource.Id._Bird2);
            _Bird3 = FindViewById<ImageView>(Resource.Id._Bird3);
            _Bird4 = FindViewById<ImageView>(Resource.Id._Bird4);
            _Bird5 = FindViewById<ImageView>(Resource.Id._Bird5);
            _mainchar = FindViewById<ImageView>(Resource.Id._mainchar);
            _correctbird = FindViewById<ImageView>(Resource.Id._correctbird);
            _EndLevelText = FindViewById<TextView>(Resource.Id._EndLevelText);
            _BirdToSpot2 = FindViewById<ImageView>(Resource.Id._BirdToSpot2);
            TimerWithInst = FindViewById<TextView>(Resource.Id.TimerWithInst);

            // Attaching a Click handler makes a view clickable in Android, so this has to come
            // before HideAllAtStart, which clears ContinueTXT.Clickable.
            ContinueTXT.Click += ContinueTXT_Click;

            // These handlers make the birds clickable too. The handlers of birds 2 and 4 stay
            // attached, while HideCorrect_Elapsed removes those of 1, 3 and 5 once photographed.
            _Bird5.Click += _Bird5_Click;
            _Bird4.Click += _Bird4_Click;
            _Bird3.Click += _Bird3_Click;
            _Bird2.Click += _Bird2_Click;
            _Bird1.Click += _Bird1_Click;

            // Runs on the UI thread, so the posted action inside executes at once and the listed
            // views are at alpha 0 before StartTimer is armed.
            HideAllAtStart();

            // Armed last: the first intro step comes 1.25 s from here.
            StartTimer.Enabled = true;

            // Texts and images are filled while their views are still invisible.
            ChangeLang();

            StartTimerIf1();
        }

        /// <summary>
        /// At difficulty 1 it only starts TimeTick, whose first tick writes the label. Otherwise
        /// the label gets a fixed prompt for language index 0 to 3, and any other index leaves the
        /// layout text.
        /// </summary>
        private void StartTimerIf1()
        {
            if (MyValues.MyDiff == 1)
            {
                TimeTick.Enabled = true;
            }
            else
            {
                if (MyValues.MyLanguage == 0)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Find the correct bird!";
                    });
                }
                if (MyValues.MyLanguage == 1)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "ΒΡΕΣ ΤΟ ΜΠΛΕ ΠΟΥΛΑΚΙ!";
                    });
                }
                if (MyValues.MyLanguage == 2)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Hai sa fotografiem pasarea albastra!";
                    });
                }
                if (MyValues.MyLanguage == 3)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Scegli l’immagine dell’uccello blu!";
                    });
                }
            }
        }
        /// <summary>
        /// Fires each second once StartTimerIf1 enables it at difficulty 1. When the count reaches
        /// 0, play stops, the timer itself included, the birds are locked and ContinueTXT becomes a
        /// retry button.
        /// </summary>
        private void TimeTick_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Trace: 189 counts down to 0 over the first 189 ticks; the next tick finds 0 and
            // takes the timeout branch.
            if(SecondsRemaining > 0)
            {
                SecondsRemaining--;
            }
            else
            {
                StopAllTimers();
                DisableAll();
                // Makes ContinueTXT_Click reopen this screen.
                RestartLevel = true;
                // The retry text is chosen by language index 0 to 3.
                if (MyValues.MyLanguage == 0)
                {
                    RunOnUiThread(() => { ContinueTXT.Text = "TRY AGAIN?"; });
                }
                if (MyValues.MyLanguage == 1)
                {
                    RunOnUiThread(() => { ContinueTXT.Text = "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ?"; });
                }
                if (MyValues.MyLanguage == 2)
                {
                    RunOnUiThread(() => { ContinueTXT.Text = "ÎNCEARCĂ DIN NOU?"; });
                }
                if (MyValues.MyLanguage == 3)
                {
                    RunOnUiThread(() => { ContinueTXT.Text = "RIPROVA?"; });
                }
                // Fades every play element out over 400 ms, like LevelEnd but without the end
                // text, and puts ContinueTXT on top, clickable.
                RunOnUiThread(() =>
                {
                    _LevelTextC.Animate().Alpha(0).SetDuration(400).Start();
                    _EndLevelText.Animate().Alpha(0).SetDuration(400).Start();
                    _TakePhotosText.Animate().Alpha(0).SetDuration(400).Start();
                    _correctbird.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide1.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide2.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide3.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide4.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide5.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide6.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide7.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide8.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide9.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide10.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide11.Animate().Alpha(0).SetDuration(400).Start();
                    _Bird1.Animate().Alpha(0).SetDuration(400).Start();
                    _Bird2.Animate().Alpha(0).SetDuration(400).Start();
                    _Bird3.Animate().Alpha(0).SetDuration(400).Start();
                    _Bird4.Animate().Alpha(0).SetDuration(400).Start();
                    _Bird5.Animate().Alpha(0).SetDuration(400).Start();
                    _BirdToSpot.Animate().Alpha(0).SetDuration(400).Start();
                    _BirdToSpot2.Animate().Alpha(0).SetDuration(400).Start();
                    TimerWithInst.Animate().Alpha(0).SetDuration(400).Start();
                    _mainchar.Animate().Alpha(0).SetDuration(400).Start();
                    ContinueTXT.Animate().Alpha(1).SetDuration(500).Start();
                    ContinueTXT.BringToFront();
                    ContinueTXT.Clickable = true;
                });
            }
            // The label is refreshed on every tick, the last one included, where it shows 0.
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Find the correct bird!" + "\n" + "Time remaining: " + SecondsRemaining;
                });
            }
            if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "ΒΡΕΣ ΤΟ ΣΩΣΤΟ ΠΟΥΛΑΚΙ!" + "\n" + "ΧΡΟΝΟΣ ΠΟΥ ΑΠΟΜΕΝΕΙ: " + SecondsRemaining;
                });
            }
            if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Hai sa fotografiem pasarea albastra!" + "\n" + "Timp ramas: " + SecondsRemaining;
                });
            }
            if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Scegli l’immagine dell’uccello blu!" + "\n" + "Tempo rimanente: " + SecondsRemaining;
                });
            }
        }

        private void BirdAnimationTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        /// <summary>
        /// The activity has NoHistory set, so either start replaces this screen. Both paths stop
        /// its timers and release the players held in MyPlayer.
        /// </summary>
        private void ContinueTXT_Click(object sender, EventArgs e)
        {
            StopAllTimers();
            MyPlayer.DisposeAll();
            // RestartLevel is set only by the countdown timeout. Otherwise ContinueTXT becomes
            // clickable only through StartLevel2, after three correct photos.
            if (RestartLevel)
            {
                StartActivity(typeof(Level1bw3));
                OverridePendingTransition(Resource.Animation.do_nothing, Resource.Animation.slide_down);
            }
            else
            {
                StartActivity(typeof(Level2bw1));
                OverridePendingTransition(Resource.Animation.do_nothing, Resource.Animation.slide_down);
            }
        }

        /// <summary>
        /// Fires once; the instructions are not shown again after this fade.
        /// </summary>
        private void Inttimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                InstText.Animate().Alpha(0).SetDuration(3500).Start();

            });
        }

        /// <summary>
        /// Fills the instruction, level, prompt and end texts and the _correctbird image for
        /// language index 0 to 3; the else-if chain sets nothing for other values. All changes are
        /// posted to the UI thread while the views are still hidden.
        /// </summary>
        private void ChangeLang()
        {
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() => {
                    InstText.Text = "You are a birdwatcher and you are trying to take photos of specific kinds of birds! To take a photo of a bird, tap it with your finger! Then, you will see the birdwatcher move in order to take a photo of the bird! Let’s give it a try!";
                    _LevelTextC.Text = "Level 1" + "\n" + "Bird Watching 3";
                    _TakePhotosText.Text = "TAKE PHOTO OF" + "\n" + "THE BLUE BIRD";
                    _correctbird.SetImageResource(Resource.Drawable.takephotoblue25);
                    _EndLevelText.Text = "CONGRATULATIONS!" + "\n" + "YOU FOUND THEM ALL!";
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() => {
                    InstText.Text = "Είσαι ένας birdwatcher και προσπαθείς να τραβήξεις φωτογραφίες από συγκεκριμένα είδη πουλιών! Για να φωτογραφήσεις ένα πουλί, άγγιξέ το με το δάχτυλό σου! Έπειτα, θα δεις τον birdwatcher να κινείται για να φωτογραφήσει το πουλί! Ας κάνουμε μια προσπάθεια!";
                    _LevelTextC.Text = "Επίπεδο 1" + "\n" + "Bird Watching 3";
                    _TakePhotosText.Text = "ΒΡΕΣ ΤΟ " + "\n" + "ΜΠΛΕ ΠΟΥΛΑΚΙ!";
                    _correctbird.SetImageResource(Resource.Drawable.gr_takephotoblue25);
                    _EndLevelText.Text = "ΣΥΓΧΑΡΗΤΗΡΙΑ!" + "\n" + "ΤΑ ΒΡΗΚΕΣ ΟΛΑ!";
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() => {
                    InstText.Text = "Esti un observator de pasari si incerci sa fotografiezi tipuri specifice de pasari! Pentru a fotografia o pasare, atinge-o cu degetul! Apoi vei observa ca obiectivul se misca pentru a face o fotografie cu pasarea! Hai sa incercam! ";
                    _LevelTextC.Text = "Nivelul 1" + "\n" + "Bird Watching 3";
                    _TakePhotosText.Text = "Hai sa fotografiem pasarea albastra!";
                    _correctbird.SetImageResource(Resource.Drawable.ro_takephotoblue25);
                    _EndLevelText.Text = "Felicitări!" + "\n" + "Le-ai găsit pe toate!";
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() => {
                    InstText.Text = "Sei un birdwatcher e stai cercando fotografare diverse specie di uccelli! Per fotografare un uccello clicca su di esso! Vedrai il tuo personaggio muoversi nella direzione dell’uccello indicato per scattare una fotografia! Facciamo una prova!";
                    _LevelTextC.Text = "Livello 1" + "\n" + "Bird Watching 3";
                    _TakePhotosText.Text = "Scegli l’immagine dell’uccello blu!";
                    _correctbird.SetImageResource(Resource.Drawable.it_takephotoblue25);
                    _EndLevelText.Text = "Congratulazioni!" + "\n" + "Li hai trovati tutti!!";
                });
            }
        }

        /// <summary>
        /// One-shot, so the layout is rescaled once per activity instance.
        /// </summary>
        private void ScaleTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ToScale2();
        }

        /// <summary>
        /// Changes text and image only and leaves alpha alone, so nothing appears until a wrong
        /// walk or a repeated tap fades these views in.
        /// </summary>
        private void ChangeTextBirdTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if(MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "TRY AGAIN!" + "\n" + "TAKE PHOTO OF THE BLUE BIRD!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.spot4);
                });
            }
            if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ!" + "\n" + "ΒΡΕΣ ΤΟ ΜΠΛΕ ΠΟΥΛΑΚΙ!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.spot4);
                });
            }
            if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "Incearca din nou!" + "\n" + "Hai sa fotografiem pasarea albastra!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.spot4);
                });
            }
            if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "Ritenta!" + "\n" + "Scegli l’immagine dell’uccello blu!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.spot4);
                });
            }
        }

        /// <summary>
        /// Reached 4 s after Level2Timer. ContinueTXT fades in over the fading end text and is made
        /// clickable; while RestartLevel is false, its tap leads to Level2bw1.
        /// </summary>
        private void StartLevel2_Elapsed(object sender, ElapsedEventArgs e)
        {
            if(MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() => { ContinueTXT.Text = "Continue!"; });
            }
            if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() => { ContinueTXT.Text = "Ξεκίνα μια νέα περιπέτεια!"; });
            }
            if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() => { ContinueTXT.Text = "Continua!"; });
            }
            if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() => { ContinueTXT.Text = "Continua!"; });
            }
            RunOnUiThread(() =>
            {
                _EndLevelText.Animate().Alpha(0).SetDuration(1500).Start();
                ContinueTXT.Clickable = true;
                ContinueTXT.Animate().Alpha(1).SetDuration(1500).Start();
                ContinueTXT.BringToFront();
                LLContinue.BringToFront();
            });
        }

        /// <summary>
        /// Runs LevelEnd, plays the congratulation sound only when MyVolume is 1, and arms
        /// StartLevel2. Trace from a third correct tap: 3 s walk, 4 s HideCorrect, 2 s here and 4 s
        /// StartLevel2, so Continue starts to appear about 13 s after the tap.
        /// </summary>
        private void Level2Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            LevelEnd();
            if (MyValues.MyVolume == 1)
            {
                if(MyValues.MyLanguage == 0)
                {
                    MyPlayer.PlayCongEN(this);
                }
                if (MyValues.MyLanguage == 1)
                {
                    MyPlayer.PlayCongGR(this);
                }
                if (MyValues.MyLanguage == 2)
                {
                    MyPlayer.PlayCongRO(this);
                }
                if (MyValues.MyLanguage == 3)
                {
                    MyPlayer.PlayCongIT(this);
                }
            }
            StartLevel2.Enabled = true;
        }

        /// <summary>
        /// Fades the repeated-tap message out; when RepeatedBird is 2, _Bird2 is set clickable
        /// again.
        /// </summary>
        private void HideMessageOnBird_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                _TakePhotosText.Animate().Alpha(0).SetDuration(1250).Start();
                _BirdToSpot2.Animate().Alpha(0).SetDuration(1250).Start();
                if (RepeatedBird == 2)
                {
                    _Bird2.Clickable = true;
                }
                else if (RepeatedBird == 5)
                {
                    _Bird5.Clickable = true;
                }
            });
        }

        /// <summary>
        /// Stops the intro, walk, frame and blink timers by disabling them, then fades every play
        /// element out over 400 ms while _EndLevelText fades in over 2 s on top. TimeTick is not
        /// touched here because HideCorrect_Elapsed has already disabled it.
        /// </summary>
        private void LevelEnd()
        {
            StartTimer.Enabled = false;
            GameTimer.Enabled = false;
            HideTimer.Enabled = false;
            HideCorrect.Enabled = false;
            MoveMainChar.Enabled = false;
            PipeTimer.Enabled = false;
            BlinkSearching.Enabled = false;
            RunOnUiThread(() =>
            {
                _LevelTextC.Animate().Alpha(0).SetDuration(400).Start();
                _EndLevelText.Animate().Alpha(1).SetDuration(2000).Start();
                _EndLevelText.BringToFront();
                _TakePhotosText.Animate().Alpha(0).SetDuration(400).Start();
                _correctbird.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide1.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide2.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide3.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide4.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide5.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide6.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide7.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide8.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide9.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide10.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide11.Animate().Alpha(0).SetDuration(400).Start();
                _Bird1.Animate().Alpha(0).SetDuration(400).Start();
                _Bird2.Animate().Alpha(0).SetDuration(400).Start();
                _Bird3.Animate().Alpha(0).SetDuration(400).Start();
                _Bird4.Animate().Alpha(0).SetDuration(400).Start();
                _Bird5.Animate().Alpha(0).SetDuration(400).Start();
                _BirdToSpot.Animate().Alpha(0).SetDuration(400).Start();
                _BirdToSpot2.Animate().Alpha(0).SetDuration(400).Start();
                TimerWithInst.Animate().Alpha(0).SetDuration(400).Start();
                _mainchar.Animate().Alpha(0).SetDuration(400).Start();
            });
        }

        /// <summary>
        /// Ends a wrong walk: the message fades, the lock is released and all birds become tappable
        /// again. The character stays where it walked, so the next walk starts from there.
        /// </summary>
        private void HideWrong_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                _TakePhotosText.Animate().Alpha(0).SetDuration(1250).Start();
                _BirdToSpot2.Animate().Alpha(0).SetDuration(1250).Start();
            });
            BusyMoving = false;
            EnableAll();
        }

        /// <summary>
        /// Toggles between two images on each tick; BirdGlowCounter records which one comes next.
        /// </summary>
        private void BlinkSearching_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (BirdGlowCounter == 1)
            {
                RunOnUiThread(() =>
                {
                    _BirdToSpot.SetImageResource(Resource.Drawable.spot2);
                });
                BirdGlowCounter = 2;
            }
            else if (BirdGlowCounter == 2)
            {
                RunOnUiThread(() =>
                {
                    _BirdToSpot.SetImageResource(Resource.Drawable.spot4);
                });
                BirdGlowCounter = 1;
            }
        }

        /// <summary>
        /// Birds 1, 3 and 5 are passed as correct. BirdClicked is written only when no walk is
        /// running, so a tap that BirdClick ignores during a walk leaves it on the bird walked to.
        /// HideCorrect then uses that value to pick which bird to remove.
        /// </summary>
        private void _Bird1_Click(object sender, EventArgs e)
        {
            if (!BusyMoving) { BirdClicked = 1; }
            BirdClick(_Bird1.GetX(), _Bird1.GetY(), true);
        }
        /// <summary>
        /// Tapping bird 2 again after a walk to it has ended, with BirdClicked still 2, plays the
        /// wrong sound and shows the prompt again without a new walk. Any other tap goes through
        /// BirdClick as a wrong bird, and a tap during a walk is ignored there.
        /// </summary>
        private void _Bird2_Click(object sender, EventArgs e)
        {
            if(BirdClicked == 2 && !BusyMoving)
            {
                if (MyValues.MyVolume == 1)
                {
                    if(MyValues.MyLanguage == 0)
                    {
                        MyPlayer.PlayWrongEN(this);
                    }
                    if (MyValues.MyLanguage == 1)
                    {
                        MyPlayer.PlayWrongGR(this);
                    }
                    if (MyValues.MyLanguage == 2)
                    {
                        MyPlayer.PlayWrongRO(this);
                    }
                    if (MyValues.MyLanguage == 3)
                    {
                        MyPlayer.PlayWrongIT(this);
                    }
                }
                // Tells HideMessageOnBird_Elapsed which bird the message belongs to.
                RepeatedBird = 2;
                RunOnUiThread(() =>
                {
                    _TakePhotosText.BringToFront();
                    _BirdToSpot2.BringToFront();
                    _TakePhotosText.Animate().Alpha(1).SetDuration(1250).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(1250).Start();
                });
                // The message fades out 2 s later.
                HideMessageOnBird.Enabled = true;
            }
            else
            {
                if (!BusyMoving) { BirdClicked = 2; }
                BirdClick(_Bird2.GetX(), _Bird2.GetY(), false);
            }
        }
        private void _Bird3_Click(object sender, EventArgs e)
        {
            if (!BusyMoving) { BirdClicked = 3; }
            BirdClick(_Bird3.GetX(), _Bird3.GetY(), true);
        }
        /// <summary>
        /// Same rule as _Bird2_Click, for bird 4.
        /// </summary>
        private void _Bird4_Click(object sender, EventArgs e)
        {
            if (BirdClicked == 4 && !BusyMoving)
            {
                if (MyValues.MyVolume == 1)
                {
                    if(MyValues.MyLanguage == 0)
                    {
                        MyPlayer.PlayWrongEN(this);
                    }
                    if (MyValues.MyLanguage == 1)
                    {
                        MyPlayer.PlayWrongGR(this);
                    }
                    if (MyValues.MyLanguage == 2)
                    {
                        MyPlayer.PlayWrongRO(this);
                    }
                    if (MyValues.MyLanguage == 3)
                    {
                        MyPlayer.PlayWrongIT(this);
                    }
                }
                RepeatedBird = 4;
                RunOnUiThread(() =>
                {
                    _TakePhotosText.BringToFront();
                    _BirdToSpot2.BringToFront();
                    _TakePhotosText.Animate().Alpha(1).SetDuration(1250).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(1250).Start();
                });
                HideMessageOnBird.Enabled = true;
            }
            else
            {
                if (!BusyMoving) { BirdClicked = 4; }
                BirdClick(_Bird4.GetX(), _Bird4.GetY(), false);
            }
        }
        private void _Bird5_Click(object sender, EventArgs e)
        {
            if (!BusyMoving) { BirdClicked = 5; }
            BirdClick(_Bird5.GetX(), _Bird5.GetY(), true);
        }

        /// <summary>
        /// Starts one walk toward a bird's position as given by GetX and GetY, and records whether
        /// that bird is correct; taps while BusyMoving is set change nothing. MoveMainChar_Elapsed
        /// handles the walk's outcome 3 s later.
        /// </summary>
        private void BirdClick(float birdx, float birdy, bool CorrectB)
        {
            if (!BusyMoving)
            {
                // Birds stop accepting taps until HideCorrect or HideWrong calls EnableAll.
                DisableAll();
                CorrectBird = CorrectB;
                BusyMoving = true;
                float maincharx = _mainchar.GetX();
                float maincharY = _mainchar.GetY();
                float TargetAngle = 0;
                float xToMove = 0;
                float yToMove = 0;
                // The target stops 80 px short of the bird on the character's side. Trace: a
                // character at x 1000 and a bird at x 400 give xToMove 480; a character at x 200
                // and a bird at 400 give 320.
                if (maincharx > birdx)
                {
                    xToMove = birdx + 80;
                }
                else
                {
                    xToMove = birdx - 80;
                }

                // Same rule on the y axis: a character below the bird (larger y) ends 80 px below
                // it.
                if (maincharY > birdy)
                {
                    yToMove = birdy + 80;
                }
                else
                {
                    yToMove = birdy - 80;
                }
                try
                {
                    // Rotation in degrees: a bird straight left at the same height gives atan(0) −
                    // 90 = −90, and straight right gives 90 + 0 = 90. The division is in float, so
                    // a bird straight above (dx 0, dy negative) gives atan(−∞) = −90 and 90 − 90 =
                    // 0, and straight below gives 180, with no exception.
                    if (birdx < maincharx)
                    {
                        TargetAngle = Convert.ToSingle(Math.Atan((birdy - maincharY) / (birdx - maincharx)) * (180 / Math.PI) - 90);
                    }
                    else
                    {
                        TargetAngle = Convert.ToSingle(90 + Math.Atan((birdy - maincharY) / (birdx - maincharx)) * (180 / Math.PI));
                    }
                }
                catch (Exception)
                {
                    TargetAngle = 0;
                }

                // X and Y move over 3 s while the turn takes 1 s.
                RunOnUiThread(() =>
                {
                    _mainchar.Animate().X(xToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Y(yToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Rotation(TargetAngle).SetDuration(1000).Start();
                });
                // Matches the 3 s walk, so the result is shown on arrival.
                MoveMainChar.Interval = 3000;
                MoveMainChar.Enabled = true;


            }
        }

        /// <summary>
        /// Cycles four frames with the second frame repeated as the fourth: pipes1, 3, 5, 3 when
        /// MyChar is 1, and pipes2, 4, 6, 4 otherwise.
        /// </summary>
        private void PipeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (MyValues.MyChar == 1)
            {
                if (PipeCounter == 1)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipes1);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipes3);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipes5);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipes3);
                    });
                    PipeCounter = 1;
                }
            }
            else
            {
                if (PipeCounter == 1)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipes2);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipes4);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipes6);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipes4);
                    });
                    PipeCounter = 1;
                }
            }
        }

        /// <summary>
        /// Runs when the walk ends and shows its result.
        /// </summary>
        private void MoveMainChar_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Disabled explicitly so the one-shot is off before the next BirdClick sets it again.
            MoveMainChar.Enabled = false;
            if (CorrectBird)
            {
                if (MyValues.MyVolume == 1)
                {
                    if(MyValues.MyLanguage == 0)
                    {
                        MyPlayer.PlayCorrectEN(this);
                    }
                    if (MyValues.MyLanguage == 1)
                    {
                        MyPlayer.PlayCorrectGR(this);
                    }
                    if (MyValues.MyLanguage == 2)
                    {
                        MyPlayer.PlayCorrectRO(this);
                    }
                    if (MyValues.MyLanguage == 3)
                    {
                        MyPlayer.PlayCorrectIT(this);
                    }
                }
                // Three correct birds end the level. Birds 1, 3 and 5 are the only correct ones,
                // and each loses its click handler as it fades out after its photo, so it counts
                // once.
                CorrectBirdsFound++;
                // The correct image fades in above the play views; HideCorrect clears it 4 s
                // later.
                RunOnUiThread(() =>
                {
                    _correctbird.BringToFront();
                    LLCorrect.BringToFront();
                    _correctbird.Animate().Alpha(1).SetDuration(1000).Start();
                });
                HideCorrect.Enabled = true;
            }
            else
            {
                // Wrong bird: the sound plays only when MyVolume is 1, then the try-again message
                // fades in and HideWrong unlocks input 4 s later.
                if (MyValues.MyVolume == 1)
                {
                    if(MyValues.MyLanguage == 0)
                    {
                        MyPlayer.PlayWrongEN(this);
                    }
                    if (MyValues.MyLanguage == 1)
                    {
                        MyPlayer.PlayWrongGR(this);
                    }
                    if (MyValues.MyLanguage == 2)
                    {
                        MyPlayer.PlayWrongRO(this);
                    }
                    if (MyValues.MyLanguage == 3)
                    {
                        MyPlayer.PlayWrongIT(this);
                    }
                }
                RunOnUiThread(() =>
                {
                    _TakePhotosText.BringToFront();
                    _BirdToSpot2.BringToFront();
                    _TakePhotosText.Animate().Alpha(1).SetDuration(1250).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(1250).Start();
                });
                HideWrong.Enabled = true;
            }
        }

        /// <summary>
        /// Runs 4 s after a correct arrival. Only birds 1, 3 and 5 reach it through a correct walk;
        /// their branches swap in takenphotobird1, float the bird up to y −100 and fade it out.
        /// </summary>
        private void HideCorrect_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                if (BirdClicked == 1)
                {
                    // EnableAll below sets this bird clickable again, but with the handler gone, a
                    // tap on it has no effect.
                    _Bird1.Click -= _Bird1_Click;
                    _Bird1.SetImageResource(Resource.Drawable.takenphotobird1);
                    _Bird1.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird1.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 2)
                {
                    _Bird2.Animate().Alpha(0).SetDuration(1250).Start();
                }
                else if (BirdClicked == 3)
                {
                    _Bird3.Click -= _Bird3_Click;
                    _Bird3.SetImageResource(Resource.Drawable.takenphotobird1);
                    _Bird3.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird3.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 4)
                {
                    _Bird4.Animate().Alpha(0).SetDuration(1250).Start();
                }
                else if (BirdClicked == 5)
                {
                    _Bird5.Click -= _Bird5_Click;
                    _Bird5.SetImageResource(Resource.Drawable.takenphotobird1);
                    _Bird5.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird5.Animate().Y(-100).SetDuration(1500).Start();
                }
                // The correct image fades over 3 s, longer than the bird's own fade.
                _correctbird.Animate().Alpha(0).SetDuration(3000).Start();
            });
            HideCorrect.Enabled = false;
            BusyMoving = false;
            EnableAll();

            // On the third photo the countdown stops, so it cannot time out during the end
            // sequence, and Level2Timer starts that sequence 2 s later.
            if (CorrectBirdsFound == 3)
            {
                TimeTick.Enabled = false;
                Level2Timer.Enabled = true;
            }
        }

        private void HideTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            
        }

        private void GameTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            
        }

        /// <summary>
        /// Three steps: at 1.25 s the prompt fades in, at 6.25 s it fades out, and at 8.75 s the
        /// play area and instructions fade in and play starts.
        /// </summary>
        private void StartTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if(TimerCounter == 1)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Animate().Alpha(1).SetDuration(2000).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(2000).Start();
                });
                // Setting Interval on a System.Timers.Timer that has elapsed with AutoReset off
                // starts it again, so step 2 runs 5 s later.
                StartTimer.Interval = 5000;
            }
            else if (TimerCounter == 2)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Animate().Alpha(0).SetDuration(2500).Start();
                    _BirdToSpot2.Animate().Alpha(0).SetDuration(2500).Start();
                });
                // Interval plus Start queue step 3 for 2.5 s later.
                StartTimer.Interval = 2500;
                StartTimer.Start();
            }
            else if (TimerCounter == 3)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Animate().Alpha(1).SetDuration(2000).Start();
                    InstText.Animate().Alpha(1).SetDuration(2000).Start();
                    _LevelTextC.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide1.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide2.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide3.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide4.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide5.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide6.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide7.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide8.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide9.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide10.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide11.Animate().Alpha(1).SetDuration(2000).Start();
                    _Bird1.Animate().Alpha(1).SetDuration(2000).Start();
                    _Bird2.Animate().Alpha(1).SetDuration(2000).Start();
                    _Bird3.Animate().Alpha(1).SetDuration(2000).Start();
                    _Bird4.Animate().Alpha(1).SetDuration(2000).Start();
                    _Bird5.Animate().Alpha(1).SetDuration(2000).Start();
                    _mainchar.Animate().Alpha(1).SetDuration(2000).Start();
                    _BirdToSpot.Animate().Alpha(1).SetDuration(2000).Start();
                    // Each BringToFront puts the view on top, so the last calls win: the _ToHide
                    // views end lowest, the birds and character above them, and InstText, LLInst
                    // and LLTryAgain on top.
                    _ToHide1.BringToFront();
                    _ToHide2.BringToFront();
                    _ToHide3.BringToFront();
                    _ToHide4.BringToFront();
                    _ToHide5.BringToFront();
                    _ToHide6.BringToFront();
                    _ToHide7.BringToFront();
                    _ToHide8.BringToFront();
                    _ToHide9.BringToFront();
                    _ToHide10.BringToFront();
                    _ToHide11.BringToFront();
                    InstText.BringToFront();
                    BringAllToFront();
                    InstText.BringToFront();
                    LLInst.BringToFront();
                    LLTryAgain.BringToFront();
                });
                // Stopped so no step after the third runs.
                StartTimer.AutoReset = false;
                StartTimer.Stop();
                StartTimer.Enabled = false;
                GameTimer.Start();
                GameTimer.Interval = 1750;
                GameTimer.AutoReset = false;
                GameTimer.Enabled = true;
                // The spot image starts blinking together with play.
                BlinkSearching.Enabled = true;
            }
            TimerCounter++;
        }

        /// <summary>
        /// Rescales every child of LLlay except the six excluded views to the screen size by moving
        /// each view's position and changing its scale. It runs once, through scaleTimer.
        /// </summary>
        void ToScale2()
        {
            DisplayMetrics metrics = Resources.DisplayMetrics;
            int MyHeight = metrics.HeightPixels;
            int MyWidth = metrics.WidthPixels;
            // These values are replaced inside each posted action before they are used.
            double ScaleWidth = MyWidth / 1920d;
            double ScaleHeight = MyHeight / 1080d;

            List<View> ViewsToScale = new List<View>();
            AbsoluteLayout LLlay = FindViewById<AbsoluteLayout>(Resource.Id.LLlay);

            for (int i = 0; i < LLlay.ChildCount; ++i)
            {
                // Only a child whose Id is none of these six is collected.
                if (LLlay.GetChildAt(i).Id != Resource.Id.InstText && LLlay.GetChildAt(i).Id != Resource.Id._BirdToSpot2 && LLlay.GetChildAt(i).Id != Resource.Id._TakePhotosText && LLlay.GetChildAt(i).Id != Resource.Id._correctbird && LLlay.GetChildAt(i).Id != Resource.Id.ContinueTXT && LLlay.GetChildAt(i).Id != Resource.Id.LLContinue)
                {
                    ViewsToScale.Add(LLlay.GetChildAt(i));
                }
            }
            foreach (View cview in ViewsToScale)
            {
                // ScaleWidth and ScaleHeight are locals shared by all these posted actions, so
                // each action resets them before use; otherwise the −1 applied for one view would
                // carry into the next.
                RunOnUiThread(() =>
                {
                    ScaleWidth = MyWidth / 2000d;
                    ScaleHeight = MyHeight / 1200d;
                    // Trace on a 1280×720 screen: ScaleWidth is 0.64 and ScaleHeight 0.6, so a
                    // view at (1000, 500) moves to (640, 300) over 2.5 s.
                    cview.Animate().X(cview.GetX() * Convert.ToSingle(ScaleWidth)).SetDuration(2500).Start();
                    cview.Animate().Y(cview.GetY() * Convert.ToSingle(ScaleHeight)).SetDuration(2500).Start();

                    // All three branches give ScaleWidth − 1 (1 − 1 is 0), the amount by which
                    // ScaleXBy changes the current scale: 0.64 becomes −0.36, taking a scale of 1
                    // down to 0.64.
                    if (ScaleWidth < 1)
                    {
                        ScaleWidth = ScaleWidth - 1;
                    }
                    else if (ScaleWidth > 1)
                    {
                        ScaleWidth = ScaleWidth - 1;
                    }
                    else if (ScaleWidth == 1)
                    {
                        ScaleWidth = 0;
                    }


                    // Same for height: 0.6 becomes −0.4, taking a scale of 1 down to 0.6.
                    if (ScaleHeight < 1)
                    {
                        ScaleHeight = ScaleHeight - 1;
                    }
                    else if (ScaleHeight > 1)
                    {
                        ScaleHeight = ScaleHeight - 1;
                    }
                    else if (ScaleHeight == 1)
                    {
                        ScaleHeight = 0;
                    }
                    // ScaleXBy and ScaleYBy add to the scale the view has when they run, so a
                    // second run would shrink or grow the views again.
                    cview.Animate().ScaleXBy(Convert.ToSingle(ScaleWidth)).SetDuration(2500).Start();
                    cview.Animate().ScaleYBy(Convert.ToSingle(ScaleHeight)).SetDuration(2500).Start();
                });
            }

        }

        /// <summary>
        /// Sets alpha 0 with a 1 ms animation on the play and message views and makes ContinueTXT
        /// unclickable. The views stay in the layout, and the birds keep their Clickable state.
        /// </summary>
        private void HideAllAtStart()
        {
            RunOnUiThread(() =>
            {
                TimerWithInst.Animate().Alpha(0).SetDuration(1).Start();
                ContinueTXT.Animate().Alpha(0).SetDuration(1).Start();
                InstText.Animate().Alpha(0).SetDuration(1).Start();
                _LevelTextC.Animate().Alpha(0).SetDuration(1).Start();
                _TakePhotosText.Animate().Alpha(0).SetDuration(1).Start();
                _BirdToSpot.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide1.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide2.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide3.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide4.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide5.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide6.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide7.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide8.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide9.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide10.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide11.Animate().Alpha(0).SetDuration(1).Start();
                _Bird1.Animate().Alpha(0).SetDuration(1).Start();
                _Bird2.Animate().Alpha(0).SetDuration(1).Start();
                _Bird3.Animate().Alpha(0).SetDuration(1).Start();
                _Bird4.Animate().Alpha(0).SetDuration(1).Start();
                _Bird5.Animate().Alpha(0).SetDuration(1).Start();
                _mainchar.Animate().Alpha(0).SetDuration(1).Start();
                _correctbird.Animate().Alpha(0).SetDuration(1).Start();
                _EndLevelText.Animate().Alpha(0).SetDuration(1).Start();
                _BirdToSpot2.Animate().Alpha(0).SetDuration(1).Start();
                _BirdToSpot.Animate().Alpha(0).SetDuration(1).Start();
                ContinueTXT.Clickable = false;
            });
        }

        /// <summary>
        /// Called inside RunOnUiThread from StartTimer_Elapsed; _mainchar is raised last, so it
        /// draws over the birds.
        /// </summary>
        void BringAllToFront()
        {
            _Bird1.BringToFront();
            _Bird2.BringToFront();
            _Bird3.BringToFront();
            _Bird4.BringToFront();
            _Bird5.BringToFront();
            _mainchar.BringToFront();
        }

        /// <summary>
        /// Clears Clickable on the five birds so taps no longer raise their Click. The change is
        /// posted, so from a timer thread it takes effect later, while from a tap handler it runs
        /// at once.
        /// </summary>
        void DisableAll()
        {
            RunOnUiThread(() =>
            {
                _Bird1.Clickable = false;
                _Bird2.Clickable = false;
                _Bird3.Clickable = false;
                _Bird4.Clickable = false;
                _Bird5.Clickable = false;
            });
        }

        /// <summary>
        /// Sets all five birds clickable, including those whose handler HideCorrect_Elapsed has
        /// removed.
        /// </summary>
        void EnableAll()
        {
            RunOnUiThread(() =>
            {
                _Bird1.Clickable = true;
                _Bird2.Clickable = true;
                _Bird3.Clickable = true;
                _Bird4.Clickable = true;
                _Bird5.Clickable = true;
            });
        }
    }
}
