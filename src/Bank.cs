using UnityEngine;

/// <summary>
/// The level's store of goods, empty at each level's start; each new count is shown through
/// GUIBank.
/// </summary>
public class Bank : MonoBehaviour {

    #region Values.

    /// <summary>
    /// Indexed by Goods.
    /// </summary>
    int[] goods = new int[ 6 ];

    #endregion

    static Bank _this;

    void Awake() {
        _this = this;
    }

    void OnDestroy() {
        _this = null;
    }

    public static void IncGoods( Goods g, int n ) {
        _this.goods[ (int)g ] += n;
        GUIBank.UpdateValue( g, _this.goods[ (int)g ] );
    }

    /// <summary>
    /// True when at least n of the goods are held.
    /// </summary>
    public static bool IsGoods( Goods g, int n ) {
        return _this.goods[ (int)g ] >= n;
    }

    public static int GetGoods( Goods g ) {
        return _this.goods[ (int)g ];
    }

}
