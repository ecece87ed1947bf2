/*
 * Drifts a cloud rightward in local x at a random 0.02 to 0.05 units per second and destroys it
 * once its world x passes 7.
 */
using UnityEngine;

public class SLCloud : MonoBehaviour
{
    private float speed;
    void Start()
    {
        speed = Random.Range(0.02f, 0.05f);
    }

    void Update()
    {
        transform.localPosition = new Vector3(transform.localPosition.x + speed * Time.deltaTime, transform.localPosition.y, transform.localPosition.z);

        if (transform.position.x > 7)
        {
            Destroy(gameObject);
        }
    }
}
