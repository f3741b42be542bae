/*
 * Runs one bird-spotting level of an Android game. The player taps one of five birds or five
 * items, and the character sprite turns and walks toward it. When the walk ends, the screen shows
 * either the correct-bird image or the prompt again. Timers drive every stage: the staged intro, a
 * one-time layout rescale, the sprite's image loop, an optional countdown, and the result and
 * end-of-level sequences. Their Elapsed handlers run on pool threads and post view work through
 * RunOnUiThread. BusyMoving locks taps from the start of a walk until HideCorrect_Elapsed or
 * HideWrong_Elapsed clears it. Three correct birds lead to the win screen, while a countdown
 * timeout turns Continue into a restart of this level.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Hardware;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Views.Animations;
using static Android.Views.ViewGroup;
using Android.Graphics;

namespace BirdWatch
{
    /// <summary>
    /// NoHistory drops this activity from the back stack once the user leaves it, so starting
    /// MainActivity or a new Level3bw3 leaves no old copy of this screen to return to.
    /// </summary>
    [Activity(Label = "level3bw3", Theme = "@style/Theme.AppCompat.Light.NoActionBar", ScreenOrientation = ScreenOrientation.Landscape, NoHistory = true)]
    public class Level3bw3 : Activity
    {
        /// <summary>
        /// Step of the intro run by StartTimer_Elapsed: 1 fades the prompt in, 2 fades it out, 3
        /// shows the scene and stops StartTimer. It is incremented after every step.
        /// </summary>
        int TimerCounter = 1;
        /// <summary>
        /// Frame index 1..4 of the sprite's image cycle in PipeTimer_Elapsed; it wraps from 4 back
        /// to 1.
        /// </summary>
        int PipeCounter = 1;
        /// <summary>
        /// Flipped between 1 and 2 on each BlinkSearching tick.
        /// </summary>
        int BirdGlowCounter = 1;
        /// <summary>
        /// Last target tapped while idle: 1..5 are _Bird1.._Bird5 and 6..10 are _itm1.._itm5; 0
        /// means nothing tapped yet. A second tap on the same wrong target while idle plays the
        /// hint without moving the character, and HideCorrect_Elapsed reads this value to pick
        /// which bird to fade.
        /// </summary>
        int BirdClicked = 0;
        /// <summary>
        /// Number of the last wrong target tapped twice in a row, in BirdClicked's numbering;
        /// HideMessageOnBird_Elapsed acts on 2 and 5 only.
        /// </summary>
        int RepeatedBird = 0;
        int ItemClicked = 0;
        /// <summary>
        /// Set only when the countdown runs out; ContinueTXT_Click then starts a new Level3bw3
        /// instead of MainActivity.
        /// </summary>
        bool RestartLevel = false;
        /// <summary>
        /// Countdown start for difficulty 1. TimeTick starts in OnCreate, not when the scene
        /// appears, so 8.75 s have already gone when the birds fade in. The timeout comes on the
        /// 190th tick, about 190 s after creation.
        /// </summary>
        int SecondsRemaining = 189;
        /// <summary>
        /// _mainchar is the sprite that walks to a tapped target. _TakePhotosText with _BirdToSpot2
        /// form the prompt shown at start and after a wrong tap. _correctbird is the image shown
        /// after a correct one.
        /// </summary>
        ImageView _itm1, _itm2, _itm3, _itm4, _itm5,
            _Bird1, _Bird2, _Bird3, _Bird4, _Bird5, _mainchar, _BirdToSpot2, _correctbird;
        LinearLayout LLInst, LLTryAgain, LLContinue, LLCorrect;
        TextView ContinueTXT, InstText, _LevelTextC, _TakePhotosText, TimerWithInst, _EndLevelText;
        /// <summary>
        /// Scenery views that fade in and out with the birds; at intro step 3 they are raised above
        /// the birds and items.
        /// </summary>
        ImageView _ToHide1, _ToHide2, _ToHide3, _ToHide4, _ToHide5, _ToHide6, _ToHide7, _ToHide8, _ToHide9, _ToHide10, _ToHide11;
        /// <summary>
        /// Every timer is a System.Timers.Timer, whose Elapsed runs on a thread-pool thread, so
        /// each handler posts its view changes through RunOnUiThread instead of touching views
        /// directly.
        /// </summary>
        System.Timers.Timer ChangeTextBirdTimer = new System.Timers.Timer();
        System.Timers.Timer scaleTimer = new System.Timers.Timer();
        System.Timers.Timer Level2Timer = new System.Timers.Timer();
        System.Timers.Timer inttimer = new System.Timers.Timer();
        System.Timers.Timer BirdAnimationTimer = new System.Timers.Timer();
        System.Timers.Timer TimeTick = new System.Timers.Timer();
        bool CorrectItem = false;
        /// <summary>
        /// Result of the current walk: BirdClick sets it before MoveMainChar starts, and
        /// MoveMainChar_Elapsed reads it when the walk ends.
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
        /// Counted in MoveMainChar_Elapsed. Birds 1, 3 and 4 are the only targets that pass true to
        /// BirdClick, and each loses its click handler once counted, so the count reaches at most 3
        /// and the level ends there.
        /// </summary>
        int CorrectBirdsFound = 0;
        /// <summary>
        /// True from the start of a walk until HideCorrect_Elapsed or HideWrong_Elapsed. While it
        /// is set, taps change neither BirdClicked nor the character's position, and the repeat-tap
        /// hint is skipped.
        /// </summary>
        bool BusyMoving = false;

        public override void OnBackPressed()
        {
            // Timers are stopped before leaving so that no Elapsed handler keeps posting work for
            // this screen's views; base.OnBackPressed is not called, so leaving happens through
            // the started MainActivity.
            StopAllTimers();
            StartActivity(typeof(MainActivity));
            OverridePendingTransition(Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_out_bottom);
        }
        /// <summary>
        /// Stops every timer of this screen, so that none of them fires on it once it is left or
        /// its time has run out.
        /// </summary>
        private void StopAllTimers()
        {
            // The array lists all sixteen timer fields; a timer added to the class has to be added
            // here too, or it keeps firing after the screen is left or the time runs out.
            foreach (var timer in new[] { ChangeTextBirdTimer, scaleTimer, Level2Timer, inttimer, BirdAnimationTimer, TimeTick, StartLevel2,
                StartTimer, GameTimer, HideTimer, HideCorrect, MoveMainChar, PipeTimer, BlinkSearching, HideWrong, HideMessageOnBird })
            {
                timer.Stop();
            }
        }

        /// <summary>
        /// Intro timeline from creation: 200 ms rescale, 1.25 s prompt fades in, 6.25 s prompt
        /// fades out, 8.75 s scene appears, 10 s prompt wording changes, 14 s instructions fade.
        /// Handlers and intervals are set before the views are found, and the automation calls come
        /// last.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Create your application here
            SetContentView(Resource.Layout.level3bw3);

            inttimer.Elapsed += Inttimer_Elapsed;
            // One shot at 14 s. The instructions appear at 8.75 s with the scene, so they stay
            // readable about 5 s before Inttimer_Elapsed starts their 3.5 s fade.
            inttimer.Interval = 14000;
            inttimer.AutoReset = false;
            inttimer.Enabled = true;

            BirdAnimationTimer.Elapsed += BirdAnimationTimer_Elapsed;
            BirdAnimationTimer.Interval = 500;
            BirdAnimationTimer.AutoReset = true;
            BirdAnimationTimer.Enabled = false;

            TimeTick.Elapsed += TimeTick_Elapsed;
            // Ticks once a second while on; StartTimerIf1 switches it on only for difficulty 1.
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
            // One shot at 10 s, after the intro prompt has faded out at 8.75 s, so the retry
            // wording it sets is what later wrong taps show.
            ChangeTextBirdTimer.Interval = 10000;
            ChangeTextBirdTimer.AutoReset = false;
            ChangeTextBirdTimer.Enabled = true;

            StartLevel2.Enabled = false;
            // Last step of the win sequence, 4 s after Level2Timer_Elapsed arms it.
            StartLevel2.Interval = 4000;
            StartLevel2.AutoReset = false;

            Level2Timer.Enabled = false;
            // Armed by HideCorrect_Elapsed on the third correct bird; 2 s later the end screen
            // begins.
            Level2Timer.Interval = 2000;
            Level2Timer.AutoReset = false;

            HideMessageOnBird.Enabled = false;
            HideMessageOnBird.AutoReset = false;
            // Ends the hint shown by a repeated tap on a wrong target, 2 s after the tap.
            HideMessageOnBird.Interval = 2000;

            // One shot at 200 ms that runs ToScale2 once.
            scaleTimer.Interval = 200;
            scaleTimer.AutoReset = false;

            scaleTimer.Enabled = true;

            HideWrong.Enabled = false;
            HideWrong.AutoReset = false;
            // Ends a wrong result 4 s after it is shown, hiding the prompt and unlocking taps.
            HideWrong.Interval = 4000;

            MoveMainChar.Enabled = false;
            MoveMainChar.AutoReset = false;
            // BirdClick sets the interval to 3000 before each enable, so the result follows the
            // 3000 ms walk; this 4500 is replaced before any use.
            MoveMainChar.Interval = 4500;

            // Repeats every 1250 ms once intro step 3 switches it on.
            BlinkSearching.Interval = 1250;
            BlinkSearching.AutoReset = true;
            BlinkSearching.Enabled = false;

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
            // AutoReset keeps its default true here, so HideCorrect_Elapsed switches the timer off
            // itself; the 4 s gives the correct-bird image time on screen.
            HideCorrect.Interval = 4000;
            HideCorrect.Enabled = false;

            PipeTimer.Interval = 750;
            // Repeats every 750 ms from creation, so the sprite's image cycle runs even while the
            // sprite is still hidden.
            PipeTimer.AutoReset = true;
            PipeTimer.Enabled = true;


            /**FINDING IDS**/
            _itm1 = FindViewById<ImageView>(Resource.Id.itm1);
            _itm2 = FindViewById<ImageView>(Resource.Id.itm2);
            _itm3 = FindViewById<ImageView>(Resource.Id.itm3);
            _itm4 = FindViewById<ImageView>(Resource.Id.itm4);
            _itm5 = FindViewById<ImageView>(Resource.Id.itm5);
            
            ContinueTXT = FindViewById<TextView>(Resource.Id.Continue);
            LLInst = FindViewById<LinearLayout>(Resource.Id.LLInst);
            LLTryAgain = FindViewById<LinearLayout>(Resource.Id.LLTryAgain);
            LLContinue = FindViewById<LinearLayout>(Resource.Id.LLContinue);
            LLCorrect = FindViewById<LinearLayout>(Resource.Id.LLCorrect);
            InstText = FindViewById<TextView>(Resource.Id.tvInst);
            _LevelTextC = FindViewById<TextView>(Resource.Id.LevelText);
            _TakePhotosText = FindViewById<TextView>(Resource.Id.TakePhotosText);
            // Eleven scenery views, faded together with the birds and items by the intro, the
            // timeout and LevelEnd.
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
            
            // Bird and item positions read here by GetX and GetY later serve as walk targets,
            // after ToScale2 has moved them.
            _Bird1 = FindViewById<ImageView>(Resource.Id.Bird1);
            _Bird2 = FindViewById<ImageView>(Resource.Id.Bird2);
            _Bird3 = FindViewById<ImageView>(Resource.Id.Bird3);
            _Bird4 = FindViewById<ImageView>(Resource.Id.Bird4);
            _Bird5 = FindViewById<ImageView>(Resource.Id.Bird5);

            _mainchar = FindViewById<ImageView>(Resource.Id.mainchar);

            _correctbird = FindViewById<ImageView>(Resource.Id.CorrectBird);

            _EndLevelText = FindViewById<TextView>(Resource.Id.EndLevelText);

            _BirdToSpot2 = FindViewById<ImageView>(Resource.Id.BirdToSpot2);

            TimerWithInst = FindViewById<TextView>(Resource.Id.TimerInst);
            /******************/

            /**ONCLICK**/
            ContinueTXT.Click += ContinueTXT_Click;

            // Birds 1, 3 and 4 pass true to BirdClick; birds 2 and 5 and the five items pass false
            // and also carry the repeat-tap check.
            _Bird5.Click += _Bird5_Click;
            _Bird4.Click += _Bird4_Click;
            _Bird3.Click += _Bird3_Click;
            _Bird2.Click += _Bird2_Click;
            _Bird1.Click += _Bird1_Click;

            _itm1.Click += _itm1_Click;
            _itm2.Click += _itm2_Click;
            _itm3.Click += _itm3_Click;
            _itm4.Click += _itm4_Click;
            _itm5.Click += _itm5_Click;

            /**AUTOMATION**/
            HideAllAtStart();
            // Starts the intro only after everything is hidden, so the first step fades the prompt
            // in from alpha 0.
            StartTimer.Enabled = true;
            // Texts and the correct-bird image are set before the intro shows them.
            ChangeLang();
            // Decides between a live countdown and a fixed prompt in TimerWithInst.
            StartTimerIf1();
        }


        /// <summary>
        /// Item 1 is target 6; items 1..5 map to 6..10 in BirdClicked and are all wrong.
        /// </summary>
        private void _itm1_Click(object sender, EventArgs e)
        {
            // Repeat path: BirdClicked already 6 means the last idle tap was this item, so the
            // hint plays without walking. BusyMoving stays false, so during the 2 s hint another
            // target can still start a walk.
            if ((BirdClicked == 6) && (BusyMoving == false))
            {
                // Sound plays only when MyVolume is 1; MyLanguage 0..3 picks the English, Greek,
                // Romanian or Italian clip, and any other value plays none.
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
                // HideMessageOnBird_Elapsed only fades the prompt for 6, since it re-enables only
                // birds 2 and 5.
                RepeatedBird = 6;
                RunOnUiThread(() =>
                {
                    // Raising the views first makes the prompt draw above the scene while it fades
                    // in.
                    _TakePhotosText.BringToFront();
                    _BirdToSpot2.BringToFront();
                    _TakePhotosText.Animate().Alpha(1).SetDuration(1250).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(1250).Start();
                });
                HideMessageOnBird.Enabled = true;
            }
            else
            {
                // Recorded only while idle: HideCorrect_Elapsed reads BirdClicked at the end of a
                // walk, and a tap during the walk must not replace it. BirdClick returns at once
                // when busy.
                if (BusyMoving == false) { BirdClicked = 6; }
                BirdClick(_itm1.GetX(), _itm1.GetY(), false);
            }
        }
        private void _itm2_Click(object sender, EventArgs e)
        {
            // Item 2 as target 7, with the same repeat check as _itm1_Click.
            if ((BirdClicked == 7) && (BusyMoving == false))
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
                RepeatedBird = 7;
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
                if (BusyMoving == false) { BirdClicked = 7; }
                BirdClick(_itm2.GetX(), _itm2.GetY(), false);
            }
        }
        private void _itm3_Click(object sender, EventArgs e)
        {
            // Item 3 as target 8, with the same repeat check as _itm1_Click.
            if ((BirdClicked == 8) && (BusyMoving == false))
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
                RepeatedBird = 8;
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
                if (BusyMoving == false) { BirdClicked = 8; }
                BirdClick(_itm3.GetX(), _itm3.GetY(), false);
            }
        }
        private void _itm4_Click(object sender, EventArgs e)
        {
            // Item 4 as target 9, with the same repeat check as _itm1_Click.
            if ((BirdClicked == 9) && (BusyMoving == false))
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
                RepeatedBird = 9;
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
                if (BusyMoving == false) { BirdClicked = 9; }
                BirdClick(_itm4.GetX(), _itm4.GetY(), false);
            }
        }
        private void _itm5_Click(object sender, EventArgs e)
        {
            // Item 5 as target 10, with the same repeat check as _itm1_Click.
            if ((BirdClicked == 10) && (BusyMoving == false))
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
                RepeatedBird = 10;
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
                if (BusyMoving == false) { BirdClicked = 10; }
                BirdClick(_itm5.GetX(), _itm5.GetY(), false);
            }
        }

        /// <summary>
        /// Same walk-and-turn logic as BirdClick, but it records the result in CorrectItem.
        /// MoveMainChar_Elapsed reads only CorrectBird.
        /// </summary>
        private void ItemClick(float itmx, float itmy, bool CorrectI)
        {
            // Taps while a walk is running are dropped, with no queueing.
            if (BusyMoving == false)
            {
                DisableAllItems();
                DisableAll();
                CorrectItem = CorrectI;
                BusyMoving = true;
                float MainCharX = _mainchar.GetX();
                float MainCharY = _mainchar.GetY();

                float TargetAngle = 0;
                float xToMove = 0, yToMove = 0;

                // Stops 80 px short of the item on each axis, on the side the character comes
                // from; BirdClick holds a worked example of the same arithmetic.
                if (MainCharX > itmx)
                {
                    xToMove = itmx + 80;
                }
                else
                {
                    xToMove = itmx - 80;
                }

                if (MainCharY > itmy)
                {
                    yToMove = itmy + 80;
                }
                else
                {
                    yToMove = itmy - 80;
                }
                /**ROTATION**/
                try
                {
                    if (itmx < MainCharX)
                    {
                        TargetAngle = Convert.ToSingle((Math.Atan((itmy - MainCharY) / (itmx - MainCharX))) * (180 / Math.PI) - 90);
                    }
                    else
                    {
                        TargetAngle = Convert.ToSingle(90 + (Math.Atan((itmy - MainCharY) / (itmx - MainCharX))) * (180 / Math.PI));
                    }
                }
                catch (Exception)
                {
                    TargetAngle = 0;
                }
                /**ROTATION**/

                /**MOVEMENT**/

                RunOnUiThread(() =>
                {
                    // X and Y move over 3000 ms and the turn takes 1000 ms, so the character faces
                    // the target early in the walk.
                    _mainchar.Animate().X(xToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Y(yToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Rotation(TargetAngle).SetDuration(1000).Start();
                });
                /**MOVEMENT**/
                MoveMainChar.Interval = 3000;
                MoveMainChar.Enabled = true;
            }
        }
        private void DisableAllItems()
        {
            // Posted through RunOnUiThread because timer threads also call this; from a click
            // handler, which is on the UI thread, it runs at once.
            RunOnUiThread(() =>
            {
                _itm1.Clickable = false;
                _itm2.Clickable = false;
                _itm3.Clickable = false;
                _itm4.Clickable = false;
                _itm5.Clickable = false;
            });
        }
        private void StartTimerIf1()
        {
            // Difficulty 1 gets the ticking countdown; any other difficulty gets only the fixed
            // prompt text.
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
                else if (MyValues.MyLanguage == 1)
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
                else if (MyValues.MyLanguage == 3)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Scegli l’immagine dell’uccello rosso!";
                    });
                }
            }
        }
        /// <summary>
        /// Runs once per second while the countdown is on. At 0 it stops the game timers, hides the
        /// scene, locks the birds and items and turns Continue into a retry button. TimeTick itself
        /// stops there too.
        /// </summary>
        private void TimeTick_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Worked count: the first tick shows 188 and tick 189 shows 0. Tick 190 finds 0 and
            // takes the timeout branch, which also writes 0 into the text below.
            if (SecondsRemaining > 0)
            {
                SecondsRemaining = SecondsRemaining - 1;
            }
            else
            {
                StopAllTimers();
                // Birds and items are locked because views faded to alpha 0 still receive taps.
                DisableAll();
                DisableAllItems();
                // Makes Continue restart this level rather than return to the menu.
                RestartLevel = true;
                // Language picks the Continue label; values outside 0..3 keep whatever label it
                // had.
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

                // Fades the whole scene in 400 ms and raises Continue, which is set clickable here
                // for the first time on this path.
                RunOnUiThread(() =>
                {
                    _LevelTextC.Animate().Alpha(0).SetDuration(400).Start();
                    _EndLevelText.Animate().Alpha(0).SetDuration(400).Start();
                    _itm1.Animate().Alpha(0).SetDuration(400).Start();
                    _itm2.Animate().Alpha(0).SetDuration(400).Start();
                    _itm3.Animate().Alpha(0).SetDuration(400).Start();
                    _itm4.Animate().Alpha(0).SetDuration(400).Start();
                    _itm5.Animate().Alpha(0).SetDuration(400).Start();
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
                    // Continue fades in over 500 ms, a little after the scene's 400 ms fade, and
                    // is raised above everything still in its parent.
                    ContinueTXT.Animate().Alpha(1).SetDuration(500).Start();
                    ContinueTXT.BringToFront();
                    ContinueTXT.Clickable = true;
                });

            }
            // Runs on every tick, the timeout's included, so the text ends on 0.
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Find the correct bird!\nTime remaining: " + SecondsRemaining.ToString();
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "ΒΡΕΣ ΤΟ ΣΩΣΤΟ ΠΟΥΛΑΚΙ!\nΧΡΟΝΟΣ ΠΟΥ ΑΠΟΜΕΝΕΙ: " + SecondsRemaining.ToString();
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Hai sa fotografiem pasarea rosie!\nTimp ramas: " + SecondsRemaining.ToString();
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Scegli l’immagine dell’uccello rosso!\nTempo rimanente: " + SecondsRemaining.ToString();
                });
            }
        }
        private void BirdAnimationTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

        }
        /// <summary>
        /// RestartLevel picks between a fresh copy of this level and the menu. Both paths stop the
        /// timers and call MyPlayer.DisposeAll.
        /// </summary>
        private void ContinueTXT_Click(object sender, EventArgs e)
        {
            StopAllTimers();
            MyPlayer.DisposeAll();
            // The flag is set only by the timeout, so after a win this goes to MainActivity.
            if (RestartLevel == true)
            {
                // A new instance begins with fresh fields, so SecondsRemaining, the counters and
                // the click handlers all start over.
                StartActivity(typeof(Level3bw3));
                OverridePendingTransition(Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_out_bottom);
            }
            else
            {
                StartActivity(typeof(MainActivity));
                OverridePendingTransition(Resource.Animation.abc_slide_in_top, Resource.Animation.abc_slide_out_bottom);
            }
        }

        private void Inttimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                // Only alpha changes; the instruction view stays in the layout.
                InstText.Animate().Alpha(0).SetDuration(3500).Start();
            });
        }

        /// <summary>
        /// Runs once from OnCreate. The prompt text set here is replaced at 10 s by
        /// ChangeTextBirdTimer_Elapsed.
        /// </summary>
        private void ChangeLang()
        {
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "You are a birdwatcher and you are trying to take photos of specific kinds of birds! To take a photo of a bird, tap it with your finger! Then, you will see the birdwatcher move in order to take a photo of the bird! Let’s give it a try!";
                    _LevelTextC.Text = "Level 3\nBird Watching 3";
                    _TakePhotosText.Text = "TAKE PHOTO OF\nTHE RED BIRD";
                    // The correct-bird image is a language-specific drawable, shown after each
                    // correct result.
                    _correctbird.SetImageResource(Resource.Drawable.RedBird3EN);
                    _EndLevelText.Text = "CONGRATULATIONS!\nYOU FOUND THEM ALL!";
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Είσαι ένας birdwatcher και προσπαθείς να τραβήξεις φωτογραφίες από συγκεκριμένα είδη πουλιών! Για να φωτογραφήσεις ένα πουλί, άγγιξέ το με το δάχτυλό σου! Έπειτα, θα δεις τον birdwatcher να κινείται για να φωτογραφήσει το πουλί! Ας κάνουμε μια προσπάθεια!";
                    _LevelTextC.Text = "Επίπεδο 3\nBird Watching 3";
                    _TakePhotosText.Text = "ΒΡΕΣ ΤΟ \nΚΟΚΚΙΝΟ ΠΟΥΛΑΚΙ!";
                    _correctbird.SetImageResource(Resource.Drawable.RedBird3EL);
                    _EndLevelText.Text = "ΣΥΓΧΑΡΗΤΗΡΙΑ!\nΤΑ ΒΡΗΚΕΣ ΟΛΑ! ΤΕΛΟΣ ΠΑΙΧΝΙΔΙΟΥ!";
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Esti un observator de pasari si incerci sa fotografiezi tipuri specifice de pasari! Pentru a fotografia o pasare, atinge-o cu degetul! Apoi vei observa ca obiectivul se misca pentru a face o fotografie cu pasarea! Hai sa incercam! ";
                    _LevelTextC.Text = "Nivelul 3\nBird Watching 3";
                    _TakePhotosText.Text = "Hai sa fotografiem pasarea rosie!";
                    _correctbird.SetImageResource(Resource.Drawable.RedBird31RO);
                    _EndLevelText.Text = "Felicitari ! Ai finalizat jocul!";
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Sei un birdwatcher e stai cercando fotografare diverse specie di uccelli! Per fotografare un uccello clicca su di esso! Vedrai il tuo personaggio muoversi nella direzione dell’uccello indicato per scattare una fotografia! Facciamo una prova!";
                    _LevelTextC.Text = "Livello 3\nBird Watching 3";
                    _TakePhotosText.Text = "Scegli l’immagine dell’uccello rosso!";
                    _correctbird.SetImageResource(Resource.Drawable.RedBird3IT);
                    _EndLevelText.Text = "Congratulazioni! Hai completato il gioco!";
                });
            }

        }

        /// <summary>
        /// Runs on the timer thread; ToScale2 posts each view change to the UI thread.
        /// </summary>
        private void ScaleTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            ToScale2();
        }

        /// <summary>
        /// Switches the prompt to its retry wording; all four languages use the same _BirdToSpot2
        /// drawable.
        /// </summary>
        private void ChangeTextBirdTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "TRY AGAIN!\nTAKE PHOTO OF THE RED BIRD!";
                    // The image changes while the prompt is at alpha 0, so nothing visible flips
                    // until the next wrong tap.
                    _BirdToSpot2.SetImageResource(Resource.Drawable.RedBird3boldEN);
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ!\nΒΡΕΣ ΤΟ ΚΟΚΚΙΝΟ ΠΟΥΛΑΚΙ!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.RedBird3boldEN);
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "Incearca din nou!\nHai sa fotografiem pasarea rosie!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.RedBird3boldEN);
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "Ritenta!\nScegli l’immagine dell’uccello rosso!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.RedBird3boldEN);
                });
            }
        }

        /// <summary>
        /// Final step of the win: fades the end text and enables Continue, which leads to
        /// MainActivity because RestartLevel stays false on a win.
        /// </summary>
        private void StartLevel2_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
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
                    ContinueTXT.Text = "Αρχικό μενού!";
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
                // HideAllAtStart left Continue unclickable, so a tap on it before this line does
                // nothing.
                ContinueTXT.Clickable = true;
                ContinueTXT.Animate().Alpha(1).SetDuration(1500).Start();
                ContinueTXT.BringToFront();
                // BringToFront works within a parent, and the later call wins, so LLContinue ends
                // above ContinueTXT where they share one.
                LLContinue.BringToFront();
            });
        }

        private void Level2Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // LevelEnd first, so the scene is fading while the congratulation sound plays.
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
            // Continue appears 4 s later.
            StartLevel2.Enabled = true;
        }

        private void HideMessageOnBird_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Both hint views fade over 1250 ms.
            RunOnUiThread(() =>
            {
                _TakePhotosText.Animate().Alpha(0).SetDuration(1250).Start();
                _BirdToSpot2.Animate().Alpha(0).SetDuration(1250).Start();
                // Only birds 2 and 5 are made clickable again here; for the items, repeat taps
                // need no change.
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

        private void LevelEnd()
        {
            // Switches off the intro and play timers. TimeTick was already stopped by
            // HideCorrect_Elapsed, and Level2Timer and StartLevel2 are left running so the win
            // sequence goes on.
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
                // The end text fades in over 2 s while the rest of the scene fades out in 400 ms,
                // and the items in 2 s.
                _EndLevelText.Animate().Alpha(1).SetDuration(2000).Start();
                _EndLevelText.BringToFront();
                _itm1.Animate().Alpha(0).SetDuration(2000).Start();
                _itm2.Animate().Alpha(0).SetDuration(2000).Start();
                _itm3.Animate().Alpha(0).SetDuration(2000).Start();
                _itm4.Animate().Alpha(0).SetDuration(2000).Start();
                _itm5.Animate().Alpha(0).SetDuration(2000).Start();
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

        private void HideWrong_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // The prompt shown by MoveMainChar_Elapsed fades over 1250 ms.
            RunOnUiThread(() =>
            {
                _TakePhotosText.Animate().Alpha(0).SetDuration(1250).Start();
                _BirdToSpot2.Animate().Alpha(0).SetDuration(1250).Start();
            });
            // The character stays where the wrong walk ended, so the next BirdClick measures angle
            // and target from that spot.
            BusyMoving = false;
            EnableAll();
            EnableAllItems();
        }

        private void EnableAllItems()
        {
            RunOnUiThread(() =>
            {
                _itm1.Clickable = true;
                _itm2.Clickable = true;
                _itm3.Clickable = true;
                _itm4.Clickable = true;
                _itm5.Clickable = true;
            });
        }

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
        /// Correct birds have no repeat check; once a correct walk ends, HideCorrect_Elapsed
        /// removes this handler, so later taps on this bird do nothing.
        /// </summary>
        private void _Bird1_Click(object sender, EventArgs e)
        {
            if (BusyMoving == false) { BirdClicked = 1; }
            BirdClick(_Bird1.GetX(), _Bird1.GetY(), true);
        }
        private void _Bird2_Click(object sender, EventArgs e)
        {
            // Bird 2 is a wrong target; a second idle tap on it shows the hint without walking.
            if ((BirdClicked == 2) && (BusyMoving == false))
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
                // Makes HideMessageOnBird_Elapsed set bird 2 clickable again when the hint ends.
                RepeatedBird = 2;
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
                // Set only while idle; the next idle tap on bird 2 then takes the repeat branch
                // above.
                if (BusyMoving == false) { BirdClicked = 2; }
                BirdClick(_Bird2.GetX(), _Bird2.GetY(), false);
            }
        }
        private void _Bird3_Click(object sender, EventArgs e)
        {
            // Correct bird 3, counted like bird 1.
            if (BusyMoving == false) { BirdClicked = 3; }
            BirdClick(_Bird3.GetX(), _Bird3.GetY(), true);
        }
        private void _Bird4_Click(object sender, EventArgs e)
        {
            // Correct bird 4, counted like bird 1.
            if (BusyMoving == false) { BirdClicked = 4; }
            BirdClick(_Bird4.GetX(), _Bird4.GetY(), true);
        }
        private void _Bird5_Click(object sender, EventArgs e)
        {
            // Bird 5 is wrong and behaves like bird 2, with target number 5.
            if ((BirdClicked == 5) && (BusyMoving == false))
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
                // Makes HideMessageOnBird_Elapsed set bird 5 clickable again.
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
        /// Starts a walk toward a tapped target and records whether it counts as correct.
        /// MoveMainChar_Elapsed later shows the result, and HideCorrect_Elapsed or
        /// HideWrong_Elapsed ends it.
        /// </summary>
        private void BirdClick(float birdx, float birdy, bool CorrectB)
        {
            if (BusyMoving == false)
            {
                // The birds and the items are locked until HideCorrect or HideWrong unlocks them.
                DisableAll();
                // Birds and items stay locked until HideCorrect_Elapsed or HideWrong_Elapsed
                // unlocks them.
                DisableAllItems();
                CorrectBird = CorrectB;
                BusyMoving = true;
                float MainCharX = _mainchar.GetX();
                float MainCharY = _mainchar.GetY();

                float TargetAngle = 0;
                float xToMove = 0, yToMove = 0;

                // Stops 80 px short of the bird on each axis, on the character's side. Character
                // at (1000, 800) and bird at (400, 300) gives (480, 380); bird at (1600, 1000)
                // gives (1520, 920).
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
                /**ROTATION**/
                try
                {
                    // Converts the slope to degrees and shifts by 90. Character (1000, 800) and
                    // bird (400, 300): atan(500/600) ≈ 39.8°, minus 90 ≈ −50.2°. Bird (1600, 300):
                    // atan(−500/600) ≈ −39.8°, plus 90 ≈ 50.2°. Same X with the bird above gives
                    // −Infinity from the float division, so the angle is 0.
                    if (birdx < MainCharX)
                    {
                        TargetAngle = Convert.ToSingle((Math.Atan((birdy - MainCharY) / (birdx - MainCharX))) * (180 / Math.PI) - 90);
                    }
                    else
                    {
                        TargetAngle = Convert.ToSingle(90 + (Math.Atan((birdy - MainCharY) / (birdx - MainCharX))) * (180 / Math.PI));
                    }
                }
                catch (Exception)
                {
                    TargetAngle = 0;
                }
                /**ROTATION**/

                /**MOVEMENT**/

                RunOnUiThread(() =>
                {
                    // Three separate animations: 3000 ms on each axis and 1000 ms for the turn, so
                    // the turn ends a third of the way through the walk.
                    _mainchar.Animate().X(xToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Y(yToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Rotation(TargetAngle).SetDuration(1000).Start();
                });
                /**MOVEMENT**/
                MoveMainChar.Interval = 3000;
                MoveMainChar.Enabled = true;
            }
        }

        private void PipeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // MyChar 1 selects one image set and any other value selects the other. Both play
            // frames 2, 1, 3, 1, so frame 1 shows on every other tick and one cycle takes 4 × 750
            // ms = 3 s.
            if (MyValues.MyChar == 1)
            {
                if (PipeCounter == 1)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.Pipe2_3);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.Pipe1_3);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.Pipe3_3);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.Pipe1_3);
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
                        _mainchar.SetImageResource(Resource.Drawable.Pipe2b);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.Pipe1b);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.Pipe3b);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.Pipe1b);
                    });
                    PipeCounter = 1;
                }
            }
        }

        private void MoveMainChar_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Switches the one-shot timer off so nothing fires again until the next BirdClick
            // enables it.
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
                // Counted here, but the end check waits for HideCorrect_Elapsed 4 s later, so the
                // correct image shows first.
                CorrectBirdsFound++;
                RunOnUiThread(() =>
                {
                    // LLCorrect is raised after the image, so it ends above it in a shared parent.
                    _correctbird.BringToFront();
                    LLCorrect.BringToFront();
                    _correctbird.Animate().Alpha(1).SetDuration(1000).Start();
                });
                // BusyMoving stays true until HideCorrect_Elapsed, so taps remain locked while the
                // image shows.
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
                // BusyMoving stays true for these 4 s, so the prompt cannot be interrupted by a
                // new walk.
                HideWrong.Enabled = true;
            }
        }

        private void HideCorrect_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                // BirdClicked still names the bird of this walk, because taps during the walk did
                // not overwrite it.
                if (BirdClicked == 1)
                {
                    // The handler is removed because EnableAll below makes every bird clickable
                    // again and a faded view still takes taps. Without this, the bird could be
                    // walked to and counted a second time.
                    _Bird1.Click -= _Bird1_Click;
                    _Bird1.SetImageResource(Resource.Drawable.BirdTrans3);
                    _Bird1.Animate().Alpha(0).SetDuration(1250).Start();
                    // Moves the bird to y = −100 over 1500 ms while it fades in 1250 ms, so it
                    // rises off the top as it disappears.
                    _Bird1.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 2)
                {
                    _Bird2.Animate().Alpha(0).SetDuration(1250).Start();
                }
                else if (BirdClicked == 3)
                {
                    _Bird3.Click -= _Bird3_Click;
                    _Bird3.SetImageResource(Resource.Drawable.BirdTrans3);
                    _Bird3.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird3.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 4)
                {
                    _Bird4.Click -= _Bird4_Click;
                    _Bird4.SetImageResource(Resource.Drawable.BirdTrans3);
                    _Bird4.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird4.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 5)
                {
                    _Bird5.Animate().Alpha(0).SetDuration(1250).Start();
                }
                // The correct-bird image fades over 3 s, overlapping the next round.
                _correctbird.Animate().Alpha(0).SetDuration(3000).Start();
            });
            HideCorrect.Enabled = false;
            BusyMoving = false;
            EnableAllItems();
            EnableAll();
            // Three is every correct bird, namely 1, 3 and 4.
            if (CorrectBirdsFound == 3)
            {
                // Stopping the countdown first keeps a timeout from replacing the 6 s win sequence
                // with the retry screen.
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

        private void StartTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Step 1 at 1.25 s fades the prompt in over 2 s.
            if (TimerCounter == 1)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Animate().Alpha(1).SetDuration(2000).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(2000).Start();
                });
                // Setting Interval on this one-shot timer after it has fired arms it again, so
                // step 2 comes 5000 ms later, at 6.25 s.
                StartTimer.Interval = 5000;
            }
            else if (TimerCounter == 2)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Animate().Alpha(0).SetDuration(2500).Start();
                    _BirdToSpot2.Animate().Alpha(0).SetDuration(2500).Start();
                });
                // Re-armed for 2500 ms, so step 3 comes at 8.75 s, right as the 2.5 s fade-out
                // ends.
                StartTimer.Interval = 2500;
                StartTimer.Start();
            }
            else if (TimerCounter == 3)
            {
                RunOnUiThread(() =>
                {
                    // All scene views fade in over 2 s together with the instructions and the
                    // countdown text.
                    TimerWithInst.Animate().Alpha(1).SetDuration(2000).Start();
                    InstText.Animate().Alpha(1).SetDuration(2000).Start();
                    _LevelTextC.Animate().Alpha(1).SetDuration(2000).Start();
                    _itm1.Animate().Alpha(1).SetDuration(2000).Start();
                    _itm2.Animate().Alpha(1).SetDuration(2000).Start();
                    _itm3.Animate().Alpha(1).SetDuration(2000).Start();
                    _itm4.Animate().Alpha(1).SetDuration(2000).Start();
                    _itm5.Animate().Alpha(1).SetDuration(2000).Start();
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
                    // Each BringToFront puts a view on top of its parent, so the later calls win:
                    // the scenery lands above birds and items, and LLTryAgain ends highest.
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
                // Stopping here ends the intro; TimerCounter keeps counting up but no step past 3
                // ever fires.
                StartTimer.AutoReset = false;
                StartTimer.Stop();
                StartTimer.Enabled = false;
                GameTimer.Start();
                GameTimer.Interval = 1750;
                GameTimer.AutoReset = false;
                GameTimer.Enabled = true;
                // BlinkSearching now repeats every 1250 ms until LevelEnd or StopAllTimers.
                BlinkSearching.Enabled = true;
            }
            TimerCounter++;
        }

        /// <summary>
        /// Moves and scales every child of the root, except the prompt, instruction, correct-bird
        /// and Continue views, to fit the screen. The layout is treated as 2000 × 1200: a view's X
        /// is multiplied by width/2000, its Y by height/1200, and its scale is changed to match.
        /// </summary>
        private void ToScale2()
        {
            var displayMetrics = Resources.DisplayMetrics;

            int MyHeight = displayMetrics.HeightPixels;
            int MyWidth = displayMetrics.WidthPixels;
            double ScaleWidth = MyWidth / 1920.0;
            double ScaleHeight = MyHeight / 1080.0;

            List<View> ViewsToScale = new List<View>();
            AbsoluteLayout root = FindViewById<AbsoluteLayout>(Resource.Id.absRoot);
            for (int i = 0; i < root.ChildCount; i++)
            {
                // The excluded views keep their layout position and scale.
                if ((root.GetChildAt(i).Id != Resource.Id.tvInst) && (root.GetChildAt(i).Id != Resource.Id.BirdToSpot2) && (root.GetChildAt(i).Id != Resource.Id.TakePhotosText) && (root.GetChildAt(i).Id != Resource.Id.CorrectBird) && (root.GetChildAt(i).Id != Resource.Id.Continue) && (root.GetChildAt(i).Id != Resource.Id.LLContinue))
                {
                    ViewsToScale.Add(root.GetChildAt(i));
                }
            }
            foreach (View cview in ViewsToScale)
            {
                // One UI action is posted per view; each reads GetX and GetY when it runs.
                RunOnUiThread(() =>
                {
                    // Every action reassigns both factors before use, because the captured
                    // ScaleWidth and ScaleHeight are shared by all the posted actions and each
                    // action changes them below.
                    ScaleWidth = MyWidth / 2000.0;
                    ScaleHeight = MyHeight / 1200.0;
                    // Example on a 2400 × 1080 screen: factors 1.2 and 0.9, so a view at (500,
                    // 400) moves to (600, 360) over 2.5 s.
                    cview.Animate().X(cview.GetX() * Convert.ToSingle(ScaleWidth)).SetDuration(2500).Start();
                    cview.Animate().Y(cview.GetY() * Convert.ToSingle(ScaleHeight)).SetDuration(2500).Start();
                    // All three branches give factor − 1, since factor 1 gives 0 = 1 − 1. For 1.2
                    // that is 0.2, and for 0.9 it is −0.1.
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
                    // ScaleXBy and ScaleYBy add to the current scale, so a view at scale 1 ends at
                    // 1.2 × 0.9 in the 2400 × 1080 example; this holds only because ToScale2 runs
                    // once.
                    cview.Animate().ScaleXBy(Convert.ToSingle(ScaleWidth)).SetDuration(2500).Start();
                    cview.Animate().ScaleYBy(Convert.ToSingle(ScaleHeight)).SetDuration(2500).Start();
                });
            }
        }

        private void HideAllAtStart()
        {
            // A 1 ms alpha animation hides each view almost at once; called from OnCreate, the
            // action runs right away on the UI thread.
            RunOnUiThread(() =>
            {
                TimerWithInst.Animate().Alpha(0).SetDuration(1).Start();
                ContinueTXT.Animate().Alpha(0).SetDuration(1).Start();
                InstText.Animate().Alpha(0).SetDuration(1).Start();
                _LevelTextC.Animate().Alpha(0).SetDuration(1).Start();
                _itm1.Animate().Alpha(0).SetDuration(1).Start();
                _itm2.Animate().Alpha(0).SetDuration(1).Start();
                _itm3.Animate().Alpha(0).SetDuration(1).Start();
                _itm4.Animate().Alpha(0).SetDuration(1).Start();
                _itm5.Animate().Alpha(0).SetDuration(1).Start();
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
                // Continue stays unclickable until StartLevel2_Elapsed or the timeout enables it.
                ContinueTXT.Clickable = false;
            });
        }

        private void BringAllToFront()
        {
            // Raised in order, so the character, raised last, ends above the birds and items. It
            // is called only inside the step-3 UI action of StartTimer_Elapsed.
            _Bird1.BringToFront();
            _Bird2.BringToFront();
            _Bird3.BringToFront();
            _Bird4.BringToFront();
            _Bird5.BringToFront();
            _itm1.BringToFront();
            _itm2.BringToFront();
            _itm3.BringToFront();
            _itm4.BringToFront();
            _itm5.BringToFront();
            _mainchar.BringToFront();
        }

        private void DisableAll()
        {
            // Locks the birds only; callers pair it with DisableAllItems to lock the items as
            // well.
            RunOnUiThread(() =>
            {
                _Bird1.Clickable = false;
                _Bird2.Clickable = false;
                _Bird3.Clickable = false;
                _Bird4.Clickable = false;
                _Bird5.Clickable = false;
            });
        }
        private void EnableAll()
        {
            // Sets every bird clickable, including correct birds already found; their click
            // handlers were removed, so taps on them do nothing.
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
