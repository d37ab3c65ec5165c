/*
 * The clickable marker for a bird, tied to a Niao_Item through ButtonType. A click plays its
 * optional sound, starts the bird's flight and disables the collider, and the sound is cut after
 * time seconds. Update pins the marker to its pose from Awake every frame, so it stays in place
 * while the bird object is moved away during flight.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Niao_ClikcItem : MonoBehaviour
{
    public ButtonType ButtonType;

    private Vector3 startPos;
    private Vector3 startRotate;

    public float time = 0;
    public int SoundId;

    private AudioSource AudioSource;

    private void Awake()
    {
        startPos = transform.position;
        startRotate = transform.eulerAngles;
    }

    private void OnEnable()
    {
        // Re-enabling on each activation makes the marker clickable again whenever its bird is
        // shown.
        GetComponentInChildren<BoxCollider>().enabled = true;
    }

    public void Show(bool show)
    {
        gameObject.SetActive(show);       
    }

    private void Update()
    {
        transform.position = startPos;
        transform.eulerAngles = startRotate;
    }

    public void OnClick(Niao_Item item)
    {
        // A SoundId of 0 means no sound.
        if (SoundId != 0)
        {
            AudioSource = GameManager.Instance.PlaySound((SoundTypeEnum)SoundId);
        }


        StartCoroutine(Click(item));

        // Disabling the collider stops repeated clicks until the marker is enabled again.
        GetComponentInChildren<BoxCollider>().enabled = false;
    }

    IEnumerator Click(Niao_Item item)
    {
        item.ChangeType(AnimatorType.None);

        yield return new WaitForSeconds(time);
        if (AudioSource != null && AudioSource.isPlaying)
        {
            AudioSource.Stop();
        }
    }
}
