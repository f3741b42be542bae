/*
 * Runs one bird-spotting round on a landscape screen: the player taps one of five birds, a
 * character walks and turns toward it, and a correct or wrong result is shown. Everything is paced
 * by System.Timers timers, whose Elapsed handlers run off the UI thread, so every view change is
 * posted through RunOnUiThread. The intro is a three-step StartTimer sequence. After that, each
 * tap goes through BirdClick, then MoveMainChar, then HideCorrect or HideWrong. BusyMoving,
 * BirdClicked and CorrectBird are the state these handlers share. Three correct birds lead to
 * Level2Timer and then StartLevel2, which shows a Continue button. On the timed difficulty,
 * running out of time offers a restart instead.
 */
using Android.App;
using Android.OS;
using Android.Support.V7.App;
using Android.Runtime;
using Android.Widget;
using Android.Content;
using Android.Views;
using Android.Util;
using System;
using System.Timers;
using Stopwatch = System.Diagnostics.Stopwatch;
using Android.Media;
using System.Collections.Generic;
using static Android.Views.View;

namespace BirdWatch
{
    /// <summary>
    /// NoHistory keeps this screen off the back stack, so starting another activity from here
    /// leaves nothing to return to. The layout is locked to landscape, which the 2000 by 1200
    /// reference sizes in ToScale2 assume.
    /// </summary>
    [Activity(Label = "level1bw2", Theme = "@style/Theme.AppCompat.Light.NoActionBar", NoHistory = true, ScreenOrientation = Android.Content.PM.ScreenOrientation.Landscape)]
    public class Level1bw2 : Activity
    {
        /// <summary>
        /// Fires once, 10 seconds after OnCreate. It swaps the prompt text for a reminder version,
        /// which later wrong picks then show.
        /// </summary>
        System.Timers.Timer ChangeTextBirdTimer = new System.Timers.Timer();

        /// <summary>
        /// Step of the intro sequence in StartTimer_Elapsed. 1 fades the prompt in, 2 fades it out
        /// and 3 reveals the game. It is incremented after every firing.
        /// </summary>
        private int TimerCounter = 1;
        /// <summary>
        /// Frame index 1 to 4 of the character's looping image cycle in PipeTimer_Elapsed. It wraps
        /// from 4 back to 1.
        /// </summary>
        private int PipeCounter = 1;
        /// <summary>
        /// Toggles between 1 and 2 so that BlinkSearching alternates between two images.
        /// </summary>
        private int BirdGlowCounter = 1;
        /// <summary>
        /// Number 1 to 5 of the last bird tapped while no move was running; 0 means none yet.
        /// HideCorrect_Elapsed reads it to decide which bird to remove, and the bird 4 and 5
        /// handlers compare it to spot a repeated tap.
        /// </summary>
        private int BirdClicked = 0;
        /// <summary>
        /// Set to 4 or 5 when a wrong bird is tapped twice in a row. HideMessageOnBird_Elapsed uses
        /// it to make that bird clickable again.
        /// </summary>
        private int RepeatedBird = 0;
        /// <summary>
        /// Set only when time runs out. ContinueTXT_Click then reopens this same level instead of
        /// moving on to Level1bw3.
        /// </summary>
        private bool RestartLevel = false;
        /// <summary>
        /// Countdown in seconds for the timed difficulty, lowered once per TimeTick firing. The
        /// first tick shows 188, and the timeout branch runs on the 190th tick.
        /// </summary>
        private int SecondsRemaining = 189;

        /// <summary>
        /// None of these timers sets a SynchronizingObject, so their Elapsed handlers run on
        /// thread-pool threads rather than the UI thread.
        /// </summary>
        System.Timers.Timer scaleTimer = new System.Timers.Timer();
        System.Timers.Timer Level2Timer = new System.Timers.Timer();
        System.Timers.Timer inttimer = new System.Timers.Timer();
        System.Timers.Timer BirdAnimationTimer = new System.Timers.Timer();
        System.Timers.Timer TimeTick = new System.Timers.Timer();
        /// <summary>
        /// Whether the bird being walked to counts as correct. BirdClick sets it from its third
        /// argument, and MoveMainChar_Elapsed reads it 3 seconds later.
        /// </summary>
        private bool CorrectBird = false;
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
        /// Counts the correct birds photographed. HideCorrect_Elapsed ends the level when it
        /// reaches 3, the number of birds (1 to 3) that BirdClick is called with as correct.
        /// </summary>
        private int CorrectBirdsFound = 0;
        /// <summary>
        /// True from the start of a walk until the correct or wrong result is cleared. While it is
        /// true, taps neither change BirdClicked nor start a new walk.
        /// </summary>
        private bool BusyMoving = false;
        LinearLayout LLInst, LLTryAgain, LLContinue, LLCorrect;
        TextView ContinueTXT, InstText, _LevelTextC, _TakePhotosText;
        ImageView _BirdToSpot, _ToHide1, _ToHide2, _ToHide3, _ToHide4, _ToHide5, _ToHide6, _ToHide7, _ToHide8, _ToHide9, _ToHide10, _ToHide11, _Bird1, _Bird2, _Bird3, _Bird4, _Bird5, _mainchar, _BirdToSpot2, _correctbird;
        TextView _EndLevelText, TimerWithInst;
        /// <summary>
        /// base.OnBackPressed is not called, so leaving this screen depends on the MainActivity
        /// start below.
        /// </summary>
        public override void OnBackPressed()
        {
            // Timers must stop before leaving; otherwise their handlers keep firing and post view
            // changes to a screen that is going away.
            StopAllTimers();
            StartActivity(typeof(MainActivity));
            OverridePendingTransition(Resource.Animation.antikatastasi_oxiselida, Resource.Animation.antikatastasi_oxiselida2);
        }
        /// <summary>
        /// Stops every timer of this screen, so that none of them fires on it once it is left or
        /// its time has run out.
        /// </summary>
        private void StopAllTimers()
        {
            // Any timer added to this class has to be listed here too, or it can still fire after
            // the screen is left or the level has timed out.
            foreach (var timer in new[] { ChangeTextBirdTimer, scaleTimer, Level2Timer, inttimer, BirdAnimationTimer, TimeTick, StartLevel2,
                StartTimer, GameTimer, HideTimer, HideCorrect, MoveMainChar, PipeTimer, BlinkSearching, HideWrong, HideMessageOnBird })
            {
                timer.Stop();
            }
        }
        /// <summary>
        /// Sets up all timers and views, hides everything, then starts the intro through
        /// StartTimer. The timers enabled here before the views are looked up rely on their first
        /// firing (200 ms at the soonest) coming after OnCreate has finished assigning the fields.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Create your application here
            SetContentView(Resource.Layout.Level1bw2);

            // Fires once after 17 seconds to fade out the instructions that intro step 3 made
            // visible.
            inttimer.Elapsed += Inttimer_Elapsed;
            inttimer.Interval = 17000;
            inttimer.AutoReset = false;
            inttimer.Enabled = true;

            // Configured here, but it is never enabled anywhere in this class.
            BirdAnimationTimer.Elapsed += BirdAnimationTimer_Elapsed;
            BirdAnimationTimer.Interval = 500;
            BirdAnimationTimer.AutoReset = true;
            BirdAnimationTimer.Enabled = false;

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
            

            // One-shot reminder, 10 seconds in, by which time the intro prompt has normally faded
            // out again.
            ChangeTextBirdTimer.Interval = 10000;
            ChangeTextBirdTimer.AutoReset = false;
            ChangeTextBirdTimer.Enabled = true;
            // Enabled only by Level2Timer_Elapsed; it reveals the Continue button 4 seconds after
            // the level-end message.
            StartLevel2.Enabled = false;
            StartLevel2.Interval = 4000;
            StartLevel2.AutoReset = false;
            
            
            // Enabled by HideCorrect_Elapsed after the third correct bird; it ends the level 2
            // seconds later.
            Level2Timer.Enabled = false;
            Level2Timer.Interval = 2000;
            Level2Timer.AutoReset = false;
            // Hides the quick message shown when a wrong bird is tapped again, 2 seconds after it
            // appears.
            HideMessageOnBird.Enabled = false;
            HideMessageOnBird.AutoReset = false;
            HideMessageOnBird.Interval = 2000;
            // Runs ToScale2 once, 200 ms after creation, to fit the layout to the screen size.
            scaleTimer.Interval = 200;
            scaleTimer.AutoReset = false;
            scaleTimer.Enabled = true;
            // Clears a wrong-pick result and frees the birds 4 seconds after it is shown.
            HideWrong.Enabled = false;
            HideWrong.AutoReset = false;
            HideWrong.Interval = 4000;
            // The 4500 ms set here is replaced by 3000 ms in BirdClick before this timer is ever
            // enabled.
            MoveMainChar.Enabled = false;
            MoveMainChar.AutoReset = false;
            MoveMainChar.Interval = 4500;
            // Repeats every 1250 ms from intro step 3 onward to make the target marker blink.
            BlinkSearching.Interval = 1250;
            BlinkSearching.AutoReset = true;
            BlinkSearching.Enabled = false;

            // Drives the intro. Its interval is changed between steps inside StartTimer_Elapsed.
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

            // AutoReset is left at its default of true, which is why HideCorrect_Elapsed disables
            // this timer itself after its first firing.
            HideCorrect.Elapsed += HideCorrect_Elapsed;
            HideCorrect.Interval = 4000;
            HideCorrect.Enabled = false;

            // Repeats every 750 ms for the whole round to animate the character. One 4-frame cycle
            // takes 3000 ms.
            PipeTimer.Interval = 750;
            PipeTimer.AutoReset = true;
            PipeTimer.Enabled = true;
            ContinueTXT = FindViewById<TextView>(Resource.Id.ContinueBTN);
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
            _EndLevelText = FindViewById<TextView>(Resource.Id.EndLevelText);
            _BirdToSpot2 = FindViewById<ImageView>(Resource.Id._BirdToSpot2);
            TimerWithInst = FindViewById<TextView>(Resource.Id.TimerWithInst);

            // Birds 1 to 3 call BirdClick as correct, and birds 4 and 5 as wrong.
            ContinueTXT.Click += ContinueTXT_Click;
            _Bird5.Click += _Bird5_Click;
            _Bird4.Click += _Bird4_Click;
            _Bird3.Click += _Bird3_Click;
            _Bird2.Click += _Bird2_Click;
            _Bird1.Click += _Bird1_Click;
            // Everything is made invisible before StartTimer is enabled, so the intro fades views
            // in from zero.
            HideAllAtStart();
            StartTimer.Enabled = true;
            ChangeLang();
            // Starts the countdown or sets a fixed prompt, depending on difficulty.
            StartTimerIf1();
        }

        /// <summary>
        /// On difficulty 1 the per-second countdown starts here, at screen open, so it also runs
        /// through the roughly 8.75 second intro. On any other difficulty the prompt is set once,
        /// without a time.
        /// </summary>
        private void StartTimerIf1() //timer only for 2nd level
        {
            if (MyValues.MyDiff == 1)
            {
                TimeTick.Enabled = true;
            }
            else
            {
                // An unmatched language value leaves TimerWithInst with its layout text.
                if (MyValues.MyLanguage == 0) //English
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Find the correct bird!";
                    });
                }
                else if (MyValues.MyLanguage == 1) //Greek
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "ΒΡΕΣ ΤΟ ΚΙΤΡΙΝΟ ΠΟΥΛΑΚΙ!";
                    });
                }
                else if (MyValues.MyLanguage == 2) //Romanian
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Hai sa fotografiem pasarea galbena!";
                    });
                }
                else if (MyValues.MyLanguage == 3) //Italian
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Scegli l’immagine dell’uccello giallo!";
                    });
                }

              }
        }

        /// <summary>
        /// Counts down one second per firing, and when the count is spent ends the round as a loss.
        /// It also rewrites the prompt with the remaining time.
        /// </summary>
        private void TimeTick_Elapsed(object sender, ElapsedEventArgs e) //Tick every second
        {
            // Stops at 0, so the count never goes negative. The firing that finds 0 takes the
            // timeout branch instead.
            if (SecondsRemaining > 0)
            {
                SecondsRemaining--;
            }
            else
            {
                // StopAllTimers also stops TimeTick, so this branch runs only once.
                StopAllTimers();
                DisableAll();
                // This flag makes the Continue button reopen this level rather than go on to the
                // next.
                RestartLevel = true;

                if (MyValues.MyLanguage == 0) //English
                {
                    RunOnUiThread(() =>
                    {
                    ContinueTXT.Text = "TRY AGAIN?";
                    });
                }
                else if (MyValues.MyLanguage == 1) //Greek
                {
                    RunOnUiThread(() =>
                    {
                        ContinueTXT.Text = "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ?";
                    });
                }
                else if (MyValues.MyLanguage == 2) //Romanian
                {
                    RunOnUiThread(() =>
                    {
                        ContinueTXT.Text = "ÎNCEARCĂ DIN NOU?";
                    });
                }
                else if (MyValues.MyLanguage == 3) //Italian
                {
                    RunOnUiThread(() =>
                    {
                        ContinueTXT.Text = "RIPROVA?";
                    });
                }

                // Same fade-out as LevelEnd, except that the end message stays hidden and the
                // Continue button appears instead.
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

            // This runs on every tick, including the one that takes the timeout branch, so the
            // text reads 0 then.
            if (MyValues.MyLanguage == 0) //English
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Find the correct bird!" + "\n" + "Time remaining: " + SecondsRemaining;

                });
            }
            else if (MyValues.MyLanguage == 1) //Greek
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "ΒΡΕΣ ΤΟ ΣΩΣΤΟ ΠΟΥΛΑΚΙ!" + "\n" + "ΧΡΟΝΟΣ ΠΟΥ ΑΠΟΜΕΝΕΙ: " + SecondsRemaining;
                });
            }
            else if (MyValues.MyLanguage == 2) //Romanian
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Hai sa fotografiem pasarea galbena!" + "\n" + "Timp ramas: " + SecondsRemaining;
                });
            }
            else if (MyValues.MyLanguage == 3) //Italian
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Scegli l’immagine dell’uccello giallo!" + "\n" + "Tempo rimanente: " + SecondsRemaining;
                });
            }
        }

        private void BirdAnimationTimer_Elapsed(object sender, ElapsedEventArgs e)
        {

        }

        /// <summary>
        /// Leaves the screen either to retry this level or to move on, depending on how the round
        /// ended. Every timer is stopped first so that none fires after the switch.
        /// </summary>
        private void ContinueTXT_Click(object sender, EventArgs e)
        {
            StopAllTimers();
            // Called before starting the next activity, so no sound from this screen keeps playing
            // there.
            MyPlayer.DisposeAll();
            // RestartLevel is true only after a timeout. After three correct birds it stays false,
            // so the button leads to Level1bw3.
            if (RestartLevel)
            {
                StartActivity(typeof(Level1bw2));
                OverridePendingTransition(Resource.Animation.antikatastasi_oxiselida, Resource.Animation.antikatastasi_oxiselida2);
            }
            else
            {
                StartActivity(typeof(Level1bw3));
                OverridePendingTransition(Resource.Animation.antikatastasi_oxiselida, Resource.Animation.antikatastasi_oxiselida2);
            }
        }

        /// <summary>
        /// Fades out the instruction text over 3.5 seconds, 17 seconds after the screen opened.
        /// </summary>
        private void Inttimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                InstText.Animate().Alpha(0).SetDuration(3500).Start();
            });
        }

        /// <summary>
        /// Fills the instructions, level title, prompt, end message and result image for the chosen
        /// language. An unmatched language value leaves the layout's own texts in place.
        /// </summary>
        private void ChangeLang()
        {
            if (MyValues.MyLanguage == 0) //English
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "You are a birdwatcher and you are trying to take photos of specific kinds of birds! To take a photo of a bird, tap it with your finger! Then, you will see the birdwatcher move in order to take a photo of the bird! Let’s give it a try!";
                    _LevelTextC.Text = "Level 1" + "\n" + "Bird Watching 2";
                    _TakePhotosText.Text = "TAKE PHOTO OF" + "\n" + "THE YELLOW BIRD";
                    // Each language shows its own result image in _correctbird.
                    _correctbird.SetImageResource(Resource.Drawable.Birdyellowclick);
                    _EndLevelText.Text = "CONGRATULATIONS!" + "\n" + "YOU FOUND THEM ALL!";
                });
            }
            else if (MyValues.MyLanguage == 1) //Greek
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Είσαι ένας birdwatcher και προσπαθείς να τραβήξεις φωτογραφίες από συγκεκριμένα είδη πουλιών! Για να φωτογραφήσεις ένα πουλί, άγγιξέ το με το δάχτυλό σου! Έπειτα, θα δεις τον birdwatcher να κινείται για να φωτογραφήσει το πουλί! Ας κάνουμε μια προσπάθεια!";
                    _LevelTextC.Text = "Επίπεδο 1" + "\n" + "Bird Watching 2";
                    _TakePhotosText.Text = "ΒΡΕΣ ΤΟ " + "\n" + "ΚΙΤΡΙΝΟ ΠΟΥΛΑΚΙ!";
                    _correctbird.SetImageResource(Resource.Drawable.Yellowbirdclick);
                    _EndLevelText.Text = "ΣΥΓΧΑΡΗΤΗΡΙΑ!" + "\n" + "ΤΑ ΒΡΗΚΕΣ ΟΛΑ!";
                });
            }
            else if (MyValues.MyLanguage == 2) //Romanian
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Esti un observator de pasari si incerci sa fotografiezi tipuri specifice de pasari! Pentru a fotografia o pasare, atinge-o cu degetul! Apoi vei observa ca obiectivul se misca pentru a face o fotografie cu pasarea! Hai sa incercam! ";
                    _LevelTextC.Text = "Nivelul 1" + "\n" + "Bird Watching 2";
                    _TakePhotosText.Text = "Hai sa fotografiem pasarea galbena!";
                    _correctbird.SetImageResource(Resource.Drawable.Yellowbird02);
                    _EndLevelText.Text = "Felicitări!" + "\n" + "Le-ai găsit pe toate!";
                });
            }
            else if (MyValues.MyLanguage == 3) //Italian
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Sei un birdwatcher e stai cercando fotografare diverse specie di uccelli! Per fotografare un uccello clicca su di esso! Vedrai il tuo personaggio muoversi nella direzione dell’uccello indicato per scattare una fotografia! Facciamo una prova!";
                    _LevelTextC.Text = "Livello 1" + "\n" + "Bird Watching 2";
                    _TakePhotosText.Text = "Scegli l’immagine dell’uccello giallo!";
                    _correctbird.SetImageResource(Resource.Drawable.Birdyellowclicktrimmed);
                    _EndLevelText.Text = "Congratulazioni!" + "\n" + "Li hai trovati tutti!!";
                });
            }
        }

        /// <summary>
        /// Timer callback that does the one-time layout fit.
        /// </summary>
        private void ScaleTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ToScale2();
        }

        /// <summary>
        /// Only swaps the text and image while they are usually invisible. The reminder wording
        /// then shows whenever MoveMainChar_Elapsed or a repeated tap fades the prompt back in,
        /// since those paths do not set the text again.
        /// </summary>
        private void ChangeTextBirdTimer_Elapsed(object sender, ElapsedEventArgs e) //if player is still watching instructions at Level 2, reminder how to play
        {
            if (MyValues.MyLanguage == 0) //English
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "TRY AGAIN!" + "\n" + "TAKE PHOTO OF THE YELLOW BIRD!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.click_search_selected_thick);
                });
            }
            else if (MyValues.MyLanguage == 1) //Greek
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ!" + "\n" + "ΒΡΕΣ ΤΟ ΚΙΤΡΙΝΟ ΠΟΥΛΑΚΙ!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.click_search_selected_thick);
                });
            }
            else if (MyValues.MyLanguage == 2) //Romanian
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "Incearca din nou!" + "\n" + "Hai sa fotografiem pasarea galbena!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.click_search_selected_thick);
                });
            }
            else if (MyValues.MyLanguage == 3) //Italian
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "Ritenta!" + "\n" + "Scegli l’immagine dell’uccello giallo!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.click_search_selected_thick);
                });
            }
        }

        /// <summary>
        /// Last step of a won round: sets the button label, fades the end message out and makes the
        /// Continue button visible and tappable.
        /// </summary>
        private void StartLevel2_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (MyValues.MyLanguage == 0) //English
            {
                RunOnUiThread(() =>
                {
                    ContinueTXT.Text = "Continue!";
                });
            }
            else if (MyValues.MyLanguage == 1) //Greek
            {
                RunOnUiThread(() =>
                {
                    ContinueTXT.Text = "Ξεκίνα μια νέα περιπέτεια!";
                });
            }
            else if (MyValues.MyLanguage == 2) //Romanian
            {
                RunOnUiThread(() =>
                {
                    ContinueTXT.Text = "Continua!";
                });
            }
            else if (MyValues.MyLanguage == 3) //Italian
            {
                RunOnUiThread(() =>
                {
                    ContinueTXT.Text = "Continua!";
                });
            }

            RunOnUiThread(() =>
            {
                _EndLevelText.Animate().Alpha(0).SetDuration(1500).Start();
                // ContinueTXT was made unclickable in HideAllAtStart; from here a tap leads on to
                // the next level.
                ContinueTXT.Clickable = true; //No need to wait
                ContinueTXT.Animate().Alpha(1).SetDuration(1500).Start();
                ContinueTXT.BringToFront();
                LLContinue.BringToFront();
            });
        }

        /// <summary>
        /// Runs 2 seconds after the third correct bird. It hides the play area, plays the
        /// congratulation sound when volume is on, and schedules the Continue button.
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

            // StartLevel2 fires once, 4 seconds after this.
            StartLevel2.Enabled = true;
        }

        /// <summary>
        /// Fades the quick wrong message out again and makes the bird named by RepeatedBird
        /// clickable, for the values it checks.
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
        /// Stops the play-time timers and fades every game view out, fading the end message in over
        /// 2 seconds. TimeTick is not touched here; HideCorrect_Elapsed has already disabled it.
        /// </summary>
        private void LevelEnd()
        {
            // Without these, PipeTimer and BlinkSearching would keep changing images on faded-out
            // views.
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
                // BringToFront keeps the end message above the views that are still fading.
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
        /// Ends a wrong pick 4 seconds after it is shown: fades the message out and frees the birds
        /// for another tap.
        /// </summary>
        private void HideWrong_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                _TakePhotosText.Animate().Alpha(0).SetDuration(1250).Start();
                _BirdToSpot2.Animate().Alpha(0).SetDuration(1250).Start();
            });
            // BusyMoving has to be reset before EnableAll. Otherwise taps would register as
            // clickable but BirdClick would ignore them.
            BusyMoving = false;
            EnableAll();
        }

        /// <summary>
        /// Alternates two marker images on each 1250 ms firing, so a full blink takes 2500 ms.
        /// </summary>
        private void BlinkSearching_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (BirdGlowCounter == 1)
            {
                RunOnUiThread(() =>
                {
                    _BirdToSpot.SetImageResource(Resource.Drawable.click_search_selected_thick2);
                });
                BirdGlowCounter = 2;
            }
            else if (BirdGlowCounter == 2)
            {
                RunOnUiThread(() =>
                {
                    _BirdToSpot.SetImageResource(Resource.Drawable.click_search_selected_thick);
                });
                BirdGlowCounter = 1;
            }
        }

        /// <summary>
        /// Bird 1 is one of the three correct birds.
        /// </summary>
        private void _Bird1_Click(object sender, EventArgs e)
        {
            // BirdClicked is only updated while idle. A tap during a walk cannot change which bird
            // HideCorrect_Elapsed removes afterwards.
            if (!BusyMoving) { BirdClicked = 1; }
            BirdClick(_Bird1.GetX(), _Bird1.GetY(), true);
        }

        private void _Bird2_Click(object sender, EventArgs e)
        {
            if (!BusyMoving) { BirdClicked = 2; }
            BirdClick(_Bird2.GetX(), _Bird2.GetY(), true);
        }

        private void _Bird3_Click(object sender, EventArgs e)
        {
            if (!BusyMoving) { BirdClicked = 3; }
            BirdClick(_Bird3.GetX(), _Bird3.GetY(), true);
        }

        /// <summary>
        /// A first tap on bird 4 walks to it as a wrong bird. A second tap in a row, while idle,
        /// only replays the wrong sound and message without walking again.
        /// </summary>
        private void _Bird4_Click(object sender, EventArgs e)
        {
            // BirdClicked still holds 4 from the previous tap, so this is a repeated wrong pick.
            // For example, tap 4 then tap 4 again lands here, while tap 4, tap 1, tap 4 does not.
            if (BirdClicked == 4 && !BusyMoving)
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
                // Read by HideMessageOnBird_Elapsed when it clears this message.
                RepeatedBird = 4;
                RunOnUiThread(() =>
                {
                 
                    _TakePhotosText.BringToFront();
                    _BirdToSpot2.BringToFront();
                    _TakePhotosText.Animate().Alpha(1).SetDuration(1250).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(1250).Start();
                });
                // Birds are not disabled on this path, so the player can tap another bird while
                // the message is showing.
                HideMessageOnBird.Enabled = true;
            }
            else
            {
                // First tap on bird 4: walk to it as wrong. BirdClick's own BusyMoving check drops
                // the tap during a walk.
                if (!BusyMoving) { BirdClicked = 4; }
                BirdClick(_Bird4.GetX(), _Bird4.GetY(), false);
            }
        }

        /// <summary>
        /// Same handling as bird 4: a repeated tap only shows the message, and a first tap walks to
        /// the bird as wrong.
        /// </summary>
        private void _Bird5_Click(object sender, System.EventArgs e)
        {
            if (BirdClicked == 5 && !BusyMoving)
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
                if (!BusyMoving) { BirdClicked = 5; }
                BirdClick(_Bird5.GetX(), _Bird5.GetY(), false);
            }
        }

        /// <summary>
        /// Starts a walk toward the tapped bird. It disables taps, records whether the bird is
        /// correct, and animates the character to a point 80 px short of the bird, turned to face
        /// it. MoveMainChar then judges the result when the 3 second walk ends.
        /// </summary>
        private void BirdClick(float birdx, float birdy, bool CorrectB)
        {
            // Taps during a walk do nothing, so only one walk and one result run at a time.
            if (!BusyMoving)
            {
                // Birds stay unclickable until HideCorrect_Elapsed or HideWrong_Elapsed calls
                // EnableAll.
                DisableAll();
                CorrectBird = CorrectB;
                BusyMoving = true;
                float currchrx = _mainchar.GetX();
                float currchry = _mainchar.GetY();
                float TargetAngle = 0;
                float xToMove = 0;
                float yToMove = 0;


                // The character stops 80 px short on its own side of the bird. For example, with
                // the character at x 500 and the bird at x 300, the target is 380; with the bird
                // at x 700, the target is 620.
                if (currchrx > birdx)   //x up
                {
                    xToMove = (birdx + 80);
                }
                else
                {
                    xToMove = (birdx - 80);
                }


                // Same rule vertically: a bird above the character (smaller y) gives a target 80
                // px below it.
                if (currchry > birdy)    //y up
                {
                    yToMove = (birdy + 80);
                }
                else
                {
                    yToMove = (birdy - 80);
                }
                try
                {
                    // Turns the slope into degrees and shifts it by 90 so the image faces the
                    // bird. Character at (500,500) and bird at (300,300) gives atan(1)=45, so -45.
                    // Bird at (700,300) gives atan(-1)=-45, then +90, so 45.
                    if (birdx < currchrx)
                    {
                        TargetAngle = Convert.ToSingle(Math.Atan((birdy - currchry) / (birdx - currchrx)) * (180 / Math.PI) - 90);
                    }
                    else
                    {
                        // The division is between floats, so equal x values give an infinite or
                        // NaN ratio rather than an exception. A bird straight above gives
                        // atan(-infinity) = -90, and then 0.
                        TargetAngle = Convert.ToSingle((90) + (Math.Atan((birdy - currchry) / (birdx - currchrx)) * (180 / Math.PI)));
                    }
                }
                catch (Exception)
                {
                    TargetAngle = 0;
                }

                // Moving takes 3 seconds and turning takes 1, so the character faces the bird
                // early in the walk.
                RunOnUiThread(() =>
                {
                    _mainchar.Animate().X(xToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Y(yToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Rotation(TargetAngle).SetDuration(1000).Start();
                });
                // Matches the 3000 ms walk, so the result is judged when the character arrives.
                MoveMainChar.Interval = 3000;
                MoveMainChar.Enabled = true;
            }
        }

        /// <summary>
        /// Steps the character through a four-frame loop every 750 ms. The middle frame appears
        /// twice, giving layout, 1L, 2, 1L.
        /// </summary>
        private void PipeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // MyChar 1 selects the b image set; any other value selects the g set.
            if (MyValues.MyChar == 1)  /// Bird Boy only
            {
                if (PipeCounter == 1)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.birdwatcher_b_layout);
                    });
                    PipeCounter += 1;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.birdwatcher_b_1L);
                    });
                    PipeCounter += 1;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.birdwatcher_b_2);
                    });
                    PipeCounter += 1;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.birdwatcher_b_1L);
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
                        _mainchar.SetImageResource(Resource.Drawable.birdwatcher_g_layout);
                    });
                    PipeCounter += 1;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.birdwatcher_g_1L);
                    });
                    PipeCounter += 1;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.birdwatcher_g_2);
                    });
                    PipeCounter += 1;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.birdwatcher_g_1L);
                    });
                    PipeCounter = 1;
                }
            }
        }

        /// <summary>
        /// Judges the walk that just ended. A correct bird plays the correct sound, counts it and
        /// shows the result image until HideCorrect fires 4 seconds later. A wrong bird plays the
        /// wrong sound and shows the prompt until HideWrong fires.
        /// </summary>
        private void MoveMainChar_Elapsed(object sender, ElapsedEventArgs e)
        {
            // This one-shot firing is consumed here, so the next BirdClick can enable the timer
            // again.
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
                // Counted here, before the bird is removed, and checked against 3 in
                // HideCorrect_Elapsed.
                CorrectBirdsFound += 1;
                RunOnUiThread(() =>
                {
                    _correctbird.BringToFront();
                    LLCorrect.BringToFront();
                    _correctbird.Animate().Alpha(1).SetDuration(1000).Start();
                });
                // BusyMoving stays true until HideCorrect_Elapsed runs, so no new walk can start
                // while the result is on screen.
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
                // Birds stay disabled until HideWrong_Elapsed, 4 seconds later.
                HideWrong.Enabled = true;
            }
        }

        /// <summary>
        /// Removes the correctly photographed bird and hides the result image. It then frees the
        /// player for the next tap, or ends the level once three birds are found.
        /// </summary>
        private void HideCorrect_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                if (BirdClicked == 1)
                {
                    // Removing the handler means a found bird cannot be counted twice. EnableAll
                    // later sets it clickable again, but with no handler attached.
                    _Bird1.Click -= _Bird1_Click;
                    _Bird1.SetImageResource(Resource.Drawable.transparent);
                    _Bird1.Animate().Alpha(0).SetDuration(1250).Start();
                    // The bird floats up to y -100, off the top edge, while it fades.
                    _Bird1.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 2)
                {
                    _Bird2.Click -= _Bird2_Click;
                    _Bird2.SetImageResource(Resource.Drawable.transparent);
                    _Bird2.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird2.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 3)
                {
                    _Bird3.Click -= _Bird3_Click;
                    _Bird3.SetImageResource(Resource.Drawable.transparent);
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
                // The result image fades over 3 seconds, so it may still be visible while the next
                // tap is already allowed.
                _correctbird.Animate().Alpha(0).SetDuration(3000).Start();
            });
            // HideCorrect repeats by default, so without this the removal and the count check
            // would run again every 4 seconds.
            HideCorrect.Enabled = false;

            // BusyMoving is reset after the bird is removed, so a new tap cannot change
            // BirdClicked before the removal has been posted.
            BusyMoving = false;
            EnableAll();
            // Exactly 3 ends the round, which matches the three birds passed to BirdClick as
            // correct.
            if (CorrectBirdsFound == 3)
            {
                TimeTick.Enabled = false; //Stop timer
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
        /// Three-step intro chained on one timer. Step 1 fades the prompt in, step 2 fades it out,
        /// and step 3 reveals the play area, then hands over to GameTimer and BlinkSearching.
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
                // Sets a 5 second gap before the fade-out step.
                StartTimer.Interval = 5000;
            }
            else if (TimerCounter == 2)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Animate().Alpha(0).SetDuration(2500).Start();
                    _BirdToSpot2.Animate().Alpha(0).SetDuration(2500).Start();
                });
                // Start is needed here because the timer does not repeat. Step 3 follows 2.5
                // seconds later.
                StartTimer.Interval = 2500;
                StartTimer.Start();
            }
            else if (TimerCounter == 3)
            {
                // Reveal of the play area and instructions. The first tick fires about 8.75
                // seconds after creation: 1.25 + 5 + 2.5.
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

                    // The birds and the character are raised above the _ToHide views so they can
                    // be tapped and seen. The instruction views are raised after them so they stay
                    // on top.
                    BringAllToFront();
                    InstText.BringToFront();
                    LLInst.BringToFront();
                    LLTryAgain.BringToFront();
                });
               
                // Ends the intro chain so that no fourth step runs.
                StartTimer.AutoReset = false;
                StartTimer.Stop();
                StartTimer.Enabled = false;
                GameTimer.Start();
                GameTimer.Interval = 1750;
                GameTimer.AutoReset = false;
                GameTimer.Enabled = true;
                // The target marker blinks from here until LevelEnd or a stop disables it.
                BlinkSearching.Enabled = true;
            }
            // Counts past 3 as well, but once StartTimer is stopped no further step runs.
            TimerCounter++;
        }

        /// <summary>
        /// Fits the layout to the screen by moving and scaling each direct child of the root
        /// AbsoluteLayout against a 2000 by 1200 reference size. The instruction, prompt, result
        /// image and Continue views are left as they are.
        /// </summary>
        private void ToScale2()
        {
            DisplayMetrics displayMetrics = this.Resources.DisplayMetrics;
            int MyHeight = displayMetrics.HeightPixels;
            int MyWidth = displayMetrics.WidthPixels;
            double ScaleWidth = MyWidth / 1920d;
            double ScaleHeight = MyHeight / 1080d;
            List<View> ViewsToScale = new List<View>();
            // Only direct children of this root are visited; views nested in child layouts move
            // with their parent.
            AbsoluteLayout root = FindViewById<AbsoluteLayout>(Resource.Id.AbsULayout);

            for (int i = 0; i < root.ChildCount; i++)
            {
                // These overlay views are skipped and keep their layout position and size.
                if (!((root.GetChildAt(i).Id == Resource.Id.InstText) || (root.GetChildAt(i).Id == Resource.Id._BirdToSpot2) || (root.GetChildAt(i).Id == Resource.Id._TakePhotosText) || (root.GetChildAt(i).Id == Resource.Id._correctbird) || (root.GetChildAt(i).Id == Resource.Id.ContinueBTN)) && !(root.GetChildAt(i).Id == Resource.Id.LLContinue))
                {
                    ViewsToScale.Add(root.GetChildAt(i));
                }
            }

            foreach (View cview in ViewsToScale)
            {
                // ScaleWidth and ScaleHeight are captured by every lambda and changed inside each
                // one. Each lambda therefore recomputes them first, before reading them.
                RunOnUiThread(() =>
                {
                    // For example, a 1000 by 600 screen gives 0.5 and 0.5, so a view at (800,400)
                    // moves to (400,200).
                    ScaleWidth = MyWidth / 2000d;
                    ScaleHeight = MyHeight / 1200d;
                    cview.Animate().X(cview.GetX() * Convert.ToSingle(ScaleWidth)).SetDuration(2500).Start();
                    cview.Animate().Y(cview.GetY() * Convert.ToSingle(ScaleHeight)).SetDuration(2500).Start();

                    // Every branch yields the ratio minus one (1 becomes 0), which is the amount
                    // ScaleXBy adds to the current scale.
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
                    // With a ratio of 0.5, ScaleXBy(-0.5) takes an unscaled view from 1 to 0.5, so
                    // its size shrinks along with its position.
                    cview.Animate().ScaleXBy(Convert.ToSingle(ScaleWidth)).SetDuration(2500).Start();
                    cview.Animate().ScaleYBy(Convert.ToSingle(ScaleHeight)).SetDuration(2500).Start();
                });
            }
        }

        /// <summary>
        /// Makes every game view invisible at once and blocks the Continue button until the round
        /// ends.
        /// </summary>
        private void HideAllAtStart()
        {
            RunOnUiThread(() =>
            {
                // A 1 ms duration makes the fade effectively instant while still going through the
                // view animator.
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
                // Re-enabled only in StartLevel2_Elapsed or on timeout.
                ContinueTXT.Clickable = false;
            });
        }

        /// <summary>
        /// _mainchar is raised last, so the character is drawn above all birds.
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
        /// Blocks taps on all five birds during a walk, a result display or after timeout.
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
        /// Re-enables taps on all five birds. Found birds have no click handler left, so tapping
        /// them does nothing.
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
