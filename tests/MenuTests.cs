/*
 * Checks two menu screens through the Play harness. A promo panel appears only once the story has
 * been shown; it then plays clips in turn, moves with Next and Back, wraps round, can open a
 * download link and closes with X. A demo screen either goes back to the menu or opens a store
 * page and asks the engine to quit.
 */
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void PromoPanelWaitsForTheStoryThenCyclesItsClips()
        {
            var play = new Play();
            play.Do("scene Menu", "wait 2");
            // On a new profile the story flag is unset, so no promo screen appears.
            Assert.False(play.Shows("Screen"));

            Profile.SetBool(Profile.Keys.FirstShowHistory, true, true);
            play.Do("scene Menu", "wait 2");
            Assert.True(play.Shows("Screen: material movie_screen (clip1 playing)"));
            Assert.Equal(1f, Engine.Find("AddMove").transform.localScale.x, 0.1f);
            play.Do("click Next", "wait 1");
            Assert.True(play.Shows("Screen: material movie_screen (clip2 playing)"));
            Assert.Contains("* open https://example.com/games/clip2", play.Do("click Download"));
            // Without any click, 6.5 s moves on from clip2 to clip3 by itself.
            play.Do("wait 6.5");
            Assert.True(play.Shows("Screen: material movie_screen (clip3 playing)"));
            play.Do("click Next", "wait 1");
            // Next past the last clip comes back to the first.
            Assert.True(play.Shows("Screen: material movie_screen (clip1 playing)"), "the clips wrap");
            play.Do("click Back", "wait 1");
            Assert.True(play.Shows("Screen: material movie_screen (clip3 playing)"));
            play.Do("click X");
            Assert.False(play.Shows("Screen") || play.Shows("Next"));
        }

        [Fact]
        public void DemoScreenGoesBackOrOpensTheStoreAndQuits()
        {
            var play = new Play();
            Assert.Contains("Back: [click], \"Back\"", play.Do("scene DemoSpecialScreen"));
            play.Do("click Back", "wait 2");
            Assert.Equal("Menu", Play.Scene);

            play.Do("scene DemoSpecialScreen");
            string screen = play.Do("click Buy");
            Assert.Contains("* open https://itunes.apple.com/", screen);
            Assert.Contains("* quit", screen);
            // Buy both requests a quit from the engine and sets the first-quit flag.
            Assert.True(Engine.QuitRequested && GameInitializing.firstQuit);
            // The Buy button is blocked afterwards.
            Assert.True(Play.Get<MGUIButton>("Buy").BlockButton);
        }
    }
}
