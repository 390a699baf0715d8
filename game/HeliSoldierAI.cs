using UnityEngine;

/// <summary>
/// A soldier dropped by the transport helicopter; HeliScriptInvoke switches it on when the soldiers
/// jump out, and it then fights as SoldierAI does.
/// </summary>
[System.Serializable]
public class HeliSoldierAI : SoldierAI
{
}
