/*
 * Editor-only attribute storing the given paths exactly as written.
 */
using UnityEngine;
using System;
using System.Diagnostics;


[Conditional("UNITY_EDITOR")]
public class LinkObjectByRootPath : Attribute
{
    public string[] path;

    public LinkObjectByRootPath(params string[] path)
    {

        this.path = path;
    }
}
