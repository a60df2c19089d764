/*
 * Shows one inventory panel at a time and animates the scrollbar that goes with it. ToolSelection
 * records the index, resets that panel's scrollbar to 0 and starts SideItemOpen. After a yield,
 * SideItemOpen swaps the visible panel and sets the static PlayerManager.IsScrolllerp flag, and
 * Update then drives the scrollbar toward 1 until it clears the flag. ButtonToolSelection reads
 * the same flag and drives its own scrollbar toward 0. Four button handlers start coroutines that
 * step the current panel's scrollbar or menuScrollBar to one end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BriviRel;

public class BottomToolSelection : MonoBehaviour
{

    public static BottomToolSelection Instance;
    public GameObject[] InventoryPanelSelection;
    public Scrollbar[] InventoryPanelScroll;
    Scrollbar scrollbarSidePanel;
    public Scrollbar menuScrollBar;
    public GameObject Girl;
    /// <summary>
    /// Starts at 1, so if Start passes 1, ToolSelection returns at once and scrollbarSidePanel
    /// stays on element 0.
    /// </summary>
    public int itemIndex = 1;
    internal static bool IsScrollDelay = true;
    
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        scrollbarSidePanel = InventoryPanelScroll[0];
        ToolSelection(PlayerManager.DressUpButtonSelectedIndex);
    }
    void Update()
    {
        if (PlayerManager.IsScrolllerp)
        {
            // Moves at most 3 units per second, so a full 0 to 1 travel takes about a third of a
            // second.
            scrollbarSidePanel.value = Mathf.MoveTowards(scrollbarSidePanel.value, 1f, Time.deltaTime * 3);
            // Compares to just under 1 so the flag clears once the value has effectively arrived.
            if (scrollbarSidePanel.value >= 0.99999)
            {
                PlayerManager.IsScrolllerp = false;
            }
        }
    }



    

    public void ToolSelection(int toolIndex)
    {
        // Picking the panel already shown does nothing, so its scroll position is kept.
        if (itemIndex == toolIndex) return;
        itemIndex = toolIndex;
        // Stops Update from moving the new scrollbar before its panel has been shown.
        PlayerManager.IsScrolllerp = false;
        scrollbarSidePanel = InventoryPanelScroll[toolIndex];
        scrollbarSidePanel.value = 0;
        StartCoroutine(SideItemOpen());
    }

    IEnumerator SideItemOpen()
    {
        yield return new WaitForSeconds(0);
        for (int i = 0; i < InventoryPanelSelection.Length; i++)
        {
            if (InventoryPanelSelection[i].activeSelf)
            {
                InventoryPanelSelection[i].SetActive(false);
            }
        }
        // Indexes with itemIndex, so InventoryPanelSelection and InventoryPanelScroll must line up
        // element for element.
        InventoryPanelSelection[itemIndex].SetActive(true);
        PlayerManager.IsScrolllerp = true;
    }

    public void ScrollBottomUp()
    {
        StartCoroutine(WaitForBottomUpLearp());
    }

    public void ScrollBottomDown()
    {
        StartCoroutine(WaitForBottomDownLearp());
    }

    public void ScrollInvUp()
    {
        StartCoroutine(WaitForUpLearp());
    }
    public void ScrollInvDown()
    {
        StartCoroutine(WaitForDownLearp());
    }

    IEnumerator WaitForDownLearp()
    {

        yield return new WaitForSeconds(0.01f);
        scrollbarSidePanel = InventoryPanelScroll[itemIndex];
        while (scrollbarSidePanel.value >= 0)
        {
            if (scrollbarSidePanel.value != 0)
            {
                // The target is always 0.3 below, so each step is min(deltaTime*3, 0.3), about
                // 0.05 every 0.03 seconds at 60 fps; Scrollbar clamps to 0..1, so the value
                // reaches exactly 0 and the loop breaks.
                scrollbarSidePanel.value = Mathf.MoveTowards(scrollbarSidePanel.value, (scrollbarSidePanel.value - 0.3f), Time.deltaTime * 3);
                yield return new WaitForSeconds(0.03f);
            }
            else
            {
                break;
            }
        }
        scrollbarSidePanel.value = 0;
    }

    IEnumerator WaitForUpLearp()
    {

        yield return new WaitForSeconds(0.01f);
        scrollbarSidePanel = InventoryPanelScroll[itemIndex];
        while (scrollbarSidePanel.value <= 1)
        {
            if (scrollbarSidePanel.value != 1)
            {
                scrollbarSidePanel.value = Mathf.MoveTowards(scrollbarSidePanel.value, (scrollbarSidePanel.value + 0.3f), Time.deltaTime * 3);
                yield return new WaitForSeconds(0.03f);
            }
            else
            {
                break;
            }
        }
        scrollbarSidePanel.value = 1;

    }

    IEnumerator WaitForBottomDownLearp()
    {

       

        yield return new WaitForSeconds(0.01f);
        // Same stepping as the side-panel coroutines, but on the single menuScrollBar, independent
        // of itemIndex.
        while (menuScrollBar.value >= 0)
        {
            if (menuScrollBar.value != 0)
            {
                menuScrollBar.value = Mathf.MoveTowards(menuScrollBar.value, (menuScrollBar.value - 0.3f), Time.deltaTime * 3);
                yield return new WaitForSeconds(0.03f);
            }
            else
            {
                break;
            }
        }
        menuScrollBar.value = 0;

    }
    
    IEnumerator WaitForBottomUpLearp()
    {

        

        yield return new WaitForSeconds(0.01f);
        while (menuScrollBar.value <= 1)
        {
            if (menuScrollBar.value != 1)
            {
                menuScrollBar.value = Mathf.MoveTowards(menuScrollBar.value, (menuScrollBar.value + 0.3f), Time.deltaTime * 3);
                yield return new WaitForSeconds(0.03f);
            }
            else
            {
                break;
            }
        }
        menuScrollBar.value = 1;
    }
}
