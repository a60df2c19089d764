/*
 * Lets the player paint a chosen cheek shade onto a transparent overlay texture, or erase it, by
 * dragging a brush or an eraser across the face. A shade button call (ChicksChange or
 * LongButtonPress) sets index, and ActiveFoundationBrush arms a tool and locks the carousel's
 * horizontal scrolling. Update then stamps a filled circle under the pointer every frame, copying
 * pixels from the matching shade sprite or writing transparent ones. When the touch lifts, Update
 * ends strokes here and on the eyelash, eyeshadow and lipstick changers, then clears
 * PlayerManager.isLongPress.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlushMakeupChanger : MonoBehaviour
{

    #region public variables

    public ScrollSnapRectScript stopHorizontalMovement;
    /// <summary>
    /// Set in Awake, so other scripts reach the instance that awoke last.
    /// </summary>
    public static BlushMakeupChanger Instance;

    /// <summary>
    /// Chooses the branch Update and CircleMaker take; None means nothing is painted.
    /// </summary>
    public brushType cbt;

    /// <summary>
    /// While true, Update moves the armed tool to the pointer and paints every frame.
    /// </summary>
    public bool isBrush;

    /// <summary>
    /// Only ever cleared here; if it is true while no brush is armed, Update re-enables scrolling
    /// once and clears it.
    /// </summary>
    public bool setButtonOff;

    public enum brushType
    {
        None,
        ChicksBrush,
        Remover,
    }
    /// <summary>
    /// Overlay whose sprite texture receives the paint; GetPixels and SetPixel need that texture to
    /// be readable and writable.
    /// </summary>
    public Image foundationImage;

    public GameObject brush;
    public GameObject foundationEraser;
    /// <summary>
    /// Eraser's anchoredPosition, saved when a tool is armed and put back when an erase stroke
    /// ends.
    /// </summary>
    Vector3 pos;
    /// <summary>
    /// Paint radius in overlay pixels, rounded in Update; the eraser does not use it.
    /// </summary>
    public float circleRadius;

    /// <summary>
    /// Shade textures sampled at the same pixel coordinates as the overlay, chosen by index.
    /// </summary>
    public Sprite[] foundationSprits;
    public Sprite[] brushSprits; //Brush Index Change

    /// <summary>
    /// Shade buttons; LongButtonPress hides the pressed one and every paint release shows them all
    /// again.
    /// </summary>
    public GameObject[] foundationGO;
    #endregion

    #region private variables

    private RectTransform foundationBrushPos;
    private RectTransform RemoverPos;

    private RectTransform foundationEmptyPos;

    /// <summary>
    /// Spot the brush is sent back to when a paint stroke ends.
    /// </summary>
    public RectTransform foundationEndAnimPos;

    private Vector3 foundationStartPoint;

    //Circle
    private int Radius = 50;
    /// <summary>
    /// Loop counters and mirrored coordinates for CircleMaker, kept as fields and overwritten on
    /// each call.
    /// </summary>
    private int x, y;
    private int px, nx, py, ny, d;
    #endregion

    /// <summary>
    /// -1 means no shade is selected; every release sets it back to -1.
    /// </summary>
    [HideInInspector]
    public int index = -1;

    private void Awake()
    {
        Instance = this;
        // Painted pixels stay in the overlay's texture object, so they are cleared only when this
        // reset flag is set.
        if (PlayerManager.IsMakeUpReset)
        {
            ResetSprite();
        }
    }

    private void Start()
    {
        foundationBrushPos = brush.GetComponent<RectTransform>();
        RemoverPos = foundationEraser.GetComponent<RectTransform>();
        foundationEmptyPos = brush.GetComponent<RectTransform>();
    }

    public void ResetSprite()
    {
        // The whole pixel array is read only to get its length; every entry is then overwritten
        // with transparent.
        Color[] resetColor = foundationImage.sprite.texture.GetPixels();
        for (int i = 0; i < resetColor.Length; i++)
        {
            resetColor[i] = Color.clear;
        }

        foundationImage.sprite.texture.SetPixels(resetColor);
        // Apply uploads the changed pixels; without it the overlay would go on showing the old
        // paint.
        foundationImage.sprite.texture.Apply();
    }

    #region public Methods

    public void ChicksChange(int Index)
    {
        // Picking the shade already selected does nothing; since a release sets index to -1, the
        // same button works again afterwards.
        if (index != Index)
        {
            index = Index;
            brush.GetComponent<Image>().sprite = brushSprits[Index];
            for (int i = 0; i < foundationGO.Length; i++)
            {
                foundationGO[i].SetActive(true);
            }
        }
    }

    public void ActiveFoundationBrush(string item)
    {
        // Captured on every call, even for a paint stroke, so the eraser can be returned to where
        // it started.
        pos = foundationEraser.GetComponent<RectTransform>().anchoredPosition;
        // ChicksBrush arms painting once a shade is chosen; Remover arms the eraser only while
        // ButtonToolSelection.Instance.itemIndex is 1, and in any other case isBrush keeps its
        // value while scrolling is still locked below.
        if (item == "ChicksBrush" && index != -1)
        {
            isBrush = true;
            cbt = brushType.ChicksBrush;
        }
        else if (item == "Remover" && ButtonToolSelection.Instance.itemIndex == 1)
        {
            Debug.Log("Remover");
            isBrush = true;
            cbt = brushType.Remover;
        }
        stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = false;
    }

    public void LongButtonPress(int Index)
    {
        if (index != Index)
        {
            setButtonOff = false;
            index = Index;
            brush.GetComponent<Image>().sprite = brushSprits[Index];
            for (int i = 0; i < foundationGO.Length; i++)
            {
                foundationGO[i].SetActive(true);
            }
            // Hides the pressed shade's button while its brush is being dragged.
            foundationGO[Index].SetActive(false);
            PlayerManager.isLongPress = true;
            // index is set first, so the first Update after arming already samples the right
            // shade.
            ActiveFoundationBrush("ChicksBrush");
        }

    }

    public void DeActiveChicksBrush()
    {
        Debug.Log("Inside Deactivate");
        // Runs on every release, even with no tool armed; in that case only index and scrolling
        // are reset below.
        if (cbt == brushType.ChicksBrush)
        {
            brush.GetComponent<RectTransform>().localPosition = foundationEndAnimPos.localPosition;
            for (int i = 0; i < foundationGO.Length; i++)
            {
                foundationGO[i].SetActive(true);
            }
            isBrush = false;
            cbt = brushType.None;
            index = -1;
            setButtonOff = false;
            stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
        }
        else if (cbt == brushType.Remover)
        {
            foundationEraser.GetComponent<RectTransform>().anchoredPosition = pos;
            isBrush = false;
            cbt = brushType.None;
            stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
            setButtonOff = false;
        }
        // Reset in every case, so the next shade press counts as a change.
        index = -1;
        stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
    }

    #endregion

    #region private Methods

    private void Update()
    {
        // Any release of the primary button or touch ends the strokes on all four makeup screens.
        if (Input.GetMouseButtonUp(0))
        {
            DeActiveChicksBrush();
            EyeLeashesMakeupChanger.Instance.DeactiveEyeLashesBrush();
            EyeShadowMakeupChanger.Instance.DeactiveEyeBackBrush();
            LipStickMakeupChanger.Instance.DeActivateLipstickBrush();
            PlayerManager.isLongPress = false;
        }

        if (!isBrush && setButtonOff)
        {
            Debug.Log("Brush is off and button is off");
            stopHorizontalMovement.gameObject.GetComponent<ScrollRect>().horizontal = true;
            setButtonOff = false;
        }

        if (!isBrush)
            return;
        Vector2 localPoint = Vector2.zero;

        if (cbt == brushType.ChicksBrush)
        {
            // This local hides the field pos, so the saved eraser position is left alone; it is
            // the child's offset, which is scaled and subtracted so that the child, not the brush
            // centre, sits under the pointer.
            Vector3 pos = brush.transform.GetChild(0).gameObject.GetComponent<RectTransform>().anchoredPosition;
            // Moves the origin from the screen's bottom-left corner to its centre: on a 1080x1920
            // screen, a pointer at (540, 960) with a zero child offset gives localPosition (0, 0).
            foundationBrushPos.transform.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition - pos * SetImageResolution.Instance.scal;
            // The brush's anchoredPosition is what gets passed below as the screen point.
            localPoint = foundationBrushPos.anchoredPosition;

            // For example, a circleRadius of 12.6 gives a radius of 13.
            Radius = Mathf.RoundToInt(circleRadius);
            Vector2 mousePos = Vector2.zero;
            //Set Circle 
            RectTransformUtility.ScreenPointToLocalPointInRectangle(foundationImage.rectTransform, localPoint, Camera.main, out mousePos);
            // The rounded local point in the overlay's rect is used directly as the texture pixel
            // for the circle centre.
            CircleMaker(Mathf.RoundToInt(mousePos.x), Mathf.RoundToInt(mousePos.y), Radius);

            //set image pixcels
            foundationImage.sprite.texture.Apply();
        }

        else if (cbt == brushType.Remover)
        {
            Vector3 pos = foundationEraser.transform.GetChild(0).gameObject.GetComponent<RectTransform>().anchoredPosition;
            RemoverPos.transform.localPosition = new Vector3(-Screen.width / 2, -Screen.height / 2) + Input.mousePosition - pos * SetImageResolution.Instance.scal;
            localPoint = RemoverPos.anchoredPosition;

            // The eraser always uses radius 100, whatever circleRadius holds.
            Radius = 100;
            //Set Circle 
            Vector2 mousePos = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(foundationImage.rectTransform, localPoint, Camera.main, out mousePos);
            CircleMaker(Mathf.RoundToInt(mousePos.x), Mathf.RoundToInt(mousePos.y), Radius);

            //set image pixcels
            foundationImage.sprite.texture.Apply();
        }
    }

    /// <summary>
    /// Fills a disc by walking x from 0 to r and, for each x, y from 0 to the column height d,
    /// writing the four mirrored points (cx±x, cy±y). For r = 2: x=0 gives d=2, x=1 gives
    /// d=ceil(√3)=2 and x=2 gives d=0, so the disc is 5 pixels across. Points on the axes are
    /// written twice with the same value.
    /// </summary>
    void CircleMaker(int cx, int cy, int r)
    {
        for (x = 0; x <= r; x++)
        {
            // Ceil rounds the column height up: for r=3 and x=2, √5≈2.24 becomes 3.
            d = (int)Mathf.Ceil(Mathf.Sqrt(r * r - x * x));
            for (y = 0; y <= d; y++)
            {

                if (cbt == brushType.ChicksBrush)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;

                    #region CirclePOints
                    // Copies the shade's own pixel from the same spot, so the overlay shows the
                    // shade's shape and alpha, not a flat colour.
                    Color colorPx = foundationSprits[index].texture.GetPixel(px, py);
                    foundationImage.sprite.texture.SetPixel(px, py, colorPx);

                    Color colorNx = foundationSprits[index].texture.GetPixel(nx, py);
                    foundationImage.sprite.texture.SetPixel(nx, py, colorNx);

                    Color colorNy = foundationSprits[index].texture.GetPixel(px, ny);
                    foundationImage.sprite.texture.SetPixel(px, ny, colorNy);

                    Color colorNyNx = foundationSprits[index].texture.GetPixel(nx, ny);
                    foundationImage.sprite.texture.SetPixel(nx, ny, colorNyNx);
                    #endregion
                }

                else if (cbt == brushType.Remover)
                {
                    px = cx + x;
                    nx = cx - x;
                    py = cy + y;
                    ny = cy - y;

                    // The eraser writes transparent pixels, removing any shade at these points.
                    foundationImage.sprite.texture.SetPixel(px, py, Color.clear);

                    foundationImage.sprite.texture.SetPixel(nx, py, Color.clear);

                    foundationImage.sprite.texture.SetPixel(px, ny, Color.clear);

                    foundationImage.sprite.texture.SetPixel(nx, ny, Color.clear);
                }
            }
        }
    }
    #endregion
}
