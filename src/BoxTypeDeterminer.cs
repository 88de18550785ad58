/*
 * Sets a command box's sprite to match the command bound to one of four keys. The box's type
 * character picks which slot of BattleLogic.GUIcurrent it reads. Start shows the primary slot.
 * Update shows the Alt slot while either Alt key is held and restores the primary slot on the
 * frame Alt is released. Every case uses the same mapping: a command named Guard with an empty
 * element gets the blue guard sprite, and the Physical, Healing and Electric elements get red,
 * green and yellow sprites loaded from Resources.
 */
using UnityEngine;
using UnityEngine.UI;


public class BoxTypeDeterminer : MonoBehaviour
{
	/// <summary>
	/// Expected to be 'W', 'A', 'S' or 'D'. Any other character matches no case, so the sprite is
	/// never changed.
	/// </summary>
	public char type;

	void Start()
	{
		// Reads the primary commands Wcmd, Acmd, Scmd and Dcmd. The slot for this box's key must
		// not be null, because its element is read directly.
		switch (type)
		{
			case 'W':
				// With an empty element, the sprite changes only when the command is named Guard.
				// Any other name, or an element outside the three listed, keeps whatever sprite
				// the Image already has.
				if (BattleLogic.GUIcurrent.Wcmd.element == "")
				{
					if (BattleLogic.GUIcurrent.Wcmd.Name.Equals("Guard"))
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxGuardBlue");
					}
				}
				else if (BattleLogic.GUIcurrent.Wcmd.element == "Physical")
				{
					// Each branch calls GetComponent<Image>(), so this object must carry an Image
					// component.
					GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxAtkRed");
				}
				else if (BattleLogic.GUIcurrent.Wcmd.element == "Healing")
				{
					GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxHealGreen");
				}
				else if (BattleLogic.GUIcurrent.Wcmd.element == "Electric")
				{
					GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxYellow");
				}
				break;
			// Same mapping as the W case, applied to Acmd.
			case 'A':
				if (BattleLogic.GUIcurrent.Acmd.element == "")
				{
					if (BattleLogic.GUIcurrent.Acmd.Name.Equals("Guard"))
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxGuardBlue");
					}
				}
				else if (BattleLogic.GUIcurrent.Acmd.element == "Physical")
				{
					GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxAtkRed");
				}
				else if (BattleLogic.GUIcurrent.Acmd.element == "Healing")
				{
					GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxHealGreen");
				}
				else if (BattleLogic.GUIcurrent.Acmd.element == "Electric")
				{
					GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxYellow");
				}
				break;
			// Same mapping, applied to Scmd.
			case 'S':
				if (BattleLogic.GUIcurrent.Scmd.element == "")
				{
					if (BattleLogic.GUIcurrent.Scmd.Name.Equals("Guard"))
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxGuardBlue");
					}
				}
				else if (BattleLogic.GUIcurrent.Scmd.element == "Physical")
				{
					GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxAtkRed");
				}
				else if (BattleLogic.GUIcurrent.Scmd.element == "Healing")
				{
					GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxHealGreen");
				}
				else if (BattleLogic.GUIcurrent.Scmd.element == "Electric")
				{
					GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxYellow");
				}
				break;
			// Same mapping, applied to Dcmd.
			case 'D':
				if (BattleLogic.GUIcurrent.Dcmd.element == "")
				{
					if (BattleLogic.GUIcurrent.Dcmd.Name.Equals("Guard"))
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxGuardBlue");
					}
				}
				else if (BattleLogic.GUIcurrent.Dcmd.element == "Physical")
				{
					GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxAtkRed");
				}
				else if (BattleLogic.GUIcurrent.Dcmd.element == "Healing")
				{
					GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxHealGreen");
				}
				else if (BattleLogic.GUIcurrent.Dcmd.element == "Electric")
				{
					GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxYellow");
				}
				break;
		}
	}

	void Update()
	{
		// GetKey is true on every frame Alt is held, so the alternate sprite is reloaded from
		// Resources on each of those frames, not once.
		if (Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.RightAlt))
		{
			switch (type)
			{
				// While Alt is held, the alternate slots AltW, AltA, AltS and AltD replace the
				// primary ones, with the same element-to-sprite mapping.
				case 'W':
					if (BattleLogic.GUIcurrent.AltW.element == "")
					{
						if (BattleLogic.GUIcurrent.AltW.Name.Equals("Guard"))
						{
							GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxGuardBlue");
						}
					}
					else if (BattleLogic.GUIcurrent.AltW.element == "Physical")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxAtkRed");
					}
					else if (BattleLogic.GUIcurrent.AltW.element == "Healing")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxHealGreen");
					}
					else if (BattleLogic.GUIcurrent.AltW.element == "Electric")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxYellow");
					}
					break;
				case 'A':
					// AltA drives the A box while Alt is held.
					if (BattleLogic.GUIcurrent.AltA.element == "")
					{
						if (BattleLogic.GUIcurrent.AltA.Name.Equals("Guard"))
						{
							GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxGuardBlue");
						}
					}
					else if (BattleLogic.GUIcurrent.AltA.element == "Physical")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxAtkRed");
					}
					else if (BattleLogic.GUIcurrent.AltA.element == "Healing")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxHealGreen");
					}
					else if (BattleLogic.GUIcurrent.AltA.element == "Electric")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxYellow");
					}
					break;
				case 'S':
					// AltS drives the S box while Alt is held.
					if (BattleLogic.GUIcurrent.AltS.element == "")
					{
						if (BattleLogic.GUIcurrent.AltS.Name.Equals("Guard"))
						{
							GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxGuardBlue");
						}
					}
					else if (BattleLogic.GUIcurrent.AltS.element == "Physical")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxAtkRed");
					}
					else if (BattleLogic.GUIcurrent.AltS.element == "Healing")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxHealGreen");
					}
					else if (BattleLogic.GUIcurrent.AltS.element == "Electric")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxYellow");
					}
					break;
				case 'D':
					// AltD drives the D box while Alt is held.
					if (BattleLogic.GUIcurrent.AltD.element == "")
					{
						if (BattleLogic.GUIcurrent.AltD.Name.Equals("Guard"))
						{
							GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxGuardBlue");
						}
					}
					else if (BattleLogic.GUIcurrent.AltD.element == "Physical")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxAtkRed");
					}
					else if (BattleLogic.GUIcurrent.AltD.element == "Healing")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxHealGreen");
					}
					else if (BattleLogic.GUIcurrent.AltD.element == "Electric")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxYellow");
					}
					break;
			}
		}
		// GetKeyUp is true only on the frame a key is released. If one Alt key is released while
		// the other is still held, both blocks run that frame. The alternate sprite is set first
		// and then overwritten by the primary one. On the next frame the alternate returns,
		// because GetKey is still true.
		if (Input.GetKeyUp(KeyCode.LeftAlt) || Input.GetKeyUp(KeyCode.RightAlt))
		{
			switch (type)
			{
				// Restores the sprite chosen in Start by reapplying the primary command for this
				// box's key.
				case 'W':
					if (BattleLogic.GUIcurrent.Wcmd.element == "")
					{
						if (BattleLogic.GUIcurrent.Wcmd.Name.Equals("Guard"))
						{
							GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxGuardBlue");
						}
					}
					else if (BattleLogic.GUIcurrent.Wcmd.element == "Physical")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxAtkRed");
					}
					else if (BattleLogic.GUIcurrent.Wcmd.element == "Healing")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxHealGreen");
					}
					else if (BattleLogic.GUIcurrent.Wcmd.element == "Electric")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxYellow");
					}
					break;
				case 'A':
					if (BattleLogic.GUIcurrent.Acmd.element == "")
					{
						if (BattleLogic.GUIcurrent.Acmd.Name.Equals("Guard"))
						{
							GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxGuardBlue");
						}
					}
					else if (BattleLogic.GUIcurrent.Acmd.element == "Physical")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxAtkRed");
					}
					else if (BattleLogic.GUIcurrent.Acmd.element == "Healing")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxHealGreen");
					}
					else if (BattleLogic.GUIcurrent.Acmd.element == "Electric")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxYellow");
					}
					break;
				case 'S':
					if (BattleLogic.GUIcurrent.Scmd.element == "")
					{
						if (BattleLogic.GUIcurrent.Scmd.Name.Equals("Guard"))
						{
							GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxGuardBlue");
						}
					}
					else if (BattleLogic.GUIcurrent.Scmd.element == "Physical")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxAtkRed");
					}
					else if (BattleLogic.GUIcurrent.Scmd.element == "Healing")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxHealGreen");
					}
					else if (BattleLogic.GUIcurrent.Scmd.element == "Electric")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxYellow");
					}
					break;
				case 'D':
					if (BattleLogic.GUIcurrent.Dcmd.element == "")
					{
						if (BattleLogic.GUIcurrent.Dcmd.Name.Equals("Guard"))
						{
							GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxGuardBlue");
						}
					}
					else if (BattleLogic.GUIcurrent.Dcmd.element == "Physical")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxAtkRed");
					}
					else if (BattleLogic.GUIcurrent.Dcmd.element == "Healing")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxHealGreen");
					}
					else if (BattleLogic.GUIcurrent.Dcmd.element == "Electric")
					{
						GetComponent<Image>().sprite = Resources.Load<Sprite>("CmdBoxYellow");
					}
					break;
			}
		}
	}
}
