/*
 * Checks the level choice in its two forms, a shelf of books and a flat map with level icons and
 * markers. On the shelf a story is shown first, then a book click raises the book and shows its
 * level's name, state and scores, and Play loads the level. Book, icon and marker states come from
 * the profile's open, ended and fast-ended lines. The flat map also scrolls its camera with two
 * arrows.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class SelectLevelTests
    {
        [Fact]
        public void ShelfPlaysTheStoryThenShowsBooksAndOpensALevel()
        {
            var play = new Play();
            // The first visit shows the story, with the Back and Play buttons hidden.
            play.Do("wait 1", "scene SelectLevel");
            Assert.True(play.Shows("History: \"The railroad"));
            Assert.False(play.Shows("Back") || play.Shows("Play"));
            play.Do("click Book1", "wait 1");
            // Book clicks are ignored while the story is on.
            Assert.False(play.Shows("LevelName"), "books wait for the story");
            // Two clicks end the story, and the profile flag is set so it is not shown again.
            play.Do("click", "click");
            Assert.False(play.Shows("History"));
            Assert.True(play.Shows("Back: [click]") && play.Shows("Play: [click]"));
            Assert.True(Profile.GetBool(Profile.Keys.FirstShowHistory));

            play.Do("click Book3");
            Assert.True(Engine.Find("Book3").transform.localScale.x > 1f, "the book is raised");
            play.Do("wait 1");
            // Book3 is not open on a new profile, so it shows as locked with no Play button.
            Assert.True(play.Shows("LevelState: \"Level locked\""));
            Assert.True(play.Shows("LevelPicture: image level_locked"));
            Assert.False(play.Shows("Play"));
            play.Do("click Book1", "wait 1");
            Assert.True(play.Shows("LevelName: \"Level 1\""));
            Assert.True(play.Shows("LevelState: \"Level not completed\""));
            Assert.False(play.Shows("LevelScores"));
            play.Do("click Play");
            // The button line loses its click mark, so after Play is clicked all buttons are
            // blocked until the scene changes two seconds later.
            Assert.True(play.Shows("Play: \"Play\""), "every button is blocked");
            play.Do("wait 2");
            Assert.Equal("Level1", Play.Scene);

            // Skips the tutorial, starts and wins Level1, then returns to the shelf; the story is
            // not shown again.
            play.Do("click Skip", "click", "win", "wait 3", "scene SelectLevel");
            Assert.False(play.Shows("History"));
            Assert.True(play.Shows("Book1: [click], material book_finished_fast"));
            Assert.True(play.Shows("Book2: [click], material book_open"));
            // Level1 was won fast, so Book1 is finished fast and Book2 is now open and marked.
            Assert.True(play.Shows("Book2Mark"));
            play.Do("click Book1", "wait 1");
            Assert.True(play.Shows("LevelScores: \"Level total " + Scores.GetScoresOnLevel(1) + "\""));
            Assert.True(play.Shows("GameScores: \"Game total " + Scores.GetGlobalScores() + "\""));
            play.Do("click Back", "wait 1");
            // After this win, Back leads to the Bonus scene.
            Assert.Equal("Bonus", Play.Scene);
        }

        [Fact]
        public void BookAndMarkerShowClosedOpenFinishedAndFast()
        {
            var play = new Play(flat: true);
            Profile.SetBool(Profile.Keys.FirstShowHistorySelectLevel, true, true);
            // Levels 0 to 2 are open; 0 and 1 have ended; 0 and 2 have ended fast.
            for (int i = 0; i < 3; i++) Profile.SetLineBool(Profile.Keys.LevelOpen, i, true, 40, true);
            Profile.SetLineBool(Profile.Keys.LevelEnd, 0, true, 40, true);
            Profile.SetLineBool(Profile.Keys.LevelEnd, 1, true, 40, true);
            Profile.SetLineBool(Profile.Keys.LevelFastEnd, 0, true, 40, true);
            Profile.SetLineBool(Profile.Keys.LevelFastEnd, 2, true, 40, true);
            // Index 0 is open, ended and fast, so finished_fast; 1 is finished; 2 is fast but
            // never ended, so it is only open; 3 was never opened, so closed.
            string[] states = { "finished_fast", "finished", "open", "closed" };
            play.Do("scene SelectLevel");
            for (int i = 0; i < 4; i++)
            {
                Assert.True(play.Shows("Level" + (i + 1) + ": [click], image level_" + states[i]));
                Assert.True(play.Shows("Mark" + (i + 1) + ": image mark_" + states[i]));
            }
            // A second run on the same profile uses the shelf instead of the flat map and shows
            // the same four states on the books.
            var shelf = new Play(keepProfile: true);
            shelf.Do("scene SelectLevel");
            for (int i = 0; i < 4; i++) Assert.True(shelf.Shows("Book" + (i + 1) + ": [click], material book_" + states[i]));
        }

        [Fact]
        public void FlatMapScrollsToItsEndAndOpensALevel()
        {
            var play = new Play(flat: true);
            for (int i = 0; i < 2; i++)
            {
                // Wins Level1 and Level2 in turn, each after skipping its tutorial and clicking to
                // start.
                play.Do("scene Level" + (i + 1), "click Skip", "click", "win", "wait 3");
            }
            play.Do("scene SelectLevel", "click", "click", "click");
            // The marker stands on Level3, the first level not yet won.
            Assert.Equal(Engine.Find("Level3").transform.position, Engine.Find("Marker").transform.position);
            float start = Engine.Find("Main Camera").transform.position.x;
            Assert.InRange(start, 0f, 3.75f);
            Assert.True(play.Shows("ArrowRight"));
            play.Do("hover ArrowRight", "wait 2");
            // Hovering the right arrow scrolls the camera more than one unit right, and the arrow
            // hides at the end of the map.
            Assert.True(Engine.Find("Main Camera").transform.position.x > start + 1f);
            Assert.False(play.Shows("ArrowRight"));
            play.Do("leave ArrowRight", "click ArrowLeft", "wait 2");
            // One click on the left arrow brings the camera back to between 3 and 3.56.
            Assert.InRange(Engine.Find("Main Camera").transform.position.x, 3f, 3.56f);

            play.Do("click Level2", "wait 1");
            Assert.True(play.Shows("LevelName: \"Level 2\""));
            Assert.True(play.Shows("LevelScores: \"Level total " + Scores.GetScoresOnLevel(2) + "\""));
            Assert.True(play.Shows("ScoreTitle"));
            play.Do("click Level4", "wait 1");
            // Level4 is locked, so it offers neither Play nor scores.
            Assert.False(play.Shows("Play") || play.Shows("ScoreTitle"));
            play.Do("click Level2", "wait 1", "click Play", "wait 1");
            Assert.Equal("Level2", Play.Scene);
        }
    }
}
