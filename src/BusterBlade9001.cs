using UnityEngine;

/// <summary>
/// The Buster Blade 9001 sword. With no animator of its own it is driven by
/// BusterBladeAnimationEvents, whose animation events show and hide its slash effect.
/// </summary>
public class BusterBlade9001 : MonoBehaviour
{
    public Animator animator;
    public bool slashing;
    public string runAnimation;
    public GameObject slashEffect;

    public void spawnSlashEffect()
    {
        TalvenorUtils.setActive(slashEffect, true);
    }

    public void slashEnd()
    {
        TalvenorUtils.setActive(slashEffect, false);
        slashing = false;
    }
}
