/// <summary>
/// Scores of the level just finished and of the game, from the Bank, the level timer and the
/// stored level scores.
/// </summary>
public static class Scores {

    #region Const.

    /// <summary>
    /// Points for finishing a level.
    /// </summary>
    const int SCORES_LEVEL = 1000;

    /// <summary>
    /// Points for each unit of goods left in the Bank.
    /// </summary>
    const int SCORES_FREE_GOODS = 10;

    /// <summary>
    /// Bonus for a level ended before the timer's red zone.
    /// </summary>
    const int SCORES_FAST_GAME = 500;

    /// <summary>
    /// Points for the whole level time left; e.g. half the time left gives half of this.
    /// </summary>
    const int SCORES_FREE_TIME = 1000;

    #endregion

    public static int GetScores( ScoresType type ) {
        switch ( type ) {
            case ScoresType.Level:
                return SCORES_LEVEL;
            case ScoresType.FreeGoods:
                int goods = 0;
                foreach ( Goods g in System.Enum.GetValues( typeof( Goods ) ) ) {
                    if ( g != Goods.None ) goods += Bank.GetGoods( g );
                }
                return goods * SCORES_FREE_GOODS;
            case ScoresType.FastGame:
                return GUILevelTimer.GetRedZone() ? 0 : SCORES_FAST_GAME;
            case ScoresType.FreeTime:
                return UnityEngine.Mathf.RoundToInt( ( 1f - GUILevelTimer.GetFullTimeEnd() ) * SCORES_FREE_TIME );
            case ScoresType.NewCalcLevel:
                return GetScores( ScoresType.NewCalcLevelNoTime ) + GetScores( ScoresType.FastGame ) + GetScores( ScoresType.FreeTime );
            case ScoresType.NewCalcLevelNoTime:
                return GetScores( ScoresType.Level ) + GetScores( ScoresType.FreeGoods );
            case ScoresType.Global:
                return GetGlobalScores();
        }
        return 0;
    }

    /// <summary>
    /// The level's total for the mode played.
    /// </summary>
    public static int GetScoresOnThisLevel() {
        if ( Profile.GetBool( Profile.Keys.GameModeNoTime, true ) ) {
            return GetScores( ScoresType.NewCalcLevelNoTime );
        }
        return GetScores( ScoresType.NewCalcLevel );
    }

    /// <summary>
    /// The stored score of level nomberLevel, counted from 1.
    /// </summary>
    public static int GetScoresOnLevel( int nomberLevel ) {
        return Profile.GetLineInt( Profile.Keys.LevelScores, true )[ nomberLevel - 1 ];
    }

    public static bool IsLevelRecord() {
        return IsLevelRecord( GetScoresOnLevel( Scenes.GetNomberLevel() ) );
    }

    public static bool IsLevelRecord( int oldScores ) {
        return GetScoresOnThisLevel() > oldScores;
    }

    public static int GetGlobalScores() {
        int sum = 0;
        foreach ( int s in Profile.GetLineInt( Profile.Keys.LevelScores, true ) ) {
            sum += s;
        }
        return sum;
    }

}
