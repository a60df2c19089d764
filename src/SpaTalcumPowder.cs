/*
 * While two Powder-tagged colliders overlap, it brightens the other object's grey Image by one
 * step per physics tick, starting from 226. It stops at 255 after 30 ticks.
 */
using UnityEngine;
using System;

public class SpaTalcumPowder : MonoBehaviour
{
    public static SpaTalcumPowder Instance;

    public GameObject body;
    public int dollcolor = 225;

    void Awake()
    {
        Instance = this;
    }

    void OnTriggerStay(Collider other)
    {
        if (this.gameObject.tag == "Powder" && other.gameObject.tag == "Powder" && dollcolor != 255)
        {
            dollcolor = dollcolor + 1;
			byte tmp = Convert.ToByte(dollcolor);
			other.gameObject.GetComponent<UnityEngine.UI.Image>().color = new Color32(tmp,tmp,tmp,255);
        }
    }
}
