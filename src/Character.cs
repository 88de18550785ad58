/*
 * Player-side combatant holding primary and Alt command slots for four keys, plus a selected
 * command. Only the name Cor sets stats and commands; other names keep the base defaults.
 */
using System.ComponentModel.Design;

public class Character : Combatant
{
	public Command Wcmd;
	public Command Acmd;
	public Command Scmd;
	public Command Dcmd;

	public Command AltW;
	public Command AltA;
	public Command AltS;
	public Command AltD;

	public Command SelectedCmd;

	public Character(string name)
	{
		if (name != null && name.Equals("Cor"))
		{
			Name = "Cor";
			Lvl = 1;
			MaxHP = 25;
			HP = 25;
			MaxMP = 20;
			MP = 20;
			Str = 7;
			Def = 3;
			Mag = 8;
			Res = 3;
			Rfl = 2;
			Spd = 3;
			Kis = 10;
			TC = 100 - Spd;
			isKO = false;
			GuardOn = false;
			Playable = true;

			// Fills Wcmd, Acmd, Scmd and AltW from the ability table; the other slots stay null.
			Wcmd = (Command)AbilityHash.Abilities[AbilityHash.HashData("Attack")];
			Acmd = (Command)AbilityHash.Abilities[AbilityHash.HashData("Repos")];
			Scmd = (Command)AbilityHash.Abilities[AbilityHash.HashData("Jaune")];
			AltW = (Command)AbilityHash.Abilities[AbilityHash.HashData("Guard")];

		}
	}
}
