/*
 * Sets the attached TextMesh to the entry in texts at the position where the current clef appears
 * in keys, so the two arrays are parallel.
 */
using UnityEngine;

using System.Collections.Generic;

public class ClefAlternativeText : MonoBehaviour {
    public Clefs[] keys;
    public string[] texts;

    // Use this for initialization
    void Start () {
        TextMesh textMesh = this.GetComponent<TextMesh>();
        if( textMesh == null ){
            Debug.LogError("No 3D Text Component is associated to this script");
            return;
        }

        List<Clefs> _keys = new List<Clefs>(keys);
        // A clef missing from keys leaves the text unchanged, and a key with no matching text only
        // logs an error.
        if( !_keys.Contains(Options.Clef) ){
            return;
        }

        int idx = _keys.IndexOf(Options.Clef);
        if( texts.Length-1 < idx ){
            Debug.LogError("Key " + Options.Clef.ToString() + " doesn't has an associated text");
            return;
        }

        textMesh.text = texts[idx];
    }   
}
