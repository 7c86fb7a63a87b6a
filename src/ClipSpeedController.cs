/*
 * Sets up two animation states on start. The first plays at 0.4 speed and the second at 3, both
 * clips are set to loop, and only the second is started.
 */
using UnityEngine;

internal sealed class ClipSpeedController : MonoBehaviour
{
    private Animation anim;
    private void Start()
    {
        this.anim = base.GetComponent<Animation>();
        this.anim[StringLookup.cv(-2137412163)].speed = 0.4f;
        this.anim[StringLookup.cv(-2137412163)].clip.wrapMode = WrapMode.Loop;
        this.anim[StringLookup.cv(-2137412145)].speed = 3f;
        this.anim[StringLookup.cv(-2137412145)].clip.wrapMode = WrapMode.Loop;
        this.anim.Play(StringLookup.cv(-2137412145));
    }
    private void OnTriggerEnter(UnityEngine.Collider other)
    {
    }
    private void Update()
    {
    }
}
