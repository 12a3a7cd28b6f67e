/*
 * Places itself at x 15 at a random height in ±20 on start, then slides left each frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class heart : MonoBehaviour
{
    void Start()
    {
        float x = 15.0f;
        float y = Random.Range(-20.0f,20.0f);
        transform.position = new Vector3(x,y,0.0f);
    }

    void Update()
    {
        // 30 units a second of game time; despawns past x -16.
        transform.position += new Vector3(-30f * Time.deltaTime, 0.0f, 0.0f);
        // Crossing 31 units at this speed takes about 1.03 seconds.
        if(transform.position.x < -16.0f)
        {
            Destroy(this.gameObject);
        }
    }
}
