using UnityEngine;

/// <summary>
/// Resource slots in GameResources order; total is the slot count.
/// </summary>
public enum Resource_Type { food, ore, gold, wood, beds, total };
