using UnityEngine;

/// <summary>
/// The player's saved values, kept in PlayerPrefs under the key's name. Keys passed inProfile belong
/// to the player's profile (one profile, so a fixed prefix); the others, such as the language, are
/// global. A line is a row of values written with the length its caller passes.
/// </summary>
public static class Profile {

    #region Const.

    const string PROFILE_PREFIX = "Profile0_";

    /// <summary>
    /// A line never written reads as this many entries: the level count.
    /// </summary>
    const int LINE_LENGTH = 40;

    #endregion

    public enum Keys {
        FirstShowHistory,
        FirstShowHistorySelectLevel,
        GameModeNoTime,
        LevelOpen,
        LevelEnd,
        LevelFastEnd,
        LevelScores,
        PlayerScores,
        BonusBuild1,
        BonusBuild2,
        BonusBuild3,
        BonusBuild4,
        BonusBuild5,
        BonusBuild6,
        BonusBuild7,
        BonusBuild8,
        HelpBonusFirstShow1,
        HelpBonusFirstShow2,
        HelpBonusFirstShow3,
        HelpBonusFirstShow4,
        HelpBonusFirstShow5,
        MultilanguageShowSelectScene,
        MultilanguageTicLang
    }

    static string Name( Keys key, bool inProfile ) {
        return inProfile ? PROFILE_PREFIX + key : key.ToString();
    }

    public static int GetInt( Keys key, bool inProfile = true ) {
        return PlayerPrefs.GetInt( Name( key, inProfile ) );
    }

    public static void SetInt( Keys key, int value, bool inProfile = true ) {
        PlayerPrefs.SetInt( Name( key, inProfile ), value );
    }

    public static bool GetBool( Keys key, bool inProfile = true ) {
        return GetInt( key, inProfile ) != 0;
    }

    public static void SetBool( Keys key, bool value, bool inProfile ) {
        SetInt( key, value ? 1 : 0, inProfile );
    }

    public static bool[] GetLineBool( Keys key, bool inProfile ) {
        string line = PlayerPrefs.GetString( Name( key, inProfile ), string.Empty );
        bool[] values = new bool[ line.Length == 0 ? LINE_LENGTH : line.Length ];
        for ( int c = 0; c < line.Length; c++ ) {
            values[ c ] = line[ c ] == '1';
        }
        return values;
    }

    public static void SetLineBool( Keys key, int index, bool value, int length, bool inProfile ) {
        bool[] values = GetLineBool( key, inProfile );
        System.Array.Resize( ref values, length );
        values[ index ] = value;
        char[] line = new char[ length ];
        for ( int c = 0; c < length; c++ ) {
            line[ c ] = values[ c ] ? '1' : '0';
        }
        PlayerPrefs.SetString( Name( key, inProfile ), new string( line ) );
    }

    public static int[] GetLineInt( Keys key, bool inProfile ) {
        string line = PlayerPrefs.GetString( Name( key, inProfile ), string.Empty );
        if ( line.Length == 0 ) {
            return new int[ LINE_LENGTH ];
        }
        return System.Array.ConvertAll( line.Split( ',' ), int.Parse );
    }

    public static void SetLineInt( Keys key, int index, int value, int length, bool inProfile ) {
        int[] values = GetLineInt( key, inProfile );
        System.Array.Resize( ref values, length );
        values[ index ] = value;
        PlayerPrefs.SetString( Name( key, inProfile ), string.Join( ",", values ) );
    }

}
