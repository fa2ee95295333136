using UnityEngine;

public class ShowOverdrive : MonoBehaviour {
    public GameObject End;
	// Use this for initialization
	void Start () {
	
	}
    public void Show()
    {
        // The ending object is created just before the scene change replaces the current scene.
        Instantiate(End);
        Application.LoadLevel("Intro");
    }
	// Update is called once per frame
	void Update () {
	
	}
}
