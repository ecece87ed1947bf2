/*
 * Holds scene names, demo limits and the flow after a level ends. SaveDataLevel records progress
 * for the current level, and NextLevelScene picks where to go next. Both read the level number
 * from the active scene name through GetNomberLevel, so they work only while a LevelN scene is
 * active.
 */
using UnityEngine.SceneManagement;
public class Scenes
{
    /// <summary>
    /// In demo mode, levels above this number are replaced by the demo screen.
    /// </summary>
    public static int DEMO_COUNT_LEVEL = 7;

    public static bool DEMO_MODE;

	/// <summary>
	/// Level number the bonus scene continues with; written by NextLevelScene.
	/// </summary>
	public static int bonusNextLevel = 0;
	
    public static string NameMenu = "Menu";
	public static string NameHistory = "History";

	public static string NameFinal = "Final";

    public static string NameSelectLevel = "SelectLevel";
    public static string NameDemoSpecialScreen = "DemoSpecialScreen";
    public static string NameBonus = "Bonus";
    public static string NameSceneSelectLanguage = "SceneSelectLanguage";

    public static void NextLevelScene()
    {
        int nomberLevel = GetNomberLevel();

        // Checked first, so in demo mode finishing level 7 or later (with the default count) leads
        // to the demo screen even before the final check.
        if ((DEMO_MODE && nomberLevel >= DEMO_COUNT_LEVEL))
        {
            ScreenFade.SwitchScene(NameDemoSpecialScreen, true);
            return;
        }

		// Level 40 is the last level and leads to the final scene.
		if (nomberLevel == 40)
        {
            ScreenFade.SwitchScene(NameFinal, true);
            return;
        }
        

        bool[] levelEnd = Profile.GetLineBool(Profile.Keys.LevelEnd, true);

        bool[] levelFastEnd = Profile.GetLineBool(Profile.Keys.LevelFastEnd, true);

        // The earned credit counts completed levels among the first ten (indices 0 to 9) plus
        // every fast-ended level, and the eight bonus build values are then subtracted. Example:
        // 10 completed, 3 fast ended and a bonus total of 12 give 1, so the bonus scene opens
        // first.
        int levelFE_Count = 0;
        int bonusNow_Count = 0;
        for (int i = 0; i <= 9; ++i)
        {
            if (levelEnd[i])
            {
                levelFE_Count++;
            }
        }
        for (int i = 0; i < levelFastEnd.Length; i++)
        {
            if (levelFastEnd[i])
            {
                levelFE_Count++;
            }
        }
        bonusNow_Count = Profile.GetInt(Profile.Keys.BonusBuild1, true) +
            Profile.GetInt(Profile.Keys.BonusBuild2, true) +
            Profile.GetInt(Profile.Keys.BonusBuild3, true) +
            Profile.GetInt(Profile.Keys.BonusBuild4, true) +
            Profile.GetInt(Profile.Keys.BonusBuild5, true) +
            Profile.GetInt(Profile.Keys.BonusBuild6, true) +
            Profile.GetInt(Profile.Keys.BonusBuild7, true) +
            Profile.GetInt(Profile.Keys.BonusBuild8, true);

        if ((levelFE_Count - bonusNow_Count) > 0)
        {
			bonusNextLevel = nomberLevel + 1;
            ScreenFade.SwitchScene(NameBonus, false);
            return;
        }

        ScreenFade.SwitchScene("Level" + (nomberLevel + 1), true);
    }

    public static void SaveDataLevel()
    {
        // Level n uses index n - 1, and index n opens the next level; opening is skipped for level
        // 40.
        int nomberLevel = GetNomberLevel();
        
        Profile.SetLineBool(Profile.Keys.LevelEnd, nomberLevel - 1, true, 40, true);

        if (nomberLevel != 40 && !Profile.GetLineBool(Profile.Keys.LevelOpen, true)[nomberLevel])
        {
            Profile.SetLineBool(Profile.Keys.LevelOpen, nomberLevel, true, 40, true);
        }

        // In no-time mode, every level except 1 counts as fast ended. Level 1, and all levels in
        // timed play, need the timer outside the red zone.
        if (Profile.GetBool(Profile.Keys.GameModeNoTime, true) && nomberLevel != 1)
        {
            if (!Profile.GetLineBool(Profile.Keys.LevelFastEnd, true)[nomberLevel - 1])
            {
                Profile.SetLineBool(Profile.Keys.LevelFastEnd, nomberLevel - 1, true, 40, true);
            }
        }
        else
        {
            if (!Profile.GetLineBool(Profile.Keys.LevelFastEnd, true)[nomberLevel - 1])
            {
                if (!GUILevelTimer.GetRedZone())
                {
                    Profile.SetLineBool(Profile.Keys.LevelFastEnd, nomberLevel - 1, true, 40, true);
                }
            }
        }

        // Scores are written only when this run set a level record.
        if (Scores.IsLevelRecord())
        {
            Profile.SetLineInt(Profile.Keys.LevelScores, nomberLevel - 1, Scores.GetScoresOnThisLevel(), 40, true);
            Profile.SetInt(Profile.Keys.PlayerScores, Scores.GetGlobalScores(), true);
        }
    }

    public static bool IsFastEndAllLevel()
    {
        bool[] levelFastEnd = Profile.GetLineBool(Profile.Keys.LevelFastEnd, true);
        int count = 0;
        foreach (var item in levelFastEnd)
        {
            if (item) count++;
        }

        // True once at least 40 fast-end flags are set.
        if (count >= 40) return true;

        return false;
    }

    /// <summary>
    /// Skips the first five characters, so Level12 gives 12. int.Parse throws a FormatException
    /// when the rest is empty or not a number, as for Menu.
    /// </summary>
    public static int GetNomberLevel()
    {
        string lvl = SceneManager.GetActiveScene().name;
        string nomber = string.Empty;
        for (int i = 5; i < lvl.Length; i++)
        {
            nomber += lvl[i];
        }
		
        return int.Parse(nomber);
    }
}
