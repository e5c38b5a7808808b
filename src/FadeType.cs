/*
 * Two fade directions; fadeIn is zero and so the enum default.
 */
using UnityEngine;
using UnityEngine.UI;

public enum FadeType {fadeIn, fadeOut}
