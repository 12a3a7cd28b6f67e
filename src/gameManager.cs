/*
 * Registers itself as the shared instance, spawns the four heart prefabs on repeating timers, and
 * shows the end screen or message box when asked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class gameManager : MonoBehaviour
{
    public GameObject heart;
    public GameObject brk_heart;
    public GameObject hf_heart;
    public GameObject hf_heart2;
    public static gameManager Instance;
    public GameObject Player;
    public GameObject last;
    public GameObject MessageBox;
    /// <summary>
    /// Setting Instance in Awake lets other scripts reach it from their Start or later.
    /// </summary>
    void Awake(){
        Instance = this;    
    }
    void Start()
    {
        // Hearts first appear at 3 s and then every 1 s, broken hearts every 3 s, and both half
        // kinds from 2 s every 2 s.
        InvokeRepeating("makeheart", 3.0f, 1.0f);
        InvokeRepeating("makebrk_heart", 3.0f, 3.0f);
        InvokeRepeating("makehf_heart", 2.0f, 2.0f);
        InvokeRepeating("makehf_heart2", 2.0f, 2.0f);
    }

    void Update()
    {

    }
    void makeheart()
    {
        Instantiate(heart);
    }
    void makebrk_heart()
    {
        Instantiate(brk_heart);
    }
    void makehf_heart()
    {
        Instantiate(hf_heart);
    }
    void makehf_heart2()
    {
        Instantiate(hf_heart2);
    }
    public void endGame()
    {
        // With timeScale at zero, Time.deltaTime is zero, so every heart stops moving.
        Time.timeScale = 0f;//게임중지 
        last.SetActive(true);
    }
    public void ShowMessage(){
        MessageBox.SetActive(true);
    }
}
