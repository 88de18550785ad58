using UnityEngine;

/// <summary>
/// Empty marker component.
/// </summary>
public class CharacterObject: MonoBehaviour
{
    //Used to refrence a character when in battle mode

    
}
