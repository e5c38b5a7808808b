/*
 * Three HUD visibility states; none, at zero, is separate from invisible.
 */
using UnityEngine;

public enum HUDState { none, invisible , visible };
