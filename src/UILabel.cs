/*
 * Shows a label above this object in the language stored under the "isEnglish" preference. Every
 * frame the label is placed at the object's position plus btnOffset and turned to the main
 * camera's rotation. ShowLabel toggles it on click. VRShowLabel follows gaze, but only while the
 * linked VRLabel reports isExplode.
 */
using UnityEngine;

public class UILabel : MonoBehaviour {

	public RectTransform labelEN;
	public RectTransform labelAR;
	public Vector3 btnOffset;
	private Vector3 btnPos;
    public bool isVisible;
	public VRLabel mgr;
    // Use this for initialization
    void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () {
		btnPos = this.transform.position + btnOffset;
		labelEN.transform.position = btnPos;
		labelEN.transform.rotation = Camera.main.transform.rotation;
		labelAR.transform.position = btnPos;
		labelAR.transform.rotation = Camera.main.transform.rotation;
        if (isVisible)
        {
            this.GetComponent<MeshRenderer>().materials[0].color = Color.red;
            // Any stored value other than "true", including none, shows the Arabic label.
            if (PlayerPrefs.GetString("isEnglish") == "true")
            {
                labelEN.gameObject.SetActive(true);
                labelAR.gameObject.SetActive(false);
            }
            else
            {
                labelEN.gameObject.SetActive(false);
                labelAR.gameObject.SetActive(true);
            }
        }

        else
        {
            this.GetComponent<MeshRenderer>().materials[0].color = Color.white;
            labelEN.gameObject.SetActive(false);
            labelAR.gameObject.SetActive(false);
        }
    }

    public void ShowLabel()
    {
        isVisible = !isVisible;
        Debug.Log("UILabel : showlabel called: " + gameObject.name);

    }
	public void VRShowLabel(bool gazedAt)
	{
		// While mgr.isExplode is false, gaze leaves both visibility and colour unchanged.
		if (mgr.isExplode) 
		{
			isVisible = gazedAt;
			GetComponent<Renderer>().material.color = gazedAt ? Color.red : Color.white;
		}
	} 
}
