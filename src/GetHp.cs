using UnityEngine;
using UnityEngine.UI;

public class GetHp : MonoBehaviour {
	private PlayerPrefers Player;
	private Slider thisSlider;
	// Use this for initialization
	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerPrefers>();
		thisSlider = GetComponent<Slider>();
		// The maximum comes from HP once at start. Later HP changes move only the value.
		thisSlider.maxValue = Player.HP;
	}
	
	// Update is called once per frame
	void Update () {
		thisSlider.value = Player.HP;
	}
}
