using UnityEngine;

/// <summary>
/// Plays one AudioSource on this object, chosen at random.
/// </summary>
public class RandomOst : MonoBehaviour {
    public AudioSource[] thisSource;
	// Use this for initialization
	void Awake () {
        thisSource = GetComponents<AudioSource>();
        // The upper bound is exclusive, so every index is valid; throws if no AudioSource is
        // attached.
        thisSource[Random.Range(0, thisSource.Length)].Play();
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
