using UnityEngine;

/// <summary>
/// The game's texts from Resources/Localization.txt: a header line naming the languages, then a tag
/// and its text in each language, split by tabs. The language is the one chosen on the language
/// screen (global MultilanguageTicLang), the first one until then.
/// </summary>
public static class Localization {

    static System.Collections.Generic.Dictionary<string, string[]> texts;
    static int countLanguages;

    static void Load() {
        texts = new System.Collections.Generic.Dictionary<string, string[]>();
        string[] lines = Resources.Load<TextAsset>( "Localization" ).text.Replace( "\r", "" ).Split( '\n' );
        countLanguages = lines[0].Split( '\t' ).Length - 1;
        for ( int c = 1; c < lines.Length; c++ ) {
            string[] row = lines[c].Split( '\t' );
            if ( row.Length > 1 ) {
                texts[ row[0] ] = row;
            }
        }
    }

    /// <summary>
    /// A tag with no entry, or no text in the chosen language, gives the tag itself.
    /// </summary>
    public static string GetText( string tag ) {
        if ( texts == null ) Load();
        int lang = Profile.GetInt( Profile.Keys.MultilanguageTicLang, false ) + 1;
        string[] row;
        if ( texts.TryGetValue( tag, out row ) && lang < row.Length ) {
            return row[ lang ];
        }
        return tag;
    }

    public static bool IsMultiLangBuild() {
        if ( texts == null ) Load();
        return countLanguages > 1;
    }

}
