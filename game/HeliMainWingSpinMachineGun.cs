using UnityEngine;

/// <summary>
/// The gunship's main rotor: spins as HeliMainWing does; HeliInstantiate2 clears isWait while the
/// gunship flies.
/// </summary>
[System.Serializable()]
public class HeliMainWingSpinMachineGun : HeliMainWing
{
    [System.NonSerializedAttribute] public static bool isWait;
}
