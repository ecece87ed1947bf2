using System.Linq;
using Example;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>A run of the example as a player plays it, on a new profile unless kept.</summary>
    class Play
    {
        readonly Game game;
        public string Screen;

        public Play(string scene = Game.FirstScene, bool flat = false, bool keepProfile = false)
        {
            if (!keepProfile) PlayerPrefs.DeleteAll();
            global::Scenes.bonusNextLevel = 0;
            Random.InitState(1);
            game = new Game(flat);
            Screen = game.Start(scene);
        }

        /// <summary>Plays the commands and gives the screen after the last one.</summary>
        public string Do(params string[] commands)
        {
            foreach (string c in commands) Screen = game.Command(c);
            Assert.Empty(Engine.Errors);
            return Screen;
        }

        public static T Get<T>(string name) where T : Component
        {
            return Engine.Find(name).GetComponent<T>();
        }

        public static string Scene { get { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; } }

        public bool Shows(string line) { return Screen.Split('\n').Any(l => l.Trim().StartsWith(line)); }
    }
}
