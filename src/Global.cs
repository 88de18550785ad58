using UnityEngine;

public class Global : MonoBehaviour {

	// Use this for initialization
	void Awake ()
    {
        // Instantiater has an empty body, so Awake does nothing yet.
        Instantiater();
	}

    void Instantiater()
    {

    }
}
