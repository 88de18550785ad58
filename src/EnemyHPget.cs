using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the first enemy's HP as "current / max".
/// </summary>
public class EnemyHPget : MonoBehaviour {

	public List<Combatant> EnemyParty = new List<Combatant>();

	/// <summary>
	/// Fills the list in Awake so EnemyParty[0] exists when Start reads it.
	/// </summary>
	void Awake(){
		LoadData();
	}
	void Start () {
		GetComponent<Text>().text = EnemyParty[0].HP.ToString()+ " / " + EnemyParty[0].MaxHP.ToString();
	}
	
	/// <summary>
	/// Refills the list each frame, so it holds only the enemy shown at index 0.
	/// </summary>
	void Update () {
		LoadData();
		GetComponent<Text>().text = EnemyParty[0].HP.ToString()+ " / " + EnemyParty[0].MaxHP.ToString();
	}

	void SaveData(){
		EnemyParty = GlobalControl.Instance.EnemyParty;
	}

	void LoadData(){
		Reconstruct();
	}

	void Reconstruct(){
		EnemyParty.Clear();
		EnemyParty.Add(BattleLogic.WhichInfo == 2 ? GlobalControl.Instance.Boss : GlobalControl.Instance.Dummy);
	}
}
