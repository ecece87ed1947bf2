/*
 * Builds the Bonus scene from code: a camera, a walker controller with one walker prefab, a town
 * of ten houses, the upgrade panels, eight map buildings and a set of tip steps. Each map building
 * gets its own extra house under the town, and its buy component is given that one house as its
 * city build. Hover callbacks go into the shared hovers table, which BuildScene clears before
 * calling BuildBonus. BuildBonusTips runs last, after every building and panel exists.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>Scene Bonus: the town, its eight buildings to upgrade, the walkers and the tips.</summary>
    public partial class Game
    {
        /// <summary>The stages of the eight map buildings, 50 in all.</summary>
        static readonly int[] MAP_STAGES = { 6, 6, 6, 6, 6, 6, 7, 7 };

        void BuildBonus()
        {
            Camera();
            Obj("Walkers").AddComponent<BonusPioplesController>().prefPiopels = new[] { WalkerPrefab() };

            GameObject town = Obj("Town");
            BonusCityBuilding city = town.AddComponent<BonusCityBuilding>();
            // Ten houses stand in a row at z = 3, from x = -5 for Home1 to x = 4 for Home10, and
            // each has four upgrade materials.
            city.listHouses = new BonusBuild[10];
            for (int i = 0; i < city.listHouses.Length; i++)
            {
                city.listHouses[i] = House("Home" + (i + 1), town, 4, new Vector3(-5f + i, 0f, 3f));
            }

            GameObject panels = Obj("BonusPanels");
            BonusPanels bonus = panels.AddComponent<BonusPanels>();
            GameObject panUp = Obj("PanelUp", panels);
            bonus.panUp = panUp;
            bonus.txtUp = Label("Available", panUp);
            bonus.num = Label("AvailableCount", panUp);
            GameObject panDown = Obj("PanelDown", panels);
            bonus.panDown = panDown;
            bonus.txtDown = Label("Completeness", panDown);
            bonus.imgLine = Picture("CompletenessBar", panDown, "completeness_bar");
            Button exit = UIButton("Exit", panels, bonus.ClickExit);
            // The Exit and Play buttons each carry a Text on their own object, and the panel keeps
            // these as their labels.
            bonus.butToMenu = exit.gameObject.AddComponent<Text>();
            Button play = UIButton("Play", panels, bonus.ClickPlay);
            bonus.butPlay = play.gameObject.AddComponent<Text>();

            // There is one map building per MAP_STAGES entry. Building n gets MAP_STAGES[n-1]
            // stage materials, so building 7 gets 7. Its linked house has two materials and sits
            // at x = -4 + (n-1), z = -3.
            bonus.listBuilds = new BonusBuild[MAP_STAGES.Length];
            for (int i = 0; i < MAP_STAGES.Length; i++)
            {
                bonus.listBuilds[i] = MapBuilding(i + 1, MAP_STAGES[i], House("House" + (i + 1), town, 2, new Vector3(-4f + i, 0f, -3f)));
            }
            BuildBonusTips();
        }

        BonusBuildMap MapBuilding(int n, int stages, BonusBuild linkedHouse)
        {
            GameObject go = Obj("Building" + n);
            // Buildings stand in a row at z = 0: n = 1 sits at x = -3 and n = 8 at x = 4.
            go.transform.position = new Vector3(-4f + n, 0f, 0f);
            // The collider lets clicks and hovers reach the building through the engine's mouse
            // messages.
            go.AddComponent<Collider>();
            BonusBuildMap build = go.AddComponent<BonusBuildMap>();
            build.r1 = Mesh(go, "building" + n + "_0");
            build.r2 = Mesh(Obj("Building" + n + "Roof", go), "building" + n + "_roof_0");
            // The streetlight starts inactive, so Screen leaves it out until something turns it
            // on.
            build.streetlight = Obj("Building" + n + "Light", go, false);
            Mesh(build.streetlight, "streetlight");
            build.updates = new Material[stages];
            build.updates2 = new Material[stages];
            // Stage s pairs a body material and a roof material with the same index; for building
            // 3, stage 2, they are "building3_2" and "building3_roof_2".
            for (int s = 0; s < stages; s++)
            {
                build.updates[s] = new Material("building" + n + "_" + s);
                build.updates2[s] = new Material("building" + n + "_roof_" + s);
            }

            GameObject panel = Obj("Info" + n);
            BonusInfoPanel info = panel.AddComponent<BonusInfoPanel>();
            info.build = build;
            info.txtTitle = panel.AddComponent<Text>();
            info.titleLocTag = "BONUS-BUILD-" + n;
            info.pointPosPanel = Obj("Building" + n + "PanelPoint", go).transform;
            info.pointPosBut = Obj("Building" + n + "ButtonPoint", go).transform;

            BonusBuildBuy buy = go.AddComponent<BonusBuildBuy>();
            // The buy button has no parent, and the same Button is handed to the info panel.
            buy.button = UIButton("Buy" + n, null, buy.ClickBuy);
            buy.button.gameObject.AddComponent<Image>().sprite = Art<Sprite>("button_buy");
            info.button = buy.button;
            buy.panel = info;
            buy.cityBuilds = new[] { linkedHouse };
            buy.prefFx = Prefab("BuyFx");
            Mesh(buy.prefFx, "buy_fx");
            buy.fxPos = go.transform;
            buy.audioFx = Clips("buy");
            // The profile keys are taken as consecutive from BonusBuild1: building 1 uses
            // BonusBuild1 and building 4 uses BonusBuild1 + 3.
            buy.profKey = Profile.Keys.BonusBuild1 + (n - 1);
            // Hovering the building calls the info panel's PointON, and leaving it calls PointOFF.
            Hover(go, info.PointON, info.PointOFF);
            return build;
        }

        static BonusBuild House(string name, GameObject town, int materials, Vector3 position)
        {
            GameObject go = Obj(name, town);
            go.transform.position = position;
            BonusBuild house = go.AddComponent<BonusBuild>();
            house.updates = new Material[materials];
            // Each house gets materials named house_0 up to house_(materials-1) and starts
            // rendering house_0.
            for (int s = 0; s < materials; s++) house.updates[s] = new Material("house_" + s);
            Mesh(go, "house_0");
            return house;
        }

        static GameObject WalkerPrefab()
        {
            GameObject walker = Prefab("Walker");
            Mesh(walker, "walker");
            walker.AddComponent<Animation>();
            walker.AddComponent<BonusPiople>();
            return walker;
        }

        /// <summary>
        /// The first step waits for the bonus events; each tip group starts at the index that
        /// HelpElement.CiklWaitingEventBonus names and goes back to the first step.
        /// </summary>
        void BuildBonusTips()
        {
            BuildCharacters();
            HelpController controller = Obj("HelpController").AddComponent<HelpController>();
            controller.arrow = new HelpArrow[0];
            GameObject steps = Obj("HelpElements");
            HelpElement waiting = Step(steps, "StepWaiting", Faces.None, UICharactersPosition.Left, "");
            waiting.waitingEventBonus = true;
            HelpElement back = Step(steps, "StepBack", Faces.None, UICharactersPosition.Left, "");
            back.gotoElementId = 1;
            // The table has 28 slots, and every slot starts out holding the same back step.
            var elements = new HelpElement[28];
            for (int i = 0; i < elements.Length; i++) elements[i] = back;
            elements[0] = waiting;
            // Tips sit at slots 1, 12, 17, 21 and 26. The slots between them, such as 2 to 11,
            // keep the back step, whose gotoElementId is 1.
            int[] groups = { 1, 12, 17, 21, 26 };
            for (int g = 0; g < groups.Length; g++)
            {
                // Tip g uses text tag BONUS-HELP-(g+1), so the tip at slot 17 shows BONUS-HELP-3.
                HelpElement tip = Step(steps, "StepBonusTip" + (g + 1), Faces.Girl, UICharactersPosition.Left, "BONUS-HELP-" + (g + 1));
                tip.showButtonNext = true;
                tip.blockClickOnJob = true;
                tip.hideDialogOnEnd = tip.hideFaceOnEnd = true;
                elements[groups[g]] = tip;
            }
            steps.AddComponent<HelpElements>().elements = elements;
        }
    }
}
