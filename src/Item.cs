/*
 * Defines four item categories and nine body positions, with none first.
 */
using UnityEngine;
using UnityEngine.UI;

public enum ItemType { misc, weapon, armor, cure}
public enum ItemBodyPosition{none, head, body, armRight, armLeft, hands, foot, finger, neck

}
