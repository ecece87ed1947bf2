/*
 * Each key press adds one unit of a good through Bank.IncGoods: A for Cash, S for Sans, D for
 * Stone, F for Water and G for Wood.
 */
using UnityEngine;

public class TestTest : MonoBehaviour
{

    void Start()
    {

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            Bank.IncGoods( Goods.Cash,1);
        }
        if (Input.GetKeyDown(KeyCode.S))
        {
            Bank.IncGoods(Goods.Sans, 1);
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            Bank.IncGoods(Goods.Stone, 1);
        }
        if (Input.GetKeyDown(KeyCode.F))
        {
            Bank.IncGoods(Goods.Water, 1);
        }
        if (Input.GetKeyDown(KeyCode.G))
        {
            Bank.IncGoods(Goods.Wood, 1);
        }
    }
}
