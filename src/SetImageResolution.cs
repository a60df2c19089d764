/*
 * Scales listed UI objects to the screen width once at Start, against a reference width of 1080
 * pixels. Flagged objects get a uniform scale, flagged positions get their y set or multiplied,
 * and the Eraser's whole position is multiplied too.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SetImageResolution : MonoBehaviour
{
    public static SetImageResolution Instance;
    public ResetObj[] gameArray;
    public GameObject Eraser;
    float refrenceScal = 1.0f;
    float refrencePos = 956;
    public float scal = 1.0f;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        ResizeItems();
    }
    public void ResizeItems()
    {
        {
            // Example: a 720-wide screen gives 720/1080 = 0.667, so a scaled and positioned object
            // gets y = 956 × 0.667 ≈ 637.
            scal = (Screen.width * refrenceScal / 1080);
            for (int i = 0; i < gameArray.Length; i++)
            {
                if (gameArray[i].IsScaleSet)
                {
                    gameArray[i].gameObj.transform.localScale = new Vector3(scal, scal, scal);
                }

                if (gameArray[i].IsPosSet)
                {
                    if (gameArray[i].IsScaleSet)
                    {
                        Vector3 t = gameArray[i].gameObj.GetComponent<RectTransform>().anchoredPosition;
                        gameArray[i].gameObj.GetComponent<RectTransform>().anchoredPosition = new Vector3(t.x, (refrencePos) * scal, t.z);
                    }
                    else
                    {
                        Vector3 t = gameArray[i].gameObj.GetComponent<RectTransform>().anchoredPosition;
                        // Unscaled objects get their own y times scal, so each further call
                        // multiplies it again.
                        gameArray[i].gameObj.GetComponent<RectTransform>().anchoredPosition = new Vector3(t.x, (t.y) * scal, t.z);
                    }
                }
            }
        }

        if (Eraser != null)
        {
            Vector3 t = Eraser.GetComponent<RectTransform>().anchoredPosition;
            Eraser.GetComponent<RectTransform>().anchoredPosition = t * scal;

        }

    }
}
