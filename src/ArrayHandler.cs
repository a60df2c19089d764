/*
 * Holds the sprite sets for dress-up and makeup items plus particle objects, all assigned in the
 * Inspector. The first instance to wake becomes Instance and survives scene loads.
 * PlayerManager.IsArrayHandler records that this has happened, so later copies do not replace it
 * and stay ordinary scene objects.
 */
using UnityEngine;

public class ArrayHandler : MonoBehaviour
{
    public static ArrayHandler Instance;

    [Header("-------WomenDressUp--------")]
    public Sprite[] ClothArray;
    public Sprite[] hair_Array;
    public Sprite[] necklaceJewallryArray;
    public Sprite[] sandleArray;
    public Sprite[] earringJewallryArray;
    public Sprite[] backgroundArray;
    public Sprite[] GlovesArray;
    public Sprite[] Heardwear;
    public GameObject[] partical;

    [Header("-------MakeUp--------")]
    public Sprite[] EyeLensArray;
    public Sprite[] BlushArray;
    public Sprite[] EyeShadowArray;
    public Sprite[] EyeLaeshesArray;
    public Sprite[] LipArray;
    
    void Awake()
    {
        if (!PlayerManager.IsArrayHandler)
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
            PlayerManager.IsArrayHandler = true;
        }
    }
}
