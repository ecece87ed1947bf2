/*
 * Fills the sky with random cloud prefabs and flips about half of them 180 degrees around y. Start
 * lays clouds along local x from -4.5 to below 7 at random 0.3 to 0.5 spacing, which gives between
 * 23 and 39 of them. Update then adds one more every 18 to 20 seconds.
 */
using UnityEngine;

public class SLCloudsGenerator : MonoBehaviour
{
    private float timerPauseToGen;
    public GameObject[] listClouds;

    void Start()
    {
        for (float i = -4.5f; i < 7; i += Random.Range(0.3f, 0.5f))
        {
            Transform cl = Instantiate(listClouds[Random.Range(0, listClouds.Length)]).transform;
            cl.SetParent(transform, false);
            cl.localPosition = new Vector3(i, cl.localPosition.y, cl.localPosition.z);

            if (Random.Range(0, 2) == 1)
            {
                cl.Rotate(0, 180, 0);
            }
        }
    }

    void Update()
    {
        // The timer starts at 0, so the first extra cloud spawns on the first frame, at the
        // prefab's own local position.
        timerPauseToGen -= Time.deltaTime;

        if (timerPauseToGen <= 0)
        {
            Transform cl = Instantiate(listClouds[Random.Range(0, listClouds.Length)]).transform;
            cl.SetParent(transform, false);
            timerPauseToGen = Random.Range(18f, 20f);

            if (Random.Range(0, 2) == 1)
            {
                cl.Rotate(0, 180, 0);
            }
        }
    }
}
