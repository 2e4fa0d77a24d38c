/*
 * Each frame, writes ScoreScript.score into this object's GUIText, then raises a negative score to
 * zero.
 */
using System;
using UnityEngine;

[Serializable]
public class ScoreGui : MonoBehaviour
{
    public virtual void Update()
    {
        guiText.text = string.Empty + ScoreScript.score;
        if (ScoreScript.score < 0)
            ScoreScript.score = 0;
    }

    public virtual void Main()
    {
    }
}
