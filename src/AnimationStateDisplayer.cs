using UnityEngine;

public class AnimationStateDisplayer : MonoBehaviour
{
    private Animator StateChecker;
    private AnimatorClipInfo[] CurrentState;
    // Start is called before the first frame update
    private void Start()
    {
        StateChecker = GetComponentInParent<Animator>();
    }

    // Update is called once per frame
    private void Update()
    {
        // Throws if the animator has no clip playing.
        CurrentState = StateChecker.GetCurrentAnimatorClipInfo(0);
        GetComponent<UnityEngine.UI.Text>().text = CurrentState[0].clip.name;
    }
}
