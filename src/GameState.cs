/*
 * Values start at 1, so paused is 2 and cutScene 4, and default(GameState), zero, matches no named
 * member.
 */
using UnityEngine;

public enum GameState { canPlay = 1, paused, freeze, cutScene };
