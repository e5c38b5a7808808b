/*
 * Divides the day into six periods, numbered 0 for dawn through 5 for midnight.
 */
using UnityEngine;

public enum DayTimePeriod { dawn, morning, midday, afternoon, night, midnight };
