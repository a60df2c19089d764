/*
 * Lets the player paint an eyelash shade onto a transparent overlay texture, or erase it, by
 * dragging a brush or an eraser across the eye area. EyeLashesChange or LongButtonPressed sets
 * LashesIndex, and ActiveEyeLashesBrush arms a tool and stops the carousel scrolling horizontally.
 * Update then stamps a filled circle under the pointer every frame, copying the matching eyelash
 * sprite's pixels or clearing them. This class has no release check of its own;
 * BlushMakeupChanger.Update calls DeactiveEyeLashesBrush when the touch lifts, which returns the
 * tools to their places and restores scrolling.
 */
using UnityEngine;
using UnityEngine.UI;
public class EyeLeashesMakeupChanger : MonoBehaviour
{
    public ScrollSnapRectScript stopHorizontalMovement;
    /// <summary>
    /// Assigned in Awake; BlushMakeupChanger reaches this class through it to end strokes.
    /// </summary>
    public static EyeLeashesMakeupChanger Instance;

    /// <summary>
    /// None means Update paints nothing even if IsActive is set.
    /// </summary>
    public brushType eyeLinerType;

    /// <summary>
    /// Gate for all painting in Update.
    /// </summary>
    public bool IsActive;

    /// <summary>
    /// When set while no tool is armed, Update turns scrolling back on once and clears it.
    /// </summary>
    public bool setButtonOff;

    public enum brushType
    {
        None,
        eyelinerBrush,
        Remover,
    }
    /// <summary>
    /// Overlay that receives the paint; its texture has to be readable and writable.
    /// </summary>
    public Image EyeLashesImage;

    public GameObject EyeLashesBrush;

    public GameObject Remover;

    /// <summary>
    /// Eraser's anchoredPosition as it was when a tool was armed, used to put the eraser back after
    /// erasing.
    /// </summary>
    Vector3 pos;
    /// <summary>
    /// Paint radius only; erasing always uses 100.
    /// </summary>
    public float circleRadius;

    /// <summary>
    /// Source textures read at the overlay's own pixel coordinates, chosen by LashesIndex.
    /// </summary>
    public Sprite[] EyelashesSprite;

    public Sprite[] EyeLashesBrushSprite;

    /// <summary>
    /// Shade buttons; all of them are shown again whenever a paint stroke ends.
    /// </summary>
    public GameObject[] EyeLashesButtons;

    private RectTransform LinerBrushPos;

    private RectTransform EraserPos;

    /// <summary>
    /// Shared working values of CircleMaker, rewritten on every call.
    /// </summary>
    private int x, y;
    private int px, nx, py, ny, d;

    /// <summary>
    /// -1 means no shade is chosen; every deactivation sets it back to -1.
    /// </summary>
    public int LashesIndex = -1;

    private RectTransform EyeLinerEmptyPos;

    /// <summary>
    /// Where the brush is placed after a paint stroke.
    /// </summary>
    public RectTransform EyeLinerEndAnimPos;

    private Vector3 EyeLinerStartPoint;

    //Circle
    private int Radius = 50;

    private void Awake()
    {
        Instance = this;
        // Paint lives in the overlay texture itself, so it is wiped only when the reset flag is
        // set.
        if (PlayerManager.IsMakeUpReset)
        {
            SetImageAgain();
            EyeLashesImage.sprite.texture.Apply();
        }
    }

    private void Start()
    {
        LinerBrushPos = EyeLashesBrush.GetComponent<RectTransform>();
        EraserPos = Remover.GetComponent<RectTransform>();
        EyeLinerEmptyPos = EyeLashesBrush.GetComponent<RectTransform>();
    }


    public void SetImageAgain()
    {
        // Fetched only for its length; each entry becomes transparent before the pixels are
        // written back and uploaded.
        Color[] resetColor = EyeLashesImage.sprite.texture.GetPixels();
        for (int i = 0; i < resetColor.Length; i++)
        {
            resetColor[i] = Color.clear;
        }

        EyeLashesImage.sprite.texture.SetPixels(resetColor);
        EyeLashesImage.sprite.texture.Apply();
    }

    public void EyeLashesChange(int lIndex)
    {
        // Repeating the current shade is ignored until a release sets LashesIndex back to -1.
        if (LashesIndex != lIndex)
        {
            LashesIndex = lIndex;
            EyeLashesBrush.GetComponent<Image>().sprite = EyeLashesBrushSprite[lIndex];
            for (int i = 0; i < EyeLashesButtons.Length; i++)
            {
                EyeLashesButtons[i].SetActive(true);
            }
        }
    }

    public void ActiveEyeLashesBrush(string item)
    {
        Debug.Log("Inside Eyelashes");
        // Saved on each arming so erasing can end with the eraser back at its start.
        pos = Remover.GetComponent<RectTransform>().anchoredPosition;
        // EyeLinerBrush arms painting once a shade is chosen; Remover arms the eraser only while
        // ButtonToolSelection.Instance.itemIndex is 2, and any other case leaves IsActive
        // unchanged, though scrolling is still stopped below.
        if (item == "EyeLinerBrush" && LashesIndex != -1)
        {
            IsActive = true;
            eyeLinerType = brushType.eyelinerBrush;
        }
        else if (item == "Remover" && ButtonToolSelection.Instance.itemIndex == 2)
        {
            IsActive = true;
            eyeLinerType = brushType.Remover;
        }
        stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = false;
    }

    public void DeactiveEyeLashesBrush()
    {
        // Called on every touch release by BlushMakeupChanger, even when nothing is armed; then
        // only LashesIndex and scrolling are reset below.
        if (eyeLinerType == brushType.eyelinerBrush)
        {
            EyeLashesBrush.GetComponent<RectTransform>().localPosition = EyeLinerEndAnimPos.localPosition;
            for (int i = 0; i < EyeLashesButtons.Length; i++)
            {
                EyeLashesButtons[i].SetActive(true);
            }
            IsActive = false;
            eyeLinerType = brushType.None;
            LashesIndex = -1;
            setButtonOff = false;
            stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
        }
        else if (eyeLinerType == brushType.Remover)
        {
            Debug.Log("Inside Deactivate");
            Remover.GetComponent<RectTransform>().anchoredPosition = pos;
            // Erasing may have rotated the eraser, so the rotation kept in
            // ReduceSize.OrignalRotation is restored as well.
            Remover.transform.rotation = Remover.GetComponent<ReduceSize>().OrignalRotation;
            IsActive = false;
            eyeLinerType = brushType.None;
            stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
            setButtonOff = false;
        }
        // Reset on every path, so the next press on any shade counts as a change.
        LashesIndex = -1;
        stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
    }

    public void LongButtonPressed(int Index)
    {
        if (LashesIndex != Index)
        {
            setButtonOff = false;
            LashesIndex = Index;
            EyeLashesBrush.GetComponent<Image>().sprite = EyeLashesBrushSprite[Index];
            for (int i = 0; i < EyeLashesButtons.Length; i++)
            {
                EyeLashesButtons[i].SetActive(true);
            }
            // Hides the button whose shade is now on the brush.
            EyeLashesButtons[Index].SetActive(false);
            PlayerManager.isLongPress = true;
            // LashesIndex is already set, so the first painted frame samples the right sprite.
            ActiveEyeLashesBrush("EyeLinerBrush");
        }
    }

    private void Update()
    {

        if (!IsActive && setButtonOff)
        {
            Debug.Log("Brush is off and button is off");
            stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
            setButtonOff = false;
        }

        if (!IsActive)
            return;
        Vector2 localPoint = Vector2.zero;

        if (eyeLinerType == brushType.eyelinerBrush)
        {
            // Local that hides the field pos; it is the child's offset, scaled by
            // SetImageResolution.Instance.scal and subtracted so that the child lands on the
            // pointer.
            Vector3 pos = EyeLashesBrush.transform.GetChild(0).gameObject.GetComponent<RectTransform>().anchoredPosition;
            // Moves the origin to the screen centre: a 1080x1920 screen with the pointer at (540,
            // 960) and no child offset gives (0, 0).
            LinerBrushPos.transform.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition - pos * SetImageResolution.Instance.scal;
            localPoint = LinerBrushPos.anchoredPosition;

            Radius = Mathf.RoundToInt(circleRadius);
            Vector2 mousePos = Vector2.zero;
            //Set Circle 
            RectTransformUtility.ScreenPointToLocalPointInRectangle(EyeLashesImage.rectTransform, localPoint, Camera.main, out mousePos);
            // The rounded local point is used as the overlay pixel for the circle's centre.
            CircleMaker(Mathf.RoundToInt(mousePos.x), Mathf.RoundToInt(mousePos.y), Radius);

            //set image pixcels
            EyeLashesImage.sprite.texture.Apply();
        }

        else if (eyeLinerType == brushType.Remover)
        {
            Vector3 pos = Remover.transform.GetChild(0).gameObject.GetComponent<RectTransform>().anchoredPosition;
            EraserPos.transform.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition - pos * SetImageResolution.Instance.scal;
            localPoint = EraserPos.anchoredPosition;

            // Fixed eraser radius of 100 pixels.
            Radius = 100;
            //Set Circle 
            Vector2 mousePos = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(EyeLashesImage.rectTransform, localPoint, Camera.main, out mousePos);
            CircleMaker(Mathf.RoundToInt(mousePos.x), Mathf.RoundToInt(mousePos.y), Radius);

            //set image pixcels
            EyeLashesImage.sprite.texture.Apply();
        }
    }

    /// <summary>
    /// Walks each column offset x from 0 to r and each row offset y up to d, mirroring to (cx±x,
    /// cy±y) so one quarter of the work covers the whole disc. With r = 1: x=0 gives d=1 and x=1
    /// gives d=0, a plus shape of 5 pixels.
    /// </summary>
    void CircleMaker(int cx, int cy, int r)
    {
        for (x = 0; x <= r; x++)
        {
            // Column height rounded up, e.g. r=5, x=3 gives exactly 4.
            d = (int)Mathf.Ceil(Mathf.Sqrt(r * r - x * x));
            for (y = 0; y <= d; y++)
            {

                if (eyeLinerType == brushType.eyelinerBrush)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;

                    #region CirclePOints
                    // Takes the chosen sprite's pixel at the same coordinates, so its transparent
                    // areas stay transparent on the overlay.
                    Color colorPx = EyelashesSprite[LashesIndex].texture.GetPixel(px, py);
                    EyeLashesImage.sprite.texture.SetPixel(px, py, colorPx);

                    Color colorNx = EyelashesSprite[LashesIndex].texture.GetPixel(nx, py);
                    EyeLashesImage.sprite.texture.SetPixel(nx, py, colorNx);

                    Color colorNy = EyelashesSprite[LashesIndex].texture.GetPixel(px, ny);
                    EyeLashesImage.sprite.texture.SetPixel(px, ny, colorNy);

                    Color colorNyNx = EyelashesSprite[LashesIndex].texture.GetPixel(nx, ny);
                    EyeLashesImage.sprite.texture.SetPixel(nx, ny, colorNyNx);
                    #endregion
                }

                else if (eyeLinerType == brushType.Remover)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;

                    // Erasing sets all four mirrored points to transparent.
                    EyeLashesImage.sprite.texture.SetPixel(px, py, Color.clear);

                    EyeLashesImage.sprite.texture.SetPixel(nx, py, Color.clear);

                    EyeLashesImage.sprite.texture.SetPixel(px, ny, Color.clear);

                    EyeLashesImage.sprite.texture.SetPixel(nx, ny, Color.clear);
                }
            }
        }

    }
}
