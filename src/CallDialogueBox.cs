/*
 * Component whose Start and Update bodies are empty, adding no behaviour.
 */
using UnityEngine;


public class CallDialogueBox : MonoBehaviour
{

	void Start()
	{
    }


	void Update()
    {

    }
}
