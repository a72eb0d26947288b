using System;
using UnityEngine;

/// <summary>
/// One animation: its frames, shown FrameTime seconds each. An animation that does not loop
/// tells its SimpleAnimFX when it ends, which goes back to the pool in FinishPoolDirName (empty:
/// the pool that made it), and sends MessageOnEnd, when set, to the scripts of its object and
/// its parents, as an animation event does.
/// </summary>
[Serializable]
public class Simple2DAnimDef
{
    public string Name;
    public Sprite[] Frames;
    public float FrameTime = 0.1f;
    public bool Loop;
    public string FinishPoolDirName = "";
    public string MessageOnEnd = "";
}
