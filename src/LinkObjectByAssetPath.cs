/*
 * Attribute carrying asset paths, each prefixed with "Assets/"; its uses are kept only when
 * UNITY_EDITOR is defined.
 */
using UnityEngine;
using System;
using System.Diagnostics;


[Conditional("UNITY_EDITOR")]
public class LinkObjectByAssetPath : Attribute
{
    public string[] path;

    public LinkObjectByAssetPath(params string[] path)
    {
        for (int i = 0, j = path.Length; i < j; ++i )
        {
            // Rewrites the params array in place, so an array passed by the caller is changed too.
            path[i] = string.Format("Assets/{0}", path[i]);
        }
        this.path = path;
    }

}
