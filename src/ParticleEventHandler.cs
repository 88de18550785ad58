/*
 * Ties a spell's particle system, animator and audio to a named battle combatant, and passes
 * camera, event and turn-end calls through to the shared BattleLogic.Logic.
 */
using UnityEngine;

public class ParticleEventHandler : MonoBehaviour
{
    private ParticleSystem Spell;

    private Animator Animation;

    private AudioSource SFX;

    public string CombatantName;
    public string SpellName;

    void Awake()
    {
        Spell = GetComponent<ParticleSystem>();
        // Stopped at once so the effect stays idle until something plays it.
        Spell.Stop();

        Animation = GetComponent<Animator>();
        SFX = GetComponent<AudioSource>();

        // CombatantName must be set, since Equals is called on it; names other than these three
        // register nothing.
        if(CombatantName.Equals("Cor"))
        {
            BattleLogic.Logic.Cor.SetParticle(SpellName, Spell);
        }

        else if(CombatantName.Equals("Dummy"))
        {
            BattleLogic.Logic.Dummy.SetParticle(SpellName, Spell);
        }

        else if(CombatantName.Equals("Boss"))
        {
            BattleLogic.Logic.Boss.SetParticle(SpellName, Spell);
        }

        GetComponent<Animator>().enabled = false;
    }

    void Start()
    {
        
    }

    public void CameraZoomOut()
    {
        BattleLogic.Logic.CameraZoomOut();
    }

    public void CameraZoomIn()
    {
        BattleLogic.Logic.CameraZoomIn();
    }

    public void CameraOnTarget()
    {
        BattleLogic.Logic.CameraOnTarget();
    }

    private void PlayAudio()
    {
        SFX.PlayOneShot(SFX.clip);
    }

    private void EventTime()
    {
        BattleLogic.Logic.EventWrapper();
    }

    /// <summary>
    /// Stops the audio and disables the animator before ending the turn, leaving the object idle as
    /// Awake left it.
    /// </summary>
    private void Finish()
    {
        SFX.Stop();
        GetComponent<Animator>().enabled = false;
        BattleLogic.Logic.EndTurn();
    }
}
