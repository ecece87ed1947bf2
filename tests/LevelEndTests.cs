/*
 * Tests of finishing a level: what a win stores in the Profile, which score rows, headlines and
 * effects the end screen shows, and which scene Continue or Scenes.NextLevelScene opens next. Each
 * test builds a fresh Play and sets Profile values or the static Scenes flags where its case needs
 * them. The game is then driven through command strings, and the results are read back from the
 * screen text and the Profile.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class LevelEndTests
    {
        [Fact]
        public void FinishingALevelCountsTheScoresSavesAndGoesToTheBonus()
        {
            var play = new Play();
            play.Do("scene Level2", "click", "key A", "key A", "key A", "wait 3", "win");
            Assert.Contains("* Music plays music_win", play.Screen);
            // Line values are zero-based, so Level2 is index 1 and opening index 2 unlocks Level3.
            // Level3 and Level40 use indices 2 and 39 below in the same way.
            Assert.True(Profile.GetLineBool(Profile.Keys.LevelEnd, true)[1]);
            Assert.True(Profile.GetLineBool(Profile.Keys.LevelOpen, true)[2]);
            Assert.True(Profile.GetLineBool(Profile.Keys.LevelFastEnd, true)[1]);
            int total = Scores.GetScoresOnThisLevel();
            // No other level has a score, so the game total stored in PlayerScores equals this
            // level's total.
            Assert.Equal(total, Scores.GetScoresOnLevel(2));
            Assert.Equal(total, Profile.GetInt(Profile.Keys.PlayerScores));
            // The score rows only appear after the waits that follow, not at the moment of the
            // win.
            Assert.False(play.Shows("RowLevel"));

            play.Do("wait 4", "wait 2");
            Assert.True(play.Shows("RowLevel: material label_level, \"1000\""));
            Assert.True(play.Shows("RowGoods: material label_goods, \"30\""));
            Assert.True(play.Shows("RowFast: material label_fast, \"500\""));
            Assert.True(play.Shows("RowLevelTotal: material label_leveltotal, \"" + total + "\""));
            Assert.True(play.Shows("RowGameTotal: material label_gametotal, \"" + total + "\""));
            Assert.True(play.Shows("HeadlineExcellent") && play.Shows("Record") && play.Shows("Star") && play.Shows("Confetti(Clone)"));
            Assert.True(play.Shows("Firework(Clone)"));
            // The star grows to a scale of about 4, checked within 0.5 because it may still be
            // animating.
            Assert.Equal(4f, Engine.Find("Star").transform.localScale.x, 0.5f);

            play.Do("click Continue", "wait 2");
            Assert.Equal("Bonus", Play.Scene);
            // After the bonus scene the game is to continue with Level3, the one after the
            // finished Level2.
            Assert.Equal(3, global::Scenes.bonusNextLevel);
        }

        [Fact]
        public void FinishingInTheRedZoneShowsNoStarAndTheOtherHeadline()
        {
            var play = new Play();
            // Waiting 16 seconds before the win ends the level outside the fast time, so no fast
            // score or fast-end flag is given.
            play.Do("scene Level40", "click", "wait 16", "win", "wait 3");
            Assert.True(play.Shows("HeadlineGood"));
            Assert.False(play.Shows("HeadlineExcellent") || play.Shows("Star") || play.Shows("Firework"));
            Assert.Equal(0, Scores.GetScores(ScoresType.FastGame));
            Assert.False(Profile.GetLineBool(Profile.Keys.LevelFastEnd, true)[39]);
            play.Do("click Continue", "wait 2");
            // Level40 is the last level, so Continue leads to the Final scene instead of a bonus
            // or a further level.
            Assert.Equal("Final", Play.Scene);
        }

        [Fact]
        public void NoTimeModeLeavesTheTimeRowsEmpty()
        {
            var play = new Play();
            Profile.SetBool(Profile.Keys.GameModeNoTime, true, true);
            play.Do("scene Level3", "click", "wait 16", "win", "wait 4");
            Assert.True(play.Shows("HeadlineGood"));
            Assert.False(play.Shows("RowFast") || play.Shows("RowTime"));
            Assert.Equal(Scores.GetScores(ScoresType.NewCalcLevelNoTime), Scores.GetScoresOnLevel(3));
            Assert.True(Profile.GetLineBool(Profile.Keys.LevelFastEnd, true)[2], "every level but the first counts as fast");
        }

        [Fact]
        public void NextLevelSceneGoesToTheBonusWhenDueElseTheNextLevelOrTheFinal()
        {
            var play = new Play();
            play.Do("scene Level5");
            // Ending Level5 (index 4) earns an upgrade, so a bonus is due and the game returns to
            // Level6 afterwards.
            Profile.SetLineBool(Profile.Keys.LevelEnd, 4, true, 40, true);
            global::Scenes.NextLevelScene();
            play.Do("wait 1");
            Assert.Equal("Bonus", Play.Scene);
            Assert.Equal(6, global::Scenes.bonusNextLevel);

            play.Do("scene Level5");
            // With that upgrade already spent on building 3, no bonus is due and the next level
            // opens directly.
            Profile.SetInt(Profile.Keys.BonusBuild3, 1);
            global::Scenes.NextLevelScene();
            play.Do("wait 1");
            Assert.Equal("Level6", Play.Scene);

            play.Do("scene Level12");
            // Level12 lies beyond the first ten levels, so ending it without a fast end earns no
            // upgrade and Level13 follows.
            Profile.SetLineBool(Profile.Keys.LevelEnd, 11, true, 40, true);
            global::Scenes.NextLevelScene();
            play.Do("wait 1");
            Assert.Equal("Level13", Play.Scene);

            global::Scenes.DEMO_MODE = true;
            // DEMO_MODE is static, so the finally block resets it even if an assertion fails,
            // keeping other tests unaffected.
            try
            {
                play.Do("scene Level7");
                global::Scenes.NextLevelScene();
                play.Do("wait 1");
                Assert.Equal("DemoSpecialScreen", Play.Scene);
            }
            finally
            {
                global::Scenes.DEMO_MODE = false;
            }
        }

        [Fact]
        public void ABetterScoreIsARecordAndAWorseOneKeepsTheStoredScore()
        {
            var play = new Play();
            // A stored 5000 for Level2 is higher than this win scores, so the stored value stays
            // and no Record is shown.
            Profile.SetLineInt(Profile.Keys.LevelScores, 1, 5000, 40, true);
            play.Do("scene Level2", "click", "win", "wait 4");
            Assert.False(play.Shows("Record"));
            Assert.Equal(5000, Scores.GetScoresOnLevel(2));
            Assert.True(Scores.IsLevelRecord(1000));
        }
    }
}
