/*
 * Builds a LevelN scene: a camera and a music controller with three clips, then the level object
 * that holds balance, jobs, the panel loader, rent, Bank and TestTest. After that come the bank,
 * work bar and timer displays. The congratulations panel is built as a prefab for the loader, not
 * as a scene object. Only level 1 adds the tutorial, whose cash step points its arrow at the
 * bank's first element. BuildCharacters and Step are shared with the Bonus scene's tips.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>The scenes LevelN: the clock, the bank, the panels, and the tutorial of level 1.</summary>
    public partial class Game
    {
        void BuildLevel(int n)
        {
            Camera();
            GameObject music = Obj("Music");
            music.AddComponent<AudioSource>();
            ControllerMusic controllerMusic = music.AddComponent<ControllerMusic>();
            controllerMusic.clipWin = Art<AudioClip>("music_win");
            controllerMusic.clipGameOver = Art<AudioClip>("music_game_over");
            controllerMusic.clipTimeOver = Art<AudioClip>("music_time_over");

            GameObject level = Obj("Level");
            BalanceLevel balance = level.AddComponent<BalanceLevel>();
            // Every level gets the same timer value of 20 with the timer turned on, whatever n is.
            balance.timer = 20f;
            balance.isTimer = true;
            level.AddComponent<JobController>();
            UIPanelLoader loader = level.AddComponent<UIPanelLoader>();
            // The loader's slots are indexed by UIPanels values. Only TimeOver and Congratulations
            // are filled; the other eleven slots stay null.
            loader.panels = new GameObject[13];
            loader.panels[(int)UIPanels.TimeOver] = Prefab("TimeOver");
            loader.panels[(int)UIPanels.TimeOver].AddComponent<Image>().sprite = Art<Sprite>("time_over");
            loader.panels[(int)UIPanels.Congratulations] = CongratulationsPrefab();
            // The rent panel is built inactive with no parent, and ControllerRent keeps it as
            // panelRent.
            level.AddComponent<ControllerRent>().panelRent = Picture("Rent", null, "rent_offer", false).gameObject;
            level.AddComponent<Bank>();
            level.AddComponent<TestTest>();

            Text number = Label("LevelNumber", null);
            number.gameObject.AddComponent<GUINumberLevel>().num = number;

            GameObject bank = Obj("Bank");
            GUIBank guiBank = bank.AddComponent<GUIBank>();
            // The goods order fixes the element indices: Cash is 0, which the tutorial's arrow
            // relies on, and Sand is 4.
            string[] goods = { "Cash", "Wood", "Stone", "Water", "Sand" };
            guiBank.listElements = new GUIElementBank[goods.Length];
            for (int i = 0; i < goods.Length; i++)
            {
                // Each bank element starts inactive, so Screen lists none of them until the game
                // turns them on.
                GameObject element = Obj("Bank" + goods[i], bank, false);
                element.AddComponent<Animator>();
                guiBank.listElements[i] = element.AddComponent<GUIElementBank>();
                guiBank.listElements[i].number = element.AddComponent<Text>();
            }

            GameObject work = Obj("WorkBar");
            GUITimerWork timerWork = work.AddComponent<GUITimerWork>();
            GameObject line = Obj("WorkBarLine", work);
            // The bar's mesh and its line's mesh are handed over together, and Show is set to
            // false right after.
            timerWork.renders = new Renderer[] { Mesh(work, "work_bar"), Mesh(line, "work_bar_line") };
            timerWork.line = line.transform;
            timerWork.Show = false;

            GameObject timerObject = Obj("LevelTimer");
            GUILevelTimer timer = timerObject.AddComponent<GUILevelTimer>();
            timer.panel = Obj("TimerPanel", timerObject);
            timer.lineGreen = Picture("TimerGreen", timer.panel, "timer_green");
            timer.lineRed = Picture("TimerRed", timer.panel, "timer_red");
            timer.textTime = Label("TimeText", timer.panel);
            // The click-to-start backdrop sits under the timer object, beside the timer panel, and
            // has its own empty label.
            timer.uiFonClickToStart = Picture("ClickToStart", timerObject, "click_to_start_fon").gameObject;
            Label("ClickToStartText", timer.uiFonClickToStart);

            // Index 0 is the Cash element, so the tutorial's arrow points at cash.
            if (n == 1) BuildTutorial(guiBank.listElements[0].transform);
        }

        static GameObject CongratulationsPrefab()
        {
            GameObject panel = Prefab("Congratulations");
            panel.AddComponent<Collider>();
            GUICongratulations c = panel.AddComponent<GUICongratulations>();
            c.button = ColliderButton<MGUIButton>("Continue", panel, "button_continue");
            // There are six rows, one per name in rows. Each has a label mesh named from the
            // lower-cased row name, such as "label_leveltotal" for LevelTotal, and a number line
            // that writes into its TextMesh.
            c.numbers = new MGUINumberCollectionLine[6];
            var labels = new Renderer[6];
            string[] rows = { "Level", "Goods", "Fast", "Time", "LevelTotal", "GameTotal" };
            for (int i = 0; i < rows.Length; i++)
            {
                GameObject row = Obj("Row" + rows[i], panel);
                labels[i] = Mesh(row, "label_" + rows[i].ToLowerInvariant());
                c.numbers[i] = row.AddComponent<MGUINumberCollectionLine>();
                c.numbers[i].text = row.AddComponent<TextMesh>();
            }
            c.text = new Renderer[] { Mesh(Obj("HeadlineGood", panel), "text_well_done"), Mesh(Obj("HeadlineExcellent", panel), "text_excellent") };
            // The rows at indices 2 and 3, Fast and Time, are the ones hidden on easy.
            c.rendersHideOnEasy = new Renderer[] { labels[2], labels[3] };
            // The list starts with the panel's own mesh and the Continue button's renderer, which
            // ColliderButton created through Mesh, followed by all six labels in row order.
            c.renders = new Renderer[] { Mesh(panel, "panel_congratulations"), c.button.GetComponent<Renderer>(), labels[0], labels[1], labels[2], labels[3], labels[4], labels[5] };
            c.renderIsRecord = Mesh(Obj("Record", panel), "record");
            c.clipShock = Art<AudioClip>("shock");
            c.fxConfit = Prefab("Confetti");
            Mesh(c.fxConfit, "confetti");
            GameObject star = Obj("Star", panel);
            star.transform.localScale = new Vector3(4.5f, 4.5f, 4.5f);
            c.starTransform = star.transform;
            c.starRender = Mesh(star, "star");
            c.prefFxFireworksOnScreen = Prefab("FireworksOnScreen");
            // The fireworks component sits on its prefab, which has its own firework prefab and
            // three boom clips.
            FxFireworksOnScreen fx = c.prefFxFireworksOnScreen.AddComponent<FxFireworksOnScreen>();
            fx.prefFireworks = Prefab("Firework");
            Mesh(fx.prefFireworks, "firework");
            fx.clipBoom = Clips("boom1", "boom2", "boom3");
            return panel;
        }

        /// <summary>The faces and dialogs on both sides, hidden until a step shows them.</summary>
        static GameObject BuildCharacters()
        {
            GameObject characters = Obj("Characters");
            UICharactersGame ui = characters.AddComponent<UICharactersGame>();
            // Index 0 is the right side and index 1 the left, for faces, dialogs, texts and next
            // buttons alike.
            string[] sides = { "Right", "Left" };
            ui.faces = new Image[2];
            ui.dialogs = new GameObject[2];
            ui.dialogTexts = new Text[2];
            ui.buttonsNext = new GameObject[2];
            for (int i = 0; i < 2; i++)
            {
                // Faces start with no sprite. Each dialog text sits under its dialog, while the
                // face, the dialog and the next button are siblings under Characters.
                ui.faces[i] = Picture("Face" + sides[i], characters, null, false);
                ui.dialogs[i] = Picture("Dialog" + sides[i], characters, "dialog", false).gameObject;
                ui.dialogTexts[i] = Label("Dialog" + sides[i] + "Text", ui.dialogs[i]);
                ui.buttonsNext[i] = Picture("Next" + sides[i], characters, "button_next", false).gameObject;
            }
            // There is one sprite per Faces name, in the enum's declared order, each named "face_"
            // plus the name, such as "face_Girl".
            ui.spritesFaces = System.Array.ConvertAll(System.Enum.GetNames(typeof(Faces)), f => Art<Sprite>("face_" + f));
            return characters;
        }

        void BuildTutorial(Transform bankCash)
        {
            BuildCharacters();

            GameObject arrow = Picture("Arrow", null, "arrow").gameObject;
            HelpArrow helpArrow = arrow.AddComponent<HelpArrow>();
            helpArrow.arrowTransform = arrow.transform;

            HelpController controller = Obj("HelpController").AddComponent<HelpController>();
            // The tutorial has a single arrow, and the controller holds it as its only entry.
            controller.arrow = new[] { helpArrow };
            controller.fxClip = Art<AudioClip>("help_fx");

            GameObject steps = Obj("HelpElements");
            // Steps follow the array order: the director's step with a Next button, the banker's
            // step that waits for goods, then the start step.
            HelpElement first = Step(steps, "Step1", Faces.Director, UICharactersPosition.Left, "HELP-1");
            first.showButtonNext = true;
            first.hideDialogOnEnd = first.hideFaceOnEnd = true;
            first.playFx = true;
            HelpElement cash = Step(steps, "Step2", Faces.Banker, UICharactersPosition.Left, "HELP-2");
            // This step waits for 3 Cash, with the arrow at the Cash element on the GUI, turned
            // 90.
            cash.goodsWaiting = Goods.Cash;
            cash.goodsCount = 3;
            cash.goodsIs = true;
            cash.arrowIn = new[] { bankCash };
            cash.arrowAngle = new[] { 90f };
            cash.arrowOnGUI = true;
            cash.hideDialogOnEnd = cash.hideFaceOnEnd = true;
            // The last step has no face and side Off; it hides every face and shows
            // click-to-start.
            HelpElement start = Step(steps, "Step3", Faces.None, UICharactersPosition.Off, "");
            start.allHideFace = true;
            start.showClickToStart = true;
            start.endInActivate = true;
            steps.AddComponent<HelpElements>().elements = new[] { first, cash, start };

            GameObject skip = Obj("Skip");
            HelpSkipBut skipBut = skip.AddComponent<HelpSkipBut>();
            skipBut.text = skip.AddComponent<Text>();
            skip.AddComponent<Button>().onClick.AddListener(skipBut.SkipHelp);
            // Hovering the skip button calls CursorOnBut(true), and leaving it calls
            // CursorOnBut(false).
            Hover(skip, () => skipBut.CursorOnBut(true), () => skipBut.CursorOnBut(false));
        }

        static HelpElement Step(GameObject steps, string name, Faces face, UICharactersPosition side, string textTag)
        {
            // Each step object goes under the steps parent, in the order the steps are created.
            HelpElement step = Obj(name, steps).AddComponent<HelpElement>();
            step.face = face;
            step.facePos = side;
            step.textTag = textTag;
            return step;
        }
    }
}
