/*
 * Captures the screen into a PNG file in persistent storage, then shares that file with
 * PlayerManager.shareMsgAndroid through an Android send intent. CaptureScreenShot has to complete
 * before Share is called, because Share reads filePath, and the coroutine sets it only after the
 * frame has ended. Each Awake replaces Instance with the newest handler.
 */
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Saves the screen as a PNG file under Application.persistentDataPath and shares that file, with
/// PlayerManager.shareMsgAndroid, through an Android send intent.
/// </summary>
public class NativeSharehandler : MonoBehaviour
{
    public static NativeSharehandler Instance;
    string filePath;

    void Awake()
    {
        Instance = this;
    }

    public void CaptureScreenShot()
    {
        StartCoroutine(CRSaveScreenShot());
    }

    // The screen holds the frame only once it is drawn, so read it at the frame's end.
    IEnumerator CRSaveScreenShot()
    {
        yield return new WaitForEndOfFrame();
        // The RGB24 format without mipmaps means the saved image has no alpha.
        Texture2D screen = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        screen.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        // Apply comes before encoding, and the texture is destroyed once its bytes are written.
        screen.Apply();
        // The file name is fixed, so each capture overwrites the previous one.
        filePath = Path.Combine(Application.persistentDataPath, "DollScreenshot.png");
        File.WriteAllBytes(filePath, screen.EncodeToPNG());
        Destroy(screen);
        Debug.Log("Screenshot saved " + filePath);
    }

    public void Share()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        AndroidJavaClass URIClass = new AndroidJavaClass("android.net.Uri");
        AndroidJavaObject URIObject = URIClass.CallStatic<AndroidJavaObject>("parse", "file://" + filePath);

        intentObject.Call<AndroidJavaObject>("setType", "image/png");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), URIObject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), PlayerManager.shareMsgAndroid);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        // The intent is started from Unity's current Android activity.
        currentActivity.Call("startActivity", intentObject);
    }
}
