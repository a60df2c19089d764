/*
 * Lets the player paint eye shadow onto the eye texture by dragging a brush, or clear it with a
 * remover, writing pixels straight into eyeBackImage's texture. Picking a shade through
 * EyeShadowMakeupChangerr or LongButtonPressed sets eIndex. ActiveEyeBackBrush then switches a
 * tool on and locks the horizontal scroll. While a tool is active, Update moves it under the
 * pointer each frame and stamps a circle of pixels through CircleMaker. DeactiveEyeBackBrush
 * returns the tools to their rest places and unlocks scrolling. The brush only paints when eIndex
 * holds a valid shade, because CircleMaker reads ShadowSprite[eIndex].
 */
using UnityEngine;
using UnityEngine.UI;
public class EyeShadowMakeupChanger : MonoBehaviour
{
    public ScrollSnapRectScript stopHorizontalMovement;
    /// <summary>
    /// Set in Awake, so it points to the most recently awakened instance.
    /// </summary>
    public static EyeShadowMakeupChanger Instance;
    public brushType ShadowType;
    public bool IsActive;
    public bool setButtonOff;
    public Image eyeBackImage;
    public GameObject ShadowBrushGO;
    public GameObject shadowRemover;
    public float shadowRadius;
    public Sprite[] ShadowSprite;
    public Sprite[] eyeBrushSprits;
    public GameObject[] eyeShadowImage;
    RectTransform eyeBrushPos;
    RectTransform RemoverPos;
    int Radius = 50;
    /// <summary>
    /// -1 means no shade is chosen. Any other value indexes eyeBrushSprits, eyeShadowImage and
    /// ShadowSprite, so it must be in range for all three.
    /// </summary>
    public int eIndex = -1;
    /// <summary>
    /// Scratch loop and coordinate values shared by CircleMaker and overwritten on every call.
    /// </summary>
    int x, y, px, nx, py, ny, d;
    RectTransform EyeShadowEmptyPos;
    public RectTransform EyeShadowEndAnimPos;
    Vector3 EyeShadowStartPoint;
    /// <summary>
    /// Remover's anchored position, recorded on activation and restored when the remover is
    /// deactivated.
    /// </summary>
    Vector3 pos = new Vector3();
   
    private void Awake()
    {
        Instance = this;        

        // A makeup reset wipes the painted texture to transparent before anything is drawn.
        if (PlayerManager.IsMakeUpReset)
        {
            SetImageAgain();
            eyeBackImage.sprite.texture.Apply();
            
        }
    }
    
    private void Start()
    {
        eyeBrushPos = ShadowBrushGO.GetComponent<RectTransform>();
        RemoverPos = shadowRemover.GetComponent<RectTransform>();
        EyeShadowEmptyPos = ShadowBrushGO.GetComponent<RectTransform>();
       
    }
   
    public void SetImageAgain()
    {
        // Edits the sprite's texture in place, so the texture must be readable. Every pixel
        // becomes Color.clear.
        Color[] eyeShadowData = eyeBackImage.sprite.texture.GetPixels();
        for (int i = 0; i < eyeShadowData.Length; i++)
        {
            eyeShadowData[i] = Color.clear;
        }
        eyeBackImage.sprite.texture.SetPixels(eyeShadowData);
        eyeBackImage.sprite.texture.Apply();

    }
   
    /// <summary>
    /// Selects a shade without activating the brush and shows every shade button again. Choosing
    /// the index already selected does nothing.
    /// </summary>
    public void EyeShadowMakeupChangerr(int sIndex) // index of Sprite;
    {
        if (eIndex != sIndex)
        {
            eIndex = sIndex;
            ShadowBrushGO.GetComponent<Image>().sprite = eyeBrushSprits[sIndex];
            for (int i = 0; i < eyeShadowImage.Length; i++)
            {
                eyeShadowImage[i].SetActive(true);
            }
        }
    }
    public void ActiveEyeBackBrush(string item)
    {
        // Taken before the tool is chosen, so deactivation can put the remover back where it
        // started.
        pos = shadowRemover.GetComponent<RectTransform>().anchoredPosition;
        // The brush needs a chosen shade. The remover needs the tool selection index to be 3. If
        // neither holds, no tool activates.
        if (item == "ShadowBrush" && eIndex != -1)
        {
            IsActive = true;
            ShadowType = brushType.eyeShadowBrush;
        }
        else if(item=="Remover" && ButtonToolSelection.Instance.itemIndex == 3)
        {
            IsActive = true;
            ShadowType = brushType.Remover;
        }
       

        // Scrolling is locked even when no tool was activated.
        stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = false;
    }
    /// <summary>
    /// Picks the shade, hides that shade's own button and starts painting at once. For example,
    /// Index 2 with eIndex -1 sets eIndex to 2, shows every button except button 2 and activates
    /// the brush. A long press on the current shade is ignored.
    /// </summary>
    public void LongButtonPressed(int Index)
    {
        if (eIndex != Index)
        {
            setButtonOff = false;
            eIndex = Index;
            ShadowBrushGO.GetComponent<Image>().sprite = eyeBrushSprits[Index];
            for (int i = 0; i < eyeShadowImage.Length; i++)
            {
                eyeShadowImage[i].SetActive(true);
            }
            eyeShadowImage[Index].SetActive(false);
            PlayerManager.isLongPress = true;
            ActiveEyeBackBrush("ShadowBrush");
        }
    }

    /// <summary>
    /// The brush goes back to EyeShadowEndAnimPos and its selection clears. The remover goes back
    /// to pos with the rotation stored in ReduceSize.
    /// </summary>
    public void DeactiveEyeBackBrush()
    {
        if (ShadowType == brushType.eyeShadowBrush)
        {
            ShadowBrushGO.GetComponent<RectTransform>().localPosition = EyeShadowEndAnimPos.localPosition;
            for (int i = 0; i < eyeShadowImage.Length; i++)
            {
                eyeShadowImage[i].SetActive(true);
            }
            IsActive = false;
            ShadowType = brushType.None;
            eIndex = -1;
            setButtonOff = false;
            stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
        }
        else if (ShadowType == brushType.Remover)
        {
            Debug.Log("Inside Deactivate");
            shadowRemover.GetComponent<RectTransform>().anchoredPosition = pos;
            shadowRemover.transform.rotation = shadowRemover.GetComponent<ReduceSize>().OrignalRotation;
            IsActive = false;
            ShadowType = brushType.None;
            stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
            setButtonOff = false;
        }
        // Runs after either branch, and also when no tool was active.
        eIndex = -1;
        stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
    }

   

    private void Update()
    {
        // Re-enables scrolling once when another component has set setButtonOff while no tool is
        // active.
        if (!IsActive && setButtonOff)
        {
            Debug.Log("Brush is off and button is off");
            stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
            setButtonOff = false;
        }
        if (!IsActive)
            return;
        Vector2 vect = Vector2.zero;
            if (ShadowType == brushType.eyeShadowBrush)
            {
                Vector3 Pivot = ShadowBrushGO.transform.GetChild(0).gameObject.GetComponent<RectTransform>().anchoredPosition;
                // Places the tool so that its first child sits under the pointer. Subtracting half
                // the screen size puts the origin at screen centre, and the child offset is scaled
                // by SetImageResolution.scal. For example, on a 1080×1920 screen with the mouse at
                // (540, 960) and a zero child offset, localPosition becomes (0, 0).
                eyeBrushPos.localPosition = (new Vector3(-Screen.width / 2, -Screen.height / 2)) + Input.mousePosition - Pivot * SetImageResolution.Instance.scal;
                vect = eyeBrushPos.anchoredPosition;
                Radius = Mathf.RoundToInt(shadowRadius);
                Vector2 localPosOriginal;

                // The brush's anchored position is passed as the screen point. The resulting local
                // point in eyeBackImage is rounded and used directly as texture pixel coordinates.
                RectTransformUtility.ScreenPointToLocalPointInRectangle(eyeBackImage.rectTransform, vect, Camera.main, out localPosOriginal);
                CircleMaker(Mathf.RoundToInt(localPosOriginal.x), Mathf.RoundToInt(localPosOriginal.y), Radius);
                // Uploads this frame's pixel changes so they become visible.
                eyeBackImage.sprite.texture.Apply();
            }
            else if (ShadowType == brushType.Remover)
            {
                Vector3 Pivot = shadowRemover.transform.GetChild(0).gameObject.GetComponent<RectTransform>().anchoredPosition;
                RemoverPos.localPosition = (new Vector3(-Screen.width / 2, -Screen.height / 2)) + Input.mousePosition - Pivot * SetImageResolution.Instance.scal;
                vect = RemoverPos.anchoredPosition;
                // The remover always uses a radius of 100, whatever shadowRadius is set to.
                float removerSize = 100;
                Radius = Mathf.RoundToInt(removerSize);
                Vector2 localPosOriginal;
                RectTransformUtility.ScreenPointToLocalPointInRectangle(eyeBackImage.rectTransform, vect, Camera.main, out localPosOriginal);
                CircleMaker(Mathf.RoundToInt(localPosOriginal.x), Mathf.RoundToInt(localPosOriginal.y), Radius);
                eyeBackImage.sprite.texture.Apply();
            }
    }
    /// <summary>
    /// Fills a disc by walking x from 0 to r. For each x, y runs from 0 to ceil(sqrt(r²−x²)), and
    /// each point is mirrored into all four quadrants. For example, r=2 gives y limits of 2, 2 and
    /// 0 for x = 0, 1 and 2. Pixels on the axes are written more than once.
    /// </summary>
    private void CircleMaker(int cx, int cy, int r)
    {
        x = 0;
        while (x <= r)
        {
            d = (int)Mathf.Ceil(Mathf.Sqrt(r * r - x * x));
            y = 0;
            while (y <= d)
            {
                if (ShadowType == brushType.eyeShadowBrush)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;

                    // Copies from the shade sprite at the same coordinates, so the shade texture
                    // lines up with the eye texture pixel for pixel.
                    Color c = ShadowSprite[eIndex].texture.GetPixel(px, py);
                    eyeBackImage.sprite.texture.SetPixel(px, py, c);
                    Color ce = ShadowSprite[eIndex].texture.GetPixel(nx, py);
                    eyeBackImage.sprite.texture.SetPixel(nx, py, ce);
                    Color cs = ShadowSprite[eIndex].texture.GetPixel(px, ny);
                    eyeBackImage.sprite.texture.SetPixel(px, ny, cs);
                    Color cse = ShadowSprite[eIndex].texture.GetPixel(nx, ny);
                    eyeBackImage.sprite.texture.SetPixel(nx, ny, cse);
                }
                else if (ShadowType == brushType.Remover)
                {
                    
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;
                    eyeBackImage.sprite.texture.SetPixel(px, py, Color.clear);
                    eyeBackImage.sprite.texture.SetPixel(nx, py, Color.clear);
                    eyeBackImage.sprite.texture.SetPixel(px, ny, Color.clear);
                    eyeBackImage.sprite.texture.SetPixel(nx, ny, Color.clear);
                    
                }
                y++;
            }
            x++;
        }
    }

    /// <summary>
    /// None means no tool is active. DeactiveEyeBackBrush branches on the other two values.
    /// </summary>
    public enum brushType
    {
        None,
        eyeShadowBrush,
        Remover

    }
}
