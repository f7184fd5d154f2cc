using Spine.Unity;
using UnityEngine;

/// <summary>
/// A kitchen item drawn with Spine: the drink machines pour, the fryer shows its portions, and a
/// tapped item plays its click.
/// </summary>
public class ItemSpine : MonoBehaviour
{
    public SkeletonGraphic ObjSkeleton;

    void Play(string anim, bool loop)
    {
        if (ObjSkeleton != null) ObjSkeleton.AnimationState.SetAnimation(0, anim, loop);
    }

    public void PlayColaEffect()
    {
        Play("pour", true);
    }

    public void StopColaEffect()
    {
        Play("idle", true);
    }

    public void PlayBeerEffect()
    {
        Play("pour", true);
    }

    public void StopBeerEffect()
    {
        Play("full", true);
    }

    public void PlayItemClickEffect()
    {
        Play("click", false);
    }

    /// <summary>Shows num portions on the fryer, 0 to 3.</summary>
    public void PlayPotatoEffect(int num)
    {
        Play("potato" + num, true);
    }

    public void PlayCoffeeEffect(bool isOpen)
    {
        Play(isOpen ? "open" : "close", false);
    }
}
