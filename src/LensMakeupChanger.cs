/*
 * Shows the chosen contact lens on RightLens and keeps the choice in PlayerManager.LensIndex. On
 * load it restores that lens, or hides it when makeup is being reset.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class LensMakeupChanger : MonoBehaviour
{
    public static LensMakeupChanger Instance;
    public Image RightLens;
    public GameObject LensPanelGO;
    public Scrollbar LensScrollbar;
    public GameObject selectParticles;
    public Transform position;
    /// <summary>
    /// Makes the scrollbar reset happen only the first time the panel opens.
    /// </summary>
    bool IsLensActive = true;
    private void Awake()
    {
        Instance = this;
        if (PlayerManager.IsMakeUpReset)
        {
            SetImage();
        }
        else if(PlayerManager.LensIndex != -1)
        {
            RightLens.sprite = ArrayHandler.Instance.EyeLensArray[PlayerManager.LensIndex];
        }
    }
    public void SetImage()
    {
        Debug.Log("RightLens"+  RightLens);
        RightLens.gameObject.SetActive(false);
        

    }
 
    public void LensPanelActivate()
    {
        LensPanelGO.SetActive(true);
        if(IsLensActive)
        {
            IsLensActive = false;
            StartCoroutine(LensScrollValue());
        }
        
    }

    public void ChangeLens(int imageIndex)
    {
        if(!PlayerManager.GameTest)
        AudioScript.Instance.PlayMusicSound("Select_Effect");

        // Reselecting the current lens returns after the sound, so no particle effect plays.
        if (PlayerManager.LensIndex == imageIndex)
            return;
        PlayerManager.LensIndex = imageIndex;
        RightLens.gameObject.SetActive(true);
        RightLens.sprite = ArrayHandler.Instance.EyeLensArray[PlayerManager.LensIndex];


        // The effect is parented to position and removed after one second.
        GameObject effect = Instantiate(selectParticles, position.position, Quaternion.identity, position);
        Destroy(effect, 1f);

    }
    IEnumerator LensScrollValue()
    {
        // Yields once, so the scrollbar value is set after the panel has been activated.
        yield return new WaitForSeconds(0f);
        LensScrollbar.value = 0f;
        PlayerManager.IsLensScroll = true;
    }
   
}
