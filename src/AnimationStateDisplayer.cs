using UnityEngine;

public class AnimationStateDisplayer : MonoBehaviour
{
    private Animator StateChecker;
    private AnimatorClipInfo[] CurrentState;
    // Start is called before the first frame update
    private void Start()
    {
        StateChecker = GetComponentInParent<Animator>();
        // The clip is read once at Start, so the label keeps showing the starting clip.
        CurrentState = StateChecker.GetCurrentAnimatorClipInfo(0);
    }

    // Update is called once per frame
    private void Update()
    {
        // Throws if the animator had no clip playing at Start.
        GetComponent<UnityEngine.UI.Text>().text = CurrentState[0].clip.name;
    }
}
