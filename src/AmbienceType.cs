/*
 * Names seven ambient sound settings, several in paired wind and no-wind forms.
 */
using UnityEngine;

public enum AmbienceType { forest_NoWind, forest_Wind, campFire, ghostWood_NoWind, ghostWood_Wind, night_NoWind, night_Wind };
