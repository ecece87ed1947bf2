/*
 * Checks that a new profile asks for a language once, stores the choice and opens the first level,
 * then goes straight to the menu on the next run.
 */
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public void NewProfileChoosesLanguageOnceThenGoesStraightToMenu()
        {
            var play = new Play();
            Assert.Contains("Prompt: \"Select your language\"", play.Do("wait 1"));
            // FlagRu is clicked twice; the profile must still store a single choice, index 1.
            play.Do("click FlagRu", "click FlagRu", "wait 2");
            Assert.Equal("Menu", Play.Scene);
            Assert.True(Profile.GetLineBool(Profile.Keys.LevelOpen, true)[0]);
            Assert.Equal(1, Profile.GetInt(Profile.Keys.MultilanguageTicLang, false));

            var again = new Play(keepProfile: true);
            again.Do("wait 1");
            Assert.Equal("Menu", Play.Scene);
            // The shelf title is in the stored language, since the choice holds over a new run on
            // the same profile.
            Assert.Contains("Title: \"Выберите уровень\"", again.Do("scene SelectLevel"));
        }
    }
}
