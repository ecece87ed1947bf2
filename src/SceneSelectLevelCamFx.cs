/*
 * Sways the camera slightly. rotate drifts by 1/30 unit per second toward a random target, then
 * reverses toward a new target of the opposite sign. The z angle is rotate * 10 degrees, and the y
 * position equals rotate.
 */
using UnityEngine;

public class SceneSelectLevelCamFx : MonoBehaviour
{
    private bool to;
    private float rotateTo;

    private Transform _tr;
    private float rotate;

    void Start()
    {
        _tr = transform;
        Generate();
    }

    void Update()
    {

        if (!to)
        {
            rotate += Time.deltaTime / 30;
            if (rotate >= rotateTo)
            {
                to = !to;
                Generate();
            }
        }
        else
        {
            rotate -= Time.deltaTime / 30;
            if (rotate <= rotateTo)
            {
                to = !to;
                Generate();
            }
        }

        _tr.eulerAngles = new Vector3(0, 0, rotate * 10);

        _tr.position = new Vector3(0, rotate, 0);
    }

    /// <summary>
    /// Targets lie between 0.002 and 0.005 and are negated when heading down; a swing from 0.004 to
    /// -0.003 takes about 0.21 seconds.
    /// </summary>
    private void Generate()
    {
        rotateTo = Random.Range(0.002f, 0.005f);
        if (to) rotateTo *= -1;
    }
}
