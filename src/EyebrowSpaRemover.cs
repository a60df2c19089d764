/*
 * Collects every child of Eyebrow_Left and then of Eyebrow_Right into the static EyeBrowImage
 * array at Start. When an EyeBrow-tagged collider enters this EyeBrow-tagged trigger, gravity is
 * turned on for that object. The Eyebrows image is hidden (alpha 0) and its second child shown,
 * and after half a second EyeImgReset restores both.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Eyebrow spa remover.
/// </summary>
public class EyebrowSpaRemover : MonoBehaviour
{

    public GameObject Eyebrows;
    internal static GameObject[] EyeBrowImage;
    public GameObject Eyebrow_Left;
    public GameObject Eyebrow_Right;
    void Start()
    {
        int i = 0;
        // The size is twice the left child count, so it fits only when Eyebrow_Right has as many
        // children as Eyebrow_Left; for example, 3 per side gives 6 slots.
        int size = Eyebrow_Left.transform.childCount * 2;
        EyeBrowImage = new GameObject[size];
        foreach (Transform child in Eyebrow_Left.transform)
        {
            EyeBrowImage[i] = child.gameObject;
            i++;
        }
        foreach (Transform child in Eyebrow_Right.transform)
        {
            EyeBrowImage[i] = child.gameObject;
            i++;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (gameObject.tag == "EyeBrow")
        {
            if (other.gameObject.tag == "EyeBrow")
            {
                other.gameObject.GetComponent<Rigidbody>().useGravity = true;
                Eyebrows.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
                Eyebrows.transform.GetChild(1).gameObject.SetActive(true);
                StartCoroutine(EyeImgReset());
            }
        }
    }

    IEnumerator EyeImgReset()
    {
        yield return new WaitForSeconds(0.5f);
        Eyebrows.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
        Eyebrows.transform.GetChild(1).gameObject.SetActive(false);

    }
}
