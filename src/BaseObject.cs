/*
 * Serializable empty base type whose constructors, including the JSON one, store nothing.
 */
using SimpleJSON;
using UnityEngine;
using System;

[Serializable]
public class BaseObject
{
    public BaseObject() { }

    public BaseObject(JSONNode input) { }

}
