/*
 * Builds the finished look on the final screen from the choices stored in PlayerManager and lets
 * the player cycle backgrounds. Start puts the makeup sprites set in the Inspector onto the face
 * images. It then draws dress, hair, lens and accessories from ArrayHandler with the same -1 rules
 * as the dressing screen, and spawns the particle prefab for backgroundIndex. BgChange destroys
 * that particle object, steps the background index with wraparound, saves it to
 * PlayerManager.bgIndx, and shows the matching sprite and particles.
 */
using UnityEngine;
using UnityEngine.UI;


public class FinalDollScript : MonoBehaviour
{
    public static FinalDollScript _instance;
    public Image blush, lips, eyeLeash,eyeBack, rEyeLens, gloves, headwears;
    [Header("-----------------------")]
    [Space]
    public Image dress;
    public Image hair, shoes, necklace, earring;
    [Header("-----------------------")]
    [Space]
    public Sprite foundationSprite;
    public Sprite LipStickSprite, eyeBrowsSprite, eyeShadowSprite;
    [Header("-----------------------")]
    [Space]
    public GameObject[] particles;
    public int backgroundIndex;
    public Image Bg;
    /// <summary>
    /// Holds the live particle instance so BgChange can destroy it before spawning the next one.
    /// </summary>
    public GameObject temp;
    private void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        blush.sprite = foundationSprite;
        lips.sprite = LipStickSprite;
        eyeLeash.sprite = eyeBrowsSprite;
        eyeBack.sprite = eyeShadowSprite;
        
        if (PlayerManager.LensIndex == -1)
        {
            this.rEyeLens.gameObject.SetActive(false);
        }
        else
        {
            rEyeLens.sprite = ArrayHandler.Instance.EyeLensArray[PlayerManager.LensIndex];
        }

        dress.sprite = ArrayHandler.Instance.ClothArray[PlayerManager.dressIndx];
        hair.sprite = ArrayHandler.Instance.hair_Array[PlayerManager.hairIndx];
        if (PlayerManager.IsTop && PlayerManager.IsJeans)
        {
            this.dress.gameObject.SetActive(false);
        }
        
        if (PlayerManager.shoesIndx != -1)
        {
            shoes.sprite = ArrayHandler.Instance.sandleArray[PlayerManager.shoesIndx];
        }
        if (PlayerManager.necklaceIndx != -1)
        {
            necklace.sprite = ArrayHandler.Instance.necklaceJewallryArray[PlayerManager.necklaceIndx];
        }
        if (PlayerManager.earringIndx != -1)
        {
            earring.sprite = ArrayHandler.Instance.earringJewallryArray[PlayerManager.earringIndx];
        }

        if (PlayerManager.glovesIndex != -1)
        {
            gloves.sprite = ArrayHandler.Instance.GlovesArray[PlayerManager.glovesIndex];
        }
        if (PlayerManager.headwearsIndex != -1)
        {
            headwears.sprite = ArrayHandler.Instance.Heardwear[PlayerManager.headwearsIndex];
        }
        
        // Start spawns particles for backgroundIndex but leaves Bg.sprite as set in the scene;
        // only BgChange assigns it.
        temp = Instantiate(particles[backgroundIndex], particles[backgroundIndex].transform.position, particles[backgroundIndex].transform.rotation);
       
    }

    public void BgChange()
    {
        Destroy(temp);
        if (!PlayerManager.GameTest)
        {
            AudioScript.Instance.PlayMusicSound("Select_Effect");
        }
        
        backgroundIndex++;
        // Example: with 4 backgrounds and index 3, the increment gives 4, which equals Length and
        // wraps back to 0.
        if (backgroundIndex == ArrayHandler.Instance.backgroundArray.Length)
        {
            backgroundIndex = 0;
        }
        PlayerManager.bgIndx = backgroundIndex;
        Bg.sprite = ArrayHandler.Instance.backgroundArray[PlayerManager.bgIndx];
        temp = Instantiate(particles[backgroundIndex], particles[backgroundIndex].transform.position, particles[backgroundIndex].transform.rotation);
    }
}
