using UnityEngine;

/// <summary>
/// Called with the filter data once a damage filter finishes.
/// </summary>
public delegate void DamageFilterComplete(DamageFilterData data);
