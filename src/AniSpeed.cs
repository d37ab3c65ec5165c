using UnityEngine;

public class AniSpeed : MonoBehaviour {

    public float m_speed;

    // Use this for initialization
    void Start () {
	    // Needs an Animation here with a state named "Take 001", else this throws.
	    this.GetComponent<Animation>()[ "Take 001"].speed = m_speed ;

    }
}
