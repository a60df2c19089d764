/*
 * While this object's trigger stays on a Shower-tagged collider, it enables that collider's
 * Animator, unless this object is Untagged. It disables that Animator on exit regardless of tag.
 */
using UnityEngine;

public class SpaWasherTool : MonoBehaviour
{
	void OnTriggerStay(Collider other)
    {
		Debug.Log ("inside Stay");
		if (this.tag == "Untagged")
			return;

		if(other.gameObject.tag == "Shower")
		{
				Debug.Log ("Inside Shower");
				if(other.gameObject.GetComponent<Animator>().enabled == false)
				{
					other.gameObject.GetComponent<Animator>().enabled = true;
				}
		}
	}

	void OnTriggerExit(Collider other)
    {
		Debug.Log ("Not Working");
		if(other.gameObject.tag == "Shower")
		{
			other.gameObject.GetComponent<Animator>().enabled = false;
		}
	}
}
