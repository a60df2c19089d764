/*
 * Turns a masked ScrollRect into a paged panel. Start measures the viewport, lays each content
 * child out one page apart and stores the content offset that shows each page. It then either
 * jumps to the page saved in PlayerManager or plays an opening scrollbar sweep, which unlocks
 * input through the static IsScroll flag. A short quick drag turns one page, and a slower drag
 * snaps to the nearest stored offset. SmoothMoveToPage only sets a target: Update eases the
 * content toward it, writes the nearest page back to PlayerManager, and resets makeup tools or the
 * spa mask through IndexNumDetail. Spa scenes ignore drags and move only through SpaNextButton and
 * SpaPreviousButton.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using System;

[RequireComponent(typeof(Image))]
[RequireComponent(typeof(Mask))]
[RequireComponent(typeof(ScrollRect))]
public class ScrollSnapRectScript : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
 {
    /// <summary>
    /// Update clears this at the start of every lerp frame and sets it on the frame the content
    /// reaches its target, so IndexNumDetail runs once when a snap completes.
    /// </summary>
    private bool IsGasture = false;
    //fast swipes should be fast and short. If too long, then it is not fast swipe
    [Tooltip("Threshold time for fast swipe in seconds")]
    public float fastSwipeThresholdTime = 0.3f;
    [Tooltip("Threshold time for fast swipe in (unscaled) pixels")]
    public int fastSwipeThresholdDistance = 100;
    [Tooltip("How fast will page lerp to target position")]
    public float decelerationRate = 10f;
    [Tooltip("Set starting page index - starting from 0")]
    public int startingPage = 0;
    [Tooltip("Button to go to the previous page (optional)")]
    public GameObject prevButton;
    [Tooltip("Button to go to the next page (optional)")]
    public GameObject nextButton;

    [Tooltip("Sprite for unselected page (optional)")]
    public Sprite unselectedPage;
    [Tooltip("Sprite for selected page (optional)")]
    public Sprite selectedPage;
    [Tooltip("Container with page images (optional)")]
    public Transform pageSelectionIcons;

    /// <summary>
    /// One page width, or height on a vertical scroller, set in ManagePagePositions; a drag at
    /// least this long is not taken as a fast swipe and falls through to nearest-page snapping.
    /// </summary>
    private int _fastSwipeThresholdMaxLimit;

    private ScrollRect _scrollRectComponent;
    private RectTransform _scrollRectRect;

    private RectTransform _container;

    /// <summary>
    /// Decided in Start from the ScrollRect's direction flags; both or neither set falls back to
    /// horizontal.
    /// </summary>
    private bool _horizontal = true;

    private int _pageCount;
    private int _currentPage;

    /// <summary>
    /// While true, Update eases the container toward _lerpTo each frame.
    /// </summary>
    private bool _lerp;
    private Vector2 _lerpTo;
    /// <summary>
    /// Container anchoredPosition that shows each page, in the same order as the content's
    /// children; rebuilt by ManagePagePositions.
    /// </summary>
    private List<Vector2> _pagePositions = new List<Vector2>();

    /// <summary>
    /// False until the first OnDrag of a gesture, which then stamps the time and position that
    /// OnEndDrag measures the swipe against.
    /// </summary>
    private bool _dragging;
    private float _timeStamp;
    private Vector2 _startPosition;

    /// <summary>
    /// True only when both sprites are set and the icon container has one child per page, as
    /// checked in startPageSelection.
    /// </summary>
    private bool _showPageSelection;
    private int _previousPageSelectionIndex;
    private List<Image> _pageSelectionImages;

    //Image View
    public Image[] PivotIndicator;
    public GameObject PivotPanel;
    /// <summary>
    /// Set in Awake, so the most recently woken instance is the one other scripts reach.
    /// </summary>
    public static ScrollSnapRectScript Instance = null;
    /// <summary>
    /// Driven by WaitForInitialLearp for the opening sweep on a fresh visit.
    /// </summary>
    public Scrollbar scrollbar;
    /// <summary>
    /// Hidden by SpaNextButton and SpaPreviousButton and set active again by Update during a Spa
    /// move and by Start on a restored Spa scene.
    /// </summary>
    public GameObject[] Buttons;
    /// <summary>
    /// Gates drags and Update, and only WaitForInitialLearp sets it. Being static, it keeps its
    /// value across scene loads, so a restored scene, which skips the sweep, relies on the value
    /// left by an earlier sweep.
    /// </summary>
    internal static bool IsScroll = false;
    private void Awake() {
        Instance = this;
    }
   


    /// <summary>
    /// Order matters here: page positions must exist before ManagePage indexes them, and
    /// startPageSelection must run before ManagePageSelection.
    /// </summary>
    private void Start() {
        _scrollRectComponent = GetComponent<ScrollRect>();
        _scrollRectRect = GetComponent<RectTransform>();
        _container = _scrollRectComponent.content;
        // Each child of the content is one page.
        _pageCount = _container.childCount;

        // is it horizontal or vertical scrollrect
        if (_scrollRectComponent.horizontal && !_scrollRectComponent.vertical) {
            _horizontal = true;
        } else if (!_scrollRectComponent.horizontal && _scrollRectComponent.vertical) {
            _horizontal = false;
        } else {
            Debug.LogWarning("Confusing setting of horizontal/vertical direction. Default set to horizontal.");
            _horizontal = true;
        }

        // Hand scrolling is turned off in Spa only after the direction was read into _horizontal
        // above, so pages are still laid out and snapped horizontally.
        if(SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Spa.ToString())
        {
            _scrollRectComponent.horizontal = false;
        }

        _lerp = false;

        // init
        if (PlayerManager.IsPrivousSceneLoad)
        {
            // Returning to a scene: jump straight to the page saved in PlayerManager for that
            // scene, with no animation.
            ManagePagePositions();
            if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Makeup.ToString()) {
                // The lens panel stays visible only on page 0. The foundation eraser is hidden on
                // pages 0 and 5 and shown on all others, the same rule Update applies after each
                // snap.
                if (PlayerManager.MakeUpSelectedIndex != 0) {
                    LensMakeupChanger.Instance.LensPanelGO.SetActive(false);
                }
                if (PlayerManager.MakeUpSelectedIndex == 0 || PlayerManager.MakeUpSelectedIndex == 5) {
                    BlushMakeupChanger.Instance.foundationEraser.SetActive(false);
                }
                else {
                    BlushMakeupChanger.Instance.foundationEraser.SetActive(true);
                }
                ManagePage(PlayerManager.MakeUpSelectedIndex);
            }
            else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Dressup.ToString()) {
                ManagePage(PlayerManager.DressUpSelectedIndex);
            }
            else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Spa.ToString()) {
                ManagePage(PlayerManager.SpaSelectedIndex);
                // Spa also runs IndexNumDetail so the mask is reset for the restored page.
                IndexNumDetail(PlayerManager.SpaSelectedIndex);
            }
            startPageSelection();
            if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Makeup.ToString())
            {
                ManagePageSelection(PlayerManager.MakeUpSelectedIndex);
            }
            else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Dressup.ToString())
            {
                ManagePageSelection(PlayerManager.DressUpSelectedIndex);
            }
            else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Spa.ToString())
            {
                ManagePageSelection(PlayerManager.SpaSelectedIndex);
            }
        }
        else {
            // Fresh visit: start on the Inspector's startingPage.
            if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Spa.ToString())
                PlayerManager.SpaSelectedIndex = startingPage;
            ManagePagePositions();
            ManagePage(startingPage);
            startPageSelection();
            ManagePageSelection(startingPage);
        }

        // The optional arrow buttons move one page through SmoothMoveToPage, which clamps at the
        // ends.
        if (nextButton)
            nextButton.GetComponent<Button>().onClick.AddListener(() => { NextScreen(); });

        if (prevButton)
            prevButton.GetComponent<Button>().onClick.AddListener(() => { PreviousScreen(); });

        if (PlayerManager.IsPrivousSceneLoad)
        {
            if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Makeup.ToString())
            {
                // Every indicator gets the light tint and the saved page gets the darker one;
                // PivotIndicator is indexed by page, so it needs an entry for the saved index.
                for (int i = 0; i < PivotIndicator.Length; i++)
                {
                    PivotIndicator[i].color = new Color32(255, 255, 255, 180);
                }
                PivotIndicator[PlayerManager.MakeUpSelectedIndex].color = new Color32(111, 111, 111, 180);
                PivotPanel.SetActive(true);
                if (PlayerManager.MakeUpSelectedIndex != 0) {
                    LensMakeupChanger.Instance.LensPanelGO.SetActive(false);
                }
            }
            else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Dressup.ToString()) {
                for (int i = 0; i < PivotIndicator.Length; i++) {
                    PivotIndicator[i].color = new Color32(255, 255, 255, 180);
                }
                PivotIndicator[PlayerManager.DressUpSelectedIndex].color = new Color32(111, 111, 111, 180);
                PivotPanel.SetActive(true);
            }
            else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Spa.ToString())
            {
                for (int i = 0; i < PivotIndicator.Length; i++)
                {
                    PivotIndicator[i].color = new Color32(255, 255, 255, 180);
                }
                PivotIndicator[PlayerManager.SpaSelectedIndex].color = new Color32(111, 111, 111, 180);
                PivotPanel.SetActive(true);
                // On a restored Spa scene the step buttons are shown at once, because no sweep
                // runs.
                for (int i = 0; i < Buttons.Length; i++)
                {
                    Buttons[i].SetActive(true);
                }
            }
        }
        else
        {
            // Only a fresh visit plays the opening sweep; input stays locked until it ends.
            StartCoroutine(WaitForInitialLearp());
        }
    }

    /// <summary>
    /// Opening sweep: after a short wait it sets the scrollbar to 1, then lowers it by 0.03 every
    /// 0.03 s. That is about 34 steps, so a second or more, because each wait lasts at least one
    /// frame. The Scrollbar clamps its value to 0..1, so the step that would go below zero lands on
    /// exactly 0 and ends the loop. IsScroll is then set.
    /// </summary>
    private IEnumerator WaitForInitialLearp()
    {
        yield return new WaitForSeconds(0.01f);
        Debug.Log(scrollbar);
        scrollbar.value = 1.0f;
        yield return new WaitForSeconds(0.01f);
        while (scrollbar.value >= 0.0f)
        {
            if (scrollbar.value != 0.0f)
            {
                scrollbar.value -= 0.03f;
                yield return new WaitForSeconds(0.03f);
            }
            else
            {
                break;
            }
        }
        scrollbar.value = 0.0f;
        IsScroll = true;
    }

    /// <summary>
    /// Sizes the container to hold every page side by side and places each child. Example,
    /// horizontal, 800 wide with 3 pages: the container is 2400 wide, children sit at x = -800, 0
    /// and 800, and the stored offsets are 800, 0 and -800. A vertical scroller stacks pages
    /// downward, so with height 600 the children sit at y = 600, 0 and -600. Integer division drops
    /// odd pixels, so a width of 801 uses a half width of 400.
    /// </summary>
    void ManagePagePositions() {
        int pageWidth = 0;
        int halfPageWidth = 0;
        int pageHeight = 0;
        int halfPageHeight = 0;

        int scrollWidth = 0;
        int scrollHeight = 0;

        if (_horizontal) {
            pageWidth = (int)_scrollRectRect.rect.width;
            halfPageWidth = pageWidth / 2;
            scrollWidth = pageWidth * _pageCount;
            // A drag of a full page or more is treated as a slow drag in OnEndDrag.
            _fastSwipeThresholdMaxLimit = pageWidth;
        }
        else {
            pageHeight = (int)_scrollRectRect.rect.height;
            halfPageHeight = pageHeight / 2;
            scrollHeight = pageHeight * _pageCount;
            _fastSwipeThresholdMaxLimit = pageHeight;
        }

        // set width/height of container
        Vector2 newSize = new Vector2(scrollWidth, scrollHeight);
        _container.sizeDelta = newSize;
        Vector2 newPosition = new Vector2(scrollWidth / 2, scrollHeight / 2);
        _container.anchoredPosition = newPosition;

        _pagePositions.Clear();
        for (int i = 0; i < _pageCount; i++) {
            RectTransform child = _container.transform.GetChild(i).GetComponent<RectTransform>();
            Vector2 childPosition;
            if (_horizontal) {
                childPosition = new Vector2(i * pageWidth - scrollWidth / 2 + halfPageWidth, 0);
            }
            else {
                childPosition = new Vector2(0, -(i * pageHeight - scrollHeight / 2 + halfPageHeight));
            }
            child.anchoredPosition = childPosition;
            // The negated offset is stored because moving the container by minus a child's offset
            // cancels that child's place inside the content.
            _pagePositions.Add(-childPosition);
        }
    }

    /// <summary>
    /// Instant jump. Clamping sends -1 to page 0 and a saved index past the end to the last page.
    /// It does not clear _lerp.
    /// </summary>
    void ManagePage(int aPageIndex)
    {
        aPageIndex = Mathf.Clamp(aPageIndex, 0, _pageCount - 1);
        _container.anchoredPosition= _pagePositions[aPageIndex];
        _currentPage = aPageIndex;
    }

    /// <summary>
    /// Records only the target and the current page; the movement happens over later frames in
    /// Update, which does nothing until IsScroll is true. At either end the clamp keeps the same
    /// page, so the content re-snaps in place.
    /// </summary>
    void SmoothMoveToPage(int aPageIndex) {
        aPageIndex = Mathf.Clamp(aPageIndex, 0, _pageCount - 1);
        _lerpTo = _pagePositions[aPageIndex];
        _lerp = true;
        _currentPage = aPageIndex;
    }

    /// <summary>
    /// Resetting _previousPageSelectionIndex to -1 makes the first ManagePageSelection call record
    /// its index whatever it is.
    /// </summary>
    void startPageSelection() {
        _showPageSelection = unselectedPage != null && selectedPage != null;
        if (_showPageSelection) {
            if (pageSelectionIcons == null || pageSelectionIcons.childCount != _pageCount) {
                _showPageSelection = false;
            }
            else {
                _previousPageSelectionIndex = -1;
                _pageSelectionImages = new List<Image>();
                for (int i = 0; i < pageSelectionIcons.childCount; i++) {
                    Image image = pageSelectionIcons.GetChild(i).GetComponent<Image>();
                    _pageSelectionImages.Add(image);
                }
            }
        }
    }

    /// <summary>
    /// Records aPageIndex as the last selected page. A repeat of the stored index returns early,
    /// except on a restored scene whose saved page for the active scene is nonzero; there it
    /// records the same value again.
    /// </summary>
    void ManagePageSelection(int aPageIndex) {

        if (_previousPageSelectionIndex == aPageIndex)
        {
            if (PlayerManager.IsPrivousSceneLoad)
            {
                if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Makeup.ToString())
                {
                    if (PlayerManager.MakeUpSelectedIndex == 0)
                    {
                        return;
                    }
                }
                else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Dressup.ToString())
                {
                    if (PlayerManager.DressUpSelectedIndex == 0)
                    {
                        return;
                    }
                }
                else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Spa.ToString())
                {
                    if (PlayerManager.SpaSelectedIndex == 0)
                    {
                        return;
                    }
                }             
            }
            else
            {
                return;
            }
        }
        _previousPageSelectionIndex = aPageIndex;
    }

    /// <summary>
    /// Resets the tools for the page just reached. In Makeup every tool is reset and the lens panel
    /// hides off page 0. In Dressup it raises BottomToolSelection.IsScrollDelay and sets its
    /// itemIndex to -1. In Spa, pages 0 to 2 reset the mask sprite, and Texture2D.Apply uploads the
    /// changed pixels so the reset shows on screen.
    /// </summary>
    public void IndexNumDetail(int CurrentIndex) {
        // This block runs whatever the active scene is whenever GameManager.Index is 3, so in
        // Makeup with that index a page other than 0 resets the makeup twice.
        if (GameManager.instance.Index == 3 && CurrentIndex != 0)
        {
            LensMakeupChanger.Instance.LensPanelGO.SetActive(false);
            RessetMakeUp();
        }

        if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Makeup.ToString()) {
            if (CurrentIndex != 0) {
                LensMakeupChanger.Instance.LensPanelGO.SetActive(false);
            }
            RessetMakeUp();
        }
        else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Dressup.ToString()) {
            BottomToolSelection.IsScrollDelay = true;
			BottomToolSelection.Instance.itemIndex = -1;
        }
        else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Spa.ToString()) {
            if (CurrentIndex == 1 || CurrentIndex == 2 || CurrentIndex == 0) {
                //Reset
                SpaMaskChanger.Instance.ResetSprite();
                SpaMaskChanger.Instance.DrawArea_1.sprite.texture.Apply();
            }
        }
    }
    /// <summary>
    /// Sets each makeup tool's selection to -1 and its brush type to None, moves each tool object
    /// back to the OrignalPos stored on its ReduceSize component, and makes every colour button
    /// active again. It then starts MakeUpToolReset to toggle the tools' active flags over the next
    /// frames.
    /// </summary>
    public void RessetMakeUp() {

        Debug.Log("Inside Reset Makeup");
        BlushMakeupChanger.Instance.index = -1;
        BlushMakeupChanger.Instance.brush.GetComponent<RectTransform>().anchoredPosition = BlushMakeupChanger.Instance.brush.GetComponent<ReduceSize>().OrignalPos;
        BlushMakeupChanger.Instance.cbt = BlushMakeupChanger.brushType.None;

        EyeLeashesMakeupChanger.Instance.LashesIndex = -1;
        EyeLeashesMakeupChanger.Instance.EyeLashesBrush.GetComponent<RectTransform>().anchoredPosition = EyeLeashesMakeupChanger.Instance.EyeLashesBrush.GetComponent<ReduceSize>().OrignalPos;
        EyeLeashesMakeupChanger.Instance.eyeLinerType = EyeLeashesMakeupChanger.brushType.None;

        EyeShadowMakeupChanger.Instance.eIndex = -1;
        EyeShadowMakeupChanger.Instance.ShadowBrushGO.GetComponent<RectTransform>().anchoredPosition = EyeShadowMakeupChanger.Instance.ShadowBrushGO.GetComponent<ReduceSize>().OrignalPos;
        EyeShadowMakeupChanger.Instance.ShadowType = EyeShadowMakeupChanger.brushType.None;

        LipStickMakeupChanger.Instance.LipstickIndex = -1;
        LipStickMakeupChanger.Instance.LipstickGO.GetComponent<RectTransform>().anchoredPosition = LipStickMakeupChanger.Instance.LipstickGO.GetComponent<ReduceSize>().OrignalPos;
        LipStickMakeupChanger.Instance.lipStickType = LipStickMakeupChanger.brushType.None;

        for (int i = 0; i < BlushMakeupChanger.Instance.foundationGO.Length; i++)
        {
            BlushMakeupChanger.Instance.foundationGO[i].SetActive(true);
        }
        for (int i = 0; i < EyeLeashesMakeupChanger.Instance.EyeLashesButtons.Length; i++)
        {
            EyeLeashesMakeupChanger.Instance.EyeLashesButtons[i].SetActive(true);
        }
        for (int i = 0; i < EyeShadowMakeupChanger.Instance.eyeShadowImage.Length; i++)
        {
            EyeShadowMakeupChanger.Instance.eyeShadowImage[i].SetActive(true);
        }
        for (int i = 0; i < LipStickMakeupChanger.Instance.OriginalLipstickButtons.Length; i++)
        {
            LipStickMakeupChanger.Instance.OriginalLipstickButtons[i].SetActive(true);
        }

        StartCoroutine(MakeUpToolReset());
    }

    /// <summary>
    /// Each yield lasts until a later frame even with zero seconds. The tools' Update calls can
    /// therefore see the flags true for a frame before they are cleared together with setButtonOff.
    /// </summary>
    private IEnumerator MakeUpToolReset() {
        Debug.Log("Inside Makeup Tool Reset");
        yield return new WaitForSeconds(0.0f);
        BlushMakeupChanger.Instance.isBrush = true;
        EyeLeashesMakeupChanger.Instance.IsActive = true;
        EyeShadowMakeupChanger.Instance.IsActive = true;
        LipStickMakeupChanger.Instance.IsActive = true;
        yield return new WaitForSeconds(0.0f);
        BlushMakeupChanger.Instance.setButtonOff = true;
        BlushMakeupChanger.Instance.isBrush = false;
        EyeLeashesMakeupChanger.Instance.IsActive = false;
        EyeShadowMakeupChanger.Instance.IsActive = false;
        LipStickMakeupChanger.Instance.IsActive = false;
    }

    private void NextScreen() {
        SmoothMoveToPage(_currentPage + 1);
    }

    private void PreviousScreen() {
        SmoothMoveToPage(_currentPage - 1);
    }

    /// <summary>
    /// Linear scan by squared distance, which ranks the same as true distance without a square
    /// root. Only a strictly smaller value replaces the best, so ties keep the lower index, and an
    /// empty list returns _currentPage. Example: offsets 800, 0 and -800 with the content at 350
    /// give 202500, 122500 and 1322500, so page 1 wins.
    /// </summary>
    private int GetClosetPage() {
        Vector2 currentPosition = _container.anchoredPosition;
        float distance = float.MaxValue;
        int closetPage = _currentPage;
        for (int i = 0; i < _pagePositions.Count; i++) {
            float testDist = Vector2.SqrMagnitude(currentPosition - _pagePositions[i]);
            if (testDist < distance) {
                distance = testDist;
                closetPage = i;
            }
        }
        return closetPage;
    }

    /// <summary>
    /// Stops any running snap so the finger takes over, and clears _dragging so the first OnDrag
    /// stamps a fresh start point.
    /// </summary>
    public void OnBeginDrag(PointerEventData aEventData) {
        if (!IsScroll) return;
        if (SceneManager.GetActiveScene().name != PlayerManager.SceneNames.Spa.ToString()) {
                _lerp = false;
                _dragging = false;
           }
    }

    /// <summary>
    /// Distance is measured in the container's anchoredPosition units, and its sign is set so that
    /// a positive value always means the next page. For a horizontal drag to the left, x falls and
    /// start minus current is positive. For a vertical drag upward, y rises and current minus start
    /// is positive. Example with a page width of 800: 150 units in 0.2 s is a fast swipe and turns
    /// one page, while 900 units in 0.2 s exceeds the page-width limit and snaps to the nearest
    /// page.
    /// </summary>
    public void OnEndDrag(PointerEventData aEventData) {
        if (!IsScroll) return;
        if (SceneManager.GetActiveScene().name != PlayerManager.SceneNames.Spa.ToString()) {

                float dragDistance;
                if (_horizontal) {
                    dragDistance = _startPosition.x - _container.anchoredPosition.x;
                }
                else {
                    dragDistance = -(_startPosition.y - _container.anchoredPosition.y);
                }

                //check for fast swipe
                float timeDiff = Time.unscaledTime - _timeStamp;
                if (timeDiff < fastSwipeThresholdTime && Mathf.Abs(dragDistance) > fastSwipeThresholdDistance && Mathf.Abs(dragDistance) < _fastSwipeThresholdMaxLimit) {
                    if (dragDistance > 0) {
                        NextScreen();
                    }
                    else {
                        PreviousScreen();
                    }
                    IsGasture = true;
                }
                else {
                    //if not fast enough then calculate closest page
                    SmoothMoveToPage(GetClosetPage());
                    if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Makeup.ToString()) {
                        if (PlayerManager.MakeUpSelectedIndex != GetClosetPage()) {
                            IsGasture = true;
                        }
                    }
                    else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Dressup.ToString())
                    {
                        if (PlayerManager.DressUpSelectedIndex != GetClosetPage())
                        {
                            IsGasture = true;
                        }
                    }    
                }
                // Cleared so the next gesture's first OnDrag stamps a new start time and position.
                _dragging = false;
        }
    }

    /// <summary>
    /// The first call of a gesture only stamps the start; later calls update the selected page
    /// while page icons are in use.
    /// </summary>
    public void OnDrag(PointerEventData aEventData) {
        if (!IsScroll) return;
        if (SceneManager.GetActiveScene().name !=PlayerManager.SceneNames.Spa.ToString()) {
                if (!_dragging) {
                    _dragging = true;
                    _timeStamp = Time.unscaledTime;
                    _startPosition = _container.anchoredPosition;
                }
                else if (_showPageSelection) {
                    ManagePageSelection(GetClosetPage());
                }
        }
    }

    /// <summary>
    /// Acts only while a snap runs. The lerp factor is min(rate × dt, 1): a rate of 10 at 60 fps
    /// gives about 0.167, so each frame covers a sixth of the remaining gap, and at very low frame
    /// rates the cap of 1 jumps straight to the target.
    /// </summary>
    void Update() {
        if (!IsScroll) return;
        if (_lerp) {
            IsGasture = false;
            float decelerate = Mathf.Min(decelerationRate * Time.deltaTime, 1f);
            _container.anchoredPosition = Vector2.Lerp(_container.anchoredPosition, _lerpTo, decelerate);
            // A squared distance below 0.25 means within half a unit. The content is then placed
            // exactly on the target, and the ScrollRect's velocity is zeroed so its inertia does
            // not carry the content past the page.
            if (Vector2.SqrMagnitude(_container.anchoredPosition - _lerpTo) < 0.25f) {
                //we reached our target. stop lerping
                _container.anchoredPosition= _lerpTo;
                _lerp = false;
                IsGasture = true;
                //end swiping
                _scrollRectComponent.velocity = Vector2.zero;
            }
                // The nearest page is recomputed on every lerp frame, so the saved indices below
                // follow the content during the move and not only when it stops.
                int Cindex = GetClosetPage();
                if (_showPageSelection) {
                    ManagePageSelection(Cindex);
                }

            if (IsGasture)
            {
                IndexNumDetail(Cindex);
                IsGasture = false;
            }

            //Image View
            for (int i = 0; i < PivotIndicator.Length; i++) {
                PivotIndicator[i].color = new Color32(255, 255, 255, 180);
            }
            PivotIndicator[Cindex].color = new Color32(111, 111, 111, 180);

            // With GameManager.Index at 3, any page other than 0 hides the lens panel in every
            // scene.
            if (GameManager.instance.Index == 3 && Cindex != 0)
            {
                LensMakeupChanger.Instance.LensPanelGO.SetActive(false);
            }

            if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Makeup.ToString()) {
                PlayerManager.MakeUpSelectedIndex = Cindex;
                if (Cindex != 0) {
                    LensMakeupChanger.Instance.LensPanelGO.SetActive(false);
                }
                // The same eraser rule as in Start: hidden on pages 0 and 5, shown on all others.
                if (PlayerManager.MakeUpSelectedIndex == 0 || PlayerManager.MakeUpSelectedIndex == 5) {
                    BlushMakeupChanger.Instance.foundationEraser.SetActive(false);
                }
                else {
                    BlushMakeupChanger.Instance.foundationEraser.SetActive(true);
                }
            }
            else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Dressup.ToString()) {
                PlayerManager.DressUpSelectedIndex = Cindex;
            }
            else if (SceneManager.GetActiveScene().name == PlayerManager.SceneNames.Spa.ToString()) {
                PlayerManager.SpaSelectedIndex = Cindex;
                for (int i = 0; i < Buttons.Length; i++)
                {
                    Buttons[i].SetActive(true);
                }
            }
        }
    }


    /// <summary>
    /// Hides the step buttons, steps the saved spa page forward clamped to the last page, and
    /// resets the mask on pages 0 to 2 before the move starts. Example with 4 pages: from page 3
    /// the index clamps back to 3, the content re-snaps in place, and no reset runs.
    /// </summary>
    public void SpaNextButton()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].SetActive(false);
        }
        PlayerManager.SpaSelectedIndex += 1;
        PlayerManager.SpaSelectedIndex = Mathf.Clamp(PlayerManager.SpaSelectedIndex, 0, _pageCount - 1);

        if (PlayerManager.SpaSelectedIndex == 1 || PlayerManager.SpaSelectedIndex == 2 || PlayerManager.SpaSelectedIndex == 0) {
            //Reset
            SpaMaskChanger.Instance.ResetSprite();
            SpaMaskChanger.Instance.DrawArea_1.sprite.texture.Apply();
        }

        SmoothMoveToPage(PlayerManager.SpaSelectedIndex);
    }

    /// <summary>
    /// Mirror of SpaNextButton. From page 0 the index clamps back to 0, and the mask is still reset
    /// because 0 is in the reset range.
    /// </summary>
    public void SpaPreviousButton()
    {
        for (int i = 0; i < Buttons.Length; i++)
        {
            Buttons[i].SetActive(false);
        }
        PlayerManager.SpaSelectedIndex -= 1;
        PlayerManager.SpaSelectedIndex = Mathf.Clamp(PlayerManager.SpaSelectedIndex, 0, _pageCount - 1);


        if (PlayerManager.SpaSelectedIndex == 1 || PlayerManager.SpaSelectedIndex == 2 || PlayerManager.SpaSelectedIndex == 0) {
            //Reset
            SpaMaskChanger.Instance.ResetSprite();
            SpaMaskChanger.Instance.DrawArea_1.sprite.texture.Apply();
        }

        SmoothMoveToPage(PlayerManager.SpaSelectedIndex);
    }

}
