/*
 * Holds one battle participant's stats, elemental multipliers, status flags and animation hooks,
 * for both party members and enemies. Constructors preset stats for a few names. HPchange and
 * MPchange subtract, and Tick and TickReset run a turn countdown that starts at 100 minus speed.
 * GuardMult and Cleanup handle guarding. AI picks an enemy's command and triggers its animator,
 * and the two SetState overloads choose animator parameter names for acting and being hit. Anim
 * must be assigned before those run.
 */
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.U2D.Animation;

public class Combatant
{
    private int lvl;
	private string name;
	private int curHP;
	private int maxHP;
	private int curMP;
	private int maxMP;
	private int strength;
	private int defense;
	private int magic;
	private int resistance;
	private int reflexes;
	private int speed;
	private int kismet;
	private int tickCount;
	public GameObject Sprite;
	public SpriteResolver Weapon;
	public Animator Anim;
    public string AnimState;
    public string HitState;
    public bool ReceivedCrit;

	public ParticleSystem ReposSys;
	public ParticleSystem JauneSys;

	/// <summary>
	/// Per-element damage multipliers, set to 1.0 in every constructor here.
	/// </summary>
	public float Physical;
    public float Fire;
    public float Electric;
    public float Water;
    public float Air;
    public float Ground;
    public float Shade;
    private const int ElementCount = 7;

    public bool isInNexus;
	private bool isKOed;
    private bool isGuarding;
    private bool playable;

	public Command EnemyCommand;

	/// <summary>
	/// Counts Boss AI calls so the boss alternates between changing mode and attacking.
	/// </summary>
	private int BossCount;

	public string Mode;

	/// <summary>
	/// Leaves Name null and starts Mode at Green.
	/// </summary>
	public Combatant()
	{
        lvl = 1;
        maxHP = 100;
		curHP = 100;
		maxMP = 100;
		curMP = 100;
		strength = 1;
		defense = 1;
		magic = 1;
		resistance = 1;
		reflexes = 1;
		speed = 1;
		kismet = 10;
		tickCount = 100 - speed;
        Physical = 1.0f;
        Fire = 1.0f;
        Electric = 1.0f;
        Water = 1.0f;
        Air = 1.0f;
        Ground = 1.0f;
        Shade = 1.0f;
        isKOed = false;
        isGuarding = false;
        playable = false;
		Mode = "Green";
	}

	public Combatant(string name)
	{
		// Unknown names fall to the default case, which leaves Name unset and kismet at 1, not the
		// parameterless constructor's 10. Only Boss sets Mode.
		switch (name)
		{
			case "Dummy":
				Name = "Dummy";
				lvl = 1;
				maxHP = 20;
				curHP = 20;
				maxMP = 10;
				curMP = 10;
				strength = 5;
				defense = 1;
				magic = 3;
				resistance = 1;
				reflexes = 1;
				speed = 1;
				kismet = 10;
				tickCount = 100 - speed;
				Physical = 1.0f;
				Fire = 1.0f;
				Electric = 1.0f;
				Water = 1.0f;
				Air = 1.0f;
				Ground = 1.0f;
				Shade = 1.0f;
				isKOed = false;
				isGuarding = false;
				playable = false;
				break;
			
			case "Boss":
				Name = "Boss";
				lvl = 1;
				maxHP = 50;
				curHP = 50;
				maxMP = 10;
				curMP = 10;
				strength = 5;
				defense = 1;
				magic = 10;
				resistance = 1;
				reflexes = 1;
				speed = 1;
				kismet = 10;
				tickCount = 100 - speed;
				Physical = 1.0f;
				Fire = 1.0f;
				Electric = 1.0f;
				Water = 1.0f;
				Air = 1.0f;
				Ground = 1.0f;
				Shade = 1.0f;
				isKOed = false;
				isGuarding = false;
				playable = false;
				Mode = "Green";
				break;

			default:
				lvl = 1;
				maxHP = 100;
				curHP = 100;
				maxMP = 100;
				curMP = 100;
				strength = 1;
				defense = 1;
				magic = 1;
				resistance = 1;
				reflexes = 1;
				speed = 1;
				kismet = 1;
				tickCount = 100 - speed;
				Physical = 1.0f;
				Fire = 1.0f;
				Electric = 1.0f;
				Water = 1.0f;
				Air = 1.0f;
				Ground = 1.0f;
				Shade = 1.0f;
				isKOed = false;
				isGuarding = false;
				playable = false;
				break;
		}
	}

	/// <summary>
	/// Positive values damage and negative values heal. The result is not bounded here: HP 20 and
	/// HPchange(25) leave HP at -5.
	/// </summary>
	public void HPchange(int value)
	{
		HP -= value;
	}

	public void MPchange(int value)
	{
		MP -= value;
	}

	/// <summary>
	/// TC counts down once per call. A speed of 3 starts it at 97, so a higher speed gives a
	/// shorter count.
	/// </summary>
	public void Tick()
	{
		tickCount--;
	}

	public void TickReset()
	{
		tickCount = 100 - speed;
	}

	public float GuardMult()
	{
		if (isGuarding)
		{
			return 0.5f;
		}

		return 1;
	}

    /// <summary>
    /// Clears the guard and critical-hit flags, so both last only until this is called.
    /// </summary>
    public void Cleanup()
    {
        if (isGuarding)
        {
            isGuarding       = false;
        }

        if (ReceivedCrit)

        {
            ReceivedCrit = false;
        }
    }

	public void AI(Character[] allies, System.Collections.Generic.List<Combatant> enemies, Camera cam)
	{
		

		switch (Name)
		{
			case "Dummy":
				EnemyCommand = (Command)AbilityHash.Abilities[AbilityHash.HashData("Attack")];
				SetState(EnemyCommand);
				Anim.SetBool(AnimState, true);
				break;
			case "Boss":
				// BossCount rises before the check, so calls 1, 3 and 5 pick Change Mode and calls
				// 2 and 4 pick an attack by Mode.
				BossCount++;
                if (BossCount % 2 != 0)
				{
					EnemyCommand = (Command)AbilityHash.Abilities[AbilityHash.HashData("Change Mode")];
                    /*
                    Boss colours
                    Green(normal) - Yellow for Phys, Red for Magic
                        Yellow(phys +) - Reset to normal, Red additional
                    Red(magic +) - Reset to normal, Yellow additional
                     */

			        if (Mode.Equals("Green"))
			        {
				        defense = 99;
				        resistance = 1;
			        }
			        else if (Mode.Equals("Yellow"))
			        {
				        defense = 1;
				        resistance = 99;
			        }
			        else
			        {
				        defense = 99;
				        resistance = 99;
					}
				}
                else if (Mode.Equals("Green"))
                {
					EnemyCommand = (Command)AbilityHash.Abilities[AbilityHash.HashData("Repos")];
				}
                else if (Mode.Equals("Yellow"))
				{
                    EnemyCommand = (Command)AbilityHash.Abilities[AbilityHash.HashData("Jaune")];
				}
                else if (Mode.Equals("Red"))
				{
					EnemyCommand = (Command)AbilityHash.Abilities[AbilityHash.HashData("Jaune")];
				}
                SetState(EnemyCommand);
                Anim.SetBool(AnimState, true);
				break;
			default:
				break;
		}
	}
    
    public void SetState()
    {
        // Priority is guard, then critical, then a plain hit. Only the KO flag is written to the
        // animator here; HitState is only stored.
        if (isGuarding)
        {
            HitState = "BecomesHitOnGuard";

        }
        else if(ReceivedCrit)
        {
            HitState = "BecomesHitCritical";
        }
        else
        {
            HitState = "BecomesHit";
        }
        
        if (isKO)
        {
            Anim.SetBool("BecomesKOed", true);
        }
        else
        {
            Anim.SetBool("BecomesKOed", false);
        }
    }

    public void SetState(Command cmd)
    {
		// Unknown command names leave AnimState unchanged, so AI would set the previous
		// animation's bool.
		switch (cmd.Name)
		{
			case "Attack":
				AnimState = "Attacks";
				break;
			case "Repos":
                AnimState = "CastsMagic";
				break;
			case "Jaune":
				AnimState = "CastsMagic";
				break;
			case "Change Mode":
				AnimState = "CastsMagic";
				break;
			case "Guard":
				AnimState = "BeginsGuard";
				break;
			default:
				break;
		}
    }

	public void SetParticle(string Pname, ParticleSystem PS)
	{
		// Only Repos and Jaune have slots; other names are ignored.
		switch (Pname)
		{
			case "Repos":
				ReposSys = PS;
				break;
			case "Jaune":
				JauneSys = PS;
				break;
			default: break;
		}
	}

	//Getters and setters

	public string Name
	{
		get { return name; }
		set { name = value; }
	}

    public int Lvl
    {
        get { return lvl; }
        set { lvl = value; }
    }

	public int HP
	{
		get { return curHP; }
		set { curHP = value; }
	}

	public int MP
	{
		get { return curMP; }
		set { curMP = value; }
	}

	public int MaxHP
	{
		get { return maxHP; }
		set { maxHP = value; }
	}

	public int MaxMP
	{
		get { return maxMP; }
		set { maxMP = value; }
	}

	public int Str
	{
		get { return strength; }
		set { strength = value; }
	}

	public int Def
	{
		get { return defense; }
		set { defense = value; }
	}

	public int Mag
	{
		get { return magic; }
		set { magic = value; }
	}

	public int Res
	{
		get { return resistance; }
		set { resistance = value; }
	}

	public int Rfl
	{
		get { return reflexes; }
		set { reflexes = value; }
	}

	public int Spd
	{
		get { return speed; }
		set { speed = value; }
	}

	public int Kis
	{
		get { return kismet; }
		set { kismet = value; }
	}

	/// <summary>
	/// Setting TC directly bypasses TickReset's 100 minus speed rule.
	/// </summary>
	public int TC
	{
		get { return tickCount; }
		set { tickCount = value; }
	}

	public bool isKO
	{
		get { return isKOed; }
		set { isKOed = value; }
	}

	public bool GuardOn
	{
		get { return isGuarding; }
		set { isGuarding = value; }
	}

	public bool Playable
	{
		get { return playable; }
		set { playable = value; }
	}

}
