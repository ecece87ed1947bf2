/*
 * Drives the game as text. Start resets the engine, makes this instance the one the static
 * sceneLoaded hook builds scenes for, loads a scene and runs one frame. Command turns one input
 * line into engine input spread over COMMAND_FRAMES frames through Frames, then returns Screen.
 * Click, Enter and Leave reach objects two ways: through Button onClick and the hovers table that
 * the scene builders fill, and through mouse messages sent to objects with an enabled collider.
 * Screen lists what each active object shows and drains the engine log.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// The engine's part: builds each scene that loads, runs the frames (fixed steps of 1/30 s),
    /// turns commands into the player's input and prints the screen as text.
    /// </summary>
    public partial class Game
    {
        public const string FirstScene = "Start";

        /// <summary>A click, hover or key takes this many frames, as a player's hand does.</summary>
        const int COMMAND_FRAMES = 8;

        /// <summary>
        /// The hook reads this on every scene load, so Start must run before any scene loads.
        /// </summary>
        static Game current;

        static Game()
        {
            // A static constructor runs once for the type, so every scene load goes to BuildScene
            // of the game that called Start last. That includes loads from Start, from the scene
            // command and from the game's own code.
            SceneManager.sceneLoaded += (scene, mode) => current.BuildScene(scene.name);
        }

        readonly bool flatSelectLevel;

        /// <summary>What the pointer entering and leaving an object calls, as the scene's event triggers.</summary>
        readonly Dictionary<GameObject, (Action enter, Action leave)> hovers = new Dictionary<GameObject, (Action, Action)>();

        /// <param name="flatSelectLevel">Build scene SelectLevel as the flat map (SLScene) in place of the shelf.</param>
        public Game(bool flatSelectLevel = false)
        {
            this.flatSelectLevel = flatSelectLevel;
        }

        public string Start(string scene)
        {
            Engine.Reset();
            current = this;
            // Hovers from an earlier run would point at objects of the old scene, so they are
            // dropped before the load.
            hovers.Clear();
            SceneManager.LoadScene(scene);
            // One frame lets the newly built scene run before the first screen is printed.
            Engine.Frame();
            return Screen();
        }

        public string Command(string line)
        {
            // Splitting into at most two words keeps spaces inside the argument, so "click Main
            // Camera" looks for the object named "Main Camera".
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return "";
            string arg = words.Length > 1 ? words[1].Trim() : null;
            // Find returns the first object in Engine.Objects with exactly that name, so when
            // several objects share a name only the first can be targeted.
            GameObject target = arg == null ? null : Find(arg);
            switch (words[0])
            {
                case "click":
                    // A bare "click" presses on empty space. When the named target is missing, the
                    // command stops before any frame passes.
                    if (arg != null && target == null) return "no " + arg + " on the screen\n" + Screen();
                    Frames(() => Click(target));
                    // Click enters the target before pressing, so leaving afterwards ends the
                    // hover it started.
                    if (target != null) Leave(target);
                    break;
                case "hover":
                case "leave":
                    if (target == null) return "no " + arg + " on the screen\n" + Screen();
                    if (words[0] == "hover") Frames(() => Enter(target));
                    else Frames(() => Leave(target));
                    break;
                case "key":
                    // Key names are parsed without regard to case, so "key escape" and "key
                    // Escape" both give KeyCode.Escape.
                    if (!Enum.TryParse(arg, true, out KeyCode key)) return "no key " + arg + "\n";
                    Frames(() => Input.PressKey(key));
                    break;
                case "wait":
                    if (!float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) return "wait takes seconds\n";
                    // The frame count is seconds divided by the frame step, rounded. With a step
                    // of 1/30 s, "wait 2" runs 60 frames and "wait 0.01" runs none.
                    for (int i = Mathf.RoundToInt(seconds / Time.deltaTime); i > 0; i--) Engine.Frame();
                    break;
                case "scene":
                    // The load reaches BuildScene through the hook, and Frames(null) then lets the
                    // new scene run its frames with no input.
                    SceneManager.LoadScene(arg);
                    Frames(null);
                    break;
                case "win":
                    // The end of a level as the level's own code makes it.
                    Frames(() =>
                    {
                        GUILevelTimer.StopTimer();
                        GUICongratulations.Activate();
                    });
                    break;
                case "quit":
                    Application.Quit();
                    break;
                default:
                    return "commands: click [NAME], hover NAME, leave NAME, key K, wait S, scene NAME, win, quit\n";
            }
            return Screen();
        }

        static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(o => o.name == name);
        }

        void Frames(Action input)
        {
            // The input runs inside the first frame's callback, and the rest of the COMMAND_FRAMES
            // frames follow with no input, so every command spans 8 frames.
            Engine.Frame(() =>
            {
                try
                {
                    input?.Invoke();
                }
                catch (Exception e)
                {
                    // An exception from the input is kept and logged instead of ending the run,
                    // and the next Screen prints it as "* error: ...".
                    Engine.Errors.Add(e);
                    Engine.Log.Add("error: " + e.Message);
                }
            });
            for (int i = 1; i < COMMAND_FRAMES; i++) Engine.Frame();
        }

        // A press on the object, or on empty space: the Button's onClick when it is active and
        // interactable, else the engine's mouse messages to its collider.
        void Click(GameObject go)
        {
            // The press is recorded even when nothing is hit, so code that polls the mouse still
            // sees a click on empty space.
            Input.PressMouse();
            if (go == null) return;
            Enter(go);
            Button button = go.GetComponent<Button>();
            // A disabled or non-interactable Button falls through to the collider path.
            if (button != null && button.enabled && button.interactable)
            {
                button.onClick.Invoke();
                return;
            }
            if (ColliderOn(go))
            {
                // The three messages are sent in the order of a press followed by a release on the
                // same object.
                go.SendMessage("OnMouseDown");
                go.SendMessage("OnMouseUp");
                go.SendMessage("OnMouseUpAsButton");
            }
        }

        void Enter(GameObject go)
        {
            // Inactive objects take no hover and send no message.
            if (!go.activeInHierarchy) return;
            if (hovers.TryGetValue(go, out var hover)) hover.enter();
            if (ColliderOn(go)) go.SendMessage("OnMouseEnter");
        }

        void Leave(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            if (hovers.TryGetValue(go, out var hover)) hover.leave();
            if (ColliderOn(go)) go.SendMessage("OnMouseExit");
        }

        static bool ColliderOn(GameObject go)
        {
            Collider c = go.GetComponent<Collider>();
            // A collider counts only when it is enabled and its object is active in the hierarchy.
            return go.activeInHierarchy && c != null && c.enabled;
        }

        /// <summary>
        /// The active scene; each active object's visible text, image, enabled renderer, animation and
        /// whether it takes a click; then what was played, opened and quit since the last command.
        /// </summary>
        public string Screen()
        {
            // lines keeps the distinct descriptions in the order they are first seen, and counts
            // tallies how many objects gave each one.
            var lines = new List<string>();
            var counts = new Dictionary<string, int>();
            foreach (GameObject go in Engine.Objects)
            {
                string d = Describe(go);
                if (d == null) continue;
                if (!counts.ContainsKey(d)) lines.Add(d);
                counts[d] = counts.GetValueOrDefault(d) + 1;
            }
            var sb = new StringBuilder();
            sb.AppendLine("== scene " + SceneManager.GetActiveScene().name);
            // Identical descriptions print once with a count: three objects that each give "Star:
            // material star" print as one line ending in "  x3".
            foreach (string l in lines) sb.AppendLine("  " + l + (counts[l] > 1 ? "  x" + counts[l] : ""));
            foreach (string e in Engine.Log) sb.AppendLine("* " + e);
            // Clearing the log makes each screen show only what happened since the previous one.
            Engine.Log.Clear();
            return sb.ToString();
        }

        static string Describe(GameObject go)
        {
            var parts = new List<string>();
            foreach (Component c in go.GetComponents<Component>())
            {
                switch (c)
                {
                    // Disabled or empty texts add nothing, so an object whose parts are all like
                    // that gets no line.
                    case Text t when t.enabled && t.text != "":
                        parts.Add("\"" + t.text + "\"");
                        break;
                    case TextMesh tm when tm.text != "":
                        parts.Add("\"" + tm.text + "\"");
                        break;
                    case Image i when i.enabled:
                        parts.Add("image " + (i.sprite == null ? "none" : i.sprite.name)
                            + (i.fillAmount < 1f ? string.Format(CultureInfo.InvariantCulture, " fill {0:0.00}", i.fillAmount) : "")
                            + (i.color.ToString() == "red" ? " red" : ""));
                        break;
                    case Renderer r when r.enabled:
                        parts.Add("material " + (r.material == null ? "none" : r.material.name) + Texture(r.material));
                        break;
                    case Animator a when a.state != "":
                        parts.Add("plays " + a.state);
                        break;
                    case Animation a when a.playing != "":
                        parts.Add("plays " + a.playing);
                        break;
                    case Camera cam:
                        parts.Add("camera at " + cam.transform.position);
                        break;
                    // An interactable Button falls through to the collider case, so both add
                    // "[click]".
                    case Button b when b.interactable:
                    case Collider col when col.enabled:
                        parts.Add("[click]");
                        break;
                }
            }
            // An object with no visible part returns null, and Screen skips it.
            return parts.Count == 0 ? null : go.name + ": " + string.Join(", ", parts);
        }

        static string Texture(Material m)
        {
            if (m == null || m.mainTexture == null) return "";
            // A movie texture that is playing gets " playing" after its name, as in "(clip1
            // playing)".
            bool playing = m.mainTexture is MovieTexture movie && movie.isPlaying;
            return " (" + m.mainTexture.name + (playing ? " playing" : "") + ")";
        }
    }
}
