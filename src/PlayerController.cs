/*
 * Moves the player up and down with the mouse while x acts as a score: each heart hit moves it one
 * unit right, any other heart tag moves it one unit left, and reaching x 9 ends the game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Starting at -12, a net 21 hearts bring x to 9.
    /// </summary>
    float x = -12f;
    void Start()
    {

    }

    void Update()
    {
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        transform.position = new Vector3(transform.position.x, mousePosition.y, 0.0f);
        float y = mousePosition.y;
        // Clamps y to ±20.5, which covers the ±20 band where hearts spawn.
        if(y>20.5f) y = 20.5f;
        if(y<-20.5f) y = -20.5f;
        // At x 9 or more the player locks at (9, 0) and stops following the mouse.
        if(9f <= x)
        {
            x= 9f;
            y = 0;
        }
        transform.position = new Vector3(x, y, 0.0f);
    }

    void OnTriggerEnter2D(Collider2D coll)
    {
        if(coll.gameObject.tag == "heart")
        {
            x++;
            Destroy(coll.gameObject);
            if(x>12f) x = 12f;
        }

        if(coll.gameObject.tag == "brk_heart")
        {
            x--;
            Destroy(coll.gameObject);
            if(x< -12f) x= -12f;
        }

        if(coll.gameObject.tag == "hf_heart")
        {
            x--;
            Destroy(coll.gameObject);
            if(x< -12f) x= -12f;
        }

        if(coll.gameObject.tag == "hf_heart2")
        {
            x--;
            Destroy(coll.gameObject);
            if(x< -12f) x= -12f;
        }

        if(9f<= x){
            gameManager.Instance.endGame();
        }
    }
}
