/*
 * isOpen asks the shared gameManager instance to show its message box.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MessageTrigger : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {

    }
    public void isOpen()
    {
        gameManager.Instance.ShowMessage();
    }
}
