/*
 * Routes each loaded scene name to its builder, and builds the start, language, menu and demo
 * screens. BuildScene is the target of the static sceneLoaded hook and clears hovers first, so
 * registrations from the previous scene never reach the new one. Every builder creates its own
 * camera.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>The scenes, as the game's scene files would hold them: the start and the menus.</summary>
    public partial class Game
    {
        void BuildScene(string name)
        {
            hovers.Clear();
            // Names are tested in order, so the flat SelectLevel builder wins when flatSelectLevel
            // is set, and named scenes are matched before the Level prefix. The Level test reads
            // what follows the first five letters: "Level12" builds level 12, while "Level0",
            // "Level41" or "LevelX" fall through and load empty.
            if (name == FirstScene) BuildStart();
            else if (name == global::Scenes.NameSceneSelectLanguage) BuildSelectLanguage();
            else if (name == global::Scenes.NameMenu) BuildMenu();
            else if (name == global::Scenes.NameDemoSpecialScreen) BuildDemoSpecialScreen();
            else if (name == global::Scenes.NameSelectLevel && flatSelectLevel) BuildSelectLevelFlat();
            else if (name == global::Scenes.NameSelectLevel) BuildSelectLevel();
            else if (name == global::Scenes.NameBonus) BuildBonus();
            else if (name.StartsWith("Level") && int.TryParse(name.Substring(5), out int n) && n >= 1 && n <= 40) BuildLevel(n);
            // Any other scene (History, Final) holds no script of the game and loads empty.
        }

        void BuildStart()
        {
            Camera();
            Obj("Game").AddComponent<GameInitializing>();
        }

        void BuildSelectLanguage()
        {
            Camera();
            Text prompt = Label("Prompt", null);
            SceneSelectLanguage screen = prompt.gameObject.AddComponent<SceneSelectLanguage>();
            screen.text = prompt;
            // The flag buttons pass 0 for the flag_en button and 1 for the flag_ru button to
            // ClickOnFalg.
            UIButton("FlagEn", null, () => screen.ClickOnFalg(0)).gameObject.AddComponent<Image>().sprite = Art<Sprite>("flag_en");
            UIButton("FlagRu", null, () => screen.ClickOnFalg(1)).gameObject.AddComponent<Image>().sprite = Art<Sprite>("flag_ru");
        }

        void BuildMenu()
        {
            Camera();
            GameObject panel = Obj("AddMove");
            GameObject screen = Obj("Screen", panel);
            Mesh(screen, "movie_screen");
            AddMove add = panel.AddComponent<AddMove>();
            add.renderScreen = screen.GetComponent<Renderer>();
            // There are three movie clips, clip1 to clip3, with durations 5, 6 and 7. Each is
            // paired with the link at the same index.
            add.movTexture = new MovieTexture[3];
            add.links = new string[3];
            for (int i = 0; i < 3; i++)
            {
                add.movTexture[i] = new MovieTexture { name = "clip" + (i + 1), duration = 5f + i };
                add.links[i] = "https://example.com/games/clip" + (i + 1);
            }
            add.showFXScaleTo = 1f;
            // AddMove receives the buttons in this order: close, back, next, download, store.
            add.buttons = new MGUIButton[]
            {
                ColliderButton<MGUIButton>("X", panel, "button_close"),
                ColliderButton<MGUIButton>("Back", panel, "button_back"),
                ColliderButton<MGUIButton>("Next", panel, "button_next"),
                ColliderButton<MGUIButton>("Download", panel, "button_download"),
                ColliderButton<MGUIButton>("DownloadStore", panel, "button_store"),
            };
        }

        void BuildDemoSpecialScreen()
        {
            Camera();
            GameObject go = Obj("DemoScreen");
            SceneDemoSpecialScreen screen = go.AddComponent<SceneDemoSpecialScreen>();
            Button back = UIButton("Back", go, () => screen.Back());
            // The Back button's label is a Text on the button's own object.
            screen.buttonBack = back.gameObject.AddComponent<Text>();
            GameObject block = Obj("StoreBlock");
            MacAppStoreBlock store = block.AddComponent<MacAppStoreBlock>();
            // The store block is a separate root object with two collider buttons.
            store.buttonOurGames = ColliderButton<MGUIButton>("OurGames", block, "button_our_games");
            store.buttonBuy = ColliderButton<MGUIButton>("Buy", block, "button_buy");
        }
    }
}
