/*
 * Places itself at x 15 at a random height between -20 and 20, then slides left until destroyed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class hf_heart : MonoBehaviour
{
    void Start()
    {
        float x = 15.0f;
        float y = Random.Range(-20.0f,20.0f);
        transform.position = new Vector3(x,y,0.0f);
    }

    void Update()
    {
        // 33 units a second, between the heart and brk_heart speeds.
        transform.position += new Vector3(-33f * Time.deltaTime, 0.0f, 0.0f);
        // Crossing 31 units takes about 0.94 seconds.
        if(transform.position.x < -16.0f)
        {
            Destroy(this.gameObject);
        }
    }
}
