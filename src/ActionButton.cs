/*
 * Start must run before any Interact, because it caches the AudioSource and the listener array
 * that Interact uses and paints targetObject with idleColor. A press then sets the pressed flag,
 * plays playClip and clickSound, paints pressedColor and calls every cached listener in array
 * order.
 */
using UnityEngine;

/// <summary>
/// In-world button that, when interacted with, plays sounds, recolours a target and tells sibling
/// IButtonListener components.
/// </summary>
internal sealed class ActionButton : MonoBehaviour, IInteractable
{
    public UnityEngine.Color pressedColor = UnityEngine.Color.red;
    public UnityEngine.Color idleColor = UnityEngine.Color.green;
    public bool autoRelease;
    public UnityEngine.AudioClip playClip;
    public UnityEngine.AudioClip clickSound;
    public GameObject targetObject;
    public UnityEngine.Audio.AudioMixerGroup outputGroup;
    private AudioSource audioSource;
    private IButtonListener[] listeners;
    private bool isPressed;
    public void Start()
    {
        this.audioSource = base.GetComponent<AudioSource>();
        // Fetched once, so IButtonListener components added later are not told.
        this.listeners = base.GetComponents<IButtonListener>();
        this.SetColor(this.idleColor);
    }
    public void Update()
    {
    }
    public void Interact(UnityEngine.GameObject target)
    {
        // Presses are ignored while isPressed is set. In this class only DoAutoRelease clears it,
        // so with autoRelease off the button reacts once.
        if (this.isPressed)
        {
            return;
        }
        this.isPressed = true;
        this.audioSource.clip = this.playClip;
        this.audioSource.Play();
        AudioHelper.PlayClipAtPoint(this.clickSound, 1f, this.outputGroup, false);
        this.SetColor(this.pressedColor);
        foreach (IButtonListener listener in this.listeners)
        {
            listener.OnButtonPressed();
        }
        if (this.autoRelease)
        {
            // Schedules a method by its looked-up name 0.5 seconds later. It is scheduled only
            // when autoRelease is on.
            base.Invoke(StringLookup.cv(-2137412342), 0.5f);
        }
    }
    private void DoAutoRelease()
    {
        this.isPressed = false;
        this.SetColor(this.idleColor);
    }
    private void SetColor(UnityEngine.Color value)
    {
        // Reading Renderer.material gives this renderer its own material instance, so other
        // objects that share the material keep their colour.
        this.targetObject.GetComponent<Renderer>().material.color = value;
    }
}
