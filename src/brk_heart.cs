/*
 * Starts at x 15 with a random height between -20 and 20, then moves left each frame until it
 * passes x -16 and destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class brk_heart : MonoBehaviour
{
    void Start()
    {
        float x = 15.0f;
        float y = Random.Range(-20.0f,20.0f);
        transform.position = new Vector3(x,y,0.0f);
    }

    void Update()
    {
        // 39 units a second of game time.
        transform.position += new Vector3(-39f * Time.deltaTime, 0.0f, 0.0f);
        // Crossing from 15 to -16 takes about 0.79 seconds.
        if(transform.position.x < -16.0f)
        {
            Destroy(this.gameObject);
        }
    }
}
