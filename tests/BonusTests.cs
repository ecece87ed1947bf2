/*
 * Tests of the bonus town scene, driving the game through command strings given to Play.Do and
 * checking the shown screen text and the stored Profile values. The first test goes from a won
 * level into the bonus scene, dismisses a tip, spends both upgrades and leaves. The others seed
 * the Profile directly to check how many upgrades remain and how a fully built building looks.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class BonusTests
    {
        [Fact]
        public void BonusTownSpendsAnUpgradeOnABuildingAndKeepsIt()
        {
            var play = new Play();
            play.Do("scene Level1", "click Skip", "click", "win", "wait 4", "click Continue", "wait 2");
            Assert.Equal("Bonus", Play.Scene);
            Assert.True(play.Shows("AvailableCount: \"/ 2\""));
            Assert.True(play.Shows("DialogLeftText: \"Each finished level"));
            Assert.False(play.Shows("Buy1"), "the tip blocks the buying");
            // Clicking Buy1 while the tip is up must not buy anything, and clicking Play must not
            // leave the scene.
            play.Do("click Buy1", "click Play");
            Assert.Equal("Bonus", Play.Scene);

            // This plain click dismisses the tip, so no Dialog or Next remains.
            play.Do("click");
            Assert.False(play.Shows("Dialog") || play.Shows("Next"));
            Assert.Contains("Info1: \"Station (0/6)\"", play.Do("hover Building1"));
            play.Do("click Buy1");
            Assert.True(play.Shows("AvailableCount: \"/ 1\""));
            // Each spent stage adds 0.02 to the bar. One stage gives 0.02 here, and three stages
            // on building 2 give 0.06 in the next test.
            Assert.True(play.Shows("CompletenessBar: image completeness_bar fill 0.02"));
            Assert.True(play.Shows("Building1: [click], material building1_1"));
            Assert.True(play.Shows("House1: material house_1"));
            Assert.True(play.Shows("BuyFx(Clone)"));
            Assert.Equal(1, Profile.GetInt(Profile.Keys.BonusBuild1));
            Assert.Contains("Info1: \"Station (1/6)\"", play.Do("leave Building1", "hover Building1"));

            play.Do("wait 10");
            // The walker only exists after about ten seconds. Its position half a second later
            // must differ, which shows it is moving.
            Transform walker = Engine.Objects.First(o => o.name == "Walker(Clone)").transform;
            Vector3 from = walker.position;
            play.Do("wait 0.5");
            Assert.NotEqual(from, walker.position);

            play.Do("click Buy2");
            // The second purchase spends the last of the 2 upgrades, so the counter and any
            // further Buy button disappear.
            Assert.False(play.Shows("AvailableCount") || play.Shows("Buy3"));
            play.Do("click Play", "wait 1");
            Assert.Equal("Level2", Play.Scene);

            play.Do("scene Bonus");
            Assert.True(play.Shows("Building1: [click], material building1_1"));
            Assert.False(play.Shows("Dialog"), "the first tip shows once");
            play.Do("click Exit", "wait 1");
            Assert.Equal("Menu", Play.Scene);
        }

        [Fact]
        public void UpgradesCountTheFirstTenLevelsAndEveryFastEndLessTheStagesSpent()
        {
            var play = new Play();
            // Twelve ended levels count only the first ten, and indices 10 and 11 add one fast end
            // each: 10 + 2 = 12 upgrades. Three are already spent on building 2, leaving the 9
            // checked below.
            for (int i = 0; i < 12; i++) Profile.SetLineBool(Profile.Keys.LevelEnd, i, true, 40, true);
            Profile.SetLineBool(Profile.Keys.LevelFastEnd, 10, true, 40, true);
            Profile.SetLineBool(Profile.Keys.LevelFastEnd, 11, true, 40, true);
            Profile.SetInt(Profile.Keys.BonusBuild2, 3);
            play.Do("scene Bonus");
            Assert.True(play.Shows("AvailableCount: \"/ 9\""));
            Assert.True(play.Shows("CompletenessBar: image completeness_bar fill 0.06"));

            // Spending 9 more on building 1 makes 3 + 9 = 12 spent, equal to all earned, so
            // nothing is left to buy.
            Profile.SetInt(Profile.Keys.BonusBuild1, 9);
            play.Do("scene Bonus");
            Assert.False(play.Shows("AvailableCount") || play.Shows("Buy3"));
        }

        [Fact]
        public void AMapBuildingStopsAtItsLastStageWithItsStreetlight()
        {
            var play = new Play();
            // Nine upgrades exceed the building's 6 stages, so the building must stop at stage 6
            // rather than count past it.
            Profile.SetInt(Profile.Keys.BonusBuild1, 9);
            play.Do("scene Bonus", "click", "hover Building1");
            BonusBuildMap building = Play.Get<BonusBuildMap>("Building1");
            Assert.Equal(6, building.GetStadia);
            Assert.True(building.IsComlite);
            Assert.True(play.Shows("Building1Light: material streetlight"));
            Assert.True(play.Shows("Building1: [click], material building1_5"));
            Assert.True(play.Shows("Info1: \"Station (6/6)\""));
            Assert.False(play.Shows("Buy1"));
        }
    }
}
