/*
 * Runs one landscape level in which the player taps birds and a character walks over to photograph
 * them; three of the five birds (Bird1 to Bird3) count as correct, and finding all three ends the
 * level. Almost all sequencing is done with System.Timers.Timer instances whose Elapsed handlers
 * run off the UI thread and push every view change through RunOnUiThread: StartTimer fades the
 * intro in over three steps, PipeTimer animates the character, and TimeTick counts down when
 * MyValues.MyDiff is 1. A tap goes through BirdClick, which locks input with BusyMoving and starts
 * the walk. MoveMainChar then judges the bird and hands off to HideCorrect or HideWrong, which
 * release the lock. After the third correct bird, Level2Timer and then StartLevel2 show a Continue
 * button that leads to the next level, or reloads this one when RestartLevel was set because the
 * countdown ran out.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Widget;

namespace BirdWatch
{
    /// <summary>
    /// NoHistory keeps this activity out of the back stack once the player leaves it, so Back from
    /// the next screen does not return here. The coordinates used in BirdClick and ToScale2 assume
    /// the fixed landscape orientation.
    /// </summary>
    [Activity(Label = "level2bw2", Theme = "@style/Theme.AppCompat.Light.NoActionBar", NoHistory = true,
        ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape)]
    public class Level2bw2 : Activity
    {
        /// <summary>
        /// Containers that are raised with BringToFront together with the views they go with:
        /// LLContinue with ContinueTXT, and LLCorrect with the correct-bird message.
        /// </summary>
        LinearLayout LLInst;
        LinearLayout LLTryAgain;
        LinearLayout LLContinue;
        LinearLayout LLCorrect;
        TextView ContinueTXT;
        /// <summary>
        /// Fires once, 10 s after OnCreate, and swaps the bird prompt to its try-again wording.
        /// </summary>
        System.Timers.Timer ChangeTextBirdTimer = new System.Timers.Timer();
        /// <summary>
        /// Step of the intro run by StartTimer_Elapsed: 1, 2 and 3 each have a branch. It is raised
        /// after every tick, so from 4 on no branch matches.
        /// </summary>
        int TimerCounter = 1;
        /// <summary>
        /// Frame index for PipeTimer_Elapsed, cycling 1, 2, 3, 4 and back to 1.
        /// </summary>
        int PipeCounter = 1;
        /// <summary>
        /// Alternates between 1 and 2 on each BlinkSearching tick.
        /// </summary>
        int BirdGlowCounter = 1;
        /// <summary>
        /// Number (1 to 5) of the last bird tapped while no walk was running. HideCorrect_Elapsed
        /// uses it to pick the bird to remove, and _Bird4_Click/_Bird5_Click compare it to spot a
        /// second tap on the same wrong bird. Because it starts at 0, the first tap on any bird
        /// always starts a walk.
        /// </summary>
        int BirdClicked = 0;
        /// <summary>
        /// Set to 4 or 5 when a wrong bird is tapped a second time; HideMessageOnBird_Elapsed reads
        /// it.
        /// </summary>
        int RepeatedBird = 0;
        /// <summary>
        /// Set only in the time-up branch of TimeTick_Elapsed. ContinueTXT_Click reloads this level
        /// when it is true and goes on to Level2bw3 when it is false.
        /// </summary>
        bool RestartLevel = false;
        /// <summary>
        /// Countdown value shown in TimerWithInst. Tick N leaves it at 189 - N, so it shows 0 after
        /// tick 189.
        /// </summary>
        int SecondsRemaining = 189;

        /// <summary>
        /// These timers raise Elapsed on a thread-pool thread, not the UI thread, which is why
        /// every handler below wraps its view changes in RunOnUiThread.
        /// </summary>
        System.Timers.Timer scaleTimer = new System.Timers.Timer();
        System.Timers.Timer Level2Timer = new System.Timers.Timer();
        System.Timers.Timer inttimer = new System.Timers.Timer();
        System.Timers.Timer BirdAnimationTimer = new System.Timers.Timer();
        System.Timers.Timer TimeTick = new System.Timers.Timer();

        /// <summary>
        /// Copied from the tapped bird by BirdClick, and read by MoveMainChar_Elapsed when the walk
        /// ends to choose between the correct and the wrong outcome.
        /// </summary>
        bool CorrectBird = false;
        /// <summary>
        /// Final step after the level is won: 4 s after Level2Timer fires, it reveals the Continue
        /// text.
        /// </summary>
        System.Timers.Timer StartLevel2 = new System.Timers.Timer();
        System.Timers.Timer StartTimer = new System.Timers.Timer();
        System.Timers.Timer GameTimer = new System.Timers.Timer();
        System.Timers.Timer HideTimer = new System.Timers.Timer();
        /// <summary>
        /// AutoReset is never set for this timer and so stays at its default of true;
        /// HideCorrect_Elapsed turns it off itself.
        /// </summary>
        System.Timers.Timer HideCorrect = new System.Timers.Timer();
        /// <summary>
        /// BirdClick sets its interval to 3000 before every start, so the 4500 set in OnCreate is
        /// never the wait actually used.
        /// </summary>
        System.Timers.Timer MoveMainChar = new System.Timers.Timer();
        System.Timers.Timer PipeTimer = new System.Timers.Timer();
        System.Timers.Timer BlinkSearching = new System.Timers.Timer();
        private System.Timers.Timer HideWrong = new System.Timers.Timer();
        private System.Timers.Timer HideMessageOnBird = new System.Timers.Timer();
        TextView InstText;
        TextView _LevelTextC;
        TextView _TakePhotosText;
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
        ImageView _Bird1;
        ImageView _Bird2;
        ImageView _Bird3;
        ImageView _Bird4;
        ImageView _Bird5;
        ImageView _mainchar;
        ImageView _BirdToSpot2;
        ImageView _correctbird;
        TextView _EndLevelText;
        TextView TimerWithInst;
        /// <summary>
        /// Raised once per correct bird reached. HideCorrect_Elapsed ends the level when it equals
        /// 3, and a found bird loses its click handler, so it cannot be counted twice.
        /// </summary>
        int CorrectBirdsFound = 0;
        /// <summary>
        /// Input lock. BirdClick sets it, and HideCorrect_Elapsed or HideWrong_Elapsed clears it.
        /// While it is true, bird taps neither start a walk nor change BirdClicked.
        /// </summary>
        bool BusyMoving = false;
        /// <summary>
        /// Back always returns to MainActivity, whatever the game state. The level's timers are
        /// stopped first.
        /// </summary>
        public override void OnBackPressed()
        {
            StopAllTimers();
            //Create intent and call main activity
            StartActivity(typeof(MainActivity));
            // Must come right after StartActivity so that the slide animations apply to this
            // screen switch.
            OverridePendingTransition(Resource.Animation.slideright, Resource.Animation.slideleft);
        }
        /// <summary>
        /// Stops every timer of this screen, so that none of them fires on it once it is left or
        /// its time has run out.
        /// </summary>
        private void StopAllTimers()
        {
            // Stop on a timer that is already stopped has no effect, so this can run from any
            // state, including inside a timer's own handler as TimeTick_Elapsed does.
            foreach (var timer in new[] { ChangeTextBirdTimer, scaleTimer, Level2Timer, inttimer, BirdAnimationTimer, TimeTick, StartLevel2,
                StartTimer, GameTimer, HideTimer, HideCorrect, MoveMainChar, PipeTimer, BlinkSearching, HideWrong, HideMessageOnBird })
            {
                timer.Stop();
            }
        }
        /// <summary>
        /// Rough timeline from creation: 0.2 s ToScale2 repositions the scene, 1.25 s the prompt
        /// fades in, 6.25 s it fades out, 8.75 s the scene and instructions fade in, 10 s the
        /// prompt text changes, and 14 s the instructions fade out.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            SetContentView(Resource.Layout.level2bw2);


            #region Timer Interactions
            // One-shot at 14 s that fades InstText out. StartTimer's third step faded it in at
            // about 8.75 s, so the instructions stay readable for about five seconds.
            inttimer.Elapsed += Inttimer_Elapsed;
            inttimer.Interval = 14000;
            inttimer.AutoReset = false;
            inttimer.Enabled = true;

            BirdAnimationTimer.Elapsed += BirdAnimationTimer_Elapsed;
            BirdAnimationTimer.Interval = 500;
            BirdAnimationTimer.AutoReset = true;
            BirdAnimationTimer.Enabled = false;

            // Set up disabled here; StartTimerIf1 enables it only when MyValues.MyDiff is 1.
            TimeTick.Elapsed += TimeTick_Elapsed;
            TimeTick.Interval = 1000;
            TimeTick.AutoReset = true;
            TimeTick.Enabled = false;

            // Handlers are attached before the intervals are set. This order is harmless because
            // none of these timers is enabled until its interval has been assigned below.
            scaleTimer.Elapsed += ScaleTimer_Elapsed;

            StartLevel2.Elapsed += StartLevel2_Elapsed;

            Level2Timer.Elapsed += Level2Timer_Elapsed;

            HideMessageOnBird.Elapsed += HideMessageOnBird_Elapsed;

            HideWrong.Elapsed += HideWrong_Elapsed;

            // Fires at 10 s, after the intro has faded the prompt out (at about 6.25 to 8.75 s).
            // The new wording therefore first appears when a wrong bird brings the prompt back.
            ChangeTextBirdTimer.Elapsed += ChangeTextBirdTimer_Elapsed;
            ChangeTextBirdTimer.Interval = 10000;
            ChangeTextBirdTimer.AutoReset = false;
            ChangeTextBirdTimer.Enabled = true;

            // Stays off until Level2Timer_Elapsed enables it.
            StartLevel2.Enabled = false;
            StartLevel2.Interval = 4000;
            StartLevel2.AutoReset = false;

            // Stays off until HideCorrect_Elapsed sees the third correct bird.
            Level2Timer.Enabled = false;
            Level2Timer.Interval = 2000;
            Level2Timer.AutoReset = false;

            // Started by a second tap on a wrong bird; it hides the prompt 2 s later.
            HideMessageOnBird.Enabled = false;
            HideMessageOnBird.AutoReset = false;
            HideMessageOnBird.Interval = 2000;


            // One-shot 200 ms after creation that runs ToScale2 from a pool thread.
            scaleTimer.Interval = 200;
            scaleTimer.AutoReset = false;
            scaleTimer.Enabled = true;

            // Started after a wrong bird is reached; 4 s later HideWrong_Elapsed hides the prompt
            // and unlocks input.
            HideWrong.Enabled = false;
            HideWrong.AutoReset = false;
            HideWrong.Interval = 4000;

            MoveMainChar.Elapsed += MoveMainChar_Elapsed;
            MoveMainChar.Enabled = false;
            MoveMainChar.AutoReset = false;
            MoveMainChar.Interval = 4500;

            // Repeats every 1.25 s once StartTimer's third step enables it, until LevelEnd or
            // StopAllTimers turns it off.
            BlinkSearching.Elapsed += BlinkSearching_Elapsed;
            BlinkSearching.Interval = 1250;
            BlinkSearching.AutoReset = true;
            BlinkSearching.Enabled = false;

            // First intro step after 1.25 s. StartTimer_Elapsed changes the interval for the later
            // steps.
            StartTimer.Elapsed += StartTimer_Elapsed;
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


            // No AutoReset is set here, so it stays at the default of true.
            HideCorrect.Elapsed += HideCorrect_Elapsed;
            HideCorrect.Interval = 4000;
            HideCorrect.Enabled = false;


            // Runs from creation onward; four frames of 750 ms each give a 3 s cycle for the
            // character image.
            PipeTimer.Interval = 750;
            PipeTimer.Elapsed += PipeTimer_Elapsed;
            PipeTimer.AutoReset = true;
            PipeTimer.Enabled = true;

            #endregion Timer Interactions

            #region Load UI

            // Views are looked up after the timers are enabled; the earliest of those timers fires
            // 200 ms later.
            ContinueTXT = FindViewById<TextView>(Resource.Id.ContinueTXT);
            LLInst = FindViewById<LinearLayout>(Resource.Id.LLInst);
            LLTryAgain = FindViewById<LinearLayout>(Resource.Id.LLTryAgain);
            LLContinue = FindViewById<LinearLayout>(Resource.Id.LLContinue);
            LLCorrect = FindViewById<LinearLayout>(Resource.Id.LLCorrect);
            InstText = FindViewById<TextView>(Resource.Id.InstText);
            _LevelTextC = FindViewById<TextView>(Resource.Id.LevelTextC);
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
            #endregion Load UI

            //Handle click events
            ContinueTXT.Click += ContinueTXT_Click;
            // Bird1 to Bird3 pass true to BirdClick as correct birds, and Bird4 and Bird5 pass
            // false.
            _Bird5.Click += _Bird5_Click;
            _Bird4.Click += _Bird4_Click;
            _Bird3.Click += _Bird3_Click;
            _Bird2.Click += _Bird2_Click;
            _Bird1.Click += _Bird1_Click;

            // OnCreate runs on the UI thread, so the RunOnUiThread body inside runs at once. It
            // sets ContinueTXT to not clickable after its click handler was attached above.
            HideAllAtStart();

            // ChangeLang fills the texts while every view is still invisible, and the intro then
            // fades them in.
            StartTimer.Enabled = true;
            ChangeLang();
            StartTimerIf1();

        }

        /// <summary>
        /// With MyDiff 1 the countdown starts here, at creation, so about 8.75 s pass during the
        /// intro before the scene is visible. Any other MyDiff shows a fixed prompt with no
        /// countdown and no time limit. A language value outside 0 to 3 leaves the layout's own
        /// text.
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
                    // Called from OnCreate on the UI thread, so this runs immediately rather than
                    // being queued.
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Find the correct bird!";
                    });
                }
                else if (MyValues.MyLanguage == 1)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "ΒΡΕΣ ΤΟ ΚΙΤΡΙΝΟ ΠΟΥΛΑΚΙ!";
                    });
                }
                else if (MyValues.MyLanguage == 2)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Hai sa fotografiem pasarea galbena!";
                    });
                }
                else if (MyValues.MyLanguage == 3)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Scegli l’immagine dell’uccello giallo!";
                    });
                }
            }
        }

        /// <summary>
        /// Runs each second on a pool thread, only when MyDiff is 1. Example: tick 1 shows 188 and
        /// tick 189 shows 0. Tick 190, about 190 s after OnCreate, finds 0 and ends the level as
        /// lost.
        /// </summary>
        private void TimeTick_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The countdown goes from 189 down to 0. The tick after it reaches 0 runs the time-up
            // branch, which stops TimeTick with the other timers.
            if (SecondsRemaining > 0)
                SecondsRemaining--;
            else
            {
                // Stops TimeTick as well, so no further countdown ticks are scheduled.
                StopAllTimers();
                // Birds stop taking taps, so no walk can start after time runs out.
                DisableAll();
                // Makes the Continue text reload this level instead of moving on.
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
                // Fades out the same views as LevelEnd, except that EndLevelText also fades out
                // here instead of in, then raises ContinueTXT and makes it clickable.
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
            // The countdown text is rewritten on every tick, the last one included, so it shows 0
            // from then on.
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
                    TimerWithInst.Text = "Hai sa fotografiem pasarea galbena!\nTimp ramas: " + SecondsRemaining;
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Scegli l’immagine dell’uccello giallo!\nTempo rimanente: " + SecondsRemaining;
                });
            }
        }

        private void BirdAnimationTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
        }
        /// <summary>
        /// ContinueTXT only becomes clickable in StartLevel2_Elapsed or in the time-up branch.
        /// Timers are stopped before leaving so that none of them fires on the screen being left. A
        /// restart starts a new activity of the same type, whose fields and timers start fresh.
        /// </summary>
        private void ContinueTXT_Click(object sender, EventArgs e)
        {
            StopAllTimers();
            MyPlayer.DisposeAll();
            if (RestartLevel == true)
            {
                StartActivity(typeof(Level2bw2));
                OverridePendingTransition(Resource.Animation.slideright, Resource.Animation.slideleft);
            }
            else
            {
                StartActivity(typeof(Level2bw3));
                OverridePendingTransition(Resource.Animation.slideright, Resource.Animation.slideleft);
            }
        }

        /// <summary>
        /// One-shot; the 3.5 s fade runs on the UI thread.
        /// </summary>
        private void Inttimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {

                InstText.Animate().Alpha(0).SetDuration(3500).Start();
            });
        }

        /// <summary>
        /// MyLanguage 0 to 3 select English, Greek, Romanian and Italian text and message images;
        /// any other value leaves the layout defaults. Called from OnCreate on the UI thread while
        /// the views are still hidden.
        /// </summary>
        private void ChangeLang()
        {
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "You are a birdwatcher and you are trying to take photos of specific kinds of birds! " +
                        "To take a photo of a bird, tap it with your finger! Then, you will see the birdwatcher move in order " +
                        "to take a photo of the bird! Let’s give it a try!";
                    _LevelTextC.Text = "Level 2\nBird Watching 2";
                    _TakePhotosText.Text = "TAKE PHOTO OF\nTHE YELLOW BIRD";
                    _correctbird.SetImageResource(Resource.Drawable.correctbirdmsg);
                    _EndLevelText.Text = "CONGRATULATIONS!\nYOU FOUND THEM ALL!";
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Είσαι ένας birdwatcher και προσπαθείς να τραβήξεις φωτογραφίες από συγκεκριμένα είδη πουλιών! " +
                        "Για να φωτογραφήσεις ένα πουλί, άγγιξέ το με το δάχτυλό σου! " +
                        "Έπειτα, θα δεις τον birdwatcher να κινείται για να φωτογραφήσει το πουλί! Ας κάνουμε μια προσπάθεια!";
                    _LevelTextC.Text = "Επίπεδο 2\nBird Watching 2";
                    _TakePhotosText.Text = "ΒΡΕΣ ΤΟ \nΚΙΤΡΙΝΟ ΠΟΥΛΑΚΙ!";
                    _correctbird.SetImageResource(Resource.Drawable.correctbirdmsggr);
                    _EndLevelText.Text = "ΣΥΓΧΑΡΗΤΗΡΙΑ!\nΤΑ ΒΡΗΚΕΣ ΟΛΑ!";
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Esti un observator de pasari si incerci sa fotografiezi tipuri specifice de pasari! " +
                        "Pentru a fotografia o pasare, atinge-o cu degetul! " +
                        "Apoi vei observa ca obiectivul se misca pentru a face o fotografie cu pasarea! " +
                        "Hai sa incercam! ";
                    _LevelTextC.Text = "Nivelul 2\nBird Watching 2";
                    _TakePhotosText.Text = "Hai sa fotografiem pasarea galbena!";
                    _correctbird.SetImageResource(Resource.Drawable.correctbirdmsg2);
                    _EndLevelText.Text = "Felicitări!\nLe-ai găsit pe toate!";
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Sei un birdwatcher e stai cercando fotografare diverse specie di uccelli! " +
                        "Per fotografare un uccello clicca su di esso! " +
                        "Vedrai il tuo personaggio muoversi nella direzione dell’uccello indicato per scattare una fotografia! " +
                        "Facciamo una prova!";
                    _LevelTextC.Text = "Livello 2\nBird Watching 2";
                    _TakePhotosText.Text = "Scegli l’immagine dell’uccello giallo!";
                    _correctbird.SetImageResource(Resource.Drawable.correctbirdmsggr2);
                    _EndLevelText.Text = "Congratulazioni!\nLi hai trovati tutti!!";
                });
            }
        }

        /// <summary>
        /// Runs on a pool thread; ToScale2 posts its view changes to the UI thread itself.
        /// </summary>
        private void ScaleTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            ToScale2();
        }

        /// <summary>
        /// Changes the prompt while it is invisible. The same photobirds3 image is used for every
        /// language.
        /// </summary>
        private void ChangeTextBirdTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "TRY AGAIN!\nTAKE PHOTO OF THE YELLOW BIRD!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.photobirds3);
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ!\nΒΡΕΣ ΤΟ ΚΙΤΡΙΝΟ ΠΟΥΛΑΚΙ!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.photobirds3);
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "Incearca din nou!\nHai sa fotografiem pasarea galbena!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.photobirds3);
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "Ritenta!\nScegli l’immagine dell’uccello giallo!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.photobirds3);
                });
            }
        }

        /// <summary>
        /// Fires 4 s after Level2Timer_Elapsed. RestartLevel is still false on this path, so the
        /// Continue text leads to Level2bw3.
        /// </summary>
        private void StartLevel2_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            //Show a buton to continue and compliment him for finishing the game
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
            // EndLevelText fades out while ContinueTXT fades in over the same 1.5 s, and
            // LLContinue is raised last so that it ends up on top.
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
        /// Fires 2 s after the third correct bird. Chain: HideCorrect_Elapsed, then 2 s to this
        /// handler (end text and congratulations sound), then 4 s to StartLevel2 (Continue text).
        /// The sound plays only when MyVolume is 1.
        /// </summary>
        private void Level2Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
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
            // Enabling the one-shot StartLevel2 starts its 4 s wait.
            StartLevel2.Enabled = true;
        }
        /// <summary>
        /// Runs 2 s after a second tap on a wrong bird and fades the prompt out again. Input was
        /// never locked on that path, so nothing else needs releasing.
        /// </summary>
        private void HideMessageOnBird_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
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
        /// Turns off the intro and game timers and fades the scene out. TimeTick is not touched
        /// here because HideCorrect_Elapsed disables it before Level2Timer runs.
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

                // EndLevelText fades in over 2 s while the rest fade out in 0.4 s, and it is
                // raised so it draws above them. StartLevel2_Elapsed fades it out again.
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
        /// Runs 4 s after a wrong bird is reached.
        /// </summary>
        private void HideWrong_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                _TakePhotosText.Animate().Alpha(0).SetDuration(1250).Start();
                _BirdToSpot2.Animate().Alpha(0).SetDuration(1250).Start();
            });
            // Input is released here, so after a wrong bird taps are accepted again about 7 s
            // after the tap: 3 s of walking plus this 4 s wait.
            BusyMoving = false;
            EnableAll();
        }
        /// <summary>
        /// Flips BirdGlowCounter between 1 and 2 every 1.25 s.
        /// </summary>
        private void BlinkSearching_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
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
        /// BirdClicked changes only when no walk is running, so a tap during a walk cannot change
        /// which bird HideCorrect_Elapsed removes.
        /// </summary>
        private void _Bird1_Click(object sender, EventArgs e)
        {
            if (BusyMoving == false) { BirdClicked = 1; }
            BirdClick(_Bird1.GetX(), _Bird1.GetY(), true);
        }

        private void _Bird2_Click(object sender, EventArgs e)
        {
            if (BusyMoving == false) { BirdClicked = 2; }
            BirdClick(_Bird2.GetX(), _Bird2.GetY(), true);
        }

        private void _Bird3_Click(object sender, EventArgs e)
        {
            if (BusyMoving == false) { BirdClicked = 3; }
            BirdClick(_Bird3.GetX(), _Bird3.GetY(), true);
        }

        /// <summary>
        /// A second tap on Bird4 while idle does not start another walk; it plays the wrong sound
        /// and shows the prompt for 2 s through HideMessageOnBird. BusyMoving stays false and no
        /// bird is disabled, so the next tap works at once. Example: tap 4 (walk, wrong), wait for
        /// HideWrong, then tap 4 again to get the message only. Tapping any other bird first resets
        /// BirdClicked, and the next tap on 4 walks again.
        /// </summary>
        private void _Bird4_Click(object sender, EventArgs e)
        {
            if (BirdClicked == 4 && BusyMoving == false)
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
                if (BusyMoving == false) { BirdClicked = 4; }
                BirdClick(_Bird4.GetX(), _Bird4.GetY(), false);
            }
        }

        /// <summary>
        /// Same repeat check as _Bird4_Click, for Bird5.
        /// </summary>
        private void _Bird5_Click(object sender, EventArgs e)
        {
            if (BirdClicked == 5 && BusyMoving == false)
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
                RepeatedBird = 5;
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
                if (BusyMoving == false) { BirdClicked = 5; }
                BirdClick(_Bird5.GetX(), _Bird5.GetY(), false);
            }
        }
        /// <summary>
        /// Locks input, records whether the bird is correct, and starts the walk and turn.
        /// MoveMainChar fires when the 3 s walk ends and judges the result. Taps that arrive while
        /// BusyMoving is true are ignored.
        /// </summary>
        private void BirdClick(float birdx, float birdy, bool CorrectB)
        {
            if (BusyMoving == false)
            {
                DisableAll();
                CorrectBird = CorrectB;
                BusyMoving = true;
                float MainCharX = _mainchar.GetX();
                float MainCharY = _mainchar.GetY();
                float TargetAngle = 0;
                float xToMove = 0;
                float yToMove = 0;

                // The target stops 80 px short of the bird on the character's side. Example:
                // character at (1000, 800) and bird at (400, 300) give a target of (480, 380).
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


                try
                {
                    // Turns the angle of the bird from the character into a rotation in degrees.
                    // Example: character (1000, 800), bird (400, 300): atan(-500 / -600) is about
                    // 39.8, minus 90 gives about -50.2. With the bird at (1400, 300) instead:
                    // atan(-500 / 400) is about -51.3, plus 90 gives about 38.7. When both x
                    // values are equal, the float division gives an infinity, so atan is ±90 and
                    // the angle becomes 0 for a bird above and 180 for one below.
                    if (birdx < MainCharX)
                    {
                        TargetAngle = Convert.ToSingle(((Math.Atan((birdy - MainCharY) / (birdx - MainCharX))) * 180 / Math.PI) - 90);
                    }
                    else
                    {
                        TargetAngle = Convert.ToSingle(90 + ((Math.Atan((birdy - MainCharY) / (birdx - MainCharX))) * 180 / Math.PI));
                    }
                }
                catch (Exception)
                {
                    TargetAngle = 0;
                }


                // Position moves over 3 s and the turn takes 1 s. Each Start starts only the
                // property just queued, with the duration set just before it.
                RunOnUiThread(() =>
                {
                    _mainchar.Animate().X(xToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Y(yToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Rotation(TargetAngle).SetDuration(1000).Start();
                });


                // The interval matches the 3 s walk, so the result is judged just as the character
                // arrives. It is set before Enabled so that the new value applies to this run.
                MoveMainChar.Interval = 3000;
                MoveMainChar.Enabled = true;
            }
        }
        /// <summary>
        /// Shows frames rs3, rs2, rs4, rs2 in turn, or the b variants when MyChar is 1. PipeCounter
        /// is reset to 1 after frame 4.
        /// </summary>
        private void PipeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (MyValues.MyChar == 1)
            {
                if (PipeCounter == 1)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.rs3b);
                    });
                    PipeCounter = PipeCounter + 1;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.rs2b);
                    });
                    PipeCounter = PipeCounter + 1;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.rs4b);
                    });
                    PipeCounter = PipeCounter + 1;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.rs2b);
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
                        _mainchar.SetImageResource(Resource.Drawable.rs3);
                    });
                    PipeCounter = PipeCounter + 1;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.rs2);
                    });
                    PipeCounter = PipeCounter + 1;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.rs4);
                    });
                    PipeCounter = PipeCounter + 1;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.rs2);
                    });
                    PipeCounter = 1;
                }
            }
        }

        /// <summary>
        /// Runs once the walk ends. A correct bird raises the count and shows the correct message
        /// until HideCorrect; a wrong bird shows the prompt until HideWrong. Either way input stays
        /// locked until that handler runs.
        /// </summary>
        private void MoveMainChar_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            MoveMainChar.Enabled = false;
            if (CorrectBird == true)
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
                // Counted on arrival, but only checked against 3 in HideCorrect_Elapsed 4 s later.
                CorrectBirdsFound += 1;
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
        /// Runs 4 s after a correct bird is reached. It removes that bird's click handler, swaps
        /// its image, and fades it out while moving it up to Y = -100, above the top edge. It then
        /// releases input and, after the third bird, ends the level.
        /// </summary>
        private void HideCorrect_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                if (BirdClicked == 1)
                {
                    _Bird1.Click -= _Bird1_Click;
                    _Bird1.SetImageResource(Resource.Drawable.smallerhiddenbird);
                    _Bird1.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird1.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 2)
                {
                    _Bird2.Click -= _Bird2_Click;
                    _Bird2.SetImageResource(Resource.Drawable.smallerhiddenbird);
                    _Bird2.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird2.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 3)
                {
                    _Bird3.Click -= _Bird3_Click;
                    _Bird3.SetImageResource(Resource.Drawable.smallerhiddenbird);
                    _Bird3.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird3.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 4)
                {
                    _Bird4.Animate().Alpha(0).SetDuration(1250).Start();
                }
                else if (BirdClicked == 5)
                {
                    _Bird5.Animate().Alpha(0).SetDuration(1250).Start();
                }


                _correctbird.Animate().Alpha(0).SetDuration(3000).Start();
            });
            // Needed because this timer's AutoReset is true; without it the handler would run
            // again every 4 s.
            HideCorrect.Enabled = false;
            BusyMoving = false;
            // Also makes the birds already found clickable again, but with their handlers removed
            // their taps do nothing.
            EnableAll();
            // Example: if the third bird is found with 150 s left, the countdown stops there,
            // RestartLevel stays false, and the win sequence starts.
            if (CorrectBirdsFound == 3)
            {
                TimeTick.Enabled = false;
                Level2Timer.Enabled = true;
            }
        }

        private void HideTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
        }

        private void GameTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
        }
        /// <summary>
        /// Intro sequence on a one-shot timer. Step 1 fades the prompt in and sets 5 s. Step 2, at
        /// about 6.25 s, fades it out and restarts with 2.5 s. Step 3, at about 8.75 s, fades the
        /// scene in, fixes the draw order and starts BlinkSearching.
        /// </summary>
        private void StartTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (TimerCounter == 1)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Animate().Alpha(1).SetDuration(2000).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(2000).Start();
                });
                // Assigning Interval to this one-shot timer after it has fired arms it again,
                // which is what brings step 2 about 5 s later even though Start is not called.
                StartTimer.Interval = 5000;
            }
            else if (TimerCounter == 2)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Animate().Alpha(0).SetDuration(2500).Start();
                    _BirdToSpot2.Animate().Alpha(0).SetDuration(2500).Start();
                });
                StartTimer.Interval = 2500;
                // Start enables the timer again for step 3 after 2.5 s.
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

                    // The view raised last draws on top. Birds come first, then the ToHide images
                    // above them, then the character, and finally the instruction views.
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
                // Ends the intro; TimerCounter becomes 4 below and matches no branch after that.
                StartTimer.AutoReset = false;
                StartTimer.Stop();
                StartTimer.Enabled = false;
                GameTimer.Start();
                GameTimer.Interval = 1750;
                GameTimer.AutoReset = false;
                GameTimer.Enabled = true;
                // Starts the 1.25 s BirdGlowCounter toggling.
                BlinkSearching.Enabled = true;
            }
            TimerCounter = TimerCounter + 1;
        }
        /// <summary>
        /// Moves and resizes the scene views for the screen, taking 2000×1200 as the reference
        /// size. Example on a 1280×720 screen: factors 0.64 and 0.6, so a view at (1000, 500)
        /// slides to (640, 300) over 2.5 s. Its scale changes by -0.36 and -0.4, ending at 0.64 and
        /// 0.6.
        /// </summary>
        private void ToScale2()
        {
            DisplayMetrics displayMetrics = Resources.DisplayMetrics;
            int MyHeight = displayMetrics.HeightPixels;
            int MyWidth = displayMetrics.WidthPixels;
            double ScaleWidth = MyWidth / 1920.00;
            double ScaleHeight = MyHeight / 1080.00;
            List<Android.Views.View> RestOfViews = new List<Android.Views.View>();
            AbsoluteLayout MainLayout = FindViewById<AbsoluteLayout>(Resource.Id.AbsLayoutSE);
            // The prompt, its image, the correct-bird message and the Continue views are left out,
            // so they keep their layout position and size.
            for (int cc = 0; cc < MainLayout.ChildCount; cc++)
            {
                if (MainLayout.GetChildAt(cc).Id != Resource.Id.InstText && MainLayout.GetChildAt(cc).Id != Resource.Id.BirdToSpot2 &&  MainLayout.GetChildAt(cc).Id != Resource.Id.TakePhotosText &&
                    MainLayout.GetChildAt(cc).Id != Resource.Id.correctbird && MainLayout.GetChildAt(cc).Id != Resource.Id.ContinueTXT && MainLayout.GetChildAt(cc).Id != Resource.Id.LLContinue)
                {
                    RestOfViews.Add(MainLayout.GetChildAt(cc));
                }
            }
            // All the posted lambdas share the ScaleWidth and ScaleHeight locals. Each one resets
            // them at its start, and they run one at a time on the UI thread, so every view gets
            // the same factors.
            foreach (var cview in RestOfViews)
            {
                RunOnUiThread(() =>
                {
                    ScaleWidth = MyWidth / 2000.00;
                    ScaleHeight = MyHeight / 1200.00;
                    cview.Animate().X(cview.GetX() * Convert.ToSingle(ScaleWidth)).SetDuration(2500).Start();
                    cview.Animate().Y(cview.GetY() * Convert.ToSingle(ScaleHeight)).SetDuration(2500).Start();
                    // Each branch amounts to subtracting 1 (the == 1 case sets 0, which is 1 - 1).
                    // ScaleXBy adds to the current scale of 1, so the view ends at the plain
                    // ratio.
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
                    cview.Animate().ScaleXBy(Convert.ToSingle(ScaleWidth)).SetDuration(2500).Start();
                    cview.Animate().ScaleYBy(Convert.ToSingle(ScaleHeight)).SetDuration(2500).Start();
                });
            }
        }
        /// <summary>
        /// The 1 ms fades make the views invisible at once while they keep their place in the
        /// layout. StartTimer later fades them back in.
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
        /// The character is raised last so that it draws above every bird.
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
        /// Posted to the UI thread because it is called both from a tap (BirdClick) and from a pool
        /// thread (TimeTick_Elapsed).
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
        /// Called from HideWrong_Elapsed and HideCorrect_Elapsed on pool threads, after BusyMoving
        /// has been cleared.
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
