/*
 * When this Steam-tagged trigger touches a Pimple-tagged image, it swaps in the reduced pimple
 * sprite.
 */
using UnityEngine;

public class SpaSteamFace : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
    {
		if(this.gameObject.tag == "Steam" && other.gameObject.tag == "Pimple")
        {
			other.gameObject.GetComponent<UnityEngine.UI.Image>().sprite = SpaMaskChanger.Instance.Pimple_Reduced;
		}
	}
}
