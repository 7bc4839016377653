/*
 * Records gaze state in isExplode, which UILabel.VRShowLabel reads, and tints the object red while
 * gazed at.
 */
using UnityEngine;

public class VRLabel : MonoBehaviour
{
    public bool isExplode;
    void Start()
    {
        SetGazedAt(false);
    }

    void Update()
    {
    }

    public void SetGazedAt(bool gazedAt)
    {
        isExplode = gazedAt;
        GetComponent<Renderer>().material.color = gazedAt ? Color.red : Color.white;
    }
}
