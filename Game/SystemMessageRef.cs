/// <summary>
/// MonoBehaviour representing a system message reference for Unity UI elements.
/// </summary>
using UnityEngine;

/// <summary>
/// Holds references to various UI components used for displaying system messages in the game.
/// </summary>
public class SystemMessageRef : MonoBehaviour
{
    /// <summary>
    /// Reference to the title label UI GameObject.
    /// </summary>
    public GameObject labelTitle;

    /// <summary>
    /// Reference to the first message label UI GameObject.
    /// </summary>
    public GameObject labelMessage1;

    /// <summary>
    /// Reference to the second message label UI GameObject.
    /// </summary>
    public GameObject labelMessage2;

    /// <summary>
    /// Reference to the background sprite UI GameObject.
    /// </summary>
    public GameObject spriteBG;

    /// <summary>
    /// Reference to the item icon sprite UI GameObject.
    /// </summary>
    public GameObject spriteItemIcon;

    /// <summary>
    /// Reference to the NPC sprite UI GameObject.
    /// </summary>
    public GameObject spriteNPC;

    /// <summary>
    /// Reference to the OK button UI GameObject.
    /// </summary>
    public GameObject buttonOK;

    /// <summary>
    /// Reference to the Cancel button UI GameObject.
    /// </summary>
    public GameObject buttonCancel;

    /// <summary>
    /// Reference to the Close button UI GameObject.
    /// </summary>
    public GameObject buttonClose;

    /// <summary>
    /// Array of labels representing stat names.
    /// </summary>
    public GameObject[] labelStatName;

    /// <summary>
    /// Array of labels representing stat values.
    /// </summary>
    public GameObject[] labelStatValue;

    /// <summary>
    /// Reference to the notification sprite UI GameObject.
    /// </summary>
    public GameObject spriteNoti;

    /// <summary>
    /// Reference to the actor's name label UI GameObject.
    /// </summary>
    public GameObject labelActorName;

    /// <summary>
    /// Reference to the actor's age label UI GameObject.
    /// </summary>
    public GameObject labelActorAgeNumber;

    /// <summary>
    /// Reference to the schedule icon sprite UI GameObject.
    /// </summary>
    public GameObject spriteScheduleIcon;

    /// <summary>
    /// Reference to the schedule grade icon sprite UI GameObject.
    /// </summary>
    public GameObject spriteScheduleGradeIcon;

    /// <summary>
    /// Reference to the schedule grade up sprite UI GameObject.
    /// </summary>
    public GameObject spriteScheduleGradeUp;

    /// <summary>
    /// Reference to the stat gauge UI GameObject.
    /// </summary>
    public GameObject gaugeStat;

    /// <summary>
    /// Reference to the gold label UI GameObject.
    /// </summary>
    public GameObject labelGold;
}
