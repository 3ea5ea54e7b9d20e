/*
 * Menu button handlers: one quits the application, the other loads a scene by build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
    public void quitter()
    {
        print("quitter l'app");
        Application.Quit();
    }
    public void NouvellePart(int sceneIndex)
    {
        SceneManager.LoadSceneAsync(sceneIndex);
    }
}
