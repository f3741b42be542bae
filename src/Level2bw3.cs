/*
 * Runs one timed bird-spotting round on a landscape screen. After a staged intro the player taps
 * birds, and a character glides and turns toward each tapped bird; finding the three birds passed
 * as correct ends the round with a congratulation and a continue button. Nearly all sequencing is
 * done by System.Timers.Timer one-shots whose Elapsed handlers run off the UI thread, so view
 * changes are posted through RunOnUiThread. A tap flows through BirdClick, then
 * MoveMainChar_Elapsed, then HideCorrect_Elapsed or HideWrong_Elapsed, and those steps share
 * BusyMoving, BirdClicked and CorrectBird. Texts and sounds follow MyValues.MyLanguage 0 to 3, and
 * on MyValues.MyDiff 1 a countdown can end the round as a failure that reloads this same screen.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using System;
using Xamarin.Essentials;
using System.Timers;
using Android.Content;
using System.Collections.Generic;
using Android.Views.Animations;
using System.Diagnostics;
using System.Threading;


namespace BirdWatch
{
    /// <summary>
    /// The screen is fixed to landscape and marked NoHistory, so it is dropped from the back stack
    /// once another activity starts. Neither Back nor the continue text can return to it, and a
    /// retry builds a fresh instance whose fields start again from their initial values.
    /// </summary>
    [Activity(Label = "level2bw3", Theme = "@style/Theme.AppCompat.Light.NoActionBar",
        NoHistory = true, ScreenOrientation = ScreenOrientation.Landscape)]
    public class Level2bw3 : Activity
    {
        /// <summary>
        /// LAYOUT----------------------------------------------------------------------
        /// </summary>
        LinearLayout LLInst;
        /// <summary>
        /// Brought to the top of the z-order at intro step 3, above every other view raised there.
        /// </summary>
        LinearLayout LLTryAgain;
        /// <summary>
        /// Container raised together with ContinueTXT when the round is won, so the continue text
        /// is not covered.
        /// </summary>
        LinearLayout LLContinue;
        /// <summary>
        /// Raised together with _correctbird each time a correct bird is reached.
        /// </summary>
        LinearLayout LLCorrect;
        /// <summary>
        /// Acts as the button that leaves the screen. It is hidden and not clickable from
        /// HideAllAtStart until either the countdown runs out or StartLevel2_Elapsed fires.
        /// </summary>
        TextView ContinueTXT;
        TextView InstText;
        TextView _LevelTextC;
        TextView _TakePhotosText;
        /// <summary>
        /// Eleven scenery images. They are hidden at start, faded in at intro step 3 and raised
        /// above the birds there, then faded out when the round ends either way.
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
        /// Five tappable birds. Birds 1, 4 and 5 reach BirdClick as correct and birds 2 and 3 as
        /// wrong, so exactly three correct picks exist.
        /// </summary>
        ImageView _Bird1;
        ImageView _Bird2;
        ImageView _Bird3;
        ImageView _Bird4;
        ImageView _Bird5;
        /// <summary>
        /// The character that moves and turns toward a tapped bird; PipeTimer_Elapsed keeps
        /// swapping its image.
        /// </summary>
        ImageView _mainchar;
        /// <summary>
        /// Shown together with _TakePhotosText as the prompt: once in the intro, then after every
        /// wrong pick or repeated tap on a wrong bird.
        /// </summary>
        ImageView _BirdToSpot2;
        /// <summary>
        /// Picture shown after a correct pick; ChangeLang sets its image according to the language.
        /// </summary>
        ImageView _correctbird;
        TextView _EndLevelText;
        /// <summary>
        /// Shows either the live countdown or a fixed task line, depending on MyValues.MyDiff.
        /// </summary>
        TextView TimerWithInst;
        /// <summary>
        /// One-shot fired 10 s after OnCreate that swaps the prompt text and image for their
        /// try-again variants.
        /// </summary>
        System.Timers.Timer ChangeTextBirdTimer = new System.Timers.Timer();
        /// <summary>
        /// Intro step, 1 to 3, read and then incremented by StartTimer_Elapsed. It passes 3 once
        /// the intro is over and is not read after that.
        /// </summary>
        int TimerCounter = 1;
        /// <summary>
        /// Character frame index, 1 to 4; it wraps back to 1 after frame 4.
        /// </summary>
        int PipeCounter = 1;
        /// <summary>
        /// Toggles between 1 and 2 on each BlinkSearching tick.
        /// </summary>
        int BirdGlowCounter = 1;
        /// <summary>
        /// Number of the last bird tapped while idle (1..5), or 0 before any tap.
        /// HideCorrect_Elapsed reads it to choose which bird to remove.
        /// </summary>
        int BirdClicked = 0;
        /// <summary>
        /// Set to 2 or 3 when a wrong bird is tapped again while idle. HideMessageOnBird_Elapsed
        /// makes bird 2 clickable when the value is 2 and bird 5 when it is 5; any other value
        /// changes nothing there.
        /// </summary>
        int RepeatedBird = 0;
        /// <summary>
        /// Set only on timeout. ContinueTXT_Click then reloads this level instead of going on to
        /// Level3bw1.
        /// </summary>
        bool RestartLevel = false;
        /// <summary>
        /// Countdown in seconds, used only on difficulty 1. Each 1 s tick shows one less, starting
        /// at 188, and the tick after it reaches 0 ends the round, so the timeout comes about 190 s
        /// after OnCreate.
        /// </summary>
        int SecondsRemaining = 189;

        /// <summary>
        /// TIMERS----------------------------------------------------------------------
        /// </summary>
        System.Timers.Timer scaleTimer = new System.Timers.Timer();
        System.Timers.Timer Level2Timer = new System.Timers.Timer();
        System.Timers.Timer inttimer = new System.Timers.Timer();
        System.Timers.Timer BirdAnimationTimer = new System.Timers.Timer();
        System.Timers.Timer TimeTick = new System.Timers.Timer();
        /// <summary>
        /// Written by BirdClick when a move starts and read by MoveMainChar_Elapsed when it ends,
        /// which decides between the correct and the wrong outcome.
        /// </summary>
        bool CorrectBird = false;
        System.Timers.Timer StartLevel2 = new System.Timers.Timer();
        System.Timers.Timer StartTimer = new System.Timers.Timer();
        System.Timers.Timer GameTimer = new System.Timers.Timer();
        System.Timers.Timer HideTimer = new System.Timers.Timer();
        System.Timers.Timer HideCorrect = new System.Timers.Timer();
        System.Timers.Timer MoveMainChar = new System.Timers.Timer();
        System.Timers.Timer PipeTimer = new System.Timers.Timer();
        System.Timers.Timer BlinkSearching = new System.Timers.Timer();
        System.Timers.Timer HideWrong = new System.Timers.Timer();
        System.Timers.Timer HideMessageOnBird = new System.Timers.Timer();
        /// <summary>
        /// Raised once per correct arrival; HideCorrect_Elapsed ends the round when it reaches 3.
        /// </summary>
        int CorrectBirdsFound = 0;
        /// <summary>
        /// True from the start of a move until HideCorrect_Elapsed or HideWrong_Elapsed clears it.
        /// While it is set, taps neither change BirdClicked nor start another move.
        /// </summary>
        bool BusyMoving = false;
        /// <summary>
        /// Back always opens MainActivity with a fade instead of closing the level, and stops the
        /// timers still running here.
        /// </summary>
        public override void OnBackPressed()
        {
            // Stopping first keeps pending one-shots such as HideCorrect or StartLevel2 from
            // acting on this screen after it is left.
            StopAllTimers();
            StartActivity(typeof(MainActivity));
            OverridePendingTransition(Resource.Animation.fadein, Resource.Animation.fadeout);
        }
        /// <summary>
        /// Stops every timer of this screen, so that none of them fires on it once it is left or
        /// its time has run out.
        /// </summary>
        private void StopAllTimers()
        {
            // All sixteen timer fields of the class are in this array, so a timer added later must
            // be listed here too, or it keeps firing after the screen is left.
            foreach (var timer in new[] { ChangeTextBirdTimer, scaleTimer, Level2Timer, inttimer, BirdAnimationTimer, TimeTick, StartLevel2,
                StartTimer, GameTimer, HideTimer, HideCorrect, MoveMainChar, PipeTimer, BlinkSearching, HideWrong, HideMessageOnBird })
            {
                timer.Stop();
            }
        }
        /// <summary>
        /// Timers are configured first and views looked up after; HideAllAtStart, StartTimer,
        /// ChangeLang and StartTimerIf1 then run in that order. From this moment the screen runs on
        /// its own clock: scaling at 0.2 s, character frames every 0.75 s, intro steps at 1.25 s,
        /// 6.25 s and 8.75 s, the prompt swap at 10 s and the instruction fade at 14 s.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.LevelTwoBW1);
            // One-shot counted from OnCreate: it starts fading the instructions out at 14 s, about
            // 5 s after intro step 3 faded them in.
            inttimer.Elapsed += Inttimer_Elapsed;
            inttimer.Interval = 14000;
            inttimer.AutoReset = false;
            inttimer.Enabled = true;
            BirdAnimationTimer.Elapsed += BirdAnimationTimer_Elapsed;
            BirdAnimationTimer.Interval = 500;
            BirdAnimationTimer.AutoReset = true;
            BirdAnimationTimer.Enabled = false;
            // Left disabled here; only StartTimerIf1 enables it, and only on difficulty 1.
            TimeTick.Elapsed += TimeTick_Elapsed;
            TimeTick.Interval = 1000;
            TimeTick.AutoReset = true;
            TimeTick.Enabled = false;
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
            ChangeTextBirdTimer.Interval = 10000;
            ChangeTextBirdTimer.AutoReset = false;
            ChangeTextBirdTimer.Enabled = true;
            // One-shot armed by Level2Timer_Elapsed; it fires 4 s later to show the continue text.
            StartLevel2.Enabled = false;
            StartLevel2.Interval = 4000;
            StartLevel2.AutoReset = false;
            // One-shot armed by HideCorrect_Elapsed after the third correct bird; it fires 2 s
            // later to run LevelEnd.
            Level2Timer.Enabled = false;
            Level2Timer.Interval = 2000;
            Level2Timer.AutoReset = false;
            // One-shot armed by a repeated tap on a wrong bird; it hides the prompt again 2 s
            // later.
            HideMessageOnBird.Enabled = false;
            HideMessageOnBird.AutoReset = false;
            HideMessageOnBird.Interval = 2000;
            // Fires once, 200 ms after OnCreate, to run ToScale2.
            scaleTimer.Interval = 200;
            scaleTimer.AutoReset = false;
            scaleTimer.Enabled = true;
            // One-shot armed after a wrong arrival; it hides the prompt and unlocks taps 4 s
            // later.
            HideWrong.Enabled = false;
            HideWrong.AutoReset = false;
            HideWrong.Interval = 4000;
            // BirdClick sets this interval to 3000 before each arming, so the 4500 here is
            // replaced before the timer first runs.
            MoveMainChar.Enabled = false;
            MoveMainChar.AutoReset = false;
            MoveMainChar.Interval = 4500;
            // Repeating 1.25 s tick that starts only at intro step 3.
            BlinkSearching.Interval = 1250;
            BlinkSearching.AutoReset = true;
            BlinkSearching.Enabled = false;
            // Intro sequencer. It first fires 1.25 s after OnCreate re-enables it, and
            // StartTimer_Elapsed chooses the next interval.
            StartTimer.Interval = 1250;
            StartTimer.AutoReset = false;
            StartTimer.Enabled = false;
            StartTimer.Stop();
            GameTimer.Elapsed += GameTimer_Elapsed;
            GameTimer.Interval = 1750;
            GameTimer.AutoReset = false;
            GameTimer.Enabled = false;
            // HideTimer is configured here but its handler is empty, so firing it has no effect.
            HideTimer.Enabled = false;
            HideTimer.Elapsed += HideTimer_Elapsed;
            HideTimer.Interval = 2500;
            HideTimer.AutoReset = false;
            // AutoReset is not set for HideCorrect, so it stays at the default true;
            // HideCorrect_Elapsed disables the timer itself to make it fire only once per correct
            // pick.
            HideCorrect.Elapsed += HideCorrect_Elapsed;
            HideCorrect.Interval = 4000;
            HideCorrect.Enabled = false;
            // Repeating from creation, so the character's four frames cycle every 3 s from the
            // very start, even while it is still hidden.
            PipeTimer.Interval = 750;
            PipeTimer.AutoReset = true;
            PipeTimer.Enabled = true;
            // The lookups need the layout set just above; the timers started earlier first fire
            // 200 ms or more after this point.
            ContinueTXT = FindViewById<TextView>(Resource.Id.ContinueTXT);
            LLInst = FindViewById<LinearLayout>(Resource.Id.LLInst);
            LLTryAgain = FindViewById<LinearLayout>(Resource.Id.LLTryAgain);
            LLCorrect = FindViewById<LinearLayout>(Resource.Id.LLCorrect);
            LLContinue = FindViewById<LinearLayout>(Resource.Id.LLContinue);
            InstText = FindViewById<TextView>(Resource.Id.InstructionText);
            _LevelTextC = FindViewById<TextView>(Resource.Id.LevelTextLLevelTwoBW1);
            _TakePhotosText = FindViewById<TextView>(Resource.Id.TakePhotosText);
            _ToHide1 = FindViewById<ImageView>(Resource.Id.ToHide1);
            _ToHide2 = FindViewById<ImageView>(Resource.Id.ToHide2);
            _ToHide3 = FindViewById<ImageView>(Resource.Id.ToHide3);
            _ToHide4 = FindViewById<ImageView>(Resource.Id.ToHide4);
            _ToHide5 = FindViewById<ImageView>(Resource.Id.ToHide5);
            _ToHide6 = FindViewById<ImageView>(Resource.Id.ToHide6);
            _ToHide7 = FindViewById<ImageView>(Resource.Id.ToHide7);
            _ToHide8 = FindViewById<ImageView>(Resource.Id.ToHide8);
            _ToHide9 = FindViewById<ImageView>(Resource.Id.ToHide9);
            _ToHide10 = FindViewById<ImageView>(Resource.Id.ToHide10);
            _ToHide11 = FindViewById<ImageView>(Resource.Id.ToHide11);
            _Bird1 = FindViewById<ImageView>(Resource.Id.Bird1);
            _Bird2 = FindViewById<ImageView>(Resource.Id.Bird2);
            _Bird3 = FindViewById<ImageView>(Resource.Id.Bird3);
            _Bird4 = FindViewById<ImageView>(Resource.Id.Bird4);
            _Bird5 = FindViewById<ImageView>(Resource.Id.Bird5);
            _mainchar = FindViewById<ImageView>(Resource.Id.mainchar);
            _correctbird = FindViewById<ImageView>(Resource.Id.correctbird);
            _EndLevelText = FindViewById<TextView>(Resource.Id.EndLevelText);
            _BirdToSpot2 = FindViewById<ImageView>(Resource.Id.BirdToSpot2);
            TimerWithInst = FindViewById<TextView>(Resource.Id.TimerWithInst);
            // HideCorrect_Elapsed later removes the bird handlers of found birds, so those birds
            // stop reacting even after EnableAll marks them clickable again.
            ContinueTXT.Click += ContinueTXT_Click;
            _Bird5.Click += _Bird5_Click;
            _Bird4.Click += _Bird4_Click;
            _Bird3.Click += _Bird3_Click;
            _Bird2.Click += _Bird2_Click;
            _Bird1.Click += _Bird1_Click;
            // Hides everything before the intro timer starts, so the intro can fade each element
            // in on its own schedule.
            HideAllAtStart();
            StartTimer.Enabled = true;
            ChangeLang();
            // The countdown or the fixed task line is decided once here, from the difficulty in
            // MyValues.
            StartTimerIf1();
        }

        /// <summary>
        /// On difficulty 1 only the countdown is started, and TimeTick_Elapsed then writes the task
        /// line itself. On any other difficulty a fixed line is written once for languages 0 to 3;
        /// any other language value leaves the layout's text in place.
        /// </summary>
        private void StartTimerIf1()
        {
            if (MyValues.MyDiff == 1)
            {
                TimeTick.Enabled = true;
            }
            else
            {
                if(MyValues.MyLanguage == 0)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Find the correct bird!";
                    });
                }
                else if(MyValues.MyLanguage == 1)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "ΒΡΕΣ ΤΟ ΚΟΚΚΙΝΟ ΠΟΥΛΑΚΙ!";
                    });
                }
                else if (MyValues.MyLanguage == 2)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Hai sa fotografiem pasarea rosie!";
                    });
                }
                else if(MyValues.MyLanguage == 3)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Scegli l’immagine dell’uccello rosso!";
                    });
                }
            }
        }
        /// <summary>
        /// Each 1 s tick either counts down or, once the count is already 0, ends the round as a
        /// failure. In both cases the task line and the remaining time are rewritten afterwards.
        /// Example: at 3 the tick shows 2; at 0 the tick runs the timeout path and the text still
        /// shows 0.
        /// </summary>
        private void TimeTick_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The count never goes below 0, so the timeout path is taken on the first tick that
            // finds it at 0.
            if (SecondsRemaining > 0)
            {
                SecondsRemaining--;
            }
            else
            {
                // Stopping every timer, including TimeTick itself, lets the timeout path run only
                // once. DisableAll blocks further bird taps, and RestartLevel makes the continue
                // text reload this level.
                StopAllTimers();
                DisableAll();
                RestartLevel = true;
                if (MyValues.MyLanguage == 0)
                {
                    RunOnUiThread(() =>
                    {
                        ContinueTXT.Text = "TRY AGAIN?";
                    });
                }
                else if (MyValues.MyLanguage == 1)
                {
                    RunOnUiThread(() =>
                    {
                        ContinueTXT.Text = "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ?";
                    });
                }
                else if (MyValues.MyLanguage == 2)
                {
                    RunOnUiThread(() =>
                    {
                        ContinueTXT.Text = "ÎNCEARCĂ DIN NOU?";
                    });
                }
                else if (MyValues.MyLanguage == 3)
                {
                    RunOnUiThread(() =>
                    {
                        ContinueTXT.Text = "RIPROVA?";
                    });
                }
                // Fades out the whole scene and raises the continue text, which now reads as a
                // retry, above everything and makes it tappable.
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
                    _BirdToSpot2.Animate().Alpha(0).SetDuration(400).Start();
                    TimerWithInst.Animate().Alpha(0).SetDuration(400).Start();
                    _mainchar.Animate().Alpha(0).SetDuration(400).Start();
                    ContinueTXT.Animate().Alpha(1).SetDuration(500).Start();
                    ContinueTXT.BringToFront();
                    ContinueTXT.Clickable = true;
                });
            }
            // This runs after either branch, so the final 0 is shown even on the timeout tick.
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Find the correct bird!\nTime remaining: " + SecondsRemaining;
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "ΒΡΕΣ ΤΟ ΣΩΣΤΟ ΠΟΥΛΑΚΙ!\nΧΡΟΝΟΣ ΠΟΥ ΑΠΟΜΕΝΕΙ: " + SecondsRemaining;
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Hai sa fotografiem pasarea rosie!\nTimp ramas: " + SecondsRemaining;
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Scegli l’immagine dell’uccello rosso!\nTempo rimanente: " + SecondsRemaining;
                });
            }
        }
        private void BirdAnimationTimer_Elapsed(object sender, ElapsedEventArgs e)
        {

        }

        /// <summary>
        /// Reachable only after ContinueTXT was made clickable, either on timeout or in
        /// StartLevel2_Elapsed. Timers are stopped and MyPlayer.DisposeAll is called before the
        /// next activity starts. A timeout opens this level again; a win opens Level3bw1.
        /// </summary>
        private void ContinueTXT_Click(object sender, EventArgs e)
        {
            StopAllTimers();
            MyPlayer.DisposeAll();
            if (RestartLevel)
            {
                StartActivity(typeof(Level2bw3));
                OverridePendingTransition(Resource.Animation.fadein, Resource.Animation.fadeout);
            }
            else
            {
                StartActivity(typeof(Level3bw1));
                OverridePendingTransition(Resource.Animation.fadein, Resource.Animation.fadeout);
            }
        }

        /// <summary>
        /// Fires once at 14 s; the 3.5 s fade leaves the instruction text invisible from about 17.5
        /// s on.
        /// </summary>
        private void Inttimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                InstText.Animate().Alpha(0).SetDuration(3500).Start();
            });
        }
        /// <summary>
        /// Sets every language-dependent text, plus the language's image for _correctbird, in one
        /// posted action. It is called once from OnCreate, and a language value outside 0 to 3
        /// leaves the layout defaults.
        /// </summary>
        private void ChangeLang()
        {
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "You are a birdwatcher and you are trying to take photos of specific kinds of birds! To take a photo of a bird, tap it with your finger! Then, you will see the birdwatcher move in order to take a photo of the bird! Let’s give it a try!";
                    _LevelTextC.Text = "Level 2\nBird Watching 3";
                    _TakePhotosText.Text = "TAKE PHOTO OF\nTHE RED BIRD";
                    _correctbird.SetImageResource(Resource.Drawable.BirdL2BW3R);
                    _EndLevelText.Text = "CONGRATULATIONS!\nYOU FOUND THEM ALL!";
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Είσαι ένας birdwatcher και προσπαθείς να τραβήξεις φωτογραφίες από συγκεκριμένα είδη πουλιών! Για να φωτογραφήσεις ένα πουλί, άγγιξέ το με το δάχτυλό σου! Έπειτα, θα δεις τον birdwatcher να κινείται για να φωτογραφήσει το πουλί! Ας κάνουμε μια προσπάθεια!";
                    _LevelTextC.Text = "Επίπεδο 2\nBird Watching 3";
                    _TakePhotosText.Text = "ΒΡΕΣ ΤΟ \nΚΟΚΚΙΝΟ ΠΟΥΛΑΚΙ!";
                    _correctbird.SetImageResource(Resource.Drawable.BirdL2BW3RGR);
                    _EndLevelText.Text = "ΣΥΓΧΑΡΗΤΗΡΙΑ!\nΤΑ ΒΡΗΚΕΣ ΟΛΑ!";
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Esti un observator de pasari si incerci sa fotografiezi tipuri specifice de pasari! Pentru a fotografia o pasare, atinge-o cu degetul! Apoi vei observa ca obiectivul se misca pentru a face o fotografie cu pasarea! Hai sa incercam! ";
                    _LevelTextC.Text = "Nivelul 2\nBird Watching 3";
                    _TakePhotosText.Text = "Hai sa fotografiem pasarea rosie!";
                    _correctbird.SetImageResource(Resource.Drawable.BirdL2BW3RRO);
                    _EndLevelText.Text = "Felicitări!\nLe-ai găsit pe toate!";
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Sei un birdwatcher e stai cercando fotografare diverse specie di uccelli! Per fotografare un uccello clicca su di esso! Vedrai il tuo personaggio muoversi nella direzione dell’uccello indicato per scattare una fotografia! Facciamo una prova!";
                    _LevelTextC.Text = "Livello 2\nBird Watching 3";
                    _TakePhotosText.Text = "Scegli l’immagine dell’uccello rosso!";
                    _correctbird.SetImageResource(Resource.Drawable.BirdL2BW3RIT);
                    _EndLevelText.Text = "Congratulazioni!\nLi hai trovati tutti!!";
                });
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread; ToScale2 reads sizes and children there and posts the
        /// per-view animations to the UI thread.
        /// </summary>
        private void ScaleTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ToScale2();
        }

        /// <summary>
        /// Fires at 10 s, after the intro prompt has already faded out (6.25 s plus a 2.5 s fade).
        /// So the try-again text and image become visible only the next time the prompt is shown,
        /// after a wrong pick or a repeated tap.
        /// </summary>
        private void ChangeTextBirdTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "TRY AGAIN!\nTAKE PHOTO OF THE RED BIRD!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.Bird3BW1TINT2);
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ!\nΒΡΕΣ ΤΟ ΚΟΚΚΙΝΟ ΠΟΥΛΑΚΙ!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.Bird3BW1TINT2);
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "Incearca din nou!\nHai sa fotografiem pasarea rosie!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.Bird3BW1TINT2);
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "Ritenta!\nScegli l’immagine dell’uccello rosso!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.Bird3BW1TINT2);
                });
            }
        }

        /// <summary>
        /// Fires 4 s after Level2Timer_Elapsed, 6 s after the third correct bird was cleared. It
        /// swaps the end message for the continue text and makes that text tappable.
        /// </summary>
        private void StartLevel2_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    ContinueTXT.Text = "Continue!";
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    ContinueTXT.Text = "Ξεκίνα μια νέα περιπέτεια!";
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    ContinueTXT.Text = "Continua!";
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    ContinueTXT.Text = "Continua!";
                });
            }
            RunOnUiThread(() =>
            {
                _EndLevelText.Animate().Alpha(0).SetDuration(1500).Start();
                ContinueTXT.Clickable = true;
                ContinueTXT.Animate().Alpha(1).SetDuration(1500).Start();
                ContinueTXT.BringToFront();
                // Raising the container after the text keeps the text's container on top of the
                // end message.
                LLContinue.BringToFront();
            });
        }

        /// <summary>
        /// The end-of-round step after three correct birds: the scene is faded out first, then the
        /// congratulation sound plays when MyValues.MyVolume is 1, then StartLevel2 is armed.
        /// </summary>
        private void Level2Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            LevelEnd();
            if (MyValues.MyVolume == 1)
            {
                if (MyValues.MyLanguage == 0)
                {
                    MyPlayer.PlayCongEN(this);
                }
                else if (MyValues.MyLanguage == 1)
                {
                    MyPlayer.PlayCongGR(this);
                }
                else if (MyValues.MyLanguage == 2)
                {
                    MyPlayer.PlayCongRO(this);
                }
                else if (MyValues.MyLanguage == 3)
                {
                    MyPlayer.PlayCongIT(this);
                }
            }
            StartLevel2.Enabled = true;
        }

        /// <summary>
        /// Hides the prompt 2 s after a repeated tap on a wrong bird. That path never called
        /// DisableAll, so the clickable changes here matter only if something else had cleared
        /// them.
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
        /// Disables the game timers but leaves TimeTick to HideCorrect_Elapsed, which has already
        /// disabled it on this path. The end message fades in over 2 s while everything else fades
        /// out in 0.4 s.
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
                _BirdToSpot2.Animate().Alpha(0).SetDuration(400).Start();
                TimerWithInst.Animate().Alpha(0).SetDuration(400).Start();
                _mainchar.Animate().Alpha(0).SetDuration(400).Start();
            });
        }

        /// <summary>
        /// Runs 4 s after a wrong arrival. Only here, or in HideCorrect_Elapsed, do BusyMoving and
        /// clickability return, so the player can try again.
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
        /// Alternates the counter between 1 and 2 every 1.25 s. The posted actions are empty, so
        /// only the counter changes.
        /// </summary>
        private void BlinkSearching_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (BirdGlowCounter == 1)
            {
                RunOnUiThread(() =>
                {
                });
                BirdGlowCounter = 2;
            }
            else if (BirdGlowCounter == 2)
            {
                RunOnUiThread(() =>
                {
                });
                BirdGlowCounter = 1;
            }
        }

        /// <summary>
        /// BirdClicked is written only while idle, so a tap during a move cannot change which bird
        /// HideCorrect_Elapsed removes. BirdClick then ignores the tap as well.
        /// </summary>
        private void _Bird1_Click(object sender, EventArgs e)
        {
            if (!BusyMoving) { BirdClicked = 1; }
            BirdClick(_Bird1.GetX(), _Bird1.GetY(), true);
        }

        /// <summary>
        /// BirdClicked keeps the last bird tapped while idle. So a second tap on bird 2, after a
        /// wrong walk to it, skips the walk: it replays the wrong sound and the prompt and arms
        /// HideMessageOnBird. Tapping any other bird while idle goes through BirdClick as usual.
        /// </summary>
        private void _Bird2_Click(object sender, EventArgs e)
        {
            if (BirdClicked == 2 && !BusyMoving)
            {
                if (MyValues.MyVolume == 1)
                {
                    if (MyValues.MyLanguage == 0)
                    {
                        MyPlayer.PlayWrongEN(this);
                    }
                    else if (MyValues.MyLanguage == 1)
                    {
                        MyPlayer.PlayWrongGR(this);
                    }
                    else if (MyValues.MyLanguage == 2)
                    {
                        MyPlayer.PlayWrongRO(this);
                    }
                    else if (MyValues.MyLanguage == 3)
                    {
                        MyPlayer.PlayWrongIT(this);
                    }
                }
                // Tells HideMessageOnBird_Elapsed which bird this repeat came from.
                RepeatedBird = 2;
                RunOnUiThread(() =>
                {
                    _TakePhotosText.BringToFront();
                    _BirdToSpot2.BringToFront();
                    _TakePhotosText.Animate().Alpha(1).SetDuration(1250).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(1250).Start();
                });
                // Enabling again before the timer fires leaves it running on its current interval.
                HideMessageOnBird.Enabled = true;
            }
            else
            {
                if (!BusyMoving) { BirdClicked = 2; }
                BirdClick(_Bird2.GetX(), _Bird2.GetY(), false);
            }
        }

        /// <summary>
        /// Same repeat rule as bird 2. RepeatedBird 3 has no branch in HideMessageOnBird_Elapsed,
        /// so that handler only hides the prompt here.
        /// </summary>
        private void _Bird3_Click(object sender, EventArgs e)
        {
            if (BirdClicked == 3 && !BusyMoving)
            {
                if (MyValues.MyVolume == 1)
                {
                    if (MyValues.MyLanguage == 0)
                    {
                        MyPlayer.PlayWrongEN(this);
                    }
                    else if (MyValues.MyLanguage == 1)
                    {
                        MyPlayer.PlayWrongGR(this);
                    }
                    else if (MyValues.MyLanguage == 2)
                    {
                        MyPlayer.PlayWrongRO(this);
                    }
                    else if (MyValues.MyLanguage == 3)
                    {
                        MyPlayer.PlayWrongIT(this);
                    }
                }
                RepeatedBird = 3;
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
                if (!BusyMoving) { BirdClicked = 3; }
                BirdClick(_Bird3.GetX(), _Bird3.GetY(), false);
            }
        }

        /// <summary>
        /// Correct bird: like bird 1, it is removed after a successful move.
        /// </summary>
        private void _Bird4_Click(object sender, EventArgs e)
        {
            if (!BusyMoving) { BirdClicked = 4; }
            BirdClick(_Bird4.GetX(), _Bird4.GetY(), true);
        }

        /// <summary>
        /// Correct bird: like bird 1, it is removed after a successful move.
        /// </summary>
        private void _Bird5_Click(object sender, EventArgs e)
        {
            if (!BusyMoving) { BirdClicked = 5; }
            BirdClick(_Bird5.GetX(), _Bird5.GetY(), true);
        }

        /// <summary>
        /// Starts one move toward a tapped bird unless a move is already under way. Both positions
        /// are the views' own X and Y, so the target is measured between their top-left corners.
        /// The result is decided 3 s later by MoveMainChar_Elapsed, which reads the CorrectBird
        /// flag stored here.
        /// </summary>
        private void BirdClick(float birdx, float birdy, bool CorrectB)
        {
            if (!BusyMoving)
            {
                // Blocking all taps before the move is what keeps a second bird from being chosen
                // mid-walk; HideCorrect_Elapsed or HideWrong_Elapsed enables them again.
                DisableAll();
                CorrectBird = CorrectB;
                BusyMoving = true;
                float MainCharX = _mainchar.GetX();
                float MainCharY = _mainchar.GetY();
                float TargetAngle = 0;
                float xToMove = 0;
                float yToMove = 0;
                // The stop point is 80 px short of the bird on each axis, on the side the
                // character comes from. Example: character at (1000, 500) and bird at (600, 300)
                // give a target of (680, 380).
                if (MainCharX > birdx)
                {
                    xToMove = birdx + 80;
                }
                else
                {
                    xToMove = birdx - 80;
                }
                if (MainCharY > birdy)
                {
                    yToMove = birdy + 80;
                }
                else
                {
                    yToMove = birdy - 80;
                }
                // 180/π converts radians to degrees. The offset of ±90 turns the angle so the
                // character faces the bird. The left and right branches differ because Atan only
                // covers half a turn.
                try
                {
                    // Example: character at (1000, 500) and bird at (600, 300). The slope is -200
                    // / -400 = 0.5, Atan gives about 26.57°, and this branch subtracts 90 to give
                    // about -63.43°.
                    if (birdx < MainCharX)
                    {
                        TargetAngle = Convert.ToSingle(Math.Atan((birdy - MainCharY) / (birdx - MainCharX)) * (180 / Math.PI) - 90);
                    }
                    else
                    {
                        TargetAngle = Convert.ToSingle(90 + (Math.Atan((birdy - MainCharY) / (birdx - MainCharX))) * (180 / Math.PI));
                    }
                }
                catch (Exception)
                {
                    // If the angle cannot be worked out, the character turns back to 0 instead of
                    // the move being dropped.
                    TargetAngle = 0;
                }
                // The move takes 3 s and the turn 1 s, all started on the UI thread.
                RunOnUiThread(() =>
                {
                    _mainchar.Animate().X(xToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Y(yToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Rotation(TargetAngle).SetDuration(1000).Start();
                });
                // Matching the 3000 ms move means the outcome is shown just as the character
                // arrives.
                MoveMainChar.Interval = 3000;
                MoveMainChar.Enabled = true;
            }
        }

        /// <summary>
        /// Steps through four frames, one per 750 ms tick, with frame 2's image used again as frame
        /// 4, so the cycle is A, B, C, B. MyValues.MyChar 1 picks one set of frames and any other
        /// value the other set.
        /// </summary>
        private void PipeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (MyValues.MyChar == 1)
            {
                if (PipeCounter == 1)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipe11);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipe9);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipe13);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipe9);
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
                        _mainchar.SetImageResource(Resource.Drawable.pipe12);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipe10);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipe14);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.pipe10);
                    });
                    PipeCounter = 1;
                }
            }
        }

        /// <summary>
        /// Disabled first, so this one-shot cannot repeat. A correct pick plays the correct sound,
        /// counts the bird, shows the correct picture and arms HideCorrect. A wrong pick plays the
        /// wrong sound, shows the prompt and arms HideWrong. BusyMoving stays set in both cases
        /// until those timers fire.
        /// </summary>
        private void MoveMainChar_Elapsed(object sender, ElapsedEventArgs e)
        {
            MoveMainChar.Enabled = false;
            if (CorrectBird)
            {
                if (MyValues.MyVolume == 1)
                {
                    if (MyValues.MyLanguage == 0)
                    {
                        MyPlayer.PlayCorrectEN(this);
                    }
                    else if (MyValues.MyLanguage == 1)
                    {
                        MyPlayer.PlayCorrectGR(this);
                    }
                    else if (MyValues.MyLanguage == 2)
                    {
                        MyPlayer.PlayCorrectRO(this);
                    }
                    else if (MyValues.MyLanguage == 3)
                    {
                        MyPlayer.PlayCorrectIT(this);
                    }
                }
                // Counted here on arrival, but the round-end check is made only in
                // HideCorrect_Elapsed, 4 s later.
                CorrectBirdsFound++;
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
                if (MyValues.MyVolume == 1)
                {
                    if (MyValues.MyLanguage == 0)
                    {
                        MyPlayer.PlayWrongEN(this);
                    }
                    else if (MyValues.MyLanguage == 1)
                    {
                        MyPlayer.PlayWrongGR(this);
                    }
                    else if (MyValues.MyLanguage == 2)
                    {
                        MyPlayer.PlayWrongRO(this);
                    }
                    else if (MyValues.MyLanguage == 3)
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
        /// Runs 4 s after a correct arrival. The found bird is removed for good: its click handler
        /// is detached, its image replaced, and it fades while sliding to Y -100 above the screen.
        /// The correct picture fades, and taps are unlocked again.
        /// </summary>
        private void HideCorrect_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                // BirdClicked still names the correct bird, because it could not change while
                // BusyMoving was set.
                if (BirdClicked == 1)
                {
                    _Bird1.Click -= _Bird1_Click;
                    _Bird1.SetImageResource(Resource.Drawable.BirdHidden);
                    _Bird1.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird1.Animate().Y(-100).SetDuration(1500).Start();
                    
                }
                else if (BirdClicked == 2)
                {
                    _Bird2.Animate().Alpha(0).SetDuration(1250).Start();
                }
                else if (BirdClicked == 3)
                {
                    _Bird3.Animate().Alpha(0).SetDuration(1250).Start();
                }
                else if (BirdClicked == 4)
                {
                    _Bird4.Click -= _Bird4_Click;
                    _Bird4.SetImageResource(Resource.Drawable.BirdHidden);
                    _Bird4.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird4.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 5)
                {
                    _Bird5.Click -= _Bird5_Click;
                    _Bird5.SetImageResource(Resource.Drawable.BirdHidden);
                    _Bird5.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird5.Animate().Y(-100).SetDuration(1500).Start();
                }
                _correctbird.Animate().Alpha(0).SetDuration(3000).Start();
            });
            // Needed because this timer repeats by default; without it the handler would run again
            // every 4 s.
            HideCorrect.Enabled = false;
            BusyMoving = false;
            EnableAll();
            // Birds 1, 4 and 5 are the only correct picks, and each is removed once found, so this
            // test is met exactly when all three are done. Stopping TimeTick here keeps the
            // countdown from failing a round that is already won.
            if(CorrectBirdsFound == 3)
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
        /// Intro in three steps. At 1.25 s the prompt fades in. At 6.25 s it fades out. At 8.75 s
        /// the scene, instructions and task line fade in, the intro timer stops, and GameTimer and
        /// BlinkSearching start.
        /// </summary>
        private void StartTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (TimerCounter == 1)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Animate().Alpha(1).SetDuration(2000).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(2000).Start();
                });

                // The one-shot has already fired and disabled itself; setting Interval on it arms
                // it once more, which brings step 2 five seconds later.
                StartTimer.Interval = 5000;
            }
            else if (TimerCounter == 2)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Animate().Alpha(0).SetDuration(2500).Start();
                    _BirdToSpot2.Animate().Alpha(0).SetDuration(2500).Start();
                });

                // Here the new interval is followed by an explicit Start, which arms step 3 for
                // 2.5 s later.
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
                    // Each BringToFront puts that view on top, so the last raised is topmost. From
                    // bottom to top this gives birds, scenery, character, instructions, LLInst,
                    // LLTryAgain. The character is raised again after the scenery so it is not
                    // hidden behind it.
                    BringAllToFront();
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
                    _mainchar.BringToFront();
                    InstText.BringToFront();
                    LLInst.BringToFront();
                    LLTryAgain.BringToFront();
                });
                // Stopping the intro timer means this step runs once. The counter still moves past
                // 3, and nothing reads it after that.
                StartTimer.AutoReset = false;
                StartTimer.Stop();
                StartTimer.Enabled = false;
                GameTimer.Start();
                GameTimer.Interval = 1750;
                GameTimer.AutoReset = false;
                GameTimer.Enabled = true;
                BlinkSearching.Enabled = true;
            }
            TimerCounter++;
        }

        /// <summary>
        /// Moves and resizes the layout's children to fit the screen, skipping the prompt, the
        /// correct picture, the instructions and the continue text with its container. Each view's
        /// X is multiplied by width / 2000 and its Y by height / 1200, and its scale is raised by
        /// the same ratio minus 1. Example: on a 2400 x 1080 screen X grows by 1.2 and Y by 0.9,
        /// scale X goes from 1 to 1.2 and scale Y to 0.9.
        /// </summary>
        private void ToScale2()
        {
            Android.Util.DisplayMetrics displaymetrics = this.Resources.DisplayMetrics;
            int MyHeight = displaymetrics.HeightPixels;
            int MyWidth = displaymetrics.WidthPixels;

            double ScaleWidth = MyWidth / 1920d;
            double ScaleHeight = MyHeight / 1080d;

            List<Android.Views.View> ViewsToScale = new List<Android.Views.View>();

            // Only direct children of the root AbsoluteLayout are moved, so views nested inside
            // child layouts keep their positions relative to their parent.
            AbsoluteLayout ParentLayout = this.FindViewById<AbsoluteLayout>(Resource.Id.LevelTwoBW1);
            for (int i = 0; i < ParentLayout.ChildCount; i++)
            {
                if (ParentLayout.GetChildAt(i).Id != Resource.Id.InstructionText && ParentLayout.GetChildAt(i).Id != Resource.Id.BirdToSpot2 && ParentLayout.GetChildAt(i).Id != Resource.Id.TakePhotosText && ParentLayout.GetChildAt(i).Id != Resource.Id.correctbird && ParentLayout.GetChildAt(i).Id != Resource.Id.ContinueTXT && ParentLayout.GetChildAt(i).Id != Resource.Id.LLContinue)
                {
                    ViewsToScale.Add(ParentLayout.GetChildAt(i));
                }
            }
            foreach (Android.Views.View cview in ViewsToScale)
            {
                RunOnUiThread(() =>
                {
                    // The two ratios are captured by every posted action, so each action resets
                    // them before use; otherwise a view would see the minus-1 value left behind by
                    // the previous one.
                    ScaleWidth = MyWidth / 2000d;
                    ScaleHeight = MyHeight / 1200d;
                    cview.Animate().X(cview.GetX() * Convert.ToSingle(ScaleWidth)).SetDuration(2500).Start();
                    cview.Animate().Y(cview.GetY() * Convert.ToSingle(ScaleHeight)).SetDuration(2500).Start();
                    // Every branch ends at ratio minus 1; a ratio of exactly 1 becomes 0, which is
                    // the same thing. Example: 1.2 becomes 0.2 and 0.9 becomes -0.1.
                    if (ScaleWidth < 1)
                    {
                        ScaleWidth -= 1;
                    }
                    else if (ScaleWidth > 1)
                    {
                        ScaleWidth -= 1;
                    }
                    else if (ScaleWidth == 1)
                    {
                        ScaleWidth = 0;
                    }
                    if (ScaleHeight < 1)
                    {
                        ScaleHeight -= 1;
                    }
                    else if (ScaleHeight > 1)
                    {
                        ScaleHeight -= 1;
                    }
                    else if (ScaleHeight == 1)
                    {
                        ScaleHeight = 0;
                    }
                    // ScaleXBy adds to the current scale, so a view starting at scale 1 ends at
                    // the ratio itself.
                    cview.Animate().ScaleXBy(Convert.ToSingle(ScaleWidth)).SetDuration(2500).Start();
                    cview.Animate().ScaleYBy(Convert.ToSingle(ScaleHeight)).SetDuration(2500).Start();
                });
            }
        }

        /// <summary>
        /// The 1 ms fades make the hide effectively instant. ContinueTXT also gets its click
        /// blocked until the round ends either way.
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
                ContinueTXT.Clickable = false;
            });
        }
        /// <summary>
        /// Raised in order, so the character ends up above all five birds.
        /// </summary>
        private void BringAllToFront()
        {
            _Bird1.BringToFront();
            _Bird2.BringToFront();
            _Bird3.BringToFront();
            _Bird4.BringToFront();
            _Bird5.BringToFront();
            _mainchar.BringToFront();
        }

        /// <summary>
        /// Only the five birds are locked; ContinueTXT keeps its own clickable state.
        /// </summary>
        private void DisableAll()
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
        /// Re-enables all five birds, including found ones. Found birds no longer respond because
        /// HideCorrect_Elapsed detached their click handlers.
        /// </summary>
        private void EnableAll()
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
