/*
 * Declares a class with no members, internal since no access modifier is given.
 */
using System.Xml.Serialization;
using UnityEngine;

class EmptyClass{
}
