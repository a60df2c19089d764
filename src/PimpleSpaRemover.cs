/*
 * Publishes itself as the static Instance in Awake and fills the static pimple_Img array with the
 * direct children of pimple at Start. While a Pimple-tagged collider overlaps this Pimple-tagged
 * trigger, that collider's Animator is enabled, and exiting the trigger disables it again.
 */
using UnityEngine;

/// <summary>
/// Pimple spa remover.
/// </summary>
public class PimpleSpaRemover : MonoBehaviour
{
    public static PimpleSpaRemover Instance;
    internal static GameObject[] pimple_Img;
    public GameObject pimple;
    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        int i = 0;
        int size = pimple.transform.childCount;
        pimple_Img = new GameObject[size];
        foreach (Transform child in pimple.transform)
        {
            pimple_Img[i] = child.gameObject;
            i++;
        }
    }

    void OnTriggerStay(Collider other)
    {
        if (gameObject.tag == "Pimple")
        {
            if (other.gameObject.tag == "Pimple")
            {
                // OnTriggerStay fires on every physics step during the overlap, so the Animator is
                // re-enabled each step rather than once.
                other.gameObject.GetComponent<Animator>().enabled = true;
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (gameObject.tag == "Pimple")
        {
            if (other.gameObject.tag == "Pimple")
            {
                other.gameObject.GetComponent<Animator>().enabled = false;
            }
        }
    }
}
