/*
 * Picks the active dress-up tool panel and records the choice in
 * PlayerManager.DressUpButtonSelectedIndex, which BottomToolSelection reads at Start. It works
 * like BottomToolSelection, but it sets the chosen scrollbar to 1, and while the shared
 * IsScrolllerp flag is set, Update moves it toward 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using BriviRel;

public class ButtonToolSelection : MonoBehaviour
{

    public static ButtonToolSelection Instance;
    public GameObject[] InventoryPanelSelection;
    public Scrollbar[] InventoryPanelScroll;
    public  Scrollbar scrollbarSidePanel;
    /// <summary>
    /// Starts at -1 so Start's ToolSelection(0) always passes the same-index check.
    /// </summary>
    public int itemIndex = -1;
    internal static bool IsScrollDelay = true;
    
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        scrollbarSidePanel = InventoryPanelScroll[0];
        ToolSelection(0);

    }
    void Update()
    {
        if (PlayerManager.IsScrolllerp)
        {
            // Moves toward 0 at 3 units per second; clearing the shared flag also stops
            // BottomToolSelection's Update lerp.
            scrollbarSidePanel.value = Mathf.MoveTowards(scrollbarSidePanel.value, 0, Time.deltaTime * 3);
            if (scrollbarSidePanel.value <= 0)
            {
                PlayerManager.IsScrolllerp = false;
            }
        }
        
    }

    public void ToolSelection(int toolIndex)
    {
        if (itemIndex == toolIndex) return;
        itemIndex = toolIndex;
        PlayerManager.DressUpButtonSelectedIndex = toolIndex;
        PlayerManager.IsScrolllerp = false;
        scrollbarSidePanel = InventoryPanelScroll[toolIndex];
        Debug.Log(scrollbarSidePanel.value);
        scrollbarSidePanel.value = 1;
        Debug.Log(scrollbarSidePanel.value);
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
        InventoryPanelSelection[itemIndex].SetActive(true);
        PlayerManager.IsScrolllerp = true;
    }

}
