using UnityEngine;

/// <summary>
/// One-shot sounds on a player that lives through scene loads.
/// </summary>
public static class Sound {

    static AudioSource source;

    public static void Play( AudioClip clip ) {
        if ( source == null ) {
            GameObject go = new GameObject( "Sound" );
            Object.DontDestroyOnLoad( go );
            source = go.AddComponent<AudioSource>();
        }
        source.PlayOneShot( clip );
    }

    /// <summary>
    /// Plays one clip of the list, chosen at random.
    /// </summary>
    public static void Play( AudioClip[] clips ) {
        Play( clips[ Random.Range( 0, clips.Length ) ] );
    }

}
