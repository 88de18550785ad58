/*
 * Swaps a UI icon's sprite, offset and, in some slots, rotation to match the command in one of
 * four slots chosen by the type character, reading command records from BattleLogic.GUIcurrent.
 * Start first stores the icon's local position as an anchor and then shows the base command (Wcmd,
 * Acmd, Scmd, Dcmd). Update shows the alternate command (AltW, AltA, AltS, AltD) on every frame
 * that a Shift key is held. On the frame Shift is released it switches back to the base command.
 * Every placement is measured from the stored anchor, so repeated switching does not make the icon
 * drift.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Needs an Image and a RectTransform on the same GameObject; both are fetched with GetComponent on
/// every access rather than cached.
/// </summary>
public class IconTypeDeterminer : MonoBehaviour
{
    /// <summary>
    /// Slot selector set in the Inspector: 'W', 'A', 'S' or 'D' picks which command pair is read.
    /// The match is case-sensitive, and any other character matches no case in either switch, so
    /// the icon is never changed.
    /// </summary>
    public char type;
    /// <summary>
    /// Local position captured at startup; every later placement is an offset from this pair rather
    /// than from the current position.
    /// </summary>
    private float OriginX;
    private float OriginY;

    // Start is called before the first frame update
    void Start()
    {
        // Read before the switch below can move the icon, so the anchor is the icon's authored
        // position. If these reads came after a repositioning, all offsets would be measured from
        // an already shifted spot.
        OriginX = GetComponent<RectTransform>().localPosition.x;
        OriginY = GetComponent<RectTransform>().localPosition.y;

        // Runs once, so BattleLogic.GUIcurrent and its base commands must already be assigned when
        // Start runs; the icon keeps showing those commands until Shift is next pressed or
        // released.
        switch(type)
        {
            case 'W':
                // An empty element marks a command outside the Physical, Healing and Electric
                // groups, and of those only a command named exactly "Guard" gets an icon. An empty
                // element with any other name, or an element outside the three tested values
                // (including null), leaves the sprite and position as authored.
                if (BattleLogic.GUIcurrent.Wcmd.element == "")
                {
                    // Name must not be null here, because Equals is called on it directly.
                    if(BattleLogic.GUIcurrent.Wcmd.Name.Equals("Guard"))
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Guard Icon");
                        // Guard sits 14 units right of the anchor with the same y, so an anchor of
                        // (100, 50) puts it at (114, 50). The z value comes from the world
                        // position, not the local one.
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX + 14f, OriginY,
                         GetComponent<RectTransform>().position.z);
                    }
                }
                else if (BattleLogic.GUIcurrent.Wcmd.element == "Physical")
                {
                    // Physical and Healing keep the authored position here; no reset is needed in
                    // Start because nothing has moved the icon yet.
                    GetComponent<Image>().sprite = Resources.Load<Sprite>("Atk Icon");
                }

                else if (BattleLogic.GUIcurrent.Wcmd.element == "Healing")
                {
                    GetComponent<Image>().sprite = Resources.Load<Sprite>("Heal Icon");
                }

                else if (BattleLogic.GUIcurrent.Wcmd.element == "Electric")
                {
                    GetComponent<Image>().sprite = Resources.Load<Sprite>("Ltng Icon");
                    // Electric is shifted 9 units left and 12 units down, so an anchor of (100,
                    // 50) gives (91, 38).
                    GetComponent<RectTransform>().localPosition = new Vector3(OriginX - 9f, OriginY - 12f,
                    GetComponent<RectTransform>().position.z);
                }
                break;

            // Same mapping as the 'W' slot, driven by the Acmd record.
            case 'A':
                if (BattleLogic.GUIcurrent.Acmd.element == "")
                {
                    if (BattleLogic.GUIcurrent.Acmd.Name.Equals("Guard"))
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Guard Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX + 14f, OriginY,
                        GetComponent<RectTransform>().position.z);
                    }
                }
                else if (BattleLogic.GUIcurrent.Acmd.element == "Physical")
                {
                    GetComponent<Image>().sprite = Resources.Load<Sprite>("Atk Icon");
                }

                else if (BattleLogic.GUIcurrent.Acmd.element == "Healing")
                {
                    GetComponent<Image>().sprite = Resources.Load<Sprite>("Heal Icon");
                }

                else if (BattleLogic.GUIcurrent.Acmd.element == "Electric")
                {
                    GetComponent<Image>().sprite = Resources.Load<Sprite>("Ltng Icon");
                    GetComponent<RectTransform>().localPosition = new Vector3(OriginX - 9f, OriginY - 12f,
                    GetComponent<RectTransform>().position.z);
                }
                break;

            // Same mapping again for Scmd, except that the Electric branch also writes the
            // rotation.
            case 'S':
                if (BattleLogic.GUIcurrent.Scmd.element == "")
                {
                    if (BattleLogic.GUIcurrent.Scmd.Name.Equals("Guard"))
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Guard Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX + 14f, OriginY,
                        GetComponent<RectTransform>().position.z);
                    }
                }
                else if (BattleLogic.GUIcurrent.Scmd.element == "Physical")
                {
                    GetComponent<Image>().sprite = Resources.Load<Sprite>("Atk Icon");
                }

                else if (BattleLogic.GUIcurrent.Scmd.element == "Healing")
                {
                    GetComponent<Image>().sprite = Resources.Load<Sprite>("Heal Icon");
                }

                else if (BattleLogic.GUIcurrent.Scmd.element == "Electric")
                {
                    GetComponent<Image>().sprite = Resources.Load<Sprite>("Ltng Icon");
                    GetComponent<RectTransform>().localPosition = new Vector3(OriginX - 9f, OriginY - 12f,
                    GetComponent<RectTransform>().position.z);
                    // Assigns the world rotation from the raw components (0, 0, 0, 0). Update uses
                    // this same value for Electric and (0, 180, 0, 0) for the other icons in the S
                    // and D slots, but Start changes rotation only for Electric.
                    GetComponent<RectTransform>().rotation = new Quaternion(0,0,0,0);
                }
                break;
            
            // Identical to the 'S' slot but driven by Dcmd, including the Electric rotation write.
            case 'D':
                if (BattleLogic.GUIcurrent.Dcmd.element == "")
                {
                    if (BattleLogic.GUIcurrent.Dcmd.Name.Equals("Guard"))
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Guard Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX + 14f, OriginY,
                        GetComponent<RectTransform>().position.z);
                    }
                }
                else if (BattleLogic.GUIcurrent.Dcmd.element == "Physical")
                {
                    GetComponent<Image>().sprite = Resources.Load<Sprite>("Atk Icon");
                }

                else if (BattleLogic.GUIcurrent.Dcmd.element == "Healing")
                {
                    GetComponent<Image>().sprite = Resources.Load<Sprite>("Heal Icon");
                }

                else if (BattleLogic.GUIcurrent.Dcmd.element == "Electric")
                {
                    GetComponent<Image>().sprite = Resources.Load<Sprite>("Ltng Icon");
                    GetComponent<RectTransform>().localPosition = new Vector3(OriginX - 9f, OriginY - 12f,
                    GetComponent<RectTransform>().position.z);
                    GetComponent<RectTransform>().rotation = new Quaternion(0,0,0,0);
                }
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame a Shift key is held, so this block repeats Resources.Load
        // and the position writes each frame, not only once on the press. Holding both Shift keys
        // behaves the same as holding one.
        if (Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift))
        {
            // Mirrors the mapping in Start but reads the Alt records, which are shown only while
            // Shift is held.
            switch (type)
            {
                case 'W':
                    // Same empty-element Guard rule as in Start, applied to AltW.
                    if (BattleLogic.GUIcurrent.AltW.element == "")
                    {
                        if (BattleLogic.GUIcurrent.AltW.Name.Equals("Guard"))
                        {
                            GetComponent<Image>().sprite = Resources.Load<Sprite>("Guard Icon");
                            GetComponent<RectTransform>().localPosition = new Vector3(OriginX + 14f, OriginY,
                            GetComponent<RectTransform>().position.z);
                        }
                    }
                    else if (BattleLogic.GUIcurrent.AltW.element == "Physical")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Atk Icon");
                        // Unlike Start, Physical and Healing move the icon back to the anchor,
                        // because an earlier Guard or Electric placement may have shifted it.
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                    }

                    else if (BattleLogic.GUIcurrent.AltW.element == "Healing")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Heal Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                    }

                    else if (BattleLogic.GUIcurrent.AltW.element == "Electric")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Ltng Icon");
                        // Electric uses the same (-9, -12) offset as in Start, so switching
                        // between a base and an alternate Electric command leaves the icon where
                        // it is.
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX - 9f, OriginY - 12f,
                        GetComponent<RectTransform>().position.z);
                    }
                    break;

                case 'A':
                    if (BattleLogic.GUIcurrent.AltA.element == "")
                    {
                        if (BattleLogic.GUIcurrent.AltA.Name.Equals("Guard"))
                        {
                            GetComponent<Image>().sprite = Resources.Load<Sprite>("Guard Icon");
                            GetComponent<RectTransform>().localPosition = new Vector3(OriginX + 14f, OriginY,
                            GetComponent<RectTransform>().position.z);
                        }
                    }
                    else if (BattleLogic.GUIcurrent.AltA.element == "Physical")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Atk Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                    }

                    else if (BattleLogic.GUIcurrent.AltA.element == "Healing")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Heal Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                    }

                    else if (BattleLogic.GUIcurrent.AltA.element == "Electric")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Ltng Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX - 9f, OriginY - 12f,
                        GetComponent<RectTransform>().position.z);
                    }
                    break;

                // The S and D slots also set the world rotation: (0, 180, 0, 0) for Guard,
                // Physical and Healing and (0, 0, 0, 0) for Electric, so orientation follows
                // whichever command is on display.
                case 'S':
                    if (BattleLogic.GUIcurrent.AltS.element == "")
                    {
                        if (BattleLogic.GUIcurrent.AltS.Name.Equals("Guard"))
                        {
                            GetComponent<Image>().sprite = Resources.Load<Sprite>("Guard Icon");
                            GetComponent<RectTransform>().localPosition = new Vector3(OriginX + 14f, OriginY,
                            GetComponent<RectTransform>().position.z);
                            // If the element is empty but the name is not Guard, neither position
                            // nor rotation is written, so the previous command's values stay on
                            // screen.
                            GetComponent<RectTransform>().rotation = new Quaternion(0,180,0,0);
                        }
                    }
                    else if (BattleLogic.GUIcurrent.AltS.element == "Physical")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Atk Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                        GetComponent<RectTransform>().rotation = new Quaternion(0,180,0,0);
                    }

                    else if (BattleLogic.GUIcurrent.AltS.element == "Healing")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Heal Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                        GetComponent<RectTransform>().rotation = new Quaternion(0,180,0,0);
                    }

                    else if (BattleLogic.GUIcurrent.AltS.element == "Electric")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Ltng Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX - 9f, OriginY - 12f,
                        GetComponent<RectTransform>().position.z);
                        // Electric gets (0, 0, 0, 0) in Start and in both Update blocks, so this
                        // slot's Electric icon has the same orientation whether the base or the
                        // alternate command is shown.
                        GetComponent<RectTransform>().rotation = new Quaternion(0,0,0,0);
                    }
                    break;
                
                // Same as the 'S' slot, driven by AltD.
                case 'D':
                    if (BattleLogic.GUIcurrent.AltD.element == "")
                    {
                        if (BattleLogic.GUIcurrent.AltD.Name.Equals("Guard"))
                        {
                            GetComponent<Image>().sprite = Resources.Load<Sprite>("Guard Icon");
                            GetComponent<RectTransform>().localPosition = new Vector3(OriginX + 14f, OriginY,
                            GetComponent<RectTransform>().position.z);
                            GetComponent<RectTransform>().rotation = new Quaternion(0,180,0,0);
                        }
                    }
                    else if (BattleLogic.GUIcurrent.AltD.element == "Physical")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Atk Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                        GetComponent<RectTransform>().rotation = new Quaternion(0,180,0,0);
                    }

                    else if (BattleLogic.GUIcurrent.AltD.element == "Healing")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Heal Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                        GetComponent<RectTransform>().rotation = new Quaternion(0,180,0,0);
                    }

                    else if (BattleLogic.GUIcurrent.AltD.element == "Electric")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Ltng Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX - 9f, OriginY - 12f,
                        GetComponent<RectTransform>().position.z);
                        GetComponent<RectTransform>().rotation = new Quaternion(0,0,0,0);
                    }
                    break;
            }
        }

        // GetKeyUp is true only on the single frame a Shift key is released, so this block
        // restores the base command once. It runs after the held-Shift block, so its result is
        // what shows on that frame. If the other Shift key is still held, the next frame's GetKey
        // check brings the alternate command back.
        if (Input.GetKeyUp(KeyCode.LeftShift) || Input.GetKeyUp(KeyCode.RightShift))
        {
            // Repeats the Start mapping for the base commands with two differences: Physical and
            // Healing reset the icon to the anchor, and the S and D slots also set rotation. A
            // type outside the four slots matches no case.
            switch (type)
            {
                case 'W':
                    // Same empty-element Guard rule; a base command that matches no branch leaves
                    // the alternate command's sprite and placement on screen.
                    if (BattleLogic.GUIcurrent.Wcmd.element == "")
                    {
                        if (BattleLogic.GUIcurrent.Wcmd.Name.Equals("Guard"))
                        {
                            GetComponent<Image>().sprite = Resources.Load<Sprite>("Guard Icon");
                            GetComponent<RectTransform>().localPosition = new Vector3(OriginX + 14f, OriginY,
                            GetComponent<RectTransform>().position.z);
                        }
                    }
                    else if (BattleLogic.GUIcurrent.Wcmd.element == "Physical")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Atk Icon");
                        // Resetting to the anchor undoes any Guard or Electric offset left by the
                        // alternate command.
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                    }

                    else if (BattleLogic.GUIcurrent.Wcmd.element == "Healing")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Heal Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                    }

                    else if (BattleLogic.GUIcurrent.Wcmd.element == "Electric")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Ltng Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX - 9f, OriginY - 12f,
                        GetComponent<RectTransform>().position.z);
                    }
                    break;

                case 'A':
                    if (BattleLogic.GUIcurrent.Acmd.element == "")
                    {
                        if (BattleLogic.GUIcurrent.Acmd.Name.Equals("Guard"))
                        {
                            GetComponent<Image>().sprite = Resources.Load<Sprite>("Guard Icon");
                            GetComponent<RectTransform>().localPosition = new Vector3(OriginX + 14f, OriginY,
                            GetComponent<RectTransform>().position.z);
                        }
                    }
                    else if (BattleLogic.GUIcurrent.Acmd.element == "Physical")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Atk Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                    }

                    else if (BattleLogic.GUIcurrent.Acmd.element == "Healing")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Heal Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                    }

                    else if (BattleLogic.GUIcurrent.Acmd.element == "Electric")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Ltng Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX - 9f, OriginY - 12f,
                        GetComponent<RectTransform>().position.z);
                    }
                    break;

                // Writes the same rotations as the held-Shift block for this slot, so releasing
                // Shift restores orientation as well as sprite and position.
                case 'S':
                    if (BattleLogic.GUIcurrent.Scmd.element == "")
                    {
                        if (BattleLogic.GUIcurrent.Scmd.Name.Equals("Guard"))
                        {
                            GetComponent<Image>().sprite = Resources.Load<Sprite>("Guard Icon");
                            GetComponent<RectTransform>().localPosition = new Vector3(OriginX + 14f, OriginY,
                            GetComponent<RectTransform>().position.z);
                            // Start sets no rotation in this branch, so after the first Shift
                            // release a base Guard icon here has rotation (0, 180, 0, 0) rather
                            // than its authored rotation.
                            GetComponent<RectTransform>().rotation = new Quaternion(0,180,0,0);
                        }
                    }
                    else if (BattleLogic.GUIcurrent.Scmd.element == "Physical")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Atk Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                         GetComponent<RectTransform>().rotation = new Quaternion(0,180,0,0);
                    }

                    else if (BattleLogic.GUIcurrent.Scmd.element == "Healing")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Heal Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                        GetComponent<RectTransform>().rotation = new Quaternion(0,180,0,0);
                    }

                    else if (BattleLogic.GUIcurrent.Scmd.element == "Electric")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Ltng Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX - 9f, OriginY - 12f,
                        GetComponent<RectTransform>().position.z);
                        // As in Start and the held-Shift block, Electric is the only icon in this
                        // slot given (0, 0, 0, 0).
                        GetComponent<RectTransform>().rotation = new Quaternion(0,0,0,0);
                    }
                    break;
                
                // Same as the 'S' slot, driven by Dcmd.
                case 'D':
                    if (BattleLogic.GUIcurrent.Dcmd.element == "")
                    {
                        if (BattleLogic.GUIcurrent.Dcmd.Name.Equals("Guard"))
                        {
                            GetComponent<Image>().sprite = Resources.Load<Sprite>("Guard Icon");
                            GetComponent<RectTransform>().localPosition = new Vector3(OriginX + 14f, OriginY
                            , GetComponent<RectTransform>().position.z);
                            GetComponent<RectTransform>().rotation = new Quaternion(0,180,0,0);
                        }
                    }
                    else if (BattleLogic.GUIcurrent.Dcmd.element == "Physical")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Atk Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                         GetComponent<RectTransform>().rotation = new Quaternion(0,180,0,0);
                    }

                    else if (BattleLogic.GUIcurrent.Dcmd.element == "Healing")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Heal Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX, OriginY,
                         GetComponent<RectTransform>().position.z);
                        GetComponent<RectTransform>().rotation = new Quaternion(0,180,0,0);
                    }

                    else if (BattleLogic.GUIcurrent.Dcmd.element == "Electric")
                    {
                        GetComponent<Image>().sprite = Resources.Load<Sprite>("Ltng Icon");
                        GetComponent<RectTransform>().localPosition = new Vector3(OriginX - 9f, OriginY - 12f,
                        GetComponent<RectTransform>().position.z);
                        GetComponent<RectTransform>().rotation = new Quaternion(0,0,0,0);
                    }
                    break;
            }
        }
    }
}
