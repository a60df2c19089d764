/*
 * Shows the doll's chosen outfit and changes one clothing slot at a time when an index is picked.
 * The chosen indices live in static PlayerManager fields and the sprites come from the matching
 * ArrayHandler arrays, so Start redraws the saved choices whenever the scene loads. Dress and hair
 * always hold a value, and picking the current index again does nothing. Accessory slots toggle:
 * picking the worn index clears it to -1 and shows NonImage, where -1 means nothing is worn. Each
 * new pick spawns selectParticles at a slot anchor for one second and plays Select_Effect unless
 * PlayerManager.GameTest is set.
 */
using UnityEngine;
using UnityEngine.UI;


public class ClothChangerScript : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so it refers to the most recently loaded copy.
    /// </summary>
    public static ClothChangerScript Instance;
    [Header("-----Girl Dress1-----")]
    public Image Dress1;
    public Image Hair1;
    public Image Shoes1;
    public Image Necklace1;
    public Image EarringLeft1;
    
    public Image Purse;
    public Image goggles;
    public Image gloves;
    public Image headWears;
    public Image rEyeLens;
    [Header("-----Other -----")]
    public Sprite NonImage;
    public GameObject selectParticles;
    /// <summary>
    /// Anchors by index: 0 dress, 1 hair and headwear, 2 shoes, 3 necklace, 4 earring, and 6 and 7
    /// for gloves.
    /// </summary>
    public Transform[] position;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        UIMenuHandler.Instance.ResetButtonDone();
        // Dress and hair are read with no -1 check, so dressIndx and hairIndx must already be
        // valid indices into ClothArray and hair_Array.
        Dress1.sprite = ArrayHandler.Instance.ClothArray[PlayerManager.dressIndx];
        Hair1.sprite = ArrayHandler.Instance.hair_Array[PlayerManager.hairIndx];
        
        // A LensIndex of -1 hides the lens image entirely rather than showing NonImage.
        if (PlayerManager.LensIndex == -1)
        {
            this.rEyeLens.gameObject.SetActive(false);
        }
        else
        {
            rEyeLens.sprite = ArrayHandler.Instance.EyeLensArray[PlayerManager.LensIndex];
        }
        
        // When both a top and jeans are chosen, the full dress image is hidden so those pieces
        // show in its place.
        if (PlayerManager.IsTop && PlayerManager.IsJeans)
        {
            Dress1.gameObject.SetActive(false);
        }

        // A slot left at -1 keeps whatever sprite its Image was given in the scene.
        if (PlayerManager.shoesIndx != -1)
        {
            Shoes1.sprite = ArrayHandler.Instance.sandleArray[PlayerManager.shoesIndx];
        }
        if (PlayerManager.necklaceIndx != -1)
        {
            Necklace1.sprite = ArrayHandler.Instance.necklaceJewallryArray[PlayerManager.necklaceIndx];
        }
        if (PlayerManager.earringIndx != -1)
        {
            EarringLeft1.sprite = ArrayHandler.Instance.earringJewallryArray[PlayerManager.earringIndx];
        }
        if (PlayerManager.glovesIndex != -1)
        {
            gloves.sprite = ArrayHandler.Instance.GlovesArray[PlayerManager.glovesIndex];
        }
        if (PlayerManager.headwearsIndex != -1)
        {
            headWears.sprite = ArrayHandler.Instance.Heardwear[PlayerManager.headwearsIndex];
        }
    }

    public void DressChange(int dreesIndex)
    {
        // The early return skips the particles and sound for a pick that changes nothing.
        if(PlayerManager.dressIndx == dreesIndex)
        {
            return;
        }

        PlayerManager.dressIndx = dreesIndex;

        Dress1.sprite = ArrayHandler.Instance.ClothArray[PlayerManager.dressIndx];
        GameObject temp = Instantiate(selectParticles, position[0].position, Quaternion.identity,position[0]);
        Destroy(temp, 1f);
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("Select_Effect");
        }
        
    }

    public void HairChange(int hIndex)
    {
        print("hairIndx :- " + PlayerManager.hairIndx + ", hIndex :-" + hIndex);
        if(PlayerManager.hairIndx == hIndex)
            return;
        
        PlayerManager.hairIndx = hIndex;

        Hair1.sprite = ArrayHandler.Instance.hair_Array[PlayerManager.hairIndx];
        GameObject temp = Instantiate(selectParticles, position[1].position, Quaternion.identity,position[1]);
        Destroy(temp, 1f);
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("Select_Effect");
        }
        
    }

    public void ShoesChange(int sIndex)
    {
        // Example: with shoesIndx 3, ShoesChange(3) clears the slot to -1 with no particles or
        // sound. ShoesChange(5) then sets 5 and plays both.
        if (PlayerManager.shoesIndx == sIndex)
        {
            Shoes1.sprite = NonImage;
            PlayerManager.shoesIndx = -1;
        }
        else
        {
            PlayerManager.shoesIndx = sIndex;
            Shoes1.sprite = ArrayHandler.Instance.sandleArray[PlayerManager.shoesIndx];
            GameObject temp = Instantiate(selectParticles, position[2].position, Quaternion.identity,position[2]);
            Destroy(temp, 1f);
            if (!PlayerManager.GameTest)
            {
                AudioScript.Instance.PlayMusicSound("Select_Effect");
            }
            
        }
    }

    public void NeckLaceChange(int nIndex)
    {
        if (PlayerManager.necklaceIndx == nIndex)
        {
            Necklace1.sprite = NonImage;
            PlayerManager.necklaceIndx = -1;
        }
        else
        {
            PlayerManager.necklaceIndx = nIndex;
            Necklace1.sprite = ArrayHandler.Instance.necklaceJewallryArray[PlayerManager.necklaceIndx];
            GameObject temp = Instantiate(selectParticles, position[3].position, Quaternion.identity,position[3]);
            Destroy(temp, 1f);
            if (!PlayerManager.GameTest)
            {
                AudioScript.Instance.PlayMusicSound("Select_Effect");
            }
            
        }
    }

    public void EairringChange(int eIndex)
    {
        if(PlayerManager.earringIndx == eIndex)
        {
            EarringLeft1.sprite = NonImage;
            PlayerManager.earringIndx = -1;
            
        }
        else
        {
            PlayerManager.earringIndx = eIndex;
            EarringLeft1.sprite = ArrayHandler.Instance.earringJewallryArray[PlayerManager.earringIndx];
            GameObject temp = Instantiate(selectParticles, position[4].position, Quaternion.identity,position[4]);
            Destroy(temp, 1f);
            if (!PlayerManager.GameTest)
            {
                AudioScript.Instance.PlayMusicSound("Select_Effect");
            }
            
        }
    }

    public void GlovesChange(int gIndex)
    {
        if (PlayerManager.glovesIndex == gIndex)
        {
            gloves.sprite = NonImage;
            PlayerManager.glovesIndex = -1;
        }
        else
        {
            PlayerManager.glovesIndex = gIndex;
            gloves.sprite = ArrayHandler.Instance.GlovesArray[PlayerManager.glovesIndex];
            // Gloves spawn two particle bursts, one at each of anchors 6 and 7, and both are
            // destroyed after one second.
            GameObject temp = Instantiate(selectParticles, position[6].position, Quaternion.identity,position[6]);
            GameObject temp1 = Instantiate(selectParticles, position[7].position, Quaternion.identity,position[7]);
            Destroy(temp, 1f);
            Destroy(temp1, 1f);
            if (!PlayerManager.GameTest)
            {
                AudioScript.Instance.PlayMusicSound("Select_Effect");
            }
            
        }
    }
    public void HeadwaerChange(int hIndex)
    {
        if (PlayerManager.headwearsIndex == hIndex)
        {
            headWears.sprite = NonImage;
            PlayerManager.headwearsIndex = -1;
        }
        else
        {
            PlayerManager.headwearsIndex = hIndex;
            headWears.sprite = ArrayHandler.Instance.Heardwear[PlayerManager.headwearsIndex];
            
            // Headwear reuses the hair anchor at index 1 for its particles.
            GameObject temp = Instantiate(selectParticles, position[1].position, Quaternion.identity,position[1]);
            Destroy(temp, 1f);
            if (!PlayerManager.GameTest)
            {
                AudioScript.Instance.PlayMusicSound("Select_Effect");
            }
            
        }
    }
}
