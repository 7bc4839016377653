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
        // Each call flips isExplode regardless of gazedAt, Start included.
        isExplode = !isExplode;
        GetComponent<Renderer>().material.color = gazedAt ? Color.red : Color.white;
    }
}
