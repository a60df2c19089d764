/*
 * Captures the RectTransform's anchored position and world rotation once at Start, into public
 * fields.
 */
using UnityEngine;

public class ReduceSize : MonoBehaviour {

    public Vector3 OrignalPos;
    private int count;
    public Quaternion OrignalRotation;
    // Use this for initialization
    void Start ()
    {
        OrignalPos = this.GetComponent<RectTransform>().anchoredPosition;
        OrignalRotation = this.transform.rotation;
    }
}
