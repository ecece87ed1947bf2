/*
 * Plays level scenes through the Play harness, which starts each test on a fresh profile, sends
 * text commands and asserts on the screen text and on component state. The tests cover the level
 * clock, the no-time mode, goods added to the bank, the work bar over a worker and the tutorial
 * steps. Profile flags are set after the Play is built and before the scene command, so the level
 * reads them when it loads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class LevelTests
    {
        [Fact]
        public void ClockWaitsForClickThenRunsGreenRedAndTimesOut()
        {
            var play = new Play();
            // Do returns the screen after its last command, so this checks the screen after the 1
            // s wait.
            Assert.Contains("LevelNumber: \"Level 2\"", play.Do("scene Level2", "wait 1"));
            Assert.True(play.Shows("ClickToStartText: \"Click to start\""));
            // A second has already passed here, yet the fill stays full because the clock waits
            // for the click.
            Assert.Equal(1f, Play.Get<Image>("TimerGreen").fillAmount);
            play.Do("click", "wait 7");
            Assert.False(play.Shows("ClickToStart"));
            Assert.InRange(Play.Get<Image>("TimerGreen").fillAmount, 0.4f, 0.6f);
            Assert.Contains("* Music plays music_time_over", play.Do("wait 8"));
            Assert.True(GUILevelTimer.GetRedZone());
            Assert.Contains("* Music plays music_game_over", play.Do("wait 7"));
            Assert.True(play.Shows("TimeOver(Clone): image time_over"));
            // Event lines start with "*", so three more quiet seconds show the game-over events
            // fire once.
            Assert.DoesNotContain("*", play.Do("wait 3"));
        }

        [Fact]
        public void NoTimeModeHidesTheTimerAndNothingRunsOut()
        {
            var play = new Play();
            Profile.SetBool(Profile.Keys.GameModeNoTime, true, true);
            // 25 s is more than the 22 s that ran the clock out in the first test.
            play.Do("scene Level2", "click", "wait 25");
            Assert.False(play.Shows("TimerGreen"));
            Assert.False(play.Shows("TimeOver"));
            Assert.False(GUILevelTimer.GetRedZone());
        }

        [Fact]
        public void KeysAddGoodsThatTheBankShows()
        {
            var play = new Play();
            // Two A keys and one G key give Cash 2 and Wood 1 below, so each key adds one unit of
            // its own goods.
            play.Do("scene Level3", "key A", "key A", "key G");
            Assert.True(play.Shows("BankCash: plays gui_bank_fx, \"2\""));
            Assert.True(play.Shows("BankWood: plays gui_bank_fx, \"1\""));
            // Goods that were never added get no bank line at all.
            Assert.False(play.Shows("BankStone") || play.Shows("BankWater") || play.Shows("BankSand"));
            Assert.True(Bank.IsGoods(Goods.Cash, 2));
            // IsGoods holds at the 2 cash held and fails at 3.
            Assert.False(Bank.IsGoods(Goods.Cash, 3));
            GUIBank.PlayFXNotGoods(new[] { Goods.Wood });
            // PlayFXNotGoods switches the named goods' bank animator to the red state.
            Assert.Equal("gui_bank_fxRed", Play.Get<Animator>("BankWood").state);
        }

        [Fact]
        public void WorkBarStandsAtTheWorkerAndGrowsToItsSize()
        {
            var play = new Play();
            play.Do("scene Level2");
            GUITimerWork bar = Play.Get<GUITimerWork>("WorkBar");
            // The bar stays hidden until Activate is called.
            Assert.False(play.Shows("WorkBar"));
            var worker = new GameObject("Worker").AddComponent<Worker>();
            worker.transform.position = new Vector3(2f, 5f, 3f);
            bar.Activate(worker);
            bar.SetSize(1f);
            // The bar takes the worker's x and z but a y of 0, so (2, 5, 3) becomes (2, 0, 3).
            Assert.Equal(new Vector3(2f, 0f, 3f), bar.transform.position);
            // SetSize sets a target; the line starts at 0 and grows toward it over time.
            Assert.Equal(0f, bar.line.localScale.x);
            play.Do("wait 0.2");
            float early = bar.line.localScale.x;
            Assert.InRange(early, 0.1f, 0.9f);
            // 2.2 s after SetSize the line has reached its full size of 1.
            Assert.Contains("WorkBarLine: material work_bar_line", play.Do("wait 2"));
            Assert.InRange(bar.line.localScale.x, 0.99f, 1f);
            bar.Activate(null);
            // Activate with null leaves the bar where it last stood.
            Assert.Equal(new Vector3(2f, 0f, 3f), bar.transform.position);
            bar.Show = false;
            Assert.DoesNotContain("WorkBar", play.Do("wait 1"));
            // Hiding the bar also sets its line back to 0.
            Assert.Equal(0f, bar.line.localScale.x);
        }

        [Fact]
        public void TutorialStepsOnNextCashAndOpensClickToStart()
        {
            var play = new Play();
            play.Do("scene Level1");
            Assert.True(play.Shows("DialogLeftText: \"Welcome to the station!"));
            Assert.True(play.Shows("NextLeft"));
            Assert.False(play.Shows("ClickToStart"));
            Assert.Contains("* Sound plays help_fx", play.Screen);
            // A bare click while the pointer hovers the Skip button must not count as a click that
            // ends the step.
            play.Do("hover Skip", "click", "leave Skip");
            Assert.True(play.Shows("DialogLeftText: \"Welcome"), "a click on the skip button does not end a step");
            play.Do("click");
            Assert.True(play.Shows("DialogLeftText: \"Every job costs money."));
            Assert.True(play.Shows("Arrow: image arrow"));
            // The arrow sits 0.2 below the cash line of the bank on the z axis.
            Assert.Equal(Engine.Find("BankCash").transform.position, Engine.Find("Arrow").transform.position + new Vector3(0f, 0f, 0.2f));
            // After two A keys the bank holds 2 cash, one short of the 3 this step waits for, so
            // the click is ignored.
            play.Do("key A", "key A", "click");
            Assert.True(play.Shows("DialogLeftText: \"Every job"), "the step waits for 3 cash, not a click");
            // The third cash ends the last step: the whole tutorial UI goes away and the
            // click-to-start prompt opens.
            play.Do("key A");
            Assert.False(play.Shows("Face") || play.Shows("Dialog") || play.Shows("Skip") || play.Shows("Arrow"));
            Assert.True(play.Shows("ClickToStartText"));
            // Once the tutorial is over, Activate returns false.
            Assert.False(HelpController.Activate());
            play.Do("click", "wait 1");
            // One second after the click the fill is between 0.85 and 0.95, so the clock has
            // started.
            Assert.InRange(Play.Get<Image>("TimerGreen").fillAmount, 0.85f, 0.95f);
        }

        [Fact]
        public void ATutorialStepEndsOnceAndTheLastHasNoNext()
        {
            var play = new Play();
            play.Do("scene Level1");
            HelpElement first = Play.Get<HelpElement>("Step1");
            // Step1 is made to wait for 1 cash, so one A key both ends it by goods and reaches it
            // as input; it must move on only once.
            first.goodsWaiting = Goods.Cash;
            first.goodsCount = 1;
            first.goodsIs = true;
            play.Do("key A");
            Assert.True(play.Shows("DialogLeftText: \"Every job costs money."), "a key that also brings the cash ends the step once");

            // The profile is kept because no new Play is built, and the next scene command reloads
            // Level1 in no-time mode.
            Profile.SetBool(Profile.Keys.GameModeNoTime, true, true);
            play.Do("scene Level1");
            HelpElement cash = Play.Get<HelpElement>("Step2");
            // Step2 is set to end on activation and to be skipped when there is no timer, with a
            // hidden mail of its own.
            cash.skipIsNoTimer = cash.endInActivate = true;
            cash.showMail = new GameObject("Mail").AddComponent<JobMail>();
            cash.showMail.gameObject.SetActive(false);
            // Step3 must not end on activation, so any end it gets would come from Step2 being
            // skipped.
            Play.Get<HelpElement>("Step3").endInActivate = false;
            play.Do("click");
            Assert.True(HelpController.Activate(), "the skipped step does not end the next one too");
            Assert.False(cash.showMail.gameObject.activeSelf, "nor shows its mail");
            // After the skip no current element remains in the controller.
            Assert.Null(HelpController._this.GetElement);
        }

        [Fact]
        public void SkipEndsTheTutorialAndOpensClickToStart()
        {
            var play = new Play();
            // Clicking Skip itself, unlike a click while hovering it, ends the whole tutorial.
            play.Do("scene Level1", "click Skip");
            Assert.False(play.Shows("Face") || play.Shows("Dialog") || play.Shows("Next") || play.Shows("Skip"));
            Assert.True(play.Shows("ClickToStartText: \"Click to start\""));
            // The controller instance is gone after the skip.
            Assert.Null(HelpController._this);
            play.Do("click", "wait 1");
            Assert.InRange(Play.Get<Image>("TimerGreen").fillAmount, 0.85f, 0.95f);
        }
    }
}
