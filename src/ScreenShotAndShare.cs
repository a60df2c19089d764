using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ScreenShotAndShare : MonoBehaviour {

    public static ScreenShotAndShare Instance;
    public Image ScreenShotImage;
    public GameObject ScreenShotPanel;
    public GameObject[] CloseOtherBtn;
    public GameObject[] CloseOtherPanel;
    public GameObject TapClosePanel;

    private string filename = "DollScreenshot";
    void Awake()
    {
        Instance = this;
    }
    public void Screenshot()
    {
        TapClosePanel.GetComponent<Button>().enabled = false;
        if (PinchZoomPan.Instance)
        {
            PinchZoomPan.Instance.canvas.renderMode = RenderMode.ScreenSpaceCamera;
        }
        NativeSharehandler.Instance.CaptureScreenShot();

        StartCoroutine(CRCaptureScreenshot());

        for (int i = 0; i < CloseOtherBtn.Length; i++)
        {
            CloseOtherBtn[i].GetComponent<Image>().color = new Color32(255, 255, 255, 0);
        }
        for (int i = 0; i < CloseOtherPanel.Length; i++)
        {
            CloseOtherPanel[i].gameObject.SetActive(false);
        }
    }
    public Texture2D CapturedScreenshot { get; private set; }
    private IEnumerator CRCaptureScreenshot()
    {
        yield return new WaitForEndOfFrame();

        // Create a temporary RenderTexture of the same size as the screen
        RenderTexture tempRT = RenderTexture.GetTemporary(Screen.width, Screen.height);

        // Set the current camera's target texture to the RenderTexture
        Camera.main.targetTexture = tempRT;

        // Render all objects this camera can render.
        // This renders into the RenderTexture.
        Camera.main.Render();
        yield return null;
        // Reset the camera's target texture
        Camera.main.targetTexture = null;
        yield return null;
        // Make our RenderTexture the temporarily active RenderTexture
        RenderTexture.active = tempRT;

        // If a Texture2D has not already been assigned, create one now
        if (CapturedScreenshot == null)
        {
            CapturedScreenshot = new Texture2D(tempRT.width, tempRT.height, TextureFormat.RGB24, false);
        }

        // Read the pixels in the RenderTexture and load them into our Texture2D
        CapturedScreenshot.ReadPixels(new Rect(0, 0, tempRT.width, tempRT.height), 0, 0);
        CapturedScreenshot.Apply();

        // "De-Activate" our RenderTexture
        RenderTexture.active = null;

        // Release the temporary RenderTexture
        RenderTexture.ReleaseTemporary(tempRT);

        Texture2D tempTex = CapturedScreenshot;
        // A sprite left from the last capture wraps the same texture: destroy it before making a new one.
        if (ScreenShotImage.sprite != null && ScreenShotImage.sprite.texture == tempTex)
            Destroy(ScreenShotImage.sprite);
        Sprite newSprite = Sprite.Create(tempTex, new Rect(0, 0, tempTex.width, tempTex.height), new Vector2(0.5f, 0.5f));
        ScreenShotImage.sprite = newSprite;

        ScreenShotPanel.SetActive(true);
        PlayerManager.isZoomEnable = false;

        CommonOneScript.Instance.ResetButtonClickPress();
        for (int i = 0; i < CloseOtherBtn.Length; i++)
        {
            CloseOtherBtn[i].GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        }
        for (int i = 0; i < CloseOtherPanel.Length; i++)
        {
            CloseOtherPanel[i].gameObject.SetActive(true);
        }
        StartCoroutine(CloseSSDelay());
    }

    public void TaptoShare()
    {
        ShareButton();
    }

    public void ShareButton()
    {
        NativeSharehandler.Instance.Share();
    }
    public void CloseSSPanel()
    {
        ScreenShotPanel.SetActive(false);
        PlayerManager.isZoomEnable = true;
        if (PinchZoomPan.Instance)
            PinchZoomPan.Instance.canvas.renderMode = RenderMode.ScreenSpaceOverlay;
    }

    IEnumerator CloseSSDelay()
    {
        yield return new WaitForSeconds(1.5f);
        TapClosePanel.GetComponent<Button>().enabled = true;
    }
}
