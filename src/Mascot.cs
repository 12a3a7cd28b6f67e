/*
 * Pins the object at (11.5, 1, 0) on every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mascot : MonoBehaviour
{

    void Start()
    {
    }

    void Update()
    {
        transform.position = new Vector3(11.5f, 1f, 0.0f);
    }
}
