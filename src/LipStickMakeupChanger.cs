/*
 * Paints lipstick onto the lip texture, or erases it, by writing pixels into LipsTickActualImage's
 * texture around a dragged stick. Choosing a colour through LipStickGameObjectChanger or
 * LongButtonPress sets LipstickIndex and shows the stick. ActivateLipstickBrush arms a tool and
 * locks horizontal scrolling. Update then follows the pointer each frame and stamps a circle
 * through CircleMaker, and DeActivateLipstickBrush restores the tools and scrolling. Painting
 * reads LipSprites[LipstickIndex], so a colour must be chosen first.
 */
using UnityEngine;
using UnityEngine.UI;
public class LipStickMakeupChanger : MonoBehaviour
{
    public ScrollSnapRectScript stopHorizontalMovement;
    /// <summary>
    /// Assigned in Awake, so it refers to the latest instance to awake.
    /// </summary>
    public static LipStickMakeupChanger Instance;
    public brushType lipStickType;
    public bool IsActive;
    public bool setButtonOff;
    public Image LipsTickActualImage;
    public GameObject LipstickGO;
    public GameObject LipstickRemover;
    public float circleRadius;
    public Sprite[] LipSprites;
    public Sprite[] LipStickSprite;
    public GameObject[] OriginalLipstickButtons;
    RectTransform StickPos;
    RectTransform RemoverPos;
    int Radius = 50;
    /// <summary>
    /// -1 means no colour is chosen. Other values index LipStickSprite, OriginalLipstickButtons and
    /// LipSprites.
    /// </summary>
    public int LipstickIndex = -1;
    /// <summary>
    /// Working values for CircleMaker, reused on every call.
    /// </summary>
    int x, y, px, nx, py, ny, d;
    Vector3 StickStartPos;
    public RectTransform LipstickPos;
    /// <summary>
    /// Holds the eraser's anchored position from activation, so deactivation can return it there.
    /// </summary>
    Vector3 pos = new Vector3();
    private void Awake()
    {
        Instance = this;
        
       
        // A makeup reset clears the lip texture before use.
        if (PlayerManager.IsMakeUpReset)
        {
            ResetSprite();
            LipsTickActualImage.sprite.texture.Apply();
        }
    }
    public void ResetSprite()
    {
        // Overwrites every pixel of the sprite's texture with transparent and uploads it. The
        // texture must be readable.
        Color[] textureData = LipsTickActualImage.sprite.texture.GetPixels();
        for (int j = 0; j < textureData.Length; j++)
        {
            textureData[j] = Color.clear;
        }
        LipsTickActualImage.sprite.texture.SetPixels(textureData);
        LipsTickActualImage.sprite.texture.Apply();
    }

    private void Start()
    {
        StickPos = LipstickGO.GetComponent<RectTransform>();
        RemoverPos = LipstickRemover.GetComponent<RectTransform>();
    }
    /// <summary>
    /// Shows the stick with the chosen colour and makes every colour button visible. The same index
    /// twice changes nothing.
    /// </summary>
    public void LipStickGameObjectChanger(int lipIndex)
    {
        if(LipstickIndex !=lipIndex)
        {
            LipstickIndex = lipIndex;
            LipstickGO.SetActive(true);
            LipstickGO.GetComponent<Image>().sprite = LipStickSprite[lipIndex];
            for (int i = 0; i < OriginalLipstickButtons.Length; i++)
            {
                OriginalLipstickButtons[i].SetActive(true);
                
            }
        } 
    }
    public void ActivateLipstickBrush(string item)
    {
        // Recorded whether or not a tool ends up active.
        pos = LipstickRemover.GetComponent<RectTransform>().anchoredPosition;
        // The stick needs a chosen colour. The eraser needs the tool selection index to be 4.
        if(item=="LipStick" && LipstickIndex != -1)
        {
            IsActive = true;
            lipStickType = brushType.LipStick;
        }
        else if(item=="Remover" && ButtonToolSelection.Instance.itemIndex == 4)
        {
            IsActive = true;
            lipStickType = brushType.Eraser;
        }
        

       // Scrolling is locked even if neither tool was armed.
       stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = false;
    }
    /// <summary>
    /// Selects the colour, hides its button and arms the stick immediately. For example, Index 1
    /// from LipstickIndex -1 leaves every button shown except button 1. A press on the current
    /// colour is ignored.
    /// </summary>
    public void LongButtonPress(int Index)
    {
       if(LipstickIndex != Index)
        {
            setButtonOff = false;
            LipstickIndex = Index;
            LipstickGO.SetActive(true);
            LipstickGO.GetComponent<Image>().sprite = LipStickSprite[Index];
            for (int i = 0; i < OriginalLipstickButtons.Length; i++)
            {
                OriginalLipstickButtons[i].SetActive(true);
            }
            OriginalLipstickButtons[Index].SetActive(false);
            PlayerManager.isLongPress = true;
            ActivateLipstickBrush("LipStick");
        }
    }
    /// <summary>
    /// The stick returns to LipstickPos and loses its colour. The eraser returns to pos with the
    /// rotation stored in ReduceSize.
    /// </summary>
    public void DeActivateLipstickBrush()
    {
        if (lipStickType == brushType.LipStick)
        {
            LipstickGO.GetComponent<RectTransform>().localPosition = LipstickPos.localPosition;
            for (int i = 0; i < OriginalLipstickButtons.Length; i++)
            {
                OriginalLipstickButtons[i].SetActive(true);
            }
            IsActive = false;
            lipStickType = brushType.None;
            LipstickIndex = -1;
            setButtonOff = false;
            stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
        }
        else if (lipStickType == brushType.Eraser)
        {
            Debug.Log("Inside Deactivate");
            LipstickRemover.GetComponent<RectTransform>().anchoredPosition = pos;
            LipstickRemover.transform.rotation = LipstickRemover.GetComponent<ReduceSize>().OrignalRotation;
            IsActive = false;
            lipStickType = brushType.None;
            stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
            setButtonOff = false;
        }
        // Applies in every case, including when no tool was active.
        LipstickIndex = -1;
        stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;

    }
 
  

    private void Update()
    {
        // When setButtonOff has been set and no tool is active, scrolling is re-enabled once and
        // the flag is cleared.
        if (!IsActive && setButtonOff)
        {
            Debug.Log("Brush is off and button is off");
            stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
            setButtonOff = false;
        }
        if (!IsActive)
            return;
        Vector2 vect = Vector2.zero;

        if (lipStickType == brushType.LipStick)
        {
            Vector3 Pivot = LipstickGO.transform.GetChild(0).gameObject.GetComponent<RectTransform>().anchoredPosition;
            // Centres the pointer position on the screen and subtracts the scaled offset of the
            // first child, so the child tracks the pointer.
            StickPos.localPosition = (new Vector3(-Screen.width / 2, -Screen.height / 2)) + Input.mousePosition - Pivot * SetImageResolution.Instance.scal;
            vect = StickPos.anchoredPosition;
            Radius = Mathf.RoundToInt(circleRadius);
            Vector2 localPosOriginal;

            // The stick's anchored position goes in as the screen point. The rounded local point
            // becomes the texture pixel at the circle's centre.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(LipsTickActualImage.rectTransform, vect, Camera.main, out localPosOriginal);
            CircleMaker(Mathf.RoundToInt(localPosOriginal.x), Mathf.RoundToInt(localPosOriginal.y), Radius);
            LipsTickActualImage.sprite.texture.Apply();
        }
        else if (lipStickType == brushType.Eraser)
        {
            Vector3 Pivot = LipstickRemover.transform.GetChild(0).gameObject.GetComponent<RectTransform>().anchoredPosition;
            RemoverPos.localPosition = (new Vector3(-Screen.width / 2, -Screen.height / 2)) + Input.mousePosition - Pivot * SetImageResolution.Instance.scal;
            vect = RemoverPos.anchoredPosition;
            // The eraser radius is fixed at 100 and ignores circleRadius.
            float removerSize = 100;
            Radius = Mathf.RoundToInt(removerSize);
            Vector2 localPosOriginal;

            RectTransformUtility.ScreenPointToLocalPointInRectangle(LipsTickActualImage.rectTransform, vect, Camera.main, out localPosOriginal);
            CircleMaker(Mathf.RoundToInt(localPosOriginal.x), Mathf.RoundToInt(localPosOriginal.y), Radius);
            LipsTickActualImage.sprite.texture.Apply();
        }
       
    }
    /// <summary>
    /// Fills a disc of radius r in quarter-circle steps mirrored into four quadrants. y runs up to
    /// ceil(sqrt(r²−x²)), so r=3 gives y limits of 3, 3, 3 and 0 for x = 0 to 3.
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
                if (lipStickType == brushType.LipStick)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;

                    // Takes each colour from the same coordinates in the chosen lip sprite, so
                    // that sprite must line up with the lip texture.
                    Color c = LipSprites[LipstickIndex].texture.GetPixel(px, py);
                    LipsTickActualImage.sprite.texture.SetPixel(px, py, c);
                    Color ce = LipSprites[LipstickIndex].texture.GetPixel(nx, py);
                    LipsTickActualImage.sprite.texture.SetPixel(nx, py, ce);
                    Color cs = LipSprites[LipstickIndex].texture.GetPixel(px, ny);
                    LipsTickActualImage.sprite.texture.SetPixel(px, ny, cs);
                    Color cse = LipSprites[LipstickIndex].texture.GetPixel(nx, ny);
                    LipsTickActualImage.sprite.texture.SetPixel(nx, ny, cse);
                }
                else if (lipStickType == brushType.Eraser)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;
                    LipsTickActualImage.sprite.texture.SetPixel(px, py, Color.clear);
                    LipsTickActualImage.sprite.texture.SetPixel(nx, py, Color.clear);
                    LipsTickActualImage.sprite.texture.SetPixel(px, ny, Color.clear);
                    LipsTickActualImage.sprite.texture.SetPixel(nx, ny, Color.clear);
                }
                y++;
            }
            x++;
        }
    }

  

    /// <summary>
    /// The tool state read by Update and CircleMaker. None means nothing paints.
    /// </summary>
    public enum brushType
    {
        None,
        LipStick,
        Eraser
       
    }
}
