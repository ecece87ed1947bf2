/*
 * Builds the SelectLevel scene in one of two forms, chosen by BuildScene: a shelf of 40 collider
 * books run by SceneSelectLevel, or a flat map of 40 UI buttons run by SLScene on the camera. Both
 * forms share Panel for the title, Back, Play and level info parts, LevelPictures for the 41
 * pictures, and BuildHistory. Only the shelf gets clouds and the camera effect. Panel's tuple
 * order must match the deconstruction in both builders.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>Scene SelectLevel: the book shelf (SceneSelectLevel) or the flat map (SLScene).</summary>
    public partial class Game
    {
        void BuildSelectLevel()
        {
            GameObject camera = Camera();
            camera.AddComponent<SceneSelectLevelCamFx>();
            BuildHistory();
            BuildClouds();

            GameObject shelf = Obj("Shelf");
            SceneSelectLevel scene = shelf.AddComponent<SceneSelectLevel>();
            scene.buttonsBooks = new MGUIButton[40];
            // Books fill four rows of ten: book index 23 sits in column 3 of row 2, at x = -4 +
            // 2.7 = -1.3 and y = 2 - 2.4 = -0.4.
            for (int i = 0; i < 40; i++)
            {
                SLBookButton book = ColliderButton<SLBookButton>("Book" + (i + 1), shelf, null);
                // ButtonID is zero-based, so Book1 has ID 0.
                book.ButtonID = i;
                book.transform.localPosition = new Vector3(-4f + (i % 10) * 0.9f, 2f - (i / 10) * 1.2f, 0f);
                book.bookTransform = book.transform;
                book.matCloseLevel = new Material("book_closed");
                book.matNotEndLevel = new Material("book_open");
                book.matEndLevel = new Material("book_finished");
                book.matMaxEndLevel = new Material("book_finished_fast");
                book.metka = Mesh(Obj("Book" + (i + 1) + "Mark", book.gameObject), "book_mark");
                // The mark renderer starts off, so no book shows a mark until the scene turns one
                // on.
                book.metka.enabled = false;
                scene.buttonsBooks[i] = book;
            }
            scene.trLevelMetka = Obj("Marker", shelf).transform;
            // Panel's fourteen results go straight into the scene's fields in tuple order. back
            // and play are kept only to fill the buttons array.
            Button back, play;
            (scene.selectLevel, back, play, scene.txtButBack, scene.txtButPlay, scene.trLevelInfo, scene.levelScreen, scene.levelStar,
                scene.levelTextExpert, scene.levelTextEnd, scene.levelNomber, scene.levelScoreTitle, scene.levelScores, scene.levelScoresAll) = Panel(scene.ClickBack, scene.ClickPlay);
            scene.buttons = new[] { back, play };
            scene.levelTextures = LevelPictures();
        }

        void BuildSelectLevelFlat()
        {
            GameObject camera = Camera();
            SLScene scene = camera.AddComponent<SLScene>();
            BuildHistory();

            GameObject map = Obj("Map");
            scene.buttons = new Image[40];
            for (int i = 0; i < 40; i++)
            {
                // A for loop shares one variable across all its lambdas, so each button copies it;
                // without the copy, every click would pass 40.
                int id = i;
                Button button = UIButton("Level" + (i + 1), map, () => scene.ClickLevel(id));
                // Buttons form two rows of twenty: level index 25 sits on the lower row at x =
                // -0.5 + 5 * 0.3 = 1.0, y = -0.5.
                button.transform.localPosition = new Vector3(-0.5f + (i % 20) * 0.3f, i < 20 ? 0.5f : -0.5f, 0f);
                scene.buttons[i] = button.gameObject.AddComponent<Image>();
                // Each mark is a picture under its level button and starts with no sprite.
                SLMetkaLevel mark = Picture("Mark" + (i + 1), button.gameObject, null).gameObject.AddComponent<SLMetkaLevel>();
                mark.ButtonID = i;
                mark.matCloseLevel = Art<Sprite>("mark_closed");
                mark.matNotEndLevel = Art<Sprite>("mark_open");
                mark.matEndLevel = Art<Sprite>("mark_finished");
                mark.matMaxEndLevel = Art<Sprite>("mark_finished_fast");
            }
            scene.sCloseLevel = Art<Sprite>("level_closed");
            scene.sNotEndLevel = Art<Sprite>("level_open");
            scene.sEndLevel = Art<Sprite>("level_finished");
            scene.sMaxEndLevel = Art<Sprite>("level_finished_fast");
            scene.trLevelMetka = Picture("Marker", map, "marker").transform;

            scene.butMoveL = UIButton("ArrowLeft", null, () => scene.MoveCameraClickButton(false)).gameObject;
            scene.butMoveR = UIButton("ArrowRight", null, () => scene.MoveCameraClickButton(true)).gameObject;
            // Hover and leave on each arrow call the cursor-on and cursor-out methods for the same
            // direction as its click.
            Hover(scene.butMoveL, () => scene.MoveCameraCursorOnButton(false), () => scene.MoveCameraCursorOutButton(false));
            Hover(scene.butMoveR, () => scene.MoveCameraCursorOnButton(true), () => scene.MoveCameraCursorOutButton(true));

            Button back, play;
            (scene.selectLevel, back, play, scene.txtButBack, scene.txtButPlay, scene.trLevelInfo, scene.levelScreen, scene.levelStar,
                scene.levelTextExpert, scene.levelTextEnd, scene.levelNomber, scene.levelScoreTitle, scene.levelScores, scene.levelScoresAll) = Panel(scene.ClickBack, scene.ClickPlay);
            scene.buttonsMenu = new[] { back, play };
            scene.levelTextures = LevelPictures();
            // Only the flat map gets a Close button, placed under the level info panel.
            UIButton("Close", scene.trLevelInfo, scene.ClickClose);
        }

        /// <summary>The title, Back and Play with their texts, and the level's info panel with its parts.</summary>
        static (Text, Button, Button, Text, Text, GameObject, Image, Image, Text, Text, Text, Text, Text, Text) Panel(System.Action back, System.Action play)
        {
            // Back and Play have no parent, and their label Texts sit on the button objects
            // themselves.
            Button backButton = UIButton("Back", null, back);
            Button playButton = UIButton("Play", null, play);
            GameObject info = Obj("LevelInfo");
            // Every info part lives under LevelInfo, and the level picture starts with no sprite.
            return (Label("Title", null), backButton, playButton, backButton.gameObject.AddComponent<Text>(), playButton.gameObject.AddComponent<Text>(), info,
                Picture("LevelPicture", info, null), Picture("LevelStar", info, "star"), Label("Expert", info), Label("LevelState", info),
                Label("LevelName", info), Label("ScoreTitle", info), Label("LevelScores", info), Label("GameScores", info));
        }

        /// <summary>The 40 level pictures and, last, the locked one.</summary>
        static Sprite[] LevelPictures()
        {
            // Level k uses picture index k - 1, and index 40 holds the locked picture.
            var pictures = new Sprite[41];
            for (int i = 0; i < 40; i++) pictures[i] = Art<Sprite>("level" + (i + 1));
            pictures[40] = Art<Sprite>("level_locked");
            return pictures;
        }

        static void BuildHistory()
        {
            Text text = Label("History", null);
            HistoryDialogController history = text.gameObject.AddComponent<HistoryDialogController>();
            history.text = text;
            // The history controller writes into the same Text its object carries, using three
            // text tags.
            history.textTags = new[] { "HISTORY-1", "HISTORY-2", "HISTORY-3" };
        }

        static void BuildClouds()
        {
            GameObject sky = Obj("Sky");
            sky.transform.position = new Vector3(0f, 3f, 2f);
            SLCloudsGenerator generator = sky.AddComponent<SLCloudsGenerator>();
            generator.listClouds = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                generator.listClouds[i] = Prefab("Cloud" + (i + 1));
                Mesh(generator.listClouds[i], "cloud" + (i + 1));
                generator.listClouds[i].AddComponent<SLCloud>();
            }
            // Of the two cloud prefabs, only the second is raised 0.5 in local y.
            generator.listClouds[1].transform.localPosition = new Vector3(0f, 0.5f, 0f);
        }
    }
}
