/*
 * Public entry points that forward to the shared BattleLogic.Logic instance, several of which also
 * drive the AudioSource fetched in Start.
 */
using UnityEngine;

public class EventOnAnimation : MonoBehaviour {
	AudioSource SFX;
	void Start () {
		SFX = GetComponent<AudioSource>();
	}
	void Update () {
		
	}

	public void CameraEvent(int type){
		// 0 selects CameraByTarget and 1 selects CameraOnCaster; any other value does nothing.
		switch(type){
			case 0:
				BattleLogic.Logic.CameraByTarget();
				break;
			case 1:
				BattleLogic.Logic.CameraOnCaster();
				break;
		}
	}

	public void DisplayCommand()
	{
		BattleLogic.Logic.DisplayCommand();
	}

	public void MoveToTarget()
    {
        BattleLogic.Logic.MoveToTarget();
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

	public void OnEvent(){
		// PlayOneShot lets the clip overlap other sounds from the same source, and EventWrapper
		// runs right after it starts.
		SFX.PlayOneShot(SFX.clip);
		BattleLogic.Logic.EventWrapper();
	}
    public void CastMagic()
    {
        BattleLogic.Logic.MagicCastWrapper();	
    }

    public void Finish(){
		SFX.Stop();
		BattleLogic.Logic.ResetPositions();
		BattleLogic.Logic.EndTurn();
	}

    public void ConditionalFinish()
    {	
        // Ends the turn only when the first enemy's current command is named Change Mode;
        // otherwise the call has no effect.
        if(BattleLogic.Logic.EnemyParty[0].EnemyCommand.Name.Equals("Change Mode")){
            SFX.Stop();
			BattleLogic.Logic.ResetPositions();
			BattleLogic.Logic.EndTurn();
        }
    }


	public void PlayAudio()
    {
		SFX.PlayOneShot(SFX.clip);
	}
}
