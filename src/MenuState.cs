/*
 * Four menu states; none, at zero, is the value when unset.
 */
using UnityEngine;
using UnityEngine.UI;

using System.Xml.Serialization;

public enum MenuState { none, main, characters, buildings }
