/*
 * Keeps one static instance of the bank counters so any code can set a count or flash a warning by
 * goods type without holding a reference. UpdateValue and PlayFXNotGoods both need Awake to have
 * run.
 */
using UnityEngine;

public class GUIBank : MonoBehaviour {

    #region Inspector.

    [SerializeField] public GUIElementBank[] listElements;

    #endregion

    #region Values.

    float lineX;

    #endregion

    static GUIBank _this;

    void Awake () {
        _this = this;
	}

    void OnDestroy() {
        _this = null;
    }

    public static void UpdateValue( Goods goods, int num ) {
        _this.SetValue( goods, num );
    }

    void SetValue( Goods goods, int num ) {
        // Goods value 1 maps to slot 0, so listElements must follow the enum order; a goods value
        // of 0 would index -1 and throw.
        listElements[(int)goods - 1].SetNumber( num );
        listElements[(int)goods - 1].PlayFX();
    }

    public static void PlayFXNotGoods( Goods[] goods ) {
        foreach ( Goods go in goods ) {
            _this.listElements[(int)go - 1].PlayRedFX();
        }
    }

}
