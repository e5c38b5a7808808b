/*
 * Lists seven time conversion formats, from hmsc down to s alone.
 */
using UnityEngine;

public enum ConvertTimeType { hmsc, hms, hm, msc, ms, sc, s }
