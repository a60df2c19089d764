/*
 * Scene controller. Awake publishes the instance and OnEnable turns off multi-touch. Start, and
 * every Update while PlayerManager.AdLoaded is set, move the bottom panels above a banner whose
 * height is estimated from the screen. MainMenu plays sounds and loads scene 0, and Restart resets
 * the painted spa and makeup sprites and uploads their textures again.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    public static GameManager instance;
    public RectTransform[] bottomPanels;
    float xVal;
    int bannerAdHeight;
    /// <summary>
    /// Read by ScrollSnapRectScript, where the value 3 makes every page but 0 hide the lens panel.
    /// </summary>
    public int Index = 2;
    void Awake()
    {
        instance = this;
    }
    void OnEnable()
    {
        Input.multiTouchEnabled = false;
    }

    void Start()
    {
        ChangePosition();
    }
    void Update()
    {
        if(PlayerManager.AdLoaded)
        {
            ChangePosition();
        }
    }
    public void MainMenu()
    {
        AudioScript.Instance.PlayMusicSound("ButtonClick");
        AudioScript.Instance.PlayBackgroundSound("Background_4");
        PlayerManager.move = true;
        SceneManager.LoadScene(0);
    }
    public void Restart()
    {
        Debug.Log("Inside Restart");
        SpaMaskChanger.Instance.ResetSprite();
        SpaMaskChanger.Instance.DrawArea_1.sprite.texture.Apply();
        BlushMakeupChanger.Instance.ResetSprite();
        BlushMakeupChanger.Instance.foundationImage.sprite.texture.Apply();
        EyeShadowMakeupChanger.Instance.SetImageAgain();
        EyeShadowMakeupChanger.Instance.eyeBackImage.sprite.texture.Apply();
        EyeLeashesMakeupChanger.Instance.SetImageAgain();
        EyeLeashesMakeupChanger.Instance.EyeLashesImage.sprite.texture.Apply();
        LipStickMakeupChanger.Instance.ResetSprite();
        LipStickMakeupChanger.Instance.LipsTickActualImage.sprite.texture.Apply();
    }

    /// <summary>
    /// The density scale is dpi / 160 rounded to a whole number. At 480 dpi the scale is 3, so
    /// screens up to 1200 px tall get 96, up to 2160 get 180, and taller ones get 270. Below 80 dpi
    /// the scale rounds to 0, and every height returns 0.
    /// </summary>
    private int CalculateBannerHeight()
    {
        if (Screen.height <= 400 * Mathf.RoundToInt(Screen.dpi / 160f))
        {
            return 32 * Mathf.RoundToInt(Screen.dpi / 160f);
        }
        else if (Screen.height <= 720 * Mathf.RoundToInt(Screen.dpi / 160f))
        {
            return 60 * Mathf.RoundToInt(Screen.dpi / 160f);
        }
        return 90 * Mathf.RoundToInt(Screen.dpi / 160f);
    }
    public void ChangePosition()
    {
        
        bannerAdHeight = CalculateBannerHeight();
        xVal = bannerAdHeight;
        if (PlayerManager.AdLoaded)
        {
            for (int i = 0; i < bottomPanels.Length; i++)
            {
                // Each panel is placed 30 units above the banner height, with x and z set to 0.
                bottomPanels[i].localPosition = new Vector3(0, xVal + 30, 0);
            }
        }
    }
}
