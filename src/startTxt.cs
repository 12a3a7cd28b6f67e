/*
 * GameStart loads the scene named MainScene in place of the current one.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class startTxt : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
    public void GameStart()
    {
        SceneManager.LoadScene("MainScene");
    }
}
