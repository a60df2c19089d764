/*
 * Loads the named scene after choosing its background track. The name is compared with the
 * PlayerManager.SceneNames members, and each member gets the same track as in
 * UIMenuHandler.NextButtonClick, but there is no click guard and no menu animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SelectionHandler : MonoBehaviour {

    public void SceneChange(string NextScene)
    {
        if (PlayerManager.SceneNames.SplashScreen.ToString() == NextScene)
            AudioScript.Instance.PlayBackgroundSound("Background_1");
        if (PlayerManager.SceneNames.Spa.ToString() == NextScene)
            AudioScript.Instance.PlayBackgroundSound("Background_2");
        if (PlayerManager.SceneNames.Makeup.ToString() == NextScene)
            AudioScript.Instance.PlayBackgroundSound("Background_3");
        if (PlayerManager.SceneNames.Dressup.ToString() == NextScene)
            AudioScript.Instance.PlayBackgroundSound("Background_4");
        if (PlayerManager.SceneNames.ReadyScene.ToString() == NextScene)
            AudioScript.Instance.PlayBackgroundSound("Background_5");
        if (PlayerManager.SceneNames.SceneSelection.ToString() == NextScene)
            AudioScript.Instance.PlayBackgroundSound("Background_6");
        SceneManager.LoadScene(NextScene);
    }
    void Update()
    {
        // Escape, which Unity also raises for the Android back button, loads SplashScreen directly
        // and leaves the music unchanged.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("SplashScreen");
        }
    }
}
